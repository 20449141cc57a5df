/*
 * Sends a boss-start request for the current user as soon as an instance is created, and raises
 * isFinish when the server confirms it. On a network failure a frame is shown whose retry resends
 * the same request through the same callback.
 */
using UnityEngine;

public class BossEnter
{
    public bool isFinish;

    public BossEnter()
    {
        isFinish = false;
        TheNet.CreateTheNet(OnRaceCallBack).BeginBOSS(StaticInfo.Setting.Uid);
    }

    /// <summary>
    /// 回调方法
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="code"></param>
    /// <param name="data"></param>
    void OnRaceCallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            NetworkMono.CloseWait();
            switch (cmd)
            {
            case CMD.CMD_BEGINBOSS:
                isFinish = true;
                break;
            }
        }
        else
        {
            NetworkMonoTip.ShowFrame(code, ReUpdate);
        }
    }

    void ReUpdate()
    {
        TheNet.CreateTheNet(OnRaceCallBack).BeginBOSS(StaticInfo.Setting.Uid);
    }
}
