/*
 * Handles the challenge settlement buttons and the friend requests sent from them. On Start it
 * registers itself with the shared socket network, and OnDestroy unregisters it. The add-friend
 * button works once: it disables its collider, shows a balloon tip and sends a find-friend search
 * for the challenge helper's nickname. A reply that carries a list leads to a friend request for
 * the helper's uid. Process turns Enabled off when either reply arrives.
 */
using UnityEngine;

/// <summary>
/// 这是结算界面（胜利或失败）上的按钮控制脚本
/// </summary>
public class challengeSettlementBtn : MonoBehaviour, INetworkProcessor
{
    #region 变量
    private challengeSettlementManage csm;
    public GameObject tipsFather;
    public GameObject addfri;
    public UISprite addFriendBtnSp;
    /// <summary>
    /// True until the first add-friend press. After that, Update keeps the button sprite grey.
    /// </summary>
    private bool isOnce;
    #endregion

    #region INetworkProcessor
    /// <summary>
    /// Backs Enabled: FindFriend sets it true, and Process sets it false when a find-friend or
    /// friend-request reply arrives.
    /// </summary>
    [HideInInspector]
    private bool isEnabled = false;
    #endregion
    // Use this for initialization
    void Start()
    {
        // Registration lets Process receive socket replies; OnDestroy removes it again.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

        isOnce = true;

    }

    // Update is called once per frame
    void Update()
    {

        // The grey is applied again every frame once the button has been used.
        if (!isOnce)
        {
            addFriendBtnSp.color = Color.gray;
        }
    }

    #region INetworkProcessor
    public bool Enabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }
    /// <summary>
    /// Returns true for the find-friend and friend-request replies, and false for any other
    /// command.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_FIND_FRIEND:
                Enabled = false;
                //添加好友
                NET_FIND_FRIEND result_FindFriend = msg.ToObject<NET_FIND_FRIEND>();
                findFriendNet(result_FindFriend);

                return true;
            case CMD.CMD_FRIENDREQUEST:
                //发送请求成功
                Enabled = false;
                return true;
            default:
                return false;
        }
    }
    #endregion
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }



    //@炫耀
    public void challengeSettlementShareBtn()
    {

    }

    /// <summary>
    /// 挑战失败按钮
    /// </summary>
    public void breakBtn()
    {
        // The manager is looked up once and cached for later presses.
        if (csm == null)
        {
            csm = FindObjectOfType(typeof(challengeSettlementManage)) as challengeSettlementManage;
        }
        csm.setStopAnim();
    }

    //查看本局详情
    public void challengeSettlementGoonBtn()
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.GoOnGame);
    }


    //添加好友
    public void addFriendBtn()
    {
        // Only the first press sends anything. Later presses do nothing, and the collider is
        // disabled as well.
        if (isOnce == true)
        {
            isOnce = false;
            addfri.GetComponent<BoxCollider>().enabled = false;
            BalloonTipContainer myBalloonTipContainer = new BalloonTipContainer(tipsFather);
            myBalloonTipContainer.AddBalloon("已发送邀请，等待对方答复");
            myBalloonTipContainer.Open();
            // The search uses the local player's uid and the challenge helper's nickname.
            FindFriend(StaticInfo.Setting.pn.uid, StaticInfo.ChallengeHelpInfo.user.nickName);
        }

    }
    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="data"></param>
    void findFriendNet(object data)
    {
        NET_FIND_FRIEND findFriend = (NET_FIND_FRIEND)data;
        // Only whether the list is non-null is checked. The request goes to
        // StaticInfo.ChallengeHelpInfo's uid, not to an entry from the list.
        if (findFriend.list != null)
        {
            FriendRequest(StaticInfo.Setting.pn.uid, new string[] { StaticInfo.ChallengeHelpInfo.user.uid });
        }
    }

    void addFriendNet(object data)
    {
    }


    /// <summary>
    /// 好友添加
    /// </summary>
    /// <param name="uid">玩家的UId</param>
    /// <param name="nickname">好友昵称</param>
    /// <returns></returns>
    public bool FindFriend(string uid, string nickname)
    {
        // Enabled is set before the send, so it is already on when the reply reaches Process.
        Enabled = true;

        NET_FIND_FRIEND result = new NET_FIND_FRIEND();

        result.uid = uid;
        result.nickname = nickname;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_FIND_FRIEND, result);
        return true;
    }
    /// <summary>
    /// 添加好友操作
    /// </summary>
    /// <param name="uid">玩家的UId</param>
    /// <param name="friend_id">添加好友的玩家ID</param>
    /// <returns>true or false</returns>
    public bool FriendRequest(string uid, string[] friend_id)
    {
        NET_FRIENDREQUEST result = new NET_FRIENDREQUEST();
        result.uid = uid;
        result.friend_id = friend_id;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_FRIENDREQUEST, result);
        // Returns true once the message has been handed to Send; no reply is awaited here.
        return true;
    }
}
