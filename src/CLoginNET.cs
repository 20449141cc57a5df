/*
 * Drives the client side of login over the socket connection. It registers itself as a network
 * processor, sends the account and follow-up requests, and turns each server reply into shared
 * StaticInfo state. A successful CMD_ADDUSER reply resets SendNum, copies the player record into
 * StaticInfo.Setting.pn and fires the follow-up requests. Eight reply types increment SendNum.
 * FixedUpdate polls that counter and, once it reaches eight, saves the profile and starts
 * LoginLoadData. It then watches the load status to either report failure or leave the login
 * screen for the guide or garage flow.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;


/// <summary>
/// Network processor for the login commands; it must stay alive until the follow-up replies arrive,
/// since only this instance counts them and advances the login in FixedUpdate.
/// </summary>
public class CLoginNET : MonoBehaviour,INetworkProcessor
{

	public Camera UIcamera;
	public LoginWindown loginwindwond;
	public Servercontrol serverControl;
	SocketConnectedEventArgs args;
	/// <summary>
	/// Armed at the end of a successful add-user reply and cleared by FixedUpdate when loading
	/// starts, so the save-and-load step runs once per successful reply.
	/// </summary>
	bool isStartnow =false;
	/// <summary>
	/// Number of counted follow-up replies received since the last successful add-user reply;
	/// FixedUpdate waits for it to reach eight.
	/// </summary>
	int SendNum;
	public LoginLoadData loadData;
	/// <summary>
	/// Stops FixedUpdate from showing the failure dialog again after a Lost status has been
	/// handled; reset whenever a new load starts.
	/// </summary>
	bool lostHandled;

	/// <summary>
	/// Always reports true and ignores assignments, so this processor cannot be switched off
	/// through the property.
	/// </summary>
	public bool Enabled
	{
		get{return true;}
		set{}
	}

	/// <summary>
	/// Dispatches a reply by its command code and updates shared state. Every path, including
	/// commands with no case here, returns false.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		switch (msg.Header.Cmd)
		{
			case CMD.CMD_ADDUSER:
			{
				NET_ADDUSER login = msg.ToObject<NET_ADDUSER>();

				// A status of -1 gets its own dialog asking the player to register again; any
				// other non-zero status shows the raw code. Both end the attempt without touching
				// SendNum or isStartnow.
				if(login.status == -1)
				{
					NetworkMono.CloseWait();			
					NetworkMono.Show("确定","服务器君清除了数据,请重新注册.", () =>
					    {
						
					});
					
					// ORs in bit 0 so the UI camera again delivers events to objects on layer 0,
					// leaving the other mask bits as they are; both error paths and FixedUpdate
					// repeat this when a login attempt ends.
					UICamera uic = UIcamera.GetComponent<UICamera>();
					uic.eventReceiverMask |= 1;
					return false;
				}
				else if(login.status !=0)
				{
					NetworkMono.CloseWait();	
					NetworkMono.Show("确定","错误信息login.status="+login.status, () =>
					{
						
					});
					
					UICamera uic = UIcamera.GetComponent<UICamera>();
					uic.eventReceiverMask |= 1;
					return false;
				}

				// Logs the Uid held before the reply's uid is stored on the next line.
				DebugWrapper.Log("addUserCallBack=="+StaticInfo.Setting.Uid);
				StaticInfo.Setting.Uid = login.user.uid;

				// The counter is reset before any follow-up request is sent, so only replies to
				// this login attempt count toward the eight.
				SendNum=0;
				GetUserInfo(StaticInfo.Setting.Uid);
				
				// Puts the saved account and password back into the login window's input fields.
				loginwindwond.inputUserName_loginwindon.GetComponent<UIInput>().value= StaticInfo.Setting.AccountNumber;
				loginwindwond.inputPassword_loginwindown.GetComponent<UIInput>().value = StaticInfo.Setting.PasswordNumber;
				
				NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
				
				// The last entry of userMainTasks becomes the current main task; a null or empty
				// array leaves the previous value in place.
				if(login.user_extra.userMainTasks!=null && login.user_extra.userMainTasks.Length>0){
					MainLineTaskStatic.userMainTask = login.user_extra.userMainTasks[login.user_extra.userMainTasks.Length-1];
				}

				//是否需要新手引导
				GetNewHandGuide(StaticInfo.Setting.Uid);
				
				// All lists are emptied before refilling so a repeated login does not append a
				// second copy of the player's items.
				StaticInfo.Setting.pn.pcarList.Clear();
				StaticInfo.Setting.pn.honorList.Clear();
				StaticInfo.Setting.pn.beautyList.Clear();
				StaticInfo.Setting.pn.propsList.Clear();
				StaticInfo.Setting.pn.cardList.Clear();
				StaticInfo.Setting.pn.friendList.Clear();
				StaticInfo.Setting.pn.n2List.Clear();
				
				StaticInfo.Setting.pn.uid = login.user.uid;
				StaticInfo.Setting.pn.deviceId = login.user.deviceId;
				// The server id is kept as a string; AddUser parses it back with int.Parse, so it
				// must stay a plain integer text such as "3".
				StaticInfo.Setting.pn.serverSID = login.user.sid + "";
				StaticInfo.Setting.pn.level = login.user.level;
				StaticInfo.Setting.pn.nickName = login.user.nickName;
				StaticInfo.Setting.pn.friendNum = login.user.friendNum;
				StaticInfo.Setting.pn.maxFriendNum = login.user.maxFriendNum;
				StaticInfo.Setting.pn.mark = login.user.mark;
				StaticInfo.Setting.pn.vipLevel = login.user.vipLevel;
				StaticInfo.Setting.pn.gold = login.user.gold;
				StaticInfo.Setting.pn.diamond = login.user.diamond;
				StaticInfo.Setting.pn.cups = login.user.cups;
				StaticInfo.Setting.pn.cardNum = login.user.cardNum;
				StaticInfo.Setting.pn.honorNum = login.user.honorNum;
				StaticInfo.Setting.pn.maxCardNum = login.user.maxCardNum;
				StaticInfo.Setting.pn.unionId = login.user.unionId;
				StaticInfo.Setting.pn.created = login.user.created;
				
				StaticInfo.Setting.pn.guideGameFinished = login.user.guideGameFinished;		

				//用户是否通关暗香幽魂,开启车的展示及预览功能
				StaticInfo.Setting.pn.levelOpen = login.user.levelOpen;
				StaticInfo.Setting.pn.carOpen = login.user.carOpen;


				StaticInfo.Setting.pn.carNum = login.user.carNum;
				StaticInfo.Setting.pn.everyDayMissionFinished = login.user.everyDayMissionFinished;
				StaticInfo.Setting.pn.propsNum = login.user.propsNum;
				StaticInfo.Setting.pn.champaign = login.user.champaign;
				StaticInfo.Setting.pn.currentCar = login.user.currentCar;
				StaticInfo.Setting.pn.currentChenghao = login.user.currentChenghao;
				StaticInfo.Setting.pn.gender = login.user.gender;
				StaticInfo.Setting.pn.strength = login.user.strength;
				StaticInfo.Setting.pn.extraStrength = login.user.extraStrength;
				StaticInfo.Setting.pn.maxStrength = login.user.maxStrength;
				StaticInfo.Setting.pn.avatar = login.user.avatar;
				StaticInfo.Setting.pn.levelValue = login.user.levelValue;
				StaticInfo.Setting.pn.useNitrogenValue = login.user.useNitrogenValue;
				StaticInfo.Setting.pn.useWeaponValue = login.user.useWeaponValue;
				StaticInfo.Setting.pn.strengthenCarValue = login.user.strengthenCarValue;
				StaticInfo.Setting.pn.girlValue = login.user.girlValue;
				StaticInfo.Setting.pn.pileUpValue = login.user.pileUpValue;
				StaticInfo.Setting.pn.bossHurtValue = login.user.bossHurtValue;
				StaticInfo.Setting.pn.cardValue = login.user.cardValue;
				StaticInfo.Setting.pn.overtakeValue = login.user.overtakeValue;
				StaticInfo.Setting.pn.gemValue = login.user.gemValue;
				StaticInfo.Setting.pn.firstPassValue = login.user.firstPassValue;
					
				StaticInfo.Setting.pn.lifePieces     = login.user.lifePieces;
				StaticInfo.Setting.pn.speedPieces    = login.user.speedPieces;
				StaticInfo.Setting.pn.accPieces      = login.user.accPieces;
				StaticInfo.Setting.pn.defencePieces  = login.user.defensePieces;
				StaticInfo.Setting.pn.bodyPieces     = login.user.bodyPieces;
				StaticInfo.Setting.pn.money          = login.user.money;
				StaticInfo.Setting.pn.lastLogin      = login.user.lastLogin;
				StaticInfo.Setting.pn.lastLoginIP    = login.user.lastLoginIP;
				StaticInfo.Setting.pn.totalLoginTimes= login.user.totalLoginTimes;
				StaticInfo.Setting.pn.nickNameSet    = login.user.nickNameSet;
				StaticInfo.Setting.pn.logindaytimes  = login.user.logindaytimes;
				StaticInfo.Setting.pn.pcarPieces     = login.user.pcarPieces;
				
				// A fresh TitleSaveValue receives copies of the same counters already stored on pn
				// itself.
				StaticInfo.Setting.pn.titleValue                    = new TitleSaveValue();
				StaticInfo.Setting.pn.titleValue.bossHurtValue      = login.user.bossHurtValue;                   
				StaticInfo.Setting.pn.titleValue.cardValue          = login.user.cardValue;                       
				StaticInfo.Setting.pn.titleValue.firstPassValue     = login.user.firstPassValue;                 
				StaticInfo.Setting.pn.titleValue.gemValue           = login.user.gemValue;
				StaticInfo.Setting.pn.titleValue.girllValue          =  login.user.girlValue;
				StaticInfo.Setting.pn.titleValue.levelValue          =  login.user.levelValue;
				StaticInfo.Setting.pn.titleValue.overtakeValue      = login.user.overtakeValue;                 
				StaticInfo.Setting.pn.titleValue.pileUpValue        = login.user.pileUpValue;            
				StaticInfo.Setting.pn.titleValue.strengthenCarValue = login.user.strengthenCarValue;               
				StaticInfo.Setting.pn.titleValue.useNitrogenValue   = login.user.useNitrogenValue;          
				StaticInfo.Setting.pn.titleValue.useWeaponValue     = login.user.useWeaponValue; 
				StaticInfo.Setting.pn.star           = login.user.star;
				// Only the id of the current weapon is known here; the CMD_GETUSERWEAPONLIST
				// handler later sets userWeaponObj to the list entry whose weapondId equals this
				// id.
				StaticInfo.Setting.pn.userCurrentWeapon               = null;
				StaticInfo.Setting.pn.userCurrentWeaponID             = login.user.currentWeapon;
				StaticInfo.Setting.pn.recharge                        = login.user.recharge;
				
				
				// Push counters start from zero for each successful login.
				StaticInfo.Setting.goldPush=0;
				StaticInfo.Setting.diamondPush=0;
				StaticInfo.Setting.starPush=0;
				
				
				StaticInfo.Setting.pn.WeaponIntensify_currentMaterial=login.user.weaponStrength;
				StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial=login.user.weaponUpgrade;
					
				StaticInfo.Setting.pn.grail=login.user.grail;
				StaticInfo.Setting.pn.achievement=login.user.achievement;
				StaticInfo.Setting.pn.lottery=login.user.lottery;


				StaticInfo.Setting.pn.isDrawMaterail = login.user_extra.isDrawMaterail;
				StaticInfo.Setting.pn.honor=login.user_extra.honor;
				StaticInfo.DailyTaskNum=login.user_extra.everyDayTask;

				// Each copy is skipped when the server sends a null array; since the target lists
				// were cleared above, that leaves them empty.
				if(login.user_extra.userFriendList!=null)
				{
					for(int i=0 ; i< login.user_extra.userFriendList.Length ; i++)
					{
						StaticInfo.Setting.pn.friendList.Add(login.user_extra.userFriendList[i]);
					}
				}
				
				if(login.user_extra.userCardList!=null)
				{
					for(int i=0 ; i< login.user_extra.userCardList.Length ; i++)
					{
						StaticInfo.Setting.pn.cardList.Add(login.user_extra.userCardList[i]);
					}
				}
				
				if(login.user_extra.propsList!=null)
				{
					for(int i=0 ; i< login.user_extra.propsList.Length ; i++)
					{	
						StaticInfo.Setting.pn.propsList.Add(login.user_extra.propsList[i]);
					}
				}
				
				if(login.user_extra.userGirlList!=null)
				{
				
					for(int i=0 ; i< login.user_extra.userGirlList.Length ; i++)
					{
						StaticInfo.Setting.pn.beautyList.Add(login.user_extra.userGirlList[i]);
					}
				}
				
				if(login.user_extra.buyInfo != null)
				{
					// The buy-info array is replaced only when the reply carries one; with a null
					// buyInfo the array from an earlier login stays.
					StaticInfo.Setting.pn.arrayBuyInfo = new GiftHandler[login.user_extra.buyInfo.Length];
					for(int i=0 ; i< login.user_extra.buyInfo.Length ; i++)
					{
						GiftHandler handler = new GiftHandler();
						handler.Init(login.user_extra.buyInfo[i]);	
						StaticInfo.Setting.pn.arrayBuyInfo[i] = handler;
					}
				}
				
				if(login.user_extra.userChengHaoList!=null)
				{
					for(int i=0 ; i< login.user_extra.userChengHaoList.Length ; i++)
					{
						StaticInfo.Setting.pn.honorList.Add(login.user_extra.userChengHaoList[i]);
					}
				}
				
				if(login.user_extra.userPCarList != null)
				{
					StaticInfo.Setting.pn.pcarList.Clear();
					for(int i=0 ; i< login.user_extra.userPCarList.Length ; i++)
					{
						StaticInfo.Setting.pn.pcarList.Add(login.user_extra.userPCarList[i]);
					}
				}
				
				if(login.user_extra.userN2oList!=null && login.user_extra.userN2oList.Length>0)
				{
					for(int i=0 ; i< login.user_extra.userN2oList.Length ; i++)
					{
						StaticInfo.Setting.pn.n2List.Add(login.user_extra.userN2oList[i]);
					}
					// The first N2O entry becomes the current one; the as-cast yields null if that
					// element is not a UserN2O.
					StaticInfo.CurrentCarN2O = StaticInfo.Setting.pn.n2List[0] as UserN2O;
				}
				
				//初始化CD
				StaticInfo.Setting.pn.enhanceCDList = new ArrayList();
				
				// enhanceCDList was replaced just above, before this request goes out, so the CD
				// reply appends into an empty list. The CMD_GETMSG request sent below has no case
				// in Process and is not counted.
				GetCDList(StaticInfo.Setting.Uid);
				
				//死夜体力数量
				getPowerShopCount();

				//玩家邮件确认
				GetUserMail(StaticInfo.Setting.Uid);
				
				//获取消息
				GetMsg(StaticInfo.Setting.Uid);
				
				//获取玩家武器
				GetUserWeaponList(StaticInfo.Setting.pn.uid);
				
				//获取成就列表
				GetAchievements(StaticInfo.Setting.Uid);
			
				
				// Set only after every follow-up request has been sent, arming the SendNum check
				// in FixedUpdate.
				isStartnow=true;
				return false;
			}
			case CMD.CMD_GETACHIEVEMENTS:
			{
				
				AchievementInfo achievementInfo = msg.ToObject<AchievementInfo>();
				// The list is stored only on result 0, but the reply is counted either way so a
				// failure cannot stall the login.
				if(achievementInfo.result.result == 0){
					
					StaticInfo.AchievementData = achievementInfo.list;
					
				}
				SendNum++;
				return false;
			
			}
			

			case CMD.CMD_GET_CD_LIST:
				{
					
					StrengthCDTimeList ListcdTime = msg.ToObject<StrengthCDTimeList>();
					if(ListcdTime.result.result == 0){
						
						// A null list is still counted; break leaves the switch and reaches the
						// final return false.
						if (ListcdTime.cdTimes == null) {
							SendNum++;
							break;
						}
						
						foreach (PcarCDTime s in ListcdTime.cdTimes){
							
							// Only cooldowns that have not yet ended are kept. For example, a
							// cdTime that converts to a moment later than StaticInfo.ServerTime
							// stays; one already past is dropped.
							if(UITool.LongToDataTime(s.cdTime) > StaticInfo.ServerTime){
								StaticInfo.Setting.pn.enhanceCDList.Add(s);
							}
						}
					}
					SendNum++;
					return false;

				}
			case CMD.CMD_GETUSERMAIL:
			{
				
				UserSystemMailInfo mList = msg.ToObject<UserSystemMailInfo>();
				MessageNewManager.AddEmail(mList);
				StaticInfo.Setting.IsPuchEmail = true;
				SendNum++;
				return false;
			}
			case CMD.CMD_SERVERLIST:
			{
				NET_SERVERLIST SLmsg = msg.ToObject<NET_SERVERLIST>();
				if(SLmsg.state.code == 0)
				{
					// Runs only when state.code is 0; the item count is recorded before the
					// asynchronous prefab loads create the items.
					serverControl.servers =SLmsg.server.Length;
					for(int i = 0; i < SLmsg.server.Length; i++)
					{
						
						
						string[] ServerPrefab ={"ServerItem"};
						// A per-iteration copy of i is captured because the callback runs later,
						// and every callback would otherwise see the shared loop variable.
						int num = i;
						UIPrefabManager.share.LoadPrefabsAtOnce(ServerPrefab,
						(senderx3,ex3)=>{
						GameObject go = UIPrefabManager.share.Create("ServerItem");
						go.transform.parent = serverControl.Grid.transform;
						go.transform.localScale = new Vector3(1,1,1);
						go.GetComponent<ServerItemControl>().ServerLabel.GetComponent<UILabel>().text =SLmsg.server[num].serverNum;
						// Server ids given to the items are 1-based: the first entry gets ServerID
						// 1.
						go.GetComponent<ServerItemControl>().ServerID = num+1;
						go.GetComponent<ServerItemControl>().port = SLmsg.server[num].port;
						go.GetComponent<ServerItemControl>().IP = SLmsg.server[num].ip;
						go.GetComponent<ServerItemControl>().sid = SLmsg.server[num].sid;
						// The callback for the last index triggers the grid reposition and
						// schedules "InidServers" by name with zero delay.
						if(num == SLmsg.server.Length-1)
						{
							serverControl.Grid.GetComponent<UIGrid>().repositionNow = true;
							Invoke("InidServers",0f);
						}
						});
					}
				}
				if(SLmsg.state.code == 1)
				{
				}	
				return false;
			}
			case CMD.CMD_SAVESID:
			{
				NET_SAVESID SidMsg = msg.ToObject<NET_SAVESID>();
				if(SidMsg.state.code == 0)		
				{}
				else if(SidMsg.state.code == 1)
				{
				}
				return false;
			}
			case CMD.CMD_GETGIRLS:
				{
					//当前女郎
				UserGirlResponse ugr=msg.ToObject<UserGirlResponse>();	
					
					// Each equipped girl overwrites girlUpdateProperty, so if several are marked
					// equipped the last one in the list wins; this reply is not counted.
					if(ugr.girList != null){
					
						for(int i=0;i<ugr.girList.Count;i++){
							if (ugr.girList[i].isEquip) {
								StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(ugr.girList[i].bloodAdd,ugr.girList[i].n2Add,ugr.girList[i].invincibleTime,ugr.girList[i].ghostTime,ugr.girList[i].roadBarTime);
							}
						}
						
					}
					return false;
				}
			case CMD.CMD_GETUSERWEAPONLIST:
			{		
					WeaponResponse weaponObject = msg.ToObject<WeaponResponse>();		
					// The system weapon list is requested after every user weapon reply. That
					// reply is one of the eight counted.
					GetSystemWeapon(StaticInfo.Setting.pn.uid);
					if(weaponObject.result.result == 0)
					{		
						// A null weapon list is stored as null, which the system weapon handler
						// then treats as a player with no weapons.
						if(weaponObject.userWeapons==null){
							StaticInfo.InitUserWeaponList=null;
							SendNum++;
							return false;
						}

						StaticInfo.InitUserWeaponList = weaponObject.userWeapons;						//玩家数据;
						// Scans the whole list; if the current weapon id appears more than once,
						// the last match becomes userWeaponObj.
						for(int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
						{
							if(StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
							{
								StaticInfo.Setting.pn.userWeaponObj = StaticInfo.InitUserWeaponList[i];   /// 把当前武器信息存储下来
							}
						}
					}
					// Counted on every path; a non-zero result leaves InitUserWeaponList as it
					// was.
					SendNum++;
					return false;
			}
			case CMD.CMD_SYSTEMWEAPON:
			{
					WeaponResponse weaponObject = msg.ToObject<WeaponResponse>();		
					if(weaponObject.result.result == 0)
					{
							// Reads InitUserWeaponList, which the user weapon reply handler
							// assigns; that handler is also where this request is sent.
							StaticInfo.InitConfigurationWeaponList = weaponObject.weapons;		//系统数据;	
							
							if(StaticInfo.InitUserWeaponList==null || StaticInfo.InitUserWeaponList.Count==0){	// 如果用户没有武器
								SendNum++;
								return false;
							}
							
							for(int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
							{
								if(StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID)){
									
									// The current weapon's info type depends on its strength
									// level. For example, strengthLevel 10 of maxStrengthLevel 10
									// asks for "upgrade", and 7 of 10 asks for "strength". Only
									// the first matching weapon is used because of the break.
									if(StaticInfo.InitUserWeaponList[i].strengthLevel == StaticInfo.InitUserWeaponList[i].maxStrengthLevel){
										GetWeaponInfo(StaticInfo.Setting.pn.uid,StaticInfo.InitUserWeaponList[i].weapondId,"upgrade");
									}else{
										GetWeaponInfo(StaticInfo.Setting.pn.uid,StaticInfo.InitUserWeaponList[i].weapondId,"strength");
									}
									break;
								}
							}
					}
				SendNum++;
					return false;
			}
			case CMD.CMD_GETWEAPONINFO:
			{
				WeaponUpgradeInfo weaponObject = msg.ToObject<WeaponUpgradeInfo>();	
				
				// Not counted in SendNum, so loading can start before this reply arrives.
				StaticInfo.InitWeaponUpgradeInfo = weaponObject;
			
				return false;
			}
			//新手引导阶段
			case CMD.CMD_GETNEWHANDGUIDE:
			{ 
				NET_NEWHANDREQ wm=msg.ToObject<NET_NEWHANDREQ>();
				
				if(wm.info!=null){
					// The info field is JSON that LitJson maps onto GuideSerializable; its steps
					// are joined with commas into GuideStep.
					StaticInfo.gs = JsonMapper.ToObject<GuideSerializable>(wm.info);
					StaticInfo.GuideStep = String.Join(",", StaticInfo.gs.GuideSteps);
					
				}else{
					// With no info, gs becomes a fresh object but GuideStep keeps whatever value
					// it already had.
					StaticInfo.gs = new GuideSerializable();
				}
				
				if(StaticInfo.GuideStep == null || StaticInfo.GuideStep.Trim() == string.Empty)
				{
				}
				else if(StaticInfo.GuideStep != null)
				{
					// The number of comma-separated fields decides the branch. "1" or "1,2" clears
					// all the isIns flags, while "1,2,3" or more loads the LoadingFantasyUIChange
					// prefab and sets them all true. An empty or blank GuideStep changes neither.
					string[] strSplitArr = StaticInfo.GuideStep.Split(new char[]{','});	
					
					if(strSplitArr.Length == 1 | strSplitArr.Length ==2)
					{
						StaticInfo.isInsAcc = false;
						StaticInfo.isInsBlo = false;
						StaticInfo.isInsDeacc = false;
						StaticInfo.isInsFly = false;
						StaticInfo.isInsGho = false;
						StaticInfo.isInsGold = false;
						StaticInfo.isInsInv = false;
						StaticInfo.isInsRoad = false;
					}
					else
					{
						
						// The flags are set inside the load callback, so they stay unchanged until
						// the prefab has loaded; the garage load below starts right away without
						// waiting for it.
						string[] ServerPrefab ={"LoadingFantasyUIChange"};
						UIPrefabManager.share.LoadPrefabsAtOnce(ServerPrefab,
						(senderx3,ex3)=>{
						UIPrefabManager.share.Create("LoadingFantasyUIChange");
						
						StaticInfo.isInsAcc = true;
						StaticInfo.isInsBlo = true;
						StaticInfo.isInsDeacc = true;
						StaticInfo.isInsFly = true;
						StaticInfo.isInsGho = true;
						StaticInfo.isInsGold = true;
						StaticInfo.isInsInv = true;
						StaticInfo.isInsRoad = true;

						});
						
						if(!UIPrefabManager.share.GarageIsLoaded){
							UIPrefabManager.share.LoadCarGarage(null);
						}
					}

					
				}

				SendNum++;
				return false;
				
			}
			case CMD.CMD_GETUSERINFO:
			{
				NET_GETUSERINFO message = msg.ToObject<NET_GETUSERINFO>();
				
				// New lists are created on every reply, so the Clear calls run on lists that are
				// already empty and the data never mixes with an earlier reply.
				StaticInfo.newGirlData = new List<UserGirl>();
				
				if(StaticInfo.newGirlData != null)
				{
					StaticInfo.newGirlData.Clear();
				}
				
				StaticInfo.newCardData = new List<Card>();
				
				if(StaticInfo.newCardData != null)
				{
					StaticInfo.newCardData.Clear();
				}
				
				StaticInfo.userCardData = new List<Card>();	// 旧牌;
				
				if(StaticInfo.userCardData != null)
				{
					StaticInfo.userCardData.Clear();
				}
				
				if(message.user_extra != null)
				{
					if(message.user_extra.userGirlList != null)
					{
						for(int i = 0; i < message.user_extra.userGirlList.Length; i++)
						{
							// Each girl is copied field by field into a new UserGirl rather than
							// storing the received object.
							UserGirl userGirl = new UserGirl();
							userGirl.ID = message.user_extra.userGirlList[i].ID;
							userGirl.GIRLID = message.user_extra.userGirlList[i].GIRLID;
							userGirl.isEquip = message.user_extra.userGirlList[i].isEquip;
							userGirl.level = message.user_extra.userGirlList[i].level;
							userGirl.bloodAdd = message.user_extra.userGirlList[i].bloodAdd;
							userGirl.n2Add = message.user_extra.userGirlList[i].n2Add;
							userGirl.invincibleTime = message.user_extra.userGirlList[i].invincibleTime;
							userGirl.ghostTime = message.user_extra.userGirlList[i].ghostTime;
							userGirl.roadBarTime = message.user_extra.userGirlList[i].roadBarTime;
							StaticInfo.newGirlData.Add(userGirl);
						}
					}
					
					if(message.user_extra.cardHouseInfo != null)
					{
						// Card storage usage and capacity go to CardsEIScriptManage only when
						// cardHouseInfo is present.
						CardsEIScriptManage.curStorageCardNum = message.user_extra.cardHouseInfo.cardCount;
						
						CardsEIScriptManage.curStorageNum = message.user_extra.cardHouseInfo.maxCapacity;
						
						if(message.user_extra.cardHouseInfo.cards != null)
						{
							for(int i = 0; i < message.user_extra.cardHouseInfo.cards.Count; i++)
							{
								Card c = new Card();
								c = message.user_extra.cardHouseInfo.cards[i];
								StaticInfo.newCardData.Add(c);
							}
						}
					}
					
					if(message.user_extra.userCardList != null)
					{
						for(int i = 0; i < message.user_extra.userCardList.Length; i++)
						{
							StaticInfo.userCardData.Add(message.user_extra.userCardList[i]);
						}
					}
				}
				
				SendNum++;
				return false;
			}
			case CMD.CMD_NOTICE:
			{
				
				List<Announcement> sml = msg.ToObject<List<Announcement>>();
				// Only the first notice reply builds the notice UI; later replies are ignored
				// while StaticInfo.noticeManage is set. This reply is not counted.
				if(StaticInfo.noticeManage == null)
				{
					// Removes a leftover notice instance before a new one is loaded.
					if(GameObject.Find("NoticePrefabs(Clone)")!=null)
					{
						GameObject.Destroy(GameObject.Find("NoticePrefabs(Clone)"));
					}
					
					NetWorkTool.LoadPrefab("NoticePrefabs",delegate(GameObject go)
					{
						// Parked far off-screen and kept across scene loads, so the notice object
						// persists for the rest of the session.
						go.transform.position = new Vector3(50000,100000,0) ;
						GameObject.DontDestroyOnLoad(go);
						StaticInfo.noticeManage = go;
						// Adds one item per announcement, passing its weight as a string.
						for (int i = 0; i < sml.Count; i++)
						{
							StaticInfo.noticeManage.GetComponentInChildren<NoticeManage>().setNoticeItem(sml[i].weight.ToString(),sml[i].title,sml[i].type,sml[i].isNew,sml[i].content);
						}
					});
				}

				return false;
			}
			//死夜体力
			case CMD.CMD_SHOPINFOSTRENGTH:
			{
				// Stores how many strength purchases have been made so far; counted toward the
				// eight.
				ShopPower.currentCount = msg.ToObject<NET_SHOPINFOSTRENGTH>().currBuyCount;
				SendNum++;
				return false;
			}
		}
		return false;
	}
	void Awake(){}
	/// <summary>
	/// Registration in Start is paired with removal in OnDestroy, so replies stop reaching a
	/// destroyed instance.
	/// </summary>
	void Start(){CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);}
	void OnDestroy() {CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);}
	/// <summary>
	/// Polls each physics step: first for the moment all login data has arrived, then for the
	/// result of LoginLoadData.
	/// </summary>
	void FixedUpdate()
	{
		// The eight counted replies are user info, guide step, CD list, strength shop count, user
		// mail, user weapon list, achievements and system weapon. The counter counts replies, not
		// distinct commands.
		if(isStartnow&&SendNum>=8)
		{
		
			// Cleared first so the profile is saved and loading started only once per armed login.
			isStartnow=false;
			FileOperation.SaveProfile();
			// A new load attempt may report Lost again, so the failure guard is reset here.
			lostHandled=false;
			
			LoginLoadData.LoginLoadData_Net();
		}
		
		// loadData.curStatuc is checked only once LoginLoadData.isOnce is true.
		if(LoginLoadData.isOnce && !lostHandled){
			switch(loadData.curStatuc){
				case LoginLoadData.Statuc.Lost:
					NetworkMono.CloseWait();
					NetworkMono.Show("确定","登陆失败, 请重新登陆!!!", null);
					UICamera uic = UIcamera.GetComponent<UICamera>();
					uic.eventReceiverMask |= 1;
					// Setting lostHandled ends the Lost handling for this attempt.
					lostHandled=true;
				break;
				case LoginLoadData.Statuc.Finish:
					NetworkMono.CloseWait();
					UICamera uic_Finish = UIcamera.GetComponent<UICamera>();
					uic_Finish.eventReceiverMask |= 1;
					// A player with no recorded guide step is treated as being at step "1", which
					// then takes the one-or-two-field path below.
					if(StaticInfo.GuideStep == null || StaticInfo.GuideStep.Trim() == string.Empty)
					{
						StaticInfo.GuideStep = "1";
					}
					
					
					
					if(StaticInfo.GuideStep == null)
					{
							
						string[] ServerPrefab ={"PlayerGuide"};
						UIPrefabManager.share.LoadPrefabsAtOnce(ServerPrefab,
						(senderx3,ex3)=>
						{
							StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
							StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
							StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>();
							
							StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>().CheckGuide();
							
							
							GameObject.DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
						});
					}
					else if(StaticInfo.GuideStep != null)
					{
						// For example, "1" or "1,2" sends the player into the newbie guide level
						// through the Loading scene; three or more fields load the 3D garage and
						// go to the Cover scene.
						string[] strSplitArr = StaticInfo.GuideStep.Split(new char[]{','});	
					
						 if(strSplitArr.Length == 1 | strSplitArr.Length ==2)
						 {
							// Which login window exists depends on UISkipScript.isTempLoginWindow;
							// it is hidden and then destroyed through UIPrefabManager.
							if(UISkipScript.isTempLoginWindow){
								GameObject.Find("LoginTempWindow(Clone)").SetActive(false);
								UIPrefabManager.share.DestoryPrefab("LoginTempWindow(Clone)");
							}else{
								GameObject.Find("LoginPrefabs_Adam(Clone)").SetActive(false);
								UIPrefabManager.share.DestoryPrefab("LoginPrefabs_Adam(Clone)");
							}
							string[] ServerPrefab ={"PlayerGuide"};
							UIPrefabManager.share.LoadPrefabsAtOnce(ServerPrefab,
							(senderx3,ex3)=>
							{
								
								StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
								StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
								StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>();
								
								// The newbie level index and game model are set before ChangeScene
								// so the Loading scene picks them up.
								StaticInfo.SelectLevelIndex = StaticInfo.GuideLevelIndex;
								StaticInfo.GameModel = StaticInfo.ModelType.NewBie;
								UISkipScript.ChangeScene(UISkipScript.Type.Loading);
								
								GameObject.DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
							});
						 }
						 else
						 {
							if(UISkipScript.isTempLoginWindow){
								GameObject.Find("LoginTempWindow(Clone)").SetActive(false);
								UIPrefabManager.share.DestoryPrefab("LoginTempWindow(Clone)");
							}else{
								GameObject.Find("LoginPrefabs_Adam(Clone)").SetActive(false);
								UIPrefabManager.share.DestoryPrefab("LoginPrefabs_Adam(Clone)");
							}
							string[] ServerPrefab ={"PlayerGuide"};
							UIPrefabManager.share.LoadPrefabsAtOnce(ServerPrefab,
							(senderx3,ex3)=>
							{
								StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
								
								// The garage is created and the scene changed only after the 3D
								// garage has finished loading.
								UISkipScript.Load3DCarGarage(true,delegate(object senderp, EventArgs ea) {
									UISkipScript.CreateCarGarage();
									UISkipScript.ChangeScene(UISkipScript.Type.Cover);
								});
								
								
								StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
								StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>();
								
								GameObject.DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
							});
						 }
					}
					
			break;
			}
		}
	}
	
	
	/// <summary>
	/// Sends the registration request with this device's identifier and the selected server; the
	/// reply is handled in the CMD_ADDUSER case. It returns true once the send call returns.
	/// </summary>
	public static bool AddUser(string account)
	{
		NET_ADDUSER req = new NET_ADDUSER();
		
		req.deviceId = SystemInfo.deviceUniqueIdentifier;
		req.account = account;
		// int.Parse throws if serverSID is not integer text, so the server must be chosen before
		// this is called.
		req.sid = int.Parse( StaticInfo.Setting.pn.serverSID);
		req.deviceLog=DeviceLog.CreateFactory();
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ADDUSER, req);
		return true;
	}

	/// <summary>
	/// Like the other request helpers below, it only sends and returns true; results arrive later
	/// through Process.
	/// </summary>
	public bool GetUserInfo(string uid)
	{
		NET_GETUSERINFO req = new NET_GETUSERINFO();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERINFO, req);
		return true;
	}

	
	public bool GetNewHandGuide(string uid){
		NET_NEWHANDREQ req = new NET_NEWHANDREQ();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETNEWHANDGUIDE, req);
		return true;
	}
	
	public bool GetCDList(string uid){
		NET_GET_CD req = new NET_GET_CD();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GET_CD_LIST, req);
		return true;
	}
	
	//玩家邮件确认
	public bool GetUserMail(string uid)
	{
		NET_GETMAIL msg = new NET_GETMAIL();
		msg.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERMAIL, msg);
		return true;
	}
	
	//消息确认!!!
	public bool GetMsg(string uid)
	{
		NET_GETMSG req = new NET_GETMSG();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETMSG, req);
		return true;
	}
	
	//获取玩家武器
	public bool GetUserWeaponList(string uid)
	{
		UserWeaponRequest req = new UserWeaponRequest();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERWEAPONLIST, req);
		return true;
	}
	
	//获取成就列表
	public bool GetAchievements(string uid)
	{
		AchievementRequest req = new AchievementRequest();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETACHIEVEMENTS, req);
		return true;
	}
	
	//获取武器
	public bool GetSystemWeapon(string uid)
	{
		UserWeaponRequest req = new UserWeaponRequest();
		req.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_SYSTEMWEAPON, req);
		return true;
	}
	
	//武器信息
	public bool GetWeaponInfo(string uid,string  weaponId,string type)
	{
		UserWeaponRequest req = new UserWeaponRequest();
		req.uid = uid;
		req.weaponid = weaponId;
		req.type = type;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETWEAPONINFO, req);
		return true;
	}
	
	//死夜体力数量
	public bool getPowerShopCount()
	{
		NET_BUYREQUEST req = new NET_BUYREQUEST();
		req.uid = StaticInfo.Setting.Uid;
		// The command code is also written into the request body's n field.
		req.n = CMD.CMD_SHOPINFOSTRENGTH;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_SHOPINFOSTRENGTH, req);
		return true;
	}




	/// <summary>
	/// Opens the session with a key-exchange request carrying this client's Diffie-Hellman public
	/// key and sequence number 0. Returns true once the send succeeds; any exception is logged and
	/// false is returned.
	/// </summary>
	public bool ConnectReq(string account)
	{
		try
		{

			NET_CONNECT_REQ req = new NET_CONNECT_REQ();
			req.account = account;

			req.seq = 0; 
			req.publicKey = DiffieHellmanUtil.getInstanse().GetPublicKey();
			DebugWrapper.Log("req.publicKey:::" + req.publicKey);
			// Sent with command -1 rather than a CMD constant.
			CSocketNetwork.sharedNetwork.Send(-1, req);
            return true;
        }
        catch (Exception ex)
        {
            DebugWrapper.Log(ex.Message);
        }
		return false;
	}



}
