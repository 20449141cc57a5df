/*
 * Shows one row of the friend list, bound by index to an entry of FriendsDataHandler.DataList and
 * reused across pages through Refresh. Entries flagged IsNew are pending friend requests and get
 * accept and reject buttons. Other entries are ranked friends with a rank, a score and a
 * give-power button. Clicking the row opens the player message popup, while accept and reject send
 * request 162 and report the result through the callbacks from SetRequestCallback.
 */
using UnityEngine;

public class UIMyFriendBar : MonoBehaviour {

    public UIPlayerIcon PlayerIcon;
    public UIPowerBtn GivePowerBtn;

    public UISprite SprRank;
    public UISprite SprCarIcon;
        public UISprite SprCarLevel;
        public UISprite SprBg;
        public UISprite SprNew;
    public UILabel LabRank;
    public UILabel LabName;
    public UILabel LabScore;
    public UICommonBtn BtnConfirm;
    public UICommonBtn BtnReject;

    public UIAtlas Public_2Atlas;
    public UIAtlas Public_1Atlas;

    /// <summary>
    /// Uid of the entry being shown, read when the row is clicked.
    /// </summary>
    [HideInInspector]
    public string ID;
    int _index;

    /// <summary>
    /// UIMyFriendView sets these: confirm reloads the lists and reject removes the row. Both
    /// receive the entry index.
    /// </summary>
    System.Action<int> _confirmRequestCallback;
    System.Action<int> _rejectRequestCallback;

	
    public void Init(int index) {
            SetIndex(index);
                // The whole row is the click target for opening the player popup.
                BtnCallBack.SetCallBack(
                    gameObject,
                    ClickPlayerInfo
                );
            Refresh(index);
	}

    /// <summary>
    /// Only renumbers the row without redrawing it, which is used after a removal shifts the
    /// entries.
    /// </summary>
    public void SetIndex(int index) {
        _index = index;
    }

    public void SetRequestCallback(System.Action<int> confirm, System.Action<int> reject) {
        _confirmRequestCallback = confirm;
        _rejectRequestCallback = reject;
    }

    public void Refresh(int index) {
        // The bar acts on the entry it shows.
        _index = index;
        ID = FriendsDataHandler.DataList[index].Uid;
        LabName.text = FriendsDataHandler.DataList[index].NickName;
        SprCarLevel.spriteName = FriendsDataHandler.DataList[index].CarScale;
        // The car sprite name is built from the prefab plus the numeric levels of the initial and
        // current car scales.
        SprCarIcon.spriteName = EndlessConfig.GetFileName(
                    FriendsDataHandler.DataList[index].CarPrefab,
                    EndlessConfig.GetNumberLevelByCarScale(FriendsDataHandler.DataList[index].InitScale),
                    EndlessConfig.GetNumberLevelByCarScale(FriendsDataHandler.DataList[index].CarScale)
                );

        PlayerIcon.SprStar.gameObject.SetActive(FriendsDataHandler.DataList[index].IsBest == 1);

        if (FriendsDataHandler.DataList[index].IsNew) {
                // Request rows are named by their one-based list position, and ranked rows by 100
                // plus their position. The load-more buttons in the same grid use numeric names as
                // well.
                gameObject.name = (index + 1).ToString();
                SetBarNewOrInfo(true);
                SetRankSpriteOrLable(false, false);
                BtnConfirm.LabText.text = "同意";
                BtnReject.LabText.text = "拒绝";
                BtnConfirm.SetCallBack(ClickConfirmCallback);
                BtnReject.SetCallBack(ClickRejectCallback);

                SetBg(Public_1Atlas, "sjxxk");

                SprCarIcon.gameObject.transform.localPosition = new Vector3(70, -10, 0);
                LabScore.text = "申请与你成为好友";
                GivePowerBtn.Init(UIPowerBtn.State.Friend, index);
                PlayerIcon.SetIcon(FriendsDataHandler.DataList[index].Avatar);
            }
            else {
                gameObject.name = (100 + FriendsDataHandler.DataList[index].Position).ToString();
                SetBarNewOrInfo(false);
                LabScore.text = FriendsDataHandler.DataList[index].Score.ToString();
                SprCarIcon.gameObject.transform.localPosition = new Vector3(130, -10, 0);
                // Positions below 4 use a medal sprite, so position 2 gives Wujin_2. Other
                // positions use a two-digit label, so 7 shows 07.
                if (FriendsDataHandler.DataList[index].Position < 4) {
                    SprRank.spriteName = string.Format("Wujin_{0}", FriendsDataHandler.DataList[index].Position.ToString());
                    SetRankSpriteOrLable(true, false);
                }
                else {
                    LabRank.text = string.Format("{0:D2}", FriendsDataHandler.DataList[index].Position);
                    SetRankSpriteOrLable(false, true);
                }
                PlayerIcon.SetRanking(FriendsDataHandler.DataList[index].Position);
                PlayerIcon.SetIcon(FriendsDataHandler.DataList[index].Avatar);

                // The player's own row gets the highlighted background from the second atlas and
                // the My power-button state.
                if (FriendsDataHandler.DataList[index].IsMy) {
        SetBg(Public_2Atlas, "sjxxk2");
                    GivePowerBtn.Init(UIPowerBtn.State.My, index);
                }
                else {
        SetBg(Public_1Atlas, "sjxxk");
                    GivePowerBtn.Init(UIPowerBtn.State.Friend, index);
                }
            }
        
    }

