/*
 * Runs the login screens and connects them to the shared network layer. LoginTempWindow sets up
 * the network, then registers a user when its play button is clicked. LoginToRegdit asks for a new
 * account id, fills the inputs from the reply and then adds that user. LoginUnisdk runs the
 * SDK-based login screen: the agreement window, the server picker, product registration and login
 * telemetry. Every Netinit calls NetworkMono.InitNetworkMono before parenting the wait and tip
 * anchors, so the network layer has a callback and UI parents before any request. Shared settings
 * live in StaticInfo.Setting, which FileOperation.LoadProfile fills and SaveProfile persists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Simple login window: one button starts user registration through loginnet.
/// </summary>
public class LoginTempWindow : MonoBehaviour
{
    public LoginNETTemp loginnet;
    public GameObject playButton;

    public GameObject UIWaittingPrefabPoint;
    public GameObject TipsPoint;

    /// <summary>
    /// Netinit runs before loginnet.noticeNet, so the global callback and wait/tip parents exist
    /// before the first request goes out.
    /// </summary>
    void Start()
    {
        Netinit();
        // The handler is added with +=, so each Start adds one more subscription to the same
        // button.
        UIEventListener.Get(playButton).onClick += userLogin;
		loginnet.noticeNet();
        //直接可以设置用户账号
        FileOperation.LoadProfile();
		

    }
	
	void Update()
	{	//按一次执行ESC操作，监听返回键按下执行事件
		// GetKeyDown is true only on the frame the key goes down, so one Escape press calls
		// NetworkMono.Quit once. The check applies only when running on Android.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			NetworkMono.Quit();
		}
	}

    void userLogin(GameObject g)
    {
        loginnet.registerUser();
    }
    
    #region 初始化网络
    /// <summary>
    /// Registers CallBackGrobal.GlobalCallBack with NetworkMono, then parents the wait prefab
    /// anchor under the UI loading layer and the tips anchor under the network object.
    /// </summary>
    public void Netinit()
    {
        NetworkMono.InitNetworkMono(CallBackGrobal.GlobalCallBack);
        NetworkMono.ParentPoint(UIWaittingPrefabPoint, NetworkMono.UILoading); //挂在ui层
        NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);//挂在系统层上

    }
    #endregion

}

/// <summary>
/// Requests a generated account, shows it in the login inputs, then registers that account to get a
/// uid, all in a chain of callbacks.
/// </summary>
public class LoginToRegdit : MonoBehaviour
{
    public GameObject from;
    public GameObject to;
     
    /// <summary>
    /// Together with toPosition, these are the end positions DoSmoothMove snaps the two windows to,
    /// swapped.
    /// </summary>
    private Vector3 fromtPosition = Vector3.zero;//登陆窗口位置
    private Vector3 toPosition = Vector3.zero;//注册窗口位置
    /// <summary>
    /// Step size per DoSmoothMove call. With smoothtime 1.5, the move finishes after about 75 steps
    /// (1.5 / 0.02).
    /// </summary>
    private float fixedtime = 0.02f; //每次增加的时间
    private float usetime = 0f;//使用的时间
    private float smoothtime = 1.5f;//两头之间的距离
    private Vector3 speed = Vector3.zero; //平均速度
    private Vector3 distince;
    public GameObject InputUser;
    public GameObject InputUserPasswork;

    public GameObject Root;//窗口组
    //平滑移动窗口
    public void SmoothMove()
    {
        NetworkMono.StartWait();
        TheNet.CreateTheNet(this.CallBack).RegistID();
    }

    /// <summary>
    /// Handles replies for both requests in the chain. A successful CMD_REGISTID stores the account
    /// and password and then sends AddUser. A successful command 10 stores the uid and closes the
    /// wait.
    /// </summary>
    private void CallBack(short cmd, NetState code, object data)
    {
         
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_REGISTID:
                    {
                        NET_REGISTID res = (NET_REGISTID)data;
                        Debug.Log(res.data.userId);
                        // The account and password go into StaticInfo.Setting first, so the input
                        // fields and the AddUser request both read the same stored values.
                        StaticInfo.Setting.AccountNumber = res.data.userId.ToString();
                        StaticInfo.Setting.PasswordNumber = res.data.pwd;
                        InputUser.GetComponent<UIInput>().value = StaticInfo.Setting.AccountNumber;
                        // Switches the password input away from the masked password type, so the
                        // generated password is shown as readable text.
                        InputUserPasswork.GetComponent<UIInput>().inputType = UIInput.InputType.AutoCorrect;
                        InputUserPasswork.GetComponent<UIInput>().value = StaticInfo.Setting.PasswordNumber;
                        // Passes this same CallBack, so the AddUser reply comes back into this
                        // switch under command 10.
                        TheNet.CreateTheNet(this.CallBack).AddUser(StaticInfo.Setting.AccountNumber);
                    }
                    break;
                case 10:
                    {
                        NET_ADDUSER res = (NET_ADDUSER)data;
                        StaticInfo.Setting.Uid = res.user.uid;
                        NetworkMono.CloseWait();
                    }
                    
                    break;
                // Other successful commands are ignored and leave the wait indicator open.
                default:
                    break;
            }
        }
        else
        {
            // Any non-success state closes the wait, so the screen is not left blocked whichever
            // request failed.
            NetworkMono.CloseWait();
        }
    }

    /// <summary>
    /// Each call adds fixedtime to usetime and moves the two windows in opposite directions by
    /// speed * fixedtime. Once usetime reaches smoothtime, it stops the repeated invoke, snaps both
    /// windows to their swapped positions, resets the timer and re-enables input.
    /// </summary>
    void DoSmoothMove()
    {
        if (usetime < smoothtime)
        {
            usetime += fixedtime;
            from.transform.position += (speed) * fixedtime;
            to.transform.position -= (speed) * fixedtime;
        }
        else
        {
            // CancelInvoke by method name stops further repeated calls to this method.
            CancelInvoke("DoSmoothMove");
            // Snapping to the exact targets removes drift built up from summing many small float
            // steps.
            from.transform.position = toPosition;
            to.transform.position = fromtPosition;
            usetime = 0;
            BoxColliersManager(true);
        }
       
    }

    /// <summary>
    /// Turns every BoxCollider found under Root on or off, which enables or blocks clicks on the
    /// whole window group. Without the includeInactive flag, GetComponentsInChildren skips inactive
    /// children.
    /// </summary>
    void BoxColliersManager(bool isEnabled)
    {
        BoxCollider[] Arraybox=Root.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider b in Arraybox)
        {
            b.enabled = isEnabled;
        }
    }
    
    
}

/// <summary>
/// Main SDK login screen: agreement handling, the login button, server selection, connecting to the
/// game server, and device log messages sent when the screen is reached.
/// </summary>
public class LoginUnisdk : MonoBehaviour
{
    public GameObject UseragreementButton;
    public GameObject UserChangeButton;
    public GameObject AgreementWindow;
    public GameObject Button_Accept;
    public GameObject Button_NotAccept;
    public GameObject AgreementBG;
    public GameObject ClickLogin;
    public ZenvalorMSNet zenvalorMsnet;
    public GameObject PlayerGameWindow;
    public GameObject ServerScrollview;

    public GameObject ServerMessage;
    public GameObject showSelectBG;
    public GameObject ChoseServer;
    public GameObject ServerSidLeabel;
    public GameObject PlayerGameButton;

    /// <summary>
    /// Set in Start when the SDK reports a logout. The next login click clears it and reconnects
    /// instead of running a fresh SDK login.
    /// </summary>
    public bool isOpengLoginout;
    /// <summary>
    /// Static device info, created in Start and read later by the sendMessageWindowLog coroutine.
    /// </summary>
    public static DeviceLog dl;
    public GameObject UIWaittingPrefabPoint;
    public GameObject TipsPoint;
    /// <summary>
    /// When true, a login click also asks the persistent SDK callback object to re-validate the
    /// login.
    /// </summary>
    public static bool isvalidation;
    /// <summary>
    /// lastInterval starts at 0, so login clicks during the first intervalTime seconds after
    /// startup are ignored as well.
    /// </summary>
    public double lastInterval = 0;
    public float intervalTime = 2f;//间隔时间
    public static string NetWor_P1 = null;
    public bool isCheckLogin = false;
    /// <summary>
    /// Set from outside this class. Update polls it, clears it and sends one enter-window log.
    /// </summary>
    public static bool isSendLogMessageEnter;

    
    // Use this for initialization
    void Awake()
    {
        // Initialises the SDK in Awake, so it is ready before this or any other Start calls into
        // it.
        BrivoRix.Unity3d.SdkU3d.init();
    }
    //预设特效名称

    public const string BACKGROUDEFFECT = "E_UI2_DL_01";
    public const string LOGOEFFECT = "E_UI2_DL_03";
    public const string PLAYERBUTTONEFFECT = "E_UI2_DL_02";
    public const string PLAYGAMEEF = "E_UI2_36";
    
    /// <summary>
    /// Releases the effect prefabs named by the first three constants when the screen is destroyed.
    /// </summary>
    void OnDestroy()
    {
        // player goEF
        UIPrefabManager.share.DestoryPrefab(BACKGROUDEFFECT);
        UIPrefabManager.share.DestoryPrefab(LOGOEFFECT);
        UIPrefabManager.share.DestoryPrefab(PLAYERBUTTONEFFECT);
        
    }


    void Start()
    {
        getBitmapFont();

        dl = DeviceLog.CreateFactory();

        // LoadEffect loads asynchronously. The lambda creates and parents the instance only once
        // loading finishes. If no object named MainCamera exists, Find returns null and .transform
        // throws.
        UIPrefabManager.share.LoadEffect(BACKGROUDEFFECT, (object sender, System.EventArgs e) =>
        {
            GameObject prefab_obj = UIPrefabManager.share.Create(BACKGROUDEFFECT);
            prefab_obj.transform.parent = GameObject.Find("MainCamera").transform;
            prefab_obj.transform.localPosition = Vector3.zero;
            prefab_obj.transform.localScale = new Vector3(300f, 300f, 300f);
        });

        UIPrefabManager.share.LoadEffect(LOGOEFFECT, (object sender, System.EventArgs e) =>
        {
            GameObject prefab_obj = UIPrefabManager.share.Create(LOGOEFFECT);
            prefab_obj.transform.parent = GameObject.Find("BackgroudCamera/logoAnchor").transform;
            prefab_obj.transform.localPosition = Vector3.zero;
            prefab_obj.transform.localScale = new Vector3(165.7991f,114.3285f,160.9539f);
        });

        // Each product is registered only if it is not already known, so reloading this screen
        // does not register it twice.
        if (!BrivoRix.Unity3d.NtOrderInfo.hasProduct("cm.gz.wscs.Diamond60"))
        {
            BrivoRix.Unity3d.NtOrderInfo.regProduct("cm.gz.wscs.Diamond60", "购买60钻石", 6, 10);
        }

        if (!BrivoRix.Unity3d.NtOrderInfo.hasProduct("cm.gz.wscs.Diamond515"))
        {
            BrivoRix.Unity3d.NtOrderInfo.regProduct("cm.gz.wscs.Diamond515", "购买515钻石", 50, 10);
        }

        if (!BrivoRix.Unity3d.NtOrderInfo.hasProduct("cm.gz.wscs.Diamond1050"))
        {
            BrivoRix.Unity3d.NtOrderInfo.regProduct("cm.gz.wscs.Diamond1050", "购买1050钻石", 100, 10);
        }

        if (!BrivoRix.Unity3d.NtOrderInfo.hasProduct("cm.gz.wscs.Diamond5400"))
        {
            BrivoRix.Unity3d.NtOrderInfo.regProduct("cm.gz.wscs.Diamond5400", "购买5400钻石", 500, 10);
        }

        if (!BrivoRix.Unity3d.NtOrderInfo.hasProduct("cm.gz.wscs.Diamond11000"))
        {
            BrivoRix.Unity3d.NtOrderInfo.regProduct("cm.gz.wscs.Diamond11000", "购买11000钻石", 1000, 10);
        }

        Debug.Log(gameObject.name);
        //给SDK回调类设置 loginUniSdk
        GameObject.Find("PersistentObject").GetComponent<BrivoRix.Unity3d.SdkU3dCallbackMessage>().loginUnisdk = GetComponent<LoginUnisdk>();
        Netinit();
        FileOperation.LoadProfile();
        if (!StaticInfo.Setting.isAgreement)
        {
            AgreementWindow.SetActive(true);
        }
        // The cast avoids integer division, which would give 1 for 1920/1080. The float ratio
        // there is 1.78, which is above 1.54, so the agreement button moves. At 1024/768 (1.33) it
        // keeps its offsets.
        if ((float)Screen.width / Screen.height > 1.54f)
        {
             UseragreementButton.GetComponent<UIAnchor>().relativeOffset.x = -0.14f;
             UseragreementButton.GetComponent<UIAnchor>().relativeOffset.y = -0.08f;
        }
        if (BrivoRix.Unity3d.SdkU3dCallbackMessage.isLoginout)
        {
            isOpengLoginout = true;
            GameObject.Find("PersistentObject").GetComponent<BrivoRix.Unity3d.SdkU3dCallbackMessage>().loginoutconnect();
        }
        Init_ButtonEvent();

		zenvalorMsnet.noticeNet();

        UnityEngine.Debug.LogError("调用协同-start-");
        // Starts the coroutine by its name string, so renaming the method would silently stop the
        // log.
        StartCoroutine("sendMessageWindowLog");
        UnityEngine.Debug.LogError("调用协同-end-");
    }
    /// <summary>
    /// Start time of the load, passed to sendEnterLoginWindow when Update sees
    /// isSendLogMessageEnter.
    /// </summary>
    public static System.DateTime loadtiem;//load操作时间
    /// <summary>
    /// Only logs whether the login label has a dynamic font and, if so, its name.
    /// </summary>
    void getBitmapFont()
    {
        Debug.Log(Time.realtimeSinceStartup);

        Font font = ClickLogin.transform.FindChild("Label").GetComponent<UILabel>().trueTypeFont;
        if (font != null)
        {
            Debug.Log("font name>>" + font.name);
        }
        else
        {
            Debug.Log("font is null>>");
        }
    }
    /// <summary>
    /// Waits 0.1 s, fills a LoginMode from the device info, then records it as JSON under the
    /// "loginUI" tag. It also keeps the network type in NetWor_P1.
    /// </summary>
    IEnumerator sendMessageWindowLog()
    {
        Debug.LogError("发送进入登录界面-start-");
        yield return new WaitForSeconds(0.1f);
        LoginMode loginmode = new LoginMode();
        loginmode.device_model = dl.device_model;
        loginmode.os_name = dl.os_name;
        loginmode.os_ver = dl.os_ver;
        loginmode.mac_addr = dl.mac_addr;
        loginmode.udid = dl.udid;
        loginmode.app_channel = dl.app_channel.ToString();
        loginmode.app_ver = dl.app_ver;
        loginmode.network = dl.network;
        NetWor_P1 = loginmode.network;

        // Converts the 1970 epoch to local time and subtracts it from local Now, which gives
        // seconds since the epoch. The result is cast to int.
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        System.DateTime endTime = System.DateTime.Now;
        loginmode.reach_login_time = (int)(endTime - startTime).TotalSeconds;

        string message = JsonMapper.ToJson(loginmode);
        P1LogMessage.LoginLog_share.RecordLOG(message,"loginUI");
        yield return new WaitForSeconds(0.1f);
        Debug.LogError("发送进入登录界面-end-");
    }

    /// <summary>
    /// Builds the same device fields as the coroutine, using a fresh local DeviceLog that hides the
    /// static one. It adds the account and the load duration, then records them under "load".
    /// </summary>
    public void sendEnterLoginWindow(System.DateTime loadStartTime)
    {
        Debug.LogError("进入界面验证-start-");
        DeviceLog dl = DeviceLog.CreateFactory();
        EnterwindowMode enterwindowmode = new EnterwindowMode();
        enterwindowmode.device_model = dl.device_model;
        enterwindowmode.os_name = dl.os_name;
        enterwindowmode.os_ver = dl.os_ver;
        enterwindowmode.mac_addr = dl.mac_addr;
        enterwindowmode.udid = dl.udid;
        enterwindowmode.app_channel = dl.app_channel.ToString();
        enterwindowmode.app_ver = dl.app_ver;
        enterwindowmode.network = dl.network;

        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        System.DateTime endTime = System.DateTime.Now;
        enterwindowmode.reach_login_time = (int)(endTime - startTime).TotalSeconds;
        enterwindowmode.account_id = StaticInfo.Setting.AccountNumber;
        // Whole seconds between the load start and now. For example, a load that began 12.7 s ago
        // gives 12.
        enterwindowmode.load_time_long = (int)(endTime - loadStartTime).TotalSeconds;
        string message = JsonMapper.ToJson(enterwindowmode);
        P1LogMessage.LoginLog_share.RecordLOG(message,"load");
        Debug.LogError("进入界面验证-end-");
    }

    #region 初始化事件应函数
    void Init_ButtonEvent()
    {
        UIEventListener.Get(UseragreementButton).onClick += ShowAgreement;
        UIEventListener.Get(Button_Accept).onClick += AcceptButton;
        UIEventListener.Get(Button_NotAccept).onClick += NotAcceptButton;
        UIEventListener.Get(ClickLogin).onClick += ClickLoginButton;
        UIEventListener.Get(UserChangeButton).onClick += UserButton;
        UIEventListener.Get(PlayerGameButton).onClick += PlayerGameButtonEven;
        UIEventListener.Get(ChoseServer).onClick += ChoseServerBotton;
        UIEventListener.Get(AgreementBG).onClick += AgreementBGBotton;
        UIEventListener.Get(ServerScrollview).onClick += ServerScrollviewButton;
    }
    /// <summary>
    /// If the agreement has not been accepted, the window shows with its accept and decline
    /// buttons. Once accepted, those buttons are hidden, so the text can be read without choosing
    /// again.
    /// </summary>
    void ShowAgreement(GameObject g)
    {
        Debug.Log("显示用户协议");
        if (!StaticInfo.Setting.isAgreement)
        {
            
            AgreementWindow.SetActive(true);
        }
        else
        {
            Button_Accept.SetActive(false);
            Button_NotAccept.SetActive(false);
            AgreementWindow.SetActive(true);

        }
    }
    /// <summary>
    /// Marks the agreement as accepted and saves the profile, so Start does not open the window
    /// again on the next launch.
    /// </summary>
    void AcceptButton(GameObject g)
    {
        AgreementWindow.SetActive(false);
        StaticInfo.Setting.isAgreement = true;
        FileOperation.SaveProfile();
    }
    void NotAcceptButton(GameObject g)
    {
        Application.Quit();
    }
    #endregion
    #region 初始化网络
    public void Netinit()
    {
        Debug.Log("Netinit");
        NetworkMono.InitNetworkMono(CallBackGrobal.GlobalCallBack);
        NetworkMono.ParentPoint(UIWaittingPrefabPoint, NetworkMono.UILoading); //挂在ui层
        NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);//挂在系统层上

    }
    #endregion


    private static System.EventHandler GetLoginValidation;//请求登陆验证
    private static System.EventHandler GetLoginout;//请求退出
    private static System.EventHandler GetPayment;//请求付费支付

    /// <summary>
    /// loadStartTime is set before the throttle, so even ignored clicks reset it. Clicks less than
    /// intervalTime apart are dropped. For example, with the last accepted click at 10.0 s, a click
    /// at 11.5 s is ignored and one at 12.1 s goes through.
    /// </summary>
    void ClickLoginButton(GameObject g)
    {
        zenvalorMsnet.loadStartTime = System.DateTime.Now;
        float nowIntervalTime = Time.realtimeSinceStartup;
        if (nowIntervalTime - lastInterval < intervalTime)
        {
            return;
        }
        else
        {
            lastInterval = nowIntervalTime;
        }  
        if (!StaticInfo.Setting.isAgreement)
        {
            AgreementWindow.SetActive(true);
        }
        else
        {
#region 测试阶段版本退出和登陆只有一个账号
            // Used only on the first click after an SDK logout while the SDK still reports a
            // login. It clears the flag and asks the server manager to reconnect the stored
            // account.
            if ( isOpengLoginout&&BrivoRix.Unity3d.SdkU3d.hasLogin())
            {
                isOpengLoginout = false;
                //从新登陆
                NetworkMono.StartWait();
                ZenvalorMSNet zenvalorMSNet = FindObjectOfType(typeof(ZenvalorMSNet)) as ZenvalorMSNet;
                zenvalorMSNet.ServerManage(StaticInfo.Setting.AccountNumber);
            }
            else
#endregion
            {
                string SESSION = BrivoRix.Unity3d.SdkU3d.getPropStr("SESSION");

                // An SDK login starts whenever there is no login or no session string. The
                // validation check below still runs either way.
                if (!BrivoRix.Unity3d.SdkU3d.hasLogin() || string.IsNullOrEmpty(SESSION))
                {
                    Debug.Log("正常请求登录！！");
                    BrivoRix.Unity3d.SdkU3d.ntLogin();
                }
                
                if (isvalidation) {
                    
                    GameObject.Find("PersistentObject").GetComponent<BrivoRix.Unity3d.SdkU3dCallbackMessage>().reLoginValidation();
                }
            }
        }
        

    }
    void UserButton(GameObject g)
    {
        BrivoRix.Unity3d.SdkU3d.ntOpenManager();
    }
    /// <summary>
    /// Refuses to continue without an SDK login. Otherwise it shows the wait, gives the socket the
    /// persistent object's coroutine host when that object exists, and connects to the base
    /// address. IPAddress.Parse throws if _BaseIP is not a valid address.
    /// </summary>
    void PlayerGameButtonEven(GameObject g)
    {
        if (!BrivoRix.Unity3d.SdkU3d.hasLogin())
        {
            NetworkMono.Show("确定", "请登录帐号，您的帐号未登录！", null);
            return;
        }
        NetworkMono.StartWait();
        GameObject objGameObject = GameObject.Find("PersistentObject");
        if(objGameObject != null)
        {
            CSocketNetwork.sharedNetwork.SetCoroutine(objGameObject.GetComponent <HotfixUpdateBehaviour>());
            Debug.Log("--set----");
        }
        CSocketNetwork.sharedNetwork.Connect(System.Net.IPAddress.Parse(UriUtil._BaseIP), UriUtil._BasePort);
        
    }
    /// <summary>
    /// Opens the server list together with the play button, the server info and the selection
    /// background.
    /// </summary>
    void ChoseServerBotton(GameObject g)
    {
        PlayerGameButton.SetActive(true);
        ServerMessage.SetActive(true);
        ServerScrollview.SetActive(true);
        showSelectBG.SetActive(true);
    }
    void AgreementBGBotton(GameObject g)
    {
        AgreementWindow.SetActive(false);
    }
    /// <summary>
    /// Closes the server list and its background but keeps the server info and play button visible.
    /// </summary>
    void ServerScrollviewButton(GameObject g)
    {
        ServerScrollview.SetActive(false);
        ServerMessage.SetActive(true);
        PlayerGameButton.SetActive(true);
        showSelectBG.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            GameObject.Find("PlayerButtonAnchor").GetComponent<UIAnchor>().container = GameObject.Find("PlayerGameButton");
            UIPrefabManager.share.LoadEffect(PLAYGAMEEF, (object sender, System.EventArgs e) =>
            {
                GameObject prefab_obj = UIPrefabManager.share.Create(PLAYGAMEEF);
                prefab_obj.transform.parent = GameObject.Find("PlayerButtonAnchor").transform;
                prefab_obj.transform.localPosition = new Vector3(0f, 0f, -5f);
                prefab_obj.transform.localScale = new Vector3(300f, 300f, 300f);



            });
        }
        //进出游戏的log
        if(isSendLogMessageEnter)
        {
            isSendLogMessageEnter = false;
            sendEnterLoginWindow(loadtiem);
        }

        
    }
}
