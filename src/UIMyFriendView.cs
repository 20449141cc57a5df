/*
 * Shows a paged list of friends and pending requests from FriendsDataHandler.DataList, five rows
 * per page. Init builds the bars once and reuses them on every page by calling Refresh with the
 * page offset. Page-up and page-down buttons are added once their prefab loads. Accepting a
 * request reloads the message list (request 1000) and then friend info (request 2511) before
 * redrawing the current page, while rejecting removes the row in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMyFriendView : MonoBehaviour {

    public UILabel LabNullTip;
    public UIGrid Grid;
    public SpringPanel Spring;
    public UIPowerCDHandler CDHandler;
    public UIJuYouBtn JuYouBtn;

        List<UIMyFriendBar> _friendBars;
        UILoadMoreBtn[] _loadMoreBtns;
        int _pageCount;
        int _curPage;

        private List<AssetbundleCacher> storage;

        /// <summary>
        /// Init builds the list only on its first call, so later tab switches keep the existing
        /// bars.
        /// </summary>
        private bool _isInit = true;

	
    public void Init() {
            if (_isInit) {
                _isInit = false;
                // With no entries Init returns early, so no bars, load-more buttons or storage are
                // created.
                if (FriendsDataHandler.DataList.Count == 0) {
                    LabNullTip.text = "你没有任何好友";
                    LabNullTip.gameObject.SetActive(true);
                    return;
                }

                int _tempCount = 0;
                // Returns how many bars to create and writes _pageCount, which the paging code
                // treats as the last page index.
                _tempCount = EndlessConfig.GetPageCount(FriendsDataHandler.DataList.Count, 5, ref _pageCount);

                _friendBars = new List<UIMyFriendBar>();

                for (int i = 0; i < _tempCount; i++) {
                    _friendBars.Add(UITool.CreatGameObjectAssetBundle<UIMyFriendBar>("MyFriendBar", Grid.gameObject));
                    _friendBars[i].Init(i);
                    _friendBars[i].SetRequestCallback(RefreshBarList, RemoveBarList);
                }

                string[] tmp = new string[] { "LoadMoreBtn" };
                // The buttons are added in the load callback, so the grid is repositioned and the
                // scroll bars updated only once they exist.
                UIPrefabManager.share.LoadPrefabsAtOnce(tmp, delegate {
                    _loadMoreBtns = new UILoadMoreBtn[2];

                    _loadMoreBtns[0] = UITool.CreatGameObjectAssetBundle<UILoadMoreBtn>("LoadMoreBtn", Grid.gameObject);
                    _loadMoreBtns[0].Init(UILoadMoreBtn.State.PageUP);
                    _loadMoreBtns[0].gameObject.name = "0";
                    _loadMoreBtns[0].SetClickCallback(ClickPageUpCallback);
                    _loadMoreBtns[0].SetObjActive(false);

                    _loadMoreBtns[1] = UITool.CreatGameObjectAssetBundle<UILoadMoreBtn>("LoadMoreBtn", Grid.gameObject);
                    _loadMoreBtns[1].Init(UILoadMoreBtn.State.PageDown);
                    _loadMoreBtns[1].gameObject.name = (100 + _tempCount + 2).ToString();
                    _loadMoreBtns[1].SetClickCallback(ClickPageDwonCallback);
                    // Page-down is shown only when the entries do not fit on the first page.
                    _loadMoreBtns[1].SetObjActive(FriendsDataHandler.DataList.Count > 5);

                    Grid.Reposition();

                    Grid.transform.parent.gameObject.GetComponent<UIScrollView>().UpdateScrollbars();
                });



                
                // Hands the bar list to the cooldown handler. Later page changes call SetHandler
                // with no arguments after rebinding the bars.
                CDHandler.SetHandler(_friendBars);

                JuYouBtn.Init(FriendsDataHandler.GetFriendCount());

                // 缓存图集
                this.storage = new List<AssetbundleCacher>();
                // Keeps the LoadMoreBtn cacher until Clear is called.
                this.storageResource(tmp);

            }
        
    }

    void ClickPageUpCallback(GameObject obj) {
        _curPage--;

        if (_curPage == 0) {
            _loadMoreBtns[0].SetObjActive(false);
        }
        _loadMoreBtns[1].SetObjActive(true);

        // For example, going back to page 1 redraws entries 5 to 9.
        int begin = 5 * _curPage;

        for (int i = 0; i < _friendBars.Count; i++) {
            // Every earlier page is full, so all remaining bars are shown again after a partial
            // last page hid some.
            _friendBars[i].gameObject.SetActive(true);
            _friendBars[i].Refresh(begin + i);
        }

        CDHandler.SetHandler();
        ScrollTop();
    }

    void ClickPageDwonCallback(GameObject obj) {
        _curPage++;

        int begin = 0;
        int remider = 0;

        // For example, with 12 entries and page 2 as the last page, begin is 10 and remider is 2.
        // Bars 0 and 1 then show entries 10 and 11, and bars 2 to 4 are hidden.
        if (_curPage == _pageCount) {
            begin = 5 * _curPage;
            remider = FriendsDataHandler.DataList.Count - begin;
            _loadMoreBtns[0].SetObjActive(true);
            _loadMoreBtns[1].SetObjActive(false);

            for (int i = 0; i < remider; i++) {
                _friendBars[i].Refresh(begin + i);
            }

            for (int i = remider; i < _friendBars.Count; i++) {
                _friendBars[i].gameObject.SetActive(false);
            }

        }
        else {
            begin = 5 * _curPage;
            _loadMoreBtns[0].SetObjActive(true);

            for (int i = 0; i < _friendBars.Count; i++) {
                _friendBars[i].Refresh(begin + i);
            }

        }

        CDHandler.SetHandler();
        ScrollTop();
    }

    void ScrollTop() {
        Grid.Reposition();

        // Enabling the spring panel animates the list back to its fixed top position.
        Spring.target.x = -1F;
        Spring.target.y = -26F;
        Spring.enabled = true;
    }

    void RefreshBarList(int index) {
        NetWorkFriend.DefaultCenter().NetWorkingNew(1000, RefreshRequrestFriend);
    }

    void RemoveBarList(int index) {
        // index is the data entry the bar shows; the bar sits at its place on this page.
        int slot = index - 5 * _curPage;
        Destroy(_friendBars[slot].gameObject);
        // Bar, data entry and bar list are removed, then indices are renumbered so later bars
        // stay matched to DataList.
        FriendsDataHandler.DataList.RemoveAt(index);
        _friendBars.RemoveAt(slot);
        for (int i = 0; i < _friendBars.Count; i++) {
            _friendBars[i].SetIndex(5 * _curPage + i);
        }

        // Destroy only takes effect at the end of the frame, so the reposition is delayed to lay
        // out the grid without the removed bar.
        Invoke("ScrollTop", 0.5F);
    }

    void RefreshRequrestFriend(object obj) {
        NET_GETMSG massage = obj as NET_GETMSG;
        // Pending messages are added first and request 2511 then appends friend info, so requests
        // come before friends in DataList.
        FriendsDataHandler.Clean();
        if (massage.messageList != null) {
            FriendsDataHandler.Add(massage.messageList);
        }
        NetWorkFriend.DefaultCenter().NetWorkingNew(2511, RefreshFriendBarList);
    }

    void RefreshFriendBarList(object obj) {
        ChallengeFriendInfo info = obj as ChallengeFriendInfo;
        LabNullTip.gameObject.SetActive(false);

        FriendsDataHandler.Add(info);

        // Redraws the current page with the same offsets as paging. On the last page, bars past
        // the remainder are hidden.
        if (FriendsDataHandler.DataList.Count <= 5) {
            for (int i = 0; i < FriendsDataHandler.DataList.Count; i++) {
                _friendBars[i].Refresh(i);
            }
        }
        else if (_curPage == _pageCount) {
            int begin = 5 * _curPage;
            int remider = FriendsDataHandler.DataList.Count - begin;

            for (int i = 0; i < remider; i++) {
                _friendBars[i].Refresh(begin + i);
            }

            for (int i = remider; i < 5; i++) {
                _friendBars[i].gameObject.SetActive(false);
            }
        }
        else {

            int begin = 5 * _curPage;
            for (int i = 0; i < 5; i++) {
                _friendBars[i].Refresh(begin + i);
            }
        }

        Grid.Reposition();

        JuYouBtn.Init(FriendsDataHandler.GetFriendCount());
        // Ends the accept flow started in UIMyFriendBar, which left IsClick false.
        FriendConfig.IsClick = true;
    }

    public void Clear() {
        // storage is null when Init returned early on an empty list.
        if (this.storage != null) {
            this.storage.Clear();
        }
    }

    private void storageResource(string[] names) {
        foreach (string s in names) {
            this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(s));
        }
    }
}
