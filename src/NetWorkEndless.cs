/// <summary>
/// Singleton network front for the endless challenge. The constructor maps numeric keys in the
/// inherited _dic to request methods, and each request method builds a request carrying the
/// player's uid and sends it over the shared socket. Replies arrive through Process once
/// NetWorkRegister has added this instance as a socket processor. Process matches the command,
/// converts the message to ChallengeRespone or ChallengeItemInfo, passes it to the inherited _event
/// and calls NetworkMono.CloseWait. HelpID, isHelp and ToolID must be set before
/// SeleteChallengeFriend or BuyChallengeProps, which read them when sending.
/// </summary>
public class NetWorkEndless : NetWorkView, INetworkProcessor
{
    private static NetWorkEndless _defaultCenter;
    public string HelpID;
    public bool isHelp;
    public string ToolID;
    public NetWorkEndless()
    {
        // These keys are the numbers callers pass to NetWorkingNew: UIEndless uses 2502 for the
        // rank and 2501 to enter, and UIEndlessHelp uses 2507, 2508 and 2510.
        _dic.Add(2501, Enter);
        _dic.Add(2502, GetRank);
        _dic.Add(2507, GetChallengeFriendList);
        _dic.Add(2508, GetSysRecommend);
        _dic.Add(2510, SeleteChallengeFriend);
        _dic.Add(2503, GetChallengeUserProps);
        _dic.Add(2504, BuyChallengeProps);
        _dic.Add(2505, ExtractionChallengeProps);
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same one until Clean clears the
    /// static field.
    /// </summary>
    public static NetWorkEndless DefaultCenter()
    {
        if (_defaultCenter == null)
        {
            _defaultCenter = new NetWorkEndless();
        }
        return _defaultCenter;
    }

    /// <summary>
    /// Unregisters and clears the two ids, then drops the static reference so the next
    /// DefaultCenter call builds a fresh instance; isHelp keeps its value.
    /// </summary>
    public void Clean()
    {
        NetWorkUnregister();
        HelpID = string.Empty;
        ToolID = string.Empty;
        _defaultCenter = null;
    }

    // 开始挑战
    public void Enter()
    {
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_ENTERCHALLENGE, req);
    }

    // 排行榜
    public void GetRank()
    {
        ChallengeRequest req = new ChallengeRequest();
        req.uid = StaticInfo.Setting.pn.uid;
        // The rank window is fixed here to positions 1 through 30.
        req.start = 1;
        req.end = 30;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETRANK, req);
    }

    // 获取好友列表
    public void GetChallengeFriendList()
    {
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHALLENGEFRIENDS, req);
    }

    //系统推荐
    public void GetSysRecommend()
    {
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHALLENGESYSRECOMMEND, req);
    }
    
    //选择助战好友
    public void SeleteChallengeFriend()
    {
        ChallengeRequest req = new ChallengeRequest();
        req.uid = StaticInfo.Setting.pn.uid;
        // HelpID and isHelp are read at send time, so UIEndlessHelp sets both just before it
        // requests key 2510.
        req.taid = HelpID;
        req.choose = isHelp;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SELETECHALLENGEFRIEND, req);
    }

    public void GetChallengeUserProps()
    {
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETCHALLENGEUSERPROPS, req);
    }

    public void BuyChallengeProps()
    {
        ChallengeRequest req = new ChallengeRequest();
        req.uid = StaticInfo.Setting.pn.uid;
        req.itemid = ToolID;
        // Each call buys exactly one unit of the item named by ToolID.
        req.itemValue = 1;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUYCHALLENGEPROPS, req);
    }

    public void ExtractionChallengeProps()
    {
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = StaticInfo.Setting.pn.uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_EXTRACTIONCHALLENGEPROPS, req);
    }

    /// <summary>
    /// Always reports enabled, and assignments are ignored.
    /// </summary>
    public bool Enabled
    {
        get
        {
            return true;
        }

        set
        {
        }
    }

    /// <summary>
    /// Returns true only for the eight challenge commands this class sends, so other processors can
    /// take every other command. Each reply is deserialized once and handed to _event before
    /// CloseWait runs.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_ENTERCHALLENGE:
            case CMD.CMD_GETRANK:
            case CMD.CMD_CHALLENGEFRIENDS:
            case CMD.CMD_CHALLENGESYSRECOMMEND:
            case CMD.CMD_SELETECHALLENGEFRIEND:
                _event(msg.ToObject<ChallengeRespone>());
                NetworkMono.CloseWait();
                return true;
            case CMD.CMD_GETCHALLENGEUSERPROPS:
            case CMD.CMD_BUYCHALLENGEPROPS:
            case CMD.CMD_EXTRACTIONCHALLENGEPROPS:
                _event(msg.ToObject<ChallengeItemInfo>());
                NetworkMono.CloseWait();
                return true;
        }
        return false;
    }

    public void NetWorkRegister()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    public void NetWorkUnregister()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }
}
