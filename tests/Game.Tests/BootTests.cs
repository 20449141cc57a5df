/*
 * Drives the game's start-up pieces inside the test scene and checks them through what reaches the
 * loopback server, static game state, PlayerPrefs and the saved profile. Networked tests call
 * Serve with a reply keyed on the request target, build the objects the code under test reads, and
 * step frames with FrameLoop. Because answers arrive on worker threads, these tests poll with
 * WaitFor, RunUntilAnswered or sleep loops. Tests that change process-wide statics (UseIp, the
 * account environment variable, the facade and loader static fields) undo them in finally blocks
 * through EndSignIn, FreshFacade or ForgetLoader. The audio tests build AudioBase subclasses with
 * named clips through Audio<T> and check mute, clip and volume state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using BrivoRix.Unity3d;
using UnityEngine;
using Xunit;

/// <summary>Start of the game: logos, sign-in, device logs, resource update, profile, settings, music.</summary>
public class BootTests : BootServerScene
{
    [Fact]
    public void ZenvalorLogoChecksUpdateAndSendsActivateAndInstallLogsOnce()
    {
        // Every target gets "ok", so the update check and both log posts get an answer.
        Serve(target => Text("ok"));
        // Without the flag this run looks like a first install, so the install log is posted.
        PlayerPrefs.DeleteKey("install_log_sent");
        // The same LoginType under which BootUpdateTests sees CheckUpdate wait for a MonoContext
        // before reaching eNewest.
        UISkipScript.LoginType = 4;

        new GameObject("ZenvalorLogo").AddComponent<ZenvalorLogo>();
        // Three frames for the logo to build PersistentObject with its HotfixUpdateBehaviour and
        // run the check that the next lines read.
        FrameLoop.Run(3);

        HotfixUpdateBehaviour hotfix = GameObject.Find("PersistentObject").GetComponent<HotfixUpdateBehaviour>();
        Assert.Equal(HotfixUpdateBehaviour.UpdateState.eNewest, hotfix.NeedToBeUpdate);
        Assert.True(server.WaitFor(r => r.Target.EndsWith("deviceLog!install")));
        Assert.True(server.WaitFor(r => r.Target.EndsWith("deviceLog!activate") && r.Body.StartsWith("log={")));
        // The stored flag is what the second SendInstallLog below is expected to respect.
        Assert.Equal(1, PlayerPrefs.GetInt("install_log_sent", 0));

        // the next start sends the activate log again, the install log not
        LogManager.SendInstallLog();
        LogManager.SendActivateLog();
        // A count of 2 means the logo's activate post plus this one; EndsWith("activate") matches
        // both.
        Assert.True(server.WaitFor(r => r.Target.EndsWith("activate"), 2));
        // Assert.Single runs over every recorded request, so it shows the second SendInstallLog
        // posted nothing.
        Assert.Single(server.Requests, r => r.Target.EndsWith("install"));
    }

    /// <summary>
    /// Captured at construction so EndSignIn can restore UseIp after SignInScene points it at the
    /// test server.
    /// </summary>
    readonly string useIp = UISkipScript.UseIp;

    // The logo builds PersistentObject (the SDK's callback module); NetWait stands in for the
    // waiting prefab the network layer loads.
    void SignInScene(string account)
    {
        // A null account leaves the SDK without one; the refused-login test below relies on that.
        Environment.SetEnvironmentVariable(SdkU3d.AccountVariable, account);
        // ntLogout and the following resets clear sign-in state that lives in statics across
        // tests: the setting, the secret and the logout flag.
        SdkU3d.ntLogout();
        StaticInfo.Setting = new GameSetting();
        StaticInfo.mosunsecret = null;
        SdkU3dCallbackMessage.isLoginout = false;
        UISkipScript.UseIp = new Uri(server.Url).Authority;
        new GameObject("ZenvalorLogo").AddComponent<ZenvalorLogo>();
        NetWait wait = new GameObject("NetWait").AddComponent<NetWait>();
        wait.UIWait = new GameObject("UIWait").transform;
        NetworkMono.mWaitting = wait;
        // Two frames let the logo and NetWait run their start-up before the test signs in.
        FrameLoop.Run(2);
    }

    /// <summary>
    /// Undoes SignInScene's process-wide changes; it runs in finally blocks so a failed assert does
    /// not carry them into later tests.
    /// </summary>
    void EndSignIn()
    {
        UISkipScript.UseIp = useIp;
        Environment.SetEnvironmentVariable(SdkU3d.AccountVariable, null);
        NetworkMono.mWaitting = null;
        NetworkMono.ShowTip = false;
    }

    [Fact]
    public void SdkLoginIsValidatedByServerThenServerListIsAsked()
    {
        // Only the validation call gets code 200 with a secret; every other target, the server
        // list included, gets an empty object.
        Serve(target => target.Contains("/login?") ? Text("{\"code\":200,\"mosunsecret\":\"s3cret\"}") : Text("{}"));
        try
        {
            SignInScene("racer1");
            new GameObject("ZenvalorMSNet").AddComponent<ZenvalorMSNet>();
            FrameLoop.Run(1);
            SdkU3d.ntLogin();

            // Only the username and the presence of a sessionid are pinned; the session value is
            // not.
            Assert.True(server.WaitFor(r => r.Target.Contains("/login?username=racer1@pc.desktop.accounts.example&sessionid=")));
            // The secret is set from the validation answer on a worker thread, so this polls for
            // up to five seconds.
            for (int i = 0; i < 100 && StaticInfo.mosunsecret == null; i++) Thread.Sleep(50);
            Assert.Equal("s3cret", StaticInfo.mosunsecret);
            // A code-200 answer leaves isvalidation false, unlike the 403 case in the next test.
            Assert.False(LoginUnisdk.isvalidation);
            Assert.Equal("racer1@pc.desktop.accounts.example", StaticInfo.Setting.AccountNumber);
            // the validation answer comes on a worker thread; the server list is asked on the main thread
            Assert.True(RunUntilAnswered(() => server.Requests.Any(r => r.Target.Contains("serverGroup!serverlist") && r.Target.Contains("userId=racer1@pc"))));
        }
        finally { EndSignIn(); }
    }

    [Fact]
    public void SdkLoginRefusedWithoutAccountAndRejectedSessionIsMarked()
    {
        // Every target answers code 403, so the one validation this test makes is rejected.
        Serve(target => Text("{\"code\":403,\"status\":\"bad session\"}"));
        try
        {
            SignInScene(null);
            SdkU3d.ntLogin();
            // With no account, ntLogin refuses before any network call: no login, an empty
            // AccountNumber and no /login? request.
            FrameLoop.Run(2);
            Assert.False(SdkU3d.hasLogin());
            Assert.Equal(string.Empty, StaticInfo.Setting.AccountNumber);
            Assert.DoesNotContain(server.Requests, r => r.Target.Contains("/login?"));

            Environment.SetEnvironmentVariable(SdkU3d.AccountVariable, "racer2");
            // Reset first so the assertion below sees the flag set by this rejected answer and not
            // one left over.
            LoginUnisdk.isvalidation = false;
            SdkU3d.ntLogin();
            Assert.True(server.WaitFor(r => r.Target.Contains("/login?username=racer2")));
            for (int i = 0; i < 100 && !LoginUnisdk.isvalidation; i++) Thread.Sleep(50);
            Assert.True(LoginUnisdk.isvalidation, "a refused session is not marked for validation");
            // A rejected session leaves the secret at the null SignInScene set.
            Assert.Null(StaticInfo.mosunsecret);
        }
        finally { EndSignIn(); }
    }

    [Fact]
    public void SdkScreenListsTheServedAnnouncements()
    {
        // Two announcements that differ in weight, type and isNew; the test checks the titles, the
        // new marker and the text shown.
        Serve(target => target.Contains("announcementAction!getAllAnnouncement") ? Text(
            "[{\"title\":\"Season\",\"content\":\"Cup opens\",\"weight\":2,\"type\":\"event\",\"isNew\":1}," +
            "{\"title\":\"Upkeep\",\"content\":\"Down at 5\",\"weight\":1,\"type\":\"notice\",\"isNew\":0}]") : Text("{}"));
        try
        {
            SignInScene(null);
            // the waiting prefab the screen's Netinit takes from Resources, and the prefabs it loads
            NetworkMono.UILoading = NetworkMono.mWaitting.gameObject;
            // NoticePrefabs and noticeBtnItem are built with the parts NoticeManage and
            // NoticeBtnItem read, then parented below as the prefabs hold them.
            GameObject notices = new GameObject("NoticePrefabs"), item = new GameObject("noticeBtnItem");
            NoticeManage manage = new GameObject("Notice").AddComponent<NoticeManage>();
            manage.btnItemFather = new GameObject("Grid").AddComponent<UIGrid>().gameObject;
            manage.dargPanel = new GameObject("Drag").AddComponent<UIPanel>().gameObject;
            manage.dargPanel.AddComponent<UIScrollView>();
            manage.noticeText = new GameObject("Text").AddComponent<UILabel>();
            NoticeBtnItem button = item.AddComponent<NoticeBtnItem>();
            item.AddComponent<UIButton>();
            // NoticeBtnItem declares its own GameObject field called name, which hides the Unity
            // string property, so the item object itself is assigned here.
            button.name = item;
            button.title = item.AddComponent<UILabel>();
            button.kind = new GameObject("Kind").AddComponent<UILabel>();
            button.newOrHot = new GameObject("New").AddComponent<UISprite>();
            button.btnSpr = new GameObject("Bg").AddComponent<UISprite>();
            manage.transform.parent = notices.transform;
            foreach (Transform part in new[] { manage.btnItemFather.transform, manage.dargPanel.transform, manage.noticeText.transform }) part.parent = manage.transform;
            foreach (Transform part in new[] { button.kind.transform, button.newOrHot.transform, button.btnSpr.transform }) part.parent = item.transform;
            // The NetworkMono object is cached as a third prefab next to the two notice prefabs.
            AssetbundleCacher[] held = Prefabs(notices, item, new GameObject("NetworkMonoTest").AddComponent<NetworkMono>().gameObject);

            // the screen's parts, as its scene holds them
            LoginUnisdk screen = new GameObject("LoginUnisdk").AddComponent<LoginUnisdk>();
            // Every public GameObject field of the screen gets its own empty object named after
            // the field; the next lines add the components the screen reads from some of them.
            foreach (FieldInfo f in typeof(LoginUnisdk).GetFields())
                if (f.FieldType == typeof(GameObject)) f.SetValue(screen, new GameObject(f.Name));
            new GameObject("Label").AddComponent<UILabel>().transform.parent = screen.ClickLogin.transform;
            screen.UseragreementButton.AddComponent<UIAnchor>();
            screen.zenvalorMsnet = new GameObject("ZenvalorMSNet").AddComponent<ZenvalorMSNet>();

            // Waits until the screen has created the notice view and filled the grid with both
            // items.
            Assert.True(RunUntilAnswered(() => StaticInfo.noticeManage != null && StaticInfo.noticeManage.GetComponentInChildren<NoticeManage>().btnItemFather.transform.childCount == 2));
            Transform list = StaticInfo.noticeManage.GetComponentInChildren<NoticeManage>().btnItemFather.transform;
            // Child order is not asserted; sorting by title gives Season, then Upkeep.
            List<NoticeBtnItem> items = Enumerable.Range(0, 2).Select(i => list.GetChild(i).GetComponent<NoticeBtnItem>()).OrderBy(b => b.title.text).ToList();
            Assert.Equal(new[] { "Season", "Upkeep" }, items.Select(b => b.title.text));
            // Season has isNew 1 and shows its marker; Upkeep has isNew 0 and hides it.
            Assert.Equal(new[] { true, false }, items.Select(b => b.newOrHot.gameObject.activeSelf));
            // The text shown is Season's content with a colour tag in front.
            Assert.Equal("[7d3504]Cup opens", StaticInfo.noticeManage.GetComponentInChildren<NoticeManage>().noticeText.text);
            // Keeps held reachable until here, so the weakly held cache entries survive every
            // frame the screen ran.
            GC.KeepAlive(held);
        }
        finally { EndSignIn(); ForgetLoader(); }
    }

    // Objects as a prefab's bundle holds them, put in the bundle loader's cache (which holds them
    // weakly: the caller keeps the cachers).
    static AssetbundleCacher[] Prefabs(params GameObject[] prefabs)
    {
        // Runs before ABLoader.instance is read, so the cache filled below does not keep entries
        // from another test.
        ForgetLoader();
        var cache = (WeakDictionary<string, AssetbundleCacher>)typeof(ABLoader).GetField("abCache", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ABLoader.instance);
        AssetbundleCacher[] held = prefabs.Select(p => new AssetbundleCacher(p, new UnityEngine.Object[] { p })).ToArray();
        // Each cacher is keyed by its main asset's name, so the code's load of that name finds the
        // object in the cache.
        foreach (AssetbundleCacher c in held) cache.AddItem(c.MainAsset.name, c);
        return held;
    }

    /// <summary>
    /// Clears ABLoader's private static st by reflection; Prefabs, FreshFacade and finally blocks
    /// call it.
    /// </summary>
    static void ForgetLoader() { typeof(ABLoader).GetField("st", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); }

    /// <summary>
    /// Nulls the static fields of both ApplicationFacade and the PureMVC Facade, so
    /// ApplicationFacade.Instance in the test returns a facade whose commands and proxies come only
    /// from this start-up.
    /// </summary>
    static void FreshFacade()
    {
        typeof(ApplicationFacade).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(PureMVC.Patterns.Facade).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ForgetLoader();
    }

    [Theory]
    [InlineData("1.0.3")]
    [InlineData(null)] // the version server does not answer: the start goes on
    public void StartupReadsBundleConfigAndVersionThenRunsAppInit(string version)
    {
        // Only targets on the version server get an answer, and only when version is non-null; in
        // the null case every request gets 404.
        Serve(target => target.StartsWith("http://www.version.example") && version != null ? Text(version) : null);
        UseShippedData();
        FreshFacade();
        try
        {
            new GameObject("PersistentObject").AddComponent<MonoContext>();
            new GameObject("ApplicationStartup").AddComponent<ApplicationStartupMonoBehaviour>();
            PureMVC.Interfaces.IFacade facade = ApplicationFacade.Instance;

            // The wait ends when LOGOUT is registered and APP_INITIALIZED is no longer registered,
            // which the message reads as APP_INITIALIZED having run.
            Assert.True(RunUntilAnswered(() => facade.HasCommand("LOGOUT") && !facade.HasCommand("APP_INITIALIZED")), "APP_INITIALIZED never ran");
            AssetBundleConfigProxy config = (AssetBundleConfigProxy)facade.RetrieveProxy(AssetBundleConfigProxy.NAME);
            Assert.Contains("LoginUniSdk", config.UI.Keys);     // the shipped UI/ui's first entry and its last: each entry is read
            Assert.Contains("WarnDialog_New", config.UI.Keys);
            Assert.Empty(config.Cars);
            Assert.True(config.IsDone);
            Assert.True(((ApplicationProxy)facade.RetrieveProxy(ApplicationProxy.NAME)).IsDone);
            // Both cases must have asked for the version, whether or not it was answered.
            Assert.Contains(server.Requests, r => r.Target.StartsWith("http://www.version.example"));
        }
        finally { FreshFacade(); }
    }

    [Fact]
    public void SecondStartLoadsTheSavedProfileAndUnreadableProfileStartsFresh()
    {
        // Saves non-default values, then drops the in-memory setting, so LoadProfile has to read
        // them back from the file.
        StaticInfo.Setting = new GameSetting();
        StaticInfo.Setting.AccountNumber = "racer1@pc.desktop.accounts.example";
        StaticInfo.Setting.CameraType = 3;
        StaticInfo.Setting.pn.nickName = "Racer";
        FileOperation.SaveProfile();

        StaticInfo.Setting = null;
        FrameLoop.Reset();
        FrameLoop.Root = Root;
        FileOperation.LoadProfile();
        Assert.Equal("racer1@pc.desktop.accounts.example", StaticInfo.Setting.AccountNumber);
        Assert.Equal(3, StaticInfo.Setting.CameraType);
        Assert.Equal("Racer", StaticInfo.Setting.pn.nickName);

        // Overwrites the saved file with text that is not a profile; LoadProfile then yields a new
        // setting with an empty account and CameraType 1 rather than the saved 3.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "profile.dat"), "not a profile");
        StaticInfo.Setting = null;
        FileOperation.LoadProfile();
        Assert.Equal(string.Empty, StaticInfo.Setting.AccountNumber);
        Assert.Equal(1, StaticInfo.Setting.CameraType);
    }

    /// <summary>
    /// Builds a T on a new object with sources AudioSources and clips named from music and effects;
    /// audioClipSource stays empty. The clips have names only, and the tests compare only names.
    /// </summary>
    internal static T Audio<T>(string[] music, string[] effects, int sources = 4) where T : AudioBase
    {
        GameObject go = new GameObject(typeof(T).Name);
        T audio = go.AddComponent<T>();
        audio.audioSource = Enumerable.Range(0, sources).Select(i => go.AddComponent<AudioSource>()).ToArray();
        audio.backgroundAudio = music.Select(n => new AudioClip { name = n }).ToArray();
        audio.audioClipSource = new AudioClip[0];
        audio.soundEffect = effects.Select(n => new AudioClip { name = n }).ToArray();
        return audio;
    }

    UIAudioMgr MenuAudio()
    {
        StaticInfo.modelSound = null;
        // Three sources; the tests find the click effect on index 1.
        return StaticInfo.UIMusicSource = Audio<UIAudioMgr>(new[] { "Menu_BGM" }, new[] { "Button_UI", "Warning_UI" }, 3);
    }

    UICommonBtn Button(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        UICommonBtn btn = go.AddComponent<UICommonBtn>();
        btn.SprBg = new GameObject("Bg").AddComponent<UISprite>();
        btn.SprText = new GameObject("Text").AddComponent<UISprite>();
        return btn;
    }

    [Fact]
    public void MusicOffButtonMutesMenuAudioPlaysClickAndSavesSetting()
    {
        StaticInfo.Setting = new GameSetting();
        UIAudioMgr audio = MenuAudio();
        MusicControl control = new GameObject("MusicControl").AddComponent<MusicControl>();
        control.BtnMusics = new[] { Button(control.transform, "MusicOn"), Button(control.transform, "MusicOff") };
        control.BtnSounds = new[] { Button(control.transform, "SoundOn"), Button(control.transform, "SoundOff") };
        // Two frames for Start to read the new setting: music playing unmuted and the on button
        // showing open1.
        FrameLoop.Run(2);
        Assert.False(audio.audioSource[0].mute);
        Assert.Equal("open1", control.BtnMusics[0].SprText.spriteName);

        // SendMessage calls OnClick on every component of the off button, the way NGUI delivers a
        // click.
        control.BtnMusics[1].gameObject.SendMessage("OnClick");
        FrameLoop.Run(2);

        // The click effect plays on source 1, and then every source ends muted.
        Assert.Equal("Button_UI", audio.audioSource[1].clip.name);
        Assert.True(audio.audioSource.All(s => s.mute), "music off leaves menu audio playing");
        Assert.Equal("off1", control.BtnMusics[1].SprText.spriteName);
        StaticInfo.Setting = null;
        // Reloading the profile shows the switch was saved as well as applied.
        FileOperation.LoadProfile();
        Assert.False(StaticInfo.Setting.isOpenMusic);
    }

    [Fact]
    public void ControlStyleIsStoredAndEffectIdsMapToClips()
    {
        StaticInfo.Setting = new GameSetting();
        UIAudioMgr audio = MenuAudio();
        FrameLoop.Run(1);

        GameSet.SetControlStyle(GameSet.STATE_BOTTOM);
        Assert.True(GameSet.IsRightStyle(GameSet.STATE_BOTTOM));
        // SetControlStyle also plays the click effect, seen as Button_UI on source 1.
        Assert.Equal("Button_UI", audio.audioSource[1].clip.name);
        StaticInfo.Setting = null;
        FileOperation.LoadProfile();
        Assert.Equal(GameSet.STATE_BOTTOM, StaticInfo.Setting.gamingButtonState);

        // SOUND_ERROR maps to Warning_UI, the second effect clip, which source 1 then holds and
        // plays.
        audio.PlayEffect(UIMusicSource.Effects.SOUND_ERROR);
        Assert.Equal("Warning_UI", audio.audioSource[1].clip.name);
        Assert.True(audio.audioSource[1].isPlaying);
    }

    [Fact]
    public void InRaceAudioFollowsMusicSettingAndPlaysEngineClip()
    {
        StaticInfo.Setting = new GameSetting();
        StaticInfo.Setting.isOpenMusic = false;
        GameMusicSource game = Audio<GameMusicSource>(new[] { "Race_BGM" }, new string[0]);
        game.audioEffectSource = new[] { game.gameObject.AddComponent<AudioSource>() };
        game.audioRunPlay = game.gameObject.AddComponent<AudioSource>();
        game.audioFixationPlay = game.gameObject.AddComponent<AudioSource>();
        PlayerAudioSource car = Audio<PlayerAudioSource>(new[] { "Run", "Nitrogen1" }, new string[0]);
        FrameLoop.Run(2);
        // Music was off before the race objects started, so after two frames every source on the
        // music object and every car source is muted.
        Assert.True(game.gameObject.GetComponents<AudioSource>().Concat(car.audioSource).All(s => s.mute), "music off leaves race audio playing");

        StaticInfo.Setting.isOpenMusic = true;
        // Turning music back on takes effect within one frame, with no call to the audio objects.
        FrameLoop.Run(1);
        Assert.DoesNotContain(game.gameObject.GetComponents<AudioSource>(), s => s.mute);
        // Asking for Run with looping on gives a source that holds the Run clip and plays in a
        // loop.
        AudioSource engine = car.PlayRunSource(PlayerAudioSource.SoundType.Run, true);
        Assert.Equal("Run", engine.clip.name);
        Assert.True(engine.isPlaying && engine.loop);
        car.SetPlayVolume(0.9f);
        // The engine ends at 0.7, not at the 0.9 passed to SetPlayVolume.
        Assert.Equal(0.7f, engine.volume);
    }
}
