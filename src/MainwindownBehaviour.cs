/// <summary>
/// 文件名称: MainWindownBehaviour.cs
/// 主要功能: 主界面代码，处理一切与主界面相关的代码功能
/// </summary>
using System;
using UnityEngine;

public class MainwindownBehaviour : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// Created in Start; friendBtnEvent and OptionBtnEvent use it to build panels under the object
    /// named WindownAnchor.
    /// </summary>
    public CommonController commonController;

    /// <summary>
    /// Start turns this on first, and CloseMainBG turns it off after a delay.
    /// </summary>
    public GameObject mainBc;

    /// <summary>
    /// Button references are looked up by name in InitBtnObj during Start, so they are null until
    /// Start has run.
    /// </summary>
    private GameObject FirstRecharge;
    private GameObject TOPUPBtn;
    /// <summary>
    /// InitBtnObj renames this object without looking it up first, so it has to be assigned in the
    /// inspector before Start.
    /// </summary>
    public GameObject PopularBtn;
    public GameObject RogueBtn;
    public GameObject everyTaskBtn;
    private GameObject rankingListBtn;
    private GameObject friendBtn;
    private GameObject EmailBtn;
    private GameObject More;
    private GameObject Title;
    private GameObject AchieventBtn;
    private GameObject Option;
    private GameObject Weapon;
    private GameObject EndlessModeBtn;

    public GameObject Cards;
    public GameObject Garage;
    public GameObject League;
    public GameObject Career;
    public GameObject GirlAssistant;
    /// <summary>
    /// InitBtnObj overwrites this with a lookup by name, so an inspector value is replaced.
    /// </summary>
    public GameObject SigninBtn;

    /// <summary>
    /// Set to Camera_main by InitViewObj. It is passed to every openSubWindown and closeWindown
    /// call.
    /// </summary>
    public GameObject camera;
    private GameObject MoreBG;
    private GameObject MoreBtnicon;
    /// <summary>
    /// Holds the scene type that the latest button handler passed to UISkipScript.ChangeScene.
    /// </summary>
    private UISkipScript.Type skipType;

    private GameObject TitleWindown;
    private GameObject Vipwindown;
    public GameObject settingwindown;
    private GameObject rankingListWindown;
    private GameObject everydaymission;
    private GameObject friend;
    private GameObject popularactivitiesWindown;
    public GameObject EmailWindown;
    private GameObject Roguepoint;
    private GameObject TopMessageObj;
    /// <summary>
    /// Shared by the daily task, achievement and title handlers. Once it is set, those handlers
    /// reactivate it instead of loading the prefab again.
    /// </summary>
    private GameObject CheckWindown;
    private TreasureController treasureController;

    /// <summary>
    /// Found in InitViewObj on the DelegateWindownAnimation object. All sub-window open and close
    /// calls go through it, keyed by tag strings.
    /// </summary>
    public WindownControl windowncontrol;

    /// <summary>
    /// Starts false, so the first MoreBtnEvent click takes the opening branch.
    /// </summary>
    private bool morebtn_isopen;
    public GameObject bossObj;
    public UILabel bossTime;

    public NetMainWindown nmw;

    /// <summary>
    /// Static so it can be set before this scene starts. CreateChildUI reads it once at the end of
    /// Start and then resets it to Null.
    /// </summary>
    public static MainwindownBehaviour.MainItemType CreatType = MainwindownBehaviour.MainItemType.Null;
    public PlayerInfoController playerInfoController;


    /// <summary>
    /// Joined with child names in InitBtnObj, e.g. windownLeftAnchorPath + "Email" gives
    /// "Panel/LeftAnchor/Email".
    /// </summary>
    private string windownRightAnchorPath = "Panel/RightAnchor/";
    private string windownLeftAnchorPath = "Panel/LeftAnchor/";
    /// <summary>
    /// Assigned in Start. The controllers created by click handlers parent their windows under it,
    /// so a handler that runs before Start would pass null.
    /// </summary>
    public GameObject _anchorObj;//弹窗面板anchor
    public GameObject WindowBackgroud;                      //弹窗背景

    /// <summary>
    /// 新手引导中处理相机遮挡的相机对象
    /// </summary>
    private GameObject PlayerGuideCamera;

    /// <summary>
    /// Part of INetworkProcessor. It always reports true and ignores assignment, so this processor
    /// cannot be switched off through this property.
    /// </summary>
    public bool Enabled
    {
        get
        {
            return true;
        }
        set
        {
        }
    }
    /// <summary>
    /// Found by GetEmailInfo. MarkPushEmailCount changes them only when both were found.
    /// </summary>
    private GameObject EmailLabel;
    private GameObject EmailBackground;

    public GameObject StoreWindown;
    /// <summary>
    /// After Start registers this object, the network layer calls this for each incoming message.
    /// It returns true for commands handled here. CMD_GETBAGINFO is accepted without reading its
    /// body, and any other command returns false.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_GETBAGINFO:
                return true;
            case CMD.CMD_GETUSECARDLIST:
                UserCardResponse responseCard = msg.ToObject<UserCardResponse>();
                // An empty card reply returns false and leaves StaticInfo.cardProperty unchanged.
                if (responseCard.card == null)
                {
                    return false;
                }
                //获取到的车卡信息，保存到静态类信息中去
                StaticInfo.cardProperty = new CarCardProperty(responseCard.card);
                return true;
            case CMD.CMD_GETGIRLS:
                UserGirlResponse responseGirl = msg.ToObject<UserGirlResponse>();
                // The girl property is replaced only when StaticInfo.GirlData and the reply list
                // are both non-null. In every case the message is still reported as handled.
                if (StaticInfo.GirlData != null && responseGirl.girList != null )
                {
                    StaticInfo.girlProperty = new CarGirlProperty(responseGirl.girList);
                }
                return true;
            default:
                return false;
        }
    }
    void Start()
    {
        // If the transition loading object exists, the guide camera is hidden now.
        // WaitDestroyLoading re-enables it two seconds later, at the same time the loading object
        // is destroyed.
        if (UnityEngine.GameObject.Find("LoadingFantasyUIChange(Clone)") != null)      //新手引导相机
        {
            PlayerGuideCamera = UnityEngine.GameObject.Find("PlayerGuide/PlayerGuideCamera");
            PlayerGuideCamera.SetActive(false);
        }

        // The prefab reference is kept statically in UISkipScript. The instance is put under
        // TopAnchor at unit scale, and its control script is added at runtime.
        UISkipScript.TopMessage = UIPrefabManager.share.DontCreatePrefabs("TopMessage");
        TopMessageObj = Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessageObj.SetActive(true);
        TopMessageObj.name = "TopMessage";
        TopMessageObj.transform.parent = GameObject.Find("TopAnchor").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
        TopMessageControl.camera = GameObject.Find("Camera_main") as GameObject;
        // Registration has to stay paired with the UnregisterNetworkProcessor call in OnDestroy.
        // Otherwise a destroyed behaviour would keep receiving messages.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

        mainBc.gameObject.SetActive(true);
        // InitBtnObj must come first, because InitBtnEvent and AllBtnOpenScale dereference the
        // buttons it finds.
        InitBtnObj();
        InitBtnEvent();
        InitBtnObjState();

        AllBtnOpenScale();

        InitViewObj();

        // The push callback is installed only if none is set. OnDestroy clears it, so the next
        // load of this screen installs it again.
        if (PushListen.Callback == null)
        {
            PushListen.Callback = PushListen.SetTaskCount;
        }

        //任务提示初始化
        CompleteTipHandle.Instance().InitTip(0, StaticInfo.DailyTaskNum, everyTaskBtn, new Vector2(-30, 32), 25);
        // The badge shows only when there are pending daily tasks. For example, a DailyTaskNum of
        // 0 hides it.
        CompleteTipHandle.Instance().SetTipActive(0, StaticInfo.DailyTaskNum != 0);
        // Must be assigned before any controller below is constructed, since each one receives
        // this anchor.
        _anchorObj = GameObject.Find("MainWindown/Panel/WindownAnchor");
        new EmailController(_anchorObj);
        new SetingController(_anchorObj);

        commonController = new CommonController();

        playerInfoController = new PlayerInfoController(_anchorObj);
        // GetEmailInfo finds the label objects that MarkPushEmailCount writes, so it has to run
        // first.
        GetEmailInfo();
        MarkPushEmailCount();

        PlayerUIOpenManage.CheckUI();
        if (StaticInfo.playerguideManage != null)
        {
            StaticInfo.playerguideManage.playerguideNet.UPLoadStep();      //上传引导进度
        }
        
        // The flag is cleared before the two requests go out, so they are sent once per time the
        // flag is set. The replies come back through Process.
        if (StaticInfo.isOnceNotice)
        {
            StaticInfo.isOnceNotice = false;
            GetGirls(StaticInfo.Setting.Uid, "0");
            //获取正在使用的车卡列表
            GetUseCardList(StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar);
        }
        // The daily bonus window opens only when the reward is available and the first Difficultys
        // entry is at least 1. While it opens, the main camera depth is set to 3.
        if (NetWorkDialyBouns.DefaultCenter().IsOpenDailyReward && StaticInfo.Difficultys[0] >= 1)
        {
            GameObject.Find("Camera_main").GetComponent<Camera>().depth = 3;

            new UIDailyBonusControl(_anchorObj);
            Invoke("CloseMainBG", 1.0f);
        }
        else
        {
            MainLineTaskStatic.CheckTaskWhether();    
            if (StaticInfo.playerguideManage != null)
            {
                Invoke("CloseMainBG", 1.0f);
            }
        }
        
        // This call runs on every path, so mainBc is hidden after 0.5 seconds in every case. The
        // 1.0-second invokes above call the same method again.
        Invoke("CloseMainBG",0.5f);

        // Starts the boss network request with an empty completion callback.
        nmw.boss_Net(() =>
            {
            }
        );

        if (GameObject.Find("LoadingFantasyUIChange(Clone)") != null)
        {
            // A delayed Destroy leaves the object in the scene for now. That is why the check just
            // below still finds it in this frame.
            Destroy(GameObject.Find("LoadingFantasyUIChange(Clone)"),2.0f);
        }
        

        CreateChildUI();

        if (GameObject.Find("LoadingFantasyUIChange(Clone)") != null)      //新手引导相机  新手过度销毁时再打开相机
        {
            Invoke("WaitDestroyLoading",2.0f);
        }
    }

    /// <summary>
    /// Depends on PlayerGuideCamera having been found in Start. Both places are guarded by the same
    /// check for the loading object.
    /// </summary>
    private void WaitDestroyLoading()
    {
        PlayerGuideCamera.SetActive(true);
    }
    /// <summary>
    /// 用于加载子窗口面板
    /// </summary>
    public void CreateChildUI()
    {
        // For example, if CreatType is Treasure, the treasure window opens through
        // RogueBtnEvent(null). Resetting to Null afterwards stops it from reopening on the next
        // load.
        MainItemType cate = MainwindownBehaviour.CreatType;
        switch (cate)
        {
            case MainwindownBehaviour.MainItemType.Treasure:
                RogueBtnEvent(null);
                break;
        }
        MainwindownBehaviour.CreatType = MainwindownBehaviour.MainItemType.Null;
    }
    void OnDestroy()
    {
        // Undoes the registration and callback that Start set up.
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        PushListen.Callback = null;
    }


    /// <summary>
    /// Does the same work as the CMD_GETUSECARDLIST branch of Process, but takes an object that is
    /// already deserialized. The cast throws InvalidCastException if another type is passed.
    /// </summary>
    public void getBoxCardList_Net(object data)
    {
        UserCardResponse response = (UserCardResponse)data;
        if (response.card == null)
        {
            return;
        }
        //获取到的车卡信息，保存到静态类信息中去
        StaticInfo.cardProperty = new CarCardProperty(response.card);

    }


    /// <summary>
    /// Polls the push flag on every physics step. MarkPushEmailCount resets the flag, so each push
    /// refreshes the badge once.
    /// </summary>
    void FixedUpdate()
    {
        if (StaticInfo.Setting != null)
        {
            if (StaticInfo.Setting.IsPuchEmail == true)
            {
                MarkPushEmailCount();
            }
        }

    }


    public void GetEmailInfo()
    {
        // Lookups by name. Either one stays null if its object is absent, and the badge is then
        // left alone.
        EmailLabel = GameObject.Find("Email/Label");
        EmailBackground = GameObject.Find("Email/EmailNum");
    }

    public void MarkPushEmailCount()
    {
        int count = MessageNewManager.GetEmailNumber;
        // The shown count is capped at two digits. For example, 150 mail items display as 99, and
        // 0 hides the badge.
        if (count > 99) count = 99;

        if (count > 0)
        {
            if (EmailLabel != null && EmailBackground != null)
            {
                EmailLabel.SetActive(true);
                EmailBackground.SetActive(true);
                EmailLabel.GetComponent<UILabel>().text = count.ToString();
            }
        }
        else
        {
            if (EmailLabel != null && EmailBackground != null)
            {
                EmailLabel.SetActive(false);
                EmailBackground.SetActive(false);
            }
        }

        // The flag is cleared on every path, including when the label objects were not found.
        StaticInfo.Setting.IsPuchEmail = false;
    }


    void Update()
    {

    }

     /// <summary>
     /// Resolves button objects by name or by anchor path. The later steps of Start depend on these
     /// references.
     /// </summary>
     void InitBtnObj()
    {
        FirstRecharge = GameObject.Find("FirstRecharge");
        everyTaskBtn = GameObject.Find(windownLeftAnchorPath + "DailyMession");

        rankingListBtn = GameObject.Find(windownLeftAnchorPath + "Rankings");

        TOPUPBtn = GameObject.Find("Recharge");
        if (TOPUPBtn != null)
        {
            // The prefix is added each time Start runs, so a later Find using the plain name no
            // longer matches this object.
            TOPUPBtn.name = "A1" + TOPUPBtn.name;
        }
        PopularBtn.name = "B1" + PopularBtn.name;
        Career = GameObject.Find("ButtonCareer");
        Garage = GameObject.Find("Buttongarage");
        League = GameObject.Find("ButtonLeague");
        AchieventBtn = GameObject.Find(windownRightAnchorPath+"Achievement");
        EmailBtn = GameObject.Find(windownLeftAnchorPath+"Email");
        RogueBtn = GameObject.Find("RogueBtn");
        if (RogueBtn != null)
        {
            RogueBtn.name = "C1" + RogueBtn.name;
        }
        More = GameObject.Find(windownRightAnchorPath + "More");
        EndlessModeBtn = GameObject.Find("ButtonEndlessMode");
        Weapon = GameObject.Find("ButtonWeapon");
        GirlAssistant = GameObject.Find("ButtonAssistant");

        //每日签到
        SigninBtn = GameObject.Find("Signin");
        SigninBtn.name = "C2" + SigninBtn.name;
    }


     /// <summary>
     /// Handlers are added with +=, so calling this twice would make each click fire its handler
     /// twice.
     /// </summary>
     void InitBtnEvent()
    {
        UIEventListener.Get(PopularBtn).onClick += PopularBtnEvent;
        UIEventListener.Get(RogueBtn).onClick += RogueBtnEvent;
        UIEventListener.Get(everyTaskBtn).onClick += everyTaskBtnEvent;
        UIEventListener.Get(rankingListBtn).onClick += rankingListBtnEvent;
        UIEventListener.Get(EmailBtn).onClick += EmailBtnEvent;
        UIEventListener.Get(Weapon).onClick += WeaponBtnEvent;
        UIEventListener.Get(EndlessModeBtn).onClick += TeamBtnEvent;
        UIEventListener.Get(Garage).onClick += GarageBtnEvent;
        UIEventListener.Get(League).onClick += LeagueBtnEvent;
        UIEventListener.Get(Career).onClick += CareerBtnEvent;
        UIEventListener.Get(GirlAssistant).onClick += GirlAssistantBtnEvent;
        UIEventListener.Get(SigninBtn).onClick += SigninBtnBtnEvent;
    }

     void InitBtnObjState()
    {
    }

     /// <summary>
     /// Fills the camera and window-control references used by every sub-window open and close.
     /// </summary>
     void InitViewObj()
    {
        camera = GameObject.Find("Camera_main") as GameObject;
        windowncontrol = GameObject.Find("DelegateWindownAnimation").GetComponent<WindownControl>();
        MoreBG = GameObject.Find("MoreBGSprite");
        MoreBtnicon = GameObject.Find("MoreBtnicon");
    }

    private void FirstRechargeEvent(GameObject btn)
    {

    }
    private void TOPUPBtnEvent(GameObject btn)
    {
    }

    private void PopularBtnEvent(GameObject btn)
    {
        // Every handler here plays sound effect 49 before acting. closeWindown plays 50.
        StaticInfo.UIMusicSource.PlayEffect(49); 
        
        // A new controller is built on each click and opened under the shared anchor.
        ActiveCenterController centerController = new ActiveCenterController(_anchorObj);
        centerController.Open();
    }

    /// <summary>
    /// btn is not read, which is why CreateChildUI can pass null. Each call builds a new
    /// TreasureController.
    /// </summary>
    public void RogueBtnEvent(GameObject btn)
    {
        Debug.LogError("RogueBtnEvent");
        StaticInfo.UIMusicSource.PlayEffect(49);
        TreasureController tController = new TreasureController(_anchorObj);
        tController.Open();
   
    }

    /// <summary>
    /// 队伍
    /// </summary>
    /// <param name="btn"></param>
    private void ProtectCitybtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // While GuideOrderID is below 5, a dialog is shown and its button closes the tip through
        // CloseShowTip. Otherwise the player goes to the protect-city mode.
        if (StaticInfo.Setting.GuideOrderID < 5)
        {
            NetworkMono.Show("确定", "完成第6关开启", CloseShowTip);
        }

        else
        {
            JoinProtectCity(btn);
        }
    }

    public void OpenSetting()
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 
        // The first call loads SettingPanel asynchronously and caches it in the callback. Later
        // calls reactivate the cached object. OptionBtnEvent fills the same field, so whichever
        // runs first creates the panel.
        if (settingwindown == null)
        {
            NetWorkTool.LoadPrefab("SettingPanel",
                GameObject.Find("WindownAnchor"),
                (go) =>
                {
                    settingwindown = go;
                    windowncontrol.openSubWindown("option", camera);
                }
                );
        }
        else
        {
            settingwindown.SetActive(true);
            windowncontrol.openSubWindown("option", camera);
        }
    }

    #region 保卫城市
    private void JoinProtectCity(GameObject btn)
    {
         // The scene change is requested first. The model, card selection flag and scene log are
         // set after it, and the log is left holding only Boss.
         skipType = UISkipScript.Type.Boss;
         UISkipScript.ChangeScene(skipType); 
         StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
         SelectCards.isSelectCards = true;
         StaticInfo.GotoSceneLog.Clear();
         StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Boss);
    }
    #endregion

    #region 每日任务
    /// <summary>
    /// 每日任务
    /// </summary>
    /// <param name="btn"></param>
    public void everyTaskBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 

        // On first use, OpenEveryTask is set as the callback and the prefab is loaded; the
        // callback stores the view. Once the view is cached, it is only reactivated, and OpenTask
        // and openSubWindown are not called on that path.
        if (CheckWindown == null)
        {
            playerInfoController.Callback = OpenEveryTask;
            playerInfoController.LoadDailyTaskPrefab();
        }
        else
        {
           
            CheckWindown.SetActive(true);
        }
        
    }

    public void AchievementBtnEvent(GameObject btn)
    {
       
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Uses the same loader as the daily task button but a different callback, and both fill
        // the same CheckWindown.
        if (CheckWindown == null)
        {
            playerInfoController.Callback = OpenAchievement;
            playerInfoController.LoadDailyTaskPrefab();
        }
        else
        {
            CheckWindown.SetActive(true);
        }
    }

    /// <summary>
    /// Runs as the loader callback. It stores the view, selects the achievement content and opens
    /// the window under the "checkwindown" tag.
    /// </summary>
    public void OpenAchievement()
    {
        CheckWindown = playerInfoController.GetViewObj();
        playerInfoController.OpenAchievement();
        windowncontrol.openSubWindown("checkwindown", camera);
    }

    void OpenEveryTask()
    {
        // Same sequence as OpenAchievement, but selects the task content.
        CheckWindown = playerInfoController.GetViewObj();
        playerInfoController.OpenTask();
        windowncontrol.openSubWindown("checkwindown", camera);
    }

    #endregion

    #region 排行榜
    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="btn"></param>
    private void rankingListBtnEvent(GameObject btn)
    {
        Debug.Log("好友系统");
        StaticInfo.UIMusicSource.PlayEffect(49); 
        // This ranking button handler opens a FriendController on the shared anchor.
        FriendController controller = new FriendController(_anchorObj);
        controller.Open();
    }

    #endregion

    #region 友方系统
    /// <summary>
    /// 友方系统
    /// </summary>
    /// <param name="btn"></param>
    private void friendBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 
        // The friend panel is created from a resource path on first use and reactivated
        // afterwards. It is then opened under the "friend" tag on both paths.
        if (friend == null)
        {
            friend = commonController.CreateObj(GameObject.Find("WindownAnchor"), "UI/Friend/FriendPanel");
        }
        else
        {
            friend.SetActive(true);
        }

        windowncontrol.openSubWindown("friend", camera);
    }
    #endregion

    #region  信息
    /// <summary>
    /// 信息
    /// </summary>
    /// <param name="btn"></param>
    private void EmailBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 
        // The first click loads MessageWindow asynchronously, then creates it under WindownAnchor
        // at zero position and unit scale. If that anchor is missing, the window is created and
        // cached but not opened, so later clicks take the reactivate path.
        if (EmailWindown == null)
        {
            string[] Names = new string[]{"MessageWindow"};
            UIPrefabManager.share.LoadPrefabsAtOnce(Names,
             (object senderx3, EventArgs ex3) =>
             {

                 EmailWindown = UIPrefabManager.share.Create("MessageWindow");
                 GameObject anchorObj = GameObject.Find("WindownAnchor");
                 if (anchorObj != null)
                 {
                     EmailWindown.transform.parent = anchorObj.transform;
                     EmailWindown.transform.localScale = Vector3.one;
                     EmailWindown.transform.localPosition = Vector3.zero;
                     windowncontrol.openSubWindown("email", camera);
                 }
                 
             }
        );
        }
        else
        {
            EmailWindown.SetActive(true);
            windowncontrol.openSubWindown("email", camera);
        }
    }
    #endregion


    #region 称号
    private void MoreBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 
        // Closing disables the scale effects, empties the background fill and plays the three
        // position tweens in reverse. When the achievement tween finishes, MoreBtnOnfnish hides
        // all three buttons.
        if (morebtn_isopen)    //如果"更多"操作界面已打开则收回操作界面
        {
            morebtn_isopen = false;
            AchieventBtn.GetComponent<UIButtonScale>().enabled = false;
            Title.GetComponent<UIButtonScale>().enabled = false;
            Option.GetComponent<UIButtonScale>().enabled = false;
            MoreBG.GetComponent<UISprite>().fillAmount = 0.0f;
            MoreBtnicon.transform.rotation = new Quaternion(0.0f, 0.0f, 180.0f, 0.0f);
            AchieventBtn.GetComponent<TweenPosition>().PlayReverse();
            Title.GetComponent<TweenPosition>().PlayReverse();
            Option.GetComponent<TweenPosition>().PlayReverse();
            EventDelegate.Add(AchieventBtn.GetComponent<TweenPosition>().onFinished, MoreBtnOnfnish);
            
        }
        else    //"更多"操作界面没有打开则打开操作界面
        {
            // Clears a hide callback left over from an earlier close. Without this, it could fire
            // after the buttons are opened again and hide them.
            AchieventBtn.GetComponent<TweenPosition>().onFinished.Clear();
            morebtn_isopen = true;
            MoreBG.GetComponent<UISprite>().fillAmount = 1.0f;
            MoreBtnicon.transform.rotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
            AchieventBtn.SetActive(true);
            Title.SetActive(true);
            Option.SetActive(true);
            // Scale is set before each forward tween, so the buttons appear at full width and
            // height before they slide out.
            AchieventBtn.transform.localScale = new Vector3(1.0f,1,0);
            AchieventBtn.GetComponent<TweenPosition>().PlayForward();
            Title.transform.localScale = new Vector3(1.0f, 1, 0);
            Title.GetComponent<TweenPosition>().PlayForward();
            Option.transform.localScale = new Vector3(1.0f, 1, 0);
            Option.GetComponent<TweenPosition>().PlayForward();
            AchieventBtn.GetComponent<UIButtonScale>().enabled = true;
            Title.GetComponent<UIButtonScale>().enabled = true;
            Option.GetComponent<UIButtonScale>().enabled = true;
        }
    }

    /// <summary>
    /// 称号系统
    /// </summary>
    /// <param name="btn"></param>
    private void TitleBtnEvent(GameObject btn)
    {
        JumpToTitleView();
    }

    /// <summary>
    /// 跳转到称号界面
    /// </summary>
    public void JumpToTitleView()
    {
        // Unlike AchievementBtnEvent, this takes the view from the controller directly, without
        // loading the prefab. It then always selects achievements and opens the "checkwindown"
        // tag.
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (CheckWindown == null)
        {
            CheckWindown = playerInfoController.GetViewObj();
        }
        else
        {
            CheckWindown.SetActive(true);
        }

        playerInfoController.OpenAchievement();
        windowncontrol.openSubWindown("checkwindown", camera);
    }
    #endregion

    #region VIP
    private void AchieventBtnEvent(GameObject btn)
    {
    }
    #endregion

    #region 设置
    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="btn"></param>
    private void OptionBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Uses a synchronous resource load, while OpenSetting uses an asynchronous prefab load.
        // Both share the settingwindown cache.
        if (settingwindown == null)
        {
            settingwindown = commonController.CreateObj(GameObject.Find("WindownAnchor"), "UI/Setting/SettingPanel");
        }
        else
        {
            settingwindown.SetActive(true);
        }
        windowncontrol.openSubWindown("option", camera);
    }
    #endregion

    private void WeaponBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);

        // Switches scenes without touching GotoSceneLog.
        skipType = UISkipScript.Type.Weapon;
        UISkipScript.ChangeScene(skipType); 
    }

    private void GirlAssistantBtnEvent(GameObject btn)
    {
        // Appends Cover to the scene log without clearing it, which differs from CardsBtnEvent.
        StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Cover);
        skipType = UISkipScript.Type.Gril;
        UISkipScript.ChangeScene(skipType); 
    }
    /// <summary>
    /// 签到按钮
    /// </summary>
    /// <param name="g"></param>
    private void SigninBtnBtnEvent(GameObject g)
    {


        StaticInfo.UIMusicSource.PlayEffect(49);

        // The flag is set before the controller is built, so the bonus window can tell it was
        // opened from this button.
        NetWorkDialyBouns.DefaultCenter().IsMainBtnToJump = true;
        UIDailyBonusControl be = new UIDailyBonusControl(_anchorObj);
        be.LoadDailyBonusPrefab();
    }

    //终极战斗
    private void TeamBtnEvent(GameObject btn)
    {
        // Goes to the endless mode scene with no gating.
        StaticInfo.UIMusicSource.PlayEffect(49);
        skipType = UISkipScript.Type.Endless;
        UISkipScript.ChangeScene(skipType); 
    }

    //车卡
    /// <summary>
    /// 车卡
    /// </summary>
    /// <param name="btn"></param>
    private void CardsBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 
        skipType = UISkipScript.Type.Garage;
        // The log is reset to Cover, and isMainGotoCard is set before the scene change, so the
        // garage scene can tell it was entered for cards.
        StaticInfo.GotoSceneLog.Clear();
        StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Cover);
        CarGarageDownBtn.isMainGotoCard = true;
        UISkipScript.ChangeScene(skipType); 
      
    }

    //车库
    private void GarageBtnEvent(GameObject btn)
    {
        // Appends Cover before the sound and scene change. Unlike CardsBtnEvent, it neither clears
        // the log nor sets isMainGotoCard.
        StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Cover);
        StaticInfo.UIMusicSource.PlayEffect(49);

        skipType = UISkipScript.Type.Garage;
        UISkipScript.ChangeScene(skipType); 
        
    }

    //竞速
    /// <summary>
    /// 联赛
    /// </summary>
    /// <param name="btn"></param>
    private void LeagueBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Goes straight to the network mode scene, and skipType is left unchanged.
        UISkipScript.ChangeScene(UISkipScript.Type.NetMode); 
    }

    public void NetWorkCallback()
    {
        // A one-shot callback. It is cleared after it runs, so each assignment is invoked at most
        // once.
        if (networkCallback != null)
        {
            networkCallback();
            networkCallback = null;
        }
    }

    private EventDelegate.Callback networkCallback;

    /// <summary>
    /// 生涯
    /// </summary>
    /// <param name="btn"></param>
    private void CareerBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49); 
        //关卡映射
        LevelDataHandler.Init(StaticInfo.MChapterConfig);
        skipType = UISkipScript.Type.Level;
        UISkipScript.ChangeScene(skipType); 
        StaticInfo.GameModel = StaticInfo.ModelType.Common; 
    }

    #region 缩放回调
    /// <summary>
    /// 按钮缩放回调
    /// </summary>
    void BtnscaleDelegate(GameObject g)
    {
        // Chains a second stage onto the grow tween. When the grow tween finishes, buttonScale
        // plays the settle tween.
        EventDelegate.Add(g.GetComponent<TweenScale>().onFinished, () =>
        {
            buttonScale(g);

        });

    }

    /// <summary>
    /// 菜单选项缩放
    /// </summary>
    void buttonScale(GameObject g)
    {
        // First clears the callback that is currently running, so the settle stage does not call
        // itself again. Starting from ButtonOnscalePlayForward, the sequence is 0 to 1.2 over 0.3
        // s, then 1.2 to 1.0 over the same 0.3 s, then the button scale effect is enabled again.
        g.GetComponent<TweenScale>().onFinished.Clear();
        g.GetComponent<TweenScale>().from = new Vector3(1.2f, 1.2f, 0);
        g.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 0);
        EventDelegate.Add(g.GetComponent<TweenScale>().onFinished, () =>
        {
            g.GetComponent<UIButtonScale>().enabled = true;
            g.GetComponent<TweenScale>().onFinished.Clear();
        });
        g.GetComponent<TweenScale>().PlayForward();
    }
    /// <summary>
    /// 选项缩回
    /// </summary>
    void ButtonOnscaleReplay(GameObject g)
    {

        // Shrinks the button from full size to zero over 0.1 s, with click scaling disabled during
        // the shrink.
        g.GetComponent<UIButtonScale>().enabled = false;
        g.GetComponent<TweenScale>().from = new Vector3(1.0f, 1.0f, 0f);
        g.GetComponent<TweenScale>().to = new Vector3(0.0f, 0f, 0f);

        g.GetComponent<TweenScale>().duration = 0.1f;
        g.GetComponent<TweenScale>().PlayForward();
    }
    /// <summary>
    /// 选项缩放
    /// </summary>
    void ButtonOnscalePlayForward(GameObject g)
    {
        // Only configures the tween and does not play it. Click scaling stays off until
        // buttonScale turns it back on.
        g.GetComponent<UIButtonScale>().enabled = false;
        g.GetComponent<TweenScale>().from = new Vector3(0, 0, 0);
        g.GetComponent<TweenScale>().to = new Vector3(1.2f, 1.2f, 0);
        g.GetComponent<TweenScale>().duration = 0.3f;
    }
    /// <summary>
    /// For each of the three buttons, the tween is configured, then the second stage is attached,
    /// then it is played. Playing before attaching would skip the settle stage.
    /// </summary>
    public void AllBtnOpenScale()
    {

        ButtonOnscalePlayForward(everyTaskBtn);
        ButtonOnscalePlayForward(rankingListBtn);
        ButtonOnscalePlayForward(EmailBtn);

        BtnscaleDelegate(everyTaskBtn);
        BtnscaleDelegate(rankingListBtn);
      
        BtnscaleDelegate(EmailBtn);

        everyTaskBtn.GetComponent<TweenScale>().PlayForward();
        rankingListBtn.GetComponent<TweenScale>().PlayForward();
        EmailBtn.GetComponent<TweenScale>().PlayForward();

    }
    void AllBtnReplay()
    {
        // Configures the tween on seven objects without playing any of them.
        // ButtonOnscalePlayForward dereferences each object, so all seven must be non-null.
        ButtonOnscalePlayForward(FirstRecharge);
        ButtonOnscalePlayForward(PopularBtn);
        ButtonOnscalePlayForward(everyTaskBtn);
        ButtonOnscalePlayForward(rankingListBtn);
        ButtonOnscalePlayForward(friendBtn);
        ButtonOnscalePlayForward(More);
        ButtonOnscalePlayForward(EmailBtn);
    }

    private static System.Action ahd;

    void MoreBtnOnfnish()
    {
        // Hides the three buttons once the reverse tween from MoreBtnEvent has finished.
        AchieventBtn.SetActive(false);
        Title.SetActive(false);
        Option.SetActive(false);    
    }
    #endregion

    #region 弹窗管理

    /// <summary>
    /// 窗口关闭
    /// </summary>
    public void closeWindown(string tag)
    {
        // The tag must match one passed to openSubWindown, such as "option", "checkwindown",
        // "friend" or "email".
        StaticInfo.UIMusicSource.PlayEffect(50); 
        windowncontrol.closeWindown(tag, camera);
    }

    private void CloseShowTip()
    {
        // Passed as the confirm action of the dialog in ProtectCitybtnEvent.
        NetTip.DelegateHide();
    }

    #endregion

    /// <summary>
    /// 检查是否有需要插入的引导
    /// </summary>
    public void CheckGuide()
    {
        // Does nothing when no guide manager exists, for example once no guide is active.
        if (StaticInfo.playerguideManage == null)
        {
            return;
        }
        StaticInfo.playerguideManage.CheckGuide();
    }

    private void DestoryGuidePrefab()
    {
        // Destroys the whole PlayerGuide hierarchy, which includes the guide camera that Start may
        // have found.
        GameObject.Destroy(GameObject.Find("PlayerGuide"));
    }

    private void CloseMainBG()
    {
        // Called only through the Invoke calls in Start.
        mainBc.gameObject.SetActive(false);
    }

    public void Respositionnow()
    {
        // Sets the NGUI repositionNow flag, so Table_N1 lays out its children again on its next
        // update.
        GameObject.Find("Table_N1").GetComponent<UITable>().repositionNow = true;
    }




    //BossBtn
    public void boosBtn()
    {

        // The check counts cleared stage IDs. For example, 7 entries shows the balloon tip with
        // sound 57 and returns, while 8 or more goes to the Boss scene. Unlike JoinProtectCity,
        // this does not set the game model or the scene log.
        if (StaticInfo.StageIDs.Count < 8)
        {
               BalloonTipContainer balloon = new BalloonTipContainer(_anchorObj);
               balloon.AddBalloon("第8关通关后开启");
               balloon.Open();
               StaticInfo.UIMusicSource.PlayEffect(57);
               return;
        
        }
        else
        {
            StaticInfo.UIMusicSource.PlayEffect(49);
            UISkipScript.ChangeScene(UISkipScript.Type.Boss);
            
        }
       

    }


    /// <summary>
    /// 获取出战的所有赛女列表
    /// </summary>
    /// <param name="uid">玩家UID</param>
    /// <param name="id">赛女ID</param>
    /// <returns></returns>
    public bool GetGirls(string uid,string id)
    {
        // Only uid is put in the request. The reply arrives in Process under CMD_GETGIRLS, and
        // this method returns true without waiting.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        //请求返回信息，返回对象为UserGirlResponse
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETGIRLS, req);
        return true;
    }

    /// <summary>
    /// 获取正在使用的车卡列表
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="pcardId"></param>
    /// <returns></returns>
    public bool GetUseCardList(string uid,string pcardId)
    {
        // Returns true as soon as the request is sent. StaticInfo.cardProperty is updated later,
        // when Process handles the reply.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.pcardId = pcardId;
        //为单个车卡ID,可以为-1（全部）,可以为用逗号隔开的多个ID值
        //请求返回信息，返回对象为：UserCardResponse（可以有多个返回对象processor调用）,
        //使用后可直接在StaticInfo.cardProperty中获取信息，使用方式同原来
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSECARDLIST, req);
        return true;
    }

    /// <summary>
    /// Values for CreatType. Null means no child window is opened on load, and Treasure opens the
    /// treasure window.
    /// </summary>
    public enum MainItemType
    { 
        Null,
        Treasure        
    }
}
