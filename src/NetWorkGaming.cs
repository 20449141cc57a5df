/*
 * Sends the revive-related requests to the game server and passes the replies on through the
 * inherited _event. DefaultCenter lazily creates one shared instance, and its constructor maps
 * four numeric keys in _dic to the four sending methods. Each sending method builds its request
 * from the stored player uid, and two of them also read ResetState and LevelID, so callers must
 * set those fields first. Replies reach Process only while NetWorkRegister has the instance
 * registered with the socket. Clean unregisters it, resets the revive fields and drops the shared
 * instance, so the next DefaultCenter call builds a fresh one.
 */
using UnityEngine;
using System;

/// <summary>
/// 游戏中的网络交互
/// </summary>
public class NetWorkGaming : NetWorkView, INetworkProcessor
{
    private static NetWorkGaming _defaultCenter;

    public NetWorkGaming()
    {
        // Each key is paired with the method that sends the matching request.
        _dic.Add(2701, ReviveByType);
        _dic.Add(2904, RequestRevive);

        _dic.Add(2700, GetReviveInfoByType);
        _dic.Add(2906, RequestReviveInfo);
    }

    /// <summary>
    /// Returns the cached instance. After Clean sets it to null, the next call builds a new one and
    /// runs the constructor's _dic setup again.
    /// </summary>
    public static NetWorkGaming DefaultCenter()
    {
        if (_defaultCenter == null)
        {
            _defaultCenter = new NetWorkGaming();
        }
        return _defaultCenter;
    }
    #region AttributeSetGet

    /// <summary>
    /// 任务的ID
    /// </summary>
    public string TaskID;

    /// <summary>
    /// 任务的参数
    /// </summary>
    public int TaskValue;

    /// <summary>
    /// 分数
    /// </summary>
    public int Score;

    /// <summary>
    /// 玩家使用的道具ID
    /// </summary>
    public string[] Itmeids;

    /// <summary>
    /// 玩家的昵称
    /// </summary>
    public string Player;

    /// <summary>
    /// 玩家获得的物品类型
    /// </summary>
    public string[] Type;

    /// <summary>
    /// 玩家获得的物品数量
    /// </summary>
    public int[] Values;

    /// <summary>
    /// 值
    /// </summary>
    public string Secret;

    /// <summary>
    /// 关卡ID
    /// </summary>
    public string LevelID;

    /// <summary>
    /// 复活的方式
    /// </summary>
    public int ResetState;
    #endregion //AttributeSetGet

    #region MemeryClean
    /// <summary>
    /// Unregistering first stops further replies from reaching this instance. The fields are then
    /// reset to the values that later revive requests would read.
    /// </summary>
    public void Clean()
    {
        NetWorkUnregister();

        LevelID = String.Empty;
        ResetState = 0;
        if (_defaultCenter != null)//单利销毁
        {
            _defaultCenter = null;
        }
    }
    #endregion//MemeryClean

    #region NetWorkCall
    /// <summary>
    /// 复活接口
    /// </summary>
    public void ReviveByType()
    {
        // ResetState chooses the revive type and LevelID the level. Both are sent exactly as the
        // caller left them, which is null or empty if they were never set or were just cleaned.
        ReviveRequest rr = new ReviveRequest();
        rr.uid = StaticInfo.Setting.Uid;
        rr.type = ResetState;
        rr.levelid = LevelID;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_REVIVEBYTYPE, rr);
    }

    /// <summary>
    /// 加速接口复活直接请求后台，无死亡提示框
    /// </summary>
    public void RequestRevive()
    {
        SpeddRequest sr = new SpeddRequest();
        sr.uid = StaticInfo.Setting.Uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_REQUESTREVIVE, sr);
    }

    /// <summary>
    /// 获取复活方式的信息
    /// </summary>
    public void GetReviveInfoByType()
    {
        // Sends the same payload as ReviveByType under a different command, and Process decodes
        // that command's reply as ReviveInfo.
        ReviveRequest rr = new ReviveRequest();
        rr.uid = StaticInfo.Setting.Uid;
        rr.type = ResetState;
        rr.levelid = LevelID;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_REVIVEINFOBYTYPE, rr);
    }

    /// <summary>
    /// 获取加速状态规则后直接请求后息，无死亡提示框
    /// </summary>
    public void RequestReviveInfo()
    {
        SpeddRequest sr = new SpeddRequest();
        sr.uid = StaticInfo.Setting.Uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_REQUESTREVIVEINFO, sr);
    }
    #endregion //NetWorkCall

    #region NetWorkResponse
    #region NetCMD

    /// <summary>
    /// Always reports enabled, and the setter ignores assignments, so this property can't switch
    /// the processor off.
    /// </summary>
    public bool Enabled { get { return true; } set { } }

    /// <summary>
    /// For each of the four revive commands, decodes the body into that command's reply type,
    /// passes it to _event, closes the wait overlay and returns true. Any other command returns
    /// false and is left unhandled here.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_REVIVEBYTYPE:
                _event(msg.ToObject<HResult>());
                NetworkMono.CloseWait();
                return true;

            // Both speed-up commands share the SpeedRespone reply type.
            case CMD.CMD_REQUESTREVIVE:
            case CMD.CMD_REQUESTREVIVEINFO:
                _event(msg.ToObject<SpeedRespone>());
                NetworkMono.CloseWait();
                return true;

            case CMD.CMD_REVIVEINFOBYTYPE:
                _event(msg.ToObject<ReviveInfo>());
                NetworkMono.CloseWait();
                return true;
        }
        return false;
    }
    #endregion NetCMD

    #region Register
    /// <summary>
    /// Must be called before replies are expected, because Process is only reached while this
    /// instance is registered.
    /// </summary>
    public void NetWorkRegister()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    public void NetWorkUnregister()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }
    #endregion Register
    #endregion //NetWorkResponse
}
