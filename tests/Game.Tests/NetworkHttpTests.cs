/*
 * Drives the game's HTTP code (the server-list proxy, HttpNetwork.Request and TWebHttp) against a
 * loopback NetworkHttpServer that every request reaches through the default web proxy. Each test
 * sets the server's Body, Status or Silent before the game sends, then waits with WaitFor, which
 * steps the frame loop while polling a flag set by the game's callback or proxy.
 */
using System;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetworkHttpTests : TestScene, IDisposable
{
    readonly NetworkHttpServer http = new NetworkHttpServer();
    readonly IWebProxy savedProxy = WebRequest.DefaultWebProxy;

    public NetworkHttpTests()
    {
        // Any address the game names goes to the loopback server, so the hosts used in the tests
        // need not exist.
        WebRequest.DefaultWebProxy = new WebProxy(http.Url);
        new GameObject("PersistentObject").AddComponent<MonoContext>();
    }

    /// <summary>
    /// The default proxy is process-wide and outlives this object; restoring it first keeps later
    /// tests from being sent to a stopped server.
    /// </summary>
    public new void Dispose()
    {
        WebRequest.DefaultWebProxy = savedProxy;
        http.Dispose();
        base.Dispose();
    }

    /// <summary>
    /// At most 500 steps of 10 ms each (about 5 s plus the time the steps take), then it returns
    /// the condition's last value, so the caller asserts on a bool instead of catching a timeout.
    /// </summary>
    static bool WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            FrameLoop.Step();
            Thread.Sleep(10);
        }
        return done();
    }

    [Fact]
    public void ServerListAnswerFillsTheServerList()
    {
        // Two entries, so the check covers their order as well as fields of the second one, with
        // SID given as a JSON number.
        http.Body = "[{\"Name\":\"Dawn\",\"IP\":\"127.0.0.1\",\"Port\":\"9001\",\"ServerType\":\"new\",\"SID\":3},"
            + "{\"Name\":\"Dusk\",\"IP\":\"127.0.0.2\",\"Port\":\"9002\",\"ServerType\":\"hot\",\"SID\":4}]";
        // the proxy is internal to the game; made as CylemexLogoMediator makes it
        MonoProxy proxy = (MonoProxy)Activator.CreateInstance(typeof(MonoProxy).Assembly.GetType("ServerListProxy"), true);
        ApplicationFacade.Instance.RegisterProxy(proxy);
        try
        {
            Assert.True(WaitFor(() => proxy.IsDone), "the server list never arrived");
            System.Collections.Generic.List<ServerInfoVO> list = (System.Collections.Generic.List<ServerInfoVO>)proxy.Data;
            Assert.Equal(new[] { "Dawn", "Dusk" }, list.ConvertAll(s => s.Name));
            Assert.Equal("127.0.0.2", list[1].IP);
            Assert.Equal(4, list[1].SID);
        }
        finally
        {
            // In finally so that a failed assertion does not leave the proxy registered on the
            // shared facade for later tests.
            ApplicationFacade.Instance.RemoveProxy(proxy.ProxyName);
        }
    }

    [Fact]
    public void SilentServerTimesOutTheRequest()
    {
        // The server reads the request and then holds the connection without answering, so only
        // the 200 ms timeout given to Request can end it; the callback then gets a null response
        // and the exception's status.
        http.Silent = true;
        WebExceptionStatus? status = null;
        WebResponse response = null;
        HttpNetwork.Request("http://game.example/version", 200, (req, resp, ex) => { response = resp; status = ex.Status; });
        Assert.True(WaitFor(() => status != null));
        Assert.Equal(WebExceptionStatus.Timeout, status);
        Assert.Null(response);
    }

    [Fact]
    public void WebAnswerGoesToSuccessAndErrorStatusToConnectFail()
    {
        http.Body = "{\"state\":{\"code\":0}}";
        string body = null;
        short cmd = 0;
        new TWebHttp("http://login.example/LoginServer/login!regist?phoneMark=x", CMD.CMD_REGISTID, (s, c) => { body = s; cmd = c; }, null);
        Assert.True(WaitFor(() => body != null));
        Assert.Equal("{\"state\":{\"code\":0}}", body);
        Assert.Equal(CMD.CMD_REGISTID, cmd);
        // The request line holds the full URL because it went through a proxy, so the test sees
        // the host, path and query the game built.
        Assert.Contains("GET http://login.example/LoginServer/login!regist?phoneMark=x HTTP/1.1", http.Requests);

        // Same server, now answering 500: the failure callback must fire with ConnectFail, and a
        // call to the success callback would leave failure null and fail the wait.
        http.Status = 500;
        NetState? failure = null;
        new TWebHttp("http://login.example/LoginServer/login!login?userId=1", CMD.CMD_LOGINWEB, (s, c) => body = "wrong", (code, c) => failure = code);
        Assert.True(WaitFor(() => failure != null));
        Assert.Equal(NetState.ConnectFail, failure);
    }
}
