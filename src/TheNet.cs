/*
 * Builds client requests and sends them through the inherited ANetworkData send methods. A few
 * account calls go over HTTP: each one formats a query string, usually including
 * SystemInfo.deviceUniqueIdentifier, and passes the full URL to SendByHttp. Every other call goes
 * over the socket: it fills one request object, turns it into bytes with NetUtil.LocalDataHandle,
 * and passes the bytes to SendBySocket with a per-call integer, an object instance and a last
 * integer. The socket session begins with the two ConnectReq overloads, which share state through
 * the DiffieHellmanUtil and Md5Util singletons. ClearNetwork tears the transport and the base data
 * down statically. Many request types are reused under different integers, and a few calls send a
 * fixed two-byte buffer instead of a serialized object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Holds no fields of its own, so all state lives in the base class, SocketTransporter and the
/// singleton helpers. Apart from the static ClearNetwork and CreateTheNet, each method with a body
/// builds at most one request and sends it. No method waits for a reply or returns one.
/// </summary>
public class TheNet : ANetworkData
{
    /// <summary>
    /// Table index for DownLoad: the position of its file in UriUtil.FILE_NAME.
    /// </summary>
    public enum Load
    {
        BAG = 0,
        CAR = 1,
        CARD = 2,
        TITLE = 3,
        GIRL = 4,
        GOOD = 5,
        ITEM = 6,
        LEVEL = 7,
        NPC = 8,
        /// <summary>
        /// The values jump from 8 to 10 and no member is 9, so DownLoad can only reach
        /// UriUtil.FILE_NAME[9] through a plain int.
        /// </summary>
        WEAPON = 10,
    }
    
    /// <summary>
    /// Passes the connection callback straight to ANetworkData and sets up nothing else.
    /// </summary>
    public TheNet(ANetworkData.ConnectedResult callback)
        : base(callback)
    {
    }

    /// <summary>
    /// Static factory equal to calling the constructor. Each call yields a new instance bound to
    /// the given callback.
    /// </summary>
    public static TheNet CreateTheNet(ANetworkData.ConnectedResult callback)
    {
        
        TheNet tn = new TheNet(callback);
        return tn;
    }

    
    /// <summary>
    /// Static reset that needs no TheNet instance. It disconnects the socket transport first and
    /// then clears the base class's shared data.
    /// </summary>
    public static void ClearNetwork()
    {
        SocketTransporter.Disconnect();
        ANetworkData.ClearANetworkData();
    }
    
    /// <summary>
    /// Registers the device with the login server over HTTP, keyed only by the device identifier.
    /// It passes a fresh NET_REGISTID along with integer 10000.
    /// </summary>
    public void RegistID()
    {
        NET_REGISTID socketR = new NET_REGISTID();
        string url = "LoginServer/login!regist?";
        string param = "phoneMark={0}";
        // The device identifier is inserted as returned, without URL escaping.
        param = string.Format(param,  SystemInfo.deviceUniqueIdentifier);
        string httpURL = 
            "http://203.0.113.10:8080/" + url + param;
        
        // 10000 through 10009 are the integers used by the HTTP calls in this class, and every
        // HTTP call here passes 5000 as the last argument.
        SendByHttp(httpURL, 10000, socketR, 5000 );
    }

    /// <summary>
    /// Reports an install event. A fresh InstallLog is serialized to JSON with LitJson and stored
    /// as the message of a ClientLog tagged "install", together with the channel and the local
    /// time.
    /// </summary>
    public void SendInstallLog ()
    {
        ClientLog clientLog = new ClientLog();
        InstallLog installLog = new InstallLog();
        clientLog.logType = "install";
        clientLog.logMsg = LitJson.JsonMapper.ToJson(installLog);
        clientLog.channel = UriUtil.CHANNEL;
        // DateTime.Now.ToString() follows the device's current culture, so the timestamp format
        // can differ between locales.
        clientLog.createTime = DateTime.Now.ToString();

        // The whole ClientLog, including the nested JSON message, is serialized again and appended
        // to the query string as is. The host here is not the login host used by the other HTTP
        // calls.
        string url = "http://192.168.1.197:8080/LogServerForHttp/deviceLog.do?log="+LitJson.JsonMapper.ToJson(clientLog);

        
        // The ClientLog itself is the object passed along. This call shares integer 10000 with
        // RegistID.
        SendByHttp(url, 10000, clientLog, 5000);
    }

    
    /// <summary>
    /// Signs in over HTTP with integer 10001. The password is prefixed with a fixed string and
    /// passed through NetUtil.StrEncode, so the server receives the encoded form, not the typed
    /// text.
    /// </summary>
    public void LoginWeb(string userName, string pwd)
    {
        NET_LOGINWEB socketR = new NET_LOGINWEB();
        
        // EditPwd and Binding apply the same prefix-and-encode step, so all three methods must
        // stay in step if the encoding changes.
        pwd = NetUtil.StrEncode("654321#" + pwd);
        
        string url = "LoginServer/login!login?";//登录Url
        string param = "userId={0}&pwd={1}&phoneMark={2}";
        
        
          
        param = string.Format (param, WWW.EscapeURL(userName), pwd, SystemInfo.deviceUniqueIdentifier);
        
        
        string httpURL = 
            "http://203.0.113.10:8080/" + url + param;
        
        
        // Logs the host and path only, so the query string with the user name and encoded password
        // stays out of the log.
        Debug.Log("httpreq>> " + "http://203.0.113.10:8080/" + url);
        
        SendByHttp(httpURL, 10001, socketR, 5000);//发送http请求
    }

    //扫描用户
    public void GetUser()
    {
        // Asks the login server for the accounts tied to this device, keyed by the device
        // identifier alone, with integer 10002.
        NET_GETUSER socketR = new NET_GETUSER();

        string url = "LoginServer/login!getUsersByPhoneMark?";
        string param = "phoneMark={0}";
        param = string.Format(param, SystemInfo.deviceUniqueIdentifier);

        string httpURL = 
            "http://203.0.113.10:8080/" + url + param;

        SendByHttp(httpURL, 10002, socketR, 5000);
    }

    //修改密码
    public void EditPwd(string userName, string pwd, string newPwd)
    {
        // Changes the password over HTTP with integer 10003. The user name is escaped, and both
        // passwords are encoded but not escaped.
        NET_EDITPWD socketR = new NET_EDITPWD();

        // The old and new passwords get the same prefix and encoding as in LoginWeb, so the old
        // one matches the form LoginWeb sends.
        pwd = NetUtil.StrEncode("654321#" + pwd);
        newPwd = NetUtil.StrEncode("654321#" + newPwd);

        string url = "LoginServer/login!modifyPwd?";
        string param = "userId={0}&pwd={1}&newPwd={2}&phoneMark={3}";
        param = string.Format(param, WWW.EscapeURL(userName), pwd, newPwd, SystemInfo.deviceUniqueIdentifier);

        string httpURL = 
            "http://203.0.113.10:8080/" + url + param;

        SendByHttp(httpURL, 10003, socketR, 5000);
    }

    //绑定账号
    public void Binding(string userName, string pwd, string mail, string phoneNum)
    {
        // Binds a mail address and a phone number to the account with integer 10004. Mail and
        // phone number are inserted exactly as given.
        NET_BINDING socketR = new NET_BINDING();

        pwd = NetUtil.StrEncode("654321#" + pwd);

        string url = "LoginServer/login!binding?";
        string param = "userId={0}&pwd={1}&mail={2}&phoneNumber={3}&phoneMark={4}";
        param = string.Format(param, WWW.EscapeURL(userName), pwd, mail, phoneNum, SystemInfo.deviceUniqueIdentifier);

        string httpURL =
            "http://203.0.113.10:8080/" + url + param; ;

        SendByHttp(httpURL, 10004, socketR, 5000);
    }

    //邮件找回密码
    public void FindPwdByMail(string mail)
    {
        // Password recovery keyed by mail and device only, with integer 10005. The mail text is
        // not escaped.
        NET_FINDPWDBYMAIL socketR = new NET_FINDPWDBYMAIL();

        string url = "LoginServer/login!findUserByMail?";
        string param = "mail={0}&phoneMark={1}";
        param = string.Format(param, mail, SystemInfo.deviceUniqueIdentifier);

        string httpURL = 
            "http://203.0.113.10:8080/" + url + param;

        SendByHttp(httpURL, 10005, socketR, 5000);
    }

    //根据userId和mail找回密码
    public void FindPwdByMail_UID(string userName, string mail)
    {
        // Like FindPwdByMail but also sends the escaped user name, with integer 10006.
        NET_FINDPWDBYMAIL_UID socketR = new NET_FINDPWDBYMAIL_UID();

        string url = "LoginServer/login!findUserByMailAndUserId?";
        string param = "userId={0}&mail={1}&phoneMark={2}";
        param = string.Format(param, WWW.EscapeURL(userName), mail, SystemInfo.deviceUniqueIdentifier);

        string httpURL = 
            "http://203.0.113.10:8080/" + url + param;

        SendByHttp(httpURL, 10006, socketR, 5000);
    }

    /// <summary>
    /// Fetches the server list. The base URL comes from UISkipScript.SERVERLIST_URL, while SaveSid
    /// reads UriUtil.SERVERLIST_URL, so the two calls reach different hosts whenever those fields
    /// differ.
    /// </summary>
    public void ServerList (string account)
    {
        NET_SERVERLIST socketR = new NET_SERVERLIST();

        ServerGroupParams pm = new ServerGroupParams();
        pm.gid = 2.ToString();//每种服务器
        pm.userId = account;
        
        // The group id is fixed at 2 and the platform type at 0. For account "abc" the path ends
        // in ?gid=2&userId=abc&platformType=0&channel= followed by UriUtil.CHANNEL.
        string url = UISkipScript.SERVERLIST_URL
             + "/ServerGroup/serverGroup!serverlist"
                     + "?gid=" + 2 //每种服务器
                     + "&userId="
                     + account
                     + "&platformType=" + 0
        + "&channel=" + UriUtil.CHANNEL;

        Debug.Log("获取服务器列表URL" + url);
        DebugWrapper.RedLog ("uri:" + url);
        // The URL is logged once by Debug.Log and once by DebugWrapper.RedLog before the request
        // goes out with integer 10007.
        SendByHttp(url, 10007, socketR, 5000);
    }
    
    /// <summary>
    /// Records the chosen server id for the account under the same group id 2, with integer 10008.
    /// sid and account are concatenated without escaping.
    /// </summary>
    public void SaveSid (string account, string sid)
    {
        NET_SAVESID socketR = new NET_SAVESID();
        
        
        string url = 
              UriUtil.SERVERLIST_URL
             + "/ServerGroup/serverGroup!saveSid"
        + "?gid=" + 2 //每种服务器
          + "&sid=" +  sid +"&userId="+account;
        
        DebugWrapper.RedLog ("uri:" + url);
        SendByHttp(url, 10008, socketR, 5000);
    }
    
    /// <summary>
    /// Fetches announcements from a separate admin host. sid and platform type are both fixed at 0,
    /// and the channel comes from UriUtil.CHANNEL.
    /// </summary>
    public void GetAnnouncementList ()
    {
        string url = 
          "http://203.0.113.20:4001" 
            + "/RacingAdmin/admin/announcementAction!getAllAnnouncement?"
                + "sid=" + 0
                + "&platformType=" + 0
                + "&channel=" + UriUtil.CHANNEL;
                
        
        // Unlike the other HTTP calls, this passes an empty List<Announcement> rather than a
        // request object.
        SendByHttp(url, 10009, new List<Announcement>(), 5000);
    }
    /// <summary>
    /// Sends the uid and session id over the socket with -1 as the integer, the same value the
    /// ConnectReq overloads use.
    /// </summary>
    public void verifySessionId(string uid, string sessionId)
    {
        NET_VERIFY_SESSIONID req = new NET_VERIFY_SESSIONID();
        req.uid = uid;
        req.sessionId = sessionId;
        
        
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, -1, req, 10000);
    }
    
    /// <summary>
    /// First handshake step. It sends the account with seq 0 and this client's Diffie-Hellman
    /// public key, taken from the shared DiffieHellmanUtil instance.
    /// </summary>
    public void ConnectReq(string account)
    {
        // Any exception from key creation, serialization or sending is caught, and only its
        // message is logged, so the caller gets no failure signal.
        try
        {
        NET_CONNECT_REQ req = new NET_CONNECT_REQ();
        req.account = account;
        req.seq = 0;
        req.publicKey = DiffieHellmanUtil.getInstanse().GetPublicKey();
        DebugWrapper.Log("req.publicKey:::" + req.publicKey);
        byte[] data = NetUtil.LocalDataHandle(req);
        
        // Passes a fresh NET_CONNECT_RESP rather than the request itself.
        SendBySocket(data, -1, new NET_CONNECT_RESP(), 10000);
        }
        catch(Exception ex)
        {
            DebugWrapper.Log(ex.Message);
        }
    }

    /// <summary>
    /// Second handshake step. It takes the peer's public key and a random string, derives the
    /// shared secret, and sends an MD5 fingerprint in place of a public key.
    /// </summary>
    public void ConnectReq(string account, string publicKey,string randomStr)
    {
        try
        {
            // Must run before the secret is read on the next line. It works on the same singleton
            // that produced the public key in the first overload, so both steps depend on that one
            // instance's key pair.
            DiffieHellmanUtil.getInstanse().GenerateSecretKey(publicKey);
            // The secret and randomStr are joined as strings in that order before hashing, so
            // swapping them changes the fingerprint.
            string md5 = Md5Util.getInstanse().getMd5(DiffieHellmanUtil.getInstanse().secret + randomStr);
            DebugWrapper.Log("md5:::" + md5);
            NET_CONNECT_REQ req = new NET_CONNECT_REQ();
            req.account = account;
            req.seq = 0;
            req.fingerprint = md5;
            byte[] data = NetUtil.LocalDataHandle(req);
            SendBySocket(data, -1, new NET_CONNECT_RESP(), 10000);
        }
        catch (Exception ex)
        {
            // As in the first overload, failures end here with only a log line.
            DebugWrapper.Log("error::"+ex.Message);
        }
    }
    
    /// <summary>
    /// Socket login by account with integer 1. The account is also written to the debug log.
    /// </summary>
    public void Login (string account)
    {
        DebugWrapper.Log("login.accout:::"+account);
        NET_LOGIN req = new NET_LOGIN();
        req.account = account;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 1, req, 10000);
    }

    /// <summary>
    /// Sends the exit request with integer 2 and a last value of 3000, lower than the 10000 used by
    /// every other socket call.
    /// </summary>
    public void Exit (string uid)
    {
        NET_EXIT req = new NET_EXIT();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        // The transporter's SendExit flag is raised before the send, so it is already set while
        // the exit request is being handled.
        SocketTransporter.getInstanse().SendExit = true;
        SendBySocket(data, 2, req, 3000);
    }

    //用户创角
    public void AddUser(string account)
    {
        // Creates the player record on the server chosen earlier. The sid comes from
        // StaticInfo.Setting.pn.serverSID, and a DeviceLog from DeviceLog.CreateFactory is
        // attached.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("test", "test");
        dic.Add("test1", "test1");

        NET_ADDUSER req = new NET_ADDUSER();
        req.deviceId = SystemInfo.deviceUniqueIdentifier;
        req.account = account;
        // int.Parse throws if serverSID is null or not a whole number, and nothing is sent in that
        // case. For example, "12" gives sid 12.
        req.sid = int.Parse(StaticInfo.Setting.pn.serverSID);
        req.deviceLog = DeviceLog.CreateFactory();
        DebugWrapper.Log("StaticInfo.Setting.pn.serverSID===="+StaticInfo.Setting.pn.serverSID);
        byte[] data =  NetUtil.LocalDataHandle(req);
        // Integer 10 is shared with AddUser_unisdk, which sends the same request type.
        SendBySocket(data, 10, req, 10000);
    }
    //二次注册账号模式一
    public void AddUser_unisdk(string account, string secret,int type)
    {
        // Same request and integer as AddUser, but it carries a type and a secret from the caller
        // and no device log. The same int.Parse rule applies to serverSID.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("test", "test");
        dic.Add("test1", "test1");

        NET_ADDUSER req = new NET_ADDUSER();
        req.deviceId = SystemInfo.deviceUniqueIdentifier;
        req.account = account;
        req.sid = int.Parse(StaticInfo.Setting.pn.serverSID);
        req.type = type ;
        req.secret = secret;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 10, req, 10000);
    }

    
    /// <summary>
    /// Fetches user info with integer 20. Integers 20 to 29 cover the profile calls that follow;
    /// ChangePhotoGender uses 33 and GetUserBaseInfo uses 32.
    /// </summary>
    public void GetUserInfo(string uid)
    {
        NET_GETUSERINFO req = new NET_GETUSERINFO();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 20, req, 10000);
    }

    /// <summary>
    /// Sets the union id for the uid, with integer 21.
    /// </summary>
    public void SetUnion(string uid, int unionid)
    {
        NET_SETUNION req = new NET_SETUNION();
        req.uid = uid;
        req.unionid = unionid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 21, req, 10000);
    }

    /// <summary>
    /// Reads the uid's union with integer 22.
    /// </summary>
    public void GetUnion(string uid)
    {
        NET_GETUNION req = new NET_GETUNION();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 22, req, 10000);
    }

    /// <summary>
    /// Renames the user with integer 23. The new nickname is sent as given.
    /// </summary>
    public void SetName(string uid, string newNickName)
    {
        NET_SETNAME req = new NET_SETNAME();
        req.uid = uid;
        req.newNickName = newNickName;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 23, req, 10000);
    }

    /// <summary>
    /// Reads the nickname with integer 24.
    /// </summary>
    public void GetName(string uid)
    {
        NET_GETNAME req = new NET_GETNAME();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 24, req, 10000);
    }

    /// <summary>
    /// Reads the current power with integer 25. GetMaxPower uses the same shape with integer 26.
    /// </summary>
    public void GetPower(string uid)
    {
        NET_GETPOWER req = new NET_GETPOWER();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 25, req, 10000);
    }

    public void GetMaxPower(string uid)
    {
        NET_GETMAXPOWER req = new NET_GETMAXPOWER();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 26, req, 10000);
    }

    /// <summary>
    /// Changes gender and avatar in one request with integer 33, passing a fresh HResult.
    /// ChangeGender (28) and ChangeAvatar (29) each change only one of them.
    /// </summary>
    public void ChangePhotoGender(string uid, int gender, int avatar)
    {
        NET_CHANGE_AVATARSEX req = new NET_CHANGE_AVATARSEX();
        req.uid = uid;
        req.gender = gender;
        req.avatar = avatar;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 33, new HResult(), 10000);
    }

    

    /// <summary>
    /// Sends n with the uid, using integer 27. n is not checked here, so zero or negative values go
    /// out as given.
    /// </summary>
    public void BuyStrength(string uid, int n)
    {
        NET_BUY_STRENGTH req = new NET_BUY_STRENGTH();
        req.uid = uid;
        req.n = n;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 27, req, 10000);
    }

    /// <summary>
    /// Gender only, with integer 28. The filled request is the object passed along.
    /// </summary>
    public void ChangeGender(string uid, int gender)
    {
        NET_CHANGE_GENDER req = new NET_CHANGE_GENDER();
        req.uid = uid;
        req.gender = gender;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 28, req, 10000);
    }

    /// <summary>
    /// Avatar only, with integer 29.
    /// </summary>
    public void ChangeAvatar(string uid, int avatar)
    {
        NET_CHANGE_AVATAR req = new NET_CHANGE_AVATAR();
        req.uid = uid;
        req.avatar = avatar;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 29, req, 10000);
    }

    public void GameInfo(string uid)
    {
    }

    public void SetGameInfo(PlayerProfileNet player)
    {
    }

    /// <summary>
    /// uid and queryUid are sent as separate fields, so they may name different players. Uses
    /// integer 32 and a fresh UserBaseInfo.
    /// </summary>
    public void GetUserBaseInfo(string uid, string queryUid)
    {
        UserInfoRequest req = new UserInfoRequest();
        req.uid = uid;
        req.queryUid = queryUid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 32, new UserBaseInfo(), 10000);
    }

    /// <summary>
    /// Uses integer 39. GetLevelItemInfo reuses this request type with stageid instead, under
    /// integer 97.
    /// </summary>
    public void LevelsOpen(string uid, string levelid, int open)
    {
        NET_LELEVELS_OPEN req = new NET_LELEVELS_OPEN();
        req.uid = uid;
        req.levelid = levelid;
        req.open = open;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 39, req, 10000);
    }

    /// <summary>
    /// Single-level form of LevelsOpen with its own request type and integer 40.
    /// </summary>
    public void SingleLevelOpen(string uid, string levelid, int open)
    {
        NET_LELEVEL_OPEN req = new NET_LELEVEL_OPEN();
        req.uid = uid;
        req.levelid = levelid;
        req.open = open;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 40, req, 10000);
    }

    /// <summary>
    /// Sends stars, best record, task ids, a title value, collected items and a secret, with
    /// integer 41. LevelBonusRequest sends the same field set under another type with integer 45.
    /// </summary>
    public void LostLevel(string uid, string levelid, string[] taskIds, TitleSaveValue chenghaoRequest, int star, UserLevelCollecting collecting, int bestRecord, string secret)
    {
        NET_LOST_LEVEL req = new NET_LOST_LEVEL();
        req.uid = uid;
        req.levelid = levelid;
        req.chenghaoRequest = chenghaoRequest;
        req.collecting = collecting;
        req.bestRecord = bestRecord;
        req.star = star;
        req.taskIds = taskIds;
        req.secret = secret;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 41, req, 10000);
    }

    /// <summary>
    /// Uses integer 42. EnterBefore sends the same NET_SINGLE_LEVEL with integer 56.
    /// </summary>
    public void SingleLevel(string uid, string levelid)
    {
        NET_SINGLE_LEVEL req = new NET_SINGLE_LEVEL();
        req.uid = uid;
        req.levelid = levelid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 42, req, 10000);
    }

    /// <summary>
    /// uid only, with integer 43.
    /// </summary>
    public void PassLevel(string uid)
    {
        NET_PASS_LEVEL req = new NET_PASS_LEVEL();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 43, req, 10000);
    }

    /// <summary>
    /// uid and level id in a NET_ISLEVEL_PASS, with integer 44.
    /// </summary>
    public void IsOpengLevel(string uid, string levelid)
    {
        NET_ISLEVEL_PASS req = new NET_ISLEVEL_PASS();
        req.uid = uid;
        req.levelid = levelid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 44, req, 10000);
    }

    /// <summary>
    /// Same fields as LostLevel in a NET_LEVELBONUS_REQUEST, with integer 45. Keep the two in step
    /// if the field set changes.
    /// </summary>
    public void LevelBonusRequest(string uid, string levelid, string[] taskIds, TitleSaveValue chenghaoRequest, int star, UserLevelCollecting collecting, int bestRecord, string secret)
    {
        NET_LEVELBONUS_REQUEST req = new NET_LEVELBONUS_REQUEST();
        req.uid = uid;
        req.levelid = levelid;
        req.taskIds = taskIds;
        req.chenghaoRequest = chenghaoRequest;
        req.star = star;
        req.collecting = collecting;
        req.bestRecord = bestRecord;
        req.secret = secret;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 45, req, 10000);
    }

    /// <summary>
    /// uid only, with integer 46. TUTORLEVELSENT adds a step value with integer 47.
    /// </summary>
    public void TUTORLEVELGET(string uid)
    {
        NET_TUTORLEVEL_GET req = new NET_TUTORLEVEL_GET();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 46, req, 10000);
    }

    /// <summary>
    /// The step is sent exactly as given.
    /// </summary>
    public void TUTORLEVELSENT(string uid, int step)
    {
        NET_TUTORLEVEL_SENT req = new NET_TUTORLEVEL_SENT();
        req.uid = uid;
        req.step = step;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 47, req, 10000);
    }

    /// <summary>
    /// Sends a NET_SINGLELEVEL_OPEN with integer 48, which is separate from SingleLevel's 42
    /// despite the similar name.
    /// </summary>
    public void SINGLELEVEL(string uid, string levelid)
    {
        NET_SINGLELEVEL_OPEN req = new NET_SINGLELEVEL_OPEN();
        req.uid = uid;
        req.levelid = levelid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 48, req, 10000);
    }

    /// <summary>
    /// uid only, with integer 49.
    /// </summary>
    public void ALLLEVELOPEN(string uid)
    {
        NET_ALLLEVEL_OPEN req = new NET_ALLLEVEL_OPEN();
        req.uid = uid;

        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 49, req, 10000);
    }

    /// <summary>
    /// racetype is always UriUtil.RACE_TYPE[0], and racelevel defaults to 0 when omitted. Uses
    /// integer 50.
    /// </summary>
    public void KoConfig(string uid, int racelevel = 0)
    {
        NET_KOCONFIG req = new NET_KOCONFIG();
        req.uid = uid;
        req.racetype = UriUtil.RACE_TYPE[0];
        req.racelevel = racelevel;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 50, req, 10000);
    }

    /// <summary>
    /// Uses integer 50, the same as KoConfig, with a SingleLevelOpen request and a fresh HResult.
    /// </summary>
    public void UnLockNewChapter(string uid, string chapterId)
    {
        SingleLevelOpen req = new SingleLevelOpen();
        req.uid = uid;
        req.chapterId = chapterId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 50, new HResult(), 10000);
    }

    /// <summary>
    /// Uses UriUtil.RACE_TYPE[2], the same slot as UnionRace, with integer 53.
    /// </summary>
    public void UnionConfig(string uid, int racelevel)
    {
        NET_UNIONCONFIG req = new NET_UNIONCONFIG();
        req.uid = uid;
        req.racetype = UriUtil.RACE_TYPE[2];
        req.racelevel = racelevel;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 53, req, 10000);
    }

    /// <summary>
    /// Sends a two-byte zero buffer instead of a serialized request, with integer 54. AwardConfig,
    /// ServerTime, N2Oinit and N2OSpeedValue do the same.
    /// </summary>
    public void UnionList()
        
    {
        NET_UNIONLIST req = new NET_UNIONLIST();
        byte[] data = new byte[2];
        SendBySocket(data, 54, req, 10000);
    }

    /// <summary>
    /// Uses integer 55. The field here is levelId, capitalised unlike levelid in the other level
    /// calls.
    /// </summary>
    public void LevelReviveRequest(string uid, string levelId)
    {
        
        NET_LEVELREVIVEREQUEST req = new NET_LEVELREVIVEREQUEST();
        req.uid = uid;
        req.levelId =  levelId;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 55, req, 10000);
    }

    /// <summary>
    /// Reuses NET_SINGLE_LEVEL from SingleLevel, so the two sends differ only in their integers, 42
    /// and 56.
    /// </summary>
    public void EnterBefore(string uid, string levelid)
    {
        NET_SINGLE_LEVEL req = new NET_SINGLE_LEVEL();
        req.uid = uid;
        req.levelid = levelid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 56, req, 10000);
    }

    /// <summary>
    /// Uses integer 57 and passes a fresh NET_NEWHANDREQ rather than the filled one.
    /// UploadNewHandGuide sends the same type with info, using integer 58.
    /// </summary>
    public void GetNewHandGuide(string uid)
    {
        NET_NEWHANDREQ req = new NET_NEWHANDREQ();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 57, new NET_NEWHANDREQ(), 10000);
    }

    /// <summary>
    /// info is sent exactly as given, with a fresh HResult.
    /// </summary>
    public void UploadNewHandGuide(string uid, string info)
    {
        NET_NEWHANDREQ req = new NET_NEWHANDREQ();
        req.uid = uid;
        req.info = info;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 58, new HResult(), 10000);
    }

    /// <summary>
    /// Sends the race request at RACE_TYPE[0] with integer 60. UnionRace uses slot 2 with 65, and
    /// HonorRace uses slot 1 with 67.
    /// </summary>
    public void KoRace(string uid, int racelevel)
    {
        NET_KORACE req = new NET_KORACE();
        req.uid = uid;
        req.racelevel = racelevel;
        req.racetype = UriUtil.RACE_TYPE[0];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 60, req, 10000);
    }

    /// <summary>
    /// Uses RACE_TYPE[2] and integer 65.
    /// </summary>
    public void UnionRace(string uid, int racelevel)
    {
        NET_UNIONRACE req = new NET_UNIONRACE();
        req.uid = uid;
        req.racelevel = racelevel;
        req.racetype = UriUtil.RACE_TYPE[2];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 65, req, 10000);
    }

    /// <summary>
    /// Uses RACE_TYPE[1] and integer 67.
    /// </summary>
    public void HonorRace(string uid, int racelevel)
    {
     
        NET_HONORRACE req = new NET_HONORRACE();
        req.uid = uid;
        req.racelevel = racelevel;
        req.racetype = UriUtil.RACE_TYPE[1];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 67, req, 10000);
    }

    /// <summary>
    /// Chooses the request type from racetype: 0 and 1 both use NET_RACECONFIG_0, 2 uses
    /// NET_RACECONFIG_1, and 3 uses NET_RACECONFIG_2. Any other value sends nothing.
    /// </summary>
    public void RaceConfig( int racetype)
       
    {
        if (racetype == 0 || racetype == 1)
        {
            NET_RACECONFIG_0 req = new NET_RACECONFIG_0();
            // For racetype 1 this still builds NET_RACECONFIG_0 but fills it with RACE_TYPE[1].
            req.racetype = UriUtil.RACE_TYPE[racetype];
            byte[] data = NetUtil.LocalDataHandle(req);
           // All three branches send with integer 69; only the request type and the RACE_TYPE slot
           // differ.
           SendBySocket(data, 69, req, 10000);
        }
        else if(racetype == 2)
        {
            NET_RACECONFIG_1 req = new NET_RACECONFIG_1();
            req.racetype = UriUtil.RACE_TYPE[racetype];
            byte[] data = NetUtil.LocalDataHandle(req);
           SendBySocket(data, 69, req, 10000);
        }
        else if(racetype == 3)
        {
            NET_RACECONFIG_2 req = new NET_RACECONFIG_2();
            req.racetype = UriUtil.RACE_TYPE[racetype];
            byte[] data = NetUtil.LocalDataHandle(req);
           SendBySocket(data, 69, req, 10000);
        }
  
    }

    /// <summary>
    /// Uses integer 70. racetype indexes UriUtil.RACE_TYPE, so an index past its end throws before
    /// anything is sent.
    /// </summary>
    public void BeginGame(string uid, int racetype, int racelevel)
    {
        NET_BEGINGAME req = new NET_BEGINGAME();
        req.uid = uid;
        req.racelevel = racelevel;
        req.racetype = UriUtil.RACE_TYPE[racetype];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 70, req, 10000);
    }

    /// <summary>
    /// Reports gold, mark and a secret with integer 80. racetype is looked up the same way as in
    /// BeginGame.
    /// </summary>
    public void EndGame(string uid, int racetype, int racelevel, int gold, int mark, string secret)
    {
        NET_ENDGAME req = new NET_ENDGAME();
        req.uid = uid;
        req.racelevel = racelevel;
        req.gold = gold;
        req.mark = mark;
        req.racetype = UriUtil.RACE_TYPE[racetype];
        req.secret = secret;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 80, req, 10000);
    }

    /// <summary>
    /// Uses NET_RACEREQ with integer 81 and a fresh HResult.
    /// </summary>
    public void RacingCount(string uid, int raceType, int raceLevel)
    {
       
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        req.racelevel = raceLevel;
        req.racetype = UriUtil.RACE_TYPE[raceType];

        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 81, new HResult(), 10000);
    }

    /// <summary>
    /// requestplayers defaults to 12 when omitted. dicecount and racelevel are sent as given, with
    /// integer 90.
    /// </summary>
    public void RandomUser(string uid, int dicecount, int racetype, int racelevel, int requestplayers = 12)
    {
        NET_RANDOMUSER req = new NET_RANDOMUSER();
        req.uid = uid;
        req.dicecount = dicecount;
        req.racetype = UriUtil.RACE_TYPE[racetype];
        req.racelevel = racelevel;
        req.requestplayers = requestplayers;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 90, req, 10000);
    }

    /// <summary>
    /// The type is sent as its ToString text, so an enum value travels by its name. Uses integer
    /// 91.
    /// </summary>
    public void UserRank(string uid, UserInfoFieldConstant type)
    {
        NET_USERRANK req = new NET_USERRANK();
        req.uid = uid;
        req.type = type.ToString();
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 91, req, 10000);
    }

    /// <summary>
    /// uid only, with integer 92.
    /// </summary>
    public void CarLeader(string uid)
    {
        NET_CARLEADER req = new NET_CARLEADER();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 92, req, 10000);
    }

    /**********GetPerformanceRank***********/
    public void GetPerformanceRank(string uid)
    {
        // Reuses NET_USERRANK without setting a type, with integer 93.
        NET_USERRANK req = new NET_USERRANK();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 93, req, 10000);
    }



    /**********GetChapter***********/
    public void GetChapter(string uid)
    {
        // Also reuses NET_USERRANK, with integer 94, and passes a fresh InfoList.
        NET_USERRANK req = new NET_USERRANK();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 94, new InfoList(), 10000);
    }
    /**********GetOpenStage***********/
    public void GetOpenStage(string uid)
    {
        // NET_RACEREQ with integer 95. It passes a fresh InfoList, the same object type as
        // GetChapter.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 95, new InfoList(), 10000);
    }


    /**********GetOpenStageFinishInfo***********/
    public void GetOpenStageFinishInfo(string uid)
    {
        // Uses integer 96 and passes a fresh StagesFinishingStatus.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 96, new StagesFinishingStatus(), 10000);
    }


    /**********GetLevelItemInfo***********/
    public void GetLevelItemInfo(string uid,string stageid)
    {
        // Sets stageid on NET_LELEVELS_OPEN and leaves levelid and open unset, with integer 97.
        NET_LELEVELS_OPEN req = new NET_LELEVELS_OPEN();
        req.uid = uid;
        req.stageid = stageid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 97, new LevelItemStatus(), 10000);
    }
    

    /// <summary>
    /// A ranking window from start to end for one race type and level, with integer 100. start and
    /// end are not checked here.
    /// </summary>
    public void RaceRank(string uid, int racetype, int racelevel, int start, int end)
    {
        NET_RACERANK req = new NET_RACERANK();
        req.uid = uid;
        req.racelevel = racelevel;
        req.racetype = UriUtil.RACE_TYPE[racetype];
        req.start = start;
        req.end = end;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 100, req, 10000);
    }

    /// <summary>
    /// type indexes UriUtil.ITEM_TYPE, with integer 110. The car calls fix the index at 3, titles
    /// at 2, girls at 4, N2O at 6 and plain items at 0.
    /// </summary>
    public void ItemAmount(string uid, int type)
    {
        NET_ITEMAMOUNT req = new NET_ITEMAMOUNT();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[type];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 110, req, 10000);
    }

    /// <summary>
    /// Sends the id and count arrays as given, with integer 120. CutItem has the same shape with
    /// integer 130.
    /// </summary>
    public void AddItem(string uid, int type, string[] informationids, int[] count)
    {
        NET_ADDITEM req = new NET_ADDITEM();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[type];
        req.informationids = informationids;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 120, req, 10000);
    }

    /// <summary>
    /// Same field set as AddItem in its own request type.
    /// </summary>
    public void CutItem(string uid, int type, string[] informationids, int[] count)
    {
        NET_CUTITEM req = new NET_CUTITEM();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[type];
        req.informationids = informationids;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 130, req, 10000);
    }

    /// <summary>
    /// uid only, with integer 131.
    /// </summary>
    public void RandomFriend(string uid)
    {
        NET_RANDOM_FRIEND req = new NET_RANDOM_FRIEND();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 131, req, 10000);
    }

    public void AddFriend(string uid, string[] friend_uid)
    {
    }

    /// <summary>
    /// Removes friends listed in the id array, with integer 150.
    /// </summary>
    public void CutFriend(string uid, string[] friend_uid)
    {
        NET_CUTFRIEND req = new NET_CUTFRIEND();
        req.uid = uid;
        req.friend_id = friend_uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 150, req, 10000);
    }

    /// <summary>
    /// uid only, with integer 160.
    /// </summary>
    public void FriendList(string uid)
    {
        NET_FRIENDLIST req = new NET_FRIENDLIST();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 160, req, 10000);
    }

    /// <summary>
    /// Uses integer 161. HandselPower reuses this request type with integer 1016.
    /// </summary>
    public void FriendRequest(string uid, string[] friend_id)
    {
        NET_FRIENDREQUEST req = new NET_FRIENDREQUEST();
        req.uid = uid;
        req.friend_id = friend_id;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 161, req, 10000);
    }

    /// <summary>
    /// The response value is sent as its ToString name, together with a secret, using integer 162.
    /// </summary>
    public void FriendRespond(string uid, string friend_id, FRIEND_RESPONSE response, string secret)
    {
        NET_FRIENDRESPOND req = new NET_FRIENDRESPOND();
        req.uid = uid;
        req.friend_id = friend_id;
        req.response = response.ToString();
        req.secret = secret;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 162, req, 10000);
    }

    /// <summary>
    /// Searches by nickname with integer 163.
    /// </summary>
    public void FindFriend(string uid, string nickname)
    {
        NET_FIND_FRIEND req = new NET_FIND_FRIEND();
        req.uid = uid;
        req.nickname = nickname;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 163, req, 10000);
    }

    /**********GetFriendOpenedChapterStageLevel***********/
    public void GetFriendOpenedChapterStageLevel(string uid)
    {
        // Reuses NET_FIND_FRIEND without a nickname, with integer 164, and passes a fresh
        // OpenedChapterStageLevel.
        NET_FIND_FRIEND req = new NET_FIND_FRIEND();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 164, new OpenedChapterStageLevel(),10000);
    }

    /// <summary>
    /// uid only, with integer 170.
    /// </summary>
    public void AwardList(string uid)
    {
        NET_AWARDLIST req = new NET_AWARDLIST();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 170, req, 10000);
    }

    /// <summary>
    /// Two-byte zero buffer like UnionList, with integer 180.
    /// </summary>
    public void AwardConfig()
        
    {
       NET_AWARDCONFIG req = new NET_AWARDCONFIG();

        byte[] data = new byte[2];
        SendBySocket(data, 180, req, 10000);
    }

    /// <summary>
    /// Uses integer 190 and passes a fresh EverydayLoginRespone. Integers 191 to 193 follow with
    /// the same AwardRequest type.
    /// </summary>
    public void GetDailyRewardInfo(string uid)
    {
        AwardRequest socketR = new AwardRequest();
        socketR.uid = uid;
       byte[] data =  NetUtil.LocalDataHandle(socketR);
        SendBySocket(data, 190, new EverydayLoginRespone(), 10000);
    }

    /// <summary>
    /// Adds index to the AwardRequest, with integer 191.
    /// </summary>
    public void GetDailyRewardContinue(string uid, int index)
    {
        AwardRequest socketR = new AwardRequest();
        socketR.uid = uid;
        socketR.index = index;

        byte[] data =  NetUtil.LocalDataHandle(socketR);
        SendBySocket(data, 191, new HResult(), 10000);
    }

    /// <summary>
    /// uid only, with integer 192.
    /// </summary>
    public void GetDailyRewardAddUp(string uid)
    {
        AwardRequest socketR = new AwardRequest();
        socketR.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(socketR);
        SendBySocket(data, 192, new HResult(), 10000);
    }

    /// <summary>
    /// uid only, with integer 193.
    /// </summary>
    public void GetDailyRewardWeek(string uid)
    {
        AwardRequest socketR = new AwardRequest();
        socketR.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(socketR);
        SendBySocket(data, 193, new HResult(), 10000);
    }

    /// <summary>
    /// Looks up the file name in UriUtil.FILE_NAME by index. For example, (int)TheNet.Load.CAR
    /// gives index 1 and sends FILE_NAME[1], with integer 510.
    /// </summary>
    public void DownLoad(int index)
    {
        NET_DOWNLOAD req = new NET_DOWNLOAD();
        req.filename = UriUtil.FILE_NAME[index];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 510, req, 10000);
    }

    /// <summary>
    /// Sends a file name supplied by the caller rather than an index, with integer 512.
    /// </summary>
    public void CarUPConfig(string filename)
    {
        NET_CAR_UP_CONFIG req = new NET_CAR_UP_CONFIG();
        req.filename = filename;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 512, req, 10000);
    }

    /// <summary>
    /// Two-byte zero buffer with integer 530.
    /// </summary>
    public void ServerTime()
        
    {
        NET_SERVERTIME req = new NET_SERVERTIME();

        byte[] data = new byte[2];
        SendBySocket(data, 530, req, 10000);
    }

    /// <summary>
    /// Uses integer 531 and a fresh EveryDayTaskInfo. GetDailyTaskAward and UploadDailyTaskData
    /// reuse DailyTaskReq.
    /// </summary>
    public void GetDailyTaskInfo(string uid)
    {
        DailyTaskReq req = new DailyTaskReq();
        req.uid = uid;
       byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 531, new EveryDayTaskInfo(), 10000);
    }

    /// <summary>
    /// Two-byte zero buffer with integer 532. N2OSpeedValue does the same with 533.
    /// </summary>
    public void N2Oinit()
        
    {
        NET_N2OINIT req = new NET_N2OINIT();

        byte[] data = new byte[2];
        SendBySocket(data, 532, req, 10000);
    }

    public void N2OSpeedValue()
        
    {
        NET_N2OSPEEDVALUE req = new NET_N2OSPEEDVALUE();

        byte[] data = new byte[2];
        SendBySocket(data, 533, req, 10000);
    }

    /// <summary>
    /// Adds a task id, with integer 541.
    /// </summary>
    public void GetDailyTaskAward(string uid, string taskId)
    {
        DailyTaskReq req = new DailyTaskReq();
        req.uid = uid;
        req.taskid = taskId;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 541, new HResult(), 10000);
    }

    /// <summary>
    /// play defaults to null and is stored as CareerPlay. gameModel is read from
    /// StaticInfo.GameModel at call time. Uses integer 542.
    /// </summary>
    public void UploadDailyTaskData(string uid, string[] type, int[] value, string secret, string play = null)
    {

        DailyTaskReq req = new DailyTaskReq();
        req.uid = uid;
        req.type = type;
        req.value = value;
        req.secret = secret;
        req.CareerPlay = play;
        req.gameModel = StaticInfo.GameModel.ToString();
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 542, new HResult(), 10000);
    }

    /// <summary>
    /// type is fixed at ITEM_TYPE[3], with integer 600. UseCar and UPGRADE_CAR use the same slot
    /// with 601 and 604.
    /// </summary>
    public void BuyCar(string uid, string[] id)
    {
        NET_BUY_CAR req = new NET_BUY_CAR();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[3];
        req.informationids = id;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 600, req, 10000);
    }

    public void UseCar(string uid, string[] id, int[] count)
    {
        NET_USE_CAR req = new NET_USE_CAR();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[3];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 601, req, 10000);
    }

    /// <summary>
    /// carid, type and reqtype are strings sent as given, with integer 602. FnishCD and GetCD send
    /// the same four fields with 603 and 605.
    /// </summary>
    public void StrengThenCar(string uid, string carid,string type,string reqtype)
    {
        NET_STRENGTHEN_CAR req = new NET_STRENGTHEN_CAR();
        req.uid = uid;
        req.carid = carid;
        req.type = type;
        req.reqtype = reqtype;

        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 602, req, 10000);
    }

    public void FnishCD(string uid, string carid,string type,string reqtype)
    {
        NET_FNISH_CD req = new NET_FNISH_CD();
        req.uid = uid;
        req.carid = carid;
        req.type = type;
        req.reqtype = reqtype;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 603, req, 10000);
    }

    /// <summary>
    /// The request's type field is filled from ITEM_TYPE[3], with integer 604.
    /// </summary>
    public void UPGRADE_CAR(string uid, string type, string[] id, int[] count)
    {
        NET_UPGRADE_CAR req = new NET_UPGRADE_CAR();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[3];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 604, req, 10000);
    }

    public void GetCD(string uid, string carid, string type, string reqtype)
    {
        NET_GET_CD req = new NET_GET_CD();
        req.uid = uid;
        req.carid = carid;
        req.type = type;
        req.reqtype = reqtype;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 605, req, 10000);
    }

    /// <summary>
    /// Reuses NET_GET_CD with only uid, with integer 606, and passes a fresh StrengthCDTimeList.
    /// </summary>
    public void GetCDList(string uid)
    {
        NET_GET_CD req = new NET_GET_CD();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 606, new StrengthCDTimeList(), 10000);
    }

    /// <summary>
    /// Uses integer 607 and passes a fresh UpgradeCostInfo.
    /// </summary>
    public void UpgradeCostInfo(string uid, string carid)
    {
        UserPcarRequest req = new UserPcarRequest();
        req.uid = uid;
        req.carid = carid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 607, new UpgradeCostInfo(), 10000);
    }

    /**
     * 获取车辆卡槽
     */
    public void GetCardSlotInfo(string uid, string pcardId)
    {
        // The card calls with integers 609 to 620 all use UserCardRequest, except GetCardList.
        // This one sets pcardId, with integer 609.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.pcardId = pcardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 609, new CardSlotInfo(), 10000);
    }

    /**
     * 购买卡牌
     */
    public void GainCard(string uid, string cardid)
    {
        // Sets cardId rather than pcardId, with integer 610, and passes a fresh BuyCardResult.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.cardId = cardid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 610, new BuyCardResult(), 10000);

    }

    /**
    * 添加卡牌到车辆卡槽位置
    */
    public void AddCard(string uid, string pcardId)
    {

        // Sets pcardId only, with integer 611.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.pcardId = pcardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 611, new HResult(), 10000);
    }

    /**
    * 卡牌升级
    */
    public void StrengThenCard(string uid, string cardId)
    {

        // Sets cardId only, with integer 612.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.cardId = cardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 612, new HResult(), 10000);
        
    }

    /**
    * 获取卡牌列表
    */
    public void GetCardList(string uid)
    {

        // Uses NET_RACEREQ instead of UserCardRequest and passes an empty List<Card>, with integer
        // 613.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 613, new List<Card>(), 10000);

    }

    /**
     * 把卡牌装备到车辆上
     */
    public void UseCard(string uid, string cardId, string pcardId)
    {

        // Sets both cardId and pcardId, with integer 614. DeleteCard sends the same pair with
        // integer 615.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.cardId = cardId;
        req.pcardId = pcardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 614, new UserCardResponse(), 10000);

    }


    /**
     * 把卡牌从车辆上卸下
     */
    public void DeleteCard(string uid, string cardId, string pcardId)
    {

        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.cardId = cardId;
        req.pcardId = pcardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 615, new UserCardResponse(), 10000);

    }

    /**
     * 获取使用该卡牌的车的信息
     */
    public void GetUseCardList(string uid, string pcardId)
    {

        // Sets pcardId only, with integer 616.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.pcardId = pcardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 616, new UserCardResponse(), 10000);

    }

    /// <summary>
    /// uid only, with integer 617.
    /// </summary>
    public void IncreaseCardCapacity(string uid)
    {
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 617, new HResult(), 10000);
    }

    /**
     * 获取强化信息
     */
    public void GetCardEnhanceInfo(string uid, string cardId)
    {
        // Sets cardId only, with integer 618, and passes a fresh StrengthCardInfo.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.cardId = cardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 618, new StrengthCardInfo(), 10000);
    }

    /**
     * 获取卡牌商店的信息
     */
    public void GetCardStoreInfo(string uid)
    {
        // uid only, with integer 619, and passes a fresh CardHouseInfo.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 619, new CardHouseInfo(), 10000);
    }

    /**
     * 卡牌出售
     */
    public void SellCard(string uid, string cardId)
    {

        // Sets cardId only, with integer 620.
        UserCardRequest req = new UserCardRequest();
        req.uid = uid;
        req.cardId = cardId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 620, new HResult(), 10000);
    }

    /// <summary>
    /// type is fixed at ITEM_TYPE[2], with integer 621.
    /// </summary>
    public void UseChengHao(string uid, string[] id, int[] count)
    {
        NET_USE_CHENGHAO req = new NET_USE_CHENGHAO();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[2];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 621, req, 10000);
    }

    public void StrengThenChengHao()
    {
    }

    /// <summary>
    /// uid only, with integer 623.
    /// </summary>
    public void GetTitle(string uid)
    {
        NET_GETTITLe req = new NET_GETTITLe();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 623, req, 10000);
    }

    /// <summary>
    /// type is fixed at ITEM_TYPE[4], with integer 630, and passes a fresh UserGirlResponse. The
    /// calls with integers 631, 632 and 638 use the same slot.
    /// </summary>
    public void BuyGirl(string uid, string[] id, int[] count)
    {
        NET_BUY_GIRL req = new NET_BUY_GIRL();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[4];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 630, new UserGirlResponse(), 10000);
    }

    public void UseGirl(string uid, string[] id, int[] count)
    {
        NET_USE_GIRL req = new NET_USE_GIRL();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[4];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 631, req, 10000);
    }

    /// <summary>
    /// Reuses NET_USE_GIRL from UseGirl, with integer 632 and a fresh HResult.
    /// </summary>
    public void StrengThenGirl(string uid, string[] ids, int[] counts)
    {
        NET_USE_GIRL req = new NET_USE_GIRL();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[4];
        req.informationids = ids;
        req.count = counts;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 632, new HResult(), 10000);
    }

    /// <summary>
    /// Sends only a level id and no uid, with integer 633.
    /// </summary>
    public void RecordRevive(string levelId)
    {
        GirlReviveLogRequest req = new GirlReviveLogRequest();
        req.levelId = levelId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 633, new HResult(), 10000);
    }

    /// <summary>
    /// Reuses NET_USE_N2O and wraps the single id in a one-element array, with integer 634.
    /// </summary>
    public void GetGirlReviveTime(string uid,string id)
    {
        NET_USE_N2O req = new NET_USE_N2O();
        req.uid = uid;
        req.informationids =  new string[1]{id};
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 634, new HResult(), 10000);
    }

    /// <summary>
    /// NET_RACEREQ with uid only, with integer 635, and passes a fresh UserGirlResponse.
    /// </summary>
    public void GetGirls(string uid,string id)
    {
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 635, new UserGirlResponse(), 10000);
    }

    /// <summary>
    /// Sends gid, value and type, with integer 636. GetGirlMsg sends the same field set with 637.
    /// </summary>
    public void UploadGirlMsg(string uid,string gid,int value,int type)
    {
        UserGirlRequest req = new UserGirlRequest();
        req.uid = uid;
        req.gid = gid;
        req.value = value;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 636, new HResult(), 10000);
    }

    /// <summary>
    /// Differs from UploadGirlMsg only in integer 637 and the fresh GirlResponse.
    /// </summary>
    public void GetGirlMsg(string uid,string gid,int value,int type)
    {
        UserGirlRequest req = new UserGirlRequest();
        req.uid = uid;
        req.gid = gid;
        req.value = value;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);
		SendBySocket(data, 637, new GirlResponse(), 10000);
	}

	/// <summary>
	/// Same request as StrengThenGirl, with integer 638 and a fresh StrengthGirlInfo.
	/// </summary>
	public void GetGirlEnhanceInfo(string uid, string[] ids, int[] counts)
	{
		NET_USE_GIRL req = new NET_USE_GIRL();
		req.uid = uid;
		req.type = UriUtil.ITEM_TYPE[4];
		req.informationids = ids;
		req.count = counts;
		byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 638, new StrengthGirlInfo(), 10000);
	}

    /// <summary>
    /// type is fixed at ITEM_TYPE[6], and the single id becomes a one-element array. Uses integer
    /// 641.
    /// </summary>
    public void UseN2O(string uid, string id)
    {
        NET_USE_N2O req = new NET_USE_N2O();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[6];
        req.informationids = new string[1] { id };
        // new int[1] holds a single 0, so the count sent is zero.
        req.count = new int[1];
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 641, req, 10000);
    }
    /// <summary>
    /// n2oid and type are strings sent as given, with integer 642.
    /// </summary>
    public void StrengThenN2O(string uid,string n2oid,string type)
    {
        NET_STRENGTHEN_N2O req = new NET_STRENGTHEN_N2O();
        req.uid = uid;
        req.n2oid = n2oid;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 642, req, 10000);
    }

    /// <summary>
    /// NET_USE_N2O with the id but no type or count, with integer 643. GetN2O is the same with 644.
    /// </summary>
    public void UpN2O(string uid,string n2oid)
    {
        NET_USE_N2O req = new NET_USE_N2O();
        req.uid = uid;
        req.informationids = new string[1] { n2oid };
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 643, req, 10000);
    }

    public void GetN2O(string uid, string n2oid)
    {
        NET_USE_N2O req = new NET_USE_N2O();
        req.uid = uid;
        req.informationids = new string[1] { n2oid };
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 644, req, 10000);
    }

    /// <summary>
    /// type is fixed at ITEM_TYPE[0], with integer 650. UseItem mirrors it with 651.
    /// </summary>
    public void BuyItem(string uid, string[] id, int[] count)
    {
        NET_BUY_ITEM req = new NET_BUY_ITEM();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[0];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 650, req, 10000);
    }

    public void UseItem(string uid, string[] id, int[] count)
    {
        NET_USE_ITEM req = new NET_USE_ITEM();
        req.uid = uid;
        req.type = UriUtil.ITEM_TYPE[0];
        req.informationids = id;
        req.count = count;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 651, req, 10000);
    }

    public void StrengThenItem()
    {
    }

    /// <summary>
    /// The weapon calls with integers 660 to 666 all use UserWeaponRequest. This one sets weaponid,
    /// with integer 660.
    /// </summary>
    public void AddWeapon(string uid, string weaponId)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        req.weaponid = weaponId;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 660, new WeaponResponse(), 10000);
    }


    /// <summary>
    /// uid only, with integer 661.
    /// </summary>
    public void GetUserWeaponList(string uid)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 661, new WeaponResponse(), 10000);
    }


    /// <summary>
    /// Sets weaponid, with integer 662. UpgradeWeapon sends the same with 663.
    /// </summary>
    public void EnhanceWeapon(string uid, string weaponId)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        req.weaponid = weaponId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 662, new WeaponResponse(), 10000);
    }

    public void UpgradeWeapon(string uid, string weaponId)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        req.weaponid = weaponId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 663, new WeaponResponse(), 10000);
    }

    /// <summary>
    /// Adds a type string to the weapon request, with integer 664, and passes a fresh
    /// WeaponUpgradeInfo.
    /// </summary>
    public void GetWeaponInfo(string uid, string weaponId, string type)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        req.weaponid = weaponId;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 664, new WeaponUpgradeInfo(), 10000);
    }


    /// <summary>
    /// Sets weaponid, with integer 665.
    /// </summary>
    public void UseWeapon(string uid, string weaponId)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        req.weaponid = weaponId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 665, new WeaponResponse(), 10000);
    }

    /// <summary>
    /// uid only, with integer 666.
    /// </summary>
    public void GetSystemWeapon(string uid)
    {
        UserWeaponRequest req = new UserWeaponRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 666, new WeaponResponse(), 10000);
    }



    /// <summary>
    /// uid only, with integer 1000.
    /// </summary>
    public void GetMsg(string uid)
    {
        NET_GETMSG req = new NET_GETMSG();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 1000, req, 10000);
    }

    /// <summary>
    /// Uses integer 1005. GetUserMail reuses NET_GETMAIL with 1006.
    /// </summary>
    public void GetMail(string uid)
    {
        NET_GETMAIL req = new NET_GETMAIL();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 1005, req, 10000);
    }
    /// <summary>
    /// Same request as GetMail with integer 1006, passing a fresh UserSystemMailInfo.
    /// </summary>
    public void GetUserMail(string uid)
    {
        NET_GETMAIL req = new NET_GETMAIL();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 1006, new UserSystemMailInfo(), 10000);
    }

    /**
     * 读取系统邮件
     */
    public void ReadMail(string uid, string mid)
    {
        // SystemMailRequest carries uid and mid, with integer 1007. DeleteMail, ReadUserMsg,
        // DeleteUserMsg, GetFriendPower and GetAllFriendPower use the same type.
        SystemMailRequest request = new SystemMailRequest();
        request.mid = mid;
        request.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(request);
        
        SendBySocket(data, 1007, new HResult(), 10000);
    }

    /**
     * 删除系统邮件
     */
    public void DeleteMail(string uid, string mid)
    {

        // Uses integer 1008.
        SystemMailRequest request = new SystemMailRequest();
        request.mid = mid;
        request.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(request);
        
        SendBySocket(data, 1008, new HResult(), 10000);
    }

    /// <summary>
    /// NET_MAILAWARD with integer 1009. MailAward sends the same fields with 1020 but passes the
    /// request itself.
    /// </summary>
    public void GetMailAwardAndDelete(string uid, string sysmailid, string attachid)
    {
        NET_MAILAWARD req = new NET_MAILAWARD();
        req.uid = uid;
        req.sysmailid = sysmailid;
        req.attachid = attachid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 1009, new HResult(), 10000);
    }

    /**
     * 发送信件
     */
    public void SendMsg(string sender, string rcpt, string title, string body)
    {

        // sender, rcpt, title and body are sent as given, with integer 1010.
        NET_SENDMSG req = new NET_SENDMSG();
        req.sender = sender;
        req.rcpt = rcpt;
        req.title = title;
        req.body = body;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 1010, req, 10000);
    }

    /**
     * 读取用户邮件
     */
    public void ReadUserMsg(string uid, string mid)
    {
        // Uses integer 1011.
        SystemMailRequest request = new SystemMailRequest();
        request.mid = mid;
        request.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(request);
        
        SendBySocket(data, 1011, new HResult(), 10000);
    }


    /**
     * 删除用户邮件
     */
    public void DeleteUserMsg(string uid, string mid)
    {

        // Uses integer 1012.
        SystemMailRequest request = new SystemMailRequest();
        request.mid = mid;
        request.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(request);
        
        SendBySocket(data, 1012, new HResult(), 10000);
    }


    /**
     * 获取赠送信息
     */
    public void GetFriendPower(string uid, string mid)
    {
        // Uses integer 1013.
        SystemMailRequest request = new SystemMailRequest();
        request.mid = mid;
        request.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(request);
        
        SendBySocket(data, 1013, new HResult(), 10000);
    }

    /**
     * 获取所有赠送信息
     */
    public void GetAllFriendPower(string uid)
    {
        // Leaves mid unset, with integer 1014.
        SystemMailRequest request = new SystemMailRequest();
        request.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(request);
        
        SendBySocket(data, 1014, new HResult(), 10000);
    }
    /**
     * 接受赠送
     */
    public void AcceptPower(string uid, int status, string method)
    {
        // status and method are sent as given, with integer 1015. It passes a fresh
        // AcceptStrengthInfo, the same type as the request.
        AcceptStrengthInfo request = new AcceptStrengthInfo();
        request.uid = uid;
        request.status = status;
        request.method = method;
        byte[] data = NetUtil.LocalDataHandle(request);

        SendBySocket(data, 1015, new AcceptStrengthInfo(), 10000);
    }

    /**
     * 赠送
     */
    public void HandselPower(string uid, string[] friend_id)
    {

        
        // Reuses NET_FRIENDREQUEST from FriendRequest, with integer 1016.
        NET_FRIENDREQUEST request = new NET_FRIENDREQUEST();
        request.uid = uid;
        request.friend_id = friend_id;
        byte[] data = NetUtil.LocalDataHandle(request);
        SendBySocket(data, 1016, new HResult(), 10000);
    }






    public void MailAward(string uid, string sysmailid, string attachid)
    {
        NET_MAILAWARD req = new NET_MAILAWARD();
        req.uid = uid;
        req.sysmailid = sysmailid;
        req.attachid = attachid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 1020, req, 10000);
    }

    /// <summary>
    /// A BossRespone object is filled and sent as the request, with racetype RACE_TYPE[3] and
    /// integer 2000.
    /// </summary>
    public void BeginBOSS(string uid)
    {
        BossRespone req = new BossRespone();
        req.uid = uid;
        req.racetype = UriUtil.RACE_TYPE[3];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2000, req, 10000);
    }

    /*************************CopyDead**************************/
    public void CopyDead(string uid)
    {

        // uid only, with integer 2001.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2001, new HResult(), 10000);
    }


    /******************************CopyCDINFO*********************/
    public void CopyCDINFO(string uid)
    {

        // Uses integer 2002 and passes a fresh NET_COPYCDINFO.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 2002, new NET_COPYCDINFO(), 10000);
    }
    /******************************CleanCopyCD*********************/
    public void CleanCopyCD(string uid)
    {

        // uid only, with integer 2003.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2003, new HResult(), 10000);
    }


    /******************GetBossHurtRank*******************/
    public void GetBossHurtRank(string uid, int start, int end,string play=null)
    {
        // Sends start and end plus an optional play string that defaults to null, with integer
        // 2004.
        BossRequest req = new BossRequest();
        req.uid = uid;
        req.start = start;
        req.end = end;
        req.bossPlay = play;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2004, new LeaderBordFreeCity(), 10000);
    }

    public void EndBOSS(string uid, string play)
    {
        // Sends play and RACE_TYPE[3], with integer 2005.
        NET_ENDBOSS req = new NET_ENDBOSS();
        req.uid = uid;
        req.bossPlay = play;
        req.racetype = UriUtil.RACE_TYPE[3];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2005, req, 10000);
    }



    public void BossStrengthen(string uid, string itemid)
    {

        // Sends itemid besides uid, with integer 2006.
        BossRequest req = new BossRequest();
        req.uid = uid;
        req.itemid = itemid;
        byte[] data =  NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2006, new HResult(), 10000);
    }


    /**
     * 跳转到BossInfo界面请求
     * @param uid
     */
    public void GoToBossInfo(string uid)
    {

        // Passes a fresh GotoBossInfoRequest, the request's own type, with integer 2007.
        GotoBossInfoRequest req = new GotoBossInfoRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 2007, new GotoBossInfoRequest(), 10000);

    }


    /******************GetBossPlayerNem*******************/
    public void GetBossPlayerNem(string uid)
    {
        // Uses integer 2008. GetMainLineTaskAward reuses NET_BOSSPLAYERNUM with 2940.
        NET_BOSSPLAYERNUM req = new NET_BOSSPLAYERNUM();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2008, new HResult(), 10000);
    }


    /// <summary>
    /// atkCount goes into the count field. Uses integer 2010.
    /// </summary>
    public void HitBOSS(string uid, int attackType, int atkCount)
    {
        NET_HITBOSS req = new NET_HITBOSS();
        req.uid = uid;
        req.attackType = attackType;
        req.count = atkCount;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2010, req, 10000);
    }

    public void BossInfo(string uid)
    {

        // Uses RACE_TYPE[3] again, with integer 2020.
        NET_BOSSINFO req = new NET_BOSSINFO();
        req.uid = uid;
        req.racetype = UriUtil.RACE_TYPE[3];
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2020, req, 10000);
    }

    public void ActivityInfo(string uid)
    {
        // uid only, with integer 2030.
        NET_ACTIVITY_INFO req = new NET_ACTIVITY_INFO();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2030, req, 10000);
    }
    /// <summary>
    /// 在线活动信息
    /// </summary>
    /// <param name="uid"></param>
    public void OLActivityInfo(string uid)
    {
        // Uses integer 2040. OLActivityResult follows with 2041.
        NET_ONLINEACTIVITY_INFO req = new NET_ONLINEACTIVITY_INFO();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2040, req, 10000);
    }
    public void OLActivityResult(string uid)
    {
        NET_ONLINEACTIVITY_HRESULT req = new NET_ONLINEACTIVITY_HRESULT();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2041, req, 10000);
    }

    public void TerminatorAward(string uid)
    {
        // uid only, with integer 2050.
        NET_TERMINATORAWARD req = new NET_TERMINATORAWARD();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2050, req, 10000);
    }




    /******************CarKingInfo*******************/
    public void GetCarKingInfo(string uid)
    {
        // Uses integer 2051 and passes a fresh CarKingInfo.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        
        SendBySocket(data, 2051, new CarKingInfo(), 10000);
    }

    /// <summary>
    /// 排行榜领取奖励
    /// </summary>
    /// <param name="uid"></param>
    public void Rankingaward(string uid)
    {

        // uid only, with integer 2060.
        NET_RANKINGAWARD req = new NET_RANKINGAWARD();
        req.uid = uid;
        byte[] data =  NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2060, req, 10000);
    }
    /// <summary>
    /// 首冲活动
    /// </summary>
    /// <param name="uid"></param>
    public void FirstPayAward(string uid)
    {
        // Uses integer 2070. GetFirstPayAward and FirstPayRmbRequest follow with 2071 and 2072.
        NET_FIRSTPAYAWARD req = new NET_FIRSTPAYAWARD();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2070, req, 10000);
    }
    /// <summary>
    /// 领取首冲奖励
    /// </summary>
    /// <param name="uid"></param>
    public void GetFirstPayAward(string uid)
    {
        NET_GETFIRSTPAYAWARD req = new NET_GETFIRSTPAYAWARD();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2071, req, 10000);
    }

    /// <summary>
    /// 首冲充值请求
    /// </summary>
    /// <param name="uid"></param>
    public void FirstPayRmbRequest(string uid,int payRMB)
    {
        // payRMB is sent as given, with integer 2072.
        NET_FIRSTPAYRMBREQUEST req = new NET_FIRSTPAYRMBREQUEST();
        req.uid = uid;
        req.payRMB = payRMB;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2072, req, 10000);
    }

    /// <summary>
    /// 绘画活动信息
    /// </summary>
    /// <param name="uid"></param>
    public void DrawInfo(string uid)
    {
        // uid only, with integer 2080.
        NET_DRAWINFO req = new NET_DRAWINFO();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2080, req, 10000);
    }
    /// <summary>
    /// 绘画活动请求
    /// </summary>
    /// <param name="uid"></param>
    public void DrawRequest(string uid,int count)
    {
        // count is sent as given, with integer 2081.
        NET_DRAWREQUEST req = new NET_DRAWREQUEST();
        req.uid = uid;
        req.count = count;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2081, req, 10000);
    }

    /// <summary>
    /// vip信息
    /// </summary>
    /// <param name="uid"></param>
    public void VipInfo(string uid)
    {
        // Uses integer 2090. BuyVipBag and CliamWelfwar follow with 2091 and 2092, each carrying a
        // level.
        NET_VIPINFO req = new NET_VIPINFO();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2090, req, 10000);
    }
    /// <summary>
    /// 购买vip礼包
    /// </summary>
    /// <param name="uid"></param>
    public void BuyVipBag(string uid,int vipBagLevel)
    {
        NET_BUYVIPBAGREQUEST req = new NET_BUYVIPBAGREQUEST();
        req.uid = uid;
        req.vipBagLevel = vipBagLevel;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2091, req, 10000);
    }
    /// <summary>
    /// 领取vip福利
    /// </summary>
    /// <param name="uid"></param>
    public void CliamWelfwar(string uid,int vipWelfwareLevel)
    {
        NET_CLIAMWELFWARREQUEST req = new NET_CLIAMWELFWARREQUEST();
        req.uid = uid;
        req.vipWelfwareLevel = vipWelfwareLevel;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2092, req, 10000);
    }





    /**
     * 宝藏每日信息
     */
    public void TreasureEverydayInfo(string uid)
    {
        // Uses integer 2100. BuyMonthCard uses 2101.
        NET_TREASUREEVERYDAYINFO req = new NET_TREASUREEVERYDAYINFO();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2100, req, 10000);
    }

    /// <summary>
    /// 获取抢夺信息
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    public void PickCarInfo(string uid, int type)
    {
        // SnatchRequest with type, using integer 2300. PickCar adds count with 2301, and
        // RefreshPickCar uses 2302.
        SnatchRequest req = new SnatchRequest();
        req.uid = uid;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2300, new SnatchInfo(), 10000);
    }

    /// <summary>
    /// 开始抢夺
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    public void PickCar(string uid, int type, int count)
    {
        SnatchRequest req = new SnatchRequest();
        req.uid = uid;
        req.type = type;
        req.count = count;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2301, new SnatchRespone(), 10000);
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    public void RefreshPickCar(string uid, int type)
    {
        SnatchRequest req = new SnatchRequest();
        req.uid = uid;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2302, new SnatchRespone(), 10000);
    }
    /// <summary>
    /// 购买体力
    /// </summary>
    /// <param name="uid"></param>
    public void BuyPower(string uid,int n)
    {
        // NET_BUYREQUEST with n, using integer 2400. BuyDiamond, BuyGold and BuyLottery use the
        // same type with 2401, 2402 and 2408.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = n;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2400, new NET_BUYRESPONSE(), 10000);
    }
    /// <summary>
    /// 购买钻石
    /// </summary>
    /// <param name="uid"></param>
    public void BuyDiamond(string uid, int n)
    {
        // Integer 2401 is shared with the longer overload and with PushDiamond.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = n;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2401, new NET_BUYRESPONSE(), 10000);
    }
	
	

	
	  /// <summary>
	  /// Adds aid, device name and device id to the purchase; the SDK user name goes into the
	  /// account field.
	  /// </summary>
	  public void BuyDiamond(string uid, int n,int aid,string devname,string Sdkusername,string device_id)
    {
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = n;
		req.aid = aid;
		req.account = Sdkusername;
		req.devname = devname;
		req.deviceid = device_id;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2401, new NET_BUYRESPONSE(), 10000);
    }
	
	
    /// <summary>
    /// 购买金币
    /// </summary>
    /// <param name="uid"></param>
    public void BuyGold(string uid, int n)
    {
        // Uses integer 2402.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = n;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2402, new NET_BUYRESPONSE(), 10000);
    }

    /// <summary>
    /// 购买抽奖
    /// </summary>
    /// <param name="uid"></param>
    public void BuyLottery(string uid, int n)
    {
        // Uses integer 2408, which comes after the shop and reward integers 2403 to 2407.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = n;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2408, new NET_BUYRESPONSE(), 10000);
    }

    /// <summary>
    /// 体力商店信息
    /// </summary>
    /// <param name="uid"></param>
    public void StrengthShopInfo(string uid)
    {
        // n is set to 2403, the same value as the integer passed to SendBySocket. The diamond and
        // gold shops follow this pattern with 2404 and 2405.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = 2403;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2403, new NET_SHOPINFOSTRENGTH(), 10000);

    }
    /// <summary>
    /// 钻石商店
    /// </summary>
    /// <param name="uid"></param>
    public void DiamondShopInfo(string uid)
    {
        // n and the integer are both 2404, with a fresh ShopInfoDiamond.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = (2404);
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2404, new ShopInfoDiamond(), 10000);

    }
    /// <summary>
    /// 金币商店
    /// </summary>
    /// <param name="uid"></param>
    public void GoldShopInfo(string uid)
    {
        // n and the integer are both 2405, with a fresh ShopInfoGold.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        req.uid = uid;
        req.n = (2405);
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2405, new ShopInfoGold(), 10000);

    }
    /// <summary>
    /// 从好友那获得体力
    /// </summary>
    /// <param name="fromid"></param>
    /// <param name="toid"></param>
    /// <param name="index"></param>
    public void GiveAway(string fromid, string toid,int index)
    {
        // fromid, toid and index are sent as given, with integer 2406.
        NET_GIVEAWAYTOFRIENDREQ req = new NET_GIVEAWAYTOFRIENDREQ();
        req.fromid = fromid;
        req.toid = toid;
        req.index = index;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2406, new HResult(), 10000);

    }
    /// <summary>
    /// 领取每日体力等 
    /// </summary>
    /// <param name="uid"></param>
    public void GETFREEPOWER(string uid, int type)
    {
        // Sends type with the uid, using integer 2407.
        FreesStrengthRequest req =new FreesStrengthRequest();
        req.uid = uid;
        req.type = type;
        byte[] data= NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2407, new HResult(), 10000);
    }
    /// <summary>
    /// 订单查询
    /// </summary>
    /// <param name="uid"></param>
    public void ORDERCHECK(string uid,string Orderid)
    {
        // The order id goes into the sn field, with integer 2409.
        NET_ORDERCHECK req =new NET_ORDERCHECK();
        req.uid = uid;
        req.sn = Orderid;
        byte[] data= NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2409, new HResult(), 10000);
    }

    public void SubmitDailyTaskByDiamond(string uid, string taskId)
    {
        // Uses NET_DAILYTASKREQ, a different type from the DailyTaskReq used by the other daily
        // task calls, with integer 543.
        NET_DAILYTASKREQ req = new NET_DAILYTASKREQ();
        req.uid = uid;
        req.taskid = taskId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 543, new HResult(), 10000);
    }

    public void BuyMonthCard(string uid)
    {
        // uid only, with integer 2101.
        NET_BUYMONTHCARD req = new NET_BUYMONTHCARD();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2101, req, 10000);  

    }

    public void GetChallengeGameInfo(string uid)
    {
        // The challenge calls use integers 2500 to 2511. This one sends NET_RACEREQ with a fresh
        // ChallengeInfo.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2500, new ChallengeInfo(), 10000);

    }

    public void Enter(string uid)
    {
        // uid only, with integer 2501.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2501, new ChallengeRespone(), 10000);

    }


    public void GetRank(string uid, int start, int end)
    {
        // Sends start and end in a ChallengeRequest, with integer 2502.
        ChallengeRequest req = new ChallengeRequest();
        req.uid = uid;
        req.start = start;
        req.end = end;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2502, new ChallengeRespone(), 10000);

    }

    public void GetChallengeUserProps(string uid)
    {
        // Uses integer 2503 and a fresh ChallengeItemInfo. Integers 2504 and 2505 pass the same
        // type.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2503, new ChallengeItemInfo(), 10000);

    }

    public void BuyChallengeProps(string uid, string itemid, int itemValue)
    {
        // Sends itemid and itemValue, with integer 2504.
        ChallengeRequest req = new ChallengeRequest();
        req.uid = uid;
        req.itemid = itemid;
        req.itemValue = itemValue;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2504, new ChallengeItemInfo(), 10000);
    }

    public void ExtractionChallengeProps(string uid)
    {
        // uid only, with integer 2505.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2505, new ChallengeItemInfo(), 10000);
    }

    public void ExtractionChallengeRandomTask(string uid)
    {
        // uid only, with integer 2506.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2506, new ChallengeRespone(), 10000);
    }

    public void ChallengeFriends(string uid)
    {
        // uid only, with integer 2507.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2507, new ChallengeRespone(), 10000);
    }

    public void GetSysRecommend(string uid)
    {
        // uid only, with integer 2508.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2508, new ChallengeRespone(), 10000);
    }

    public void UpdateChallengeData(string uid, string taskID, int taskValue, int score, string[] itmeids, string player)
    {
        // Sends task id, task value, score and item ids, with the play string stored as
        // endlessPlay. Uses integer 2509 and a fresh ChallengeBalanceInfo.
        ChallengeRequest req = new ChallengeRequest();
        req.uid = uid;
        req.taskid = taskID;
        req.taskValue = taskValue;
        req.score = score;
        req.itmeids = itmeids;
        req.endlessPlay = player;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2509, new ChallengeBalanceInfo(), 10000);
    }
    public void SeleteChallengeFriend(string uid, string taid)
    {
        // Sends taid besides uid, with integer 2510.
        ChallengeRequest req = new ChallengeRequest();
        req.uid = uid;
        req.taid = taid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2510, new ChallengeRespone(), 10000);
    }
    public void GetChallengeFriendList(string uid)
    {

        // Uses integer 2511 and a fresh ChallengeFriendInfo.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2511, new ChallengeFriendInfo(), 10000);
    }
	

    public void GetBagInfo(string uid)
    {
        // Uses integer 2600 and a fresh BagInfo. LearnGiftInfo passes the same type with 2602.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data,2600, new BagInfo(), 10000);

    }

    public void GetNewHandBag(string uid)
    {
        // uid only, with integer 2601.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2601, new HResult(), 10000);

    }

    public void LearnGiftInfo(string uid)
    {
        // uid only, with integer 2602.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2602, new BagInfo(), 10000);

    }

    public void GetLearnGift(string uid)
    {
        // uid only, with integer 2603.
        NET_RACEREQ req = new NET_RACEREQ();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2603, new HResult(), 10000);
    }

    public void GetReviveInfoByType(string uid, string levelid, int type)
    {
        // Sends type and levelid in a ReviveRequest, with integer 2700. ReviveByType sends the
        // same fields with 2701.
        ReviveRequest req = new ReviveRequest();
        req.uid = uid;
        req.type = type;
        req.levelid = levelid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2700, new ReviveInfo(), 10000);
    }

    public void ReviveByType(string uid, string levelid, int type)
    {
      
        ReviveRequest req = new ReviveRequest();
        req.uid = uid;
        req.type = type;
        req.levelid = levelid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2701, new HResult(), 10000);
    }

    public void GetAchievements(string uid)
    {
        // Uses integer 2801 and a fresh AchievementInfo.
        AchievementRequest req = new AchievementRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2801, new AchievementInfo(), 10000);

    }

    public void GetAchievementsAward(string uid,string achievementId)
    {
        // Adds achievementId, with integer 2802.
        AchievementRequest req = new AchievementRequest();
        req.uid = uid;
        req.achievementId = achievementId;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2802, new AchievementResult(), 10000);
    }

    public void GetUndergroundMessage(string uid,int start,int end)
    {
        // The SpeddRequest integers do not follow method order: GetUndergroundMessage 2900,
        // MatchingPlayer 2901, UpLoadingHurricane 2902, BuyBankCount 2903, RequestRevive 2904,
        // EnterUnderground 2905, RequestReviveInfo 2906. This one also sends start and end.
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        req.start = start;
        req.end = end;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2900, new SpeedRespone(), 10000);

    }

    public void EnterUnderground(string uid)
    {
        
        // uid only, with integer 2905.
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2905, new SpeedRespone(), 10000);


    }

    public void MatchingPlayer(string uid)
    {
        // uid only, with integer 2901.
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2901, new SpeedRespone(), 10000);
    }

    public void BuyBankCount(string uid)
    {
        // uid only, with integer 2903.
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2903, new SpeedRespone(), 10000);

    }

    public void UpLoadingHurricane(string uid,double score, int num,string underPlay=null)
    {
        // score is a double and num an int. underPlay is optional and defaults to null. Uses
        // integer 2902.
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;
        req.score = score;
        req.num = num;
        req.underPlay = underPlay;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2902, new SpeedRespone(), 10000);

    }

    public void RequestReviveInfo(string uid)
    {
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;

        // The uid is logged with Debug.Log before the send with integer 2906.
        Debug.Log("RequestReviveInfo " + req.uid);

        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2906, new SpeedRespone(), 10000);

    }

    public void RequestRevive(string uid)
    {
        SpeddRequest req = new SpeddRequest();
        req.uid = uid;

        // Logged the same way before the send with integer 2904.
        Debug.Log("RequestRevive " + req.uid);

        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2904, new SpeedRespone(), 10000);

    }


    

    public void GetArenaInof(string uid,int start,int end)
    {
        // The arena calls use ArenaRequest with integers 2920 to 2924. This one sends start and
        // end.
        ArenaRequest req = new ArenaRequest();
        req.uid = uid;
        req.start = start;
        req.end = end;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2920, new ArenaRespone(), 10000);

    }

    public void EnterArena(string uid)
    {
        // uid only, with integer 2921 and a fresh HResult.
        ArenaRequest req = new ArenaRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2921, new HResult(), 10000);
    }

    public void GetArenaPlayer(string uid)
    {
        // uid only, with integer 2922.
        ArenaRequest req = new ArenaRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2922, new ArenaRespone(), 10000);

    }


    public void BuyArenaCount(string uid)
    {
        // Uses integer 2924, which comes after the upload's 2923.
        ArenaRequest req = new ArenaRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2924, new ArenaRespone(), 10000);

    }

    public void UpLoadingArena(string uid,double score,string taid,bool success,string playLog=null)
    {
        // Sends score, taid, the success flag and the optional playLog stored as arenaPlay, with
        // integer 2923.
        ArenaRequest req = new ArenaRequest();
        req.uid = uid;
        req.score = score;
        req.taid = taid;
        req.success = success;
        req.arenaPlay = playLog;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2923, new ArenaRespone(), 10000);

    }

    /******************鞠友*******************/

    public void GetJuYouInfo(string uid)
    {
        // The FriendRequest calls with integers 2930 to 2936 all pass a fresh FriendRespone. This
        // one sends uid only.
        FriendRequest req = new FriendRequest();
        req.uid = uid;

        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2930, new FriendRespone(), 10000);    

    }

    public void GetJuYouReward(string uid,int count)
    {
        
        // Sends count, with integer 2931.
        FriendRequest req = new FriendRequest();
        req.uid = uid;
        req.count = count;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2931, new FriendRespone(), 10000);  

    }

    /***********************指友****************/

    /**
     * 获取指友信息
     */
    public void GetZhiYouInfo(string uid)
    {
        // uid only, with integer 2932.
        FriendRequest req = new FriendRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2932, new FriendRespone(), 10000);  

    }

    /**
     * 添加指友
     */
    public void AddZhiYou(string uid,string taid)
    {
        // Sets taid, with integer 2933.
        FriendRequest req = new FriendRequest();
        req.taid = taid;
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2933, new FriendRespone(), 10000);  
        
    }

    /**
     * 领取指友奖励 
     */
    public void GetZhiYouReward(string uid,string taid,int count)
    {
        // Sends taid and count, with integer 2934.
        FriendRequest req = new FriendRequest();
        req.taid = taid;
        req.uid = uid;
        req.count = count;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2934, new FriendRespone(), 10000);

        
    }

    /**
     * 获取姓氏信息
     */
    public void GetXingYouInfo(string uid)
    {
        // uid only, with integer 2935.
        FriendRequest req = new FriendRequest();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2935, new FriendRespone(), 10000);

        
    }

    /**
     * 领取姓氏奖励
     * @param taid
     * @param uid
     */
    public void GetXingYouReward(string uid,string taid,int type)
    {
        // Sends taid and type, with integer 2936.
        FriendRequest req = new FriendRequest();
        req.taid = taid;
        req.uid = uid;
        req.type = type;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2936, new FriendRespone(), 10000);

        
    }

    /***********************指友****************/



    public void SendBossPattern(string uid, string play)
    {

        // The play string goes into the data field. Integer 2009 sits among the boss integers,
        // while the object passed is a fresh FriendRespone.
        WorldBossRequest req = new WorldBossRequest();
        req.uid = uid;
        req.data = play;
        byte[] data = NetUtil.LocalDataHandle(req);

        SendBySocket(data, 2009, new FriendRespone(), 10000);
       
        
        
    
    }


    public void PushDiamond()
    {
        // Sends a NET_BUYREQUEST with no uid or n set, under integer 2401, which it shares with
        // BuyDiamond.
        NET_BUYREQUEST req = new NET_BUYREQUEST();
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2401, new NET_BUYRESPONSE(), 10000);
    }
    /**
     * 领取主线任务奖励
     */
    public void GetMainLineTaskAward(string uid)
    {
        // Reuses NET_BOSSPLAYERNUM with integer 2940 and a fresh MainTaskRespone.
        NET_BOSSPLAYERNUM req = new NET_BOSSPLAYERNUM();
        req.uid = uid;
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2940, new MainTaskRespone(), 10000);


    }

    /**
     * 发送新手引导记录 
     */
    public void TutorialLogDetailsSend(string uid)
    {
        // Serializes a fresh NET_TutorialLog with no fields set here, using integer 2941.
        NET_TutorialLog req = new NET_TutorialLog();
        byte[] data = NetUtil.LocalDataHandle(req);
        SendBySocket(data, 2941, new NET_TutorialLog(), 10000);
    }

}