    void ClickPlayerInfo(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49); 
            // IsClick stays false until the prefab has loaded and the popup is created, which
            // blocks repeat clicks in the meantime.
            if (FriendConfig.IsClick) {
                FriendConfig.IsClick = false;
                string[] tmp = new string[]{"PlayerMessage"};
        UIPrefabManager.share.LoadPrefabsAtOnce(tmp, delegate {
                    NetWorkFriend.DefaultCenter().FriendUid = ID;
                    // Setting a best friend is offered only for entries that are neither already
                    // best nor pending requests. SetBestFriend is the popup's callback.
                    UITool.CreatGameObjectAssetBundle<GetPlayerMessage>("PlayerMessage", GameObject.Find("WindownAnchor"))
                        .Show(
                        ID,
                        "Camera_main",
                        FriendsDataHandler.DataList[_index].IsBest == 0 && !FriendsDataHandler.DataList[_index].IsNew,
                        SetBestFriend
                    );
                    FriendConfig.IsClick = true;
                });
            }
            
        
    }

    void ClickConfirmCallback(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (FriendConfig.IsClick) {
            FriendConfig.IsClick = false;
            // Request 162 reads the uid, message id and answer from the shared NetWorkFriend
            // fields set just before it.
            NetWorkFriend.DefaultCenter().FriendUid = FriendsDataHandler.DataList[_index].Uid;
            NetWorkFriend.DefaultCenter().MessageID = FriendsDataHandler.DataList[_index].MessageID;

            // 设置为同意
            NetWorkFriend.DefaultCenter().RequestState = FRIEND_RESPONSE.APPOVE;

            NetWorkFriend.DefaultCenter().NetWorkingNew(162, NetWoekRequest);
        }
    }

    void ClickRejectCallback(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (FriendConfig.IsClick) {
            FriendConfig.IsClick = false;
            NetWorkFriend.DefaultCenter().FriendUid = FriendsDataHandler.DataList[_index].Uid;
            NetWorkFriend.DefaultCenter().MessageID = FriendsDataHandler.DataList[_index].MessageID;
            // 设置为拒绝
            NetWorkFriend.DefaultCenter().RequestState = FRIEND_RESPONSE.REFUSE;
            NetWorkFriend.DefaultCenter().NetWorkingNew(162, NetWoekRequest);
        }

    }

    void NetWoekRequest(object obj) {
        NET_FRIENDRESPOND respond = obj as NET_FRIENDRESPOND;
        // On a successful approval IsClick is left false. UIMyFriendView re-enables it in
        // RefreshFriendBarList after reloading both lists.
        if (respond.result == 0) {
            if (NetWorkFriend.DefaultCenter().RequestState == FRIEND_RESPONSE.APPOVE) {
                _confirmRequestCallback.Invoke(_index);
            }
            else {
                _rejectRequestCallback.Invoke(_index);
                FriendConfig.IsClick = true;
            }
        }
        else {
            CommonConfirm.ShowWindow(respond.result, GameObject.Find("WindownAnchor"));
            FriendConfig.IsClick = true;
        }
        // The shared request fields are cleared in every outcome.
        NetWorkFriend.DefaultCenter().FriendUid = string.Empty;
        NetWorkFriend.DefaultCenter().MessageID = string.Empty;
    }

    void SetBestFriend() {
        // Updates the local entry and the star at once, without reloading.
        FriendsDataHandler.DataList[_index].IsBest = 1;
        PlayerIcon.SprStar.gameObject.SetActive(true);
    }

    void SetBg(UIAtlas atlas, string name) {
        SprBg.atlas = atlas;
        SprBg.spriteName = name;
    }

    void SetRankSpriteOrLable(bool isSprite, bool isLable) {
        SprRank.gameObject.SetActive(isSprite);
        LabRank.gameObject.SetActive(isLable);
    }

    /// <summary>
    /// Request rows show the new mark and both answer buttons and hide the power button. Ranked
    /// rows show the opposite.
    /// </summary>
    void SetBarNewOrInfo(bool isNew) {
        SprNew.gameObject.SetActive(isNew);
        BtnConfirm.SetActive(isNew);
        BtnReject.SetActive(isNew);
        GivePowerBtn.gameObject.SetActive(!isNew);
    }
}
