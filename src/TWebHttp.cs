/*
 * Performs one GET request per instance, started from the constructor. The request runs on
 * MonoContext's async runner only when NetworkMono reports connectivity. The trimmed body or a
 * NetState failure is passed to the callbacks together with the cmd value given at construction.
 */
using System;
using System.Net;
using System.IO;
using UnityEngine;

public class TWebHttp {
    public delegate void CallBackSuccess(string str, short cmd);

    public delegate void CallBackFailure(NetState code, short cmd);

    CallBackSuccess  callbackSuccess;
    CallBackFailure  callbackFailure;

    short cmd;
    public TWebHttp(string uri, short cmd, CallBackSuccess callBack, CallBackFailure errorCallback) {
        this.callbackSuccess = callBack;
        this.cmd = cmd;
        this.callbackFailure = errorCallback;
        this.CreateInstance(uri);
    }
    void CreateInstance(string uri) {
        // With no connection, the failure callback runs at once, on the caller's thread, inside
        // the constructor.
        if (NetworkMono.CheckInternet()) {
            MonoContext.sharedMonoContext.RunAsync(() =>
            {
                WebRequest myReq = WebRequest.Create(uri);
                myReq.Method = "GET";
                myReq.Timeout = 10000;
                // The response callback runs on whichever thread completes the async request, so
                // success and failure handlers cannot count on running on the main thread.
                myReq.BeginGetResponse(new AsyncCallback(TWebResponseCallBack), myReq);
            });
        } else
            CallbackError(NetState.DeviceNetworkClosed);
    }

    /// <summary>
    /// Setting the callbacks to null makes a response that arrives later do nothing.
    /// </summary>
    public void close(){
        this.callbackSuccess = null;
        this.callbackFailure = null;
    }

    void CallbackError(NetState code) {
        if (this.callbackFailure != null)
            this.callbackFailure(code, cmd);
    }
    void TWebResponseCallBack(IAsyncResult result) {
        WebRequest myReq = result.AsyncState as WebRequest;
        HttpWebResponse httpResponse = null;
        try {
            httpResponse = myReq.EndGetResponse(result) as HttpWebResponse;
        }
        catch (WebException) {
            httpResponse = null;
        }
        // A WebException and any status other than 200 both end as NetState.ConnectFail.
        if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.OK) {
            using (StreamReader reader = new StreamReader(httpResponse.GetResponseStream())) {
                string str = reader.ReadToEnd().Trim();
                if (callbackSuccess != null) callbackSuccess(str, cmd);
            }
        }
        else {
            CallbackError(NetState.ConnectFail);
        }
    }
}
