/*
 * Base for request objects that send one command over HTTP or a socket and report the outcome
 * through a ConnectedResult callback. The constructor stores the callback and adds the instance to
 * a static list of pending requests. TWebHttp or TSocket reports back through CallBackSuccess or
 * CallBackFailure, and an HTTP send also arms a one-shot timer whose expiry goes to
 * TimeOutCallBack. Each path sets cmd, result and data, then hands clientCallBack to
 * NetworkMono.AddNetDelegate; clientCallBack invokes the callback and removes the instance from
 * the list.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
using System;

public abstract class ANetworkData
{
    public delegate void ConnectedResult(short cmd, NetState code, object data);

    /// <summary>
    /// Replies a ConnectedResult callback tells apart by cmd, under the command numbers of CMD.
    /// </summary>
    public enum CMDLIST
    {
        Load_Download_Resp = CMD.CMD_DOWNLOAD,
        User_Tutorlevel_Get_Resp = CMD.CMD_TUTORLEVEL_GET,
        User_Tutorlevel_Get_Resp2 = CMD.CMD_GETNEWHANDGUIDE,
        Challenge_ResultLevel_Resp = CMD.CMD_CHALLENGEPASSCHECKPOINT,
        Challenge_rank_resp = CMD.CMD_GETRANK,
        Load_LEVELOPEN_Resp = CMD.CMD_GETOPENCHAPTERFINISH,
    }

    private ConnectedResult connectedResult;

    private object data;
    private short cmd;

    private NetState result;

    private Timer timer = null;

    /// <summary>
    /// Every constructed instance stays here until its clientCallBack runs or ClearANetworkData
    /// empties the list.
    /// </summary>
    private static List<ANetworkData> network = new List<ANetworkData>();

    private TWebHttp webhttp;

    private TSocket Tsocket;

    //超时装置
    ManualResetEvent TimeoutObject = new ManualResetEvent(false);

    protected ANetworkData(ConnectedResult callback)
    {
        NetworkMono.InitNetworkMono();
        connectedResult = callback;
        network.Add(this);
    }

    #region httpinterface 


    protected void SendByHttp(string uri, short cmd, object datastruct, int timeout = 5000)
    {
        this.data = datastruct;
        this.cmd = cmd;

        // Due time is timeout milliseconds and period -1 means it fires once; with the default
        // 5000, TimeOutCallBack runs once after 5 seconds unless a reply disposes the timer first.
        timer = new System.Threading.Timer(new System.Threading.TimerCallback(TimeOutCallBack), null, timeout, -1);
        webhttp = new TWebHttp(uri, cmd, CallBackSuccess, CallBackFailure);
    }

    #endregion


    #region socketevent

    protected void SendBySocket(byte[] data, short cmd, object datastruct, int timeout = 10000)
    {
        this.data = datastruct;
        this.cmd = cmd;

        // When offline, checkInternet has already reported DeviceNetworkClosed through
        // CallBackFailure, so no socket is created.
        if (!checkInternet())
        {
            return;
        }

        Tsocket = new TSocket(data, cmd, CallBackSuccess, CallBackFailure);
        Tsocket.Send();
    }
    #endregion

    private bool checkInternet()
    {
        if (!NetworkMono.CheckInternet())
        {
            CallBackFailure(NetState.DeviceNetworkClosed, cmd);
            DebugWrapper.Log("NetState.DeviceNetworkClosed::::::" + NetState.DeviceNetworkClosed);
            return false;
        }
        return true;
    }

    private void CallBackFailure(NetState code, short cmd)
    {
        DebugWrapper.Log("-------CallBackFailure----------");
        TimeoutObject.Set();
        // Disposing the timer here keeps a later TimeOutCallBack from reporting a second result;
        // data is nulled so the callback receives null on failure.
        CloseTimer();
        result = code;
        this.cmd = cmd;
        data = null;
        NetworkMono.AddNetDelegate(clientCallBack);
    }

    protected static void ClearANetworkData()
    {
        foreach (var item in network)
        {
            item.CloseTimer();

            if (item.Tsocket != null)
            {
                item.Tsocket.close();
            }

            if (item.webhttp != null)
            {
                item.webhttp.close();
            }
        }
        network.Clear();
    }

    private void clientCallBack()
    {
        if (connectedResult != null)
        {
            DebugWrapper.Log("clientCallBack::::" + this.cmd);
            DebugWrapper.Log("clientCallBack::::" + this.result);
            connectedResult(this.cmd, this.result, this.data);
        }
        // Removal happens even when no callback was given.
        network.Remove(this);
    }

    private void CloseTimer()
    {
        if (timer != null)
        {
            timer.Dispose();
            timer = null;
        }
    }

    /// <summary>
    /// Runs on a thread-pool timer thread; data is left as the stored request struct, so the
    /// callback receives that together with ConnectionTimeout.
    /// </summary>
    private void TimeOutCallBack(object stateInfo)
    {
        CloseTimer();
        if (Tsocket != null)
        {
            Tsocket.close();
        }

        if (webhttp != null)
        {
            webhttp.close();
        }

        result = NetState.ConnectionTimeout;
        NetworkMono.AddNetDelegate(clientCallBack);
    }

    private void CallBackSuccess(string str, short cmd)
    {
        DebugWrapper.Log("Receive: CMD = " + cmd + ", " + str);
        TimeoutObject.Set();
        try
        {
            CloseTimer();
            this.cmd = cmd;
            // NetDataHandle builds the result object from the stored request struct and the reply
            // text; if it throws, data keeps the request struct, and the catch reports
            // DataNotCorrect and forwards the raw reply to SocketTransporter as a SocketError.
            data = NetUtil.NetDataHandle(data, str);
            result = NetState.ConnectionSuccess;
        }
        catch (Exception e)
        {
            DebugWrapper.Log("ANetworkData: " + e);
            result = NetState.DataNotCorrect;
            SocketSendCompletedEventArgs args = new SocketSendCompletedEventArgs();
            args.Error = SocketError.SocketError;
            args.Cmd = cmd;
            args.Data = str;
            SocketTransporter.getInstanse().SocketPushCallback(args);
        }

        // Queued on both the parsed path and the failed-parse path.
        NetworkMono.AddNetDelegate(clientCallBack);
    }
}
