/*
 * Drives the login flow's network traffic and reacts to each server reply. Outgoing requests go
 * through TheNet.CreateTheNet with CallBack (or ConnectFirstCallback for the socket handshake),
 * and CallBack routes each reply by its NetState into ConnectedSuccess or ConnectedFailure, which
 * switch on the command id. The expected order is web login first, which sets loginWebCode and
 * fetches the server list. Then comes a socket connect, whose result AddUserConnectCallback stores
 * and FixedUpdate acts on, followed by the handshake and the add-user request. That reply fills
 * the shared player profile in StaticInfo and fires follow-up queries. FixedUpdate also polls
 * LoginLoadData until it reports Lost or Finish, then leaves the login screens for the guide or
 * the garage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Net.Sockets;
using LitJson;
using System.Security.Cryptography;

/**
 *登录网络类 
 * 描述:主要是负责 登录模块的所有网络访问
 * 创建时间:2014年12月4日
 * 包括:(连接服务器,查询用户是否存在,创建用户,服务器列表,登陆服务器,保存用户上次登陆的服务器id) 
 **/

public class LoginNET : MonoBehaviour
{
	/// <summary>
	/// 错误标记(如果有异常信息就会显示).
	/// </summary>
	public static bool errorFlag{get;set;}
	/// <summary>
	/// Last error command, socket error and source recorded by SetErrorData; they are static so any
	/// caller can set them, and OnGUI reads them.
	/// </summary>
	public static short cmd{get;set;}
	public static SocketError socketError{get;set;}
	public static string source{get;set;}
	/// <summary>
	/// Set once the server list has been requested after a successful web login, so a second
	/// successful login does not request and build the list again.
	/// </summary>
	bool InitServer = false;
	/// <summary>
	/// 所用到的UIcamera
	/// </summary>
	public Camera UIcamera;

	/// <summary>
	/// 标识是否进行连接验证
	/// </summary>
	private bool connectVerifyFlag = true;

	/// <summary>
	/// 判断web 是否验证成功 
	/// -1表示没有 0表示成功
	/// </summary>
	private int loginWebCode = -1;

	/// <summary>
	/// 判断添加用户的回调标记
	/// </summary>
	private bool AddUserConnectCallbackFlag;

	/// <summary>
	/// Socket回调的参数
	/// </summary>
	private SocketConnectedEventArgs args;

	/// <summary>
	/// Scene references assigned in the inspector; loginwindwond holds the login, register and main
	/// windows that the replies below open and close.
	/// </summary>
	public LoginWindown loginwindwond;
	public Servercontrol serverControl;
	/// <summary>
	/// Created when the add-user reply is processed; FixedUpdate watches its curStatuc and sets it
	/// back to null after Lost or Finish.
	/// </summary>
	public LoginLoadData loadData;


	/// <summary>
	/// Preloads the ServerItem prefab used when the server list reply arrives, and registers
	/// AddUserConnectCallback as a connect handler on the shared socket transporter.
	/// </summary>
	void Start()
	{
		UIPrefabManager.share.LoadPrefabsAtOnce(new string[]{
			"ServerItem",
		},null);
		SocketTransporter.getInstanse().AddConnectHandler(AddUserConnectCallback);
	}

	/// <summary>
	/// Shared reply handler passed to most requests. A ConnectionSuccess state goes to
	/// ConnectedSuccess with the decoded payload; any other state is logged and goes to
	/// ConnectedFailure with only the command and state.
	/// </summary>
	private void CallBack(short cmd, NetState code, object data)
	{
		if(code == NetState.ConnectionSuccess)
		{
			ConnectedSuccess(cmd, data);
		}
		else
		{
			UnityEngine.Debug.LogError("ConnectedFailurecmd===>"+cmd+"code===>"+code);
			ConnectedFailure(cmd, code);
		}

	}

	/// <summary>
	/// Socket connect callback. It only records the result and raises a flag; FixedUpdate consumes
	/// the flag on its next tick, so the dialog, retry and request logic run from the component's
	/// update loop rather than inside the callback.
	/// </summary>
	private void AddUserConnectCallback(object sender, SocketConnectedEventArgs args)
	{
		AddUserConnectCallbackFlag = true;
		this.args = args;
		Debug.Log("DDDDDDDDDDDDDDDDDDDD");
	}

	/// <summary>
	/// 设置错误数据.
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="socketError">Socket error.</param>
	/// <param name="source">Source.</param>
	public static void SetErrorData(short cmd,string source,SocketError socketError){
		// While this stays true, OnGUI draws the stored error on every GUI pass.
		errorFlag = true;
		LoginNET.cmd = cmd;
		LoginNET.socketError = socketError;
		LoginNET.source = source;
	}
	
	
	/// <summary>
	/// 很绘制gui .
	/// </summary>
	void OnGUI(){
		if(errorFlag){
			// Builds rich text in red at size 25: the command, the socket error name and the
			// source separated by commas, drawn in a full-screen rect starting at (10,10).
			String endMess   = "<color=red><size=25>"+cmd+","+socketError.ToString()+","+source+"</size></color>";
			GUI.Label(new Rect(10,10,Screen.width,Screen.height),endMess);
		}
	}

	/// <summary>
	/// 连接socket回调
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="code">Code.</param>
	/// <param name="data">Data.</param>
	private void ConnectFirstCallback(short cmd, NetState code, object data)
	{
		// Two-step handshake. A type 1 reply with result 0 sends ConnectReq again, now carrying
		// the public key and random string from the reply and using this same callback. A type 2
		// reply with result 0 sends AddUser through CallBack. Any other type, a nonzero result or
		// a failed state ends the chain without further action.
		if(code == NetState.ConnectionSuccess)
		{
			NET_CONNECT_RESP resp = (NET_CONNECT_RESP)data;
			if(resp.type == 1)
			{
				if(resp.result==0)
				{
					
					TheNet.CreateTheNet(ConnectFirstCallback).ConnectReq(StaticInfo.Setting.AccountNumber,resp.publicKey,resp.randomeString);
				}
			}
			else if (resp.type == 2 )
			{
				if(resp.result==0)
				{
					TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
				}
			}
		}
	}

