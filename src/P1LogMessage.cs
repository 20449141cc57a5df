/*
 * Sends log messages by HTTP POST through one shared `P1LogMessage`, created on first use, to
 * `UISkipScript.P1LogUrl` with a message-type suffix. The request is built and its body written
 * inside a delegate given to `MonoContext.RunAsync`. A static callback then ends the call and
 * closes the response. The other classes only hold properties: device, network and app fields plus
 * timing values for entry-window, account-validation, update and login records.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Net;

public class P1LogMessage
{
    public static P1LogMessage LoginLog_s = null;
    /// <summary>
    /// Created on first read with no lock; `LoginLog_s` is public, so callers can also replace or
    /// clear the shared instance.
    /// </summary>
    public static P1LogMessage LoginLog_share
    {
        get
        {
            if (LoginLog_s == null)
            {
                LoginLog_s = new P1LogMessage();
            }
            return LoginLog_s;
        }
    }

    public enum LogType
    {
        loginLog = 0,
    }

    /// <summary>
    /// Read once per instance at construction, so a later change to `P1LogUrl` does not reach an
    /// instance that already exists.
    /// </summary>
    string Url = UISkipScript.P1LogUrl;

    /// <summary>
    /// The target is the base URL with `MessageType` appended, e.g. base "B" and type "login" give
    /// "Blogin"; the body is "log=" plus `Message`, not URL-encoded.
    /// </summary>
    public void RecordLOG(string Message, string MessageType)
    {
        // Exceptions thrown inside the delegate reach this catch only if `RunAsync` runs the
        // delegate before it returns.
        try
        {
            Debug.LogError("发送-RecordLOG-start");
            string realUrl = Url + MessageType;

            Debug.Log("recordLog.url=" + realUrl);

            Debug.Log(Time.realtimeSinceStartup);

            MonoContext.sharedMonoContext.RunAsync(() =>
            {
                HttpWebRequest httpWebRequest = WebRequest.Create(realUrl) as HttpWebRequest;

                // 20000 ms, i.e. 20 seconds.
                httpWebRequest.Timeout = 20000;
                byte[] byteRequest = Encoding.GetEncoding("utf-8").GetBytes("log=" + Message);

                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // Set from the encoded byte count before writing, since the body written must
                // match this length exactly.
                httpWebRequest.ContentLength = byteRequest.Length;
                httpWebRequest.Method = "POST";
                Stream stream = httpWebRequest.GetRequestStream();

                stream.Write(byteRequest, 0, byteRequest.Length);
                // Closing the request stream ends the body before the response is requested.
                stream.Close();

                // The request is passed as state so `Compleate` can get it back and end the call.
                httpWebRequest.BeginGetResponse(new System.AsyncCallback(Compleate), httpWebRequest);

            });


            Debug.LogError("发送-RecordLOG-end");
        }
        catch (System.Exception e)
        {
            Debug.LogError("RecordLOG.err=" + e.Message);
        }

    }
    /// <summary>
    /// Gets the request back from `AsyncState`, ends the asynchronous call to obtain the response,
    /// and closes it without reading the body.
    /// </summary>
    private static void Compleate(System.IAsyncResult asyncResult)
    {
        System.Console.WriteLine("End " + System.DateTime.Now.ToString());
        System.Console.WriteLine("异步完成");

        if (asyncResult == null)
        {
            return;
        }
        //获取传来的httpWebRequest。
        HttpWebRequest wr = asyncResult.AsyncState as HttpWebRequest;

        //通过EndGetResponse获取到HttpWebResponse的实例。
        HttpWebResponse webRequest = wr.EndGetResponse(asyncResult) as HttpWebResponse;

        //关闭对象
        webRequest.Close();
    }
}


/// <summary>
/// Entry-window record: device, network and app fields, the login-time value, account id and load
/// time.
/// </summary>
public class EnterwindowMode
{
    public string ip { get; set; }
    public string inv6 { get; set; }
    public string device_model { get; set; }
    public string os_name { get; set; }
    public string os_ver { get; set; }
    public string mac_addr { get; set; }
    public string udid { get; set; }
    public string app_channel { get; set; }
    public string app_ver { get; set; }
    public string network { get; set; }
    public int reach_login_time { get; set; }
    public string account_id { get; set; }
    public int load_time_long { get; set; }

    public EnterwindowMode() { }
}


/// <summary>
/// Same fields as `EnterwindowMode`, plus `old_accountid` for the account held before validation.
/// </summary>
public class AccountvalidationMode
{
    public string ip { get; set; }
    public string inv6 { get; set; }
    public string device_model { get; set; }
    public string os_name { get; set; }
    public string os_ver { get; set; }
    public string mac_addr { get; set; }
    public string udid { get; set; }
    public string app_channel { get; set; }
    public string app_ver { get; set; }
    public string network { get; set; }
    public int reach_login_time { get; set; }
    public string account_id { get; set; }
    public string old_accountid { get; set; }
    public int load_time_long { get; set; }

    public AccountvalidationMode() { }
}


/// <summary>
/// Shares the device, network and app fields, but in place of the login and account fields it
/// carries update reach time, status, duration and user time.
/// </summary>
public class UPDateMode
{
    public string ip { get; set; }
    public string inv6 { get; set; }
    public string device_model { get; set; }
    public string os_name { get; set; }
    public string os_ver { get; set; }
    public string mac_addr { get; set; }
    public string udid { get; set; }
    public string app_channel { get; set; }
    public string app_ver { get; set; }
    public string network { get; set; }
    public int reach_update_time { get; set; }
    public int update_status { get; set; }
    public int update_time { get; set; }
    public int user_time { get; set; }
    public UPDateMode() { }
}

/// <summary>
/// Only the shared device, network and app fields plus `reach_login_time`; it has no account or
/// load-time fields.
/// </summary>
public class LoginMode
{
    public string ip { get; set; }
    public string inv6 { get; set; }
    public string device_model { get; set; }
    public string os_name { get; set; }
    public string os_ver { get; set; }
    public string mac_addr { get; set; }
    public string udid { get; set; }
    public string app_channel { get; set; }
    public string app_ver { get; set; }
    public string network { get; set; }
    public int reach_login_time { get; set; }

    public LoginMode() { }
}
