/*
 * Drives the login screen: Start sets up the NetworkMono overlays, restores the saved profile into
 * the login window and binds each NGUI button to a handler. Handlers check the typed account and
 * password, swap windows through paired TweenScaleClose and TweenScaleOpen calls, and hand off to
 * LoginNET or to CSocketNetwork, which connects to the chosen server. Several handlers call
 * NetworkMono.StartWait. The overlay is closed by CloseLoading when a tween finishes, or by a
 * direct CloseWait. State is shared through StaticInfo.Setting and through UriUtil's base IP and
 * port, which server items write.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using HighYield;
using LitJson;

public class LoginWindown : MonoBehaviour {
	/// <summary>
	/// Suffixes appended to the account prompts in userLogin. Random.Range with int arguments
	/// excludes its upper bound, so Range(0, 4) yields an index from 0 to 3, which stays inside the
	/// array.
	/// </summary>
	private String[] tipMessageUserName = new String[]{
		"小心程序员打你呦！",
		"需要帐号通行证才能给你进游戏！",
		"系统无法伺候你进入游戏！",
		"不要调戏系统,它会不高兴的哦!",
		"服务器不给机会你进入游戏！"
	};
	/// <summary>
	/// Set to true when userLogin passes validation and sends a login; PlayerGame resets it to
	/// false.
	/// </summary>
	public bool isloginwbtn = false;
	/// <summary>
	/// Suffixes for the password prompts, indexed the same way by userLogin, editpassword and
	/// submitRegister.
	/// </summary>
	private String[] tipMessagePassword = new String[]{
		"没有密码你在盗号嘛！",
		"输下密码服务器才给你开门呦！",
		"系统无法伺候你进入游戏！",
		"不要调戏系统,它会不高兴的哦!",
		"服务器不给机会你进入游戏！"
	};	
	
	/// <summary>
	/// Sends the login, register and password-edit requests, and holds the UI camera whose event
	/// mask PlayerGame changes.
	/// </summary>
	public LoginNET loginnet;

	public GameObject BackgroudAnimation;
	public GameObject GameLogoEffect;
	public GameObject GameIcon;
	
	public GameObject loginButton;
	public GameObject retrieveButton;
	public GameObject registerButton;
	public GameObject returnButton;
	public GameObject retrieveSubmitButton;
	public GameObject retrieveReturnButton;
	public GameObject changeUserButton;
	public GameObject chooseServersButton;
	public GameObject PlayGameButton;
	public GameObject ServersReturnButton;
	public GameObject UserName;
	public GameObject changeUserName;
	public GameObject serverLabel;
	public GameObject serverIconNew;
	public GameObject serverIconHot;
	public  GameObject registerWindownReturnButton;
	public  GameObject registerWindownSubmit;
	public  GameObject registerWindowneditPassword;
	public  GameObject registerEditPwdBtnLabel;	

	public GameObject loginMainWindon;
	public GameObject loginWindon;
	public GameObject registerWindown;
	public GameObject retriveWindown;
	public GameObject serversWindon;

	public GameObject inputUserName_loginwindon;
	public GameObject inputPassword_loginwindown;
	
	public  GameObject registerUserName;
	public  GameObject registerPassword;
	public  String editpwd;

	/// <summary>
	/// Netinit parents NetworkMono.networkMonoObj under this point and the loading object under
	/// UIWaittingPrefabPoint, so both points must be assigned before Start runs.
	/// </summary>
	public  GameObject TipsPoint;
	
	public GameObject UIWaittingPrefabPoint;
	
	public GameObject UIBackgroud;

	void Awake(){

	}

	// Use this for initialization
	void Start () {

		// Netinit runs first so that NetworkMono is initialised and parented before LoginInit
		// calls NetworkMono.CloseWait.
		Netinit();
		LoginInit();

		// Handlers are attached with +=, so each extra run of this binding would add a second call
		// per click.
		UIEventListener.Get(loginButton).onClick += userLogin;
		UIEventListener.Get(retrieveButton).onClick += retrieve;
		UIEventListener.Get(registerButton).onClick += register;
		UIEventListener.Get(returnButton).onClick += retrun;
		UIEventListener.Get(retrieveSubmitButton).onClick += retrieveSubmit;
		UIEventListener.Get(retrieveReturnButton).onClick += retrieveReturn;
		UIEventListener.Get(changeUserButton).onClick += ChangeUserName;
		UIEventListener.Get(chooseServersButton).onClick += chooseServersWindown;
		UIEventListener.Get(PlayGameButton).onClick += PlayerGame;
		UIEventListener.Get(registerWindowneditPassword).onClick += editpassword;
		UIEventListener.Get(registerWindownReturnButton).onClick += returnRegister;
		UIEventListener.Get(registerWindownSubmit).onClick += submitRegister;
		UIEventListener.Get(ServersReturnButton).onClick += serversReturn;
		
		loginnet.noticeNet();                                             //通知是否有新消息

	}

	// Update is called once per frame
	void Update () {
		// Pressing A calls loginnet.ServerManage with the account number saved in
		// StaticInfo.Setting.
		if(Input.GetKeyDown(KeyCode.A))
		{
			loginnet.ServerManage(StaticInfo.Setting.AccountNumber);
		}
		if(Input.GetKeyDown(KeyCode.B))
		{
		}
		
	}
	
	void userLogin (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// Checks run in a fixed order and stop at the first failure: empty account, then empty
		// password, then an account length other than exactly 6, then a password length outside 6
		// to 8.
		if(inputUserName_loginwindon.GetComponent < UIInput > ().value == null||inputUserName_loginwindon.GetComponent < UIInput > ().value == string.Empty)
		{
			int btnindex = UnityEngine.Random.Range(0, 4);
			// The dialog callback clears the field that failed and selects it so the user can type
			// it again.
			NetworkMono.Show("确定", "请输入帐号,"+tipMessageUserName[btnindex], () => {
					inputUserName_loginwindon.GetComponent < UIInput > ().value = string.Empty;
					
					inputUserName_loginwindon.GetComponent < UIInput > ().isSelected = true;
            });
			return;
			
		}else if(inputPassword_loginwindown.GetComponent < UIInput > ().value == null||inputPassword_loginwindown.GetComponent < UIInput > ().value == string.Empty)
		{
			int btnindex = UnityEngine.Random.Range(0, 4);
			NetworkMono.Show("确定", "请输入密码,"+tipMessagePassword[btnindex], () => {
					inputPassword_loginwindown.GetComponent < UIInput > ().value = string.Empty;
					
					inputPassword_loginwindown.GetComponent < UIInput > ().isSelected = true;
            });
			return;
			
		}else if(inputUserName_loginwindon.GetComponent < UIInput > ().value.Length != 6)
		{
			int btnindex = UnityEngine.Random.Range(0, 4);
			NetworkMono.Show("确定", "帐号长度不正确,"+tipMessageUserName[btnindex], () => {
					inputUserName_loginwindon.GetComponent < UIInput > ().value = string.Empty;
					
					inputUserName_loginwindon.GetComponent < UIInput > ().isSelected = true;
            });
			return;	
			
		}else if(inputPassword_loginwindown.GetComponent < UIInput > ().value.Length < 6||inputPassword_loginwindown.GetComponent < UIInput > ().value.Length > 8){

			int btnindex = UnityEngine.Random.Range(0, 4);
			NetworkMono.Show("确定", "密码长度不正确,"+tipMessagePassword[btnindex], () => {
					inputPassword_loginwindown.GetComponent < UIInput > ().value = string.Empty;
					
					inputPassword_loginwindown.GetComponent < UIInput > ().isSelected = true;
            });
			return;
		}else
		{
			// On success the wait overlay is shown, and the account and password are stored in
			// StaticInfo.Setting for later calls before the login is sent with the typed values.
			NetworkMono.StartWait();
			NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
			isloginwbtn = true;
			StaticInfo.Setting.AccountNumber= inputUserName_loginwindon.GetComponent < UIInput > ().value;
			StaticInfo.Setting.PasswordNumber= inputPassword_loginwindown.GetComponent < UIInput > ().value;
			loginnet.sendLogin(inputUserName_loginwindon.GetComponent < UIInput > ().value,inputPassword_loginwindown.GetComponent < UIInput > ().value);
			UserName.GetComponent < UILabel > ().text = StaticInfo.Setting.AccountNumber;
			
			Debug.LogError("发送进入登录界面-start-");
			DeviceLog dvLog = DeviceLog.CreateFactory();
			LoginMode login = new LoginMode();
			login.device_model = dvLog.device_model;
			login.os_name = dvLog.os_name;
			login.os_ver = dvLog.os_ver;
			login.mac_addr = dvLog.mac_addr;
			login.udid = dvLog.udid;
			login.app_channel = dvLog.app_channel.ToString();
			login.app_ver = dvLog.app_ver;
			login.network = dvLog.network;
			// Converts the epoch to local time, so subtracting it from local DateTime.Now gives
			// seconds since the Unix epoch. In UTC+8 both sides carry the same +8 hours, which
			// cancel out.
			DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			DateTime nowTime = DateTime.Now;
			login.reach_login_time = (int)(nowTime - time).TotalSeconds;
			
			// The device and timing fields are serialised to JSON with LitJson and recorded under
			// the tag load.
			string p1Log = JsonMapper.ToJson(login);
			P1LogMessage.LoginLog_share.RecordLOG(p1Log,"load");
			Debug.LogError("发送进入登录界面-end-");
		}
	}
	
	void retrieve (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// Opens the password-retrieval window in place of the login window; no request is sent
		// here.
		TweenScaleOpen(retriveWindown);
		TweenScaleClose(loginWindon);
	}
	
	void register (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		TweenScaleClose(loginWindon);
		TweenScaleOpen(registerWindown);
		// After the swap to the register window, loginnet.registerUser starts the registration.
		loginnet.registerUser();
	}
	void retrun (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// messageInit reloads the profile and schedules the main window's delayed open. Its
		// onFinished hook, CloseLoading, ends the wait overlay started on the next line.
		messageInit();
		NetworkMono.StartWait();
		TweenScaleClose(loginWindon);
		TweenScaleOpen(loginMainWindon);
		GameIcon.SetActive(true);
		GameLogoEffect.SetActive(true);
	}
	void retrieveSubmit (GameObject Button)
	{//找回密码界面
		StaticInfo.UIMusicSource.PlayEffect(50);

		// Performs the same window swap as retrieveReturn; no retrieval request is made.
		TweenScaleClose(retriveWindown);
		TweenScaleOpen(loginWindon);
	}
	void retrieveReturn (GameObject Button)
	{//找回密码界面
		StaticInfo.UIMusicSource.PlayEffect(50);

		TweenScaleClose(retriveWindown);
		TweenScaleOpen(loginWindon);
	}
	void chooseServersWindown (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// The wait overlay started here is ended by CloseLoading, which TweenScaleOpen_server
		// hooks to a zero-length tween.
		NetworkMono.StartWait();
		TweenScaleOpen_server(serversWindon);
		TweenScaleClose(loginMainWindon);
		GameIcon.SetActive(false);
		GameLogoEffect.SetActive(false);
	}
	void ChangeUserName (GameObject Button)
	{
		NetworkMono.StartWait();
		StaticInfo.UIMusicSource.PlayEffect(50);
		// loginWindonMessageInit refills the inputs from the saved settings and closes the wait
		// overlay straight away.
		loginWindonMessageInit();
		TweenScaleClose(loginMainWindon);
		TweenScaleOpen(loginWindon);
		GameIcon.SetActive(false);
		GameLogoEffect.SetActive(false);
	}
	void PlayerGame (GameObject Button)
	{
		Debug.Log(UriUtil._BasePort);  
		Debug.Log(UriUtil._BaseIP); 
		// Clears the flag that userLogin set before the game is entered.
		if(isloginwbtn)
		{
			isloginwbtn = false;
		}
		NetworkMono.StartWait();
		StaticInfo.UIMusicSource.PlayEffect(50);
		NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
		// ~(1<<0) sets every bit except bit 0, so the UI camera sends events to all layers except
		// layer 0.
		loginnet.UIcamera.GetComponent<UICamera>().eventReceiverMask = ~(1<<0);//把屏蔽层去掉
		
		// When a PersistentObject exists, its HotfixUpdateBehaviour is passed to
		// CSocketNetwork.SetCoroutine. When the object is absent, this step is skipped and the
		// connect still runs.
		GameObject  HotfixUpdate = GameObject.Find("PersistentObject");
		if(HotfixUpdate!=null){
			CSocketNetwork.sharedNetwork.SetCoroutine(HotfixUpdate.GetComponent<HotfixUpdateBehaviour>());
			Debug.Log("--set----");
		}
		

		// Connects to the IP and port that ServerItemControl.SeverOnClick wrote into UriUtil.
		// IPAddress.Parse throws FormatException if _BaseIP is not a valid address.
		CSocketNetwork.sharedNetwork.Connect(IPAddress.Parse(UriUtil._BaseIP), UriUtil._BasePort);
	}
	
	void editpassword(GameObject Button)//编辑密码
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		// An edit takes two clicks: the first enables the password field's collider and relabels
		// the button, and the next validates the field and submits the change.
		if(!registerPassword.GetComponent < BoxCollider > ().enabled)//如果密码框不可用
		{
			registerPassword.GetComponent < BoxCollider > ().enabled = true;
			inputPassword_loginwindown.GetComponent < UIInput > ().isSelected = true;
			registerEditPwdBtnLabel.GetComponent<UILabel>().text = "保存密码";
		}else
		{
			// Uses the same rule as login: an empty password or one outside 6 to 8 characters
			// shows a prompt and returns, and the collider stays enabled.
			if(registerPassword.GetComponent < UIInput > ().value == null||registerPassword.GetComponent < UIInput > ().value == string.Empty)
			{
				int btnindex = UnityEngine.Random.Range(0, 4);
				NetworkMono.Show("确定", "请输入密码,"+tipMessagePassword[btnindex], () => {
						inputPassword_loginwindown.GetComponent < UIInput > ().value = string.Empty;
						
						inputPassword_loginwindown.GetComponent < UIInput > ().isSelected = true;
					
				});
				return;
			}else if(registerPassword.GetComponent < UIInput > ().value.Length < 6||registerPassword.GetComponent < UIInput > ().value.Length > 8){
	
				int btnindex = UnityEngine.Random.Range(0, 4);
				NetworkMono.Show("确定", "密码长度不正确,"+tipMessagePassword[btnindex], () => {
						inputPassword_loginwindown.GetComponent < UIInput > ().value = string.Empty;
						
						inputPassword_loginwindown.GetComponent < UIInput > ().isSelected = true;
	            });
				return;
			}else
			{
				// Reached only on the second click, and only with a password of 6 to 8 characters.
				loginnet.edituserpassword();

			}	
		}
	}

	void returnRegister (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		TweenScaleClose(registerWindown);
		TweenScaleOpen(loginWindon);
	}
	void submitRegister (GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Validation reads the UIInput value, while the credentials stored below come from the
		// UILabel text of the same fields.
		if(registerPassword.GetComponent < UIInput > ().value == null||registerPassword.GetComponent < UIInput > ().value == string.Empty)
		{
			int btnindex = UnityEngine.Random.Range(0, 4);
			NetworkMono.Show("确定", "请输入密码,"+tipMessagePassword[btnindex], () => {
					registerPassword.GetComponent<UILabel>().text = string.Empty;
				
			});
			return;
			
		}else if(registerPassword.GetComponent < UIInput > ().value.Length < 6||registerPassword.GetComponent < UIInput > ().value.Length > 8){

			int btnindex = UnityEngine.Random.Range(0, 4);
			NetworkMono.Show("确定", "密码长度不正确,"+tipMessagePassword[btnindex], () => {
					registerPassword.GetComponent<UILabel>().text = string.Empty;

            });
			return;
		}else
		{
			NetworkMono.StartWait();
			StaticInfo.Setting.AccountNumber=registerUserName.GetComponent<UILabel>().text;
			StaticInfo.Setting.PasswordNumber=registerPassword.GetComponent<UILabel>().text;
			UserName.GetComponent < UILabel > ().text = StaticInfo.Setting.AccountNumber;
			// Logs in with the new credentials through the same sendLogin call that userLogin
			// uses, but without setting isloginwbtn.
			loginnet.sendLogin(StaticInfo.Setting.AccountNumber,StaticInfo.Setting.PasswordNumber);
		}
	}
	void serversReturn(GameObject Button)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);
		
		TweenScaleClose(serversWindon);
		TweenScaleOpen(loginMainWindon);
		GameIcon.SetActive(true);
		GameLogoEffect.SetActive(true);
		// Finds the server item whose sid matches the saved serverSID and copies its name into
		// serverLabel. With no match the label keeps its old text, and with duplicate sids the
		// last match wins.
		for(int i = 0; i <Servercontrol.serverItem.Count;i++)
		{
			GameObject item = (GameObject)Servercontrol.serverItem[i];

			if(item.GetComponent<ServerItemControl>().sid ==StaticInfo.Setting.pn.serverSID)
			{
				Debug.Log("进入");
				
				// [FEFFB6] and [-] are NGUI colour tags that tint the server name.
				serverLabel.GetComponent < UILabel > ().text ="[FEFFB6]" +item.GetComponent<ServerItemControl>().ServerLabel.GetComponent < UILabel > ().text+"[-]";
			}

		}
	}
	public void Netinit ()
	{
		Debug.Log("Netinit");
		// Installs the global network callback before any overlay is parented, then places the
		// loading and tip objects under their anchor points.
		NetworkMono.InitNetworkMono(CallBackGrobal.GlobalCallBack);	
		NetworkMono.ParentPoint(UIWaittingPrefabPoint,NetworkMono.UILoading);
		NetworkMono.ParentPoint(TipsPoint,NetworkMono.networkMonoObj);
	}
	void  messageInit ()
	{
		FileOperation.LoadProfile();
		// A non-empty Uid means a saved account: the account is shown, and change-user and the
		// play button are enabled. Otherwise the play button is hidden and only the main window
		// opens.
		if(StaticInfo.Setting.Uid != string.Empty)//判断调出账号密码
		{

			UserName.GetComponent < UILabel > ().text ="[FEFFB6]"+StaticInfo.Setting.AccountNumber+"[-]";//界面上账号密码
			UserName.SetActive(true);
			
			changeUserName.SetActive(true);
			// Opens after a 2-second delay and ends the wait overlay through CloseLoading when the
			// tween finishes.
			TweenScaleOpen_delay(loginMainWindon);//主登录界面
			
			PlayGameButton.SetActive(true);
		}else//注册
		{
			PlayGameButton.SetActive(false);
			TweenScaleOpen_delay_aniamtiongEnd(loginMainWindon);//主登录界面
		}
	}
	void LoginInit()
	{

		// Both branches hide the icon and logo effect, show the login window and close the wait
		// overlay. They differ only in prefilling the inputs from the saved profile and in
		// deactivating the main window.
		FileOperation.LoadProfile();//加载登录记录
		if(StaticInfo.Setting.Uid != string.Empty)//判断调出账号密码
		{
			//关闭动态资源
			GameIcon.SetActive(false);
			GameLogoEffect.SetActive(false);
			//关闭loginMainWindon窗口	
			loginMainWindon.SetActive(false);
			//赋值登录界面账号密码
			inputUserName_loginwindon.GetComponent < UIInput > ().value = StaticInfo.Setting.AccountNumber;
			inputPassword_loginwindown.GetComponent < UIInput > ().value = StaticInfo.Setting.PasswordNumber;
			loginWindon.SetActive(true);
			//动画
			TweenScaleOpen(loginWindon);//主登录界面
			
			NetworkMono.CloseWait();
		}else//注册
		{
			//关闭动态资源
			GameIcon.SetActive(false);
			GameLogoEffect.SetActive(false);
			//清空文本框数据
			inputUserName_loginwindon.GetComponent < UIInput > ().value = string.Empty;
			inputPassword_loginwindown.GetComponent < UIInput > ().value = string.Empty;
			loginWindon.SetActive(true);
			
			//界面动画
			TweenScaleOpen(loginWindon);//主登录界面

			
			NetworkMono.CloseWait();
			
			
		}

	}
	void loginWindonMessageInit ()
	{
		// Tests Uid against null rather than against empty, so an empty Uid still copies the saved
		// account and password into the inputs. Both branches close the wait overlay.
		if(StaticInfo.Setting.Uid !=null)//判断调出账号密码
		{
			
			inputUserName_loginwindon.GetComponent < UIInput > ().value = StaticInfo.Setting.AccountNumber;
			inputPassword_loginwindown.GetComponent < UIInput > ().value = StaticInfo.Setting.PasswordNumber;
			NetworkMono.CloseWait();
		}else//注册
		{
			NetworkMono.CloseWait();
			
			
		}

	}
	/// <summary>
	/// Activates the window and scales it to 1 over 0.15 s. The delay is not reset, so a window
	/// last opened by a _delay variant keeps its 2-second delay.
	/// </summary>
	public void TweenScaleOpen (GameObject g)//打开窗口
	{
		g.SetActive(true);
		g.GetComponent<TweenScale>().from=g.GetComponent<TweenScale>().from;
		g.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		g.GetComponent<TweenScale>().duration = 0.15f;
		g.GetComponent<TweenScale>().PlayForward();
	}
	/// <summary>
	/// Matches TweenScaleOpen_delay: no SetActive, a 2-second delay, and CloseLoading on finish.
	/// </summary>
	private void  TweenScaleOpen_delay_aniamtiongEnd (GameObject g)
	{
		g.GetComponent<TweenScale>().from=g.GetComponent<TweenScale>().from;
		g.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		g.GetComponent<TweenScale>().delay = 2;
		g.GetComponent<TweenScale>().duration = 0.15f;
		EventDelegate.Add(g.GetComponent<TweenScale>().onFinished,new EventDelegate.Callback(CloseLoading));
		g.GetComponent<TweenScale>().PlayForward();
	}
	private void  TweenScaleOpen_delay (GameObject g)
	{
		// Does not call SetActive, and the tween only runs while the window is active.
		g.GetComponent<TweenScale>().from=g.GetComponent<TweenScale>().from;
		g.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		g.GetComponent<TweenScale>().delay = 2;
		g.GetComponent<TweenScale>().duration = 0.15f;
		EventDelegate.Add(g.GetComponent<TweenScale>().onFinished,new EventDelegate.Callback(CloseLoading));
		g.GetComponent<TweenScale>().PlayForward();
	}
	private void  TweenScaleOpen_server (GameObject g)
	{
		g.SetActive(true);
		g.GetComponent<TweenScale>().from=g.GetComponent<TweenScale>().from;
		g.GetComponent<TweenScale>().to = new Vector3(1,1,1);
		// Zero duration makes the scale jump straight to 1, so CloseLoading ends the wait overlay
		// on the tween's first update.
		g.GetComponent<TweenScale>().duration = 0;
		EventDelegate.Add(g.GetComponent<TweenScale>().onFinished,new EventDelegate.Callback(CloseLoading));
		g.GetComponent<TweenScale>().PlayForward();
	}
	
	public void TweenScaleClose (GameObject g)
	{
		// The window is deactivated before the tween is set up, so it disappears at once instead
		// of shrinking visibly.
		g.SetActive(false);
		// The next tween starts from the previous target, which after an open is (1,1,1), and
		// shrinks to zero.
		g.GetComponent<TweenScale>().from=g.GetComponent<TweenScale>().to;
		g.GetComponent<TweenScale>().to = new Vector3(0,0,0);
		g.GetComponent<TweenScale>().delay = 0;
		g.GetComponent<TweenScale>().duration = 0.15f;
		// Each close also hooks CloseLoading, so a close can end a wait overlay that the caller
		// started.
		EventDelegate.Add(g.GetComponent<TweenScale>().onFinished,new EventDelegate.Callback(CloseLoading));
		g.GetComponent<TweenScale>().PlayForward();
	}
	
	//加载动画调用
	private void CloseLoading ()
	{  
		// Switching the active server window off and on fires OnDisable and OnEnable on its
		// components.
		if(serversWindon.activeSelf)
		{
			serversWindon.SetActive(false);
			serversWindon.SetActive(true);
			
		}
		
		// Runs from each tween that hooked CloseLoading, so that tween's finish hides the wait
		// overlay.
		NetworkMono.CloseWait();
	}
}