	/// <summary>
	/// 连接成功.
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="data">Data.</param>
	private void ConnectedSuccess(short cmd, object data)
	{
		// Each case casts data to the reply type of its command, so a command id paired with a
		// different payload type throws an invalid cast.
		switch(cmd)
		{
		case CMD.CMD_LOGINWEB:
		{
			NET_LOGINWEB resp = (NET_LOGINWEB)data;
			// Code 0 means the web login passed. The wait indicator closes and loginWebCode
			// becomes 0, which is the gate for addUser and BeginConnectServer. The main window
			// then opens over the register and login windows, and the server list is requested the
			// first time only.
			if(resp.state.code == 0)
			{
				NetworkMono.CloseWait();
				loginWebCode = 0;
				DebugWrapper.Log("StaticInfo.Setting.AccountNumber============" + StaticInfo.Setting.AccountNumber);
				loginwindwond.TweenScaleOpen(loginwindwond.loginMainWindon);
				loginwindwond.TweenScaleClose(loginwindwond.registerWindown);
				loginwindwond.TweenScaleClose(loginwindwond.loginWindon);
				loginwindwond.GameLogoEffect.SetActive(true);
				loginwindwond.GameIcon.SetActive(true);
				UICamera uicamera = UIcamera.GetComponent<UICamera>();
				// Turns on layer 0 in the UI camera's event mask so UI on that layer takes input
				// again; many reply paths below repeat this after closing the wait indicator.
				uicamera.eventReceiverMask |= 1<<0;
				if(!InitServer){
					ServerManage(StaticInfo.Setting.AccountNumber);
					InitServer = true;
				}

			}
			else if(resp.state.code == 2)
			{
				// Codes 2 and 1 each close the wait, show a one-button dialog and return early;
				// any other code reaches break without closing the wait indicator.
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","密码或者帐号不正确,我只告诉你一个人!",()=>{return;});
				UICamera uicamera = UIcamera.GetComponent<UICamera>();
				uicamera.eventReceiverMask |= 1<<0;
				return;
			}
			else if(resp.state.code == 1)
			{
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","服务器君没有查到你帐号,你有注册过吗?",()=>{return;});
				UICamera uicamera = UIcamera.GetComponent<UICamera>();
				uicamera.eventReceiverMask |= 1<<0;
				return;
			}
			break;
		}
		// Register reply: the generated user id and password are shown in the register window and
		// saved to Setting. editpwd keeps the password so a later EditPwd call can send it as the
		// old one.
		case CMD.CMD_REGISTID:
		{
			NET_REGISTID resp = (NET_REGISTID)data;
			loginwindwond.registerUserName.GetComponent<UILabel>().text = resp.data.userId.ToString();
			loginwindwond.registerPassword.GetComponent<UIInput>().value =  resp.data.pwd;
			loginwindwond.editpwd = resp.data.pwd;
			StaticInfo.Setting.AccountNumber = resp.data.userId.ToString();
			StaticInfo.Setting.PasswordNumber = resp.data.pwd;
			NetworkMono.CloseWait();
			break;
		}
		// Add-user reply, matched by the literal id 10. It stores the uid and fires several
		// follow-up queries. When status is -1, it shows a dialog and returns before the profile
		// is filled.
		case 10:
		{
			NET_ADDUSER resp = (NET_ADDUSER)data;
			DebugWrapper.Log("addUserCallBack=="+StaticInfo.Setting.Uid);
			StaticInfo.Setting.Uid = resp.user.uid;
			// These two requests go out after resp.user.uid has been copied into Uid.
			girlValue();getPowerShopCount();
			TheNet.CreateTheNet(CallBack).GetUserInfo(StaticInfo.Setting.Uid);//获取用户信息
			loginwindwond.inputUserName_loginwindon.GetComponent<UIInput>().value = StaticInfo.Setting.AccountNumber;
			loginwindwond.inputPassword_loginwindown.GetComponent<UIInput>().value = StaticInfo.Setting.PasswordNumber;
			NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
			if(resp.status == -1){
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","服务器君清除了数据,请重新注册.",()=>{return;});
				UICamera uicamera = UIcamera.GetComponent<UICamera>();
				uicamera.eventReceiverMask |= 1<<0;
				return;
			}
			// Sent only when status is not -1; its reply sets GuideStep, which the Finish branch
			// of FixedUpdate reads.
			TheNet.CreateTheNet(CallBack).GetNewHandGuide(StaticInfo.Setting.Uid);

			// Clears the profile lists before refilling them from user_extra, so processing a
			// second add-user reply does not append to the earlier entries.
			StaticInfo.Setting.pn.pcarList.Clear ();
			StaticInfo.Setting.pn.honorList.Clear ();
			StaticInfo.Setting.pn.beautyList.Clear ();
			StaticInfo.Setting.pn.propsList.Clear();
			StaticInfo.Setting.pn.cardList.Clear();
			StaticInfo.Setting.pn.friendList.Clear();
			StaticInfo.Setting.pn.n2List.Clear();


			StaticInfo.Setting.pn.uid = resp.user.uid;
			StaticInfo.Setting.pn.deviceId = resp.user.deviceId;
			StaticInfo.Setting.pn.serverSID = resp.user.sid.ToString();
			StaticInfo.Setting.pn.level = resp.user.level;
			StaticInfo.Setting.pn.nickName = resp.user.nickName;
			StaticInfo.Setting.pn.friendNum = resp.user.friendNum;
			StaticInfo.Setting.pn.maxFriendNum = resp.user.maxFriendNum;
			StaticInfo.Setting.pn.mark = resp.user.mark;
			StaticInfo.Setting.pn.vipLevel = resp.user.vipLevel;
			StaticInfo.Setting.pn.gold = resp.user.gold;
			StaticInfo.Setting.pn.diamond = resp.user.diamond;
			
			
			StaticInfo.Setting.pn.cups = resp.user.cups;
			StaticInfo.Setting.pn.cardNum = resp.user.cardNum;
			StaticInfo.Setting.pn.honorNum = resp.user.honorNum;
			StaticInfo.Setting.pn.maxCardNum = resp.user.maxCardNum;
			StaticInfo.Setting.pn.unionId = resp.user.unionId;
			StaticInfo.Setting.pn.created = resp.user.created;
			StaticInfo.Setting.pn.guideGameFinished = resp.user.guideGameFinished;
			StaticInfo.Setting.pn.levelOpen = resp.user.levelOpen;
			StaticInfo.Setting.pn.carOpen = resp.user.carOpen;
			StaticInfo.Setting.pn.carNum = resp.user.carNum;
			StaticInfo.Setting.pn.everyDayMissionFinished = resp.user.everyDayMissionFinished;
			StaticInfo.Setting.pn.propsNum = resp.user.propsNum;
			StaticInfo.Setting.pn.champaign = resp.user.champaign;
			StaticInfo.Setting.pn.currentCar = resp.user.currentCar;
			StaticInfo.Setting.pn.currentChenghao = resp.user.currentChenghao;
			StaticInfo.Setting.pn.gender = resp.user.gender;
			StaticInfo.Setting.pn.strength = resp.user.strength;
			StaticInfo.Setting.pn.extraStrength = resp.user.extraStrength;
			StaticInfo.Setting.pn.maxStrength = resp.user.maxStrength;
			StaticInfo.Setting.pn.avatar = resp.user.avatar;
			//称号信息
			StaticInfo.Setting.pn.levelValue = resp.user.levelValue;
			StaticInfo.Setting.pn.useNitrogenValue = resp.user.useNitrogenValue;
			StaticInfo.Setting.pn.useWeaponValue = resp.user.useWeaponValue;
			StaticInfo.Setting.pn.strengthenCarValue = resp.user.strengthenCarValue;
			StaticInfo.Setting.pn.girlValue = resp.user.girlValue;
			StaticInfo.Setting.pn.pileUpValue = resp.user.pileUpValue;
			StaticInfo.Setting.pn.bossHurtValue = resp.user.bossHurtValue;
			StaticInfo.Setting.pn.cardValue = resp.user.cardValue;
			StaticInfo.Setting.pn.overtakeValue = resp.user.overtakeValue;
			StaticInfo.Setting.pn.gemValue = resp.user.gemValue;
			StaticInfo.Setting.pn.firstPassValue = resp.user.firstPassValue;
			//碎片
			StaticInfo.Setting.pn.lifePieces = resp.user.lifePieces;
			StaticInfo.Setting.pn.speedPieces = resp.user.speedPieces;
			StaticInfo.Setting.pn.accPieces = resp.user.accPieces;
			StaticInfo.Setting.pn.defencePieces = resp.user.defensePieces;
			StaticInfo.Setting.pn.bodyPieces = resp.user.bodyPieces;
			StaticInfo.Setting.pn.money = resp.user.money;
			StaticInfo.Setting.pn.lastLogin = resp.user.lastLogin;
			StaticInfo.Setting.pn.lastLoginIP = resp.user.lastLoginIP;
			StaticInfo.Setting.pn.totalLoginTimes = resp.user.totalLoginTimes;
			StaticInfo.Setting.pn.nickNameSet = resp.user.nickNameSet;
			StaticInfo.Setting.pn.logindaytimes = resp.user.logindaytimes;
			StaticInfo.Setting.pn.pcarPieces = resp.user.pcarPieces;
			// A fresh TitleSaveValue holds a second copy of the same title counters assigned just
			// above.
			StaticInfo.Setting.pn.titleValue = new TitleSaveValue();
			StaticInfo.Setting.pn.titleValue.bossHurtValue = resp.user.bossHurtValue;
			StaticInfo.Setting.pn.titleValue.cardValue = resp.user.cardValue;
			StaticInfo.Setting.pn.titleValue.firstPassValue = resp.user.firstPassValue;
			StaticInfo.Setting.pn.titleValue.gemValue = resp.user.gemValue;
			StaticInfo.Setting.pn.titleValue.girllValue = resp.user.girlValue;
			StaticInfo.Setting.pn.titleValue.levelValue = resp.user.levelValue;
			StaticInfo.Setting.pn.titleValue.overtakeValue = resp.user.overtakeValue;
			StaticInfo.Setting.pn.titleValue.pileUpValue = resp.user.pileUpValue;
			StaticInfo.Setting.pn.titleValue.strengthenCarValue = resp.user.strengthenCarValue;
			StaticInfo.Setting.pn.titleValue.useNitrogenValue = resp.user.useNitrogenValue;
			StaticInfo.Setting.pn.titleValue.useWeaponValue = resp.user.useWeaponValue;
			StaticInfo.Setting.pn.star = resp.user.star;
			// Only the weapon id is kept here; the weapon-list reply later sets userWeaponObj by
			// matching this id.
			StaticInfo.Setting.pn.userCurrentWeapon = null;
			StaticInfo.Setting.pn.userCurrentWeaponID = resp.user.currentWeapon;
            
			StaticInfo.Setting.pn.recharge = resp.user.recharge;
			// Resets the three push counters to 0 for the newly loaded player.
			StaticInfo.Setting.goldPush = 0;
			StaticInfo.Setting.diamondPush = 0;
			StaticInfo.Setting.starPush = 0;

			StaticInfo.Setting.pn.WeaponIntensify_currentMaterial = resp.user.weaponStrength;
			StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial = resp.user.weaponUpgrade;
			StaticInfo.Setting.pn.grail = resp.user.grail;
			StaticInfo.Setting.pn.achievement = resp.user.achievement;
			StaticInfo.Setting.pn.lottery = resp.user.lottery;
			StaticInfo.Setting.pn.isDrawMaterail = resp.user_extra.isDrawMaterail;
			StaticInfo.DailyTaskNum = resp.user_extra.everyDayTask;
			// Each user_extra array may be null; a null array leaves its list empty after the
			// clears above.
			if(resp.user_extra.userFriendList != null)
			{
				for(int i = 0 ; i < resp.user_extra.userFriendList.Length ; i++ )
				{
					StaticInfo.Setting.pn.friendList.Add(resp.user_extra.userFriendList[i]);
				}
			}
			if(resp.user_extra.userCardList != null)
			{
				for(int i = 0 ; i < resp.user_extra.userCardList.Length ; i++ )
				{
					StaticInfo.Setting.pn.cardList.Add(resp.user_extra.userCardList[i]);
				}
			}
			if(resp.user_extra.propsList != null)
			{
				for(int i = 0 ; i < resp.user_extra.propsList.Length ; i++ )
				{
					StaticInfo.Setting.pn.propsList.Add(resp.user_extra.propsList[i]);
				}
			}
			if(resp.user_extra.userGirlList != null)
			{
				for(int i = 0 ; i < resp.user_extra.userGirlList.Length ; i++ )
				{
					StaticInfo.Setting.pn.beautyList.Add(resp.user_extra.userGirlList[i]);
				}
			}
			if(resp.user_extra.buyInfo != null)
			{
				// arrayBuyInfo is replaced, not appended to: it gets one GiftHandler per buyInfo
				// entry, each built by Init from that entry.
				StaticInfo.Setting.pn.arrayBuyInfo = new GiftHandler[resp.user_extra.buyInfo.Length];
				for(int i = 0 ; i<resp.user_extra.buyInfo.Length;i++)
				{
					GiftHandler gift = new GiftHandler();
					gift.Init(resp.user_extra.buyInfo[i]);
					StaticInfo.Setting.pn.arrayBuyInfo[i] = gift;
				}
			}
			if(resp.user_extra.userChengHaoList != null)
			{
				for(int i = 0 ; i < resp.user_extra.userChengHaoList.Length ; i++ )
				{
					StaticInfo.Setting.pn.honorList.Add(resp.user_extra.userChengHaoList[i]);
				}
			}
			if(resp.user_extra.userPCarList != null)
			{
				StaticInfo.Setting.pn.pcarList.Clear();
				for(int i = 0 ; i < resp.user_extra.userPCarList.Length ; i++ )
				{
					StaticInfo.Setting.pn.pcarList.Add(resp.user_extra.userPCarList[i]);
				}
			}
			if(resp.user_extra.userN2oList != null)
			{
				for(int i = 0 ; i < resp.user_extra.userN2oList.Length ; i++ )
				{
					StaticInfo.Setting.pn.n2List.Add(resp.user_extra.userN2oList[i]);
				}
				// Takes the first nitrogen entry as the current one, when the list has any.
				if(StaticInfo.Setting.pn.n2List.Count > 0)
					StaticInfo.CurrentCarN2O = StaticInfo.Setting.pn.n2List[0] as UserN2O;
			}
			// Starts empty; the CD-list reply below adds the cooldowns that are still running.
			StaticInfo.Setting.pn.enhanceCDList = new ArrayList();
			TheNet.CreateTheNet(CallBack).GetCDList(StaticInfo.Setting.Uid);

			TheNet.CreateTheNet(CallBack).GetUserMail(StaticInfo.Setting.Uid);
			TheNet.CreateTheNet(CallBack).GetMsg(StaticInfo.Setting.Uid);

			TheNet.CreateTheNet(CallBack).GetUserWeaponList(StaticInfo.Setting.pn.uid);//玩家武器列表
			//成就事项
			//发起成就消息
			TheNet.CreateTheNet(CallBack).GetAchievements(StaticInfo.Setting.Uid);

			// Saves the profile, then starts LoginLoadData; from here FixedUpdate waits for it to
			// reach Lost or Finish.
			FileOperation.SaveProfile();
			loadData = new LoginLoadData();
			loadData.LoginLoadData_TheNet();
			break;
		}
		case CMD.CMD_GETMSG:
		{
			NET_GETMSG resp = (NET_GETMSG)data;
			// Mail and message replies both set IsPuchEmail after handing their data to
			// MessageNewManager.
			MessageNewManager.AddMessage(resp);
			StaticInfo.Setting.IsPuchEmail = true;
			break;
		}
		case CMD.CMD_EDITPWD:
		{
			NET_EDITPWD resp = (NET_EDITPWD)data;
			if(resp.state.code == 0)
			{
				NetworkMono.Show("确定","密码修改完成.",()=>{
					loginwindwond.registerPassword.GetComponent<BoxCollider>().enabled= false;
					loginwindwond.registerEditPwdBtnLabel.GetComponent<UILabel>().text = "修改密码";
					loginwindwond.editpwd = loginwindwond.registerPassword.GetComponent<UIInput>().value;
				});
			}
			else if(resp.state.code == 3)
			{
				Debug.Log(resp.state.msg);
				NetworkMono.Show("确定","密码修改失败!",()=>{
					loginwindwond.registerPassword.GetComponent<UIInput>().value = string.Empty;
					loginwindwond.registerPassword.GetComponent<UIInput>().isSelected = true;
				});
			}
			break;
		}
		case CMD.CMD_GETACHIEVEMENTS://成就完成消息;
		{
			AchievementInfo resp = (AchievementInfo)data;
			// Achievement data replaces the stored list only when the inner result is 0.
			if(resp.result.result == 0)
			{
				StaticInfo.AchievementData = resp.list;
			}
			break;
		}
		case CMD.CMD_GET_CD_LIST:
		{
			StrengthCDTimeList resp = (StrengthCDTimeList)data;
			if(resp.result.result == 0)
			{
				// A null cdTimes list leaves enhanceCDList empty.
				if(resp.cdTimes==null)
					break;
				foreach (PcarCDTime item in resp.cdTimes)
				{	
					// Keeps only cooldowns still running: an entry whose converted cdTime is later
					// than ServerTime is added, and one at or before it is dropped.
					if(UITool.LongToDataTime(item.cdTime)>StaticInfo.ServerTime)
	                    StaticInfo.Setting.pn.enhanceCDList.Add(item);
				}
			}
			break;
		}
		case CMD.CMD_GETUSERMAIL:
		{
			UserSystemMailInfo resp = (UserSystemMailInfo)data;
			MessageNewManager.AddEmail(resp);
			StaticInfo.Setting.IsPuchEmail = true;
			break;
		}
		case CMD.CMD_SERVERLIST:
		{
			NET_SERVERLIST resp = (NET_SERVERLIST)data;
			if(resp.state.code == 0)
			{
				// Each entry gets a ServerItem under the grid with ServerID set to index + 1, so
				// the first server shown has ServerID 1, while its sid comes from the reply.
				serverControl.servers = resp.server.Length;
				for(int i = 0; i < resp.server.Length; i ++)
				{
					int sid = i;
					GameObject go = UIPrefabManager.share.Create("ServerItem");
					go.transform.parent = serverControl.Grid.transform;
					go.transform.localScale = new Vector3(1,1,1);

					go.GetComponent<ServerItemControl>().ServerLabel.GetComponent<UILabel>().text = resp.server[i].serverNum;
					go.GetComponent<ServerItemControl>().ServerID = sid + 1;
					go.GetComponent<ServerItemControl>().port = resp.server[i].port;
					go.GetComponent<ServerItemControl>().IP = resp.server[i].ip;
					go.GetComponent<ServerItemControl>().sid = resp.server[i].sid;
					// When the last item is placed, the grid is flagged to reposition and
					// InidServers is scheduled with Invoke at delay 0, so it runs later rather
					// than inside this handler. An empty server array builds nothing and schedules
					// nothing.
					if(i == resp.server.Length - 1)
					{
						serverControl.Grid.GetComponent<UIGrid>().repositionNow = true;
						Invoke("InidServers",0f);
						//这里初始化服务器列表
					}
				}
			}
			break;
		}
		case CMD.CMD_SAVESID:
		{
			NET_SAVESID resp = (NET_SAVESID)data;
			if(resp.state.code == 0)
			{
				Debug.Log(resp.state.msg);
			}
			break;
		}
		case CMD.CMD_GETGIRLS:
		{
			UserGirlResponse resp = (UserGirlResponse)data;
			// Scans every girl and builds girlUpdateProperty from an equipped one; if more than
			// one is equipped, the last one in the list wins.
			if(resp.girList != null)
	        {
	            for(int i = 0; i < resp.girList.Count; ++i)
	            {
	                if (resp.girList[i].isEquip) 
	                {
						StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(resp.girList[i].bloodAdd, resp.girList[i].n2Add, resp.girList[i].invincibleTime, resp.girList[i].ghostTime, resp.girList[i].roadBarTime);
	                }                    
	            }
	        }
			break;
		}
		case CMD.CMD_GETUSERWEAPONLIST:
		{
			WeaponResponse resp = (WeaponResponse)data;
			// A null userWeapons clears InitUserWeaponList and returns, so the system-weapon
			// request is not sent.
			if(resp.result.result == 0)
			{
				if (resp.userWeapons == null)
                {
                    StaticInfo.InitUserWeaponList = null;
					return;
                }
                StaticInfo.InitUserWeaponList = resp.userWeapons;
				for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
                {
                    // userWeaponObj is set from the entry whose id equals the current weapon id
                    // taken from the add-user reply.
                    if (StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
                    {
                        StaticInfo.Setting.pn.userWeaponObj = StaticInfo.InitUserWeaponList[i];
						Debug.Log(StaticInfo.Setting.pn.userWeaponObj);
                    }
                }
				
				TheNet.CreateTheNet(CallBack).GetSystemWeapon(StaticInfo.Setting.pn.uid);
			}
			break;
		}
		case CMD.CMD_SYSTEMWEAPON:
		{
			WeaponResponse resp = (WeaponResponse)data;
			if(resp.result.result == 0)
			{
				StaticInfo.InitConfigurationWeaponList = resp.weapons;
				// Stores the configuration weapon list first, then stops if the user has no
				// weapons.
				if (StaticInfo.InitUserWeaponList == null || StaticInfo.InitUserWeaponList.Count == 0)
                {
					return;
                }                
                for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
                {
                    if (StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
					{
                        // For the current weapon, a strength level equal to its max requests
                        // upgrade info; otherwise it requests strength info. Either reply is
                        // stored as InitWeaponUpgradeInfo.
                        if (StaticInfo.InitUserWeaponList[i].strengthLevel == StaticInfo.InitUserWeaponList[i].maxStrengthLevel)
                        {
							TheNet.CreateTheNet(CallBack).GetWeaponInfo(StaticInfo.Setting.pn.uid,StaticInfo.InitUserWeaponList[i].weapondId,"upgrade");
                        }
                        else
						{
							TheNet.CreateTheNet(CallBack).GetWeaponInfo(StaticInfo.Setting.pn.uid,StaticInfo.InitUserWeaponList[i].weapondId,"strength");
						}
                        break;
                    }
                }
			}
			break;
		}

		case CMD.CMD_GETWEAPONINFO://获取武器信息
		{
			WeaponUpgradeInfo resp = (WeaponUpgradeInfo)data;
			StaticInfo.InitWeaponUpgradeInfo = resp;
			break;
		}
		case CMD.CMD_GETNEWHANDGUIDE:
		{
			NET_NEWHANDREQ resp = (NET_NEWHANDREQ)data;
			// The guide JSON is mapped to GuideSerializable and its steps are joined with commas;
			// for example, steps 1, 4 and 7 give "1,4,7". When info is null, gs is reset but
			// GuideStep keeps its earlier value.
			if (resp.info!=null)
			{
				StaticInfo.gs = JsonMapper.ToObject<GuideSerializable>(resp.info); 
				StaticInfo.GuideStep =String.Join(",",StaticInfo.gs.GuideSteps);
			}
            else
                StaticInfo.gs = new GuideSerializable();
			if (StaticInfo.GuideStep == null || StaticInfo.GuideStep.Trim() == string.Empty)
			{
			}
			else if (StaticInfo.GuideStep != null)
			{
				string[] guideSum = StaticInfo.GuideStep.Split(',');
				// With three or more steps, such as "1,4,7", the loading UI prefab is loaded and
				// created, and the car garage is loaded if it is not loaded yet; one or two steps
				// skip this.
				if(!(guideSum.Length==1|guideSum.Length==2))
				{
					string[] strs = new string[]{ 
					"LoadingUIChange"
					};
					UIPrefabManager.share.LoadPrefabsAtOnce(strs,(senderx3, ex3)=>{
						UIPrefabManager.share.Create("LoadingUIChange");
					});
					if(!UIPrefabManager.share.GarageIsLoaded)
					{
						UIPrefabManager.share.LoadCarGarage();
					}
				}
			}
			Debug.Log( " StaticInfo.GuideStep"+StaticInfo.GuideStep);
			break;
		}
		case CMD.CMD_GETUSERINFO:
		{
			NET_GETUSERINFO resp=(NET_GETUSERINFO)data;
			// Reloads the girl, girl strength and card configs from local JSON, then rebuilds the
			// new-girl, storage-card and user-card lists from user_extra.
			StaticInfo.GirlData = NetWorkTool.JsonToObject<GirlConfig>("jsonData/Girl").Girl;
			StaticInfo.GirlStrengthData = NetWorkTool.JsonToObject<GirlStrengthInfoJson>("jsonData/StrengthGirlEntity").strengthGirlEntity;
			StaticInfo.cardSaleData = NetWorkTool.JsonToObject<CardJson>("jsonData/cards").cards;
			StaticInfo.newGirlData = new List<UserGirl>();
			if(StaticInfo.newGirlData!=null)
			{
				StaticInfo.newGirlData.Clear();
			}
			StaticInfo.newCardData = new List<Card>();
			if(StaticInfo.newCardData!=null)
			{
				StaticInfo.newCardData.Clear();
			}
			StaticInfo.userCardData = new List<Card>();
			if(StaticInfo.userCardData!=null)
			{
				StaticInfo.userCardData.Clear();
			}
			if(resp.user_extra!=null)
			{
				//1.1  玩家女友装备信息
				if(resp.user_extra.userGirlList != null)
				{
					for(int i= 0; i < resp.user_extra.userGirlList.Length; i++)
					{
						UserGirl currentGirlnew = new UserGirl();
						currentGirlnew.ID = resp.user_extra.userGirlList[i].ID;
						currentGirlnew.GIRLID = resp.user_extra.userGirlList[i].GIRLID;
						currentGirlnew.isEquip = resp.user_extra.userGirlList[i].isEquip;
						currentGirlnew.level = resp.user_extra.userGirlList[i].level;
						// Gold cost comes from the strength table entry at level - 1, so level 1
						// reads entry 0. Its first cost string, with the first two characters
						// dropped, is converted to an int. This throws if the rest is not a number
						// or if level falls outside the table.
						currentGirlnew.costGold = Convert.ToInt32(StaticInfo.GirlStrengthData[resp.user_extra.userGirlList[i].level - 1].cost[0].Substring(2));
						currentGirlnew.bloodAdd = resp.user_extra.userGirlList[i].bloodAdd;
						currentGirlnew.n2Add = resp.user_extra.userGirlList[i].n2Add;
						currentGirlnew.invincibleTime = resp.user_extra.userGirlList[i].invincibleTime;
						currentGirlnew.ghostTime = resp.user_extra.userGirlList[i].ghostTime;
						currentGirlnew.roadBarTime = resp.user_extra.userGirlList[i].roadBarTime;
						StaticInfo.newGirlData.Add(currentGirlnew);
					}
				}
				if(resp.user_extra.cardHouseInfo != null)
				{
					//已经存储的卡牌数
					CardsEIScriptManage.curStorageCardNum = resp.user_extra.cardHouseInfo.cardCount;
					CardsEIScriptManage.curStorageNum = resp.user_extra.cardHouseInfo.maxCapacity;          
					if(resp.user_extra.cardHouseInfo.cards != null)
					{
						for(int i = 0; i < resp.user_extra.cardHouseInfo.cards.Count; i++)
						{
							Card ccard = new Card();
							ccard = resp.user_extra.cardHouseInfo.cards[i];
							
							StaticInfo.newCardData.Add(ccard);
						}
					}
				}
				if(resp.user_extra.userCardList !=null)
				{
					for(int i = 0; i < resp.user_extra.userCardList.Length; i++)
					{
						StaticInfo.userCardData .Add(resp.user_extra.userCardList[i]);
					}
				}
			}
			break;
		} 
		case CMD.CMD_ANNOUNCEMENT:
            {     		
				List<Announcement> list=(List<Announcement>)data;			
				// The notice prefab is built only while noticeManage is null, and any leftover
				// clone is destroyed first. When noticeManage already exists, this list is not
				// applied.
				if(StaticInfo.noticeManage == null) {					
					if(GameObject.Find("NoticePrefabs(Clone)") != null) {
	                    Destroy(GameObject.Find("NoticePrefabs(Clone)"));
					}
					NetWorkTool.LoadPrefab("NoticePrefabs" , delegate (GameObject go) {
						// Placed far from the view and kept across scene loads; each announcement
						// becomes an item with its weight as a string, title, type, new flag and
						// content.
						go.transform.position = new Vector3(50000, 100000 , 0);
						DontDestroyOnLoad(go);
						StaticInfo.noticeManage = go;
						for(int i=0;i<list.Count;i++)							
						{
							StaticInfo.noticeManage.GetComponentInChildren<NoticeManage>().setNoticeItem(list[i].weight.ToString()
	                            , list[i].title , list[i].type, list[i].isNew, list[i].content);
						}
					});
				}
                break;         
            }
		case CMD.CMD_SHOPINFOSTRENGTH:
			{
				// Stores the current purchase count from the strength-shop reply.
				ShopPower.currentCount =((NET_SHOPINFOSTRENGTH)data).currBuyCount;
				break;
			}
		}
	}
	
	/// <summary>
	/// 连接的失败
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="code">Code.</param>
	private void ConnectedFailure(short cmd, NetState code)
	{
		// Every failure closes the wait and re-enables UI input on layer 0. Only the web login and
		// register commands also show a dialog, for ConnectFail or ConnectionTimeout.
		UICamera uicamera = UIcamera.GetComponent<UICamera>();
		uicamera.eventReceiverMask |= 1<<0;
		Debug.LogError("UIcamera"+UIcamera);
		Debug.Log("CallBack  code = "+code+cmd);
		NetworkMono.CloseWait();
		switch(cmd)
		{
		case CMD.CMD_LOGINWEB:
		{
			if(code == NetState.ConnectFail)
			{
				UICamera uicamera0 = UIcamera.GetComponent<UICamera>();
				uicamera0.eventReceiverMask |= 1<<0;
				Debug.Log("NetState.ConnectFail");
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","网络断开!!,请查看网络状态!或者启用wifi");
				UICamera uicamera1 = UIcamera.GetComponent<UICamera>();
				uicamera1.eventReceiverMask |= 1<<0;
			}
			else if(code == NetState.ConnectionTimeout)
			{
				UICamera uicamera0 = UIcamera.GetComponent<UICamera>();
				uicamera0.eventReceiverMask |= 1<<0;
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","连接超时重新请求！");
				UICamera uicamera1 = UIcamera.GetComponent<UICamera>();
				uicamera1.eventReceiverMask |= 1<<0;
			}
			break;
		}
		case CMD.CMD_REGISTID:
		{
			if(code == NetState.ConnectFail)
			{
				UICamera uicamera0 = UIcamera.GetComponent<UICamera>();
				uicamera0.eventReceiverMask |= 1<<0;
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","网络断开!!,请查看网络状态!或者启用wifi");
				UICamera uicamera1 = UIcamera.GetComponent<UICamera>();
				uicamera1.eventReceiverMask |= 1<<0;
			}
			else if(code == NetState.ConnectionTimeout)
			{
				UICamera uicamera0 = UIcamera.GetComponent<UICamera>();
				uicamera0.eventReceiverMask |= 1<<0;
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","连接超时重新请求！");
				UICamera uicamera1 = UIcamera.GetComponent<UICamera>();
				uicamera1.eventReceiverMask |= 1<<0;
			}
			break;
		}
		}
	}
	
	void FixedUpdate(){
		
		// Handles the stored connect result once per raised flag. On failure it may show a
		// reconnect dialog; on success it starts the handshake or adds the user.
		if(AddUserConnectCallbackFlag){
			AddUserConnectCallbackFlag = false;
			if(!args.IsSuccess)
			{
				bool isReconnect = true;
				//为防止断线后立即重连，每次重连都做cd，cd时间由安卓与ios定。时间到后可重新连接
				if(StaticInfo.brain==null)
				{
					isReconnect = true;
				}
				else
				{
					if( StaticInfo.brain.IsCanReconnection() )
					{
						isReconnect = true;
					}
					else
					{
						isReconnect = false;
						AddUserConnectCallbackFlag = true;
						return;
					}
				}
				if (!args.Reconnect && UIcamera != null)
				{
					UICamera uicamera = UIcamera.GetComponent<UICamera>();
					uicamera.eventReceiverMask |= 1<<0;
				}
				NetworkMono.CloseWait();
				if (UIcamera != null)
				{
					UICamera uicamera = UIcamera.GetComponent<UICamera>();
					uicamera.eventReceiverMask |= 1<<0;	
				}
				
				if(isReconnect)
				{
		            // The dialog's button starts the wait, then calls Reconnect when the
		            // transporter reports it can reconnect, or else starts a new connection
		            // through BeginConnectServer, and closes the dialog. The back button and cover
		            // callback are turned off, so the button is the only way out.
		            UIWarnDialogNew _tempDialogV=UIDialogFactory.CreateDialog<UIWarnDialogNew>(13);
		            _tempDialogV.Init("哎呀，你的网络不给力，正在重连中，请稍安勿躁~","重连",null,delegate (GameObject obj) {
		                           NetworkMono.StartWait();
						if (SocketTransporter.getInstanse().IsReconnect())
						{
							DebugWrapper.RedLog("重连");
							SocketTransporter.getInstanse().Reconnect();
						}
						else
						{
							DebugWrapper.RedLog("新连接");
							BeginConnectServer();
						}
						_tempDialogV.SetBackBtn(false);
						_tempDialogV.SetCoverCallback(null);
						_tempDialogV.Close(obj);
		                });
		            // In a level scene, the dialog is moved to the store layer.
		            if(UISkipScript.curSceneType == UISkipScript.Type.Level)
		            	_tempDialogV.SetLayer("store");
					_tempDialogV.SetCoverCallback(null);
					_tempDialogV.SetBackBtn(false);
				}



			}
			else
			{
				// connectVerifyFlag chooses between the handshake through ConnectFirstCallback and
				// sending AddUser straight away.
				if(connectVerifyFlag)
				{
					DebugWrapper.Log("conectSeq before ===="+StaticInfo.Setting.AccountNumber);
					TheNet.CreateTheNet(ConnectFirstCallback).ConnectReq(StaticInfo.Setting.AccountNumber);
				}
				else
				{
					TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
				}
			}
		}
		if(loadData!=null)
		{
			// Polls the loader each tick; any status other than Lost or Finish leaves it running.
			switch(loadData.curStatuc)
			{
			case LoginLoadData.Statuc.Lost:
			{
				NetworkMono.CloseWait();
				NetworkMono.Show("确定","登陆失败, 请重新登陆!!!");
				UICamera uicamera = UIcamera.GetComponent<UICamera>();
				uicamera.eventReceiverMask |= 1<<0;
				loadData = null;
				break;
			}
			case LoginLoadData.Statuc.Finish:
			{
				NetworkMono.CloseWait();
				UICamera uicamera = UIcamera.GetComponent<UICamera>();
				uicamera.eventReceiverMask |= 1<<0;
				
				// 新手引导情况
				Debug.Log("进入开场动画");
				// An empty or blank GuideStep becomes "1", a single step, so a player with no
				// guide data takes the one-or-two-step branch below.
				if(StaticInfo.GuideStep==null||StaticInfo.GuideStep.Trim()==string.Empty)
				{
					Debug.Log("12312312");
					StaticInfo.GuideStep = "1";
				}
				
				if (StaticInfo.GuideStep == null)
				{
					Debug.Log("进入开场动画");
					string[] strs = new string[]
					{ 
						"PlayerGuide"
					};
					UIPrefabManager.share.LoadPrefabsAtOnce(strs,(senderx3, ex3)=>
                    {
                        StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
                        StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
                        StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>();
                        StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>().CheckGuide();
                        DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
                    });
				}
				else if (StaticInfo.GuideStep != null)
				{
					//guidemanage.GuideSteps[0]  第几部引导
					string[] guideSum = StaticInfo.GuideStep.Split(',');
					// With one or two steps, such as "1" or "1,2", the login window is hidden and
					// destroyed and the guide prefab is created. The guide level is then selected
					// in NewBie mode and the Loading scene starts. More steps load the 3D garage
					// and go to the Cover scene instead.
					if(guideSum.Length==1|guideSum.Length==2)
					{
						//大地图引导
						if(UISkipScript.isTempLoginWindow)
                        {
						  GameObject.Find("LoginTempWindow(Clone)").SetActive(false);
                          UIPrefabManager.share.DestoryPrefab("LoginTempWindow(Clone)");
                        }
						else
                        {
						  GameObject.Find("LoginPrefabs_Adam(Clone)").SetActive(false);
                          UIPrefabManager.share.DestoryPrefab("LoginPrefabs_Adam(Clone)");
                        }
						
						string[] strs = new string[]
						{ 
							"PlayerGuide"
						};
						UIPrefabManager.share.LoadPrefabsAtOnce(strs,(senderx3, ex3)=>{
							StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
							StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
							StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>();
							StaticInfo.SelectLevelIndex = StaticInfo.GuideLevelIndex;
							StaticInfo.GameModel = StaticInfo.ModelType.NewBie;
							UISkipScript.ChangeScene(UISkipScript.Type.Loading);
							DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
						});
					}
					else
					{                     
						if(UISkipScript.isTempLoginWindow)
						{
						  GameObject.Find("LoginTempWindow(Clone)").SetActive(false);
                          UIPrefabManager.share.DestoryPrefab("LoginTempWindow(Clone)");
						}
						else
						{
						  GameObject.Find("LoginPrefabs_Adam(Clone)").SetActive(false);
                          UIPrefabManager.share.DestoryPrefab("LoginPrefabs_Adam(Clone)");
						}
						
						string[] strs = new string[]
						{ 
							"PlayerGuide"
						};
						UIPrefabManager.share.LoadPrefabsAtOnce(strs,(senderx3, ex3)=>
						{
							StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
							UISkipScript.Load3DCarGarage(true,(senderp, ea)=>{
								UISkipScript.CreateCarGarage();
								UISkipScript.ChangeScene(UISkipScript.Type.Cover);
							});
							StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
							StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>();
							DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
						});
					}
				}
				// Cleared so each Finish is handled only once.
				loadData = null;
				break;
			}
			}
		}
	}
	
	/// <summary>
	///服务器列表进行查询
	/// </summary>
	/// <param name='account'>account.</param>
	public void ServerManage(string account)
	{
		// Its reply is handled under CMD_SERVERLIST, which builds the server items.
		TheNet.CreateTheNet(CallBack).ServerList(account);
	}
	
	/// <summary>
	/// 保存当前服务器的SID
	/// </summary>
	/// <param name='account'>account.</param>
	/// <param name='sid'>sid.</param>
	public void ServerSaveSID( string account, string sid)
	{
		// The reply message is logged under CMD_SAVESID when the code is 0.
		TheNet.CreateTheNet(CallBack).SaveSid(account,sid);
	}
	
	//网络操作

	public void sendLogin (string username, string pwd)
	{
		// Web login; the reply's state code decides between opening the main window and showing
		// one of the two error dialogs.
		TheNet.CreateTheNet(CallBack).LoginWeb(username, pwd);
	}
	
	public void registerUser()
	{
		NetworkMono.StartWait();
		// Starts the wait indicator; the register reply fills the register window and closes it.
		TheNet.CreateTheNet(CallBack).RegistID();
	}
	
	public void addUser ()
	{
		NetworkMono.StartWait();
		// The socket connect starts only after a successful web login has set loginWebCode to 0;
		// its result arrives through AddUserConnectCallback.
		if(loginWebCode == 0)
		{
		    Debug.Log("----------port-------------"+UriUtil._BasePort);
			SocketTransporter.getInstanse().Connect(UriUtil._BaseIP,UriUtil._BasePort,AddUserConnectCallback,SocketGlobalCallback.SocketPushHandler);
		}
	}
	public void BeginGame()
	{
		// Sends AddUser directly, without the ConnectReq handshake.
		TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
	}

	/// <summary>
	/// 开始连接服务器.
	/// </summary>
	public void BeginConnectServer()
	{
		NetworkMono.StartWait();
		// Uses the same gate and connect call as addUser; the reconnect dialog calls this when a
		// new connection is needed.
		if(loginWebCode == 0)
		{
		    Debug.Log("----------port-------------"+UriUtil._BasePort);
			SocketTransporter.getInstanse().Connect(UriUtil._BaseIP,UriUtil._BasePort,AddUserConnectCallback,SocketGlobalCallback.SocketPushHandler);
		}
	}
	
	public void edituserpassword()
	{
		// Sends the user id shown in the register window, the stored old password and the new one
		// typed into the password input.
		TheNet.CreateTheNet(CallBack).EditPwd(loginwindwond.registerUserName.GetComponent<UILabel>().text,loginwindwond.editpwd,loginwindwond.registerPassword.GetComponent<UIInput>().value);
	}
	
	private void InidServers()
	{
		// Selects the server whose sid matches the saved serverSID: its label is shown, and its IP
		// and port become the connect target. With no match, the last item is used and its sid is
		// saved; for example, three servers with no match pick index 2. int.Parse throws if a port
		// is not numeric.
		for(int i = 0; i < Servercontrol.serverItem.Count; i ++)
		{
			GameObject go = Servercontrol.serverItem[i] as GameObject;
			if(go.GetComponent<ServerItemControl>().sid == StaticInfo.Setting.pn.serverSID)
			{
				GameObject goss;
				goss = go;
				GameObject.Find("ServersControl").GetComponent<Servercontrol>().serverLabel.GetComponent<UILabel>().text = goss.GetComponent<ServerItemControl>().ServerLabel.GetComponent<UILabel>().text;
				UriUtil._BasePort = int.Parse(goss.GetComponent<ServerItemControl>().port);
				UriUtil._BaseIP = goss.GetComponent<ServerItemControl>().IP;
				return;
			}
		}
		GameObject gos;
		gos = Servercontrol.serverItem[Servercontrol.serverItem.Count - 1] as GameObject;
		GameObject.Find("ServersControl").GetComponent<Servercontrol>().serverLabel.GetComponent<UILabel>().text = gos.GetComponent<ServerItemControl>().ServerLabel.GetComponent<UILabel>().text;
		UriUtil._BasePort = int.Parse(gos.GetComponent<ServerItemControl>().port);
		UriUtil._BaseIP = gos.GetComponent<ServerItemControl>().IP;
		StaticInfo.Setting.pn.serverSID = gos.GetComponent<ServerItemControl>().sid;
	}

	//获取姑娘的金币值
	private void girlValue()
	{
		// Requests the girl list with "0"; the reply sets girlUpdateProperty from an equipped
		// girl.
		TheNet.CreateTheNet(CallBack).GetGirls(StaticInfo.Setting.Uid,"0");
	}

	private void getPowerShopCount()
	{
		// The reply sets ShopPower.currentCount.
		TheNet.CreateTheNet(CallBack).StrengthShopInfo(StaticInfo.Setting.Uid);
	}
    /// <summary>
    /// 总公告进行
    /// </summary>
    public void noticeNet()
    {
    	// The reply builds the notice prefab under CMD_ANNOUNCEMENT.
    	TheNet.CreateTheNet(CallBack).GetAnnouncementList();
    }
}
