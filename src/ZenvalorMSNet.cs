/// <summary>
/// Drives the login sequence of a Unity client over two channels: socket replies arrive through
/// Process, while server-list, announcement and SID replies from TheNet arrive through CallBack and
/// ConnectedSuccess. A successful CMD_ADDUSER reply copies the user record into
/// StaticInfo.Setting.pn, zeroes SendNum, sets isaddUser and sends a batch of follow-up requests;
/// each counted reply then adds one to SendNum. FixedUpdate polls that counter and, once it reaches
/// 8, saves the profile and starts LoginLoadData. After that it reacts to LoginLoadData's Lost or
/// Finish status by showing an error or by choosing the newbie level or the garage. The server-list
/// reply builds ServerItem entries under serverControl.Grid, and InidServers selects the saved
/// server or the last one and writes its address into UriUtil.
/// </summary>
public class ZenvalorMSNet : UnityEngine.MonoBehaviour, INetworkProcessor {
	private bool isEnabled = true;
	
	public LoginLoadData loadData;
	public Servercontrol serverControl;
	
	
	/// <summary>
	/// True from a successful CMD_ADDUSER reply until FixedUpdate sees the whole batch. The reply
	/// handlers add to SendNum only while it is set, so the same replies arriving outside a login
	/// leave the counter alone.
	/// </summary>
	private bool isaddUser;
	/// <summary>
	/// Set once the whole follow-up batch has been sent. FixedUpdate checks SendNum only while this
	/// is true, and then clears it together with isaddUser.
	/// </summary>
	private bool isStartnow;
	
	/// <summary>
	/// Counts login follow-up replies. Eight handlers add to it: achievements, CD list, mail, user
	/// weapon list, system weapon list, new-hand guide, user info and strength-shop count. Each
	/// adds one whatever its result code, so an error reply still counts.
	/// </summary>
	private int SendNum;
	
	/// <summary>
	/// Copied into LoginUnisdk.loadtiem when the server list arrives with code 0.
	/// </summary>
	public System.DateTime loadStartTime;
	
	[UnityEngine.HideInInspector]
	public bool Enabled {
		get {
			return isEnabled;
		}
		set {
			isEnabled = value;
		}
	}

