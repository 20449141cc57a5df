/*
 * Runs the client's login sequence: registration, web login, game-server selection, socket
 * connection with a key handshake, and loading the player's profile into the static StaticInfo
 * state. Every request is sent through TheNet with CallBack as its response handler, and CallBack
 * routes each reply by command id, so one reply often triggers the next request, for example
 * register, then LoginWeb, then ServerList, then socket Connect, then AddUser. Socket connect
 * results only set a flag and store the event args, and FixedUpdate acts on them later.
 * FixedUpdate also polls the LoginLoadData created after AddUser and, once it reports Finish,
 * picks the guide or cover scene. Progress is tracked in instance fields (loginWebCode,
 * InitServer, loadData), so one instance has to see the whole sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// A MonoBehaviour that owns the login state. Its methods start requests, and ConnectedSuccess and
/// ConnectedFailure handle the replies, which write profile, weapon, guide and card data into
/// StaticInfo for later scenes.
/// </summary>
public class LoginNETTemp : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Registers the same connect handler that addUser and BeginConnectServer pass to Connect,
        // so the socket's connect results come back through the flag and args fields and are
        // handled in FixedUpdate.
        SocketTransporter.getInstanse().AddConnectHandler(AddUserConnectCallback);
	}

    /// <summary>
    /// Set by AddUserConnectCallback and cleared by FixedUpdate, so each connect result is handled
    /// once. If two results arrive before one FixedUpdate, only the later args are seen.
    /// </summary>
    private bool AddUserConnectCallbackFlag = false;

    /// <summary>
    /// The most recent connect event. It is read only while the flag above is set.
    /// </summary>
    private SocketConnectedEventArgs args;

    /// <summary>
    /// False until the first successful web login. That first login fetches the server list, and
    /// later logins call addUser directly with the endpoint already stored in UriUtil.
    /// </summary>
    private bool InitServer;

    /// <summary>
    /// The shared response handler for every request this class sends. A ConnectionSuccess state
    /// means data holds the typed reply for cmd; any other state goes to the failure handler with
    /// no data.
    /// </summary>
    void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            ConnectedSuccess(cmd, data);
        }
        else
        {
            // Only login and register failures produce a dialog; failures of every other command
            // are dropped here.
            ConnectedFailure(cmd, code);
        }
    }

    /// <summary>
    /// Switches on the command id and casts data to that command's reply type. Several cases send
    /// further requests whose replies come back to this method, which chains the login steps
    /// together.
    /// </summary>
    private void ConnectedSuccess(short cmd, object data)
    {
        switch (cmd)
        {
            case CMD.CMD_REGISTID:
                NET_REGISTID rid = (NET_REGISTID)data;
                // A new account id and password are stored only when no account is saved. With a
                // saved account, the server's new credentials are discarded and the saved ones are
                // used for login.
                if (StaticInfo.Setting.AccountNumber == string.Empty)
                {
                    Debug.Log(rid.data.userId);
                    Debug.Log(StaticInfo.Setting);
                    StaticInfo.Setting.AccountNumber = rid.data.userId.ToString();
                    StaticInfo.Setting.PasswordNumber = rid.data.pwd;
                    Debug.Log("获取注册帐号");
                }
                // Registration always continues into web login, whose reply arrives as
                // CMD_LOGINWEB.
                sendLogin(StaticInfo.Setting.AccountNumber, StaticInfo.Setting.PasswordNumber);
                break;
            case CMD.CMD_LOGINWEB:
                NET_LOGINWEB loginWeb = (NET_LOGINWEB)data;
                // Code 0 is success. Setting loginWebCode to 0 opens the gate that addUser and
                // BeginConnectServer check before opening the socket.
                if (loginWeb.state.code == 0)
                {
                    loginWebCode = 0;
                    Debug.Log("登录帐号");
                    DebugWrapper.Log("StaticInfo.Setting.AccountNumber============" + StaticInfo.Setting.AccountNumber);
                    // On the first success the server list is requested, and its reply calls
                    // addUser after storing the endpoint. On later successes the stored endpoint
                    // is reused straight away.
                    if (!InitServer)
                    {
                        ServerManage(StaticInfo.Setting.AccountNumber);
                        InitServer = true;
                    } else {
                        addUser();
                    }
                }
                else
                {
                    // Codes 2 and 1 each close the wait indicator, show a one-button dialog whose
                    // callback does nothing, and leave the method.
                    if (loginWeb.state.code == 2)
                    {
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "密码或者帐号不正确,我只告诉你一个人!", () => { });
                        return;
                    }
                    else if (loginWeb.state.code == 1)
                    {
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "服务器君没有查到你帐号,你有注册过吗?", () => { });
                        return;
                    }
                }
                break;
            case CMD.CMD_ADDUSER:
                {  
                    // The AddUser reply carries the full profile (user) and its lists
                    // (user_extra). It is copied into StaticInfo.Setting.pn, and the remaining
                    // data requests are started from here.
                    NET_ADDUSER user = (NET_ADDUSER)data;
                    Debug.Log(StaticInfo.Setting.Uid);
                    Debug.Log(user.status);
                    // Uid has to be stored before girlValue and GetUserInfo, because both read
                    // StaticInfo.Setting.Uid.
                    StaticInfo.Setting.Uid = user.user.uid;
                    // The girls request goes out with the uid just stored and before the status
                    // check, so it is sent even when the status later turns out to be -1.
                    girlValue();

                    // The GetUserInfo reply is handled in the CMD_GETUSERINFO case, which rebuilds
                    // the girl and card lists.
                    TheNet.CreateTheNet(CallBack).GetUserInfo(StaticInfo.Setting.Uid);
                    NetworkMono.saveNetMono(NetworkMono.networkMonoObj);

                    // A status of -1 stops before any profile field is copied. The requests sent
                    // above still get replies through CallBack.
                    if (user.status == -1)
                    {
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "服务器君清除了数据,请重新注册.", () => { });
                        return;
                    }
                    Debug.Log("赋值中");

                    // The lists are cleared before refilling, so logging in again replaces entries
                    // instead of appending duplicates. A missing array in the reply leaves its
                    // list empty.
                    StaticInfo.Setting.pn.pcarList.Clear();
                    StaticInfo.Setting.pn.honorList.Clear();

                    StaticInfo.Setting.pn.beautyList.Clear();
                    StaticInfo.Setting.pn.propsList.Clear();
                    StaticInfo.Setting.pn.cardList.Clear();
                    StaticInfo.Setting.pn.friendList.Clear();
                    StaticInfo.Setting.pn.n2List.Clear();

                    // Scalar profile fields are copied one by one from the reply into the
                    // persistent profile object.
                    StaticInfo.Setting.pn.uid = user.user.uid;
                    StaticInfo.Setting.pn.deviceId = user.user.deviceId;
                    StaticInfo.Setting.pn.serverSID = user.user.sid.ToString();
                    StaticInfo.Setting.pn.level = user.user.level;
                    StaticInfo.Setting.pn.nickName = user.user.nickName;
                    StaticInfo.Setting.pn.friendNum = user.user.friendNum;
                    StaticInfo.Setting.pn.maxFriendNum = user.user.maxFriendNum;
                    StaticInfo.Setting.pn.mark = user.user.mark;
                    StaticInfo.Setting.pn.vipLevel = user.user.vipLevel;
                    StaticInfo.Setting.pn.gold = user.user.gold;
                    StaticInfo.Setting.pn.diamond = user.user.diamond;
                    StaticInfo.Setting.pn.cups = user.user.cups;
                    StaticInfo.Setting.pn.cardNum = user.user.cardNum;
                    StaticInfo.Setting.pn.honorNum = user.user.honorNum;
                    StaticInfo.Setting.pn.maxCardNum = user.user.maxCardNum;
                    StaticInfo.Setting.pn.unionId = user.user.unionId;
                    StaticInfo.Setting.pn.created = user.user.created;
                    StaticInfo.Setting.pn.guideGameFinished = user.user.guideGameFinished;
                    StaticInfo.Setting.pn.levelOpen = user.user.levelOpen;
                    StaticInfo.Setting.pn.carOpen = user.user.carOpen;
                    StaticInfo.Setting.pn.carNum = user.user.carNum;
                    StaticInfo.Setting.pn.everyDayMissionFinished = user.user.everyDayMissionFinished;
                    StaticInfo.Setting.pn.propsNum = user.user.propsNum;
                    StaticInfo.Setting.pn.champaign = user.user.champaign;
                    StaticInfo.Setting.pn.currentCar = user.user.currentCar;
                    StaticInfo.Setting.pn.currentChenghao = user.user.currentChenghao;
                    StaticInfo.Setting.pn.gender = user.user.gender;
                    StaticInfo.Setting.pn.strength = user.user.strength;
                    StaticInfo.Setting.pn.extraStrength = user.user.extraStrength;
                    StaticInfo.Setting.pn.maxStrength = user.user.maxStrength;
                    StaticInfo.Setting.pn.avatar = user.user.avatar;
                    StaticInfo.Setting.pn.levelValue = user.user.levelValue;
                    StaticInfo.Setting.pn.useNitrogenValue = user.user.useNitrogenValue;
                    StaticInfo.Setting.pn.useWeaponValue = user.user.useWeaponValue;
                    StaticInfo.Setting.pn.strengthenCarValue = user.user.strengthenCarValue;
                    StaticInfo.Setting.pn.girlValue = user.user.girlValue;
                    StaticInfo.Setting.pn.pileUpValue = user.user.pileUpValue;
                    StaticInfo.Setting.pn.bossHurtValue = user.user.bossHurtValue;
                    StaticInfo.Setting.pn.cardValue = user.user.cardValue;
                    StaticInfo.Setting.pn.overtakeValue = user.user.overtakeValue;
                    StaticInfo.Setting.pn.gemValue = user.user.gemValue;
                    StaticInfo.Setting.pn.firstPassValue = user.user.firstPassValue;
                    StaticInfo.Setting.pn.lifePieces = user.user.lifePieces;
                    StaticInfo.Setting.pn.speedPieces = user.user.speedPieces;
                    StaticInfo.Setting.pn.accPieces = user.user.accPieces;
                    StaticInfo.Setting.pn.defencePieces = user.user.defensePieces;
                    StaticInfo.Setting.pn.bodyPieces = user.user.bodyPieces;
                    StaticInfo.Setting.pn.money = user.user.money;
                    StaticInfo.Setting.pn.lastLogin = user.user.lastLogin;
                    StaticInfo.Setting.pn.lastLoginIP = user.user.lastLoginIP;
                    StaticInfo.Setting.pn.totalLoginTimes = user.user.totalLoginTimes;
                    StaticInfo.Setting.pn.nickNameSet = user.user.nickNameSet;
                    StaticInfo.Setting.pn.logindaytimes = user.user.logindaytimes;
                    StaticInfo.Setting.pn.pcarPieces = user.user.pcarPieces;


                    // A new TitleSaveValue is built from the same reply values as the pn fields
                    // above; the reply's girlValue goes into its girllValue field.
                    StaticInfo.Setting.pn.titleValue = new TitleSaveValue();
                    StaticInfo.Setting.pn.titleValue.bossHurtValue = user.user.bossHurtValue;
                    StaticInfo.Setting.pn.titleValue.cardValue = user.user.cardValue;
                    StaticInfo.Setting.pn.titleValue.firstPassValue = user.user.firstPassValue;
                    StaticInfo.Setting.pn.titleValue.gemValue = user.user.gemValue;
                    StaticInfo.Setting.pn.titleValue.girllValue = user.user.girlValue;
                    StaticInfo.Setting.pn.titleValue.levelValue = user.user.levelValue;
                    StaticInfo.Setting.pn.titleValue.overtakeValue = user.user.overtakeValue;
                    StaticInfo.Setting.pn.titleValue.pileUpValue = user.user.pileUpValue;
                    StaticInfo.Setting.pn.titleValue.strengthenCarValue = user.user.strengthenCarValue;
                    StaticInfo.Setting.pn.titleValue.useNitrogenValue = user.user.useNitrogenValue;
                    StaticInfo.Setting.pn.titleValue.useWeaponValue = user.user.useWeaponValue;


                    StaticInfo.Setting.pn.star = user.user.star;

                    // Only the current weapon id is kept here. The matching weapon object is
                    // picked later, when the weapon list reply sets userWeaponObj.
                    StaticInfo.Setting.pn.userCurrentWeapon = null;

                    StaticInfo.Setting.pn.userCurrentWeaponID = user.user.currentWeapon;
                    StaticInfo.Setting.pn.recharge = user.user.recharge;

                    // The push counters start at zero on every successful AddUser.
                    StaticInfo.Setting.goldPush = 0;
                    StaticInfo.Setting.diamondPush = 0;
                    StaticInfo.Setting.starPush = 0;

                    StaticInfo.Setting.pn.WeaponIntensify_currentMaterial = user.user.weaponStrength;
                    StaticInfo.Setting.pn.WeaponUpgrade_currentMaterial = user.user.weaponUpgrade;

                    StaticInfo.Setting.pn.grail = user.user.grail;
                    StaticInfo.Setting.pn.lottery = user.user.lottery;

                    StaticInfo.Setting.pn.isDrawMaterail = user.user_extra.isDrawMaterail;
                    StaticInfo.DailyTaskNum = user.user_extra.everyDayTask;

                    // Each optional array is copied in order into its list. A null array is
                    // skipped, which leaves that list empty after the clears above.
                    if (user.user_extra.userFriendList != null)
                    {
                        for (int i = 0; i < user.user_extra.userFriendList.Length; i++)
                        {
                            StaticInfo.Setting.pn.friendList.Add(user.user_extra.userFriendList[i]);
                        }
                    }
                    if (user.user_extra.userCardList != null)
                    {
                        for (int i = 0; i < user.user_extra.userCardList.Length; i++)
                        {
                            StaticInfo.Setting.pn.cardList.Add(user.user_extra.userCardList[i]);
                        }
                    }
                    if (user.user_extra.propsList != null)
                    {
                        for (int i = 0; i < user.user_extra.propsList.Length; i++)
                        {
                            StaticInfo.Setting.pn.propsList.Add(user.user_extra.propsList[i]);
                        }
                    }
                    if (user.user_extra.userGirlList != null)
                    {
                        for (int i = 0; i < user.user_extra.userGirlList.Length; i++)
                        {
                            StaticInfo.Setting.pn.beautyList.Add(user.user_extra.userGirlList[i]);
                        }
                    }
                    // arrayBuyInfo is replaced only when buyInfo is present, with one initialised
                    // GiftHandler per entry at the same index. Without buyInfo the previous array
                    // stays.
                    if (user.user_extra.buyInfo != null)
                    {
                        StaticInfo.Setting.pn.arrayBuyInfo = new GiftHandler[user.user_extra.buyInfo.Length];
                        for (int i = 0; i < user.user_extra.buyInfo.Length; i++)
                        {
                            GiftHandler giftHandler = new GiftHandler();
                            giftHandler.Init(user.user_extra.buyInfo[i]);

                            StaticInfo.Setting.pn.arrayBuyInfo[i] = giftHandler;
                        }
                    }
                    if (user.user_extra.userChengHaoList != null)
                    {

                        for (int i = 0; i < user.user_extra.userChengHaoList.Length; i++)
                        {
                            StaticInfo.Setting.pn.honorList.Add(user.user_extra.userChengHaoList[i]);
                        }
                    }
                    if (user.user_extra.userPCarList != null)
                    {
                        StaticInfo.Setting.pn.pcarList.Clear();
                        for (int i = 0; i < user.user_extra.userPCarList.Length; i++)
                        {
                            StaticInfo.Setting.pn.pcarList.Add(user.user_extra.userPCarList[i]);
                        }
                    }
                    // Every N2O entry is appended, and the first one also becomes
                    // StaticInfo.CurrentCarN2O.
                    if (user.user_extra.userN2oList != null)
                    {
                        for (int i = 0; i < user.user_extra.userN2oList.Length; i++)
                        {
                            StaticInfo.Setting.pn.n2List.Add(user.user_extra.userN2oList[i]);

                        }
                        // Only the first N2O entry, if there is one, becomes the current car's N2O.
                        if (StaticInfo.Setting.pn.n2List.Count > 0)
                            StaticInfo.CurrentCarN2O = StaticInfo.Setting.pn.n2List[0] as UserN2O;
                    }

                    // A fresh list is created before GetCDList, so the CMD_GET_CD_LIST reply
                    // appends into an empty list.
                    StaticInfo.Setting.pn.enhanceCDList = new ArrayList();
                    // These requests are sent one after another, and each reply is handled by its
                    // own case in CallBack as it arrives.
                    TheNet.CreateTheNet(CallBack).GetCDList(StaticInfo.Setting.Uid);
                    TheNet.CreateTheNet(CallBack).GetUserMail(StaticInfo.Setting.Uid);

                    TheNet.CreateTheNet(CallBack).GetMsg(StaticInfo.Setting.Uid);

                    // Uses pn.uid, which holds the same value as Setting.Uid after the copy above.
                    TheNet.CreateTheNet(CallBack).GetUserWeaponList(StaticInfo.Setting.pn.uid);

                    TheNet.CreateTheNet(CallBack).GetNewHandGuide(StaticInfo.Setting.Uid);

                    TheNet.CreateTheNet(CallBack).GetAchievements(StaticInfo.Setting.Uid);

                    // The profile is saved only after every field and list has been filled from
                    // the reply.
                    FileOperation.SaveProfile();

                    // FixedUpdate polls this object's curStatuc to decide when loading has failed
                    // or finished.
                    loadData = new LoginLoadData();
                    loadData.LoginLoadData_TheNet();
                }
                break;
            case CMD.CMD_GETACHIEVEMENTS:
                AchievementInfo achievementInfo = (AchievementInfo)data;
                // Achievement data is stored only when the result code is 0.
                if (achievementInfo.result.result == 0)
                {
                    StaticInfo.AchievementData = achievementInfo.list;
                }
                break;
            case CMD.CMD_GET_CD_LIST:

                StrengthCDTimeList _tmpTimeList = (StrengthCDTimeList)data;
                if (_tmpTimeList.result.result == 0)
                {
                    // A missing cdTimes array leaves enhanceCDList empty.
                    if (_tmpTimeList.cdTimes == null)
                        break;
                    foreach (PcarCDTime _tmpPcarCDTime in _tmpTimeList.cdTimes)
                    {
                        // Only entries whose converted cdTime is later than the server time are
                        // kept, that is, cooldowns still running. An entry equal to or earlier
                        // than the server time is dropped.
                        if (UITool.LongToDataTime(_tmpPcarCDTime.cdTime) > StaticInfo.ServerTime)
                        {
                            StaticInfo.Setting.pn.enhanceCDList.Add(_tmpPcarCDTime);
                        }
                    }
                }
                break;
            case CMD.CMD_GETUSERMAIL:
                UserSystemMailInfo MailInfo = (UserSystemMailInfo)data;
                // Each mail reply is passed to the message manager, and the push flag is raised.
                MessageNewManager.AddEmail(MailInfo);
                StaticInfo.Setting.IsPuchEmail = true;
                break;
            case CMD.CMD_SERVERLIST:
                NET_SERVERLIST server = (NET_SERVERLIST)data;
                if (server.state.code == 0)
                {
                    Debug.Log("获取服务器列表");
                    // Only the first entry of the server array is used for the port, IP and sid.
                    SERVER_PORT = server.server[0].port;
                    SERVER_IP = server.server[0].ip;
                    SERVER_SID = server.server[0].sid;
                    Debug.Log("SERVER_PORT===>" + SERVER_PORT + "SERVER_IP===>" + SERVER_IP + "SERVER_SID===>" + SERVER_SID);
                    StaticInfo.Setting.pn.serverSID = SERVER_SID;
                    // The port arrives as a string and is parsed to int, so "9000" becomes 9000.
                    // addUser then connects, because this reply only follows a login whose code
                    // was 0.
                    UriUtil._BasePort = int.Parse(SERVER_PORT);
					UriUtil._BaseIP = SERVER_IP;
					addUser();
                }
                break;
            case CMD.CMD_SAVESID:

                NET_SAVESID saveSid = (NET_SAVESID)data;
                if (saveSid.state.code == 0)
                {
                    Debug.Log(saveSid.state.msg);
                }
                break;
            case CMD.CMD_GETGIRLS:
                UserGirlResponse userGirl = (UserGirlResponse)data;
                // Each equipped girl overwrites girlUpdateProperty, so with several equipped girls
                // the last one in the list wins.
                if (userGirl.girList != null)
                {
                    for (int i = 0; i < userGirl.girList.Count; i++)
                    {
                        if (userGirl.girList[i].isEquip)
                        {
                            StaticInfo.girlUpdateProperty = new CarGirlUpdateProperty(userGirl.girList[i].bloodAdd, userGirl.girList[i].n2Add, userGirl.girList[i].invincibleTime, userGirl.girList[i].ghostTime, userGirl.girList[i].roadBarTime);
                        }
                    }
                }
                break;
            case CMD.CMD_GETUSERWEAPONLIST:
                WeaponResponse weaponlist = (WeaponResponse)data;
                if (weaponlist.result.result == 0)
                {
                    // A null weapon list is stored as null and ends the method, so the system
                    // weapon request is not sent.
                    if (weaponlist.userWeapons == null)
                    {
                        StaticInfo.InitUserWeaponList = null;
                        return;
                    }
                    StaticInfo.InitUserWeaponList = weaponlist.userWeapons;

                    for (int i = 0; i < StaticInfo.InitUserWeaponList.Count; i++)
                    {
                        // Every weapon whose id equals the saved current weapon id is assigned, so
                        // the last match becomes userWeaponObj.
                        if (StaticInfo.InitUserWeaponList[i].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
                        {
                            StaticInfo.Setting.pn.userWeaponObj = StaticInfo.InitUserWeaponList[i];
                            Debug.Log(StaticInfo.Setting.pn.userWeaponObj);
                        }
                    }
                    // The system weapon request is sent only after InitUserWeaponList is set,
                    // because its reply handler reads that list.
                    TheNet.CreateTheNet(CallBack).GetSystemWeapon(StaticInfo.Setting.pn.uid);
                }
                break;
            case CMD.CMD_SYSTEMWEAPON:
                WeaponResponse Systemweaponlist = (WeaponResponse)data;
                if (Systemweaponlist.result.result == 0)
                {
                    StaticInfo.InitConfigurationWeaponList = Systemweaponlist.weapons;
                    // With no user weapons, only the configuration list is stored.
                    if (StaticInfo.InitUserWeaponList == null || StaticInfo.InitUserWeaponList.Count == 0)
                    {
                        return;
                    }
                    for (int j = 0; j < StaticInfo.InitUserWeaponList.Count; j++)
                    {
                        if (StaticInfo.InitUserWeaponList[j].weapondId.Equals(StaticInfo.Setting.pn.userCurrentWeaponID))
                        {
                            // A weapon at its maximum strength level asks for "upgrade" info, and
                            // any other asks for "strength". For example, strengthLevel 10 with
                            // maxStrengthLevel 10 gives "upgrade".
                            if (StaticInfo.InitUserWeaponList[j].strengthLevel == StaticInfo.InitUserWeaponList[j].maxStrengthLevel)
                            {
                                TheNet.CreateTheNet(CallBack).GetWeaponInfo(StaticInfo.Setting.pn.uid, StaticInfo.InitUserWeaponList[j].weapondId, "upgrade");
                            }
                            else
                            {
                                TheNet.CreateTheNet(CallBack).GetWeaponInfo(StaticInfo.Setting.pn.uid, StaticInfo.InitUserWeaponList[j].weapondId, "strength");
                            }
                            // Leaves the for loop after the first matching weapon; the break below
                            // leaves the switch.
                            break;
                        }
                    }
                }
                break;
            case CMD.CMD_GETWEAPONINFO:
                WeaponUpgradeInfo messageinfo = (WeaponUpgradeInfo)data;
                StaticInfo.InitWeaponUpgradeInfo = messageinfo;
                break;
            case CMD.CMD_GETNEWHANDGUIDE:
                NET_NEWHANDREQ gguideinfo = (NET_NEWHANDREQ)data;
                // The guide info is a JSON string that LitJson turns into GuideSerializable, and
                // its steps are joined with commas, so steps 1, 2 and 3 become "1,2,3". When info
                // is null, GuideStep is not set here, and FixedUpdate reads it to choose a scene.
                if (gguideinfo.info != null)
                {
                    Debug.Log(gguideinfo.info);
                    StaticInfo.gs = JsonMapper.ToObject<GuideSerializable>(gguideinfo.info);
                    StaticInfo.GuideStep = String.Join(",", StaticInfo.gs.GuideSteps).ToString();
                }
                else
                {
                    StaticInfo.gs = new GuideSerializable();
                }
                Debug.Log(StaticInfo.GuideStep);
                break;
            case CMD.CMD_GETUSERINFO:
                NET_GETUSERINFO userInfo = (NET_GETUSERINFO)data;
                // Girl, girl-strength and card configuration are loaded from the local jsonData
                // resources before the reply lists are built.
                StaticInfo.GirlData = NetWorkTool.JsonToObject<GirlConfig>("jsonData/Girl").Girl;
                StaticInfo.GirlStrengthData = NetWorkTool.JsonToObject<GirlStrengthInfoJson>("jsonData/StrengthGirlEntity").strengthGirlEntity;
                StaticInfo.cardSaleData = NetWorkTool.JsonToObject<CardJson>("jsonData/cards").cards;
				// All three lists are replaced with new empty lists, so each GetUserInfo reply
				// rebuilds them from scratch.
				StaticInfo.newGirlData = new List<UserGirl>();
				if(StaticInfo.newGirlData != null)
					StaticInfo.newGirlData.Clear();
				StaticInfo.newCardData = new List<Card>();
				if(StaticInfo.newCardData != null)
					StaticInfo.newCardData.Clear();
				StaticInfo.userCardData = new List<Card>();
				if (StaticInfo.userCardData != null)
					StaticInfo.userCardData.Clear();
                if (userInfo.user_extra != null)
                {
                    if (userInfo.user_extra.userGirlList != null)
                    {
                        for (int i = 0; i < userInfo.user_extra.userGirlList.Length; i++)
                        {
                            UserGirl girl = new UserGirl();
                            girl.ID = userInfo.user_extra.userGirlList[i].ID;
                            girl.GIRLID = userInfo.user_extra.userGirlList[i].GIRLID;
                            girl.isEquip = userInfo.user_extra.userGirlList[i].isEquip;
                            girl.level = userInfo.user_extra.userGirlList[i].level;
                            // A girl's upgrade cost comes from the strength config entry at index
                            // level minus 1, so a level-1 girl uses entry 0. The text of cost[0]
                            // from its third character on is converted to int.
                            girl.costGold = Convert.ToInt32(StaticInfo.GirlStrengthData[userInfo.user_extra.userGirlList[i].level - 1].cost[0].Substring(2));
                            girl.bloodAdd = userInfo.user_extra.userGirlList[i].bloodAdd;
                            girl.n2Add = userInfo.user_extra.userGirlList[i].n2Add;
							girl.invincibleTime = userInfo.user_extra.userGirlList[i].invincibleTime;
							girl.ghostTime = userInfo.user_extra.userGirlList[i].ghostTime;
							girl.roadBarTime = userInfo.user_extra.userGirlList[i].roadBarTime;
							StaticInfo.newGirlData.Add(girl);
                        }
                    }
     
                    if (userInfo.user_extra.cardHouseInfo != null)
                    {
						// The storage card count and capacity are stored in CardsEIScriptManage's
						// static fields.
						CardsEIScriptManage.curStorageCardNum = userInfo.user_extra.cardHouseInfo.cardCount;
						CardsEIScriptManage.curStorageNum = userInfo.user_extra.cardHouseInfo.maxCapacity;
						
						if(userInfo.user_extra.cardHouseInfo.cards != null)
						{
							Debug.LogError(userInfo.user_extra.cardHouseInfo.cards.Count);
							for(int i = 0; i < userInfo.user_extra.cardHouseInfo.cards.Count; i++)
							{
								Card card = new Card();
								card = userInfo.user_extra.cardHouseInfo.cards[i];
								StaticInfo.newCardData.Add(card);
							}
						}
					}

					if (userInfo.user_extra.userCardList != null)
					{
						for (int i = 0; i < userInfo.user_extra.userCardList.Length; i++)
						{
							// userCardData holds the player's card list, and newCardData above
							// holds the storage cards.
							StaticInfo.userCardData.Add(userInfo.user_extra.userCardList[i]);			
						}
					}
				}
                break;
            case CMD.CMD_ANNOUNCEMENT:
                List<Announcement> sml = (List<Announcement>)data;
                // The notice prefab is created only while noticeManage is null. Any existing clone
                // found by name is destroyed first.
                if (StaticInfo.noticeManage == null)
                {
					if(GameObject.Find("NoticePrefabs(Clone)") != null)
					{
						Destroy(GameObject.Find("NoticePrefabs(Clone)"));
					}
                    // The items are added inside the load callback, after the prefab exists. The
                    // captured announcement list fills it in order, and DontDestroyOnLoad keeps it
                    // across scene loads.
                    NetWorkTool.LoadPrefab("NoticePrefabs", delegate(GameObject go)
                    {
                        go.transform.position = new Vector3(50000, 100000, 0);
                        DontDestroyOnLoad(go);
                        StaticInfo.noticeManage = go;
                        for (int i = 0; i < sml.Count; i++)
                        {
                            StaticInfo.noticeManage.GetComponentInChildren<NoticeManage>().setNoticeItem(sml[i].weight.ToString(), sml[i].title, sml[i].type, sml[i].isNew, sml[i].content);
                        }
                    });
                }
                break;
            case CMD.CMD_GETPOWER:
                Debug.Log("获取体力");
                NET_GETPOWER getPower = (NET_GETPOWER)data;
				// Current strength is overwritten only when
				// TopMessageControl.ischangeData_strength is false; maximum strength is always
				// updated.
				if (!TopMessageControl.ischangeData_strength)
				{
					StaticInfo.Setting.pn.strength = getPower.strength;
				}
                StaticInfo.Setting.pn.maxStrength = getPower.maxStrength;
                break;
            // Stores how many strength purchases have already been made in the shop.
            case CMD.CMD_SHOPINFOSTRENGTH

                    :
                ShopPower.currentCount = ((NET_SHOPINFOSTRENGTH)data).currBuyCount;
                break;
        }
    }

    /// <summary>
    /// Handles only ConnectFail and ConnectionTimeout, and only for web login and registration.
    /// Both close the wait indicator and show a dialog with no callback.
    /// </summary>
    private void ConnectedFailure(short cmd, NetState code)
    {
        switch (cmd)
        {
            case CMD.CMD_LOGINWEB:
                if (code == NetState.ConnectFail)
                {
                    Debug.Log("NetState.ConnectFail");
                    NetworkMono.CloseWait();
                    NetworkMono.Show("确定", "网络断开!!,请查看网络状态!或者启用wifi", null);
                }
                else if (code == NetState.ConnectionTimeout)
                {
                    NetworkMono.CloseWait();
                    NetworkMono.Show("确定", "连接超时重新请求！", null);
                }
                break;

            case CMD.CMD_REGISTID:
                if (code == NetState.ConnectFail)
                {
                    NetworkMono.CloseWait();
                    NetworkMono.Show("确定", "网络断开!!,请查看网络状态!或者启用wifi", null);
                }
                else if (code == NetState.ConnectionTimeout)
                {
                    NetworkMono.CloseWait();
                    NetworkMono.Show("确定", "连接超时重新请求！", null);
                }
                break;
        }
    }

    /// <summary>
    /// -1 until a web login returns code 0, and addUser and BeginConnectServer open the socket only
    /// when it is 0.
    /// </summary>
    private int loginWebCode = -1;

    /// <summary>
    /// The game server endpoint and sid taken from the first server-list entry. Their string values
    /// are copied into UriUtil and pn.serverSID.
    /// </summary>
    private string SERVER_PORT = string.Empty;
    private string SERVER_IP = string.Empty;
    private string SERVER_SID = string.Empty;

    /// <summary>
    /// Set to true here and not reassigned in this class, so a successful connect runs the
    /// ConnectReq handshake before AddUser.
    /// </summary>
    private bool connectVerifyFlag = true;

    /// <summary>
    /// Does two jobs: it handles a pending connect result, then it checks loadData and, once
    /// loading has finished or failed, routes to the next scene.
    /// </summary>
    void FixedUpdate()
    {
        if (AddUserConnectCallbackFlag == true)
        {
            // The flag is cleared before handling, so a connect result set during this step is
            // kept for the next FixedUpdate.
            AddUserConnectCallbackFlag = false;
            DebugWrapper.RedLog("------------------AddUserConnectCallbackFlag----------IsSuccess-------");
            DebugWrapper.RedLog("------------------AddUserConnectCallbackFlag----------args.Reconnect-------" + args.Reconnect);
            // A failed connect closes the wait indicator and shows a reconnect dialog. Its button
            // restarts the wait, reconnects if the transporter allows it or else opens a new
            // connection, and then closes the dialog.
            if (!args.IsSuccess)
            {
                DebugWrapper.RedLog("------------------AddUserConnectCallbackFlag----------open-------");
                NetworkMono.CloseWait();

                var dialog = UIDialogFactory.CreateDialog<UIWarnDialogNew>(UIDialogFactory.DIALOG_WARN_NEW);

                dialog.Init("哎呀，你的网络不给力，正在重连中，请稍安勿躁~", "重连", null, new UIEventListener.VoidDelegate[] { (obj) => {
                    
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

                    dialog.SetBackBtn(false);
                    dialog.SetCoverCallback(null);
                    dialog.Close(obj);
                } });

                // In the Level scene the dialog is moved to the "store" layer.
                if (UISkipScript.curSceneType == UISkipScript.Type.Level)
                {
                    dialog.SetLayer("store");
                }

                dialog.SetCoverCallback(null);
                dialog.SetBackBtn(false);
            }
            else
            {
                if (connectVerifyFlag == true)
                {
                    DebugWrapper.Log("conectSeq before ====" + StaticInfo.Setting.AccountNumber);
                    // The first handshake step sends only the account. ConnectFirstCallback sends
                    // the second step and then AddUser.
                    TheNet.CreateTheNet(ConnectFirstCallback).ConnectReq(StaticInfo.Setting.AccountNumber);
                }
                else
                {
                    // The branch without the handshake: AddUser is sent at once, and its reply
                    // goes to CallBack as CMD_ADDUSER.
                    TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
                }
            }
        }
	    // loadData is polled on every FixedUpdate. Lost and Finish act and then clear it, and any
	    // other status waits for the next update.
	    if (loadData != null)
        {
            switch (loadData.curStatuc)
            {
                case LoginLoadData.Statuc.Lost:
                    NetworkMono.CloseWait();
                    NetworkMono.Show("确定", "登陆失败, 请重新登陆!!!", null);
                    loadData = null;
                    break;
                case LoginLoadData.Statuc.Finish:
                    NetworkMono.CloseWait();
                    Debug.Log("进入开场动画");
                    // A null GuideStep means no guide progress came back, so the PlayerGuide
                    // prefab is loaded and its CheckGuide runs.
                    if (StaticInfo.GuideStep == null)
                    {
                        Debug.Log("进入开场动画");
                        var strs = new string[] { "PlayerGuide" };
                        UIPrefabManager.share.LoadPrefabsAtOnce(strs, (senderx3, ex3) =>
                        {
                            StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
                            StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
                            StaticInfo.PlayerGuideprefab.transform.Find("Script").GetComponent<PlayerGuideManage_mainTask>().CheckGuide();
                            DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
                        });
                    }
                    else if (StaticInfo.GuideStep != null)
                    {
                        string[] step = StaticInfo.GuideStep.Split(',');
                        // Goes to the cover scene when the number of recorded steps equals the
                        // number of configured guide steps. For example, 5 config entries and
                        // "1,2,3,4,5" give 5 steps.
                        if (step.Length == StaticInfo.PlayerGuideConfig.GuideConfig.Length)
                        {
                            UISkipScript.ChangeScene(UISkipScript.Type.Cover);
                        }
                        else if (step.Length == 1)
                        {
                            var strs = new string[] { "PlayerGuide" };
                            UIPrefabManager.share.LoadPrefabsAtOnce(strs, (senderx3, ex3) =>
                            {
                                StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
                                StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
                                StaticInfo.SelectLevelIndex = StaticInfo.GuideLevelIndex;
                                StaticInfo.GameModel = StaticInfo.ModelType.NewBie;
                                UISkipScript.ChangeScene(UISkipScript.Type.Loading);
                                DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
                            });
                        }
                        else
                        {

                            // Any other partial progress loads the guide prefab and goes to the
                            // cover scene.
                            var strs = new string[] { "PlayerGuide" };
                            UIPrefabManager.share.LoadPrefabsAtOnce(strs, (senderx3, ex3) =>
                            {
                                StaticInfo.PlayerGuideprefab = UIPrefabManager.share.Create("PlayerGuide");
                                UISkipScript.ChangeScene(UISkipScript.Type.Cover);
                                StaticInfo.PlayerGuideprefab.name = "PlayerGuide";
                                DontDestroyOnLoad(StaticInfo.PlayerGuideprefab);
                            });
                        }
                    }
                    // Cleared so the scene routing runs only once per loaded login.
                    loadData = null;    
                    break;
            }
        }
    }

    /// <summary>
    /// Created by the CMD_ADDUSER case. While it is not null, FixedUpdate checks it for completion.
    /// </summary>
    public LoginLoadData loadData;

    /// <summary>
    /// Its reply arrives as CMD_SERVERLIST, which stores the endpoint and calls addUser.
    /// </summary>
    public void ServerManage(string account)
    {
        TheNet.CreateTheNet(CallBack).ServerList(account);
    }

    /// <summary>
    /// Its reply arrives as CMD_SAVESID, which only logs the message when the code is 0.
    /// </summary>
    public void ServerSaveSID(string account, string sid)
    {
        TheNet.CreateTheNet(CallBack).SaveSid(account, sid);
    }

    /// <summary>
    /// Starts the flow: shows the wait indicator and asks for a new account id, whose reply is
    /// handled as CMD_REGISTID.
    /// </summary>
    public void registerUser()
    {
        NetworkMono.StartWait();
        TheNet.CreateTheNet(CallBack).RegistID();
    }
    /// <summary>
    /// Opens the socket only after a successful web login, which sets loginWebCode to 0. Connect
    /// uses the endpoint in UriUtil, and its result comes back through AddUserConnectCallback.
    /// </summary>
    public void addUser()
    {
        if (loginWebCode == 0)
        {
            Debug.Log("----------port-------------" + UriUtil._BasePort);
            SocketTransporter.getInstanse().Connect(UriUtil._BaseIP, UriUtil._BasePort, AddUserConnectCallback, SocketGlobalCallback.SocketPushHandler);
        }
    }

    /// <summary>
    /// Sends AddUser over the current socket directly, without running the ConnectReq handshake.
    /// </summary>
    public void BeginGame()
    {
        TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
    }

    /// <summary>
    /// Same connection as addUser, but the wait indicator is started first. The reconnect dialog
    /// uses it to open a new connection.
    /// </summary>
    public void BeginConnectServer()
    {
        NetworkMono.StartWait();
        if (loginWebCode == 0)
        {
            Debug.Log("----------port-------------" + UriUtil._BasePort);
            SocketTransporter.getInstanse().Connect(UriUtil._BaseIP, UriUtil._BasePort, AddUserConnectCallback, SocketGlobalCallback.SocketPushHandler);
        }
    }

   
    /// <summary>
    /// Requests the girl list for the stored Uid. CMD_GETGIRLS uses the reply to set the equipped
    /// girl's properties.
    /// </summary>
    void girlValue()
    {
        TheNet.CreateTheNet(CallBack).GetGirls(StaticInfo.Setting.Uid, "0");
    }
    public void noticeNet()
    {
        // Its reply arrives as CMD_ANNOUNCEMENT, which builds the notice prefab.
        TheNet.CreateTheNet(CallBack).GetAnnouncementList();
    }

    private void getPowerShopCount()
    {
        // Its reply arrives as CMD_SHOPINFOSTRENGTH, which stores the purchase count in ShopPower.
        TheNet.CreateTheNet(CallBack).StrengthShopInfo(StaticInfo.Setting.Uid);
    }
  
    /// <summary>
    /// connect call back
    /// </summary>
    private void AddUserConnectCallback(object sender, SocketConnectedEventArgs args)
    {
        // Only records the result, and FixedUpdate does the work. The args field is overwritten on
        // each call.
        AddUserConnectCallbackFlag = true;
        this.args = args;

       DebugWrapper.RedLog("-------------------------connect callback-----------"+ this.GetHashCode());
        
    }

    private void ConnectFirstCallback(short cmd, NetState code, object data)
    {
        // Two-step handshake. A type 1 reply with result 0 returns a public key and a random
        // string, which are sent back in a second ConnectReq. A type 2 reply with result 0 sends
        // AddUser through CallBack. Any other reply sends nothing further.
        if (code == NetState.ConnectionSuccess)
        {
            NET_CONNECT_RESP resp = (NET_CONNECT_RESP)data;
            if(resp.type == 1)//getpublickey
            {
                if (resp.result == 0)
                {
                    TheNet.CreateTheNet(ConnectFirstCallback).ConnectReq(StaticInfo.Setting.AccountNumber, resp.publicKey,resp.randomeString);
                }
            }else if(resp.type == 2)//verify
            {
                if (resp.result == 0)
                {
                    TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
                }
            }
        }
    }

    private void ConnectCallback(object sender, SocketConnectedEventArgs args)
    {
        // A failed connect closes the wait indicator and shows an error dialog, and a successful
        // one does nothing here.
        if (!args.IsSuccess)
        {
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "网络连接异常！", () => { });
        }
    }

    public void sendLogin(string username, string pwd)
    {
        // Its reply arrives as CMD_LOGINWEB, which checks the code and moves on to server
        // selection or the socket connection.
        TheNet.CreateTheNet(CallBack).LoginWeb(username, pwd);
    }
}
