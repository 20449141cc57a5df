/*
 * Drives the top status bar of the main UI: avatar, name, VIP digits, stamina, gold and diamond
 * labels, plus buttons that open the store, stamina shop, VIP window and main-task scene. Start
 * finds the bar's children under the grandparent transform, wires the button handlers, fills the
 * labels from the player profile, registers for socket messages and sends a stamina request. The
 * stamina reply (through Process, or through CallBack for requests made with TheNet) sets the
 * seconds until the next recovery, which a once-started coroutine counts down before asking again.
 * Other code requests animated gold, diamond or stamina changes by setting the static num, change,
 * variable and ischangeData fields; Update then applies them to the profile in steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Registered with CSocketNetwork in Start and unregistered in OnDestroy, so Process only receives
/// messages while this bar exists.
/// </summary>
public class TopMessageControl : MonoBehaviour,INetworkProcessor
{
    private const short CmdGetPower = 25;   //获取体力
    private const short CmdLogin = 1;       //登录

    /// <summary>
    /// Set from outside; Start and every Update consume it once, clearing it before running the
    /// guide's wait check.
    /// </summary>
    public static bool isWaitCheck = false;			//是否等待检测
	public WindownControl windowncontrol;			//窗口控制脚本
	/// <summary>
	/// Must be assigned before Start runs, because InitViewObj and the button handlers read its
	/// camera and UICamera components without a null check.
	/// </summary>
	public static GameObject camera;				//ui相机
	public CommonController commonController;		//通用窗口控制器
	public GameObject settingwindown;//设置界面
	public UISprite mainTaskTip;
	GameObject AddGold_DiaMond;	 	//增加钻石、金币
	GameObject AddGold_Diamond2;	 	//增加钻石、金币2
	GameObject AddPower;			//增加体力
	GameObject VIPBtn;				//VIP按钮
	
	GameObject PerformanceScore1;	//战绩评价1
	GameObject PerformanceScore2;	//战绩评价2
	GameObject PerformanceScore3;	//战绩评价3
	GameObject PerformanceScore4;	//战绩评价4
	GameObject PerformanceScore5;	//战绩评价5

	GameObject UserIcon;			//用户头像
	GameObject UserName;			//用户名字
	GameObject VIPLevel1;			//VIP等级1
	GameObject VIPLevel2;			//VIP等级2
	GameObject PowerLabel;			//体力数量Label
	/// <summary>
	/// Static so that other code can reach the gold label; it is reassigned every time InitViewObj
	/// runs.
	/// </summary>
	public static GameObject GoldLabel;//金币数量Label
	public static GameObject DiamondLabel;//钻石数量Label
	GameObject PowerTimeLabel;      //时间数量Label
	GameObject PowerIcon;           //体力图标
	GameObject SplitLinePower;      //分割线体力

	GameObject Option;
    public GameObject VIPWindown;   //VIP窗口
    public GameObject StoreWindown; // 商店窗口
    public ShopPower shopPower;     // 购买体力窗口

    public List<UISprite> listScore;     // 显示战斗评价的显示列表

    /// <summary>
    /// Each animation flag makes the scale tween start only once per run of steps; the coroutine
    /// clears it again when it clears the matching ischangeData flag.
    /// </summary>
    private bool Animationstrength_ON = false; // 动画是否播放 true: 播放   false:未播放
    private bool Animationdiamond_ON = false;
    private bool Animationgold_ON = false;
    
    /// <summary>
    /// Keeps the countdown loop in playerHP_Recover alive; a stamina reply sets it, and the socket
    /// path turns it off when stamina is already at or above the maximum.
    /// </summary>
    private bool isOpen = true;   // 是否开启倒计时
    /// <summary>
    /// For each resource, num is the amount still to apply, change is 1 to add and 0 to subtract,
    /// and variable is the step size; Update applies one step per frame while the matching
    /// ischangeData flag is set.
    /// </summary>
    public static int strength_num = 0;    //头顶信息显示的当前体力值
    public static int strength_change = 0;   //判断体力-还是+    0：-   1：+
    public static int strength_variable = 0;     //体力变化量

    public static int diamond_num = 0;     //头顶信息显示的当前钻石值
    public static int diamond_change = 0;    //判断钻石-还是+    0：-   1：+
    public static int diamond_variable = 0;      //钻石变化量

    public static int gold_num = 0;      //头顶信息显示的当前金币值
    public static int gold_change = 0;   //判断金币-还是+    0：-   1：+
    public static int gold_variable = 0;   //金币变化量

    /// <summary>
    /// Set by other code to start an animated change; only the coroutines clear these flags, once
    /// the remaining amount drops below one step.
    /// </summary>
    public static bool ischangeData_diamond = false;   //是否改变钻石值
    public static bool ischangeData_gold = false;     //是否改变金币值
    public static bool ischangeData_strength = false;   //是否改变体力值
	public GameObject variableLabelObj; // 数值变化的物体
  	public	GameObject strengthObj;    // 体力变化的物体

  	public GameObject RecoverPlayerHPTime; // 体力增加的倒计时
	/// <summary>
	/// Nothing here sets it back to false, so playerHP_Recover is started at most once per
	/// component; once isOpen ends that loop, it does not start again.
	/// </summary>
	private bool turnon_recoverTime = false;   // 是否可以开启恢复体力的计时
	/// <summary>
	/// Seconds until the next stamina recovery, taken from the server's next and current times and
	/// lowered by one each second by playerHP_Recover.
	/// </summary>
	private int RecoverTime = 0;  // 恢复体力的时间
  	/// <summary>
  	/// Minutes and seconds of the countdown, recomputed each tick from RecoverTime before it is
  	/// decremented; 125 seconds gives 2 and 5.
  	/// </summary>
  	public int showTime_minute = 0;
  	public int showTime_second = 0;
    
    ///按钮实例化
    private void InitBtnObj()
	{
		// The buttons are siblings under the grandparent transform; Find returns null for a
		// missing path, so .gameObject throws when a child is absent.
		Transform mainTransform = this.transform.parent.parent;

        AddGold_DiaMond   = mainTransform.Find("AddGold_Diamond").gameObject;
        AddGold_Diamond2  = mainTransform.Find("AddGold_Diamond2").gameObject;
		AddPower          = mainTransform.Find("AddPower").gameObject;
		VIPBtn 	          = mainTransform.Find("VIPBtn").gameObject;
        Option            = mainTransform.Find("RightAnchor/TopOption").gameObject;

  	}
  	/// <summary>
  	/// 初始化显示信息
  	/// </summary>
  	private void InitViewObj()
	{  
		// Must run after InitBtnObj, because the anchors of AddGold_DiaMond, AddGold_Diamond2,
		// AddPower and VIPBtn are set below through those fields.
		Transform mainTransform = this.transform.parent.parent;
        UserIcon           = mainTransform.Find("UserIcon").gameObject;
        UserName           = mainTransform.Find("UserName").gameObject;
		VIPLevel1          = mainTransform.Find("VIPBtn/VIPLevel1").gameObject;
		VIPLevel2          = mainTransform.Find("VIPBtn/VIPLevel2").gameObject;
		PowerLabel 		   = mainTransform.Find("AddPower/PowerLabel").gameObject;
		GoldLabel  		   = mainTransform.Find("AddGold_Diamond/GoldLabel").gameObject;
		DiamondLabel  	   = mainTransform.Find("AddGold_Diamond2/DiamondLabel").gameObject;

		// These optional children only get the UI camera when they exist, while the four button
		// anchors further down are assumed to exist.
		if(mainTransform.Find("TopBG")!=null)
        {
            mainTransform.Find("TopBG").GetComponent<UIAnchor>().uiCamera = camera.camera;
        }
    
		if(mainTransform.Find("UserIcon")!=null)
		{
			mainTransform.Find("UserIcon").GetComponent<UIAnchor>().uiCamera = camera.camera;
		}
		
		if(mainTransform.Find("UserName")!=null)
		{
			mainTransform.Find("UserName").GetComponent<UIAnchor>().uiCamera = camera.camera;
		}
        if (mainTransform.Find("RightAnchor") != null)
        {
            mainTransform.Find("RightAnchor").GetComponent<UIAnchor>().uiCamera = camera.camera;
        }

		AddGold_DiaMond.GetComponent<UIAnchor>().uiCamera = camera.camera;
		AddGold_Diamond2.GetComponent<UIAnchor>().uiCamera = camera.camera;
		AddPower.GetComponent<UIAnchor>().uiCamera = camera.camera;
		VIPBtn.GetComponent<UIAnchor>().uiCamera = camera.camera;

        //UI大屏幕适配
        if ((float)(Screen.width / (float)Screen.height) > 1.54f)
        {
            UserName.GetComponent<UILabel>().fontSize = 24;

            UserIcon.GetComponent<UIAnchor>().relativeOffset.x = 0.04f;
            UserName.GetComponent<UIAnchor>().relativeOffset.x = 0.08f;
            UserName.GetComponent<UIAnchor>().relativeOffset.y = 0.43f;

            VIPBtn.GetComponent<UIAnchor>().relativeOffset.x = 0.31f;
            VIPBtn.GetComponent<UIAnchor>().relativeOffset.y = 0.44f;

            AddPower.GetComponent<UIAnchor>().relativeOffset.x = 0.5f;
            AddPower.GetComponent<UIAnchor>().relativeOffset.y = 0.44f;

            AddGold_DiaMond.GetComponent<UIAnchor>().relativeOffset.x = 0.69f;

            AddGold_Diamond2.GetComponent<UIAnchor>().relativeOffset.x = 0.88f;


		}

	}

	/// <summary>
	/// 初始化按钮事件
	/// </summary>
	private void InitBtnEvent()
	{
		// The objects must already be found by InitBtnObj; the handlers are added with +=, so
		// running this twice would fire each of them twice.
		UIEventListener.Get(AddGold_DiaMond.gameObject).onClick +=   AddGold_DiaMondEvent;
		UIEventListener.Get(AddGold_Diamond2.gameObject).onClick +=   AddDiaMondEvent;
		UIEventListener.Get(AddPower.gameObject).onClick 	+=   AddPowerEvent;
		UIEventListener.Get(VIPBtn.gameObject).onClick 	+=   VIPEvent;

        UIEventListener.Get(Option.gameObject).onClick += OptionBtnEvent;
    }
	
    /// <summary>
    /// Always reports true and ignores any value set, so the network side can never switch this
    /// processor off through the property.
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
    /// Handles socket replies for stamina and login and returns true for those two commands; any
    /// other command returns false so it is left to other processors.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CmdGetPower:
                NET_GETPOWER _net_GETPOWER = msg.ToObject<NET_GETPOWER>();

                // While an animated stamina change is running, the server value is not written, so
                // it cannot overwrite the stepwise changes the coroutine is making.
                if (!ischangeData_strength)
                {
                    StaticInfo.Setting.pn.strength = _net_GETPOWER.strength;
                }
                StaticInfo.Setting.pn.maxStrength = _net_GETPOWER.maxStrength;

                // The recovery delay is the gap between the server's next and current times; 90
                // seconds apart gives RecoverTime 90, which Update uses to start the countdown.
                TimeSpan time = _net_GETPOWER.localNextTime - _net_GETPOWER.localCurTime;
                RecoverTime = (int)time.TotalSeconds;

                // At or above the maximum, isOpen goes false, which ends the playerHP_Recover loop
                // after its current tick.
                if (StaticInfo.Setting.pn.strength >= StaticInfo.Setting.pn.maxStrength)
                {
                    isOpen = false;
                }
                else
                {
                    isOpen = true;
                }

                // The empty catch swallows any exception from the label update, such as PowerLabel
                // not yet being found, so the reply still returns true.
                try
                {
                    PowerLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength.ToString() + "/" +
                                                              StaticInfo.Setting.pn.maxStrength.ToString();
                }
                catch
                {

                }
                return true;
            case CmdLogin:
                NET_LOGIN _net_login = msg.ToObject<NET_LOGIN>();
                Debug.LogError("hahhaahahah===>");

                // The login reply overwrites stamina, extra stamina and maximum in the profile and
                // saves it before the labels are refreshed.
                StaticInfo.Setting.pn.strength = _net_login.user.strength;
                Debug.LogError("玩家当前体力：" + _net_login.user.strength + "   玩家体力最大值" +
                               _net_login.user.maxStrength);
                StaticInfo.Setting.pn.extraStrength = _net_login.user.extraStrength;
                StaticInfo.Setting.pn.maxStrength = _net_login.user.maxStrength;
                FileOperation.SaveProfile();

                try
                {
                    // More than four digits drops the last four and appends 万 with truncation:
                    // 123456 shows as 12万 and 12345 as 1万, while 9999 shows in full.
                    if (StaticInfo.Setting.pn.gold.ToString().Length > 4)
                    {
                        GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString().
                            Substring(0, StaticInfo.Setting.pn.gold.ToString().Length - 4) + "万";
                    }
                    else
                    {
                        GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                    }
                    if (StaticInfo.Setting.pn.diamond.ToString().Length > 4)
                    {
                        DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString().
                            Substring(0, StaticInfo.Setting.pn.diamond.ToString().Length - 4) + "万";
                    }
                    else
                    {
                        DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                    }
                }
                catch
                {
                }
                // The waiting overlay is closed only when the network queue reports that no
                // requests are left.
                if (NetWorkQueue.IsDone())
                {
                    NetworkMono.CloseWait();
                }
                return true;
        }

        return false;
    }

    /// <summary>
    /// Undoes both registrations made in Start, so the task-progress callback and the socket
    /// network no longer reference this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        MainLineTaskStatic.addProgressCallback -= SetMainTaskTip;
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

	// Use this for initialization
	void Start () 
	{
        // The order of steps matters: the processor is registered before GetPower sends,
        // InitBtnObj runs before InitBtnEvent and InitViewObj, and the labels exist before the
        // user settings below write to them.
        Transform mainTransform = this.transform.parent.parent;
        SetMainTaskTip();

        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        
        windowncontrol = mainTransform.Find("Script/WindowndelegaControl").gameObject.GetComponent<WindownControl>();
        commonController = new CommonController();

		InitBtnObj();
		InitBtnEvent();
		InitViewObj();

        userIconSetting(UITool.GetAvatarString(StaticInfo.Setting.pn.avatar));
        vipLevelSetting(StaticInfo.Setting.pn.vipLevel.ToString());

		userNameSetting(StaticInfo.Setting.pn.nickName);

        // When a global callback flag is set and a pushed value differs from the profile, the
        // pushed gold or diamond replaces it and the flag is cleared, so the push is applied only
        // once.
        if (StaticInfo.Setting.pn.gold != StaticInfo.Setting.goldPush && StaticInfo.isCallBackGrobal_gold)
        {
            StaticInfo.Setting.pn.gold = StaticInfo.Setting.goldPush;
            StaticInfo.isCallBackGrobal_gold = false;
        }

        if (StaticInfo.Setting.pn.diamond != StaticInfo.Setting.diamondPush && StaticInfo.isCallBackGrobal_diamond)
        {
            StaticInfo.Setting.pn.diamond = StaticInfo.Setting.diamondPush;
            StaticInfo.isCallBackGrobal_diamond = false;
        }
        userGoldSetting(StaticInfo.Setting.pn.gold.ToString());
        userDiamondSetting(StaticInfo.Setting.pn.diamond.ToString());

        RecoverPlayerHPTime = PowerTimeLabel;
        PowerLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength.ToString() + "/" +
        StaticInfo.Setting.pn.maxStrength.ToString();

        // Sends the request only; the reply arrives later through Process and sets the stamina
        // label, the maximum and RecoverTime.
        GetPower(StaticInfo.Setting.Uid);

        // The animation state is static and shared, so it is reset here so that a change left over
        // from a previous instance does not replay when this bar appears.
        strength_num = 0;    //头顶信息显示的当前体力值
        strength_change = 0;   //判断体力-还是+    0：-   1：+
        strength_variable = 0;     //体力变化量

        diamond_num = 0;     //头顶信息显示的当前钻石值
        diamond_change = 0;    //判断钻石-还是+    0：-   1：+
        diamond_variable = 0;      //钻石变化量

        gold_num = 0;      //头顶信息显示的当前金币值
        gold_change = 0;   //判断金币-还是+    0：-   1：+
        gold_variable = 0;   //金币变化量

        ischangeData_diamond = false;   //是否改变钻石值
        ischangeData_gold = false;     //是否改变金币值
        ischangeData_strength = false;   //是否改变体力值

        // The same guide checks run again in Update, so a flag set after Start is handled on the
        // next frame.
        if (isWaitCheck)
        {
            isWaitCheck = false;
            StaticInfo.playerguideManage.Waitcheck();
        }
        if (PlayerGuideManage_mainTask.isTopcheck)
        {
            StaticInfo.playerguideManage.Topcheck_do();
            PlayerGuideManage_mainTask.isTopcheck = false;
        }
        SetMainTaskTip();
        // Subscribed after the direct call so the tip also follows later progress changes;
        // OnDestroy removes the handler.
        MainLineTaskStatic.addProgressCallback += SetMainTaskTip;
    }

    /// <summary>
    /// Picks the task-button sprite: no current task gives the plain sprite, progress below 1 gives
    /// one sprite, and progress of 1 or more gives the other.
    /// </summary>
    public void SetMainTaskTip()
    {
        // The sprite is found lazily, because Start calls this before anything else has looked up
        // the bar's children.
        if(mainTaskTip == null)
        {
            mainTaskTip = transform.parent.parent.Find("RightAnchor/TopOption/MainTaskTip").GetComponent<UISprite>();
        }
        if(MainLineTaskStatic.GetCurrenTask != null)
        {
            if(MainLineTaskStatic.GetProgress() < 1)
            {
                mainTaskTip.spriteName = "Zhujiemian_XM";
            }
            else
            {
                mainTaskTip.spriteName = "Zhujiemian_GT";
            }
        }
        else
        {
            mainTaskTip.spriteName = "Zhujiemian";
        }
    }
	
    void Update()
    {
        
        if (isWaitCheck)
        {
            isWaitCheck = false;
            StaticInfo.playerguideManage.Waitcheck();
        }
        if (PlayerGuideManage_mainTask.isTopcheck)
        {
            StaticInfo.playerguideManage.Topcheck_do();
            PlayerGuideManage_mainTask.isTopcheck = false;
        }

        // The countdown starts on the first frame with a non-zero RecoverTime, which is after the
        // first stamina reply arrives.
        if (RecoverTime != 0 && !turnon_recoverTime)
        {
            StartCoroutine(playerHP_Recover());
            turnon_recoverTime = true;
        }

        //头顶信息播放动画
        if (ischangeData_diamond)//播放钻石变化动画
        {
            StartCoroutine(diamond(diamond_num, diamond_change, diamond_variable));
            diamond_num -= diamond_variable;
        }
        if (ischangeData_gold)//播放金币变化动画
        {
            StartCoroutine(gold(gold_num, gold_change, gold_variable));
            gold_num -= gold_variable;
        }
        if (ischangeData_strength)//播放体力变化动画
        {
            StartCoroutine(strength(strength_num, strength_change, strength_variable));
            strength_num -= strength_variable;
        }
	}
	
	
	/// <summary>
	/// 加钻石或者金币事件
	/// </summary>
	/// <param name="btn"></param>
	public void AddGold_DiaMondEvent(GameObject btn)
	{
        // The receiver mask of the UI camera is changed before the store window is opened under
        // WindownAnchor; the same is done for the other store, stamina and VIP buttons.
        camera.GetComponent<UICamera>().eventReceiverMask = -2;
		NetWorkTool.CreateStore(StoreEnum.Gold, GameObject.Find("WindownAnchor"));
	}

	public void AddDiaMondEvent(GameObject btn)
    {
        camera.GetComponent<UICamera>().eventReceiverMask = -2;
        NetWorkTool.CreateStore(StoreEnum.Diamond,GameObject.Find("WindownAnchor"));
	}

	public void AddPowerEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        camera.GetComponent<UICamera>().eventReceiverMask = -2;
        NetWorkTool.ShopPower();
	}

	private void VIPEvent(GameObject btn)
	{
        camera.GetComponent<UICamera>().eventReceiverMask = -2;
        StaticInfo.UIMusicSource.PlayEffect(49);

        // The VIP prefab is loaded only on the first click and kept in VIPWindown; later clicks
        // just reactivate it. In both cases the window is opened through windowncontrol, in the
        // load callback on the first click.
        if (VIPWindown == null)
		{
            NetWorkTool.LoadPrefab("VIPPrefab", GameObject.Find("WindownAnchor"), (GameObject go) =>
            {
                VIPWindown = go;
                windowncontrol.openSubWindown("vip", camera);
            });
		}
		else
		{
            VIPWindown.SetActive(true);
			windowncontrol.openSubWindown("vip",camera);
		}
        
	}
	
	/// <summary>
	/// 设置UI战斗评价界面
	/// </summary>
	/// <param name="score">评价字符串</param>
	public void performanceScoreSetting(string score)
	{
        // The list is built only when it is empty, from the five score objects, calling InitBtnObj
        // first when the first one is still unset.
        if (listScore.Count <= 0)
        {
            listScore = new List<UISprite>();
            if(PerformanceScore1 == null)
            {
                InitBtnObj();
            }
            listScore.Add(PerformanceScore1.GetComponent<UISprite>());
            listScore.Add(PerformanceScore2.GetComponent<UISprite>());
            listScore.Add(PerformanceScore3.GetComponent<UISprite>());
            listScore.Add(PerformanceScore4.GetComponent<UISprite>());
            listScore.Add(PerformanceScore5.GetComponent<UISprite>());
        }
        for (int i = 0; i < listScore.Count; i++)
        {
            if (i < score.Length)
            {
                listScore[i].gameObject.SetActive(true);
                listScore[i].spriteName = "Performance" + score[score.Length-1-i];
            }
            else
            {
                listScore[i].gameObject.SetActive(false);
            }
        }
        listScore[0].transform.parent.transform.localPosition = new Vector3(-10 * (listScore.Count - score.Length), 0, 0);
        
    }

    /// <summary>
    /// 设置UI vip等级
    /// </summary>
    /// <param name="vipLevel">vip等级</param>
    public void vipLevelSetting(string vipLevel)
    {
        switch (vipLevel.Length)
        {
            case 1:
                {
                    VIPLevel1.GetComponent<UISprite>().spriteName = vipLevel[0].ToString();
                    VIPLevel2.SetActive(false);
                }
                ; break;
            case 2:
                {
                    VIPLevel2.SetActive(true);
                    VIPLevel1.GetComponent<UISprite>().spriteName = vipLevel[0].ToString();
                    VIPLevel2.GetComponent<UISprite>().spriteName = vipLevel[1].ToString();
                }
                ; break;
            default:
                {
                }
                ;break;
        }
    }

    /// <summary>
    /// 设置UI玩家头像
    /// </summary>
    /// <param name="IconName">玩家头像序号</param>
    public void userIconSetting(string IconName)
    {
        UserIcon.GetComponent<UISprite>().spriteName = IconName;
    }
    /// <summary>
    /// 设置UI玩家名字
    /// </summary>
    /// <param name="userName">玩家名字</param>
    public void userNameSetting(string userName)
    {
        UserName.GetComponent<UILabel>().text = userName;
    }
    /// <summary>
    /// 设置UI玩家金币
    /// </summary>
    /// <param name="gold">玩家金币</param>
    private void userGoldSetting(string gold)
    {
        if (gold.Length > 5)
        {
            GoldLabel.GetComponent<UILabel>().text =
                gold.ToString().Substring(0, gold.ToString().Length - 4) + "万";
        }
        else
        {
            GoldLabel.GetComponent<UILabel>().text = gold;
        }
    }
    /// <summary>
    /// 设置UI玩家钻石
    /// </summary>
    /// <param name="diamond">玩家钻石</param>
    private void userDiamondSetting(string diamond)
    {
        if (diamond.Length > 5)
        {
            DiamondLabel.GetComponent<UILabel>().text =
                diamond.ToString().Substring(0, diamond.ToString().Length - 4) + "万";
        }
        else
        {
            DiamondLabel.GetComponent<UILabel>().text = diamond;
        }
    }

    public void OptionBtnEvent(GameObject btn)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);

		MainLineTaskBase.Create("MainTaskScene");
    }

    /// <summary>
    /// Applies one stamina step after 0.1 seconds when the remaining amount still covers a step;
    /// otherwise it ends the run by clearing the change flag and the animation flag.
    /// </summary>
    IEnumerator strength(int num, int change, int variable)//体力变化
    {
        Debug.Log("Topmessage体力变化");
        if (!Animationstrength_ON)
        {
            Animationstrength_ON = true;
            variableAnimation_1(PowerLabel);
        }
        // The check uses the num passed in, which Update lowered right after starting the previous
        // step, so the run ends on the first frame where fewer than one step remains.
        if (num - variable >= 0)
        {
            if (change == 1)
            {
                yield return new WaitForSeconds(0.1f);
                StaticInfo.Setting.pn.strength = StaticInfo.Setting.pn.strength + variable;
                PowerLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength.ToString() + "/" + StaticInfo.Setting.pn.maxStrength.ToString();
            }
            else if (change == 0)
            {
                yield return new WaitForSeconds(0.1f);
                StaticInfo.Setting.pn.strength = StaticInfo.Setting.pn.strength - variable;
                if (PowerLabel != null)
                {
                    PowerLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength.ToString() + "/" + StaticInfo.Setting.pn.maxStrength.ToString();
                }

            }
        }
        else
        {
            ischangeData_strength = false;
            Animationstrength_ON = false;
        }
    }

    /// <summary>
    /// Works like the stamina step but keeps the 万 formatting; in the subtract branch a result at
    /// or below zero that reaches the short branch is stored and shown as 0.
    /// </summary>
    IEnumerator gold(int num, int change, int variable)//金币变化
    {
        if (!Animationgold_ON)
        {
            Animationgold_ON = true;
            variableAnimation_1(GoldLabel);
        }

        if (num - variable >= 0)
        {
            if (change == 1)
            {
                num = num - variable;
                yield return new WaitForSeconds(0.1f);
                StaticInfo.Setting.pn.gold = StaticInfo.Setting.pn.gold + variable;
                if (StaticInfo.Setting.pn.gold.ToString().Length > 4)
                {
                    GoldLabel.GetComponent<UILabel>().text =
                        StaticInfo.Setting.pn.gold.ToString().Substring(0, StaticInfo.Setting.pn.gold.ToString().Length - 4) + "万";
                }
                else
                {
                    GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                }
            }
            else if (change == 0)
            {
                num = num - variable;
                yield return new WaitForSeconds(0.1f);
                StaticInfo.Setting.pn.gold = StaticInfo.Setting.pn.gold - variable;
                Debug.Log("StaticInfo.Setting.pn.gold============1>" + StaticInfo.Setting.pn.gold);
                if (StaticInfo.Setting.pn.gold.ToString().Length > 4)
                {
                    GoldLabel.GetComponent<UILabel>().text =
                        StaticInfo.Setting.pn.gold.ToString().Substring(0, StaticInfo.Setting.pn.gold.ToString().Length - 4) + "万";
                    Debug.Log("StaticInfo.Setting.pn.gold============2>" + StaticInfo.Setting.pn.gold);
                }
                else
                {
                    if (StaticInfo.Setting.pn.gold <= 0)
                    {
                        StaticInfo.Setting.pn.gold = 0;
                    }
                    GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                    Debug.Log("StaticInfo.Setting.pn.gold============2>" + StaticInfo.Setting.pn.gold);
                }
            }
        }
        else
        {
            ischangeData_gold = false;
            Animationgold_ON = false;
        }
    }

    /// <summary>
    /// Unlike gold, the subtract branch changes the profile and label before waiting 0.1 seconds,
    /// so a decrease shows at once while an increase shows after the delay.
    /// </summary>
    IEnumerator diamond(int num, int change, int variable)//钻石变化
    {
        if (!Animationdiamond_ON)
        {
            Animationdiamond_ON = true;
            variableAnimation_1(DiamondLabel);
        }

        if (num - variable >= 0)
        {
            if (change == 1)
            {
                num = num - variable;
                yield return new WaitForSeconds(0.1f);
                StaticInfo.Setting.pn.diamond = StaticInfo.Setting.pn.diamond + variable;
                if (StaticInfo.Setting.pn.diamond.ToString().Length > 4)
                {
                    DiamondLabel.GetComponent<UILabel>().text =
                        StaticInfo.Setting.pn.diamond.ToString().Substring(0, StaticInfo.Setting.pn.diamond.ToString().Length - 4) + "万";
                }
                else
                {
                    DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                }
            }
            else if (change == 0)
            {
                num = num - variable;
                StaticInfo.Setting.pn.diamond = StaticInfo.Setting.pn.diamond - variable;

                if (StaticInfo.Setting.pn.diamond.ToString().Length > 4)
                {
                    DiamondLabel.GetComponent<UILabel>().text =StaticInfo.Setting.pn.diamond.ToString().
                        Substring(0, StaticInfo.Setting.pn.diamond.ToString().Length - 4) + "万";
                    Debug.Log("StaticInfo.Setting.pn.diamond===" + StaticInfo.Setting.pn.diamond);
                }
                else
                {
                    if (StaticInfo.Setting.pn.diamond <= 0)
                    {
                        StaticInfo.Setting.pn.diamond = 0;
                    }
                    DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                }
                yield return new WaitForSeconds(0.1f);
            }
        }
        else
        {
            ischangeData_diamond = false;
            Animationdiamond_ON = false;
        }
    }

    /// <summary>
    /// 头顶信息UI动态变化1
    /// </summary>
    /// <param name="g"></param>
    private void variableAnimation_1(GameObject g)
    {
        if (g == null)
        {
            return;
        }
        if (g.name.Equals("PowerLabel"))
        {
            strengthObj = g;
            // The handler is added each time this runs and removes itself when the tween finishes,
            // so each call produces one scale-up and one scale-down.
            EventDelegate.Add(strengthObj.GetComponent<TweenScale>().onFinished, variableAnimation_strength);
            strengthObj.GetComponent<TweenScale>().duration = 0.2f;
            strengthObj.GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
            strengthObj.GetComponent<TweenScale>().to = new Vector3(1.1f, 1.1f, 1.1f);
            strengthObj.GetComponent<TweenScale>().PlayForward();
        }
        
        if (g.name.Equals("PowerLabel") == false)
        {
            variableLabelObj = g;
            EventDelegate.Add(variableLabelObj.GetComponent<TweenScale>().onFinished, variableAnimation_2);
            variableLabelObj.GetComponent<TweenScale>().duration = 0.2f;
            variableLabelObj.GetComponent<TweenScale>().from = new Vector3(1, 1, 1);
            variableLabelObj.GetComponent<TweenScale>().to = new Vector3(1.1f, 1.1f, 1.1f);
            variableLabelObj.GetComponent<TweenScale>().PlayForward();
        }

    }
    /// <summary>
    /// 头顶信息UI动态变化2
    /// </summary>
    private void variableAnimation_2()
    {
        // The handler is removed first so that the second tween, from 1.1 back to 1, does not call
        // this method again when it finishes.
        EventDelegate.Remove(variableLabelObj.GetComponent<TweenScale>().onFinished, variableAnimation_2);
        variableLabelObj.GetComponent<TweenScale>().from = variableLabelObj.GetComponent<TweenScale>().to;
        variableLabelObj.GetComponent<TweenScale>().to = new Vector3(1, 1, 1);
        variableLabelObj.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// 体力增加的动画
    /// </summary>
    private void variableAnimation_strength()
    {
        EventDelegate.Remove(strengthObj.GetComponent<TweenScale>().onFinished, variableAnimation_strength);
        strengthObj.GetComponent<TweenScale>().from = strengthObj.GetComponent<TweenScale>().to;
        strengthObj.GetComponent<TweenScale>().to = new Vector3(1, 1, 1);
        strengthObj.GetComponent<TweenScale>().PlayForward();
    }

	/// <summary>
	/// 倒计时增加体力
	/// </summary>
	IEnumerator playerHP_Recover()
	{
        while(isOpen)
        { 
		    yield return new WaitForSeconds (1f);
			showTime_minute = RecoverTime/60;
			showTime_second = RecoverTime%60;
			if (RecoverTime > 0)
			{
				RecoverTime -- ;
			}
			else
			{
				Debug.Log("请求体力！！！！！！！！！！！！！");
				GetPower(StaticInfo.Setting.Uid);
			}
		} 
	}

    /// <summary>
    /// Result handler for requests started through TheNet, such as the login retry in getUserMsg: a
    /// success goes to ConnectedSuccess with the data, and any other state goes to
    /// ConnectedFailure.
    /// </summary>
    void CallBack(short cmd, NetState code, object data)//网络请求数据返回函数（所有网络连接操作需要写data应用，两种返回根据NetState）
    {
        if (code == NetState.ConnectionSuccess)
        {
            ConnectedSuccess(cmd, data);
        }
        else
        {
            ConnectedFailure(cmd, code);
        }
    }

    /// <summary>
    /// Repeats the socket handling in Process, except that isOpen is set true after every stamina
    /// reply, whatever the stamina level.
    /// </summary>
    void ConnectedSuccess(short cmd, object data)
    {
        switch (cmd)
        {
            case CmdGetPower:
                Debug.Log("获取体力");
                NET_GETPOWER _net_GETPOWER = (NET_GETPOWER)data;

                if (!ischangeData_strength)
                {
                    StaticInfo.Setting.pn.strength = _net_GETPOWER.strength;
                }
                StaticInfo.Setting.pn.maxStrength = _net_GETPOWER.maxStrength;

                TimeSpan time = _net_GETPOWER.localNextTime - _net_GETPOWER.localCurTime;
                RecoverTime = (int)time.TotalSeconds;

                try
                {
                    PowerLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength.ToString() + "/" +
                                                              StaticInfo.Setting.pn.maxStrength.ToString();
                }
                    catch
                    {
                        
                }
                isOpen = true;
                break;
            case CmdLogin:
                NET_LOGIN _net_login = (NET_LOGIN)data;
                Debug.LogError("hahhaahahah===>");

                StaticInfo.Setting.pn.strength = _net_login.user.strength;
                Debug.LogError("玩家当前体力：" + _net_login.user.strength + "   玩家体力最大值" +
                               _net_login.user.maxStrength);
                StaticInfo.Setting.pn.extraStrength = _net_login.user.extraStrength;
                StaticInfo.Setting.pn.maxStrength = _net_login.user.maxStrength;
                FileOperation.SaveProfile();

                try
                {
                    if (StaticInfo.Setting.pn.gold.ToString().Length > 4)
                    {
                        GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString().
                            Substring(0, StaticInfo.Setting.pn.gold.ToString().Length - 4) + "万";
                    }
                    else
                    {
                        GoldLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.gold.ToString();
                    }
                    if (StaticInfo.Setting.pn.diamond.ToString().Length > 4)
                    {
                        DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString().
                            Substring(0, StaticInfo.Setting.pn.diamond.ToString().Length - 4) + "万";
                    }
                    else
                    {
                        DiamondLabel.GetComponent<UILabel>().text = StaticInfo.Setting.pn.diamond.ToString();
                    }
                }
                catch
                {
                }
                if (NetWorkQueue.IsDone())
                {
                    NetworkMono.CloseWait();
                }
                break;
        }
    }

    /// <summary>
    /// Shows the failure frame with a retry callback that matches the command: stamina sends
    /// GetPower again, and login restarts the whole login request.
    /// </summary>
    void ConnectedFailure(short cmd, NetState code)
    {
        switch (cmd)
        {
            case CmdGetPower:
                NetworkMonoTip.ShowFrame(code, getPower);
                break;
            case CmdLogin:
                NetworkMonoTip.ShowFrame(code, getUserMsg);
                break;
        }
    }

    void getPower()
    {
        Debug.Log("获取体谅");
        this.GetPower(StaticInfo.Setting.Uid);
    }

    void getUserMsg()
    {
        Debug.Log("获取信息");
        // The waiting overlay is started here and closed by the login success handler once the
        // network queue is done.
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).Login(StaticInfo.Setting.AccountNumber);
    }
    
    /// <summary>
    /// Returns the five stamina-area objects for the guide to highlight, and raises the depth of
    /// the TopMessage panel to i so that they draw above other panels.
    /// </summary>
    public GameObject[] Powerguidance(int i)
    {
        //显示图标
        GameObject[] NewArray = { PowerIcon, AddPower, PowerLabel, PowerTimeLabel, SplitLinePower };
        
        //提高深度
        GameObject.Find("TopMessage").GetComponent<UIPanel>().depth = i;
			  
		return NewArray;
    }

    /// <summary>
    /// 获取体力,仅发送请求
    /// </summary>
    /// <returns>The power.</returns>
    /// <param name="uid">Uid.</param>
    public bool GetPower(string uid)
    {
        NET_GETPOWER _net_GETPOWER = new NET_GETPOWER();
        _net_GETPOWER.uid = uid;

        CSocketNetwork.sharedNetwork.Send(CmdGetPower, _net_GETPOWER);
        return true;
    }
}
