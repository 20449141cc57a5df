/*
 * Tests of UI widgets and screens, each driven frame by frame through FrameLoop: currency
 * counters, the completion badge, countdowns, remaining-time text, the loading bar, data bindings,
 * main-window parts, ranking tabs and the bottom bar. Each test builds only the GameObjects and
 * components a prefab would supply, using UiScene's Label and Child helpers, then steps frames and
 * asserts on label texts, active flags and static game state. Many tests reset static fields
 * (StaticInfo, UISkipScript, NetworkMono) first, because values left by earlier tests in the same
 * process would change the outcome. UiMainWindowServerTests derives from SocialScene, so the
 * window's requests reach the loopback SocialServer and Reply answers each one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;

public class UiCounterTests : UiScene
{
    [Fact]
    public void GoldAndDiamondCountersAddAndRefuseOverdraft()
    {
        // A fresh setting gives known starting values. Trace: 100 + 30 = 130; taking 131 is more
        // than the 130 held, so it is refused and gold stays 130; taking exactly 130 is allowed
        // and leaves 0.
        StaticInfo.Setting = new GameSetting();
        StaticInfo.Setting.pn.gold = 100;
        StaticInfo.Setting.pn.diamond = 10;
        Assert.True(TopbarCommon.UpdateGoldMethod(30, UpdateStatus.Add));
        Assert.Equal(130, StaticInfo.Setting.pn.gold);
        Assert.False(TopbarCommon.UpdateGoldMethod(131, UpdateStatus.Sub));
        Assert.Equal(130, StaticInfo.Setting.pn.gold);
        Assert.True(TopbarCommon.UpdateGoldMethod(130, UpdateStatus.Sub));
        Assert.Equal(0, StaticInfo.Setting.pn.gold);

        // Diamonds start at 10: taking 11 is refused, taking 4 leaves 6, and adding 5 gives 11.
        Assert.False(TopbarCommon.UpdateDiamondMethod(11, UpdateStatus.Sub));
        Assert.True(TopbarCommon.UpdateDiamondMethod(4, UpdateStatus.Sub));
        Assert.True(TopbarCommon.UpdateDiamondMethod(5, UpdateStatus.Add));
        Assert.Equal(11, StaticInfo.Setting.pn.diamond);

        StaticInfo.Setting = null; // no player yet: nothing to count
        Assert.False(TopbarCommon.UpdateGoldMethod(1, UpdateStatus.Add));
        // A player is put back so that later code reading StaticInfo.Setting does not meet null.
        StaticInfo.Setting = new GameSetting();
    }

    [Fact]
    public void CompleteBadgeShowsCountAndHides()
    {
        // Clean runs first so that badges registered by an earlier test are not in the handle's
        // dictionary.
        CompleteTipHandle.Instance().Clean();
        CompleteTipHandle tips = CompleteTipHandle.Instance();
        // the badge the CompleteTip prefab would give
        UICompleteTip badge = new GameObject("CompleteTip").AddComponent<UICompleteTip>();
        badge.LabValue = Label(badge.gameObject, "Value");
        badge.SprBg = badge.gameObject.AddComponent<UISprite>();
        badge.gameObject.SetActive(false);
        // The badge is registered under the daily-task id, which is the key SetValue and
        // SetTipActive use below.
        tips.Dic[CompleteTipHandle.STATE_DAILY_TASK] = badge;

        // A count of 3 both shows the badge and writes "3" on its label.
        tips.SetValue(CompleteTipHandle.STATE_DAILY_TASK, 3);
        Assert.True(badge.gameObject.activeSelf);
        Assert.Equal("3", badge.LabValue.text);
        tips.SetTipActive(CompleteTipHandle.STATE_DAILY_TASK, false);
        Assert.False(badge.gameObject.activeSelf);

        // no badge for the id, or a destroyed one: left alone
        tips.SetValue(CompleteTipHandle.STATE_ACHIEVEMENT, 1);
        // Destroy takes effect at the end of a frame, so one frame runs before SetValue reaches
        // the destroyed badge; the test only needs this call not to throw.
        UnityEngine.Object.Destroy(badge.gameObject);
        FrameLoop.Run(1);
        tips.SetValue(CompleteTipHandle.STATE_DAILY_TASK, 4);
        tips.Clean();
        Assert.Empty(CompleteTipHandle.Instance().Dic);
    }

    [Fact]
    public void CountDownStepsEachSecondThenHides()
    {
        GameObject go = new GameObject("CountDown");
        CountDown countDown = go.AddComponent<CountDown>();
        countDown.timeLable = Label(go, "Time");
        // Two seconds in all, so the label should count 2, 1, 0 and then the object hides.
        countDown.SetTotleTime(2);
        // The list starts with "" so that only changes of the text are recorded, one entry per
        // distinct value in order.
        List<string> shown = new List<string> { "" };
        // 130 frames is only a cap; the loop stops as soon as the countdown hides its object.
        for (int i = 0; i < 130 && go.activeSelf; i++)
        {
            FrameLoop.Step();
            if (shown[shown.Count - 1] != countDown.timeLable.text) shown.Add(countDown.timeLable.text);
        }
        Assert.Equal(new[] { "", "2", "1", "0" }, shown);
        Assert.False(go.activeSelf);

        // This countdown is given no total time; with auto set it gives up (auto becomes false)
        // and leaves its object active.
        CountDown idle = new GameObject("Idle").AddComponent<CountDown>();
        idle.auto = true;
        FrameLoop.Run(40);
        Assert.False(idle.auto, "a countdown with no time never starts");
        Assert.True(idle.gameObject.activeSelf);
    }

    [Fact]
    public void TimeRemainFormatsAndEnds()
    {
        UILabel label = Label(null, "Remain");
        // With these arguments the first step shows "00:01" and is not over; the second step ends
        // it.
        TimeRemainHandle steps = new TimeRemainHandle(2500, 1, label);
        steps.SetTimeForTimeFrame();
        Assert.Equal("00:01", label.text);
        Assert.False(steps.IsOverForTimeFrame());
        steps.SetTimeForTimeFrame();
        Assert.True(steps.IsOverForTimeFrame());

        // Converts a local time to milliseconds since the Unix epoch: the epoch date is taken as
        // UTC and moved to local time before subtracting.
        Func<DateTime, long> ms = t => (long)(t - new DateTime(1970, 1, 1).ToLocalTime()).TotalMilliseconds;
        // 26 h 30 min 30 s ahead: the text starts with 26 hours, so hours above 24 are not folded
        // into days.
        TimeRemainHandle clock = new TimeRemainHandle(ms(DateTime.Now.AddHours(26).AddMinutes(30).AddSeconds(30)), label);
        clock.SetTime();
        Assert.StartsWith("26小时30分", label.text);
        Assert.False(clock.IsOver());
        // An end time one second in the past makes IsOver true at once.
        clock.SetEndTime(ms(DateTime.Now.AddSeconds(-1)));
        Assert.True(clock.IsOver());
    }

    [Fact]
    public void LoadingScreenShowsProgress()
    {
        // Progress reset and a normal (not replayed) game: after two frames the label reads 4% and
        // the bar 0.04, compared to three decimals.
        LoadingLogic.ResetProgress();
        UISkipScript.isAgainGame = false;
        GameObject go = new GameObject("Loading");
        LoadingLogic logic = go.AddComponent<LoadingLogic>();
        logic.progressLabel = Label(go, "Percent");
        logic.progressBar = go.AddComponent<UISlider>();
        go.AddComponent<LoadingController>();
        FrameLoop.Run(2);
        Assert.Equal("4%", logic.progressLabel.text);
        Assert.Equal(0.04f, logic.progressBar.value, 3);

        // Adding 500 overshoots the range; the label shows 100%, not more.
        LoadingLogic.AddProgressValue(500f);
        FrameLoop.Run(1);
        Assert.Equal("100%", logic.progressLabel.text);
        LoadingLogic.ResetProgress();
        UISkipScript.isAgainGame = true; // a replay's first step is larger
        // A second controller starts the replay's first step; the earlier LoadingLogic's label
        // then reads 10%.
        new GameObject("Again").AddComponent<LoadingController>();
        FrameLoop.Run(1);
        UISkipScript.isAgainGame = false;
        Assert.Equal("10%", logic.progressLabel.text);
    }
}

public class UiBindingTests : UiScene
{
    /// <summary>
    /// The public fields are the source members that bindings name by string.
    /// </summary>
    class Profile { public string Name = "Ann"; public bool Flag; }

    /// <summary>
    /// Each binding sits on a child named Binding under root; BindData is given root, and the tests
    /// show the data reaching these targets that way.
    /// </summary>
    static UIDataBinding Bind(GameObject root, Component target, string source, string property, UIDataBinding.Direction direction)
    {
        UIDataBinding binding = Child(root, "Binding").AddComponent<UIDataBinding>();
        binding.targetComponent = target;
        binding.sourceDataName = source;
        binding.targetPropertyName = property;
        binding.direction = direction;
        return binding;
    }

    [Fact]
    public void BoundLabelFollowsData()
    {
        GameObject root = new GameObject("Root");
        UILabel label = Label(root, "Name");
        Bind(root, label, "Name", "text", UIDataBinding.Direction.SourceUpdatesTarget);
        Profile data = new Profile();
        // SourceUpdatesTarget: after one frame the label copies Name, and a later change to the
        // field shows on the next frame, so the source is read again each frame.
        UIDataBinder.BindData(root, data);
        FrameLoop.Run(1);
        Assert.Equal("Ann", label.text);
        data.Name = "Bob";
        FrameLoop.Run(1);
        Assert.Equal("Bob", label.text);

        UIDataBinder.BindData(root, new object()); // data without the member: the binding stays
        data.Name = "Cid";
        FrameLoop.Run(1);
        Assert.Equal("Cid", label.text);
    }

    [Fact]
    public void TwoWayAndTriggerBindings()
    {
        GameObject root = new GameObject("Root");
        UILabel label = Label(root, "Name"), flagged = Label(root, "Flagged");
        flagged.enabled = false;
        // BiDirectional: text typed into the label goes back into data.Name after a frame.
        Bind(root, label, "Name", "text", UIDataBinding.Direction.BiDirectional);
        // A Trigger binding leaves its target alone until the source turns true; it then applies
        // the value once and sets the source back to false.
        Bind(root, flagged, "Flag", "enabled", UIDataBinding.Direction.SourceUpdatesTarget).update = UIDataBinding.UpdateCondition.Trigger;
        Profile data = new Profile();
        UIDataBinder.BindData(root, data);
        FrameLoop.Run(1);
        Assert.Equal("Ann", label.text);
        label.text = "Typed";
        FrameLoop.Run(1);
        Assert.Equal("Typed", data.Name);
        // Flag is still false here, so the trigger binding has left flagged disabled.
        Assert.False(flagged.enabled);

        data.Flag = true;
        FrameLoop.Run(1);
        Assert.True(flagged.enabled);
        Assert.False(data.Flag, "a trigger fires once and clears its source");
    }
}

public class UiMainWindowTests : UiScene
{
    [Fact]
    public void MailBadgeCountsUnreadUpTo99()
    {
        StaticInfo.Setting = new GameSetting();
        // An empty mail list, so the badge count starts from the 150 mails added below.
        MessageNewManager.listEmail = new List<object>();
        GameObject email = new GameObject("Email");
        UILabel label = Label(email, "Label");
        GameObject background = Child(email, "EmailNum");
        MainwindownBehaviour main = new GameObject("MainwindownControl").AddComponent<MainwindownBehaviour>();
        FrameLoop.Run(1); // Start stops early: the main window prefab is not there
        main.GetEmailInfo();

        UserSystemMailInfo reply = new UserSystemMailInfo { mails = new List<SystemMail>() };
        // 150 unread mails: the badge shows at most "99", and IsPuchEmail stays false.
        for (int i = 0; i < 150; i++) reply.mails.Add(new SystemMail { mid = i.ToString() });
        MessageNewManager.AddEmail(reply);
        FrameLoop.Run(1);
        Assert.True(label.gameObject.activeSelf && background.activeSelf);
        Assert.Equal("99", label.text);
        Assert.False(StaticInfo.Setting.IsPuchEmail);

        // With every mail read and IsPuchEmail set, one frame hides both the label and its
        // background.
        foreach (SystemMail mail in reply.mails) mail.isCheck = true;
        StaticInfo.Setting.IsPuchEmail = true;
        FrameLoop.Run(1);
        Assert.False(label.gameObject.activeSelf || background.activeSelf);
    }

    [Fact]
    public void CoverNetworkingButtonFetchesTheFourRaceConfigsThenEnters()
    {
        StaticInfo.Setting = new GameSetting { GuideOrderID = 7 };
        // All four race configs are cleared so that each one can be seen being filled by its own
        // reply.
        StaticInfo.KoConfig = StaticInfo.HonorConfig = null;
        (StaticInfo.UnionConfig, StaticInfo.BossConfig) = (null, null);
        NetWait wait = WaitScreen();
        NetTip tip = UiDialogTests.BuildNetTip();
        SetStatic(typeof(NetworkMono), "NetDel", null); // answers queued by earlier tests' requests
        tip.GetComponent<NetworkMono>().StartCoroutine("disposeEvent");
        WriteScreens(); // the screens UISkipScript holds, as in UiNavigationTests
        StaticInfo.IsInitUI = false;
        // The navigation statics are reset to a state with no current UI and no recent scene
        // change before UISkipScript is created.
        SetStatic(typeof(UISkipScript), "currentUI", null);
        SetStatic(typeof(UISkipScript), "lastChangeSceneTime", -1.0);
        SetStatic(typeof(UISkipScript), "recentChangeToScene", UISkipScript.Type.INVALID);
        new GameObject("UIRoot").AddComponent<UISkipScript>();
        // Fifteen frames let UISkipScript set up before the cover and its finger feedback exist.
        FrameLoop.Run(15);
        new GameObject("FingerFeedback").AddComponent<CoverFingerFeedback>();
        cs_cover_btnbegin cover = new GameObject("Cover").AddComponent<cs_cover_btnbegin>();
        Child(cover.gameObject, "Camera");
        FrameLoop.Run(1); // Update finds the finger feedback and the buttons

        // offline: the first request fails, and the wait closes so the button can be pressed again
        NetworkReachability reach = Application.internetReachability;
        // Reachability is off only for the first press and is restored right after, so the online
        // part below runs reachable.
        Application.internetReachability = NetworkReachability.NotReachable;
        cover.NetworkingBtn();
        FrameLoop.Run(3);
        Application.internetReachability = reach;
        Assert.False(wait.UIWait.gameObject.activeSelf);

        // The server's key reuses the game's current secret when one is set, and the game is then
        // given the server's key so both sides use the same one.
        using (NetworkGameServer server = new NetworkGameServer { Secret = DiffieHellmanUtil.getInstanse().secret ?? "12345" })
        {
            DiffieHellmanUtil.getInstanse().secret = server.Secret;
            SocketTransporter transporter = SocketTransporter.getInstanse();
            transporter.Connect("127.0.0.1", server.Port, (sender, args) => { });
            server.Accept();
            // One reader per entry of RACE_TYPE, in the same order: request i should fill
            // stored[i].
            Func<object>[] stored = { () => StaticInfo.KoConfig, () => StaticInfo.HonorConfig, () => StaticInfo.UnionConfig, () => StaticInfo.BossConfig };
            try
            {
                cover.NetworkingBtn();
                for (int i = 0; i < 4; i++)
                {
                    NetworkGameServer.Frame ask;
                    while ((ask = server.Read()).Cmd != 69) { } // requests earlier tests left queued go first
                    // The loop reads request i, checks its racetype, answers it with the same
                    // sequence and waits until that config is stored before reading the next
                    // request.
                    Assert.Equal(UriUtil.RACE_TYPE[i], (string)ask.Json["racetype"]);
                    server.Write(69, ask.Seq, "{\"racetype\":\"" + UriUtil.RACE_TYPE[i] + "\"}");
                    Assert.True(SocialScene.Until(() => stored[i]() != null));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the transporter's socket is disposed and
                // its handlers dropped in every case.
                transporter.SocketDispose();
                transporter.CancelEventHandle();
            }
        }
        // After the four answers the wait is closed, and two frames later the current scene type
        // is Networking.
        Assert.False(wait.UIWait.gameObject.activeSelf);
        FrameLoop.Run(2);
        Assert.Equal(UISkipScript.Type.Networking, UISkipScript.curSceneType);
    }

    [Fact]
    public void RankingTabsSwitchOnceEach()
    {
        NetWait wait = WaitScreen();
        GameObject go = new GameObject("TopListPanel");
        TopControl top = go.AddComponent<TopControl>();
        // Text sprites end in 1; the selected tab's sprite takes the suffix 2 instead, so opening
        // on the points tab turns "sai1" into "sai2".
        string[] names = { "diamond1", "gold1", "sai1", "zong1" };
        top.buttonBg = Array.ConvertAll(names, n => new GameObject("Bg").AddComponent<UISprite>());
        top.buttonText = Array.ConvertAll(names, n => { UISprite s = new GameObject(n).AddComponent<UISprite>(); s.spriteName = n; return s; });
        top.listRoot = new GameObject("ListRoot");
        top.myLabel = Label(go, "MyLabel");
        FrameLoop.Run(1); // opens on the points tab; the panel prefab is not there
        Assert.Equal("我的积分", top.myLabel.text);
        Assert.Equal("sai2", top.buttonText[2].spriteName);

        go.SendMessage("DiamondKeyEvents");
        Assert.Equal("我的钻石", top.myLabel.text);
        // The diamond tab takes the selected background, the other three the plain one, and only
        // its text sprite becomes "diamond2".
        Assert.Equal(new[] { "selectBtn", "lanBtn", "lanBtn", "lanBtn" }, Array.ConvertAll(top.buttonBg, s => s.spriteName));
        Assert.Equal(new[] { "diamond2", "gold1", "sai1", "zong1" }, Array.ConvertAll(top.buttonText, s => s.spriteName));
        // Loading a tab's list opens the wait screen.
        Assert.True(wait.UIWait.gameObject.activeSelf);

        // With the wait closed, pressing the tab already shown leaves it closed, which shows no
        // load was started.
        NetworkMono.CloseWait();
        go.SendMessage("DiamondKeyEvents"); // the tab already shown is not loaded again
        Assert.False(wait.UIWait.gameObject.activeSelf);
    }

    [Fact]
    public void BottomBarWiresButtonsByScreen()
    {
        GameObject bar = new GameObject("UIBottomBar");
        UIBottomBar bottom = bar.AddComponent<UIBottomBar>();
        bottom.BtnBack = Child(bar, "BtnBack");
        bottom.BtnContinue = Child(bar, "BtnContinue");
        bottom.BtnJumpToCar = Child(bar, "BtnCar");
        bottom.BtnJumpToWeapon = Child(bar, "BtnWeapon");
        bottom.BtnJumpToGirl = Child(bar, "BtnGirl");
        bottom.BtnStartGame = Child(bar, "BtnStart");

        // For the cover screen the bar is renamed, Back gets no listener and Continue gets a click
        // handler.
        bottom.Init(UISkipScript.Type.Cover);
        Assert.Equal("LevelUIBottomBar", bar.name);
        // GetComponent is used because UIEventListener.Get would add a listener if none were
        // there.
        Assert.Null(bottom.BtnBack.GetComponent<UIEventListener>());
        Assert.NotNull(UIEventListener.Get(bottom.BtnContinue).onClick);

        bottom.Init(UISkipScript.Type.Level);
        Assert.NotNull(UIEventListener.Get(bottom.BtnBack).onClick);
        // The log is cleared so that the click below leaves exactly one entry, Level.
        StaticInfo.GotoSceneLog = null;
        bottom.BtnJumpToGirl.SendMessage("OnClick");
        Assert.Equal(new object[] { UISkipScript.Type.Level }, StaticInfo.GotoSceneLog.ToArray());

        // False hides Continue and shows Start.
        bottom.SetContinuAndStart(false);
        Assert.False(bottom.BtnContinue.activeSelf);
        Assert.True(bottom.BtnStartGame.activeSelf);
    }
}

/// <summary>The main window opened as its prefab lays it out, with the game's socket on the loopback server.</summary>
public class UiMainWindowServerTests : SocialScene
{
    [Fact]
    public void MainWindowAsksForGirlsAndCardsAndKeepsTheAnswers()
    {
        // the TopMessage prefab, as the bundle loader holds it once loaded
        GameObject top = new GameObject("TopMessage");
        // The Script/TopMessageControl path under TopMessage is the layout the prefab gives.
        UiScene.Child(UiScene.Child(top, "Script"), "TopMessageControl");
        top.SetActive(false);
        // Reflection reaches the loader's private cache; an entry there makes TopMessage count as
        // already loaded.
        var loaded = (Dictionary<string, AssetbundleCacher>)typeof(ABLoader).GetField("tempStorage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ABLoader.instance);
        loaded["TopMessage"] = new AssetbundleCacher(top, new UnityEngine.Object[0]);

        // the main window: its anchors, the buttons Start looks up, and the window's scripts
        GameObject window = new GameObject("MainWindown"), panel = UiScene.Child(window, "Panel");
        GameObject left = UiScene.Child(panel, "LeftAnchor");
        UiScene.Child(panel, "WindownAnchor");
        // The three left-anchor buttons get the scale components Start looks for.
        foreach (string name in new[] { "DailyMession", "Rankings", "Email" })
        {
            GameObject button = UiScene.Child(left, name);
            button.AddComponent<UIButtonScale>();
            button.AddComponent<TweenScale>();
        }
        foreach (string name in new[] { "TopAnchor", "Camera_main", "ButtonCareer", "Buttongarage", "ButtonLeague", "RogueBtn", "ButtonEndlessMode", "ButtonWeapon", "ButtonAssistant", "Signin" })
            UiScene.Child(panel, name);
        UiScene.Child(panel, "DelegateWindownAnimation").AddComponent<WindownControl>();
        MainwindownBehaviour main = UiScene.Child(window, "Script").AddComponent<MainwindownBehaviour>();
        main.mainBc = UiScene.Child(panel, "MainBG");
        main.PopularBtn = UiScene.Child(panel, "Popular");
        main.nmw = main.gameObject.AddComponent<NetMainWindown>();

        StaticInfo.isOnceNotice = true;
        StaticInfo.PlayerUIOpenConfig = new PlayerUIOpenConfig { UIOpenConfig = new UIOpenConfig[0] };
        StaticInfo.Setting.pn.currentCar = "car-1";
        StaticInfo.GirlData = new[] { new Girl { ID = "4", SkillValue = "2,1" } };
        // Both are cleared so that the asserts below show values that came from the server's
        // replies.
        StaticInfo.girlProperty = null;
        StaticInfo.cardProperty = null;
        FrameLoop.Run(1);

        // Reply waits for the game's request, answers with that request's sequence and runs frames
        // until the game has taken the answer; girls come first, then the card list.
        Reply(CMD.CMD_GETGIRLS, "{\"result\":{\"result\":0},\"girList\":[{\"ID\":\"4\",\"GIRLID\":\"g-1\",\"isEquip\":true}]}");
        Reply(CMD.CMD_GETUSECARDLIST, "{\"result\":{\"result\":0},\"card\":[{\"baseType\":\"destory\",\"baseValue\":3,\"extraType1\":\"\",\"extraType2\":\"\"}]}");
        // The requests carry the uid "u1" set by SocialScene and the current car as pcardId.
        Assert.Equal("u1", (string)JsonMapper.ToObject(Server.Received(CMD.CMD_GETGIRLS).Json)["uid"]);
        Assert.Equal("car-1", (string)JsonMapper.ToObject(Server.Received(CMD.CMD_GETUSECARDLIST).Json)["pcardId"]);
        Assert.Equal("g-1", StaticInfo.girlProperty.GID);
        // The card's baseType "destory" becomes CardsType.Destory in the stored card property.
        Assert.Equal(new[] { CarCardProperty.CardsType.Destory }, StaticInfo.cardProperty.curCardsTypes);
    }
}
