/*
 * Wraps one network request: constructing it shows the wait indicator, creates a TheNet bound to
 * CallBack and calls the reconnect delegate with it. On success CallBack passes the data to the
 * success delegate; on any other state it shows a retry frame whose left button calls reconnect
 * again with the same TheNet.
 */
using System;
using UnityEngine;


public class NetQueue
{
    private Action<object> succeedCallBack;
	private Action<TheNet> reconnect;
    public TheNet theNet;
    private NetQueue(Action<object> succend, Action<TheNet> reconnect)
    {
		NetworkMono.StartWait ();
        succeedCallBack = succend;
        theNet = TheNet.CreateTheNet(CallBack);
        this.reconnect = reconnect;
		reconnect(theNet);
    }

    /// <summary>
    /// 网络回调方法
    /// </summary>
    /// <param name="cmd">Cmd.</param>
    /// <param name="code">Code.</param>
    /// <param name="date">Date.</param>
    public void CallBack(short cmd, NetState code, object date)
    {
        Debug.Log("--->callback-___---> " + cmd);
		// The wait indicator is closed for every result, success or failure.
		NetworkMono.CloseWait ();
        Debug.LogError("___________________________" + cmd + "________________________________________________________________________");
        if (code == NetState.ConnectionSuccess)
        {
            if (succeedCallBack != null)
            {
                succeedCallBack(date);
            }
        }
        else
        {
            NetworkMonoTip.ShowFrame(code, ClickEvenLeft);
        }
    }


    /// <summary>
    /// 重新连接框的左侧点击事件
    /// </summary>
    public void ClickEvenLeft()
    {
		reconnect (theNet);
    }

    public static void GetNetQueue(Action<object> callback, Action<TheNet> reconnect)
    {
        new NetQueue(callback, reconnect);
    }
}
