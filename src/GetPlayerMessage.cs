/*
 * Shows a chosen player's profile window and lets the viewer send a friend request from it. Start
 * registers the component as a socket processor and OnDestroy unregisters it. Show opens the
 * window and asks the server for the target's data. Clicking the add button sends
 * CMD_FRIENDZHIYOUADD. Process routes that reply to NetWorkAddZhiYou, which runs the callback
 * saved by Show.
 */
using UnityEngine;

public class GetPlayerMessage : MonoBehaviour ,INetworkProcessor
{
    public PlayerMessageNET P_NET;

    public Camera P_UICamera;

    public UICommonBtn AddFriendBtn;

    private System.Action _callback;

    #region INetworkProcessor

    public bool Enabled
    {
        get
        {
            return true;
        }
        set { }
    }

    /// <summary>
    /// Only CMD_FRIENDZHIYOUADD is handled here: its payload is read as FriendRespone and true is
    /// returned. Any other command returns false untouched.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        FriendRespone response;
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_FRIENDZHIYOUADD:
                response = msg.ToObject<FriendRespone>();
                NetWorkAddZhiYou(response);
                return true;
        }
        return false;
    }

    #endregion
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    public void PlayerMessage(string UID, string playerUID)
    {
        P_NET.GetPlayerBaseMesssage(UID, playerUID);
    }

    /// <summary>
    /// The callback is stored before the window opens, so a later successful add can run it. The
    /// add button never shows on your own profile, whatever isAdd says.
    /// </summary>
    public void Show(string playerUID,string cameraName,bool isAdd,System.Action callback)
    {
        _callback = callback;
        if (playerUID == StaticInfo.Setting.pn.uid)
        {
            AddFriendBtn.SetActive(false);
        }
        else
        {
            AddFriendBtn.SetActive(isAdd);
            // The click handler is attached only in this branch, so the own-profile case leaves
            // the hidden button without one.
            AddFriendBtn.SetCallBack(AddFriendCallback);
        }
        
        Show(playerUID,cameraName);
    }

    public void Show(string playerUID,string cameraName)
    {
        // The cover and the background both close through P_messageManage.CloseWindow. Tapping
        // outside the panel therefore closes it the same way as the background's own close
        // control.
        new CommonCover(gameObject).Open(2000, 2000, "Default", P_NET.P_messageManage.CloseWindow);
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg", GameObject.Find("windowAnchor"))).SetCommonBgInfo(914, 580, 1, "Default", P_NET.P_messageManage.CloseWindow);
        P_UICamera = GameObject.Find(cameraName).camera;
        name = "PlayerMessage";
        // The request pairs the local player's uid with the viewed player's uid. A wait indicator
        // is started right after it.
        PlayerMessage(StaticInfo.Setting.pn.uid, playerUID);
        NetworkMono.StartWait();
    }

    //添加好友
    private void AddFriendCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // FriendConfig.IsClick blocks repeat taps while a request is pending. NetWorkAddZhiYou
        // sets it back to true after either outcome.
        if (FriendConfig.IsClick == true)
        {
            FriendConfig.IsClick = false;
            // The target is NetWorkFriend.DefaultCenter().FriendUid, not the playerUID passed to
            // Show. The sender is StaticInfo.Setting.Uid.
            AddZhiYou(StaticInfo.Setting.Uid, NetWorkFriend.DefaultCenter().FriendUid);
        }
    }

    private void NetWorkAddZhiYou(object obj)
    {
        FriendRespone re = obj as FriendRespone;
        // A result of 0 means success: the callback runs, the button hides and a balloon tip
        // appears. Any other code is passed to CommonConfirm to show an error window.
        if (re.result.result == 0)
        {
            _callback();
            AddFriendBtn.SetActive(false);
            BalloonTipContainer balloonTipContainer = new BalloonTipContainer();
            balloonTipContainer.OpenOneTip("添加成功");
        }
        else
        {
            CommonConfirm.ShowWindow(re.result.result, GameObject.Find("WindownAnchor"));
        }
        FriendConfig.IsClick = true;
    }

    public bool AddZhiYou(string uid, string taid)
    {
        FriendRequest friend = new FriendRequest();
        friend.uid = uid;
        friend.taid = taid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDZHIYOUADD, friend);
        return true;
    }
}
