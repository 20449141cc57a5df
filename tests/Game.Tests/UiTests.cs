/*
 * Xunit tests drive the game's UI classes: scene switching with a back history, screen handlers
 * that cache before they display, follow-up screen lists, touch stacks, camera-ordered views,
 * missing prefabs, network tips, the wait screen, language texts and balloon tips. UiScene is the
 * shared base. It writes resource files under Root, builds child objects and labels, and reads or
 * writes static fields by reflection, because those statics outlive a single test. Each test first
 * builds its objects, then calls FrameLoop.Run so that Start, coroutines and tweens advance. Only
 * then does it act and assert, so the frame counts set the timing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Set-up shared by the UI tests: files in the game folder, the shared MonoContext, statics.</summary>
public abstract class UiScene : TestScene
{
    /// <summary>
    /// Nested paths such as Resources/UI/Scene only work because the missing directories are
    /// created first; File.WriteAllText replaces any file already at that path.
    /// </summary>
    protected void WriteFile(string relative, string text)
    {
        string path = Path.Combine(Root, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }
    // the screens UIHandlerNetworking / UIHandlerPromotion take from Resources; a text stands for each prefab
    protected void WriteScreens()
    {
        WriteFile("Resources/UI/Scene/NetworkPrefabs.txt", "networking");
        WriteFile("Resources/UI/Scene/PromotionChallenge.txt", "promotion");
        // The handler tests call this before touching UIHandlerNetworking or UIHandlerPromotion,
        // so both screen texts and a MonoContext exist.
        new GameObject("MonoContext").AddComponent<MonoContext>();
    }
    /// <summary>
    /// Only static fields are searched. A wrong name returns null, so SetStatic and GetStatic then
    /// throw NullReferenceException.
    /// </summary>
    static FieldInfo Field(Type type, string name) { return type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public); }
    /// <summary>
    /// The target is null because the field is static.
    /// </summary>
    internal static void SetStatic(Type type, string field, object value) { Field(type, field).SetValue(null, value); }
    /// <summary>
    /// The cast throws InvalidCastException when T does not match the field's runtime value.
    /// </summary>
    internal static T GetStatic<T>(Type type, string field) { return (T)Field(type, field).GetValue(null); }
    internal static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // With a null parent the new object stays at the scene root.
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }
    protected static UILabel Label(GameObject parent, string name) { return Child(parent, name).AddComponent<UILabel>(); }
    internal static NetWait WaitScreen()
    {
        // The NetWait is stored in NetworkMono.mWaitting so NetworkMono.StartWait and CloseWait
        // act on its UIWait child.
        NetWait wait = new GameObject("UIWaittingPrefabTest").AddComponent<NetWait>();
        wait.UIWait = Child(wait.gameObject, "UIWait").transform;
        NetworkMono.mWaitting = wait;
        return wait;
    }
}

public class UiNavigationTests : UiScene
{
    /// <summary>
    /// The UISkipScript static uiDic is read by key. A key not yet registered throws
    /// KeyNotFoundException.
    /// </summary>
    static AUIHandler Handler(string key) { return GetStatic<Dictionary<string, AUIHandler>>(typeof(UISkipScript), "uiDic")[key]; }

    [Fact]
    public void ChangeSceneSwapsScreensAndBackReturns()
    {
        WriteScreens();
        // The init flag, current screen, last change time and history are all reset. Otherwise a
        // previous test's state would change the refusal timing and the back history here.
        StaticInfo.IsInitUI = false;
        SetStatic(typeof(UISkipScript), "currentUI", null);
        SetStatic(typeof(UISkipScript), "lastChangeSceneTime", 0.0);
        GetStatic<List<UISkipScript.Type>>(typeof(UISkipScript), "lastChangeScene").Clear();
        new GameObject("UIRoot").AddComponent<UISkipScript>();
        // These frames let the new UIRoot start before the first change is asked for.
        FrameLoop.Run(15);

        UISkipScript.ChangeScene(UISkipScript.Type.Networking);
        FrameLoop.Run(2);
        Assert.Equal(UISkipScript.Type.Networking, UISkipScript.curSceneType);
        Assert.True(Handler("Networking").displaying);
        UISkipScript.ChangeScene(UISkipScript.Type.Promotion);
        FrameLoop.Run(2);
        Assert.Equal(UISkipScript.Type.Networking, UISkipScript.curSceneType); // within 0.4 s: refused

        // Waiting these frames passes the window in which the earlier change refused a new one.
        FrameLoop.Run(15);
        UISkipScript.ChangeScene(UISkipScript.Type.Promotion);
        FrameLoop.Run(2);
        Assert.Equal(UISkipScript.Type.Promotion, UISkipScript.curSceneType);
        Assert.True(Handler("Promotion").displaying && !Handler("Networking").displaying);
        // ReturnLastScene reports by its bool result whether it went back.
        Assert.False(UISkipScript.ReturnLastScene(), "back within a second of a change");

        // After 35 frames going back is allowed. It pops Networking, so a second call later has
        // nothing left to return to.
        FrameLoop.Run(35);
        Assert.True(UISkipScript.ReturnLastScene());
        FrameLoop.Run(2);
        Assert.Equal(UISkipScript.Type.Networking, UISkipScript.curSceneType);
        Assert.True(Handler("Networking").displaying && !Handler("Promotion").displaying);
        FrameLoop.Run(35);
        Assert.False(UISkipScript.ReturnLastScene(), "the history held only the one screen");
    }

    [Fact]
    public void HandlerDisplaysAfterCachingAndHidesPreviousOnlyThen()
    {
        WriteScreens();
        UIHandlerNetworking previous = new UIHandlerNetworking();
        // Display without a previous handler caches the screen and shows it after frames run.
        previous.Display();
        FrameLoop.Run(2);
        Assert.True(previous.displaying && previous.cached);

        UIHandlerPromotion next = new UIHandlerPromotion();
        next.Cache();
        // Cache was already called, yet nothing shows until frames run; only then is previous
        // hidden.
        next.Display(previous);
        Assert.False(next.displaying);
        Assert.True(previous.displaying, "the old screen stays until the new one is cached");
        FrameLoop.Run(2);
        Assert.True(next.displaying && !previous.displaying);

        // an uncache asked for during caching waits for the cache, then drops it
        UIHandlerPromotion other = new UIHandlerPromotion();
        // Uncache is asked for at once, while the cache is still in progress.
        other.Cache();
        other.Uncache();
        FrameLoop.Run(3);
        Assert.False(other.cached);
    }

    [Fact]
    public void RelationshipListsRegisteredFollowUpScreens()
    {
        // "Nowhere" has no registered handler, so GetNextUIs skips it and keeps the order of the
        // others.
        WriteFile("Resources/UI/relation.json",
            "{\"ModelSceneDetail\":[{\"sceneName\":\"Loading\",\"listOtherScene\":[\"Networking\",\"Nowhere\",\"Promotion\"]}]}");
        GameObject go = new GameObject("Relationship");
        // The object is inactive when the component is added, so Unity delays Awake until
        // SetActive(true), by which time config is set.
        go.SetActive(false);
        go.AddComponent<UIRelationship>().config = (TextAsset)Resources.Load("UI/relation");
        go.SetActive(true);

        UIHandlerLoading loading = new UIHandlerLoading();
        UIHandlerNetworking networking = new UIHandlerNetworking();
        UIHandlerPromotion promotion = new UIHandlerPromotion();
        UIRelationship.AddUIHandler(new List<UIHandler> { loading, networking, promotion });
        Assert.Equal(new UIHandler[] { networking, promotion }, UIRelationship.GetNextUIs(loading));
        Assert.Empty(UIRelationship.GetNextUIs(networking));

        // Clear drops the registered handlers but not the parsed config. After promotion alone is
        // added back, Loading lists only promotion.
        UIRelationship.Clear();
        Assert.Empty(UIRelationship.GetNextUIs(loading));
        UIRelationship.AddUIHandler(promotion);
        Assert.Equal(new UIHandler[] { promotion }, UIRelationship.GetNextUIs(loading));
    }

    [Fact]
    public void StackKeepsOnlyTopLayerTouchable()
    {
        UIStack stack = new GameObject("Stack").AddComponent<UIStack>();
        // The top entry gets touchLayer and its children get it too; entries below get
        // notouchLayer. A newly pushed panel gets a greater depth than the panels below it.
        stack.touchLayer = 5;
        stack.notouchLayer = 9;
        GameObject first = new GameObject("First"), second = new GameObject("Second");
        UIPanel firstPanel = Child(first, "Panel").AddComponent<UIPanel>();
        UIPanel secondPanel = Child(second, "Panel").AddComponent<UIPanel>();
        stack.Push(first);
        stack.Push(second);
        Assert.Equal(new[] { 9, 5, 5 }, new[] { first.layer, second.layer, secondPanel.gameObject.layer });
        Assert.True(secondPanel.depth > firstPanel.depth);

        stack.Pop();
        // Unity destroys objects at the end of the frame, so one frame must run before the
        // destroyed object compares equal to null.
        FrameLoop.Run(1);
        Assert.True(second == null);
        Assert.Equal(5, first.layer);
        stack.Clear();
        FrameLoop.Run(1);
        Assert.True(first == null);
        // An empty stack returns null here instead of throwing.
        Assert.Null(stack.PopWithoutDestroy());
    }

    [Fact]
    public void ViewManagerStacksViewsByCameraDepth()
    {
        // SharedViewManager is shared, so views from earlier tests may remain.
        ViewManager views = ViewManager.SharedViewManager;
        ViewBase main = new GameObject("Main").AddComponent<ViewBase>();
        Camera mainCamera = Child(main.gameObject, "Camera").AddComponent<Camera>();
        // Change makes main the base view with camera depth 0. Each Push then puts the new view's
        // camera one above, here 1.
        views.Change(main);
        Assert.Same(main, views.CurrentScene);
        Assert.Equal(0f, mainCamera.depth);
        views.Push(new GameObject("NoCamera").AddComponent<ViewBase>());
        Assert.Same(main, views.CurrentScene); // refused: a view needs a camera

        ViewBase top = new GameObject("Top").AddComponent<ViewBase>();
        Camera topCamera = top.gameObject.AddComponent<Camera>();
        views.Push(top);
        Assert.Same(top, views.CurrentScene);
        Assert.Equal(1f, topCamera.depth);
        // Pop destroys the top view and makes main current again.
        views.Pop();
        FrameLoop.Run(1);
        Assert.True(top == null);
        Assert.Same(main, views.CurrentScene);
    }

    [Fact]
    public void MissingPrefabCreatesNothing()
    {
        GameObject anchor = new GameObject("WindownAnchor");
        // Without a WarnDialog prefab both lookups return null. CreateDialog then throws
        // NullReferenceException before attaching anything to the anchor.
        Assert.Null(UIPrefabManager.share.Create("WarnDialog"));
        Assert.Null(UIPrefabManager.share.DontCreatePrefabs("WarnDialog"));
        Assert.Throws<NullReferenceException>(() => UIDialogFactory.CreateDialog(UIDialogFactory.DIALOG_WARN, anchor));
        Assert.Equal(0, anchor.transform.childCount);
    }
}

public class UiDialogTests : UiScene
{
    // The NetworkMonoTest prefab's tip, as InitNetworkMono would hand it to NetworkMono.
    internal static NetTip BuildNetTip()
    {
        // Besides the NetTip, the object gets a NetworkMono. The tip is stored in mShowTip by
        // reflection, and ShowTip is set false so no tip counts as open yet.
        GameObject go = new GameObject("NetworkMonoTest");
        go.AddComponent<NetworkMono>();
        NetTip tip = go.AddComponent<NetTip>();
        tip.RootSecend = tip.mGameObject = Child(go, "RootSecend");
        tip.LeftButton = Label(tip.RootSecend, "Left").gameObject;
        tip.MiddleButton = Label(tip.RootSecend, "Middle").gameObject;
        tip.RightButton = Label(tip.RootSecend, "Right").gameObject;
        tip.TipText = Label(tip.RootSecend, "TipText").gameObject;
        SetStatic(typeof(NetworkMono), "mShowTip", tip);
        NetworkMono.ShowTip = false;
        return tip;
    }

    static string Text(GameObject go) { return go.GetComponent<UILabel>().text; }

    [Fact]
    public void NetworkErrorShowsOneButtonTipAndHoldsOthers()
    {
        NetTip tip = BuildNetTip();
        FrameLoop.Run(1);
        // After one frame the tip root is hidden.
        Assert.False(tip.RootSecend.activeSelf);

        bool retried = false;
        // ConnectionTimeout gives a single middle button whose click runs the retry action.
        NetworkMonoTip.ShowFrame(NetState.ConnectionTimeout, () => retried = true);
        Assert.True(tip.RootSecend.activeSelf && tip.MiddleButton.activeSelf);
        Assert.False(tip.LeftButton.activeSelf || tip.RightButton.activeSelf);
        Assert.Equal("重新连接", Text(tip.MiddleButton));
        Assert.Equal(NetworkMonoTip.Tip2, Text(tip.TipText));
        // Thirty frames let the opening scale settle to within 0.001 of one.
        FrameLoop.Run(30);
        Assert.InRange(Vector3.Distance(Vector3.one, tip.RootSecend.transform.localScale), 0f, 0.001f);

        // a second tip is not shown over the first
        NetworkMono.Show("确定", "取消", "上传失败", () => { }, null);
        // The second request leaves the first tip's text and buttons in place.
        Assert.Equal(NetworkMonoTip.Tip2, Text(tip.TipText));
        Assert.False(tip.LeftButton.activeSelf);

        // These static delegates act on the open tip: the middle click runs the stored retry
        // action, and DelegateHide hides the root.
        NetTip.DelegateButtonClickMiddle();
        Assert.True(retried);
        NetTip.DelegateHide();
        Assert.False(tip.RootSecend.activeSelf);
    }

    [Fact]
    public void WaitScreenOpensAndCloses()
    {
        NetWait wait = WaitScreen();
        FrameLoop.Run(1);
        Assert.False(wait.UIWait.gameObject.activeSelf);
        // StartWait shows UIWait at the given local position; CloseWait hides it.
        NetworkMono.StartWait(new Vector3(3, 4, 0));
        Assert.True(wait.UIWait.gameObject.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), wait.UIWait.localPosition);
        NetworkMono.CloseWait();
        Assert.False(wait.UIWait.gameObject.activeSelf);

        // An object with this name existing is enough for StartWait to leave the wait screen
        // hidden.
        new GameObject("ReconnectDialog"); // no wait screen over the reconnect dialog
        NetworkMono.StartWait(Vector3.zero);
        Assert.False(wait.UIWait.gameObject.activeSelf);
    }

    [Fact]
    public void LanguageTableGivesResultTexts()
    {
        // The language JSON is written at the .assetbundle path under StreamingAssets.
        // UIJsonManager loads it, and its callback is passed by SendMessage to
        // LoginLoadData.LoadJsonCallback.
        WriteFile("StreamingAssets/JsonData/Language.assetbundle",
            "{\"Language\":[{\"ID\":\"101\",\"Text\":\"金币不足\"},{\"ID\":\"BuyGoldButtonText\",\"Text\":\"购买金币\"}]}");
        new GameObject("MonoContext").AddComponent<MonoContext>();
        LoginLoadData loader = new GameObject("LoginLoadData").AddComponent<LoginLoadData>();
        UIJsonManager.Get.LoadJson<MissModelManage>(new List<string> { "Language" }, m => loader.gameObject.SendMessage("LoadJsonCallback", m));
        // This polls up to 30 frames until id 101 returns a non-empty text.
        FrameLoop.RunUntil(() => LanguageManager.sharedLanguageManager.GetTextById(101) != "", 30);

        Assert.Equal("金币不足", CommonConfirm.GetResultText(CommonConfirm.RESULT_LACK_GOLD));
        Assert.Equal("购买金币", LanguageManager.sharedLanguageManager.GetTextById("BuyGoldButtonText"));
        // A code missing from the table comes back as its digits. After Init(null) the same
        // happens even for 101.
        Assert.Equal("7", CommonConfirm.GetResultText(7)); // a code the table lacks shows as the code
        LanguageManager.sharedLanguageManager.Init(null);
        Assert.Equal("101", CommonConfirm.GetResultText(101));
    }

    [Fact]
    public void BalloonTipFloatsUpAndGoes()
    {
        GameObject go = new GameObject("BalloonTip");
        UIBalloonTip balloon = go.AddComponent<UIBalloonTip>();
        balloon.LabContent = Label(go, "Content");
        balloon.TwePosition = go.AddComponent<TweenPosition>();
        // A zero duration sets how far the tween moves per frame; the asserts below show it
        // floating upward.
        balloon.TwePosition.duration = 0f;
        go.transform.localPosition = new Vector3(0, 50, 0);
        FrameLoop.Run(1);

        balloon.Open("+100 金币");
        Assert.Equal("+100 金币", balloon.LabContent.text);
        Assert.Equal(200, balloon.LabContent.depth);
        FrameLoop.Run(30);
        // After 30 frames the tip has risen above its start of 50 but not reached 250.
        Assert.InRange(go.transform.localPosition.y, 51f, 249f);
        FrameLoop.Run(12);
        // After 42 frames in all, the object is destroyed.
        Assert.True(go == null, "the tip is gone 1.1 s after it opened");
    }

    [Fact]
    public void TipButtonHandlersFireOnce()
    {
        GameObject go = new GameObject("2DUI");
        go.AddComponent<TipController>();
        int left = 0;
        // The handler is static. Two SendMessage calls still raise the count only to one.
        TipController.DDialogControllertLeftButton = () => left++;
        go.SendMessage("ClickButtonLeftEvent");
        go.SendMessage("ClickButtonLeftEvent");
        Assert.Equal(1, left);
    }
}
