/*
 * Hosts the friends window. Open caches the asset bundles listed by FriendController, builds the
 * background and cover, wires the three tab buttons and the invite button, then shows the
 * my-friend tab and plays the open tween. SetView activates one of three child panels, calls its
 * Init and restyles every tab button. OnDestroy unregisters the friend network center and releases
 * the cached bundles.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendView : MonoBehaviour {

    public GameObject MainView;

    public TweenScale TweScale;

    public UIMyFriendView Friend;

    public UIZhiYouView ZhiYou;

    public UIXingYouView XingYou;

    public UICommonBtn AddFriendBtn;

    public UICommonBtn[] SwitchBtn;

    private UIAddFriend _addFriendView;

    private GameObject _curSwitchBtn;

    /// <summary>
    /// The State value indexes this array, so its order must match SwitchBtn and the enum.
    /// </summary>
    private string[] _swithNames = new string[3] { "myfriend", "BF", "KF" };

    /// <summary>
    /// Filled in Open and cleared in OnDestroy, so the cachers stay held for the whole life of the
    /// window.
    /// </summary>
    private List<AssetbundleCacher> storage;

    void OnDestroy() {

        // Relies on Open having run, since storage is only created there.
        NetWorkFriend.DefaultCenter().NetWorkUnregister();


        // 清除图集 释放资源
        this.storage.Clear();
        this.Friend.Clear();

    }

    public void Open() {

        // 缓存图集
        this.storage = new List<AssetbundleCacher>();
        this.storageResource(FriendController.prefabs);



        // The background's close button and the cover both route to CloseCallback, so either one
        // destroys the whole window.
        CommonBgController bgCon = new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", MainView));
        bgCon.SetCommonBgInfo(706, 420, CloseCallback);

        CommonCover cover = new CommonCover(gameObject);
        cover.OpenNotAlpha(CloseCallback);

        // Indices 0 to 2 must line up with the State values, since SetView indexes SwitchBtn by
        // the cast state.
        SwitchBtn[0].SetCallBack(SwitchMyFriendView);
        SwitchBtn[1].SetCallBack(SwitchZhiYouView);
        SwitchBtn[2].SetCallBack(SwitchXingYouView);

        AddFriendBtn.LabText.text = "邀请好友+";
        AddFriendBtn.SetCallBack(OpenAddFriendView);

        // Opening starts on the my-friend tab, which also sets _curSwitchBtn before any tab can be
        // clicked.
        SetView(State.Friend);
        TweScale.PlayForward();

        UISkipScript.curSceneType = UISkipScript.Type.Friends;

        
        StaticInfo.playerguideManage.CheckGuide();
    }

    private void OpenAddFriendView(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);

        // The invite window is created from its asset bundle under the WindownAnchor object.
        if (_addFriendView == null) {
            _addFriendView = UITool.CreatGameObjectAssetBundle<UIAddFriend>("AddFriendView", GameObject.Find("WindownAnchor"));
        }

        _addFriendView.Open();

        StaticInfo.playerguideManage.CheckGuide();

        _addFriendView = null;
    }

    private void SwitchMyFriendView(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);

        // Clicking the tab already shown only plays the sound, so the active panel is not
        // re-initialised.
        if (obj == _curSwitchBtn) {
            return;
        }

        SetView(State.Friend);
    }

    private void SwitchZhiYouView(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);

        if (obj == _curSwitchBtn) {
            return;
        }

        SetView(State.ZhiYou);
    }

    private void SwitchXingYouView(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);

        if (obj == _curSwitchBtn) {
            return;
        }

        SetView(State.XingYou);
    }

    private void CloseCallback(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(50);

        // Unity destroys the object at the end of the frame, so the scene type below is still set
        // by this call.
        Destroy(gameObject);
        Debug.Log("设置Cover");
        UISkipScript.curSceneType = UISkipScript.Type.Cover;
    }

    private void SetView(State state) {

        // One of the three panels is left active, and its Init runs each time its tab is chosen.
        switch (state) {
            case State.Friend:
                Friend.gameObject.SetActive(true);
                ZhiYou.gameObject.SetActive(false);
                XingYou.gameObject.SetActive(false);
                Friend.Init();
                break;
            case State.ZhiYou:
                Friend.gameObject.SetActive(false);
                ZhiYou.gameObject.SetActive(true);
                XingYou.gameObject.SetActive(false);
                ZhiYou.Init();
                break;
            case State.XingYou:
                Friend.gameObject.SetActive(false);
                ZhiYou.gameObject.SetActive(false);
                XingYou.gameObject.SetActive(true);

                XingYou.Init();
                break;
            default:
                break;
        }
        // The state's number picks the selected button. For State.ZhiYou (1), SwitchBtn[1] gets
        // background xzfy and text sprite friend_BF2, while the others get wxzfy and, for example,
        // friend_myfriend1.
        int curState = (int)state;
        string bgName = string.Empty;
        string namePostfix = string.Empty;
        _curSwitchBtn = SwitchBtn[curState].gameObject;
        for (int i = 0; i < SwitchBtn.Length; i++) {
            if (i == curState) {
                bgName = "xzfy";
                namePostfix = "2";
            }
            else {
                bgName = "wxzfy";
                namePostfix = "1";
            }
            SwitchBtn[i].SprBg.spriteName = bgName;
            SwitchBtn[i].BtnBG.normalSprite = bgName;
            SwitchBtn[i].SprText.spriteName = string.Format("friend_{0}{1}", _swithNames[i], namePostfix);
        }
    }

    /// <summary>
    /// Asks the prefab manager for one cacher per name and keeps each in storage until OnDestroy
    /// clears the list.
    /// </summary>
    private void storageResource(string[] names) {
        foreach (string s in names) {
            this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(s));
        }
    }

    /// <summary>
    /// Values 0 to 2 double as indices into SwitchBtn and _swithNames.
    /// </summary>
    private enum State {
        Friend,
        ZhiYou,
        XingYou
    }
}
