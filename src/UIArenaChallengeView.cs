/*
 * Runs the arena panel's two tabs: a list of opponents to challenge and a paged world ranking.
 * Init stores the world ranks and the log records, selects the challenge tab, wires the buttons
 * and sends request 2922. The reply builds the opponent bars and calls the parent view's SetOpen,
 * so SetView must be called before that reply can arrive. Switching tabs builds the other list on
 * its first visit only. The world ranking shows 20 ranks at a time on one reused set of bars, and
 * the page buttons move _curPage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIArenaChallengeView : MonoBehaviour
{
    public UICommonBtn           BtnChallenge;
    public UICommonBtn           BtnWorldRank;
    public GameObject            BtnLog;
    public UIGrid                PlayerGrid;
    public UIGrid                WorldGrid;
    public GameObject            PlayerList;
    public GameObject            WorldList;
    public UILabel               PlayerNullTip;
    public UILabel               WorldNullTip;
    public SpringPanel           WorldSpring;

    /// <summary>
    /// Created on the first log click and kept, so later clicks only replay it.
    /// </summary>
    private UIArenaLogView       _logView;
    private List<Rank>           _worldRanks;
    private List<Rank>           _challengePlayers;
    private List<ArenaChallengerRecord> _arenaLogs;
    /// <summary>
    /// The tab button now selected. ClickSwitchCallback compares a click against it to ignore
    /// clicks on the tab already shown.
    /// </summary>
    private GameObject           _curSwitchObj;
    private List<UIArenaChallengeBar>  _challengeBars;
    private List<UIArenaChallengeBar>  _worldBars;
    /// <summary>
    /// Index 0 is the page-up button and index 1 the page-down button. Both sit in WorldGrid with
    /// the rank bars.
    /// </summary>
    private UILoadMoreBtn[]      _loadMoreBtns;
    /// <summary>
    /// Filled by reference in EndlessConfig.GetPageCount. ClickPageDwonCallback compares it with
    /// _curPage to detect the last page.
    /// </summary>
    private int                  _pageCount;
    /// <summary>
    /// Zero-based world page; page 0 covers ranks 0 to 19.
    /// </summary>
    private int                  _curPage;
    private UIArenaView _view;

    void OnDestroy()
    {
        _logView      = null;
        _worldRanks   = null;
        _challengePlayers = null;
        _curSwitchObj = null;
        _challengeBars= null;
        _worldBars    = null;
        _loadMoreBtns = null;
    }

    public void SetView(UIArenaView view)
    {
        _view = view;
    }

    public void Init(List<ArenaChallengerRecord> records,List<Rank> ranks)
    {
        _worldRanks   = ranks;

        SetSwitchPlayerRank();
        // Set after the challenge tab has been drawn as selected, so clicking BtnChallenge does
        // nothing at first.
        _curSwitchObj = BtnChallenge.gameObject;

        _arenaLogs = records;
        BtnCallBack.SetCallBack(BtnLog,ClickLogCallback);
        BtnChallenge.SetCallBack(ClickSwitchCallback);
        BtnWorldRank.SetCallBack(ClickSwitchCallback);

        // The reply goes to NetWorkGetChallengePlayer. The refresh button sends the same request
        // id but routes the reply to NetWorkRefreshChallengePlayer instead.
        NetWorkArena.DefaultCenter().NetWorkingNew(2922,NetWorkGetChallengePlayer);
        StaticInfo.playerguideManage.CheckGuide();
    }

    /// <summary>
    /// Which tab comes next depends on the current tab, not on obj. A click on the current tab
    /// returns early, so any other click toggles to the other tab.
    /// </summary>
    void ClickSwitchCallback(GameObject obj)
    {
        if(_curSwitchObj == obj)
            return;

        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_COMMON);
        if(_curSwitchObj == BtnChallenge.gameObject)
        {
            SetSwitchWorldRank();
            CreateWorldRank();
        }
        else
        {
            SetSwitchPlayerRank();
            CreateChallengePlayer();
        }

        _curSwitchObj = obj;
    }

    void ClickLogCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_COMMON);
        string[] prefabs = {"ArenaLogView","ArenaLogBar"};
        UIPrefabManager.share.LoadPrefabsAtOnce(prefabs,delegate{window("ArenaLogView");});

        // Runs only after both prefabs have loaded.
        void window(string name)
        {
            if(_logView == null)
            {
                _logView = UITool.CreatGameObjectAssetBundle<UIArenaLogView>(name,GameObject.Find("WindownAnchor"));
                // The records are handed over only when the window is created, so the window keeps
                // the list it was first opened with.
                _logView.Init(_arenaLogs);
                _logView.Play();
            }
            else
            {
                _logView.Play();
            }
        }
    }

    void NetWorkGetChallengePlayer(object obj)
    {
        ArenaRespone tempObj = obj as ArenaRespone;
        // A result of 0 means success; any other code is shown through CommonConfirm.
        if(tempObj.result.result == 0)
        {
            _challengePlayers = tempObj.ranks;
            // Does nothing if the opponent bars already exist.
            CreateChallengePlayer();
            _view.SetOpen();
        }
        else
        {
            CommonConfirm.ShowWindow(tempObj.result.result,GameObject.Find("WindownAnchor"));
        }

    }

    void NetWorkRefreshChallengePlayer(object obj)
    {
        ArenaRespone tempObj = obj as ArenaRespone;
        if(tempObj.result.result == 0)
        {
            _challengePlayers = tempObj.ranks;
            // Reuses the existing bars in place instead of building new ones.
            RefreshChallengePlayer();
        }
        else
        {
            CommonConfirm.ShowWindow(tempObj.result.result,GameObject.Find("WindownAnchor"));
        }
        NetworkMono.CloseWait();
    }

    void CreateWorldRank()
    {
        // On a null or empty list the empty tip is shown and no bars are built. _worldBars then
        // stays null, so the next switch to this tab tries again.
        if(!IsRankNotNull(_worldRanks,State.World))
            return;

        if(_worldBars == null)
        {
            _worldBars = new List<UIArenaChallengeBar>();
            // pageCount is the number of bars built; each one is filled from the rank at the same
            // index.
            int pageCount = EndlessConfig.GetPageCount(_worldRanks.Count,20,ref _pageCount);
            for(int i = 0;i < pageCount;++i)
            {
                _worldBars.Add(UITool.CreatGameObjectAssetBundle<UIArenaChallengeBar>("ArenChallengeBar",WorldGrid.gameObject));
                // Bars are named from 11 upward, page-up is named 10 and page-down is named one
                // past the last bar, so in name order the buttons bracket the bars. For example,
                // 20 bars are named 11 to 30 and page-down is named 31.
                _worldBars[i].name = (10 + i + 1).ToString();
                _worldBars[i].Init(true,_worldRanks[i]);
            }

            _loadMoreBtns = new UILoadMoreBtn[2];
            _loadMoreBtns[0] = UITool.CreatGameObjectAssetBundle<UILoadMoreBtn>("LoadMoreBtn",WorldGrid.gameObject);
            _loadMoreBtns[0].Init(UILoadMoreBtn.State.PageUP);
            _loadMoreBtns[0].name = "10";
            _loadMoreBtns[0].SetClickCallback(ClickPageUpCallback);
            // Hidden because the first page has no page above it.
            _loadMoreBtns[0].SetObjActive(false);

            _loadMoreBtns[1] = UITool.CreatGameObjectAssetBundle<UILoadMoreBtn>("LoadMoreBtn",WorldGrid.gameObject);
            _loadMoreBtns[1].Init(UILoadMoreBtn.State.PageDown);
            _loadMoreBtns[1].name = (10 + pageCount + 1).ToString();
            _loadMoreBtns[1].SetClickCallback(ClickPageDwonCallback);
            // Shown only when there are more than 20 ranks, for example 35.
            _loadMoreBtns[1].SetObjActive(_worldRanks.Count > 20);
            WorldGrid.Reposition();
        }
    }


    void CreateChallengePlayer()
    {
        if(!IsRankNotNull(_challengePlayers,State.Player))
            return;

        if(_challengeBars == null)
        {
            _challengeBars = new List<UIArenaChallengeBar>();
            // One bar per opponent, named by its index. The refresh button is named with the
            // count, so it follows the bars.
            for(int i = 0;i < _challengePlayers.Count;++i)
            {
                _challengeBars.Add(UITool.CreatGameObjectAssetBundle<UIArenaChallengeBar>("ArenChallengeBar",PlayerGrid.gameObject));
                _challengeBars[i].name = i.ToString();
                _challengeBars[i].Init(false,_challengePlayers[i]);
            }

            GameObject refreshBtn = UITool.CreatGameObjectAssetBundle("ArenaRefreshBtn",PlayerGrid.gameObject);
            refreshBtn.name = _challengePlayers.Count.ToString();
            BtnCallBack.SetCallBack(refreshBtn,ClickRefreshCallback);

            PlayerGrid.Reposition();
        }
    }

    /// <summary>
    /// Indexes the existing bars with the new list, so the new reply must hold no more players than
    /// there are bars.
    /// </summary>
    void RefreshChallengePlayer()
    {
        for(int i = 0;i < _challengePlayers.Count;++i)
        {
            _challengeBars[i].Init(false,_challengePlayers[i]);
        }
    }

    void ClickRefreshCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_COMMON);
        NetWorkArena.DefaultCenter().NetWorkingNew(2922,NetWorkRefreshChallengePlayer);
    }
//===========================================world====================================
    void ClickPageUpCallback(GameObject obj)
    {
        // Back at page 0, page-up is hidden. Page-down is always shown again, because a later page
        // now exists.
        _curPage--;
        if(_curPage == 0)
        {
            _loadMoreBtns[0].SetObjActive(false);
        }
        _loadMoreBtns[1].SetObjActive(true);
        // For example, _curPage 1 fills bars 0 to 19 with ranks 20 to 39. Pages before the last
        // one are always full.
        int index = 20 * _curPage;
        for(int i= 0;i < 20;++i)
        {
            // Bars hidden on a short last page are turned back on here.
            _worldBars[i].gameObject.SetActive(true);
            _worldBars[i].Init(true,_worldRanks[index + i]);
        }
        ScrollTop();
    }

    void ClickPageDwonCallback(GameObject obj)
    {
        _curPage++;
        int index = 0;
        int countRank = 0;
        // On the last page only the remaining ranks are filled. For example, with 45 ranks on page
        // 2, index is 40 and countRank is 5, so bars 0 to 4 are filled and bars 5 to 19 are
        // hidden.
        if(_curPage == _pageCount)
        {
            index     =  20 * _curPage;
            countRank = _worldRanks.Count - index;
            _loadMoreBtns[0].SetObjActive(true);
            _loadMoreBtns[1].SetObjActive(false);

            for(int i = 0; i < countRank;++i)
                _worldBars[i].Init(true,_worldRanks[index + i]);
            for(int i = countRank; i < 20;++i)
                _worldBars[i].gameObject.SetActive(false);
        }
        else
        {
            index =  20 * _curPage;
            _loadMoreBtns[0].SetObjActive(true);
            for(int i= 0;i < 20;++i)
                _worldBars[i].Init(true,_worldRanks[index + i]);
        }
        ScrollTop();
    }

    /// <summary>
    /// Lays the grid out again and springs the panel back to y 0, so every new page starts at the
    /// top.
    /// </summary>
    void ScrollTop()
    {
        WorldGrid.Reposition();
        WorldSpring.target.y = 0;
        WorldSpring.enabled = true;
    }

    void SetSwitchWorldRank()
    {
        BtnChallenge.SprBg.spriteName = "Wujin_weixuanzhong";
        BtnChallenge.BtnBG.normalSprite = "Wujin_weixuanzhong";
        BtnChallenge.SprBg.depth = -1;
        BtnChallenge.SprText.spriteName = "Jingji_tiaozhan_2";

        BtnWorldRank.SprBg.spriteName = "Wujin_xuanzhong";
        BtnWorldRank.BtnBG.normalSprite = "Wujin_xuanzhong";
        BtnWorldRank.SprBg.depth = 1;
        BtnWorldRank.SprText.spriteName = "Jingji_paiming_2";
        PlayerList.SetActive(false);
        WorldList.SetActive(true);
    }

    void SetSwitchPlayerRank()
    {
        BtnChallenge.SprBg.spriteName = "Wujin_xuanzhong";
        BtnChallenge.BtnBG.normalSprite = "Wujin_xuanzhong";
        BtnChallenge.SprBg.depth = 1;
        BtnChallenge.SprText.spriteName = "Jingji_tiaozhan_1";

        BtnWorldRank.SprBg.spriteName = "Wujin_weixuanzhong";
        BtnWorldRank.BtnBG.normalSprite = "Wujin_weixuanzhong";
        BtnWorldRank.SprBg.depth = -1;
        BtnWorldRank.SprText.spriteName = "Jingji_paiming_1";
        PlayerList.SetActive(true);
        WorldList.SetActive(false);
    }
    bool IsRankNotNull(List<Rank> list,State state)
    {
        // Each tab has its own empty-list tip, and this method shows or hides it.
        UILabel label = (state == State.Player) ? PlayerNullTip : WorldNullTip;
        if(list == null || list.Count == 0)
        {
            label.gameObject.SetActive(true);
            return false;
        }
        else
        {
            label.gameObject.SetActive(false);
            return true;
        }
    }
    enum State{Player,World}
}
