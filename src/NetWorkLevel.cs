/*
 * Singleton network view for the level feature's requests and replies. The constructor binds each
 * command id to its sending method. The request methods send the current player's uid, and some
 * also send LevelID. Process decodes a reply by command, hands it to _event, then closes the wait
 * indicator. Replies reach Process only after NetWorkRegister. Clean unregisters, clears
 * LevelDataHandler, resets LevelConfig and drops the singleton, so the next DefaultCenter call
 * builds a fresh instance.
 */
using UnityEngine;

public class NetWorkLevel : NetWorkView, INetworkProcessor
{
    private static NetWorkLevel _defaultCenter;
    public string LevelID;

    public NetWorkLevel()
    {
        _dic.Add(CMD.CMD_GETOPENCHAPTERFINISH, GetOpenStageFinishInfo);
        _dic.Add(CMD.CMD_ENTERBEFORE, EnterBefore);
        _dic.Add(CMD.CMD_GETLEVELITEMINFO, GetLevelItemInfo);
        _dic.Add(CMD.CMD_OPENEDCHAPTERLEVEL, GetFriendOpenedChapterStageLevel);
        _dic.Add(CMD.CMD_UNLOCKCHAPTER, UnLockNewChapter);
    }

    public static NetWorkLevel DefaultCenter()
    {
        // The instance is created on first use and kept until Clean sets it to null.
        if(_defaultCenter == null)
        {
            _defaultCenter = new NetWorkLevel();
        }
        return _defaultCenter;
    }

    public void Clean()
    {
        // Level data is cleared before the selection state is reset.
        LevelDataHandler.Clean();
        NetWorkUnregister();
        LevelConfig.CurChapter = -1;
        LevelConfig.CurPager = -1;
        LevelConfig.CurStage = -1;
        // COST_ONE is 0, the same start value CurDiffIndex is declared with.
        LevelConfig.CurDiffIndex = LevelConfig.COST_ONE;
        LevelConfig.MainJumpDiff = -1;
        LevelConfig.NewChapter = 0;
        LevelConfig.NewPager = 0;
        LevelConfig.NewStage = 0;
        LevelID = string.Empty;
        LevelConfig.IsMainTask = false;
        LevelConfig.IsRefreshLevel = false;
        _defaultCenter = null;
    }

    #region Request
        /// <summary>
        /// 获取好友章节明细  164
        /// </summary>
        public void GetFriendOpenedChapterStageLevel()
        {
            NET_FIND_FRIEND data = new NET_FIND_FRIEND { uid = StaticInfo.Setting.pn.uid };
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_OPENEDCHAPTERLEVEL, data);
        }        
    /// <summary>
    /// 复苏 96
    /// </summary>
        public void GetOpenStageFinishInfo()
        {
            NET_RACEREQ data_racereq = new NET_RACEREQ { uid = StaticInfo.Setting.pn.uid };
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETOPENCHAPTERFINISH, data_racereq);
        }
    /// <summary>
    /// 获取关卡item的的状体 97
    /// </summary>
        public void GetLevelItemInfo()
        {
            // This request, EnterBefore and UnLockNewChapter all send LevelID, so the caller must
            // set it first. UnLockNewChapter sends it as the chapter id.
            NET_LELEVELS_OPEN data_openeLevel = new NET_LELEVELS_OPEN { uid = StaticInfo.Setting.pn.uid, stageid = LevelID };
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETLEVELITEMINFO, data_openeLevel);
        }
    /// <summary>
    /// 进入关卡前的请求 56
    /// </summary>
        public void EnterBefore()
        {
            NET_SINGLE_LEVEL data_require_level = new NET_SINGLE_LEVEL { uid = StaticInfo.Setting.pn.uid, levelid = LevelID };
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_ENTERBEFORE, data_require_level);
        }
    /// <summary>
    /// 解锁新章节 50
    /// </summary>
        public void UnLockNewChapter()
        {
            SingleLevelOpen data = new SingleLevelOpen { uid = StaticInfo.Setting.pn.uid, chapterId = LevelID };
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_UNLOCKCHAPTER, data);
        }
    #endregion

    #region ReRespond

    /// <summary>
    /// Always reports true, and writes are ignored.
    /// </summary>
    public bool Enabled
    {
        get { return true; }
        set { }
    }

    /// <summary>
    /// Returns true for the five level commands and false for any other command.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_UNLOCKCHAPTER:
                _event(msg.ToObject<HResult>());
                NetworkMono.CloseWait();
                return true;

            case CMD.CMD_ENTERBEFORE:        //进入关卡前的请求
                _event(msg.ToObject<NET_SINGLE_LEVEL>());
                NetworkMono.CloseWait();
                return true;

            case CMD.CMD_GETLEVELITEMINFO:	    //获取关卡item的的状体
                _event(msg.ToObject<LevelItemStatus>());
                NetworkMono.CloseWait();
                return true;

            case CMD.CMD_GETOPENCHAPTERFINISH: //获取关卡复苏信息
                // With no listener, this reply is consumed without decoding and the wait indicator
                // is not closed.
                if(_event == null)
                    return true;
                _event(msg.ToObject<StagesFinishingStatus>());
                NetworkMono.CloseWait();
                return true;

            case CMD.CMD_OPENEDCHAPTERLEVEL: //好友章节明细
                _event(msg.ToObject<OpenedChapterStageLevel>());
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
    #endregion
}
