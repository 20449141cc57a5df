/*
 * Asynchronous HTTP helper with its own timeout. Request starts BeginGetResponse and, alongside
 * it, a thread-pool loop that counts the timeout down; either path reports through the callback on
 * a worker thread. The callback always receives a non-null WebException: Status Success with a
 * response, the original error on failure, or Timeout. ToObject reads a response body as JSON into
 * a type with LitJson.
 */
using System;
using System.IO;
using System.Net;
using LitJson;

public class HttpNetwork
{

    public delegate void Callback(WebRequest request, WebResponse response, WebException exception);

    /// <summary>
    /// Shared by the response callback and the timeout loop; IsResponsed tells the loop to stop
    /// polling.
    /// </summary>
    class SWebReq
    {
        public WebRequest Req;
        public int Timeout;
        public bool IsResponsed;
        public Callback Callback;
    }

    public static void Request(string Url,int Timeout, Callback _callback)
    {
        Request(Url, "GET", null, Timeout, _callback);
    }

    public static void Request(string Url, string Method, byte[] Body, int TimeOut, Callback _callback)
    {
        HttpWebRequest request = WebRequest.Create(Url) as HttpWebRequest;
        request.Method = Method;
        // A body is written synchronously before the response is requested; the GET overload
        // passes null and skips this.
        if (Body != null && Body.Length > 0)
        {
            request.ContentLength = Body.Length;
            Stream stream = request.GetRequestStream();
            stream.Write(Body, 0, Body.Length);
            stream.Close();
        }

        SWebReq stateObject = new SWebReq();
        stateObject.Req = request;
        stateObject.Timeout = TimeOut;
        stateObject.Callback = _callback;
        stateObject.IsResponsed = false;

        request.BeginGetResponse(new AsyncCallback(HttpResponseCallback), stateObject);
        // Decrements Timeout once per pass with a Sleep(1) between passes, so 1000 means at least
        // about one second.
        System.Threading.ThreadPool.QueueUserWorkItem((target) =>
        {
            SWebReq w = (SWebReq)target;
            while (w.Timeout > 0)
            {
                if (stateObject.IsResponsed)
                {
                    return;
                }
                w.Timeout--;
                System.Threading.Thread.Sleep(1);
            }
            // A start value of 0 skips the loop and reports a timeout at once; a negative start
            // value never times out.
            if (w.Timeout == 0 &&!w.IsResponsed)
            {
                if (w.Callback != null)
                {
                    w.Callback(w.Req, null, new WebException("TimeOut", WebExceptionStatus.Timeout));
                }
                // Aborting makes EndGetResponse fail with RequestCanceled, which the response
                // callback does not forward, so the abort does not add an error callback.
                w.Req.Abort();
            }
        }, stateObject);       
    }

    private static void HttpResponseCallback(IAsyncResult result)
    {
        SWebReq state = (SWebReq)result.AsyncState;
        WebResponse response;
        try
        {
            response = state.Req.EndGetResponse(result);
        }
        catch (WebException ex)
        {
            // The flag is set before the callback runs so the timeout loop stops polling.
            lock(state)
            {
                state.IsResponsed = true;
            }
            // RequestCanceled comes from the timeout's Abort and is skipped; other errors pass
            // their error response, which may be null, to the callback.
            if (state.Callback != null && ex.Status != WebExceptionStatus.RequestCanceled)
            {
                state.Callback(state.Req, ex.Response, ex);
            }
            if (ex.Response != null)
            {
                // Closed after the callback returns, so the callback must read any error body
                // before returning.
                ex.Response.Close();
            }
            return;
        }
        lock(state)
        {
            state.IsResponsed = true;
        }

        if (state.Callback != null)
        {
            // A new exception with Status Success marks a normal response, so callers check Status
            // rather than null.
            state.Callback(state.Req, response, new WebException(string.Empty, WebExceptionStatus.Success));
        }
        // The response is closed as soon as the callback returns, so its stream must be read
        // inside the callback.
        response.Close();

    }

    /// <summary>
    /// Reads the whole body as UTF-8 and maps the JSON to T; call it inside the callback, before
    /// the response is closed.
    /// </summary>
    public static T ToObject<T>(WebResponse resp)
    {
        using (StreamReader reader = new StreamReader(resp.GetResponseStream(), System.Text.Encoding.UTF8))
        {
            return JsonMapper.ToObject<T>(reader.ReadToEnd());
        }
    }
}
