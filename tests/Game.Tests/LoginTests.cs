using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Sign-in into the game: the web login (this test's web server, reached as the proxy), then the game
/// server's socket on loopback, then the stage progress and the tables entering the game loads (the
/// shipped data).
/// </summary>
public class LoginTests : BootServerScene
{
    readonly NetworkGameServer game = new NetworkGameServer();
    const string Stages = "{\"stages\":[\"0\"],\"difficulty\":[1]}";

    // The shipped tables, the runner their loads use, and what NetworkMono takes from its two
    // prefabs: the network object (its NetworkMono runs the replies' callbacks) and the wait screen.
    NetWait LoginScene()
    {
        UseShippedData();
        FreshTransporter();
        StaticInfo.Setting = new GameSetting();
        StaticInfo.GuideStep = null;
        UIPrefabLoad.share_UIPrefabLoad.Mono = new GameObject("PersistentObject").AddComponent<MonoContext>();
        NetworkMono mono = UiDialogTests.BuildNetTip().GetComponent<NetworkMono>();
        NetworkMono.networkMonoObj = mono.gameObject;
        typeof(NetworkMono).GetField("mNetwork", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, mono);
        mono.StartCoroutine("disposeEvent");
        NetWait wait = UiScene.WaitScreen();
        NetworkMono.UILoading = wait.gameObject;
        return wait;
    }

    // A fresh game process: the transporter keeps the last session's received frame, and its queue
    // and resend list (static) the requests other tests sent while it was not connected.
    static void FreshTransporter()
    {
        const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
        typeof(SocketTransporter).GetField("socketTransporter", Static).SetValue(null, null);
        ((Queue)typeof(SocketTransporter).GetField("queue", Static).GetValue(null)).Clear();
        ((IDictionary)typeof(SocketTransporter).GetField("dictionary", Static).GetValue(null)).Clear();
    }

    void EndLogin()
    {
        SocketTransporter.getInstanse().CancelEventHandle();
        SocketTransporter.getInstanse().SocketDispose();
        game.Dispose();
        FreshTransporter();
    }

    [Fact]
    public void FastLoginOfANewAccountIsAcceptedWithItsIssuedPasswordAndHandsOff()
    {
        // the server issues 654002 / k7p2q9 and accepts only that password, each as the game encodes it
        string issued = NetUtil.StrEncode("123456#k7p2q9"), accepted = "userId=654002&pwd=" + NetUtil.StrEncode("654321#k7p2q9") + "&";
        Serve(target => target.Contains("login!regist") ? Text("{\"state\":{\"code\":0},\"data\":{\"userId\":654002,\"pwd\":\"" + issued + "\"}}")
            : target.Contains("login!login") ? Text("{\"state\":{\"code\":" + (target.Contains(accepted) ? 0 : 2) + "}}")
            : target.Contains("serverGroup!serverlist") ? Text("{\"state\":{\"code\":0},\"server\":[{\"sid\":\"1\",\"ip\":\"127.0.0.1\",\"port\":\"" + game.Port + "\"}]}")
            : null);
        List<NetworkGameServer.Frame> asked = new List<NetworkGameServer.Frame>();
        var serverSide = NetworkSocketTests.Serve(() =>
        {
            game.Accept();
            game.Handshake();
            asked.Add(game.Read());
            game.Write(CMD.CMD_ADDUSER, asked[0].Seq, "{\"status\":0,\"user\":{\"uid\":\"u654\",\"sid\":1},\"user_extra\":{}}");
            NetworkGameServer.Frame f;
            while ((f = game.Read()).Cmd != 96) asked.Add(f);
            game.Write(96, f.Seq, Stages);
            return f;
        });
        try
        {
            NetWait wait = LoginScene();
            LoginTempWindow window = new GameObject("LoginTempWindow").AddComponent<LoginTempWindow>();
            window.loginnet = window.gameObject.AddComponent<LoginNETTemp>();
            window.playButton = new GameObject("PlayButton");
            FrameLoop.Run(1);
            window.playButton.SendMessage("OnClick");

            NetworkGameServer.Frame stages = NetworkSocketTests.Await(serverSide);
            Assert.Equal("654002", StaticInfo.Setting.AccountNumber);
            Assert.Equal("k7p2q9", StaticInfo.Setting.PasswordNumber);
            Assert.Equal(CMD.CMD_ADDUSER, asked[0].Cmd);
            Assert.Equal("654002", (string)asked[0].Json["account"]);
            Assert.Equal(9, asked.Count); // add user, then its eight follow-ups
            Assert.Equal("u654", (string)asked.Find(f => f.Cmd == 635).Json["uid"]); // the girls, for the new uid
            Assert.Equal("u654", (string)stages.Json["uid"]);

            // the stage progress answered, the load reaches Finish and the hand-off (for a new account,
            // the guide) closes the wait screen and drops it
            LoginLoadData load = window.loginnet.loadData;
            Assert.True(RunUntilAnswered(() => window.loginnet.loadData == null));
            Assert.Equal(LoginLoadData.Statuc.Finish, load.curStatuc);
            Assert.False(wait.UIWait.gameObject.activeSelf);
            Assert.False(NetworkMono.ShowTip);
        }
        finally { EndLogin(); }
    }

    [Fact]
    public void OlderLoginConnectsAndKeysTheSocketThenLogsInAndHandsOff()
    {
        Serve(target => target.Contains("login!login") ? Text("{\"state\":{\"code\":0}}") : null);
        NetworkGameServer.Frame login = null;
        var serverSide = NetworkSocketTests.Serve(() =>
        {
            game.Accept();
            game.Handshake();
            login = game.Read();
            game.Write(CMD.CMD_LOGIN, login.Seq, "{\"user\":{\"uid\":\"u654\",\"nickName\":\"Ace\",\"gold\":1234,\"sid\":1},\"user_extra\":{}}");
            NetworkGameServer.Frame stages = game.Read();
            game.Write(stages.Cmd, stages.Seq, Stages);
            return stages;
        });
        try
        {
            NetWait wait = LoginScene();
            StaticInfo.Setting.AccountNumber = "654002";
            StaticInfo.Setting.PasswordNumber = "k7p2q9";
            UriUtil._BaseIP = "127.0.0.1";
            UriUtil._BasePort = game.Port;
            UiScene.SetStatic(typeof(UISkipScript), "lastChangeSceneTime", -1.0);
            UiScene.SetStatic(typeof(UISkipScript), "recentChangeToScene", UISkipScript.Type.INVALID);
            LoginController controller = new GameObject("LoginController").AddComponent<LoginController>();
            controller.textLoginUser = new GameObject("User");
            controller.textLoginUser.AddComponent<UIInput>();
            controller.textLoginPwd = new GameObject("Password");
            controller.textLoginPwd.AddComponent<UIInput>();
            FrameLoop.Run(1); // Start fills the fields from the saved profile
            controller.ButtonLogin();

            NetworkGameServer.Frame stages = NetworkSocketTests.Await(serverSide);
            Assert.Equal(CMD.CMD_LOGIN, login.Cmd);
            Assert.Equal("654002", (string)login.Json["account"]);
            Assert.Equal(96, stages.Cmd);
            Assert.Equal("u654", (string)stages.Json["uid"]);
            Assert.True(RunUntilAnswered(() => !wait.UIWait.gameObject.activeSelf), "no hand-off");
            Assert.Equal("Ace", StaticInfo.Setting.pn.nickName);
            Assert.Equal(1234, StaticInfo.Setting.pn.gold);
            Assert.Equal(UISkipScript.Type.Cover, UiScene.GetStatic<UISkipScript.Type>(typeof(UISkipScript), "recentChangeToScene"));
            Assert.False(NetworkMono.ShowTip);
        }
        finally { EndLogin(); }
    }

    [Theory]
    [InlineData("{}", ",\"userWeapons\":[]")]
    [InlineData("{\"userN2oList\":[]}", ",\"userWeapons\":[]")] // no nitrogen
    [InlineData("{}", "")] // no weapons: the weapon catalogue is still asked and counted
    public void EnteringTheGameOverTheSocketLoadsTheShippedTablesThenAsksForDailyTasks(string userExtra, string userWeapons)
    {
        Dictionary<short, string> answers = new Dictionary<short, string>
        {
            { CMD.CMD_ADDUSER, "{\"status\":0,\"result\":{\"result\":0},\"user\":{\"uid\":\"u654\",\"sid\":1},\"user_extra\":" + userExtra + "}" },
            { CMD.CMD_GETUSERINFO, "{}" }, { CMD.CMD_GETNEWHANDGUIDE, "{}" }, { CMD.CMD_GETUSERMAIL, "{}" },
            { CMD.CMD_SHOPINFOSTRENGTH, "{}" }, { CMD.CMD_GET_CD_LIST, "{\"result\":{\"result\":0}}" },
            { CMD.CMD_GETACHIEVEMENTS, "{\"result\":{\"result\":0}}" }, { CMD.CMD_SYSTEMWEAPON, "{\"result\":{\"result\":0}}" },
            { CMD.CMD_GETUSERWEAPONLIST, "{\"result\":{\"result\":0}" + userWeapons + "}" }, { 96, Stages },
        };
        List<short> answered = new List<short>();
        var serverSide = NetworkSocketTests.Serve(() =>
        {
            game.Accept();
            game.Handshake();
            NetworkGameServer.Frame f;
            while ((f = game.Read()).Cmd != CMD.CMD_GETDAILYTASKINFO)
                if (answers.ContainsKey(f.Cmd))
                {
                    answered.Add(f.Cmd);
                    game.Write(f.Cmd, f.Seq, answers[f.Cmd]);
                }
            return f;
        });
        SocialScene.ForgetRunners();
        try
        {
            LoginScene();
            StaticInfo.Setting.AccountNumber = "654002";
            StaticInfo.Setting.pn.serverSID = "1";
            CSocketNetwork.sharedNetwork.SetCoroutine(MonoContext.sharedMonoContext);
            new GameObject("E_UI2_DL_03(Clone)"); // the sign-in screen's logo effect, hidden by the add-user answer
            ZenvalorMSNet login = new GameObject("LoginUniSdk").AddComponent<ZenvalorMSNet>();
            login.loadData = login.gameObject.AddComponent<LoginLoadData>(); // as the login prefab holds it
            FrameLoop.Run(1);
            CSocketNetwork.sharedNetwork.Connect(IPAddress.Loopback, game.Port);

            NetworkGameServer.Frame dailyTasks = NetworkSocketTests.Await(serverSide);
            Assert.Equal(10, answered.Count); // add user, the eight follow-ups it counts, 96
            Assert.Equal(96, answered[9]);
            Assert.Equal(LoginLoadData.Statuc.Finish, login.loadData.curStatuc);
            Assert.Equal("u654", (string)dailyTasks.Json["uid"]);
        }
        finally
        {
            LoginLoadData.isOnce = false;
            CSocketNetwork.sharedNetwork.Close();
            game.Dispose();
            SocialScene.ForgetRunners();
        }
    }
}
