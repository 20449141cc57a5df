/*
 * Drives UI-level scene switching from static state: a string-keyed registry of UI handlers, the
 * current scene type, a back stack of scene types and one shared 3D garage object. A full reload
 * runs SkipSceneChange, then skipSceneChange, which shows a loading prefab, locks further requests
 * and destroys the game. Next comes iSkipSceneLoad, which clears caches, loads common prefabs and
 * the target scene's prefab, and then preLoadGarage, which loads one car and then loads the
 * "Depot" level. When this component is instantiated, Awake rebuilds the handler registry and
 * Start, if StaticInfo.IsInitUI is set, creates the garage and calls ChangeScene with the stored
 * scene type. ChangeScene swaps handlers in place with a time throttle, while cacheAndDestroyUI
 * keeps only the new handler and its related handlers cached. Garage camera changes are stored as
 * a pending handler and take effect only when onBeforeCreateNewScene runs them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

// 这是用于管理主界面、车库、商店等场景之间关系的脚本（UI层面的跳转）

public class UISkipScript : MonoBehaviour
{
    // 这里是全局信息内容的定义
    // 服务器IP
    public static string SERVERLIST_URL = "http://203.0.113.10:4999";

    public static int LoginType = 4;

    public static string UseIp = "203.0.113.10:4999";

    /// <summary>
    /// When true, SDK login wins over isTempLoginWindow everywhere a login UI or login prefab is
    /// chosen.
    /// </summary>
    public static bool Unisdklogin = true;

    public static string head = "http://203.0.113.11:8099/LogServerForHttp/deviceLog.do";

    public static string P1LogUrl = "http://203.0.113.11:8099/LogServerForHttp/deviceLog!";
    
    /// <summary>
    /// Built from UseIp once, during static initialization; assigning UseIp later does not change
    /// this URL.
    /// </summary>
    public static string UpdateUrl = "http://" + UseIp +  "/update/";

    /// <summary>
    /// Chooses the smaller progress steps during a reload: the first-run path adds 20+10+10+20+40 =
    /// 100, the repeat path 5+5+5+10+5 = 30. It also stops replacedDestroySkipLoading from
    /// resetting the progress bar.
    /// </summary>
    public static bool isAgainGame = false;
    /// <summary>
    /// Created once in Start after its prefab loads and left inactive; Start skips loading it again
    /// while this reference is non-null.
    /// </summary>
    public static UnityEngine.GameObject TopMessage;
    // 跳转场景的种类定义
    public enum Type
    {
        Login,
        Cover,
        Cards,
        CardsIntensify,
        BuyCards,
        Gril,
        Garage,
        Loading,
        LoadingLeague,
        Level,
        Networking,
        Boss,
        Promotion,
        Logo,
        Weapon,
        Endless,
        Underground,
        NetMode,
        EnhanceCar,
        EnhanceN2O,
        Gaming,
        UndergroundMatching,
        Arena,
        lottery,
        Friends,
        INVALID,
        Pattern_Main_guide,
        TeamBoss,
        WorldBoss,
        YesterdayGloryHall,
        ArenaBattle,
        ArenaRank
    }

    /// <summary>
    /// PassGame only records the type; the other three also create the loading UI and lock
    /// SkipSceneChange. The lock is released, and "Depot" loaded, only for those three.
    /// </summary>
    public enum SkipSceneType
    {
        PassGame = 0,
        ExitGame,
        GoOnGame,
        GoOnLoad
    }

    /// <summary>
    /// Combined with Unisdklogin to choose one of three login modes; see isFastLogin.
    /// </summary>
    public static bool isTempLoginWindow = false;

    /// <summary>
    /// Reset to false before each delayed teardown; setting it to true during the 0.5 s delay stops
    /// that teardown from releasing its configured textures.
    /// </summary>
    public static bool cancelDestoryResource = false;

    // 当前的场景
    private static Type m_curSceneType = Type.Login;

    /// <summary>
    /// Set by ChangeScene to curSceneType before the new scene's case runs, so it holds the scene
    /// being left.
    /// </summary>
    public static Type LastSceneType = Type.Login;

    // 手动记录回退场景用的列表（替换全部换场景）
    private static List<Type> lastChangeScene = new List<Type>();

    // 当前的车库对象（包含车子）
    public static GameObject curGarageObj = null;



    /// <summary>
    /// Loaded on the first reload and kept for the rest of the run; Start treats a non-null value
    /// as a sign that a reload led here.
    /// </summary>
    private static AssetbundleCacher tempSkipLoading = null;

    /// <summary>
    /// Set when the loading UI is shown and cleared only in preLoadGarage's callback after "Depot"
    /// is requested; SkipSceneChange ignores every call while it is set.
    /// </summary>
    private static bool isLockSkipSceneBtn = false;

    /// <summary>
    /// Read by preLoadGarage's callback to decide whether the "Depot" level is loaded.
    /// </summary>
    private static SkipSceneType curSkipSceneType = SkipSceneType.GoOnGame;

    private static UnityEngine.Object resTempGarage = null;

    // 基于记忆的切换场景控制
    private static System.EventHandler s_SwitchedSceneHandler = null;
    /// <summary>
    /// Holds only the most recent garage camera request; a new request overwrites it, and
    /// onBeforeCreateNewScene runs and clears it.
    /// </summary>
    private static System.EventHandler s_3DCameraHandler = null;
    /// <summary>
    /// A display handler parked because no garage existed yet; the Cover case of ChangeScene runs
    /// it once a garage with a CarTShow exists.
    /// </summary>
    private static System.EventHandler s_SmartWaitForGarageHandler = null;

    // 同时加载多少辆车的控制
    private static int s_CarsLoaded = 0;

    /// <summary>
    /// Shared by two guards: ChangeScene ignores calls within 0.4 s of the last accepted one and
    /// ReturnLastScene within 1.0 s.
    /// </summary>
    private static double lastChangeSceneTime = 0;
    /// <summary>
    /// Reset to INVALID in Awake so the first ChangeScene after a level load is not dropped as a
    /// repeat of the scene requested before the reload.
    /// </summary>
    private static Type recentChangeToScene = Type.INVALID;

    /// <summary>
    /// Plain wrapper over m_curSceneType whose setter also logs when the value becomes
    /// CardsIntensify.
    /// </summary>
    public static Type curSceneType
    {
        get
        {
            return m_curSceneType;
        }
        set
        {
            m_curSceneType = value;
            if (value == Type.CardsIntensify)
            {
                Debug.Log("Current scene type change to CardsIntensify!");
            }
        }
    }

    /// <summary>
    /// Returns the camera on the GameObject that holds CarTShow inside the garage, or null when no
    /// garage object exists.
    /// </summary>
    public static UnityEngine.Camera garageCamera
    {
        get
        {
            if (curGarageObj != null)
            {
                return curGarageObj.GetComponentInChildren<CarTShow>().gameObject.camera;
            }

            return null;
        }
    }

    /// <summary>
    /// Static methods cannot start coroutines themselves, because StartCoroutine is a MonoBehaviour
    /// instance method, so every coroutine here runs on this shared component.
    /// </summary>
    private static MonoBehaviour coroutineRunner
    {
        get
        {
            return MonoContext.sharedMonoContext;
        }
    }

    /// <summary>
    /// Decides whether the scene being left is pushed onto the back stack; login, logo, loading and
    /// the enhancement or card-upgrade sub-screens are never pushed.
    /// </summary>
    private static bool currentSceneNeedLog
    {
        get
        {
            bool result = true;

            if (curSceneType == Type.Login || curSceneType == Type.Logo || curSceneType == Type.Loading || curSceneType == Type.LoadingLeague ||
                curSceneType == Type.EnhanceCar || curSceneType == Type.EnhanceN2O || curSceneType == Type.CardsIntensify || curSceneType == Type.lottery)
            {
                result = false;
            }

            return result;
        }
    }

    // UI
    private static Dictionary<string, AUIHandler> uiDic = new Dictionary<string, AUIHandler>();

    /// <summary>
    /// The handler ChangeScene treats as shown; it is null until ChangeScene assigns it, so the
    /// first switch skips the cache-and-destroy step.
    /// </summary>
    private static UIHandler currentUI = null;
    /// <summary>
    /// Handlers left cached by the last switch; cacheAndDestroyUI uncaches every entry not needed
    /// by the next UI. Awake replaces the list without uncaching the old entries.
    /// </summary>
    private static List<UIHandler> cachedUIs;

    /// <summary>
    /// 根据android打包时渠道的不同，选择登录方式
    /// isNormalLogin = true 表示是大厅sdk的渠道
    /// </summary>
    public static bool isNormalLogin
    {
        get
        {
            return (!isTempLoginWindow) && (!Unisdklogin);
        }
    }

    /// <summary>
    /// The three login properties split the modes: Unisdklogin true means SDK, whatever
    /// isTempLoginWindow says; otherwise the temp-window flag chooses fast over normal login.
    /// </summary>
    public static bool isFastLogin
    {
        get
        {
            return isTempLoginWindow && (!Unisdklogin);
        }
    }

    public static bool isSdkLogin
    {
        get
        {
            return Unisdklogin;
        }
    }

    /// <summary>
    /// Checks fast login first, but isFastLogin already requires Unisdklogin to be false, so the
    /// result matches the SDK-first choice in Awake.
    /// </summary>
    public static AUIHandler CreateTempLoginUI()
    {
        if (isFastLogin)
        {
            return UIHandlerLogin.FastLogin();
        }
        else if (isSdkLogin)
        {
            return UIHandlerLogin.SDKLogin();
        }
        else
        {
            return UIHandlerLogin.NormalLogin();
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException if Awake has not filled the registry, and returns null if the
    /// stored handler is not a UIHandlerCards.
    /// </summary>
    public static UIHandlerCards getCardsUI()
    {
        return uiDic["Cards"] as UIHandlerCards;
    }

    /// <summary>
    /// Entry point for a full reload to scene t; calls made while the loading lock is set are
    /// dropped, not queued.
    /// </summary>
    public static void SkipSceneChange(Type t, SkipSceneType sst = SkipSceneType.GoOnGame)
    {
        if (isLockSkipSceneBtn)
        {
            return;
        }

        coroutineRunner.StartCoroutine(skipSceneChange(t, sst));
    }

    /// <summary>
    /// Drops the pending handlers without running them; a parked garage display handler is not
    /// touched.
    /// </summary>
    public static void ClearSmartDestoryHandlers()
    {
        s_SwitchedSceneHandler = null;
        s_3DCameraHandler = null;
    }

    /// <summary>
    /// Does nothing if a garage already exists. A new garage starts with its 3D camera disabled
    /// until a scene handler enables it.
    /// </summary>
    public static void CreateCarGarage()
    {
        if (curGarageObj == null)
        {
            curGarageObj = UIPrefabManager.share.CreateGarage();
            CarTShow carTSS = curGarageObj.GetComponentInChildren(typeof(CarTShow)) as CarTShow;
            if (carTSS != null)
            {
                carTSS.gameObject.camera.enabled = false;
            }
        }
    }

    /// <summary>
    /// Runs the first half of a reload; it starts iSkipSceneLoad at the end and does not wait for
    /// it.
    /// </summary>
    private static IEnumerator skipSceneChange(Type t, SkipSceneType sst)
    {
        if (tempSkipLoading == null)
        {
            // Waits for the asset bundle to finish loading before asking for its cacher, so
            // tempSkipLoading is never read half-loaded.
            yield return coroutineRunner.StartCoroutine(UIPrefabManager.share.LoadOne("LoadingFantasyInGame"));
            tempSkipLoading = UIPrefabManager.share.GetAssetbundleCacher("LoadingFantasyInGame");
        }

        switch (sst)
        {
            case SkipSceneType.PassGame:
                curSkipSceneType = sst;
                break;
            case SkipSceneType.ExitGame:
            case SkipSceneType.GoOnGame:
            case SkipSceneType.GoOnLoad:
                // The loading UI is created before the game is destroyed, and the lock is set in
                // the same step, so no second reload can start in between.
                StaticInfo.brain.uiLogic.CreateLoading(tempSkipLoading.MainAsset as GameObject);
                curSkipSceneType = sst;
                isLockSkipSceneBtn = true;
                break;
            default:
                break;
        }

        // The prefab list is cleared and the game destroyed for every SkipSceneType, PassGame
        // included.
        GamePrefabsLoad.Clear();
        StaticInfo.brain.DestroyGame();

        if (isAgainGame)
        {
            LoadingLogic.AddProgressValue(5f);
        }
        else
        {
            LoadingLogic.AddProgressValue(20f);
        }

        MonoContext.sharedMonoContext.StartCoroutine(iSkipSceneLoad(t));
    }

    /// <summary>
    /// Second half of a reload: clears assets, sets the init flags that Start reads after the level
    /// load, then loads shared and scene-specific prefabs.
    /// </summary>
    private static IEnumerator iSkipSceneLoad(Type t)
    {
        GamePrefabsLoad.ClearPrefabsAsset(false);
        GamePrefabsLoad.ClearTextureAssets(false);

        // IsInitUI and IsInitGarage make Start rebuild the garage and call ChangeScene once the
        // next level's component starts.
        StaticInfo.IsInitUI = true;
        StaticInfo.IsInitGarage = true;
        StaticInfo.IsBeginOperationStatus = false;

        // 准备切场景的时候要更改当前场景类型
        curSceneType = t;
        ABLoader.instance.ClearCache();
        // Waits until unused resources are released before loading new prefabs.
        yield return coroutineRunner.StartCoroutine(ABLoader.instance.ClearUnusedResourceCoroutine());

        if (isAgainGame)
        {
            LoadingLogic.AddProgressValue(5f);
        }
        else
        {
            LoadingLogic.AddProgressValue(10f);
        }

        // Overlay and dialog prefabs that every scene shares, loaded together in one call.
        string[] prefabNames = new string[] {
            "SpringTip", "BallonTipContainer", "ResourceLackTips", "WarnDialog", "CoverCollider",
            "CommonReward", "RewardDetailTip", "CompleteTip", "SwitchBtnContainer", "SwitchInfoBtn",
            "PlayerInfoBg", "RewardDialog", "WarnBuyDialog", "WarnDialog_New"
        };

        yield return coroutineRunner.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(prefabNames, coroutineRunner));
        if (isAgainGame)
        {
            LoadingLogic.AddProgressValue(5f);
        }
        else
        {
            LoadingLogic.AddProgressValue(10f);
        }

        
        if(StaticInfo.PlayerGuideprefab != null)
        {
            // Moves the guide prefab back to the origin, if one exists, before the new UI loads.
            StaticInfo.PlayerGuideprefab.transform.position = Vector3.zero;
        }

        string nameT;
        bool isAloneLoad;

        // 读取当前要显示的UI所关联的prefab内容
        getPrefabName(out nameT, out isAloneLoad);
        if (isAloneLoad)
        {
            // 再统一读取所有的与UI相关的prefab资源
            yield return coroutineRunner.StartCoroutine(UIPrefabManager.share.LoadOne(nameT));
            // Started without waiting; this coroutine ends while the garage is still loading.
            coroutineRunner.StartCoroutine(preLoadGarage());
        }
    }

    /// <summary>
    /// Besides choosing the prefab, Gril, Garage and Weapon push Cover onto the back stack, so
    /// after the reload Back from those screens returns to Cover.
    /// </summary>
    private static void getPrefabName(out string nameT, out bool isAloneLoad)
    {
        nameT = string.Empty;
        isAloneLoad = true;
        switch (curSceneType)
        {
            case Type.Login:
                if (isNormalLogin)
                {
                    nameT = "LoginPrefabs_Adam";
                }
                else if (isFastLogin)
                {
                    nameT = "LoginTempWindow";
                }
                else
                {
                    nameT = "LoginUniSdk";
                }
                break;
            case Type.Cover:
                nameT = "MainWindown";
                break;
            case Type.Cards:
                nameT = "CardsEquipAndIntensify";
                break;
            case Type.BuyCards:
                break;
            case Type.Gril:
                nameT = "GrilPrefabs";
                lastChangeScene.Add(Type.Cover);
                break;
            case Type.Garage:
                nameT = "CarEnhancePrefabs";
                lastChangeScene.Add(Type.Cover);
                break;
            case Type.Loading:
                nameT = "LoadingCareer";
                break;
            case Type.LoadingLeague:
                break;
            case Type.Level:
                coroutineRunner.StartCoroutine(loadLevelPrefab(true));
                isAloneLoad = false;
                break;
            case Type.Networking:
                break;
            case Type.Boss:
                nameT = "BossMatchPrefabs";
                break;
            case Type.Promotion:
                break;
            case Type.Logo:
                break;
            case Type.Weapon:
                nameT = "WeaponWindow";
                lastChangeScene.Add(Type.Cover);
                break;
            case Type.Endless:
                coroutineRunner.StartCoroutine(loadEndlessPrefab(true));
                isAloneLoad = false;
                break;
            case Type.NetMode:
                break;
            case Type.EnhanceCar:
                break;
            case Type.EnhanceN2O:
                break;
            case Type.CardsIntensify:
                break;
            case Type.Underground:
                nameT = "UndergroundWindow";
                break;
            case Type.Arena:
                loadArenaPrefab(true);
                isAloneLoad = false;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Loads the TopMessage prefab, then the player's current car only, and in the car callback
    /// finishes the progress bar and loads the "Depot" level.
    /// </summary>
    private static IEnumerator preLoadGarage()
    {
        yield return coroutineRunner.StartCoroutine(UIPrefabManager.share.LoadOne("TopMessage"));
        if (isAgainGame)
        {
            LoadingLogic.AddProgressValue(10f);
        }
        else
        {
            LoadingLogic.AddProgressValue(20f);
        }
        Load3DCarGarage(true, delegate(object sender, EventArgs e) 
        {
            if (isAgainGame)
            {
                LoadingLogic.AddProgressValue(5f);
            }
            else
            {
                LoadingLogic.AddProgressValue(40f);
            }

            // PassGame never set the lock or showed the loading UI, so it gets neither the level
            // load nor the unlock here.
            if (curSkipSceneType == SkipSceneType.GoOnGame || curSkipSceneType == SkipSceneType.ExitGame || curSkipSceneType == SkipSceneType.GoOnLoad)
            {
                Debug.Log("Change Scene to depot.");
                Application.LoadLevel("Depot");
                StaticInfo.GamingLoadingPrefabs = null;
                ABLoader.instance.ClearUnusedResource();
                isLockSkipSceneBtn = false;
            }
        });
    }

    /// <summary>
    /// Runs on each instantiation; because uiDic is static and survives level loads, it is cleared
    /// and refilled with new handler objects every time.
    /// </summary>
    void Awake()
    {
        // 设置游戏帧为20帧/秒
        Application.targetFrameRate = 20;

        // 当每次切换场景的时候检查有没有abort未能结束的等待框
        NetworkMono.CloseWait();

        // 设置默认渠道
        UriUtil.CHANNEL = 5;

        // 界面params
        uiDic.Clear();

        // 根据不同渠道选择不同的登录界面
        if (isNormalLogin)
        {
            // The login handler is chosen with the same three-way precedence as the isNormalLogin,
            // isFastLogin and isSdkLogin properties.
            uiDic["Login"] = UIHandlerLogin.NormalLogin();
        }
        else if (isFastLogin)
        {
            uiDic["Login"] = UIHandlerLogin.FastLogin();
        }
        else
        {
            uiDic["Login"] = UIHandlerLogin.SDKLogin();
        }

        uiDic["Cover"] = new UIHandlerCover();
        uiDic["Cards"] = new UIHandlerCards();
        // Stored under "Girl", while the scene type is spelled Gril; convert and the teardown code
        // map one to the other.
        uiDic["Girl"] = new UIHandlerGirl();
        uiDic["Loading"] = new UIHandlerLoading();
        uiDic["Level"] = new UIHandlerLevel();
        uiDic["Garage"] = new UIHandlerGarage();
        uiDic["Networking"] = new UIHandlerNetworking();
        uiDic["Promotion"] = new UIHandlerPromotion();
        uiDic["BuyCards"] = new UIHandlerBuyCards();
        uiDic["Boss"] = new UIHandlerBoss();
        uiDic["LoadingLeague"] = new UIHandlerLoadingLeague();

        uiDic["Weapon"] = new UIHandlerWeapon();

        uiDic["Endless"] = new UIHandlerEndless();
        uiDic["NetMode"] = new UIHandlerNetMode();
        uiDic["Underground"] = new UIHandlerUnderground();
        uiDic["UndergroundMatching"] = new UIHandlerUndergroundMatching();
        uiDic["Arena"] = new UIHandlerArena();

        // These five keys have no scene type in convert; they are registered so UIRelationship
        // knows them.
        uiDic["Global"] = new UIHandlerGlobal();
        uiDic["MainW"] = new UIHandlerMainW();
        uiDic["MainCW"] = new UIHandlerMainCW();
        uiDic["TopMessage"] = new UIHandlerTopMessage();
        uiDic["Game"] = new UIHandlerGame();


        // 增加界面关系
        UIRelationship.Clear();
        // UIRelationship is rebuilt from scratch each Awake, so it only holds the handlers just
        // created.
        foreach (AUIHandler aUI in uiDic.Values)
        {
            UIRelationship.AddUIHandler(aUI);
        }

        // Starts an empty list, so handlers cached before the level load are no longer tracked for
        // later uncaching.
        cachedUIs = new List<UIHandler>();

        recentChangeToScene = Type.INVALID;
    }

    void Start()
    {
        // A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen from dimming.
        Screen.sleepTimeout = -1;
        if (StaticInfo.IsInitUI)
        {
            if (StaticInfo.IsInitGarage)
            {
                // Made here rather than through CreateCarGarage, so a new garage is built even if
                // curGarageObj already holds one.
                curGarageObj = UIPrefabManager.share.CreateGarage();
                CarTShow carTSS = curGarageObj.GetComponentInChildren(typeof(CarTShow)) as CarTShow;
                if (carTSS != null)
                {
                    carTSS.gameObject.camera.enabled = false;
                }
                if (TopMessage == null)
                {
                    UIPrefabManager.share.LoadPrefabsAtOnce(new string[] { "TopMessage" }, delegate(object sender, EventArgs e) 
                    { 
                        TopMessage = UIPrefabManager.share.Create("TopMessage");
                        TopMessage.SetActive(false);
                    }
                    );
                }

                NetworkMono.CloseWait();
                // Cleared so a later Start does not build a second garage unless another reload
                // sets it again.
                StaticInfo.IsInitGarage = false;
            }

            // 销毁loading界面
            if (tempSkipLoading != null)
            {
                // An instance of the loading prefab is placed at height 20 with a Destruction
                // timer of 1.3 s, and the progress reset is scheduled for the same 1.3 s.
                GameObject tempSkip = Instantiate(tempSkipLoading.MainAsset) as GameObject;
                //直接使用 delete 销毁会产生资源泄漏，资源没有清理掉，暂时先这样处理。

                Destruction dt = tempSkip.AddComponent<Destruction>();
                dt.timer = 1.3f;
                tempSkip.transform.position = new Vector3(0, 20, 0);
                coroutineRunner.StartCoroutine(replacedDestroySkipLoading(1.3f));
            }

            // Uses the scene type that iSkipSceneLoad stored before the level load.
            ChangeScene(curSceneType);
            // Seeds the back stack so Back from the first scene after a reload leads to Cover.
            lastChangeScene.Add(Type.Cover);

            StaticInfo.IsInitUI = false;
        }

        // The UI audio source is loaded once per run, only while StaticInfo.UIMusicSource is null.
        if (StaticInfo.UIMusicSource == null)
        {
            AudioABLoad.Instance.LoadPrefab("UIAudioSource", delegate(object sender, EventArgs e)
                {
                    GameObject ui = AudioABLoad.Instance.Create("UIAudioSource");
                    StaticInfo.UIMusicSource = ui.GetComponent<UIAudioMgr>();
                    StaticInfo.UIMusicSource.Init();
                }
                );
        }
    }

    /// <summary>
    /// Resets the loading progress after the delay, but only on the first-run path; a repeat run
    /// keeps its progress.
    /// </summary>
    private static IEnumerator replacedDestroySkipLoading(float time)
    {
        yield return new WaitForSeconds(time);
        if (!isAgainGame)
        {
            LoadingLogic.ResetProgress();
        }
    }

    /// <summary>
    /// Switches the visible UI in place without a level load. Example: an accepted switch to Cover
    /// at 10.0 s means a switch to Cards at 10.3 s is dropped, one at 10.5 s goes through, and a
    /// second Cover request is always dropped until another target is accepted.
    /// </summary>
    public static void ChangeScene(Type t)
	{
		Debug.Log("Change scene to >>>>>>>>>>>>>>" + t);
        if ((Time.realtimeSinceStartup - lastChangeSceneTime < 0.4 || recentChangeToScene == t))
        {
            return;
        }
        lastChangeSceneTime = Time.realtimeSinceStartup;
        recentChangeToScene = t;

        // Captured before currentUI is replaced, so the deferred display handlers can pass the
        // outgoing UI to Display.
        UIHandler previousUI = currentUI;
        CallBackGrobal.onUserPropertyChanged = null;

        // The main-line task check runs only on the first switch or when leaving the loading UI.
        if (currentUI == null || currentUI.ToString().Equals("UIHandlerLoading"))
        {
            // 去查询当前的主线任务进度
            MainLineTaskStatic.CheckProgress(t);
        }

        // The back-stack push, handler swap and teardown happen only when a UI is actually on
        // screen; otherwise only the switch below runs.
        if (currentUI != null && currentUI.displaying)
        {
            if (currentSceneNeedLog)
            {
                lastChangeScene.Add(curSceneType);
            }

            // Null for types that convert does not map, in which case cacheAndDestroyUI returns at
            // once and nothing is uncached.
            UIHandler nextUIHanlder = convert(t);
            coroutineRunner.StartCoroutine(cacheAndDestroyUI(currentUI, nextUIHanlder));

            if (curSceneType == Type.Weapon)
            {
                CarGarageEquipManage.Instance().CloseAllWeapon();
            }

            currentUI = nextUIHanlder;
            LastSceneType = curSceneType;

            ABLoader.instance.ClearUnusedResource();
        }

        // 用于控制3D车库内显示隐藏的逻辑


        UnityEngine.Camera _garageCamera = garageCamera;
		UnityEngine.Camera _tmpCamera = null;

        switch (t)
        {
            case Type.Logo:
                {
                    break;
                }
            case Type.Login:
                {
                    uiDic["Login"].Display(null);
                    break;
                }
            // Runs a parked display handler first if the garage now exists, then caches Cover and
            // shows it as soon as a garage is present.
            case Type.Cover:
                {
                    if (curGarageObj != null)
                    {
                        CarTShow carTSS = curGarageObj.GetComponentInChildren(typeof(CarTShow)) as CarTShow;
                        if (s_SmartWaitForGarageHandler != null && carTSS != null)
                        {
                            s_SmartWaitForGarageHandler.Invoke(null, EventArgs.Empty);
                            s_SmartWaitForGarageHandler = null;
                            carTSS.gameObject.camera.enabled = true;
                        }
                    }

                // Cases that return skip the assignments at the end of the method, so for them
                // currentUI changes only through the swap above.
                System.EventHandler hdler_cover = delegate(object sender, System.EventArgs e)
                    {
                        uiDic["Cover"].Display(previousUI);
                    };

                    if (_garageCamera != null)
                    {
                        smartGarage3DCamera(_garageCamera, true);
                    }

                    // Caching starts before the display handler runs, whether it runs now or
                    // later.
                    uiDic["Cover"].Cache();

                    smartWaitForGarageCreate(hdler_cover);

                    return;
                }
            case Type.Cards:
                {
                    System.EventHandler hdler_cards = delegate(object sender, System.EventArgs e)
                    {
                        uiDic["Cards"].Display(previousUI);
                    };

                    if (_garageCamera != null)
                    {
                        smartGarage3DCamera(_garageCamera, true);
                    }

                    uiDic["Cards"].Cache();

                    smartWaitForGarageCreate(hdler_cards);
                    return;
                }
            case Type.Gril:
                {
                    System.EventHandler hdler_gril = delegate(object sender, System.EventArgs e)
                    {
                        uiDic["Girl"].Display(previousUI);
                    };

                    if (_garageCamera != null)
                    {
                        smartGarage3DCamera(_garageCamera, true);
                    }

                    uiDic["Girl"].Cache();

                    smartWaitForGarageCreate(hdler_gril);
                    return;
                    
                }
            case Type.Loading:
                {
                    uiDic["Loading"].Display(previousUI);
                    break;
                }
            case Type.Level:
                {
                    coroutineRunner.StartCoroutine(loadLevelPrefab());
                    return;
                }
            // All three types share the Garage handler; the handler sets curSceneType itself and,
            // for the enhancement types, presses the matching button once the screen exists.
            case Type.Garage:
            case Type.EnhanceCar:
            case Type.EnhanceN2O:
                {

                    System.EventHandler hdler_garage = delegate(object sender, System.EventArgs e)
                    {
                        AUIHandler garageUI = uiDic["Garage"];
                        garageUI.Display(previousUI);
                        // 切换整个场景的时候，相应到场景管理变量也得做更改
                        curSceneType = t;
                        coroutineRunner.StartCoroutine(resetGarageUICamera(t, garageUI));

                        if (t == Type.EnhanceCar)
                        {
                            coroutineRunner.StartCoroutine(clickIntoEnhanceCar());
                        }
                        else if (t == Type.EnhanceN2O)
                        {
                            coroutineRunner.StartCoroutine(clickIntoEnhanceN2O());
                        }
                    };

                    if (_garageCamera != null)
                    {
                        // Turns the car toward the right-hand look point before the camera request
                        // is stored.
                        _garageCamera.gameObject.GetComponentInChildren<CarTShow>().SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Right);
                        smartGarage3DCamera(_garageCamera, true);
                    }

                    uiDic["Garage"].Cache();

                    smartWaitForGarageCreate(hdler_garage);
                    return;
                }
            case Type.Networking:
                {
                    uiDic["Networking"].Display();
                    break;
                }
            case Type.Promotion:
                {
                    uiDic["Promotion"].Display(previousUI);
                    break;
                }
            case Type.BuyCards:
                {
                    uiDic["BuyCards"].Display(previousUI);
                    break;
                }
            case Type.Boss:
                {
                    uiDic["Boss"].Display(previousUI);
                    return;
                }
            case Type.LoadingLeague:
                {
                    uiDic["LoadingLeague"].Display();
                    break;
                }
            case Type.Weapon:
                {
                    System.EventHandler hdler_Weapon = delegate(object sender, System.EventArgs e)
                    {

                        uiDic["Weapon"].Display();
                        curSceneType = t;
                    };

                    if (_garageCamera != null)
                    {
                        smartGarage3DCamera(_garageCamera, true);
                    }

                    uiDic["Weapon"].Cache();

                    smartWaitForGarageCreate(hdler_Weapon);

                    return;
                }
            
            case Type.Endless:
                {
                    coroutineRunner.StartCoroutine(loadEndlessPrefab());
                    return;
                }
            case Type.NetMode:
                {
                    uiDic["NetMode"].Display();
                    return;
                }
            // Unlike the other garage scenes, it reads the camera again from the current garage
            // and skips the request if no garage exists.
            case Type.Underground:
                {
                    _tmpCamera = null;

                    if (curGarageObj != null)
                    {
                        _tmpCamera = curGarageObj.GetComponentInChildren<CarTShow>().gameObject.camera;
                        smartGarage3DCamera(_tmpCamera, true);
                    }
                    uiDic["Underground"].Cache();

                    System.EventHandler hdler_under = delegate(object sender, System.EventArgs e)
                    {
                        uiDic["Underground"].Display();
                    };

                    smartWaitForGarageCreate(hdler_under);
                    return;
                }
            case Type.UndergroundMatching:
                {                  
                    uiDic["UndergroundMatching"].Display();
                    return;
                }
            case Type.Arena:
                {
                    loadArenaPrefab();
                    return;
                }
        }

        // Reached by Logo, Login, Loading, Networking, Promotion, BuyCards, LoadingLeague and
        // unhandled types. _tmpCamera is null here, so BuyCards clears CarTShow.UICamera while the
        // rest queue a disabled garage camera.
        curSceneType = t;
        currentUI = convert(t);
        carGarageCameraReset(t, _tmpCamera);
    }

    /// <summary>
    /// Loads the current car alone, or a window of cars around it, and runs callback once the
    /// expected number of loads has finished. s_CarsLoaded is static and reset at the start of each
    /// call.
    /// </summary>
    public static void Load3DCarGarage(bool singleCar, System.EventHandler callback)
    {
        s_CarsLoaded = 0;
        UIPrefabManager.share.LoadCarGarage(delegate(object sender, EventArgs e)
        {
            int currentIndex = -1;
            Car[] cars = StaticInfo.CarData;
            // With no car data it returns without loading anything, and callback never runs.
            if (cars == null || cars.Length == 0)
            {
                return;
            }

            // 找出玩家当前使用的车
            string currentFileName = null;
            // Finds the file name of the player's current car by matching its CARID; the result
            // stays null if nothing matches.
            for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
            {
                UserPcar pcar = (UserPcar)StaticInfo.Setting.pn.pcarList[i];
                if (string.Compare(pcar.CARID, StaticInfo.Setting.pn.currentCar) == 0)
                {
                    currentFileName = pcar.FileName;
                    break;
                }
            }

            Car currentCar = null;
            for (int i = 0; i < cars.Length; i++)
            {
                if (string.Compare(cars[i].FileName, currentFileName) == 0)
                {
                    currentCar = cars[i];
                    currentIndex = i;
                    break;
                }
            }

            // Falls back to the first car in CarData when no file name matched.
            if (currentCar == null)
            {
                currentCar = cars[0];
                currentIndex = 0;
            }

            // 根据内存大小决定预加载的车辆数
            List<int> loadIndices = new List<int>();
            // Four neighbours are preloaded when Device.TotalMemory is at least 2000, otherwise
            // two; the window also includes the current car.
            int preload = Device.TotalMemory >= 2000 ? 4 : 2;
            if (singleCar)
            {
                loadIndices.Add(currentIndex);
            }
            else
            {
                // Centres the window and wraps it once at each end. Example: 10 cars, current
                // index 1, preload 4: start is -1 and the indices come out as 9, 0, 1, 2, 3.
                currentIndex -= preload / 2;
                for (int i = 0; i < preload + 1; i++)
                {
                    int index;
                    if (currentIndex + i < 0)
                    {
                        index = StaticInfo.CarData.Length + currentIndex + i;
                    }
                    else if (currentIndex + i >= StaticInfo.CarData.Length)
                    {
                        index = currentIndex + i - StaticInfo.CarData.Length;
                    }
                    else
                    {
                        index = currentIndex + i;
                    }
                    loadIndices.Add(index);
                }
            }

            for (int i = 0; i < loadIndices.Count; i++)
            {
                Car car = StaticInfo.CarData[loadIndices[i]];
                UIPrefabManager.share.LoadCarsAtOnce(new string[] { car.FileName }, delegate(object loadSender, EventArgs loadArgs)
                {
                    s_CarsLoaded++;
                    // The callback fires on exactly the first load for a single car, or on load
                    // number preload+1 for a window; with preload 4 that is the fifth completed
                    // load.
                    if ((singleCar && s_CarsLoaded == 1) || (!singleCar && s_CarsLoaded == preload + 1))
                    {
                        if (callback != null)
                        {
                            callback.Invoke(loadSender, loadArgs);
                        }
                    }
                });
            }
        });
    }

    /// <summary>
    /// Returns false without doing anything if the stack is empty or the last accepted switch was
    /// less than 1.0 s ago.
    /// </summary>
    public static bool ReturnLastScene()
    {
        if (lastChangeScene == null)
        {
            return false;
        }

        if (lastChangeScene.Count <= 0)
        {
            return false;
        }

        if (Time.realtimeSinceStartup - lastChangeSceneTime < 1.0)
        {
            return false;
        }

        Type lastScene = lastChangeScene[lastChangeScene.Count - 1];
        Debug.Log(lastScene);
        ChangeScene(lastScene);
        // Removes the last entry after the switch. Example: stack [Cover, Garage] while Cards
        // shows: ChangeScene(Garage) pushes Cards, giving [Cover, Garage, Cards]; this removes
        // Cards, and the loop then removes Garage, leaving [Cover].
        lastChangeScene.RemoveAt(lastChangeScene.Count - 1);
        // Drops every remaining entry equal to the scene just requested, so one Back press never
        // leads to the same scene twice.
        for (int i = lastChangeScene.Count - 1; i >= 0; i--)
        {
            if (lastChangeScene[i] == lastScene)
            {
                lastChangeScene.RemoveAt(i);
            }
        }

        return true;
    }

    /// <summary>
    /// Uncaches every registered handler, the five that only UIRelationship uses included.
    /// </summary>
    public static void UncacheAllUIs()
    {
        foreach (AUIHandler ui in uiDic.Values)
        {
            ui.Uncache();
        }
    }

    /// <summary>
    /// Clears the cancel flag before the delayed teardown starts, so each teardown releases
    /// textures unless cancelled again during its delay.
    /// </summary>
    private static void onLastSceneChanged(Type from, Type newOne)
    {
        cancelDestoryResource = false;
        coroutineRunner.StartCoroutine(delayLastSceneChanged(from, newOne));
    }

    private static IEnumerator delayLastSceneChanged(Type from, Type newOne)
    {
        yield return new WaitForSeconds(0.5f);

        // The release-config key joins both enum names, for example "Cover_Garage" when leaving
        // Cover for Garage.
        string key = string.Format("{0}_{1}", from.ToString(), newOne.ToString());
        switch (from)
        {
            // Leaving Login also cancels the socket event handling and creates a network prefab
            // that persists across level loads.
            case Type.Login:
                uiDic["Login"].Undisplay();
                uiDic["Login"].Uncache();
                SocketTransporter.getInstanse().CancelEventHandle();
                GameObject netWorkMono = GameObject.Instantiate(Resources.Load("UI/NetWork/NetWorkPrefabs")) as GameObject;
                GameObject.DontDestroyOnLoad(netWorkMono);
                break;
            case Type.Cover:
                uiDic["Cover"].Undisplay();
                uiDic["Cover"].Uncache();
                break;
            case Type.Garage:
                uiDic["Garage"].Undisplay();
                uiDic["Garage"].Uncache();
                break;
            case Type.Weapon:
                uiDic["Weapon"].Undisplay();
                uiDic["Weapon"].Uncache();
                break;
            case Type.Gril:
                uiDic["Girl"].Undisplay();
                uiDic["Girl"].Uncache();
                break;
            case Type.Level:
                uiDic["Level"].Undisplay();
                uiDic["Level"].Uncache();
                break;
            case Type.Endless:
                uiDic["Endless"].Undisplay();
                uiDic["Endless"].Uncache();
                break;
            case Type.NetMode:
                uiDic["NetMode"].Undisplay();
                uiDic["NetMode"].Uncache();
                break;
            case Type.Boss:
                uiDic["Boss"].Undisplay();
                uiDic["Boss"].Uncache();
                break;
            case Type.Cards:
                uiDic["Cards"].Undisplay();
                uiDic["Cards"].Uncache();
                break;
            case Type.Underground:
                uiDic["Underground"].Undisplay();
                uiDic["Underground"].Uncache();
                break;
            case Type.UndergroundMatching:
                uiDic["UndergroundMatching"].Undisplay();
                uiDic["UndergroundMatching"].Uncache();
                break;
        }

        // Textures are released only if nothing set the cancel flag during the 0.5 s wait.
        if (!cancelDestoryResource)
        {
            releaseTexturesByConfigName(key);
        }
    }

    /// <summary>
    /// Removes the textures listed under the key when the release config has it; unused resources
    /// are cleared either way.
    /// </summary>
    private static void releaseTexturesByConfigName(string configName)
    {
        if (UIPrefabLoad.releaseConfig.UIRelease.ContainsKey(configName))
        {
            List<string> textureNames = UIPrefabLoad.releaseConfig.UIRelease[configName];
            foreach (string textureName in textureNames)
            {
                TextureManager.ShareTextureManager.RemoveTexture(textureName);
            }
        }

        ABLoader.instance.ClearUnusedResource();
    }

    /// <summary>
    /// Requests the Endless handler's cache and polls every frame until it reports cached. On a
    /// reload it then continues with preLoadGarage; otherwise it shows Endless once a garage
    /// exists.
    /// </summary>
    private static IEnumerator loadEndlessPrefab(bool isReturnGame = false)
    {
        UnityEngine.Camera s_garageCamera = null;

        if (curGarageObj != null)
        {
            s_garageCamera = curGarageObj.GetComponentInChildren<CarTShow>().gameObject.camera;
            smartGarage3DCamera(s_garageCamera, true);
        }

        uiDic["Endless"].Cache();

        while (!uiDic["Endless"].cached)
        {
            yield return 0;
        }

        if (isReturnGame)
        {
            coroutineRunner.StartCoroutine(preLoadGarage());
        }
        else
        {
            System.EventHandler hdler_endless = delegate(object sender, System.EventArgs e)
            {
                uiDic["Endless"].Display();
            };

            smartWaitForGarageCreate(hdler_endless);
        }
    }

    /// <summary>
    /// Same flow as loadEndlessPrefab, except the garage camera is queued as disabled and Level is
    /// shown at once, with no wait for a garage.
    /// </summary>
    private static IEnumerator loadLevelPrefab(bool isReturnGame = false)
    {
        UnityEngine.Camera s_garageCamera = null;

        if (curGarageObj != null)
        {
            s_garageCamera = curGarageObj.GetComponentInChildren<CarTShow>().gameObject.camera;
            smartGarage3DCamera(s_garageCamera, false);
        }

        uiDic["Level"].Cache();

        while (!uiDic["Level"].cached)
        {
            yield return 0;
        }

        if (isReturnGame)
        {
            coroutineRunner.StartCoroutine(preLoadGarage());
        }
        else
        {
            uiDic["Level"].Display();
        }
    }

    /// <summary>
    /// Not a coroutine, so unlike the Endless and Level loaders it does not wait for the cache to
    /// finish before continuing.
    /// </summary>
    private static void loadArenaPrefab(bool isReturnGame = false)
    {
        UnityEngine.Camera s_garageCamera = null;

        if (curGarageObj != null)
        {
            s_garageCamera = curGarageObj.GetComponentInChildren<CarTShow>().gameObject.camera;
            smartGarage3DCamera(s_garageCamera, true);
            
        }

        uiDic["Arena"].Cache();
        if (isReturnGame)
        {
            coroutineRunner.StartCoroutine(preLoadGarage());
        }
        else
        {
            System.EventHandler hdler_arena = delegate(object sender, System.EventArgs e)
            {
                uiDic["Arena"].Display();
            };
            smartWaitForGarageCreate(hdler_arena);
        }
    }

    /// <summary>
    /// Waits until the handler reports displaying, because its EnhanceCamera child only needs to
    /// exist by then, and then sets that camera as the garage's UI camera.
    /// </summary>
    private static IEnumerator resetGarageUICamera(Type t, AUIHandler ui)
    {
        while (!ui.displaying)
        {
            yield return 0;
        }

        carGarageCameraReset(t, ui.uiObject.transform.FindChild("EnhanceCamera").GetComponent("Camera") as UnityEngine.Camera);
    }

    /// <summary>
    /// For scenes shown over the garage, sets the given camera as CarTShow's UI camera, even if it
    /// is null; for every other type, queues the garage 3D camera to be disabled.
    /// </summary>
    public static void carGarageCameraReset(Type t, UnityEngine.Camera _garageCamera)
    {
        switch (t)
        {
            case Type.Cover:
            case Type.Cards:
            case Type.BuyCards:
            case Type.Gril:
            case Type.Garage:
        	case	Type.Weapon:
            case Type.Endless:
                case Type.Underground:
			case Type.Arena:
            {
                    if (curGarageObj != null)
                    {
                        CarTShow carTSS = curGarageObj.GetComponentInChildren(typeof(CarTShow)) as CarTShow;
                        carTSS.UICamera = _garageCamera;
                    }
                    break;
                }
            default:
                {
                    if (curGarageObj != null)
                    {
                        UnityEngine.Camera garageCamera = curGarageObj.GetComponentInChildren<CarTShow>().gameObject.camera;
                        if (garageCamera != null)
                        {
                            smartGarage3DCamera(garageCamera, false);
                        }
                    }
                    
                    break;
                }
        }
    }

    /// <summary>
    /// Waits for the next UI to show, hides the previous one, waits 1 s, caches the next UI's
    /// related handlers, then uncaches every handler left from the last list.
    /// </summary>
    private static IEnumerator cacheAndDestroyUI(UIHandler previous, UIHandler next)
    {
        if (next == null)
        {
            yield break;
        }

        while (!next.displaying)
        {
            yield return 0;
        }

        if (previous != null)
        {
            previous.Undisplay();
        }

        yield return new WaitForSeconds(1.0f);

        List<UIHandler> nextUIs = UIRelationship.GetNextUIs(next);
        foreach (UIHandler ui in nextUIs)
        {
            ui.Cache();
        }
        // The next UI joins the kept set. Example: cached {Cover, Cards}, next Garage related to
        // {Weapon}: Cover and Cards are uncached and the list becomes {Weapon, Garage}.
        nextUIs.Add(next);

        foreach (UIHandler ui in nextUIs)
        {
            cachedUIs.Remove(ui);
        }

        foreach (UIHandler legacy in cachedUIs)
        {
            legacy.Uncache();
        }

        cachedUIs.Clear();
        foreach (UIHandler nextUI in nextUIs)
        {
            cachedUIs.Add(nextUI);
        }
    }

    /// <summary>
    /// Maps a scene type to its registry entry; EnhanceCar and EnhanceN2O share the Garage handler,
    /// Gril reads the "Girl" key, and unmapped types give null.
    /// </summary>
    private static UIHandler convert(Type t)
    {
        switch (t)
        {
            case Type.Login:
                return uiDic["Login"];
            case Type.Cover:
                return uiDic["Cover"];
            case Type.Cards:
                return uiDic["Cards"];
            case Type.BuyCards:
                return uiDic["BuyCards"];
            case Type.Gril:
                return uiDic["Girl"];
            case Type.EnhanceCar:
            case Type.EnhanceN2O:
            case Type.Garage:
                return uiDic["Garage"];
            case Type.Loading:
                return uiDic["Loading"];
            case Type.LoadingLeague:
                return uiDic["LoadingLeague"];
            case Type.Level:
                return uiDic["Level"];
            case Type.Networking:
                return uiDic["Networking"];
            case Type.Boss:
                return uiDic["Boss"];
            case Type.Promotion:
                return uiDic["Promotion"];
            case Type.Weapon:
                return uiDic["Weapon"];
            case Type.Endless:
                return uiDic["Endless"];
            case Type.Underground:
                return uiDic["Underground"];
            case Type.NetMode:
                return uiDic["NetMode"];
            case Type.UndergroundMatching:
                return uiDic["UndergroundMatching"];
            case Type.Arena:
                return uiDic["Arena"];
            default:
                return null;
        }
    }

    /// <summary>
    /// Checks every 0.2 s with no upper limit until a CarGarageEnhance exists, then presses its
    /// enhance button.
    /// </summary>
    private static IEnumerator clickIntoEnhanceCar()
    {
        CarGarageEnhance enhanceScript = UnityEngine.Object.FindObjectOfType(typeof(CarGarageEnhance)) as CarGarageEnhance;
        while (enhanceScript == null)
        {
            yield return new WaitForSeconds(0.2f);
            enhanceScript = UnityEngine.Object.FindObjectOfType(typeof(CarGarageEnhance)) as CarGarageEnhance;
        }

        enhanceScript.onEnhanceButtonTouched();
    }

    /// <summary>
    /// Same polling as clickIntoEnhanceCar, but it presses the N2O button.
    /// </summary>
    private static IEnumerator clickIntoEnhanceN2O()
    {
        CarGarageEnhance enhanceScript = UnityEngine.Object.FindObjectOfType(typeof(CarGarageEnhance)) as CarGarageEnhance;
        while (enhanceScript == null)
        {
            yield return new WaitForSeconds(0.2f);
            enhanceScript = UnityEngine.Object.FindObjectOfType(typeof(CarGarageEnhance)) as CarGarageEnhance;
        }

        enhanceScript.onN2OButtonTouched();
    }



    #region 基于记忆的切换场景控制
    /// <summary>
    /// Only records the request; the camera keeps its state until onBeforeCreateNewScene runs the
    /// handler, and a later request replaces this one.
    /// </summary>
    public static void smartGarage3DCamera(UnityEngine.Camera camera, bool bEnabled)
    {
        s_3DCameraHandler = delegate(object sender, EventArgs e)
        {
            camera.enabled = bEnabled;
        };
    }

    /// <summary>
    /// Runs each pending handler once and clears it, so a second call without new requests does
    /// nothing.
    /// </summary>
    public static void onBeforeCreateNewScene()
    {
        if (s_SwitchedSceneHandler != null)
        {
            s_SwitchedSceneHandler.Invoke(null, EventArgs.Empty);
        }
        s_SwitchedSceneHandler = null;

        if (s_3DCameraHandler != null)
        {
            s_3DCameraHandler.Invoke(null, EventArgs.Empty);
        }
        s_3DCameraHandler = null;
    }

    /// <summary>
    /// Any handler parked before is discarded; the new one runs at once if a garage exists,
    /// otherwise it waits for the Cover case of ChangeScene.
    /// </summary>
    private static void smartWaitForGarageCreate(System.EventHandler handler)
    {
        s_SmartWaitForGarageHandler = null;

        if (curGarageObj == null)
        {
            s_SmartWaitForGarageHandler = handler;
        }
        else
        {
            handler.Invoke(null, EventArgs.Empty);
        }
    }

    #endregion

    /// <summary>
    /// Returns a mask with the low bits bits set, for example 3 gives 7 (binary 111), and 0 or less
    /// gives 0. From 32 upward the result is -1, because C# masks int shift counts to five bits.
    /// </summary>
    public static int NumCount(int bits)
    {
        int n = 0;

        for (int i = 0; i < bits; i++)
            n |= (1 << i);

        return n;
    }

}
