/*
 * Runs the game's CSocketNetwork against NetworkGameServer on loopback: key exchange, login
 * answers, pushes, pings, closing and resuming a session, plus one test of SocketTransporter's
 * connect results. Each socket test starts the server side as a pool task with Serve, has the game
 * connect or send, and then calls Await, which steps the frame loop until the task finishes so the
 * game's work can run while the server blocks in its reads. The constructor resets the static
 * profile and clears the shared network singleton, and Dispose closes the server before the game
 * so the game sees the connection end.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;
using Xunit;

public class NetworkSocketTests : TestScene, IDisposable
{
    readonly NetworkGameServer server = new NetworkGameServer();
    readonly CSocketNetwork net;
    /// <summary>
    /// Saved so that Dispose can put back the waiting indicator this test replaces.
    /// </summary>
    readonly NetWait savedWait = NetworkMono.mWaitting;

    public NetworkSocketTests()
    {
        // The profile the login request is built from; the tests read account, secret and sid back
        // out of the frame the game sends.
        StaticInfo.Setting = new GameSetting();
        StaticInfo.Setting.AccountNumber = "acc1";
        StaticInfo.Setting.pn.serverSID = "3";
        StaticInfo.mosunsecret = "sdk-secret";
        // Chooses the login path that sends the SDK secret; PlainLoginAnswerFillsTheLoginForm
        // turns it off and Dispose sets it back.
        UISkipScript.Unisdklogin = true;
        new GameObject("PersistentObject").AddComponent<MonoContext>();
        GameObject wait = new GameObject("Waitting");
        NetworkMono.mWaitting = wait.AddComponent<NetWait>();
        NetworkMono.mWaitting.UIWait = new GameObject("UIWait").transform;
        // a fresh network object, as at the game's start: the singleton keeps the sends, processors
        // and session of earlier tests
        typeof(CSocketNetwork).GetField("_sharedNetwork", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        // Read after the field is cleared, so this is a new instance with no sends, processors or
        // session from earlier tests.
        net = CSocketNetwork.sharedNetwork;
        net.SetCoroutine(MonoContext.sharedMonoContext);
    }

    public new void Dispose()
    {
        // Server first: its Drop shuts its sending side and drains what the game still sends, then
        // up to 300 frames are stepped for the game to see the close before the game's own Close
        // runs.
        server.Dispose();
        Pump(Disconnected, 300);
        net.Close();
        UISkipScript.Unisdklogin = true;
        NetworkMono.mWaitting = savedWait;
        base.Dispose();
    }

    // CSocket swaps its socket on the receive thread (a null for a moment, the game's own race)
    bool Disconnected()
    {
        try { return !net.IsConnected; }
        catch (NullReferenceException) { return false; }
    }

    /// <summary>
    /// At most frames steps of 10 ms each, returning the condition's last value so callers can
    /// assert on it.
    /// </summary>
    static bool Pump(Func<bool> done, int frames = 500)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            FrameLoop.Step();
            Thread.Sleep(10);
        }
        return done();
    }

    /// <summary>
    /// The server's blocking reads and writes run on a pool thread, leaving the test thread free to
    /// step the game's frame loop.
    /// </summary>
    internal static Task<T> Serve<T>(Func<T> serverSide) { return System.Threading.Tasks.Task.Run(serverSide); }

    internal static T Await<T>(Task<T> serverSide)
    {
        // Pumping instead of blocking on the task: the frames the server waits for may only go out
        // when the game gets frames, and a plain Wait could hang until the server's 5 s read
        // timeout.
        Assert.True(Pump(() => serverSide.IsCompleted), "the server side did not finish");
        // GetResult rethrows the server side's own exception, such as a fingerprint mismatch,
        // rather than wrapping it in an AggregateException.
        return serverSide.GetAwaiter().GetResult();
    }

    [Fact]
    public void HandshakeAgreesKeyAndLoginAnswerSetsProfile()
    {
        // A panel with the name the login answer acts on; the test checks that it ends inactive.
        GameObject loginPanel = new GameObject("E_UI2_DL_03(Clone)");
        new GameObject("Login").AddComponent<ZenvalorMSNet>();
        NetworkGameServer.Frame addUser = null;
        Task<NetworkGameServer.Frame> serverSide = Serve(() =>
        {
            server.Accept();
            server.Handshake();
            addUser = server.Read();
            // Answered with the request's seq so the game matches it to its login request.
            server.Write(CMD.CMD_ADDUSER, addUser.Seq, "{\"status\":0,\"result\":{\"result\":0},"
                + "\"user\":{\"uid\":\"u77\",\"nickName\":\"Ace\",\"gold\":1234,\"sid\":5},\"user_extra\":{}}");
            // The next frame the game sends after handling the answer, checked below to be the
            // user-info request.
            return server.Read();
        });
        net.Connect(IPAddress.Loopback, server.Port);
        NetworkGameServer.Frame userInfo = Await(serverSide);

        // after the key exchange the login request went out encrypted under the agreed secret
        Assert.Equal(CMD.CMD_ADDUSER, addUser.Cmd);
        Assert.Equal("acc1", (string)addUser.Json["account"]);
        Assert.Equal("sdk-secret", (string)addUser.Json["secret"]);
        // serverSID is the string "3" in the profile but is sent as a number.
        Assert.Equal(3, (int)addUser.Json["sid"]);
        // the login answer sets the profile and asks for the user's data
        Assert.Equal("u77", StaticInfo.Setting.Uid);
        Assert.Equal("Ace", StaticInfo.Setting.pn.nickName);
        Assert.Equal(1234, StaticInfo.Setting.pn.gold);
        // The answer's numeric sid 5 is stored in the profile as the string "5".
        Assert.Equal("5", StaticInfo.Setting.pn.serverSID);
        Assert.False(loginPanel.activeSelf);
        Assert.Equal(CMD.CMD_GETUSERINFO, userInfo.Cmd);
        Assert.Equal("u77", (string)userInfo.Json["uid"]);
    }

    [Fact]
    public void PlainLoginAnswerFillsTheLoginForm()
    {
        // The non-SDK login: the request carries no secret, and the answer fills the login
        // window's inputs from the profile.
        UISkipScript.Unisdklogin = false;
        StaticInfo.Setting.PasswordNumber = "pw1";
        GameObject form = new GameObject("LoginWindow");
        form.SetActive(false);
        LoginWindown window = form.AddComponent<LoginWindown>();
        window.inputUserName_loginwindon = new GameObject("UserName");
        window.inputPassword_loginwindown = new GameObject("Password");
        UIInput userName = window.inputUserName_loginwindon.AddComponent<UIInput>();
        UIInput password = window.inputPassword_loginwindown.AddComponent<UIInput>();
        new GameObject("Login").AddComponent<CLoginNET>().loginwindwond = window;
        NetworkGameServer.Frame addUser = null;
        Task<NetworkGameServer.Frame> serverSide = Serve(() =>
        {
            server.Accept();
            server.Handshake();
            addUser = server.Read();
            // No result object here, unlike the SDK answer, and the uid is still taken into the
            // profile.
            server.Write(CMD.CMD_ADDUSER, addUser.Seq, "{\"status\":0,\"user\":{\"uid\":\"u88\"},\"user_extra\":{}}");
            return server.Read();
        });
        net.Connect(IPAddress.Loopback, server.Port);
        NetworkGameServer.Frame userInfo = Await(serverSide);

        Assert.Equal("acc1", (string)addUser.Json["account"]);
        Assert.Null(addUser.Json["secret"]); // no SDK secret on this path
        Assert.Equal("u88", StaticInfo.Setting.Uid);
        Assert.Equal("u88", (string)userInfo.Json["uid"]);
        Assert.Equal("acc1", userName.value);
        Assert.Equal("pw1", password.value);

        // a player with no weapons: the system weapon list is asked for all the same, so the
        // login's count of eight replies can complete
        Task<NetworkGameServer.Frame> systemWeapons = Serve(() =>
        {
            NetworkGameServer.Frame f = server.Read();
            while (f.Cmd != CMD.CMD_GETUSERWEAPONLIST) f = server.Read();
            server.Write(CMD.CMD_GETUSERWEAPONLIST, f.Seq, "{\"result\":{\"result\":0}}");
            do { f = server.Read(); } while (f.Cmd != CMD.CMD_SYSTEMWEAPON);
            return f;
        });
        Assert.Equal("u88", (string)Await(systemWeapons).Json["uid"]);
    }

    [Fact]
    public void RefusedLoginAnswerLeavesProfileUntouched()
    {
        StaticInfo.systemMessagesList.Clear();
        GameObject loginPanel = new GameObject("E_UI2_DL_03(Clone)");
        new GameObject("Login").AddComponent<ZenvalorMSNet>();
        Task<int> serverSide = Serve(() =>
        {
            server.Accept();
            server.Handshake();
            NetworkGameServer.Frame addUser = server.Read();
            server.Write(CMD.CMD_ADDUSER, addUser.Seq, "{\"status\":0,\"result\":{\"result\":1,\"text\":\"banned\"},"
                + "\"user\":{\"uid\":\"u77\",\"nickName\":\"Ace\"},\"user_extra\":{}}");
            // A push after the refusal; once "after" is listed, the game has had its frames to
            // handle the refused answer before the checks below.
            server.Write(2200, 0, "{\"content\":\"after\"}");
            return 0;
        });
        net.Connect(IPAddress.Loopback, server.Port);
        Await(serverSide);
        Assert.True(Pump(() => StaticInfo.systemMessagesList.Contains("after")));

        // Still the values of the fresh GameSetting: result code 1 keeps the answer's user out of
        // the profile.
        Assert.Equal("", StaticInfo.Setting.Uid);
        Assert.Null(StaticInfo.Setting.pn.nickName);
        Assert.True(loginPanel.activeSelf);
    }

    [Fact]
    public void RefusedConnectPausesTheGameAfterConnectTimeout()
    {
        StaticInfo.IsPauseGame = false;
        // Starting and stopping a listener yields a port that was just free, so the game's connect
        // is refused.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        net.Connect(IPAddress.Loopback, port);
        // Up to 800 frames (about 8 s) because the pause is expected once the connect timeout has
        // passed, not at the refusal itself.
        Assert.True(Pump(() => StaticInfo.IsPauseGame, 800));
    }

    [Fact]
    public void ClosedSessionStartsAFreshHandshake()
    {
        StaticInfo.systemMessagesList.Clear();
        Task<int> firstSession = Serve(() =>
        {
            server.Accept();
            server.Handshake();
            server.Read(); // the login request
            server.Write(2200, 0, "{\"content\":\"a\"}");
            return 0;
        });
        net.Connect(IPAddress.Loopback, server.Port);
        Await(firstSession);
        Assert.True(Pump(() => StaticInfo.systemMessagesList.Contains("a")));
        net.Close(); // as ReturnMainFrame does on logout, under a pending receive

        Task<NetworkGameServer.Frame> secondSession = Serve(() =>
        {
            // Drop clears the first session's client so that Accept takes the game's new
            // connection.
            server.Drop();
            server.Accept();
            return server.Read();
        });
        net.Connect(IPAddress.Loopback, server.Port);
        NetworkGameServer.Frame hello = Await(secondSession);

        // A fresh handshake opening: cmd -1, seq 0, a public key and no fingerprint, unlike the
        // resume frame in DroppedSessionResumesWithLastFrameChecksum.
        Assert.Equal(-1, hello.Cmd);
        Assert.Equal(0, (int)hello.Json["seq"]);
        Assert.NotNull(hello.Json["publicKey"]);
        Assert.Null(hello.Json["fingerprint"]);
    }

    [Fact]
    public void PushesReachTheGameStrayAnswersAreDroppedPingsArePonged()
    {
        StaticInfo.systemMessagesList.Clear();
        Task<NetworkGameServer.Frame> serverSide = Serve(() =>
        {
            server.Accept();
            server.Handshake();
            server.Read(); // the login request, left unanswered
            server.Write(2200, 4242, "{\"content\":\"stray\"}");     // answers nothing the game sent
            server.Write(2200, 0, "{\"content\":\"maintenance\"}"); // a push (seq 0)
            server.Write(2200, 0, "{\"content\":\"split\"}", 7);    // its header in two reads
            server.Write(0, 0, "PING");
            return server.Read();
        });
        net.Connect(IPAddress.Loopback, server.Port);
        NetworkGameServer.Frame pong = Await(serverSide);

        // The server's last read is the pong, so the game answered the ping after handling the
        // frames before it.
        Assert.Equal(0, pong.Cmd);
        Assert.Equal("PONG", pong.Text);
        // Only the two seq-0 pushes are listed: the answer with seq 4242 matches no request and is
        // dropped, and the frame split across two reads still arrives whole.
        Assert.Equal(new object[] { "maintenance", "split" }, StaticInfo.systemMessagesList.ToArray());
    }

    [Fact]
    public void DroppedSessionResumesWithLastFrameChecksum()
    {
        StaticInfo.Setting.Uid = "u77";
        StaticInfo.systemMessagesList.Clear();
        byte[] lastBody = null;
        Task<int> firstSession = Serve(() =>
        {
            server.Accept();
            server.Handshake();
            server.Read(); // the login request
            server.Write(2200, 0, "{\"content\":\"a\"}");
            server.Write(2200, 0, "{\"content\":\"b\"}");
            // LastWritten is the body after RC4, so the checksum below covers the bytes as they
            // went over the wire.
            lastBody = server.LastWritten;
            return 0;
        });
        net.Connect(IPAddress.Loopback, server.Port);
        Await(firstSession);
        Assert.True(Pump(() => StaticInfo.systemMessagesList.Contains("b")));
        // Dropped from the test thread after the first task has finished, then the game is stepped
        // until it notices the close.
        server.Drop();
        Assert.True(Pump(Disconnected), "the game did not notice the closed connection");

        Task<NetworkGameServer.Frame> secondSession = Serve(() =>
        {
            server.Accept();
            return server.Read();
        });
        // A send on the dropped session makes the game reconnect and open with a resume frame
        // instead of a new key exchange, which is why the server side reads without Handshake.
        net.Send(CMD.CMD_GETUSERINFO, new NET_GETUSERINFO { uid = "u77" });
        NetworkGameServer.Frame resume = Await(secondSession);

        ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
        crc.Update(lastBody);
        Assert.Equal(-1, resume.Cmd);
        Assert.Equal("u77", (string)resume.Json["uid"]);
        Assert.Equal(2, (int)resume.Json["seq"]);
        // The CRC-32 of the last body received in the first session, sent as decimal text.
        Assert.Equal(crc.Value.ToString(), (string)resume.Json["fingerprint"]);
    }
}

public class NetworkTransporterTests : TestScene
{
    [Fact]
    public void TransporterReportsConnectedThenRefusedAfterOneRetry()
    {
        // The listener stays up for the first connect, which must succeed, and is stopped before
        // the second, which must be refused.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        SocketConnectedEventArgs result = null;
        SocketTransporter transporter = SocketTransporter.getInstanse();
        transporter.AddConnectHandler((sender, args) => result = args); // as LoginNET.Start does
        try
        {
            transporter.Connect("127.0.0.1", port);
            Assert.True(SpinWait.SpinUntil(() => result != null, 5000), "no connect result");
            Assert.True(result.IsSuccess);
            transporter.SocketDispose();
            listener.Stop();

            result = null;
            transporter.Connect("127.0.0.1", port);
            Assert.True(SpinWait.SpinUntil(() => result != null, 5000), "no result for a refused connect");
            Assert.False(result.IsSuccess);
            Assert.Equal(1, result.ResultCode);
            Assert.Equal(SocketError.ConnectionRefused.ToString(), result.ResultDes);
        }
        finally
        {
            // In finally because the transporter comes from getInstanse and still holds the
            // handler added above; the socket is disposed and the listener stopped on every path.
            transporter.CancelEventHandle();
            transporter.SocketDispose();
            listener.Stop();
        }
    }
}
