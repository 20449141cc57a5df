/*
 * Registers with CSocketNetwork as a message processor in Start and unregisters in OnDestroy, so
 * it sees socket messages only while it exists. Process returns true for CMD_GETMAINLINEAWARD and
 * false for any other command. GetMainLineTaskAward sends the uid in a NET_BOSSPLAYERNUM body
 * under that command and returns true without waiting for a reply. Enabled always reads true and
 * ignores writes.
 */
using UnityEngine;
using SqmDll;


/// <summary>
/// 主线任务网络类.
/// </summary>
public class MainLineNet : MonoBehaviour, INetworkProcessor
{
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
    /// 处理返回的网络数据.
    /// </summary>
    /// <param name="msg">Message.</param>
    public bool Process(CSocketMsg msg)
    {
        short cmd = msg.Header.Cmd;
        switch (cmd)
        {
            case CMD.CMD_GETMAINLINEAWARD:
                {
                    return true;
                }
        }
        return false;
    }
    /// <summary>
    /// 脚本销毁时的事件.
    /// </summary>
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }
    /// <summary>
    /// 初始化时的事件.
    /// </summary>
    void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }
    /// <summary>
    /// 主线任务领取奖励接口.
    /// </summary>
    /// <param name="uid">Uid.</param>
    public bool GetMainLineTaskAward(string uid)
    {
        NET_BOSSPLAYERNUM get = new NET_BOSSPLAYERNUM();
        get.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETMAINLINEAWARD, get);
        return true;
    }
}
