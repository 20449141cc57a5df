/*
 * Drives a world-boss countdown on the main window from server messages. Start registers the
 * component as a network processor. A server-time reply stores the time in StaticInfo.ServerTime
 * and then requests boss info for the player's uid, so the countdown is measured from that fresh
 * time. When boss info lists a started boss, the boss panel is shown with its labels hidden,
 * CDTime is set to the seconds until the boss time, ShowTime ticks once a second, and setLabel
 * reveals the labels half a second later. CallBack and getBossInfo_Net repeat this handling, but
 * only while the current scene type is Cover.
 */
using System;
using UnityEngine;

public class NetMainWindown : MonoBehaviour, INetworkProcessor
{
    #region VS Variable
    public MainwindownBehaviour mwb;
    #endregion

    #region MyRegion

    /// <summary>
    /// Scratch values written by ComputationTime on each call; being static, they are shared by
    /// every instance.
    /// </summary>
    private static int hour = 0;
    /// <summary>
    /// Seconds left until the boss time, measured from StaticInfo.ServerTime and counted down by
    /// ShowTime.
    /// </summary>
    private double CDTime;
    private static int min;
    private static int second;

    #endregion

    #region UnityFunc
    public bool Enabled
    {
        get { return true; }
        set { }
    }
    /// <summary>
    /// Returns true only for a boss-info reply in which no entry is started without being over;
    /// every other case, including the server-time reply, returns false.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            //发送请求 处理时间
            case CMD.CMD_SERVERTIME:
                {
                    NET_SERVERTIME gr = msg.ToObject<NET_SERVERTIME>();
                    StaticInfo.ServerTime = gr.localTime;
                    // The boss request is sent only after the server time is stored, because the
                    // boss reply subtracts StaticInfo.ServerTime to get CDTime.
                    GoToBossInfo(StaticInfo.Setting.pn.uid);
                    return false;
                }
            //发送世界boss请求 处理
            case CMD.CMD_GETGOTOBOSSINFO:
                {
                    GotoBossInfoRequest gr = msg.ToObject<GotoBossInfoRequest>();
                    for (int i = 0; i < gr.bossInfos.Count; i++)
                    {
                        // Entries are checked in order, so an over boss hides the panel, yet a
                        // later started entry can show it again and ends the loop.
                        if (gr.bossInfos[i].isOver)
                        {
                            mwb.bossObj.SetActive(false);
                            continue;
                        }
                        if (gr.bossInfos[i].isStart)
                        {
                            mwb.bossObj.SetActive(true);

                            // The children of the panel's first child stay hidden until setLabel
                            // turns them back on 0.5 seconds later.
                            for (int j = 0; j < mwb.bossObj.transform.GetChild(0).transform.childCount; j++)
                            {
                                mwb.bossObj.transform.GetChild(0).transform.GetChild(j).gameObject.SetActive(false);
                            }

                            DateTime time = NetUtil.UtcToDateTime(gr.bossInfos[i].time);
                            // For example, a boss time 90 seconds after the server time gives
                            // CDTime 90, which the label shows as 1分30秒.
                            CDTime = time.Subtract(StaticInfo.ServerTime).TotalSeconds;


                            // Cancelling first keeps a repeated reply from starting a second
                            // ShowTime loop, which would lower CDTime twice per second.
                            CancelInvoke("ShowTime");
                            InvokeRepeating("ShowTime", 0, 1);


                            mwb.Respositionnow();

                            Invoke("setLabel", 0.5f);

                            return false;
                        }
                    }
                    return true;
                }
            default:
                return false;
        }
    }

    void Start() { CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this); }
    void OnDestroy() { CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this); }
    void Update() { }
    #endregion

    #region Net
    /// <summary>
    /// 世界boss请求
    /// </summary>
    public  bool GoToBossInfo(string uid)
    {
        GotoBossInfoRequest cs = new GotoBossInfoRequest();

        cs.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETGOTOBOSSINFO, cs);
        return true;
    }
    /// <summary>
    /// 处理时间请求
    /// </summary>
    public  bool ServerTime()
    {
        NET_SERVERTIME nd = new NET_SERVERTIME();
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SERVERTIME, nd);
        return true;
    }
    /// <summary>
    /// The initTabel argument is not used; the method only starts the chain by asking for the
    /// server time.
    /// </summary>
    public void boss_Net(Action initTabel)
    {
        ServerTime();
    }
    /// <summary>
    /// Acts only on a successful CMD_GETGOTOBOSSINFO while the scene type is Cover; obj must
    /// already be a GotoBossInfoRequest.
    /// </summary>
    private void CallBack(short cmd, NetState state, object obj)
    {
        if (UISkipScript.curSceneType != UISkipScript.Type.Cover)
        {
            return;
        }
        if (state == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {


                //发送世界boss请求 处理
                case CMD.CMD_GETGOTOBOSSINFO:
                    {
                        GotoBossInfoRequest gr = (GotoBossInfoRequest)obj;

                        for (int i = 0; i < gr.bossInfos.Count; i++)
                        {
                            if (gr.bossInfos[i].isOver)
                            {
                                mwb.bossObj.SetActive(false);
                                continue;
                            }
                            if (gr.bossInfos[i].isStart)
                            {
                                
                                mwb.bossObj.SetActive(true);

                                for (int j = 0; j < mwb.bossObj.transform.GetChild(0).transform.childCount; j++)
                                {
                                    Debug.Log("setting====>" + mwb.bossObj.transform.GetChild(0).transform.GetChild(j).gameObject.name);
                                    mwb.bossObj.transform.GetChild(0).transform.GetChild(j).gameObject.SetActive(false);
                                }

                                DateTime time = NetUtil.UtcToDateTime(gr.bossInfos[i].time);
                                CDTime = time.Subtract(StaticInfo.ServerTime).TotalSeconds;


                                InvokeRepeating("ShowTime", 0, 1);


                                mwb.Respositionnow();

                                Invoke("setLabel", 0.5f);

                                return;
                            }
                        }
                    }
                    break;
            }
        }
    }
    #endregion

    #region Func

    /// <summary>
    /// Same boss handling as Process, for a reply that has already been decoded; the cast happens
    /// before the scene check.
    /// </summary>
    public void getBossInfo_Net(object data)
    {
        GotoBossInfoRequest gr = (GotoBossInfoRequest)data;
     
        if (UISkipScript.curSceneType != UISkipScript.Type.Cover)
        {
            return;
        }
        for (int i = 0; i < gr.bossInfos.Count; i++)
        {
            if (gr.bossInfos[i].isOver)
            {
                mwb.bossObj.SetActive(false);
                continue;
            }
            if (gr.bossInfos[i].isStart)
            {

                mwb.bossObj.SetActive(true);

                for (int j = 0; j < mwb.bossObj.transform.GetChild(0).transform.childCount; j++)
                {
                    Debug.Log("setting====>" + mwb.bossObj.transform.GetChild(0).transform.GetChild(j).gameObject.name);
                    mwb.bossObj.transform.GetChild(0).transform.GetChild(j).gameObject.SetActive(false);
                }

                DateTime time = NetUtil.UtcToDateTime(gr.bossInfos[i].time);
                CDTime = time.Subtract(StaticInfo.ServerTime).TotalSeconds;


                InvokeRepeating("ShowTime", 0, 1);


                mwb.Respositionnow();

                Invoke("setLabel", 0.5f);

                return;
            }
        }
    }

    /// <summary>
    /// 处理boss时间
    /// </summary>
    public void ShowTime()
    {

        // The label shows the current value before it is lowered. Once CDTime is zero or less, the
        // tick clamps it to 0 and hides the panel.
        mwb.bossTime.text = ComputationTime(CDTime);
        if (CDTime > 0)
        {
            CDTime--;
        }
        else
        {
            CDTime = 0;
            mwb.bossObj.SetActive(false);
        }
    }

    public string ComputationTime(double recaTime)
    {
        // The time is truncated to whole seconds and split into parts: 3725 gives hour 1, min 2,
        // second 5, and so returns 1小时2分.
        hour = (int)recaTime / 3600;
        min = ((int)recaTime - hour * 3600) / 60;
        second = (int)recaTime - min * 60 - hour * 3600;
        // The format is chosen from the field CDTime, not from recaTime; ShowTime passes CDTime,
        // so the two agree there.
        if (CDTime >= 3600)
        {
            return hour + "小时" + min + "分";
        }
        else if (CDTime >= 60 && CDTime < 3600)
        {
            return min + "分" + second + "秒";
        }
        else if (CDTime < 60)
        {
            return second + "秒";
        }
        // Reached only when CDTime is NaN, since the three ranges above cover every other value.
        return string.Empty;
    }

    /// <summary>
    /// Turns back on every child of the panel's first child that the boss handlers hid.
    /// </summary>
    public void setLabel()
    {
        for (int j = 0; j < mwb.bossObj.transform.GetChild(0).transform.childCount; j++)
        {
            mwb.bossObj.transform.GetChild(0).transform.GetChild(j).gameObject.SetActive(true);
        }
    }

    #endregion
}