	/// <summary>
	/// 网络回调处理
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		// Dispatches on the header command. Every path, including the break out of the CD-list
		// case, ends in return false.
		switch (msg.Header.Cmd) {
		case CMD.CMD_ADDUSER: {
			NET_ADDUSER login = msg.ToObject <NET_ADDUSER>();
			
			// Status -1 is checked before the result code, so a missing user gets the re-register
			// prompt even if the result is zero.
			if (login.status == -1) { //用户不存在
				NetworkMono.CloseWait();
				NetworkMono.Show("确定", "服务器君清除了数据,请重新注册.", () => {});
				return false;
			}
			
			// Only result 0 continues. Any other value shows the status and result in a dialog and
			// stops, leaving SendNum and isaddUser as they were.
			if (login.result.result == 0) {
				
			} else {
				UnityEngine.Debug.Log(login.result.result);
				UnityEngine.Debug.Log(login.result.text);
				NetworkMono.Show("确定", "登陆错误,验证返回login.status-->" + login.status + " "
				                 + "login.result.result-->" + login.result.result, () => {});
				return false;
			}
			// The counter is reset and counting is switched on before any request goes out, so no
			// early reply is missed. Uid must be stored before GetUserInfo, which sends it.
			SendNum = 0;
			isaddUser = true;
			StaticInfo.Setting.Uid = login.user.uid;
			NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
			GetUserInfo(StaticInfo.Setting.Uid);
			// The last entry of userMainTasks becomes the current main task; a null or empty array
			// leaves the previous value in place.
			if (login.user_extra.userMainTasks != null && login.user_extra.userMainTasks.Length > 0) {
				MainLineTaskStatic.userMainTask = login.user_extra.userMainTasks[login.user_extra.userMainTasks.Length - 1];
			}
			// GameObject.Find returns only active objects and returns null otherwise, so this line
			// needs E_UI2_DL_03(Clone) to be present and active.
			UnityEngine.GameObject.Find("E_UI2_DL_03(Clone)").gameObject.SetActive(false);
			GetNewHandGuide(StaticInfo.Setting.Uid);
			
			// The lists are emptied before the refill below, so a repeated login does not append
			// to old data. Lists whose source array is null stay empty.
			StaticInfo.Setting.pn.pcarList.Clear();
			StaticInfo.Setting.pn.honorList.Clear();
			StaticInfo.Setting.pn.beautyList.Clear();
			StaticInfo.Setting.pn.propsList.Clear();
			StaticInfo.Setting.pn.cardList.Clear();
			StaticInfo.Setting.pn.friendList.Clear();
			StaticInfo.Setting.pn.n2List.Clear();
			StaticInfo.Setting.pn.uid = login.user.uid;
			StaticInfo.Setting.pn.deviceId = login.user.deviceId;
			StaticInfo.Setting.pn.serverSID = login.user.sid.ToString();
			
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
			StaticInfo.Setting.pn.levelOpen = login.user.levelOpen; //初始开放等级数
			StaticInfo.Setting.pn.carOpen = login.user.carOpen;//初始开放跑车数
			StaticInfo.Setting.pn.carNum = login.user.carNum;
			StaticInfo.Setting.pn.everyDayMissionFinished = login.user.everyDayMissionFinished; //每日任务
			StaticInfo.Setting.pn.propsNum = login.user.propsNum; //初始道具
			StaticInfo.Setting.pn.champaign = login.user.champaign; //是否是竞赛
			StaticInfo.Setting.pn.currentCar = login.user.currentCar; //最后使用跑车
			StaticInfo.Setting.pn.currentChenghao = login.user.currentChenghao; //最后副职业称号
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
			StaticInfo.Setting.pn.lifePieces = login.user.lifePieces;
			StaticInfo.Setting.pn.speedPieces = login.user.speedPieces;
			StaticInfo.Setting.pn.accPieces = login.user.accPieces;
			StaticInfo.Setting.pn.defencePieces = login.user.defensePieces;
			StaticInfo.Setting.pn.bodyPieces = login.user.bodyPieces;
			StaticInfo.Setting.pn.money = login.user.money;
			StaticInfo.Setting.pn.lastLogin = login.user.lastLogin;
			StaticInfo.Setting.pn.lastLoginIP = login.user.lastLoginIP;
			StaticInfo.Setting.pn.totalLoginTimes = login.user.totalLoginTimes;
			StaticInfo.Setting.pn.nickNameSet = login.user.nickNameSet;
			StaticInfo.Setting.pn.logindaytimes = login.user.logindaytimes;
			StaticInfo.Setting.pn.pcarPieces = login.user.pcarPieces;
			// A fresh TitleSaveValue mirrors the title counters copied just above.
			StaticInfo.Setting.pn.titleValue = new TitleSaveValue();
			StaticInfo.Setting.pn.titleValue.bossHurtValue = login.user.bossHurtValue;
			StaticInfo.Setting.pn.titleValue.cardValue = login.user.cardValue;
			StaticInfo.Setting.pn.titleValue.firstPassValue = login.user.firstPassValue;
			StaticInfo.Setting.pn.titleValue.gemValue = login.user.gemValue;
			StaticInfo.Setting.pn.titleValue.girllValue = login.user.girlValue;
			StaticInfo.Setting.pn.titleValue.levelValue = login.user.levelValue;
			StaticInfo.Setting.pn.titleValue.overtakeValue = login.user.overtakeValue;
			StaticInfo.Setting.pn.titleValue.pileUpValue = login.user.pileUpValue;
			StaticInfo.Setting.pn.titleValue.strengthenCarValue = login.user.strengthenCarValue;
			StaticInfo.Setting.pn.titleValue.useNitrogenValue = login.user.useNitrogenValue;
			StaticInfo.Setting.pn.titleValue.useWeaponValue = login.user.useWeaponValue;
			
			
			StaticInfo.Setting.pn.star = login.user.star;
			// Only the weapon id is kept here. The weapon-list handlers later match
			// userCurrentWeaponID against weapondId to set userWeaponObj again.
			StaticInfo.Setting.pn.userCurrentWeapon = null;
			StaticInfo.Setting.pn.userCurrentWeaponID = login.user.currentWeapon;
			
			StaticInfo.Setting.pn.recharge = login.user.recharge;
			// The pending push counters restart at zero for the new session.
			StaticInfo.Setting.goldPush = 0;
			StaticInfo.Setting.diamondPush = 0;
			StaticInfo.Setting.starPush = 0;
			
			StaticInfo.Setting.pn.WeaponIntensify_currentMaterial = login.user.weaponStrength;
			StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial = login.user.weaponUpgrade;
			
			StaticInfo.Setting.pn.grail = login.user.grail;
			StaticInfo.Setting.pn.achievement = login.user.achievement;
			StaticInfo.Setting.pn.lottery = login.user.lottery;
			
			StaticInfo.Setting.pn.isDrawMaterail = login.user_extra.isDrawMaterail; //是否免费送材料
			StaticInfo.Setting.pn.honor = login.user_extra.honor;
			StaticInfo.DailyTaskNum = login.user_extra.everyDayTask; //每日任务
			
			
			//初始化好友信息列表
			if (login.user_extra.userFriendList != null) {
				for (int i = 0; i < login.user_extra.userFriendList.Length; i++) {
					StaticInfo.Setting.pn.friendList.Add(login.user_extra.userFriendList[i]);
				}
			}
			//初始化卡牌信息列表
			if (login.user_extra.userCardList != null) {
				for (int i = 0; i < login.user_extra.userCardList.Length; i++) {
					StaticInfo.Setting.pn.cardList.Add(login.user_extra.userCardList[i]);
				}
			}
			//初始化道具信息列表
			if (login.user_extra.propsList != null) {
				for (int i = 0; i < login.user_extra.propsList.Length; i++) {
					StaticInfo.Setting.pn.propsList.Add(login.user_extra.propsList[i]);
				}
			}
			//初始化物品信息列表
			if (login.user_extra.userGirlList != null) {
				for (int i = 0; i < login.user_extra.userGirlList.Length; i++) {
					StaticInfo.Setting.pn.beautyList.Add(login.user_extra.userGirlList[i]);
				}
			}
			//初始化礼包信息列表
			if (login.user_extra.buyInfo != null) {
				// arrayBuyInfo is replaced only when buyInfo is present, so a null buyInfo keeps
				// the previous array. Each entry is wrapped by GiftHandler.Init.
				StaticInfo.Setting.pn.arrayBuyInfo = new GiftHandler[login.user_extra.buyInfo.Length];
				for (int i = 0; i < login.user_extra.buyInfo.Length; i++) {
					GiftHandler buyInfo = new GiftHandler();
					buyInfo.Init(login.user_extra.buyInfo[i]);
					StaticInfo.Setting.pn.arrayBuyInfo[i] = buyInfo;
				}
			}
			//初始化称怀信息列表
			if (login.user_extra.userChengHaoList != null) {
				for (int i = 0; i < login.user_extra.userChengHaoList.Length; i++) {
					StaticInfo.Setting.pn.honorList.Add(login.user_extra.userChengHaoList[i]);
				}
			}
			//初始化赛车信息列表
			if (login.user_extra.userPCarList != null) {
				StaticInfo.Setting.pn.pcarList.Clear();
				for (int i = 0; i < login.user_extra.userPCarList.Length; i++) {
					StaticInfo.Setting.pn.pcarList.Add(login.user_extra.userPCarList[i]);
				}
			}
			//初始化氮气信息列表
			if (login.user_extra.userN2oList != null) {
				for (int i = 0; i < login.user_extra.userN2oList.Length; i++) {
					StaticInfo.Setting.pn.n2List.Add(login.user_extra.userN2oList[i]);
				}
				// The first nitrogen entry, if there is one, becomes the current one.
				if (StaticInfo.Setting.pn.n2List.Count > 0) {
					// The as cast yields null if the first entry is not a UserN2O.
					StaticInfo.CurrentCarN2O = StaticInfo.Setting.pn.n2List[0] as UserN2O;
				}
			}
			//初始化冷却时间
			StaticInfo.Setting.pn.enhanceCDList = new System.Collections.ArrayList();
			GetCDList(StaticInfo.Setting.Uid);
			//初始化邮件系统
			GetUserMail(StaticInfo.Setting.Uid);
			
			// The reply to GetMsg has no case in Process, so it is the one request of this batch
			// that does not add to SendNum. The system weapon request, sent from the user-weapon
			// reply, takes its place in the count of 8.
			GetMsg(StaticInfo.Setting.Uid);
			UnityEngine.Debug.LogError("uid=" + StaticInfo.Setting.pn.uid);
			GetUserWeaponList(StaticInfo.Setting.pn.uid);
			//获取免费体力数
			getPowerShopCount();
			GetAchievements(StaticInfo.Setting.Uid);
			

			// From here on, FixedUpdate watches SendNum.
			isStartnow = true;
			UnityEngine.Debug.Log("发送所有请求");
			
			return false;
			
		}
		case CMD.CMD_GETACHIEVEMENTS:
		{
			AchievementInfo m = msg.ToObject<AchievementInfo>();
			// Achievement data is replaced only on result 0, but the reply counts either way.
			if (m.result.result == 0)
			{
				StaticInfo.AchievementData = m.list;
			}

			if(isaddUser)
			{
				SendNum++;	
			}
			return false;
		}
		case CMD.CMD_GET_CD_LIST: {
			StrengthCDTimeList list = msg.ToObject <StrengthCDTimeList>();
			if (list.result.result == 0) {
				// A null cdTimes counts once and breaks to the final return false, which skips the
				// second increment below.
				if (list.cdTimes == null) {
					if(isaddUser)
					{
						SendNum++;	
					}
					break;
				}
				foreach (PcarCDTime pcarcd in list.cdTimes) {
					// Only cooldowns that end after StaticInfo.ServerTime are kept. An entry whose
					// time has already passed is dropped, so enhanceCDList holds only running
					// cooldowns.
					if (UITool.LongToDataTime(pcarcd.cdTime) > StaticInfo.ServerTime) {
						StaticInfo.Setting.pn.enhanceCDList.Add (pcarcd);
					}
				}
			}
			if(isaddUser)
			{
				SendNum++;	
			}
			return false;
		}
		case CMD.CMD_GETUSERMAIL: {
			UserSystemMailInfo usefulMail = msg.ToObject <UserSystemMailInfo>();
			// The mail reply goes to MessageNewManager without a result check, and IsPuchEmail is
			// set.
			MessageNewManager.AddEmail(usefulMail);
			StaticInfo.Setting.IsPuchEmail = true;
			if(isaddUser)
			{
				SendNum++;	
			}
			return false;
		}
			//Save SID-----------------------------------
		case CMD.CMD_SAVESID: {
			NET_SAVESID ackSaveSID = msg.ToObject <NET_SAVESID>();
			// Only a code 0 reply is logged and other codes are ignored here. The TheNet path in
			// ConnectedSuccess shows a dialog for them instead.
			if (ackSaveSID.state.code == 0) {
				UnityEngine.Debug.Log(ackSaveSID.state.msg);
			}
			return false;
		}
		case CMD.CMD_GETGIRLS: {
			UserGirlResponse gInfo = msg.ToObject <UserGirlResponse>();
			if (gInfo.girList != null) {
				for (int i = 0; i < gInfo.girList.Count; i++) {
					// Every equipped girl overwrites girlUpdateProperty, so with several equipped
					// the last in the list wins. With none equipped, the previous value stays.
					if (gInfo.girList [i].isEquip) {
						StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(gInfo.girList [i].bloodAdd, gInfo.girList [i].n2Add,
						                                                          gInfo.girList [i].invincibleTime, gInfo.girList [i].ghostTime,
						                                                          gInfo.girList [i].roadBarTime);
					}
				}
			}
			return false;
		}
		case CMD.CMD_GETUSERWEAPONLIST: {
			WeaponResponse userWeaponList = msg.ToObject <WeaponResponse>();
			// The config weapon list is requested after every user list reply. Both replies
			// count separately toward the total.
			GetSystemWeapon(StaticInfo.Setting.pn.uid);
			// A non-zero result skips storing the list but still counts below.
			if (userWeaponList.result.result == 0) {
				if (userWeaponList.userWeapons == null) {
					// A null weapon list clears the cached list and counts once.
					StaticInfo.InitUserWeaponList = null;
					if(isaddUser)
					{
						SendNum++;	
					}
					return false;
				}
				StaticInfo.InitUserWeaponList = userWeaponList.userWeapons;
				// There is no break here. If several entries match the current weapon id, the last
				// one becomes userWeaponObj.
				for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++) {
					if (StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID)) {
						StaticInfo.Setting.pn.userWeaponObj = StaticInfo.InitUserWeaponList [i];
						UnityEngine.Debug.Log(StaticInfo.Setting.pn.userWeaponObj);
					}
				}
			}
			if(isaddUser)
			{
				SendNum++;	
			}
			return false;
		}
		case CMD.CMD_SYSTEMWEAPON: {
			WeaponResponse configWeaponList = msg.ToObject <WeaponResponse>();
			// On result 0 the configuration list is stored. With no user weapons, the reply counts
			// and returns before any weapon info request.
			if (configWeaponList.result.result == 0) {
				StaticInfo.InitConfigurationWeaponList = configWeaponList.weapons;
				if (StaticInfo.InitUserWeaponList == null || StaticInfo.InitUserWeaponList.Count == 0) {
					if(isaddUser)
					{
						SendNum++;	
					}
					return false;
				}
				for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++) {
					if (StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID)) {
						// A weapon at its maximum strength level asks for upgrade info, and any
						// other asks for strength info; the loop stops at the first match. For
						// example, strengthLevel 10 with maxStrengthLevel 10 sends type upgrade.
						if (StaticInfo.InitUserWeaponList[i].strengthLevel == StaticInfo.InitUserWeaponList[i].maxStrengthLevel) {
							GetWeaponInfo(StaticInfo.Setting.pn.uid, StaticInfo.InitUserWeaponList[i].weapondId, "upgrade");
						} else {
							GetWeaponInfo(StaticInfo.Setting.pn.uid, StaticInfo.InitUserWeaponList[i].weapondId, "strength");
						}
						break;
					}
				}
			}
			if(isaddUser)
			{
				SendNum++;	
			}
			return false;
		}
		case CMD.CMD_GETWEAPONINFO: {
			WeaponUpgradeInfo configWeaponList = msg.ToObject <WeaponUpgradeInfo>();
			
			// The weapon info reply is stored as it is and does not add to SendNum, so the count
			// of 8 never waits for it.
			StaticInfo.InitWeaponUpgradeInfo = configWeaponList;
			
			return false;
		}
		case CMD.CMD_GETNEWHANDGUIDE: {
			NET_NEWHANDREQ newhandGuide = msg.ToObject <NET_NEWHANDREQ>();
			UnityEngine.Debug.Log("接收到新手回调");
			if (newhandGuide.info != null) {
				// info holds JSON that LitJson maps to GuideSerializable, and its steps are joined
				// with commas: steps 1, 2 and 3 give 1,2,3. When info is null only gs is reset,
				// and GuideStep keeps its earlier value.
				StaticInfo.gs = LitJson.JsonMapper.ToObject <GuideSerializable>(newhandGuide.info);
				StaticInfo.GuideStep = string.Join(",", StaticInfo.gs.GuideSteps);
			} else {
				StaticInfo.gs = new GuideSerializable();
			}
			
			if (StaticInfo.GuideStep == null || StaticInfo.GuideStep.Trim() == string.Empty) {
				
			} else if (StaticInfo.GuideStep != null) {
				string[] aryAllGuide = StaticInfo.GuideStep.Split(new char[]{ ',' });
				// One or two recorded steps clear all eight isIns flags. Three or more load
				// LoadingFantasyUIChange, set every flag in its load callback, and load the car
				// garage if it is not loaded yet. For example, 1,2,3 splits into three parts and
				// takes the second path. An empty GuideStep changes nothing.
				if (aryAllGuide.Length == 1 | aryAllGuide.Length == 2) {
					StaticInfo.isInsAcc = false;
					StaticInfo.isInsBlo = false;
					StaticInfo.isInsDeacc = false;
					StaticInfo.isInsFly = false;
					StaticInfo.isInsGho = false;
					StaticInfo.isInsGold = false;
					StaticInfo.isInsInv = false;
					StaticInfo.isInsRoad = false;
				} else {
					string[] prefabName = {
						"LoadingFantasyUIChange"
					};
					UIPrefabManager.share.LoadPrefabsAtOnce(prefabName, delegate(System.Object senderx3, System.EventArgs ex3) {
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
					if(!UIPrefabManager.share.GarageIsLoaded)
					{
						UIPrefabManager.share.LoadCarGarage(null);
					}
				}
			}
			if(isaddUser)
			{
				SendNum++;	
			}
			UnityEngine.Debug.Log(" StaticInfo.GuideStep" + StaticInfo.GuideStep);
			return false;
		}
		case CMD.CMD_GETUSERINFO: {
			NET_GETUSERINFO userInfo = msg.ToObject <NET_GETUSERINFO>();
			//清除缓存
			StaticInfo.newGirlData = new System.Collections.Generic.List <UserGirl>();
			if (StaticInfo.newGirlData != null) {
				StaticInfo.newGirlData.Clear();
			}
			StaticInfo.newCardData = new System.Collections.Generic.List <Card>();
			if (StaticInfo.newCardData != null) {
				StaticInfo.newCardData.Clear();
			}
			StaticInfo.userCardData = new System.Collections.Generic.List <Card>();
			if (StaticInfo.userCardData != null) {
				StaticInfo.userCardData.Clear();
			}
			if (userInfo.user_extra != null) {
				if (userInfo.user_extra.userGirlList != null) {
					for (int i = 0; i < userInfo.user_extra.userGirlList.Length; i++) {
						// Each girl is copied field by field into a new UserGirl rather than
						// stored directly.
						UserGirl girlTempData = new UserGirl();
						girlTempData.ID = userInfo.user_extra.userGirlList [i].ID;
						girlTempData.GIRLID = userInfo.user_extra.userGirlList [i].GIRLID;
						girlTempData.isEquip = userInfo.user_extra.userGirlList [i].isEquip;
						girlTempData.level = userInfo.user_extra.userGirlList [i].level;
						girlTempData.bloodAdd = userInfo.user_extra.userGirlList [i].bloodAdd;
						girlTempData.n2Add = userInfo.user_extra.userGirlList [i].n2Add;
						girlTempData.invincibleTime = userInfo.user_extra.userGirlList [i].invincibleTime;
						girlTempData.ghostTime = userInfo.user_extra.userGirlList [i].ghostTime;
						girlTempData.roadBarTime = userInfo.user_extra.userGirlList [i].roadBarTime;
						StaticInfo.newGirlData.Add(girlTempData);
					}
				}
				if (userInfo.user_extra.cardHouseInfo != null) {
					// Card storage count and capacity are written to static fields on
					// CardsEIScriptManage even when the cards list itself is null.
					CardsEIScriptManage.curStorageCardNum = userInfo.user_extra.cardHouseInfo.cardCount;
					CardsEIScriptManage.curStorageNum = userInfo.user_extra.cardHouseInfo.maxCapacity;
					
					if (userInfo.user_extra.cardHouseInfo.cards != null) {
						for (int i = 0; i < userInfo.user_extra.cardHouseInfo.cards.Count; i++) {
							Card cardData = new Card();
							cardData = userInfo.user_extra.cardHouseInfo.cards[i];
							StaticInfo.newCardData.Add(cardData);
						}
					}
				}
				
				if (userInfo.user_extra.userCardList != null) {
					for (int i = 0; i < userInfo.user_extra.userCardList.Length; i++) {
						StaticInfo.userCardData.Add(userInfo.user_extra.userCardList [i]);
					}
				}
			}
			if(isaddUser)
			{
				SendNum++;	
			}
			return false;
		}
		//-------------------公告
		case CMD.CMD_NOTICE: {
			System.Collections.Generic.List <Announcement> ackNetDataAnnots = msg.ToObject <System.Collections.Generic.List <Announcement>>();
			// The announcement view is built only when no noticeManage exists; if one already
			// exists, the list in this reply is not shown. Any leftover NoticePrefabs clone is
			// destroyed first so that only one remains.
			if (StaticInfo.noticeManage == null) {
				if (UnityEngine.GameObject.Find("NoticePrefabs(Clone)") != null) {
					UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("NoticePrefabs(Clone)"));
				}
				NetWorkTool.LoadPrefab("NoticePrefabs", (UnityEngine.GameObject go) => {
					// The prefab is placed far from the origin and kept across scene loads. Each
					// announcement is passed on with its weight as a string.
					go.transform.position = new UnityEngine.Vector3(50000, 100000, 0);
					UnityEngine.Object.DontDestroyOnLoad(go);
					StaticInfo.noticeManage = go;
					for (int i = 0; i < ackNetDataAnnots.Count; i++) {
						
						StaticInfo.noticeManage.GetComponentInChildren <NoticeManage>().setNoticeItem(
							ackNetDataAnnots [i].weight.ToString(),
							ackNetDataAnnots [i].title,
							ackNetDataAnnots [i].type,
							ackNetDataAnnots [i].isNew,
							ackNetDataAnnots [i].content);
					}
				}
				);
			} //公告管理器;
			return false;
		}
		case CMD.CMD_SHOPINFOSTRENGTH:
			// Stores the purchase count for ShopPower. This case has no braces, so its local
			// variable shares the switch scope.
			NET_SHOPINFOSTRENGTH info = msg.ToObject <NET_SHOPINFOSTRENGTH>();
			ShopPower.currentCount = info.currBuyCount;
			if (isaddUser) {
				SendNum++;
			}
			return false;
			
		}
		return false;
	}
	
	private void OnDestroy()
	{
		// Matches the registration in Start, so the network stops delivering messages to a
		// destroyed component.
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}
	
	
	private void Start()
	{
		//利用NGUI预加载
		string[] prefabName = {
			"ServerItem"
		};
		// ServerItem is preloaded here because ConnectedSuccess creates one item per server
		// through UIPrefabManager.Create.
		UIPrefabManager.share.LoadPrefabsAtOnce(prefabName, null);
		
		UnityEngine.Debug.LogError("zhuce");
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}
	
	private void ConnectedSuccess(short cmd, System.Object data) {
		// Handles replies to TheNet requests sent by ServerManage and noticeNet. The data object
		// is cast to the reply type of each command.
		switch (cmd) {
		case CMD.CMD_SERVERLIST:
			NET_SERVERLIST ackNetData = (NET_SERVERLIST)data;
			UnityEngine.Debug.Log("进入获取服务器列表--ZenvalorMSNet");
			if (ackNetData.state.code == 0) {
				if (Servercontrol.serverItem.Count != 0)
				{	
					//循环清除子对象
					for(int i = 0;i < serverControl.Grid.transform.childCount;i ++)
					{
						// Destroy is deferred until the end of the frame, so childCount stays
						// fixed during the loop and indexing by i reaches every old child.
						UnityEngine.Object.Destroy(serverControl.Grid.transform.GetChild(i).gameObject);
					}
				}
				// serverItem is a static list that is cleared here. InidServers later reads this
				// list, not the objects created in this loop.
				Servercontrol.serverItem.Clear();
				serverControl.servers = ackNetData.server.Length;
				for (int i = 0; i < ackNetData.server.Length; i++) {
					UnityEngine.GameObject item = UIPrefabManager.share.Create("ServerItem");
					UnityEngine.Debug.Log("CreateserverItem" + item.name);
					item.transform.parent = serverControl.Grid.transform;

					item.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
					item.GetComponent <ServerItemControl>().ServerLabel.GetComponent <UILabel>().text
						= ackNetData.server[i].serverNum;
					// ServerID is 1-based, so the third server in the reply gets 3.
					item.GetComponent <ServerItemControl>().ServerID = i + 1;
					item.GetComponent <ServerItemControl>().port = ackNetData.server[i].port;
					item.GetComponent <ServerItemControl>().IP = ackNetData.server[i].ip;
					item.GetComponent <ServerItemControl>().sid = ackNetData.server[i].sid;
					// Only on the last item is the grid repositioned and InidServers scheduled,
					// through Invoke with zero delay rather than a direct call. An empty server
					// array creates nothing and never schedules it.
					if(i == ackNetData.server.Length - 1){
						serverControl.Grid.GetComponent<UIGrid>().repositionNow = true;
						Invoke("InidServers",0f);
					}
				}
				LoginUnisdk.loadtiem = loadStartTime;
				LoginUnisdk.isSendLogMessageEnter = true;
			} else {
				NetworkMono.Show("确定", "服务器列表获取失败code>>" + ackNetData.state.code + "服务器列表获取失败msg>>" +
				                 ackNetData.state.msg, null);
			}

			break;
		//-------------------公告
		case CMD.CMD_ANNOUNCEMENT:
			System.Collections.Generic.List <Announcement> ackNetDataAnnot = (System.Collections.Generic.List <Announcement>)data;
			if (StaticInfo.noticeManage == null) {
				if (UnityEngine.GameObject.Find("NoticePrefabs(Clone)") != null) {
					UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("NoticePrefabs(Clone)"));
				}
				NetWorkTool.LoadPrefab("NoticePrefabs", (UnityEngine.GameObject go) => {
					go.transform.position = new UnityEngine.Vector3(50000, 100000, 0);
					UnityEngine.Object.DontDestroyOnLoad(go);
					StaticInfo.noticeManage = go;
					for (int i = 0; i < ackNetDataAnnot.Count; i++) {

						StaticInfo.noticeManage.GetComponentInChildren <NoticeManage>().setNoticeItem(
							ackNetDataAnnot [i].weight.ToString(),
							ackNetDataAnnot [i].title,
							ackNetDataAnnot [i].type,
							ackNetDataAnnot [i].isNew,
							ackNetDataAnnot [i].content);
					}
				}
				);
			} //公告管理器;
			break;
				
		case CMD.CMD_SAVESID:
			NET_SAVESID ackSaveSID = (NET_SAVESID)data;
			if (ackSaveSID.state.code == 0) {
				UnityEngine.Debug.Log(ackSaveSID.state.msg);
			} else {
				// A non-zero code shows the code and message in a dialog.
				NetworkMono.Show("确定", "服务器CMD_SAVESID code>>" + ackSaveSID.state.code + "服务器列表获取失败msg>>" + ackSaveSID.state.msg, null);
			}
			break;
		}
	}

	private void ConnectedFailure(short cmd,NetState code)
	{

	}
	
	private void CallBack(short cmd, NetState code, System.Object data)
	{
		// Only ConnectionSuccess reaches ConnectedSuccess. Every other state is logged with its
		// command before going to ConnectedFailure.
		if (code == NetState.ConnectionSuccess) {
			ConnectedSuccess(cmd, data);
		}
		else
		{
			UnityEngine.Debug.LogError("ConnectedFailurecmd===>" + cmd + "code===>" + code);
			ConnectedFailure(cmd,code);
		}

}
	
	private void FixedUpdate() {
		if(isStartnow)
		{
			// Eight counted replies end the batch. For example, after user info, guide, CD list,
			// mail, user weapon list, shop count, achievements and system weapon, SendNum is 8.
			// Both flags are cleared before the profile is saved, so this block runs once per
			// login.
			if(SendNum >= 8)
			{
				UnityEngine.Debug.Log("接受所有请求。。。");
				isStartnow = false;
				isaddUser = false;
				FileOperation.SaveProfile();
				LoginLoadData.LoginLoadData_Net();
			}
		}

		
		// While LoginLoadData.isOnce holds, the status of loadData is checked on every fixed step.
		// Lost shows a failure dialog and drops loadData, and Finish leaves the login scene.
		if (LoginLoadData.isOnce) {
			switch (loadData.curStatuc) {
			case LoginLoadData.Statuc.Lost:
				NetworkMono.CloseWait();
				NetworkMono.Show("确定", "登陆失败, 请重新登陆!!!", null);
				loadData = null;
				break;
			case LoginLoadData.Statuc.Finish:
				// Find returns only active objects, so MainCamera and LoginUniSdk(Clone) must be
				// active when Finish is seen.
				UnityEngine.GameObject.Find("MainCamera").SetActive(false);
                UnityEngine.GameObject.Find("LoginUniSdk(Clone)").SetActive(false);
				UIPrefabManager.share.DestoryPrefab("LoginUniSdk(Clone)", null);
				
				// A missing or blank guide step becomes 1, which makes it non-null for the checks
				// below.
				if (StaticInfo.GuideStep == null || StaticInfo.GuideStep.Trim() == string.Empty) {
					StaticInfo.GuideStep = "1";
				}
				
				if (StaticInfo.GuideStep == null) {
					string[] prefabName = {
						"PlayerGuide"
					};
					UIPrefabManager.share.LoadPrefabsAtOnce(prefabName, delegate(System.Object senderx3, System.EventArgs ex3) {
						StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
						StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
						StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent <PlayerGuideManage_mainTask>();
						StaticInfo.playerguideManage.CheckGuide();
						UnityEngine.Object.DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
					});
				} else if (StaticInfo.GuideStep != null) {
					string[] aryAllGuide = StaticInfo.GuideStep.Split(new char[]{ ',' });
					// One or two steps start the newbie level: the guide prefab is created,
					// SelectLevelIndex takes GuideLevelIndex and the scene changes to Loading.
					// Three or more steps load the 3D garage and change to the Cover scene in its
					// callback. For example, GuideStep 1 leads to the newbie level.
					if (aryAllGuide.Length == 1 | aryAllGuide.Length == 2) {
						string[] prefabName = {
							"PlayerGuide"
						};
						UIPrefabManager.share.LoadPrefabsAtOnce(prefabName, delegate(System.Object senderx3, System.EventArgs ex3) {
							StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
							StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
							StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent <PlayerGuideManage_mainTask>();
							StaticInfo.SelectLevelIndex = StaticInfo.GuideLevelIndex;
							StaticInfo.GameModel = StaticInfo.ModelType.NewBie;
							UISkipScript.ChangeScene(UISkipScript.Type.Loading);
							UnityEngine.Object.DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
						});
					} else {
						string[] prefabName = {
							"PlayerGuide"
						};
						UIPrefabManager.share.LoadPrefabsAtOnce(prefabName, delegate(System.Object senderx3, System.EventArgs ex3) {
							StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
							UISkipScript.Load3DCarGarage(true, (System.Object senderp, System.EventArgs ea) => {
								UISkipScript.CreateCarGarage();
								UISkipScript.ChangeScene(UISkipScript.Type.Cover);
							});
							StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
							StaticInfo.playerguideManage = StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent <PlayerGuideManage_mainTask>();
							UnityEngine.Object.DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
						});
					}
				}
				break;
			}
		}
	}

	public  void ServerManage(string account)
	{

		// The reply arrives in CallBack as CMD_SERVERLIST, where it builds the server list.
		System.Object obj = TheNet.CreateTheNet(CallBack);
		//serverList
		(obj as TheNet).ServerList(account);
	}
	
	
	
	private void InidServers()
	{
		UnityEngine.Debug.Log("初始化所有的服务器参数");
		UnityEngine.Debug.Log("Servercontrol.serverItem.Count" + Servercontrol.serverItem.Count);

		// The first item whose sid equals the saved serverSID is selected. Its label is shown, its
		// port and IP go to UriUtil, and the method returns.
		for (int i = 0; i < Servercontrol.serverItem.Count; i++) {
			UnityEngine.Debug.Log("初始化所有的服务器参数====>" + i);
			UnityEngine.GameObject serObj = Servercontrol.serverItem[i] as UnityEngine.GameObject;
			if (serObj.GetComponent <ServerItemControl>().sid == StaticInfo.Setting.pn.serverSID) {
				UnityEngine.GameObject serItemObj = serObj;

				// Unisdklogin decides where the label is shown. If set, it goes to the Script
				// object, along with the login buttons and the button effect; otherwise it goes to
				// ServersControl.
				if(UISkipScript.Unisdklogin)
				{
					UnityEngine.GameObject.Find("Script").GetComponent<Servercontrol>().serverLabel.GetComponent<UILabel>().text
										= serItemObj.GetComponent <ServerItemControl>().ServerLabel.GetComponent <UILabel>().text;
				
					UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().ClickLogin.SetActive(false);
					UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().PlayerGameWindow.SetActive(true);
					UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().PlayerGameButton.SetActive(true);
					UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().ServerMessage.SetActive(true);
					UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().AgreementWindow.SetActive(false);
					
					UnityEngine.GameObject.Find("PlayerButtonAnchor").GetComponent<UIAnchor>().container = UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().PlayerGameButton;
					
					UIPrefabManager.share.LoadEffect("E_UI2_36", (object sender, System.EventArgs e) =>
					{
						UnityEngine.GameObject effect = UIPrefabManager.share.Create("E_UI2_36");
						effect.transform.parent = UnityEngine.GameObject.Find("PlayerButtonAnchor").transform;
						effect.transform.localPosition = new UnityEngine.Vector3(0f,0f,-5f);
						effect.transform.localScale = new UnityEngine.Vector3(300f,300f,300f);
					});
					NetworkMono.CloseWait();
				}
				else
				{
					UnityEngine.GameObject.Find("ServersControl").GetComponent <Servercontrol>().serverLabel.GetComponent <UILabel>().text
							= serItemObj.GetComponent <ServerItemControl>().ServerLabel.GetComponent <UILabel>().text;
				}

				// int.Parse throws FormatException if the stored port is not a number.
				UriUtil._BasePort = int.Parse(serItemObj.GetComponent <ServerItemControl>().port);
				UriUtil._BaseIP = serItemObj.GetComponent <ServerItemControl>().IP;
				return;
			}
		}
		// With no sid match, the last entry of serverItem is used. Unlike the match path, this
		// path also writes that entry's sid back to serverSID, so the next AddUser sends it.
		UnityEngine.GameObject objlast = Servercontrol.serverItem[Servercontrol.serverItem.Count - 1] as UnityEngine.GameObject;

		if(UISkipScript.Unisdklogin)
		{
			UnityEngine.GameObject.Find("Script").GetComponent<Servercontrol>().serverLabel.GetComponent<UILabel>().text
								= objlast.GetComponent <ServerItemControl>().ServerLabel.GetComponent <UILabel>().text;
			UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().ClickLogin.SetActive(false);
			UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().PlayerGameWindow.SetActive(true);
			UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().PlayerGameButton.SetActive(true);
			UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().ServerMessage.SetActive(true);
			
			UnityEngine.GameObject.Find("PlayerButtonAnchor").GetComponent<UIAnchor>().container = UnityEngine.GameObject.Find("Script").GetComponent<LoginUnisdk>().PlayerGameButton;
			
			UIPrefabManager.share.LoadEffect("E_UI2_36", (object sender, System.EventArgs e) =>
			{
				UnityEngine.GameObject effect = UIPrefabManager.share.Create("E_UI2_36");
				effect.transform.parent = UnityEngine.GameObject.Find("PlayerButtonAnchor").transform;
				effect.transform.localPosition = new UnityEngine.Vector3(0f,0f,-5f);
				effect.transform.localScale = new UnityEngine.Vector3(300f,300f,300f);
			});
			NetworkMono.CloseWait();
		}
		else
		{
			UnityEngine.GameObject.Find("ServersControl").GetComponent <Servercontrol>().serverLabel.GetComponent <UILabel>().text
					= objlast.GetComponent <ServerItemControl>().ServerLabel.GetComponent <UILabel>().text;
		}
		UriUtil._BasePort = int.Parse(objlast.GetComponent <ServerItemControl>().port);
		UriUtil._BaseIP = objlast.GetComponent <ServerItemControl>().IP;
		StaticInfo.Setting.pn.serverSID = objlast.GetComponent <ServerItemControl>().sid;

	}
	//公告方法
	
	public void noticeNet() {
		UnityEngine.Debug.Log("发送公告》》》");
		UnityEngine.Debug.Log("MSNet flag 1 :" + UnityEngine.Time.realtimeSinceStartup);
		// The reply arrives in CallBack as CMD_ANNOUNCEMENT. The realtimeSinceStartup logs time
		// the creation of the request and the request itself.
		TheNet obj = TheNet.CreateTheNet(CallBack);
		UnityEngine.Debug.Log("MSNet flag 2 :" + UnityEngine.Time.realtimeSinceStartup);
		obj.GetAnnouncementList();
		UnityEngine.Debug.Log("MSNet flag 3 :" + UnityEngine.Time.realtimeSinceStartup);
	}
	/// <summary>
	/// Sends the login request whose reply starts the follow-up batch in Process. serverSID must
	/// hold a numeric string, since int.Parse throws otherwise. Returns true once the send call
	/// returns.
	/// </summary>
	public static bool AddUser(string account) {
		NET_ADDUSER data = new NET_ADDUSER();
		data.deviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
		data.account = account;
		data.sid = int.Parse(StaticInfo.Setting.pn.serverSID);
		data.deviceLog = DeviceLog.CreateFactory();
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ADDUSER, data);
		UnityEngine.Debug.Log("发送adduser");
		return true;
	}
	
	/// <summary>
	/// This method and the request senders below each put the uid into a request object and send
	/// it, returning true after the send. Process handles their replies.
	/// </summary>
	public bool GetUserInfo(string uid) {
		
		NET_GETUSERINFO data = new NET_GETUSERINFO();
		data.uid = uid;
		
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERINFO, data);
		return true;
	}
	
	public bool GetNewHandGuide(string uid) {
		NET_NEWHANDREQ data = new NET_NEWHANDREQ();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETNEWHANDGUIDE, data);
		return true;
	}
	
	public bool GetCDList(string uid) {
		NET_GET_CD data = new NET_GET_CD();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GET_CD_LIST, data);
		return true;
	}
	
	public bool GetUserMail(string uid) {
		NET_GETMAIL data = new NET_GETMAIL();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERMAIL, data);
		return true;
	}
	
	public bool GetMsg(string uid) {
		NET_GETMSG data = new NET_GETMSG();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETMSG, data);
		return true;
	}
	
	public bool GetUserWeaponList(string uid) {
		UserWeaponRequest data = new UserWeaponRequest();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERWEAPONLIST, data);
		return true;
	}
	
	public bool GetAchievements(string uid)
	{
		AchievementRequest data = new AchievementRequest();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETACHIEVEMENTS, data);
		return true;
	}
	
	/// <summary>
	/// Sent from the CMD_GETUSERWEAPONLIST handler on every reply, not from the login batch itself.
	/// </summary>
	public bool GetSystemWeapon(string uid) {
		UserWeaponRequest data = new UserWeaponRequest();
		data.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_SYSTEMWEAPON, data);
		return true;
	}
	
	/// <summary>
	/// type is upgrade or strength, as chosen by the CMD_SYSTEMWEAPON handler.
	/// </summary>
	public bool GetWeaponInfo(string uid, string weaponId, string type) {
		UserWeaponRequest data = new UserWeaponRequest();
		data.uid = uid;
		data.weaponid = weaponId;
		data.type = type;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETWEAPONINFO, data);
		return true;
	}
	
	/// <summary>
	/// Sends the public key under command -1 with seq 0. Any exception while getting the key or
	/// sending is logged, and the method returns false instead of true.
	/// </summary>
	public bool ConnectReq(string account) {
		try {
			NET_CONNECT_REQ req = new NET_CONNECT_REQ();
			req.account = account;
			req.seq = 0;
			req.publicKey = DiffieHellmanUtil.getInstanse().GetPublicKey();
			DebugWrapper.Log("req.publicKey:::" + req.publicKey);
			CSocketNetwork.sharedNetwork.Send(-1, req);
			return true;
		} catch (System.Exception e) {
			DebugWrapper.Log(e.Message);
		}
		return false;
	}

	/// <summary>
	/// Works like AddUser, but the request also carries type and secret for the SDK login.
	/// </summary>
	public static bool AddUser_unisdk(string account,string secret,int type) {
		NET_ADDUSER data = new NET_ADDUSER();
		data.deviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
		data.account = account;
		data.sid = int.Parse(StaticInfo.Setting.pn.serverSID);
		data.type = type;
		data.secret = secret;
		data.deviceLog = DeviceLog.CreateFactory();
        UnityEngine.Debug.Log("发送AddUser_unisdk1");
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ADDUSER, data);
        UnityEngine.Debug.Log("发送AddUser_unisdk2");
		return true;
	}

	/// <summary>
	/// Requests the strength-shop purchase count, with n repeating the command code. Its reply sets
	/// ShopPower.currentCount and counts toward SendNum.
	/// </summary>
	public bool getPowerShopCount() {
		NET_BUYREQUEST paySet = new NET_BUYREQUEST();
		paySet.uid = StaticInfo.Setting.Uid;
		paySet.n = CMD.CMD_SHOPINFOSTRENGTH;
		
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_SHOPINFOSTRENGTH, paySet);
		return true;
	}

}
