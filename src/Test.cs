/*
 * Sends test requests to the game and web servers when keys are released, and logs the decoded
 * replies. Update picks a request by key and builds it through TheNet.CreateTheNet, passing
 * CallBack. CallBack sends a reply whose state is ConnectionSuccess to ConnectedSuccess, which
 * switches on the command id and casts the data to the matching NET_ type; any other state goes to
 * ConnectedFailure. The static GlobalCallBack does the same casting and logging for messages that
 * carry no NetState. The account and uid fields are shared: requests read them and some replies
 * overwrite them, so a login or add-user reply must arrive before the later keys use the server's
 * uid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;


/// <summary>
/// Unity component that drives these manual network tests, so it must sit on a GameObject for Start
/// and Update to run.
/// </summary>
public class Test : MonoBehaviour
{
	/// <summary>
	/// Sent by the W key's AddUser request. Replaced by the userId, as a string, when a
	/// CMD_REGISTID reply reaches ConnectedSuccess.
	/// </summary>
	private string account = "104475";
	/// <summary>
	/// Player id passed to the R, T, I, O and P requests. It keeps this initial literal until a
	/// CMD_LOGIN or CMD_ADDUSER reply overwrites it.
	/// </summary>
	private string uid = "42";

    /// <summary>
    /// Empty, so the only starting state is the two field initializers.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Runs once per frame. GetKeyUp is true only on the frame a key is released, so one release
    /// sends one request. Because the checks form an else-if chain, at most one request goes out
    /// per frame even if several keys are released together, and Q wins since it is tested first.
    /// The UpArrow and Z branches send nothing.
    /// </summary>
    void Update()
    {
		if(Input.GetKeyUp(KeyCode.UpArrow))
		{
		}

		if(Input.GetKeyUp(KeyCode.Q))
		{
			// Each press builds a new TheNet with CallBack attached, so this request's reply is
			// reported through CallBack and not through GlobalCallBack.
			TheNet.CreateTheNet(CallBack).GetAnnouncementList();
		}
		else if(Input.GetKeyUp(KeyCode.W))
		{
			// Uses the account field, not uid. The CMD_ADDUSER reply then stores the new user's
			// uid for the later keys.
			TheNet.CreateTheNet(CallBack).AddUser(account);
		}
		else if(Input.GetKeyUp(KeyCode.E))
		{
			// Logs in with a fixed literal id instead of the account field. The CMD_LOGIN reply
			// replaces uid, so press this before R, T, I, O or P to act on the logged-in user.
			TheNet.CreateTheNet(CallBack).Login("104519");
		}
		else if(Input.GetKeyUp(KeyCode.R))
		{
			// Reads uid when the key is pressed. If no login or add-user reply has arrived yet,
			// the initial literal is sent with an amount of 10.
			TheNet.CreateTheNet(CallBack).BuyStrength(uid, 10);
		}
		else if(Input.GetKeyUp(KeyCode.T))
		{
			TheNet.CreateTheNet(CallBack).ChangeGender(uid, 1);
		}
		else if(Input.GetKeyUp(KeyCode.I))
		{
			TheNet.CreateTheNet(CallBack).ChangeAvatar(uid, 5);
		}
		else if(Input.GetKeyUp(KeyCode.O))
		{
			// Sends a one-element array of target ids, so this asks for exactly one friend.
			TheNet.CreateTheNet(CallBack).FriendRequest(uid, new string[]{"67"});
		}
		else if(Input.GetKeyUp(KeyCode.P))
		{
			TheNet.CreateTheNet(CallBack).RandomFriend(uid);
		}
		else if(Input.GetKeyUp(KeyCode.Z))
		{
			
		}
    }
	
	/// <summary>
	/// Entry point for replies to requests built in Update. Only NetState.ConnectionSuccess leads
	/// to parsing; every other state is only logged, and data is never read on that path.
	/// </summary>
	private void CallBack(short cmd, NetState code, object data)
	{
		if(code == NetState.ConnectionSuccess)
		{ 
			ConnectedSuccess(cmd, data);
		} else {
			ConnectedFailure(cmd, code);
		}
	}

    /// <summary>
    /// Static handler for messages that arrive without a request state, such as CMD_CONNECTED or
    /// notices. Each case casts data to the type paired with its command id, and an unmatched cast
    /// throws InvalidCastException. CMD_GETMSG and CMD_GETMAIL are also handled in
    /// ConnectedSuccess, but there they read the list fields (messageList, sysmail). Here they read
    /// the single-message fields.
    /// </summary>
    public static void GlobalCallBack(short cmd, object data)
    {
		switch(cmd)
		{
			case CMD.CMD_CONNECTED:
				// For CMD_CONNECTED, data is a boxed bool. The cast unboxes it and would throw for
				// any other boxed type.
				bool isConnected = (bool)data;
				Debug.Log("socket connected : "+isConnected);
				break;
			case CMD.CMD_GETMSG:	// 1000,
				NET_GETMSG mail = (NET_GETMSG)data;
				Debug.Log(mail.sender_name+" : "+mail.body);
				break;
			case CMD.CMD_GETMAIL:	// 1005, /// 获取邮件列表
				NET_GETMAIL gm = (NET_GETMAIL)data;
				// Reads the FileName of the first pcars entry in the mail's attachment.
				Debug.Log("CMD_GETMAIL ... "+gm.attached.pcars[0].FileName);
				break;
			case CMD.CMD_BOSSNOTICE:	// 9999,
				NET_BOSSNOTICE bossnotice = (NET_BOSSNOTICE)data;
				// CMD_BOSSNOTICE is 9999, outside the request ranges in CMD, and only this handler
				// logs it.
				Debug.Log("CMD_BOSSNOTICE ... "+bossnotice.messageBody);
				break;
			case CMD.CMD_GETCHENGHAO:
				HonorTitleLocalMessage honor = (HonorTitleLocalMessage)data;
				Debug.Log(" ................. "+ honor.ChengHaoType);
				break;
			// Friend request and response ids are listed with empty bodies so that they do not
			// reach the default branch and get logged as unparsed.
			case CMD.CMD_FRIEND_REQUEST:
				break;
			case CMD.CMD_FRIEND_RESPONSE:
				break;
			case CMD.CMD_UPGRADEINFO:
				// Logs only a separator line to mark that CMD_UPGRADEINFO arrived. Its data is not
				// read.
				DebugWrapper.RedLog("======================================================");
				break;
			default:
				// Every other id is logged with its number, with text saying its data was not
				// parsed.
				Debug.Log("CMD : "+cmd+", data 未解析");
				break;
		}
    }

	/// <summary>
	/// Ignores cmd and logs only the failure state, so the log does not show which request failed.
	/// </summary>
	private void ConnectedFailure(short cmd, NetState code)
	{
		Debug.Log ("CallBack  code = " + code);
	}
	
	/// <summary>
	/// Parses successful replies. Each case casts data to the NET_ type paired with its command id
	/// and logs one or two of its fields. Ids with no case fall out of the switch silently, since
	/// there is no default here. In C#, a variable declared in a switch section is scoped to the
	/// whole switch block. The braced cases can therefore reuse names like add and nun, while the
	/// unbraced cases further down must keep their variable names distinct.
	/// </summary>
	private void ConnectedSuccess(short cmd, object data)
	{
		switch(cmd)
		{
			case CMD.CMD_LOGIN:
			{
				NET_LOGIN login = (NET_LOGIN)data;
				// Stores the logged-in user's uid, which later key presses send.
				uid = login.user.uid;
				break;
			}
			case CMD.CMD_EXIT:
			{
				NET_EXIT exit = (NET_EXIT)data;
				Debug.Log ("uid = " + exit.uid);
				break;
			}
			case CMD.CMD_ADDUSER:
			{
				NET_ADDUSER add = (NET_ADDUSER)data;
				// Same uid update as login, taken from the newly added user.
				uid = add.user.uid;
				break;
			}
			case CMD.CMD_GETUSERINFO:
			{
				NET_GETUSERINFO info = (NET_GETUSERINFO)data;
				Debug.Log("CMD_GETUSERINFO = "+info.user.nickName);
				break;
			}
			case CMD.CMD_SETUNION:
			{
				NET_SETUNION sunion = (NET_SETUNION)data;
				// The numeric prefixes 21, 22, 23, 24 and 26 in these logs equal the values of the
				// matching CMD constants.
				Debug.Log ("21 : "+ sunion.text);
				break;
			}
			case CMD.CMD_GETUNION:
			{
				NET_GETUNION gunion = (NET_GETUNION)data;
				Debug.Log ("22 : "+ gunion.unionid);
				break;
			}
			case CMD.CMD_SETNAME:
			{
				NET_SETNAME sun = (NET_SETNAME)data;
				Debug.Log ("23 : "+ sun.text);
				break;
			}
			case CMD.CMD_GETNAME:
			{
				NET_GETNAME getn = (NET_GETNAME)data;
				Debug.Log ("24 : "+ getn.newNickName);
				break;
			}
			case CMD.CMD_GETPOWER:
			{
				NET_GETPOWER getp = (NET_GETPOWER)data;
				// Logs the two time values of the power reply side by side.
				Debug.Log("CMD_GETPOWER : "+getp.localCurTime+", "+getp.localNextTime);
				break;
			}
			case CMD.CMD_GETMAXPOWER:	// 26,
			{
				NET_GETMAXPOWER units = (NET_GETMAXPOWER)data;
				Debug.Log ("26 : " + units.strength);
				break;
			}
			case CMD.CMD_GAMEINFO:
			{
				// Empty cases like this one mark the id as known but do nothing. Leaving the case
				// out would have the same effect, because ConnectedSuccess has no default.
				break;
			}	
			case CMD.CMD_SETGAMEINFO:
				break;
			// CMD_KOCONFIG shares the value 50 with CMD_UNLOCKCHAPTER. So any reply with id 50
			// that reaches this switch is cast to NET_KOCONFIG, and only one of the two names can
			// be a case label here.
			case CMD.CMD_KOCONFIG:
			{
				NET_KOCONFIG ko = (NET_KOCONFIG)data;
				Debug.Log ("racetype = "+ko.racetype);
				// Logs only the first levelopen entry.
				Debug.Log ("levelopen = "+ko.levelopen[0]);
				Debug.Log ("opened = "+ko.opened);
				break;
			}
			case CMD.CMD_UNIONCONFIG:
			{
				NET_UNIONCONFIG union = (NET_UNIONCONFIG)data;
				Debug.Log ("racetype = "+union.racetype);
				Debug.Log ("timeopen = "+union.timeopen);
				Debug.Log ("dayopen = "+union.dayopen);
				break;
			}
			case CMD.CMD_UNIONLIST:
			{
				NET_UNIONLIST concurrent = (NET_UNIONLIST)data;
				// Reads index 2, the third union, so the list must hold at least three entries.
				Debug.Log ("ID = "+concurrent.unions[2].id+", NAME = "+concurrent.unions[2].name);
				break;
			}
			case CMD.CMD_KORACE:
			{
				NET_KORACE korace = (NET_KORACE)data;
				Debug.Log("CMD_KORACE result = "+korace.result+", secret = "+korace.secret);
				break;
			}
			case CMD.CMD_UNIONRACE:	// 65
			{
				NET_UNIONRACE konews = (NET_UNIONRACE)data;
				Debug.Log("CMD_UNIONRACE result = "+konews.result+", text = "+konews.text);
				break;
			}
			case CMD.CMD_HONORRACE:	// 67,
			{
				NET_HONORRACE news = (NET_HONORRACE)data;
				Debug.Log("CMD_HONORRACE result = "+news.result+", text = "+news.text);
				break;
			}
			case CMD.CMD_RACECONFIG:
			{
				break;
			}
			case CMD.CMD_BEGINGAME:	// 70, /// 战斗开始（战斗开始表示玩家点击了“开始”，成功开始战斗）
			{
				NET_BEGINGAME bg = (NET_BEGINGAME)data;
				Debug.Log("NetStruct.BeginKO result = "+bg.result+", text = "+bg.text+", secret = "+bg.secret);
				break;
			}
			case CMD.CMD_ENDGAME:	// 80, /// 战斗结束
			{
				NET_ENDGAME es = (NET_ENDGAME)data;
				Debug.Log("NetStruct.EndKO result = "+es.result+", text = "+es.text);
				break;
			}
			case CMD.CMD_RANDOMUSER:
			{
				break;
			}
			case CMD.CMD_RACERANK:
			{
				NET_RACERANK racerank = (NET_RACERANK)data;
				Debug.Log ("CMD_RACERANK = "+racerank.level);
				break;
			}
			case CMD.CMD_ITEMAMOUNT:		/// 获取汽车列表
			{
				NET_ITEMAMOUNT itemamt = (NET_ITEMAMOUNT)data;
				// Logs the vehicle name of the first item's car.
				Debug.Log ("CMD_ITEMAMOUNT = "+itemamt.list[0].car.VehicleName);
				break;
			}
			case CMD.CMD_ADDITEM:	// 120, /// 玩家获得新物品
			{
				NET_ADDITEM add = (NET_ADDITEM)data;
				Debug.Log("CMD_ADDITEM result = "+add.result+", text = "+add.text);
				break;
			}
			case CMD.CMD_CUTITEM:	// 130,
			{
				NET_CUTITEM cutitem = (NET_CUTITEM)data;
				Debug.Log("CMD_CUTITEM result = "+cutitem.result+", text = "+cutitem.text);
				break;
			}
			case CMD.CMD_ADDFRIEND:	// 140,
			{
				NET_ADDFRIEND add = (NET_ADDFRIEND)data;
				Debug.Log("CMD_ADDFRIEND result = "+add.result);
				break;
			}
			case CMD.CMD_CUTFRIEND:	// 150,
			{
				NET_CUTFRIEND cut = (NET_CUTFRIEND)data;
				Debug.Log("CMD_CUTFRIEND result = "+cut.result);
				break;
			}
			case CMD.CMD_FRIENDLIST:	// 160,
			{
				NET_FRIENDLIST cfl = (NET_FRIENDLIST)data;
				// Logs the nickname of the second friend, index 1.
				Debug.Log("CMD_ADDFRIEND result = "+cfl.list[1].nickName);
				break;
			}
			case CMD.CMD_AWARDLIST:	// 170,
			{
				break;
			}
			case CMD.CMD_AWARDCONFIG:	// 180,
			{
				NET_AWARDCONFIG ac = (NET_AWARDCONFIG)data;
				Debug.Log("CMD_AWARDCONFIG ... "+ac.days);
				break;
			}
			case CMD.CMD_DOWNLOAD:
			{
				NET_DOWNLOAD nd = (NET_DOWNLOAD)data;
				Debug.Log(nd.Cards[0].FileName);
				break;
			}
			case CMD.CMD_CAR_UP_CONFIG:
			{
				NET_CAR_UP_CONFIG cuc = (NET_CAR_UP_CONFIG)data;
				// Looks up the nested value under key "SS" and then "ACC", and converts it with
				// ToFloat before logging.
				float acc = cuc.data["SS"]["ACC"].ToFloat();
				Debug.Log("CMD_CAR_UP_CONFIG ... " + acc);
				break;
			}	
			case CMD.CMD_SERVERTIME:
			{
				break;
			}
			// Same id as in GlobalCallBack, but this path logs the body of the first message in
			// messageList.
			case CMD.CMD_GETMSG:	// 1000,
				NET_GETMSG msg = (NET_GETMSG)data;
				Debug.Log(msg.messageList[0].body);
				break;
			case CMD.CMD_SENDMSG:	// 1010,
				break;
			case CMD.CMD_GETMAIL:	// 1005, /// 获取邮件列表
				NET_GETMAIL gm = (NET_GETMAIL)data;
				// Follows the first system mail to the first car in its attachment.
				Debug.Log("CMD_GETMAIL ... "+gm.sysmail[0].attached.pcars[0].VehicleName);
				break;
			case CMD.CMD_STRENGTHEN_CAR:
			{
				NET_STRENGTHEN_CAR nsc = (NET_STRENGTHEN_CAR)data;
				Debug.Log("CMD_STRENGTHEN_CAR ... "+nsc.car.CARID);
				break;
			}
			case CMD.CMD_GET_CD:	// 605
			{
				NET_GET_CD gcd = (NET_GET_CD)data;
				Debug.Log("CMD_GET_CD ... "+gcd.text);
				break;
			}
			case CMD.CMD_USE_N2O:
			{
				NET_USE_N2O nun = (NET_USE_N2O)data;
				Debug.Log("CMD_USE_N2O ... "+nun.n2o.N2OID);
				break;
			}
			case CMD.CMD_STRENGTHEN_N2O:
			{
				NET_STRENGTHEN_N2O nsn = (NET_STRENGTHEN_N2O)data;
				Debug.Log("CMD_STRENGTHEN_N2O ... "+nsn.n2o.N2OID);
				break;
			}
			case CMD.CMD_USE_CHENGHAO:
			{
				NET_USE_CHENGHAO nuc = (NET_USE_CHENGHAO)data;
				Debug.Log(nuc.chenghao.FileName);
				break;
			}
			case CMD.CMD_N2OINIT:
			{
				NET_N2OINIT nni = (NET_N2OINIT)data;
				Debug.Log("CMD_N2OINIT ... "+nni.incCapacity);
				break;
			}
			case CMD.CMD_N2OSPEEDVALUE:
			{
				NET_N2OSPEEDVALUE nsv = (NET_N2OSPEEDVALUE)data;
				Debug.Log("CMD_N2OSPEEDVALUE ... "+nsv.list[1].gold);
				break;
			}
			case CMD.CMD_UP_N2O:
			{
				// The name nun is reused from the CMD_USE_N2O case. That compiles only because
				// both declarations sit in their own braced blocks.
				NET_UP_N2O nun = (NET_UP_N2O)data;
				Debug.Log("CMD_N2OSPEEDVALUE ... "+nun.result.text);
				break;
			}
			case CMD.CMD_USERRANK:
			{
				NET_USERRANK nur = (NET_USERRANK)data;
				Debug.Log("CMD_USERRANK ... "+nur.list[0].name);
				break;
			}
			case CMD.CMD_CARLEADER:
			{
				NET_CARLEADER ncl = (NET_CARLEADER)data;
				Debug.Log("CMD_CARLEADER ... "+ncl.list.Length);
				break;
			}
			case CMD.CMD_BUY_STRENGTH:
				// From here down the cases are unbraced, so nbs, ncg, nca, nsl, nrf and the rest
				// share the switch scope and must keep unique names.
				NET_BUY_STRENGTH nbs = (NET_BUY_STRENGTH)data;
				Debug.Log("CMD_BUY_STRENGTH ... "+nbs.result.text);
				break;
			case CMD.CMD_CHANGE_GENDER:
				NET_CHANGE_GENDER ncg = (NET_CHANGE_GENDER)data;
				Debug.Log("CMD_CHANGE_GENDER ... "+ncg.text);
				break;
			case CMD.CMD_CHANGE_AVATAR:
				NET_CHANGE_AVATAR nca = (NET_CHANGE_AVATAR)data;
				Debug.Log("CMD_CHANGE_AVATAR ... "+nca.text);
				break;
			case CMD.CMD_SINGLE_LEVEL:
				NET_SINGLE_LEVEL nsl = (NET_SINGLE_LEVEL)data;
				Debug.Log("CMD_SINGLE_LEVEL ... "+nsl.text);
				break;
			case CMD.CMD_RANDOM_FRIEND:
				NET_RANDOM_FRIEND nrf = (NET_RANDOM_FRIEND)data;
				Debug.Log("CMD_RANDOM_FRIEND ... "+nrf.list[0].nickName);
				break;
			case CMD.CMD_ACTIVITY_INFO:
				break;

			case CMD.CMD_UPGRADEINFO:
				DebugWrapper.RedLog("======================================================");
				break;
			case CMD.CMD_REGISTID:
				NET_REGISTID cr = (NET_REGISTID)data;
				// Converts the int userId to a string by concatenation, for example 7 becomes "7".
				// The next W press then sends it as the account.
				account = cr.data.userId+"";
				// Logs only the password's length, never its value.
				Debug.Log("CMD_REGISTID  pwd = ***, "+cr.data.pwd.Length);
				break;
			case CMD.CMD_LOGINWEB:
				NET_LOGINWEB cl = (NET_LOGINWEB)data;
				Debug.Log("CMD_LOGINWEB  msg = "+cl.state.msg);
				break;
			case CMD.CMD_GETUSER:
				NET_GETUSER cg = (NET_GETUSER)data;
				// The password is masked in the log and no field of the reply is read.
				Debug.Log("CMD_GETUSER  pwd = ***");
				break;
			case CMD.CMD_EDITPWD:
				NET_EDITPWD ce = (NET_EDITPWD)data;
				Debug.Log("CMD_EDITPWD  msg = "+ce.state.msg);
				break;
			case CMD.CMD_BINDING:
				NET_BINDING cb = (NET_BINDING)data;
				Debug.Log("CMD_BINDING  msg = "+cb.state.msg);
				break;
			case CMD.CMD_FINDPWDBYMAIL:
				NET_FINDPWDBYMAIL cf = (NET_FINDPWDBYMAIL)data;
				Debug.Log("CMD_FINDPWDBYMAIL  msg = "+cf.state.msg);
				break;
			case CMD.CMD_FINDPWDBYMAIL_UID:
				NET_FINDPWDBYMAIL_UID fu = (NET_FINDPWDBYMAIL_UID)data;
				Debug.Log("CMD_FINDPWDBYMAIL_UID  msg = "+fu.state.msg);
				break;
			case CMD.CMD_SERVERLIST:
				NET_SERVERLIST sl = (NET_SERVERLIST)data;
				// Logs the game name of the first server in the list.
				Debug.Log("CMD_SERVERLIST  name = "+sl.server[0].gameName);
				break;
			case CMD.CMD_SAVESID:
				NET_SAVESID ss = (NET_SAVESID)data;
				Debug.Log("CMD_SAVESID  msg = "+ss.state.msg);
				break;
			case CMD.CMD_ANNOUNCEMENT:
				// Unlike the other cases, this reply's data is a plain List of Announcement rather
				// than a NET_ wrapper. Only its Count is logged.
				List<Announcement> ann = (List<Announcement>)data;
				DebugWrapper.RedLog(ann.Count+"");
				break;
		}
	}
}


/// <summary>
/// Command ids shared by requests and reply dispatch. They are const so the switches in Test can
/// use them as case labels, and each must fit in a short (-32768 to 32767); the largest here,
/// 20002, does. The web block uses 10000 to 10009 plus -1, and game-server ids sit mostly below
/// that. A few values are shared, such as 50 for CMD_UNLOCKCHAPTER and CMD_KOCONFIG, so only one
/// name per value can appear in a single switch.
/// </summary>
public class CMD
{
	/// ///////////////////////////// Web  
	public const short CMD_CONNECT_REQ =-1;	/// 连接服务器请求
	/// <summary>
	/// Web ids run consecutively from 10000 to 10009, and GlobalCallBack and ConnectedSuccess key
	/// their cases on these exact values.
	/// </summary>
	public const short CMD_REGISTID = 10000;	/// 注册账号
	public const short CMD_LOGINWEB = 10001;	/// Web登录
	public const short CMD_GETUSER = 10002;	/// 通过SID获取账号密码
	public const short CMD_EDITPWD = 10003;	/// 修改密码
	public const short CMD_BINDING = 10004;	/// 绑定邮箱
	public const short CMD_FINDPWDBYMAIL = 10005;	/// 通过邮箱找回密码
	public const short CMD_FINDPWDBYMAIL_UID = 10006;	/// 通过邮箱找回密码
	public const short CMD_SERVERLIST = 10007;	/// 获取游戏服列表
	public const short CMD_SAVESID = 10008;	/// 手动保存sid
	public const short CMD_ANNOUNCEMENT = 10009;	/// 游戏公告
	/// ///////////////////////////// Web  

	public const short CMD_LOGIN = 1;	/// 登陆
	public const short CMD_EXIT = 2;	/// 退出连接
	public const short CMD_ADDUSER = 10;	/// 添加新玩家
	public const short CMD_GETUSERINFO = 20;	/// 获取玩家数据RacingUser
	public const short CMD_SETUNION = 21;	/// 修改玩家加入联盟
	public const short CMD_GETUNION = 22;	/// 修改玩家加入联盟
	public const short CMD_SETNAME = 23;	/// 修改新玩家
	public const short CMD_GETNAME = 24;	/// 随机获取起名
	public const short CMD_GETPOWER = 25;	/// 领取精力
	public const short CMD_GETMAXPOWER = 26;/// 获取精力上限值
	public const short CMD_BUY_STRENGTH = 27;/// 购买体力
	public const short CMD_CHANGE_GENDER = 28;/// 更换性别
	public const short CMD_CHANGE_AVATAR = 29;/// 更换头像

	public const short CMD_GAMEINFO = 30;	/// 获取用户数据游戏数据RacingUserGameData
	public const short CMD_SETGAMEINFO = 31;	/// 修改玩家数据游戏数据RacingUserGameData
	public const short CMD_GETUSERBASEINFO = 32;/// 获取玩家基础信息
	public const short CMD_CHANGE_SEXAVATAR = 33;/// 更改玩家性别、头像
	
	public const short CMD_LEVELS_OPEN = 39;/// 玩家已解锁关卡
	public const short CMD_LEVEL_OPEN = 40;	/// 玩家解锁关卡
	public const short CMD_LOST_LEVEL = 41;	/// 玩家挑战关卡失败
	public const short CMD_SINGLE_LEVEL = 42;	/// 玩家已解锁关卡
	public const short CMD_PASS_LEVEL = 43;	/// 玩家已通过的关卡列表
	public const short CMD_ISLEVEL_PASS = 44;	/// 玩家是否通过某个关卡
	public const short CMD_LEVELBONUS_REQUEST = 45;	/// 玩家β赛领取通关奖励
	public const short CMD_TUTORLEVEL_GET = 46;	/// 玩家引导关卡挑战状态
	public const short CMD_TUTORLEVEL_SENT = 47;	/// 玩家发送引导关卡挑战状态
	public const short CMD_SINGLELEVEL_OPEN = 48;	/// 金牌赛解锁
	public const short CMD_ALLLEVEL_OPEN = 49;	/// 是否开启玩家所有关卡

	public const short CMD_UNLOCKCHAPTER = 50;  //开启章节
	public const short CMD_KOCONFIG = 50;	/// 淘汰赛通告
	public const short CMD_UNIONCONFIG = 53;/// 联盟赛配置	RaceConfig data
	public const short CMD_UNIONLIST = 54;	/// 联盟赛名次	byte[] data
	public const short CMD_LEVELREVIVEREQUEST = 55;	/// 玩家金牌赛失败后请求复活
	public const short CMD_ENTERBEFORE = 56;	/// 玩家进入新手保护
	public const short CMD_GETNEWHANDGUIDE = 57;	/// 获取当前新手指引进度
	public const short CMD_UPLOADNEWHAND = 58;	/// 上传当前新手指引进度

	public const short CMD_KORACE = 60;	/// 淘汰赛挑战
	public const short CMD_UNIONRACE = 65;	/// 请求联盟赛挑战
	public const short CMD_HONORRACE = 67;	/// 请求荣誉赛挑战
	public const short CMD_RACECONFIG = 69;	/// 联盟赛配置	RaceConfig data
	public const short CMD_BEGINGAME = 70;	/// 战斗开始 Secret
	public const short CMD_ENDGAME = 80;	/// 战斗结束
	public const short CMD_BUYCOUNTBYDIAMOND = 81;	/// 钻石购买联盟赛等次数
	
	public const short CMD_RANDOMUSER = 90;	/// 随机获取玩家
	public const short CMD_USERRANK = 91;	/// 玩家等级排名
	public const short CMD_CARLEADER = 92;	/// 排名前N的玩家
	public const short CMD_PERFORMANCERANK = 93 ;	/// 比赛成绩排行
	public const short CMD_GETOPENCHAPTER = 94 ;
	public const short CMD_GETOPENSTAGE = 95 ;
	public const short CMD_GETOPENCHAPTERFINISH = 96 ;
	public const short CMD_GETLEVELITEMINFO = 97 ;	/// 获取所有关卡道具信息
	
	public const short CMD_RACERANK = 100;	/// 本次比赛的排行榜
	
	public const short CMD_ITEMAMOUNT = 110;/// 玩家物品数量(打开拥有的赛车界面)	PlayerCarContainer data
	public const short CMD_ADDITEM = 120;	/// 玩家获得物品	
	public const short CMD_CUTITEM = 130;	/// 玩家失去物品
	
	public const short CMD_RANDOM_FRIEND = 131;	/// 随机获取好友
	public const short CMD_ADDFRIEND = 140;	/// 添加好友
	public const short CMD_CUTFRIEND = 150;	/// 删除好友
	public const short CMD_FRIENDLIST = 160;/// 好友列表
	public const short CMD_FRIENDREQUEST = 161;	/// 添加好友
	public const short CMD_FRIENDRESPOND = 162;	/// 添加好友
	public const short CMD_FIND_FRIEND = 163;	/// 添加好友
	public const short CMD_OPENEDCHAPTERLEVEL = 164;	/// 添加好友

	public const short CMD_AWARDLIST = 170;	/// 已发放游戏礼包列表
	public const short CMD_AWARDCONFIG = 180;	/// 游戏礼包
	public const short CMD_DAILYREWARDINFO = 190;	/// 每日签到信息
	public const short CMD_GETDAILYREWARD_CONTINUE =191;	/// 获取连续签到奖励信息
	public const short CMD_GETDAILYREWARD_ADDUP =192;	/// 获取累计签到奖励信息
	public const short CMD_GETDAILYREWARD_WEEK =193;	/// 获取每周签到奖励信息
	
	public const short CMD_DOWNLOAD = 510;	/// 商城配置下载
	public const short CMD_CAR_UP_CONFIG = 512;	/// 汽车
	public const short CMD_SERVERTIME = 530;	/// 获取服务器时间
	public const short CMD_GETDAILYTASKINFO=531;//是否开启每日任务
	public const short CMD_N2OINIT=532;//N2O初始数值
	public const short CMD_N2OSPEEDVALUE=533;//N2O 2级速度值
	public const short CMD_GETDAILYTASKAWARD=541;//获取每日任务奖励
	public const short CMD_UPLOADDAILYTASKDATA=542;//上传每日任务数据
	public const short CMD_SUBMITDAILYTASKBYDIAMOND  = 543;//钻石完成每日任务
	public const short CMD_BUY_CAR = 600;	/// 购买1辆车(不强化)	(非扭蛋机网络通信使用)	Room data
	public const short CMD_USE_CAR = 601;	/// 选择1辆车上战场				PlayerCar data
	public const short CMD_STRENGTHEN_CAR = 602;	/// 强化车辆
	public const short CMD_FNISH_CD = 603;	/// 立即完成
	public const short CMD_UPGRADE_CAR = 604;	/// CMD_UPGRADE_CAR = 急速改装
	public const short CMD_GET_CD = 605;	/// 领取CD
	public const short CMD_GET_CD_LIST = 606;	/// 领取CD
	public const short CMD_UPGRADEINFO = 607;	/// 升级信息
	public const short CMD_GETSTORECARD = 3202;	/// 获取车库信息
	public const short CMD_CAR_INFO = 3203;	/// 玩家战车信息
	public const short CMD_FRIEND_INFO = 3204;	/// 玩家好友信息
	public const short CMD_GIRL_INFO = 3205;	/// 玩家战美信息
	public const short CMD_WEAPON_INFO = 3206;	/// 玩家武器信息
	public const short CMD_CARD_SLOT_INFO = 3207;	/// 玩家卡槽信息
	/// //////////////////////////////// 车队

	public const short CMD_GETCARDSLOTINFO = 609;	/// 获取卡片商店信息
	public const short CMD_GAIN_CARD = 610;		///	开启并获得卡片
	public const short CMD_ADDCARD = 611;		///	强化卡片
	public const short CMD_STRENGTHEN_CARD = 612;		///强化分解卡片
	public const short CMD_GETCARDLIST = 613;		/// 获取玩家卡片列表
	public const short CMD_USECARD = 614;		/// 使用卡片
	public const short CMD_DELETECARD = 615;		/// 删除卡片
	public const short CMD_GETUSECARDLIST = 616;		/// 获取卡片槽使用列表
	public const short CMD_INCREASECARDCAPACITY = 617;		/// 增加卡片格子
	public const short CMD_GETCARDENHANCEINFO = 618 ;		/// 获取卡片强化信息
	public const short CMD_CARDSTOREINFO = 619 ;		/// 获取卡片商店信息
	public const short CMD_SELLCARD = 620 ;		/// 出售卡片
	
	/// ////////////////////////////////个性头像
	public const short CMD_USE_CHENGHAO = 621;/// 使用称号头像框
	public const short CMD_STRENGTHEN_CHENGHAO = 622;/// 强化称号头像框
	public const short CMD_GETTITLE = 623;	/// 是否获取称号

	/// ////////////////////////////////战美
	public const short CMD_BUY_GIRL = 630;	/// 购买战美
	public const short CMD_USE_GIRL = 631;	/// 使用战美
	public const short CMD_STRENGTHEN_GIRL = 632;/// 战美强化
	public const short CMD_RECORDREVIVE = 633;	/// 记录战美复活次数
	public const short CMD_GETGIRLREVIVETIME = 634;	/// 获取战美复活时间
	public const short CMD_GETGIRLS = 635;	/// 获取已拥有战美列表
	public const short CMD_UPLOADGIRLMSG = 636;	/// 上传战美数据
	public const short CMD_GETGIRLMSG = 637;	/// 获取战美数据
	public const short CMD_GETGIRLENHANCEINFO = 638;	/// 获取战美信息			*11-25新增

	/// ////////////////////////////////战车NOS
	public const short CMD_BUY_N2O = 640;	/// 购买N2O
	public const short CMD_USE_N2O = 641;	/// 使用N2O
	public const short CMD_STRENGTHEN_N2O = 642;	/// 强化N2O
	public const short CMD_UP_N2O = 643;	///	一键强化增加容量
	public const short CMD_GET_N2O = 644;	///	获取当前N2O等级

	/// ////////////////////////////////战车道具
	public const short CMD_BUY_ITEM = 650;	/// 购买道具
	public const short CMD_USE_ITEM = 651;	/// 使用道具
	public const short CMD_STRENGTHEN_ITEM = 652;	/// 强化道具

	/// ///////////////////////////////////武器
	public const short CMD_ADDWEAPON = 660;	/// 抽取增加武器
	public const short CMD_GETUSERWEAPONLIST = 661;/// 获取用户武器列表
	public const short CMD_ENHANCEWEAPON = 662;	/// 强化武器
	public const short CMD_UPGRADEWEAPON = 663;	/// 升级武器
	public const short CMD_GETWEAPONINFO = 664;	/// 获取武器信息
	public const short CMD_USEWEAPON = 665;	/// 使用武器
	public const short CMD_SYSTEMWEAPON = 666;	/// 系统增加武器

	public const short CMD_GETMSG = 1000;	/// 聊天
	public const short CMD_FRIEND_REQUEST = 1001;	/// 好友 （邀请、拒绝、接受、删除）
	public const short CMD_FRIEND_RESPONSE = 1002;	/// 添加好友
	public const short CMD_GETCHENGHAO = 1003;	/// 获取称号
	public const short CMD_USERPROPERTYPUSH = 1004;	/// 玩家属性推送
	public const short CMD_GETMAIL = 1005;	/// 获取系统邮件
	public const short CMD_GETUSERMAIL = 1006;	/// 获取玩家邮件
	public const short CMD_READMAILOFMY = 1007;	/// 读取邮件
	public const short CMD_DELETEMAIL = 1008;	/// 删除邮件
	public const short CMD_GETMAILAWARDANDDELETE = 1009;
	public const short CMD_SENDMSG = 1010;	/// 发送站内消息
	public const short CMD_READUSERMSG = 1011;	/// 站内消息已读
	public const short CMD_DELETEUSERMSG = 1012;	/// 删除站内消息
	public const short CMD_GETFRIENDPOWER = 1013;	/// 请求赠送体力
	public const short CMD_GETALLFRIENDPOWER = 1014;	/// 领取赠送体力
	public const short CMD_ACCEPTPOWER = 1015;	/// 领取赠送体力
	public const short CMD_HANDSELPOWER = 1016;	/// 赠送体力
	public const short CMD_MAILAWARD = 1020;
	public const short CMD_BEGINBOSS = 2000;	/// boss关卡开始
	public const short CMD_COPYDEAD = 2001;	/// boss失败
	public const short CMD_COPYCDINFO = 2002;	/// 副本cd信息
	public const short CMD_CLEANCOPYCD = 2003;	/// 副本cd清除
	public const short CMD_BOSSHURTRANK = 2004;	/// boss伤血量排行榜				
	public const short CMD_ENDBOSS = 2005;	/// boss关卡结束
	public const short CMD_BOSSSTRENGTHEN = 2006;	/// boss战美强化
	public const short CMD_GETGOTOBOSSINFO = 2007;	/// 领取是否弹出充值框信息
	public const short CMD_GETBOSSPLAYERBUM = 2008;	/// 获得好友排行人数
	public const short CMD_BOSSPATTERN = 2009 ;	/// BOSS关卡阶段切换通知
	public const short CMD_HITBOSS = 2010;	/// BOSS关卡打击
	/// ///////////////////////////////// 6.11添加个人BOSS
	public const short CMD_BOSSINFO = 2020;	/// boss活动  main
	public const short CMD_ACTIVITY_INFO = 2030;	/// 活动公告 main
	public const short CMD_ONLINEACTIVITY_INFO = 2040;	/// 在线活动 main
	public const short CMD_ONLINEACTIVITY_HRESULT = 2041;	/// 在线活动 main
	public const short CMD_TERMINATORAWARD = 2050;	/// 终结者排行
	public const short CMD_GETCARKINGINFO = 2051;	/// 王者争霸排行
	public const short CMD_RANKINGAWARD = 2060;	/// 各种排行奖励
	public const short CMD_FIRSTPAYAWARD = 2070;	/// 第一充值奖励
	public const short CMD_GETFIRSTPAYAWARD = 2071;	/// 第一充值奖励领取回调
	public const short CMD_FIRSTPAYRMBREQUEST = 2072;	/// 第一充值奖励人民币请求
	public const short CMD_DRAWINFO = 2080;	/// 抽奖活动
	public const short CMD_DRAWREQUEST = 2081;	/// 抽奖
	public const short CMD_VIPINFO = 2090;	/// VIP特权信息
	public const short CMD_BUYVIPBAGREQUEST = 2091;	/// VIP购买
	public const short CMD_CLIAMWELFWARREQUEST = 2092;	/// VIP每日领取
	public const short CMD_TREASUREEVERYDAYINFO = 2100;	/// 活动，奖励信息
	public const short CMD_BUYMONTHCARD = 2101;/// 购买月卡返回
	public const short CMD_NOTICE = 2200;	/// 游戏内公告
	public const short CMD_ACTIVITYSEND = 2201;	/// 活动推送
	public const short CMD_ACHIEVEMENT_PUSH = 2202;	/// 成就开启
	/// <summary>
	/// Handled only by GlobalCallBack, as a notice that is not a reply to any request sent here.
	/// </summary>
	public const short CMD_BOSSNOTICE = 9999;		/// 通用公告
	public const short CMD_PICKCARINFO = 2300;	/// 淘汰自选赛按次数赠送信息推送
	public const short CMD_PICKCAR = 2301;	/// 淘汰自选赛选车回调
	public const short CMD_REFRESHPICKCAR = 2302;	/// 淘汰自选赛刷新回调
	public const short CMD_BUYPOWER = 2400;	/// 钻石购买体力
	public const short CMD_BUYDIAMOND = 2401;	/// 充值钻石
	public const short CMD_BUYGOLD = 2402;	///  购买金币
	public const short CMD_SHOPINFOSTRENGTH = 2403;	///  体力商店信息
	public const short CMD_SHOPINFODIAMOND = 2404;	///  钻石购买信息
	public const short CMD_SHOPINFOGOLD = 2405;	///  金币购买信息
	public const short CMD_GIVEAWAYTOFRIEND = 2406;	///  赠送好友记录
	public const short CMD_GETFREEPOWER = 2407;	///  领取自动赠送体力
	public const short CMD_LOTTERY = 2408;	///  领取自动赠送体力	
	public const short CMD_ORDERCHECK = 2409;	///  支付录单验证	
	public const short CMD_CHALLENGEINFO = 2500;	/// 请求挑战赛数据
	public const short CMD_ENTERCHALLENGE = 2501;	/// 进入挑战赛赛场
	public const short CMD_GETRANK = 2502;	/// 请求自己排名
	public const short CMD_GETCHALLENGEUSERPROPS = 2503;	/// 请求玩家道具信息
	public const short CMD_BUYCHALLENGEPROPS = 2504;	/// 玩家购买道具请求
	public const short CMD_EXTRACTIONCHALLENGEPROPS = 2505;	/// 玩家随机抽取道具请求
	public const short CMD_CHALLENGERANDOMTASK = 2506;	/// 玩家随机任务
	public const short CMD_CHALLENGEFRIENDS = 2507;	/// 挑战好友信息
	public const short CMD_CHALLENGESYSRECOMMEND = 2508;	/// 挑战系统推荐好友
	public const short CMD_UPDATECHALLENGEDATA = 2509;	/// 随 机任务上传状态
	public const short CMD_SELETECHALLENGEFRIEND = 2510;	/// 挑战好友请求
	public const short CMD_CHALLENGEFRIENDLIST = 2511;	/// 好友挑战中状态
	public const short CMD_CHALLENGEPASSCHECKPOINT=2512;/// 玩家通过卡点挑战卡点
	/// ///////////////////////////////////宝箱
	public const short CMD_GETBAGINFO = 2600;	/// 请求宝箱信息
	public const short CMD_GETNEWHANDBAG = 2601;	/// 开启新手宝箱
	public const short CMD_LEARNGIFTINFO = 2602;	/// 领取试学礼包
	public const short CMD_GETLEARNGIFT = 2603;	/// 领取试学礼包

	public const short CMD_REVIVEINFOBYTYPE = 2700;		/// 请求复活信息
	public const short CMD_REVIVEBYTYPE = 2701;	/// 战斗复活请求

	public const short CMD_GETACHIEVEMENTS = 2801;	/// 获取成就
	public const short CMD_GETACHIEVEMENTSAWARD = 2802;	/// 获取成就
	/// ///////////////////////////////////地下赛车
	public const short CMD_GETUNDERGROUNDCONFIG=2900;	//请求地下赛车数据
	public const short CMD_ENTERUNDERGROUND=2905;	//进入地下赛车赛场
	public const short CMD_MATCHINGPLAYER = 2901;	/// 请求匹配玩家
	public const short CMD_UPLOADINGHURRICANE = 2902;	/// 上传比赛信息
	public const short CMD_REQUESTREVIVEINFO = 2906;	//进入赛场后刷新复活次数和复活钻石
	public const short CMD_REQUESTREVIVE = 2904;	/// 地下赛车请求复活
	public const short CMD_MULTICASTMESSAGE=3100;	/// 推送地下赛车胜利消息
	/// ///////////////////////////////////全球排行
	public const short CMD_BUYBANKCOUNT = 2903;	/// 购买全球排行挑战次数
	public const short CMD_GETARENAINFO = 2920;	/// 请求竞技场信息
	public const short CMD_ENTERARENA = 2921;/// 进入 竞技场
	public const short CMD_GETARENAPLAYER = 2922;	/// 请求对手信息
	public const short CMD_BUYARENACOUNT = 2924;	/// 购买竞技场挑战次数
	public const short CMD_UPLOADINGARENA = 2923;	/// 竞技场比赛结束通知服务器
	/// ///////////////////////////////好友PK
	public const short CMD_FRIENDJUYOUINFO = 2930;	/// 好友PK聚友赛列表
	public const short CMD_FRIENDJUYOUGET = 2931;	/// 好友PK聚友赛领奖
	public const short CMD_FRIENDZHIYOUINFO = 2932;	/// 好友PK至友赛列表
	public const short CMD_FRIENDZHIYOUADD = 2933;	/// 好友PK至友赛可领取奖励增加
	public const short CMD_FRIENDZHIYOUGET = 2934;	/// 好友PK至友赛领取
	public const short CMD_FRIENDXINGYOUINFO = 2935;	/// 好友PK至友赛列表
	public const short CMD_FRIENDXINGYOUGET = 2936;	/// 好友PK至友赛领取
	/// ///////////////////////////////每日任务
	public const short CMD_DIALYTASKPUSH = 3200;	/// 推送每日任务
	public const short CMD_GETMAINLINEAWARD = 2940;	/// 领取主线奖励
	public const short CMD_TUTORIALLOGDETAILS = 2941; //新手流程详细埋点通知

	public const short CMD_PUSHDIAMOND = 3300;	/// 体力接收
	public const short CMD_PUSHMAINTASK = 3400;	/// 主线任务

	public const short CMD_DELETE_CARD = 3210;
	public const short CMD_DELETE_CAR = 3211;
	public const short CMD_DELETE_GIRL = 3212;
	public const short CMD_DELETE_WEAPON = 3213;
	public const short CMD_DELETE_CARD_SLOT = 3214;
	public const short CMD_EDITDATA = 20001;	/// 数据修改
	/// <summary>
	/// Paired in GlobalCallBack with a boxed bool telling whether the socket connected.
	/// </summary>
	public const short CMD_CONNECTED = 20002;	/// 连接服务器返回结果
}
/// <summary>
/// Reply shape for CMD_GETUSER: a request state plus a data block holding an array of users. The
/// public get/set properties let the reply be filled by name.
/// </summary>
public class NET_GETUSER
{
	public NET_HTTPSTATE state { get; set; }
	public GetUserData data { get; set; }

	/// 玩家账号密码
	public class GetUserData
	{
		/// 玩家账号
		public GetUser[] users { get; set; }

		public class GetUser
		{
			/// 账户ID
			public int userId { get; set; }
			/// 密码
			private string pwd_Filed;
			/// <summary>
			/// Stores a cleaned form of the incoming value. StrDecode runs first, then every
			/// "123456#" occurrence is removed, then the result is trimmed. Each remaining
			/// character is tested alone against [a-zA-Z0-9], and only ASCII letters and digits are
			/// appended to pwd_Filed. For example, a decoded "x9_Q!" keeps x, 9 and Q. If no
			/// character passes, pwd_Filed is never assigned and the getter returns null, unless an
			/// earlier set already stored something.
			/// </summary>
			public string pwd
			{
				get
				{
					return pwd_Filed;
				}
				set
				{
					// Decoding has to come first, because the marker removal and the character
					// filter work on the decoded text, not on the raw value.
					string temp = NetUtil.StrDecode(value).Replace("123456#", string.Empty).Trim();

					Regex reg = new Regex(@"[a-zA-Z0-9]");
			          for (int i = 0; i < temp.Length; i++)
			          {
			              // Testing a one-character substring makes IsMatch true exactly when that
			              // character is in the class, so the loop drops every other character,
			              // including spaces inside the string.
			              if(reg.IsMatch(temp.Substring(i, 1)))
			              {
			                  pwd_Filed += temp.Substring(i, 1);
			              }
			          }
				}
			}
			/// 是否绑定
			public bool binding { get; set;}
		}
	}
}
/// <summary>
/// Reply shape for CMD_REGISTID: state, the new account data and a sign string. ConnectedSuccess
/// copies data.userId into Test.account and logs only the password's length.
/// </summary>
public class NET_REGISTID
{
	public NET_HTTPSTATE state { get; set;}
	public RegistData data { get; set;}
	public string sign { get; set;}
	public class RegistData
	{
		public int userId { get; set;}
		private string pwd_Filed;
		/// <summary>
		/// Applies the same decode, remove, trim and filter steps as GetUser.pwd. The two setters
		/// must be changed together to keep stored passwords comparable.
		/// </summary>
		public string pwd
		{
			get
			{
				return pwd_Filed;
			}
			set
			{
				string temp = NetUtil.StrDecode(value).Replace("123456#", string.Empty).Trim();

				Regex reg = new Regex(@"[a-zA-Z0-9]");
		          for (int i = 0; i < temp.Length; i++)
		          {
		              if(reg.IsMatch(temp.Substring(i, 1)))
		              {
		                  pwd_Filed += temp.Substring(i, 1);
		              }
		          }
			}
		}
	}
}
/// <summary>
/// Reply shape for CMD_LOGINWEB: state, a data block holding a session id, and a sign string.
/// ConnectedSuccess reads only state.msg.
/// </summary>
public class NET_LOGINWEB
{
	public NET_HTTPSTATE state { get; set; }

	public LoginData data { get; set; }

	public string sign { get; set; }
	public class LoginData
	{
		public string sessionId { get; set; }
	}
}
