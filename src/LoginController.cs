/*
 * Drives the login screen and its register and password-recovery panels, swapping them with
 * SmoothMove and sending requests through TheNet with CallBack as the shared result handler.
 * Registering runs RegistID, then AddUser, then shows the generated account; confirming a new
 * password sends EditPwd with the generated one as the old value. Logging in runs LoginWeb, then a
 * socket connect and the two-step key exchange, then Login, whose reply fills
 * StaticInfo.Setting.pn and starts LoginLoadData. Update polls that loader each frame and changes
 * scene or reports failure. NetworkMono's wait indicator is opened before requests and closed when
 * a flow ends, fails or is rejected by a check.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class LoginController : MonoBehaviour
{
    /// <summary>
    /// 显示网络连接提示框
    /// </summary>
    public GameObject Waitting;
	/// <summary>
	/// 登录界面背景
	/// </summary>
	public GameObject Login;
	/// <summary>
	/// 注册界面背景
	/// </summary>
	public GameObject Register;
	/// <summary>
	/// 找回密码界面背景
	/// </summary>
	public GameObject GetBackPwd;
	/// <summary>
	/// Netmono组件ShowTip的引用
	/// </summary>
	public GameObject ShowTip;
	/// <summary>
	/// 登录界面用户名Input
	/// </summary>
	public GameObject textLoginUser;
	/// <summary>
	/// 登录界面密码Input
	/// </summary>
	public GameObject textLoginPwd;
	/// <summary>
	/// userName and passWord hold the account and password generated by registration;
	/// ButtonRegisterReturn copies them into the login fields and ButtonRegsiterOK sends passWord
	/// as the old password.
	/// </summary>
	private string userName;
	private string passWord;
	/// <summary>
	/// 注册界面用户名Input
	/// </summary>
	public GameObject textRegisterUser;
	/// <summary>
	/// 注册界面密码Input
	/// </summary>
	public GameObject textRegisterPwd;
	/// <summary>
	/// 找回密码界面Email的Input
	/// </summary>
	public GameObject GetBackPwdEmail;
	/// <summary>
	/// 找回密码界面UserName的Input
	/// </summary>
	public GameObject GetBackPwdName;
	/// <summary>
	/// 加载背景图
	/// </summary>
	private LoginLoadData loadData;
	/// <summary>
	/// 界面滑动效果当前界面
	/// </summary>
	private GameObject from;
	/// <summary>
	/// 界面滑动效果前往界面
	/// </summary>
	private GameObject to;
	/// <summary>
	/// 已使用的时间
	/// </summary>
	private float usetime = 0;
	/// <summary>
	/// 界面滑动速度
	/// </summary>
	private Vector3 smootspeed;
	/// <summary>
	/// 界面滑动起始位置
	/// </summary>
	private Vector3 positonFrom;
	/// <summary>
	/// 界面滑动目标位置
	/// </summary>
	private Vector3 positonTo;
	/// <summary>
	/// 插值每次的时间
	/// </summary>
	private float fixedtime = 0.02f;
	/// <summary>
	/// 插值时间
	/// </summary>
	private float smoothtime = 1.5f;
    /// <summary>
    /// Network callbacks are set up first; a saved non-blank account then fills both login fields,
    /// while a null, empty or whitespace account leaves them as they are.
    /// </summary>
    void Start()
    {
        NetworkMono.InitNetworkMono(CallBackGrobal.GlobalCallBack);
        if (StaticInfo.Setting.AccountNumber != null && StaticInfo.Setting.AccountNumber.Trim() != string.Empty)
        {
            textLoginUser.GetComponent<UIInput>().value = StaticInfo.Setting.AccountNumber;
            textLoginPwd.GetComponent<UIInput>().value = StaticInfo.Setting.PasswordNumber.Trim();
        }
    }

    /// <summary>
    /// Runs every frame: Escape on Android quits, and a pending LoginLoadData is polled until it
    /// reports Lost or Finish.
    /// </summary>
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                NetworkMono.Quit();
        }
        if (loadData != null)
        {
            // Setting loadData to null makes each outcome act only once; any other status leaves
            // it to be polled again next frame.
            switch (loadData.curStatuc)
            {
                case LoginLoadData.Statuc.Lost:
                    NetworkMono.CloseWait();
                    NetworkMono.Show("确定", "登陆失败, 请重新登陆!!!", null);
                    loadData = null;
                    break;
                case LoginLoadData.Statuc.Finish:
                    NetworkMono.CloseWait();
                    UISkipScript.ChangeScene(UISkipScript.Type.Cover);                   
                    loadData = null;
                    break;
            }
        }
    }
    /// <summary>
    /// 登陆按钮，创建连接，发送登陆用户名和密码（uid）
    /// </summary>
    public void ButtonLogin()
    {
        // The wait indicator opens before validation, so CheckLogin closes it on each path that
        // rejects input.
        NetworkMono.StartWait();
        if (CheckLogin())
        {
            // Both fields are trimmed the same way CheckLogin trims them, so the values that
            // passed the checks are the ones sent; the reply comes back to CallBack as
            // CMD_LOGINWEB.
            TheNet.CreateTheNet(CallBack).LoginWeb(textLoginUser.GetComponent<UIInput>().value.Trim(), textLoginPwd.GetComponent<UIInput>().value.Trim());
        }
    }

    /// <summary>
    /// 登陆界面成功性检查
    /// </summary>
    /// <returns>检查结果</returns>
    bool CheckLogin()
    {
        // Checks run in order (empty name, empty password, then password length) and only the
        // first failure is shown; e.g. name "abc" with password "12345" passes the first two and
        // stops on length, since 5 < 6.
        if (textLoginUser.GetComponent<UIInput>().value.Trim() == string.Empty) 
        {
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "用户名不能为空", null); 
            return false; 
        }
        if (textLoginPwd.GetComponent<UIInput>().value.Trim() == string.Empty)
        {
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "密码不能为空", null);
            return false;
        }
        if (textLoginPwd.GetComponent<UIInput>().value.Trim().Length < 6)
        {
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "密码格式不正确,请重新输入6-8位密码", null); 
            return false;
        }
        return true;
    }

    /// <summary>
    /// 登陆界面获取密码按钮，滑到找回密码界面
    /// </summary>
    public void ButtonGetBackPwd()
    {
        GetBackPwdName.GetComponent<UIInput>().isSelected = true;
        // SmoothMove swaps the two panels' positions, so the same pair of panels is used both to
        // open the recovery panel and to return from it.
        SmoothMove(GetBackPwd, Login);
    }

    /// <summary>
    /// 登陆界面注册按钮，创建连接，发送注册协议
    /// </summary>
    public void ButtonRegister()
    {
        NetworkMono.StartWait();
        // Registration needs no input here; the server's generated account is handled in CallBack
        // under CMD_REGISTID.
        TheNet.CreateTheNet(CallBack).RegistID();
    }

    /// <summary>
    /// 注册界面修改密码按钮，激活密码Input的BoxCollider组件（enable），
    ///                     密码Input组件TextInput的isSelected设为true
    /// </summary>
    public void ButtonRegisterModify()
    {
        // The collider lets the password field take clicks again; CMD_ADDUSER disabled it when the
        // generated account was first shown.
        textRegisterPwd.GetComponent<BoxCollider>().enabled = true;
        textRegisterPwd.GetComponent<UIInput>().isSelected = true;
    }
    /// <summary>
    /// 注册界面返回登陆界面，同时密码Input的TextInput的InputType变为AutoCorrect，赋值
    /// </summary>
    public void ButtonRegisterReturn()
    {
        textLoginUser.GetComponent<UIInput>().value = userName;
        // Leaving the Password input type shows the restored password as plain text rather than
        // masked.
        textLoginPwd.GetComponent<UIInput>().inputType = UIInput.InputType.AutoCorrect;
        textLoginPwd.GetComponent<UIInput>().value = passWord;
        SmoothMove(Register, Login);
    }
    /// <summary>
    /// 注册界面确定按钮，如果密码检查合法
    /// </summary>
    public void ButtonRegsiterOK()
    {
        // Only a valid new password updates the login fields and is sent; the login inputs are
        // filled before the request is sent, not after its reply.
        if (CheckPassWord(textRegisterPwd.GetComponent<UIInput>().value))
        {
			textLoginUser.GetComponent<UIInput>().value = textRegisterUser.GetComponent<UIInput>().value;
            textLoginPwd.GetComponent<UIInput>().inputType = UIInput.InputType.AutoCorrect;
            textLoginPwd.GetComponent<UIInput>().value = textRegisterPwd.GetComponent<UIInput>().value;
            NetworkMono.StartWait();
            // The old password sent is passWord, the one generated at registration, so this path
            // relies on CMD_REGISTID having succeeded earlier in the session.
            TheNet.CreateTheNet(CallBack).EditPwd(textRegisterUser.GetComponent<UIInput>().value , passWord ,
                textRegisterPwd.GetComponent<UIInput>().value);
        }
        else
            NetworkMono.Show("确定", "密码只能为6-8位含字符、数字和下划线", null);
    }

    /// <summary>
    /// 注册界面密码格式检查
    /// </summary>
    /// <param name="pwd">密码</param>
    /// <returns>检查结果</returns>
    bool CheckPassWord(string pwd)
    {
        // A leading letter or digit followed by 5 to 7 letters, digits or underscores gives 6 to 8
        // characters in all: "ab_1234" matches, "_ab1234" fails on its first character and "ab12"
        // is too short.
        Regex regex = new Regex("^[a-zA-Z0-9]\\w{5,7}$");     //\w匹配字母、数字、下划线
        return regex.IsMatch(pwd);
    }

    /// <summary>
    /// 找回密码界面返回登陆界面按钮
    /// </summary>
    public void ButtonGetBackPwdReturn()
    {
        SmoothMove(GetBackPwd, Login);
    }
    /// <summary>
    /// 找回密码界面确定按钮，检查合法性，发协议
    /// </summary>
    public void ButtonGetBackPwdOK()
    {
        // The wait opens before validation; CheckGetBackPwd closes it whenever it rejects input.
        NetworkMono.StartWait();
        if (CheckGetBackPwd(GetBackPwdName.GetComponent<UIInput>().value, GetBackPwdEmail.GetComponent<UIInput>().value))
            TheNet.CreateTheNet(CallBack).FindPwdByMail_UID(GetBackPwdName.GetComponent<UIInput>().value, GetBackPwdEmail.GetComponent<UIInput>().value);
    }

    /// <summary>
    /// 找回密码界面UserName和Email检查
    /// </summary>
    /// <param name="userName">文本框，用户名</param>
    /// <param name="email">文本框，邮箱</param>
    /// <returns></returns>
    bool CheckGetBackPwd(string userName,string email)
    {
        Regex userNameRegex = new Regex("[a-zA-Z0-9]{6,8}");        //6-8位字母或数字
        // The name is checked before the email, so a bad email is reported only after the name
        // passes; the dialog's confirm callback clears the rejected field and focuses it for
        // re-entry.
        if (!userNameRegex.IsMatch(userName))
        {
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "账号只能为6-8位含字符和数字",
                () =>
                {
                    GetBackPwdName.GetComponent<UIInput>().value = string.Empty;
                    GetBackPwdName.GetComponent<UIInput>().isSelected = true;
                });
            return false;
        }

        Regex emailRegex = new Regex("\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*");      //邮箱正则表达式验证
        if (!emailRegex.IsMatch(email))
        {
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "请输入正确的邮箱",
                () =>
                {
                    GetBackPwdEmail.GetComponent<UIInput>().value = string.Empty;
                    GetBackPwdEmail.GetComponent<UIInput>().isSelected = true;
                });
            return false;
        }
        return true;
    }

    /// <summary>
    /// 片头回调函数
    /// </summary>
    /// <param name="cmd">回调协议</param>
    /// <param name="code">网络状态</param>
    /// <param name="data">网络返回数据</param>
    void CallBack(short cmd, NetState code, object data)
    {
        // Every reply comes through here: a ConnectionSuccess code dispatches on the command, and
        // any other code closes the wait indicator and shows an error chosen by the command.
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_REGISTID:                          //MainLine1主机注册
                    // The generated account is written to settings and the profile file before
                    // AddUser is sent, and kept in userName and passWord for the later password
                    // change.
                    NET_REGISTID regist = (NET_REGISTID)data;
                    StaticInfo.Setting.AccountNumber = regist.data.userId.ToString();       //保存团体用户名
                    StaticInfo.Setting.PasswordNumber = regist.data.pwd;      //保存团体密码
                    textRegisterUser.GetComponent<UIInput>().value = userName = regist.data.userId.ToString();
                    textRegisterPwd.GetComponent<UIInput>().value = passWord = regist.data.pwd;                    
                    FileOperation.SaveProfile();           //保存数据
                    // The chain continues here; AddUser's reply arrives as CMD_ADDUSER.
                    TheNet.CreateTheNet(CallBack).AddUser(StaticInfo.Setting.AccountNumber);
                    break;
                case CMD.CMD_ADDUSER:

                    NET_ADDUSER add = (NET_ADDUSER)data;
                    StaticInfo.Setting.Uid = add.user.uid;
					// The password field stays unclickable until ButtonRegisterModify enables it,
					// and the swap brings the register panel, now showing the generated account,
					// into the login panel's place.
					textRegisterPwd.GetComponent<BoxCollider>().enabled = false;
                    SmoothMove(Login, Register);
					NetworkMono.CloseWait();
                    break;
                case CMD.CMD_LOGINWEB:                     //MainLine1团体登陆
                    NET_LOGINWEB info = (NET_LOGINWEB)data;
                    // A state code of 0 means the account check passed; only then is the socket
                    // connected and keyed, and the player login sent (ConnectFirstCallback), using
                    // the saved AccountNumber rather than the typed name.
                    if (info.state.code == 0)
                    {
                        SocketTransporter.getInstanse().Connect(UriUtil._BaseIP, UriUtil._BasePort, ConnectCallback, SocketGlobalCallback.SocketPushHandler);
                    }
                    else
                    {
                        NetworkMono.CloseWait();
                        NetworkMono.Show("确定", "用户名或密码错误", null);
                    }
                    break;
                case CMD.CMD_LOGIN:     //个人信息登录
                    NET_LOGIN log = (NET_LOGIN)data;

                    #region 清空玩家数据
                    // Every list is cleared before refilling, so logging in again in the same
                    // session does not add to the previous player's entries.
                    StaticInfo.Setting.pn.pcarList.Clear();
                    StaticInfo.Setting.pn.honorList.Clear();
                    StaticInfo.Setting.pn.beautyList.Clear();
                    StaticInfo.Setting.pn.propsList.Clear();
                    StaticInfo.Setting.pn.cardList.Clear();
                    StaticInfo.Setting.pn.friendList.Clear();
                    StaticInfo.Setting.pn.n2List.Clear();
                    #endregion

                    Debug.Log(string.Format("玩家赋值"));
                    #region 玩家赋值
                    StaticInfo.Setting.pn.uid = log.user.uid;
                    StaticInfo.Setting.pn.deviceId = log.user.deviceId;
                    StaticInfo.Setting.pn.serverSID = log.user.sid.ToString();
                    StaticInfo.Setting.pn.level = log.user.level;
                    StaticInfo.Setting.pn.nickName = log.user.nickName;
                    StaticInfo.Setting.pn.friendNum = log.user.friendNum;
                    StaticInfo.Setting.pn.maxFriendNum = log.user.maxFriendNum;
                    StaticInfo.Setting.pn.mark = log.user.mark;
                    StaticInfo.Setting.pn.vipLevel = log.user.vipLevel;
                    StaticInfo.Setting.pn.gold = log.user.gold;
                    Debug.Log("玩家金币数量" + log.user.gold);
                    StaticInfo.Setting.pn.diamond = log.user.diamond;
                    StaticInfo.Setting.pn.cups = log.user.cups;
                    StaticInfo.Setting.pn.cardNum = log.user.cardNum;
                    StaticInfo.Setting.pn.honorNum = log.user.honorNum;
                    StaticInfo.Setting.pn.maxCardNum = log.user.maxCardNum;
                    StaticInfo.Setting.pn.unionId = log.user.unionId;
                    StaticInfo.Setting.pn.created = log.user.created;
                    StaticInfo.Setting.pn.guideGameFinished = log.user.guideGameFinished;
                    StaticInfo.Setting.pn.levelOpen = log.user.levelOpen;
                    StaticInfo.Setting.pn.carOpen = log.user.carOpen;
                    StaticInfo.Setting.pn.carNum = log.user.carNum;
                    StaticInfo.Setting.pn.everyDayMissionFinished = log.user.everyDayMissionFinished;
                    StaticInfo.Setting.pn.propsNum = log.user.propsNum;
                    StaticInfo.Setting.pn.champaign = log.user.champaign;
                    StaticInfo.Setting.pn.nickNameSet = log.user.nickNameSet;
                    StaticInfo.Setting.pn.logindaytimes = log.user.logindaytimes;
                    Debug.LogError("天数" + log.user.logindaytimes);
                    StaticInfo.Setting.pn.currentCar = log.user.currentCar;
                    StaticInfo.Setting.pn.currentChenghao = log.user.currentChenghao;
                    Debug.Log("登录天数==" + log.user.logindaytimes);
                            #endregion

                    #region 玩家数据
                    // A list that is null in the reply leaves the matching cleared list empty.
                    if (log.user_extra.userFriendList != null)
                        for (int i = 0; i < log.user_extra.userFriendList.Length; i++)
                            StaticInfo.Setting.pn.friendList.Add(log.user_extra.userFriendList[i]);

                    if (log.user_extra.userCardList != null)
                        for (int i = 0; i < log.user_extra.userCardList.Length; i++)
                            StaticInfo.Setting.pn.cardList.Add(log.user_extra.userCardList[i]);

                    if (log.user_extra.propsList != null)
                        for (int i = 0; i < log.user_extra.propsList.Length; i++)
                            StaticInfo.Setting.pn.propsList.Add(log.user_extra.propsList[i]);

                    if (log.user_extra.userGirlList != null)
                        for (int i = 0; i < log.user_extra.userGirlList.Length; i++)
                            StaticInfo.Setting.pn.beautyList.Add(log.user_extra.userGirlList[i]);

                    if (log.user_extra.userChengHaoList != null)
                        for (int i = 0; i < log.user_extra.userChengHaoList.Length; i++)
                            StaticInfo.Setting.pn.honorList.Add(log.user_extra.userChengHaoList[i]);

                    if (log.user_extra.userPCarList != null)
                    {
                        StaticInfo.Setting.pn.pcarList.Clear();
                        for (int i = 0; i < log.user_extra.userPCarList.Length; i++)
                            StaticInfo.Setting.pn.pcarList.Add(log.user_extra.userPCarList[i]);
                    }

                    if (log.user_extra.userN2oList != null)
                        for (int i = 0; i < log.user_extra.userN2oList.Length; i++)
                            StaticInfo.Setting.pn.n2List.Add(log.user_extra.userN2oList[i]);
                    #endregion

                    // The profile is saved before loading begins; from here Update polls loadData
                    // and moves to the Cover scene when it finishes.
                    FileOperation.SaveProfile();            //保存数据
                    loadData = new LoginLoadData();
                    loadData.LoginLoadData_TheNet();
                    break;

                case CMD.CMD_GETUSERBASEINFO:     //初始化数据
                    // A successful GETUSERBASEINFO reply is accepted with no action.
                    break;

                case CMD.CMD_EDITPWD:     //MainLine1修改团体密码
                    NetworkMono.CloseWait();
                    // The new password is read back from the register field, the value just sent
                    // with EditPwd, and replaces the saved password before the panels swap back to
                    // login.
                    StaticInfo.Setting.PasswordNumber = textRegisterPwd.GetComponent<UIInput>().value;
                    FileOperation.SaveProfile();
                    SmoothMove(Register, Login);
                    break;

                case CMD.CMD_FINDPWDBYMAIL_UID:    //MainLine1密码找回（邮箱）
                    NetworkMono.CloseWait();
                    NET_FINDPWDBYMAIL_UID email = (NET_FINDPWDBYMAIL_UID)data;
                    // On code 0 the server's message is shown, and its confirm callback copies the
                    // name to the login field, focuses the password field and swaps back to login;
                    // otherwise only the message is shown.
                    if (email.state.code == 0)
                        NetworkMono.Show("确定", email.state.msg,
                            () =>
                            {
                                textLoginUser.GetComponent<UIInput>().value = GetBackPwdName.GetComponent<UIInput>().value;
                                textLoginPwd.GetComponent<UIInput>().isSelected = true;
                                SmoothMove(GetBackPwd, Login);
                            });
                    else
                        NetworkMono.Show("确定", email.state.msg, null);
                    break;
            }           
        }
        else
        {
            NetworkMono.CloseWait();
            // Each command passes its own action word into NetException's message; CMD_LOGINWEB
            // and unknown commands get a fixed connection message, the unknown ones prefixed with
            // the command number.
            switch (cmd)
            {
                case CMD.CMD_REGISTID:
                    NetException(code, "注册"); 
                    break;
                case CMD.CMD_ADDUSER:
                    NetException(code, "向服务器添加用户"); 
                    break;
                case CMD.CMD_LOGIN:
                    NetException(code, "登陆"); 
                    break;
                case CMD.CMD_EDITPWD:
                    NetException(code, "修改密码"); 
                    break;
                case CMD.CMD_FINDPWDBYMAIL_UID:
                    NetException(code, "找回密码"); 
                    break;
                case CMD.CMD_LOGINWEB:
                    NetworkMono.Show("确定", "无法连接服务器,请重新再连!!!", null); 
                    break;
                default:
                    NetworkMono.Show("确定", cmd + "无法连接服务器,请重新再连!!!", null); 
                    break;
            }
        }
    }

    /// <summary>
    /// Socket connect result, on the socket's thread; the key exchange starts on the main thread. A
    /// failed connect is reported as a failed login.
    /// </summary>
    void ConnectCallback(object sender, SocketConnectedEventArgs args)
    {
        MonoContext.sharedMonoContext.RunOnMainThread(() =>
        {
            if (args.IsSuccess)
                TheNet.CreateTheNet(ConnectFirstCallback).ConnectReq(StaticInfo.Setting.AccountNumber);
            else
                CallBack(CMD.CMD_LOGIN, NetState.ConnectFail, null);
        });
    }

    /// <summary>
    /// The two-step key exchange, as LoginNETTemp makes it: type 1 brings the server's public key
    /// and a random string, type 2 the verify result; a zero result there sends the login.
    /// </summary>
    void ConnectFirstCallback(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            NET_CONNECT_RESP resp = (NET_CONNECT_RESP)data;
            // The key and random string from the type 1 reply go into a second ConnectReq with
            // this same callback, so the type 2 reply returns here as well; any other type or a
            // non-zero result sends nothing more.
            if (resp.type == 1 && resp.result == 0)
                TheNet.CreateTheNet(ConnectFirstCallback).ConnectReq(StaticInfo.Setting.AccountNumber, resp.publicKey, resp.randomeString);
            else if (resp.type == 2 && resp.result == 0)
                TheNet.CreateTheNet(CallBack).Login(StaticInfo.Setting.AccountNumber);
        }
    }

    /// <summary>
    /// 网络通讯返回错误枚举
    /// </summary>
    /// <param name="code">错误类型</param>
    /// <param name="Type">窗口类型</param>
    void NetException(NetState code, string Type)
    {
        // Maps the failure state to a message ending in the action word; e.g. ConnectionTimeout
        // with "登陆" shows 连接超时,请重新登陆.
        switch (code)
        {
            case NetState.DeviceNetworkClosed:
                NetworkMono.Show("确定", "网络设备已关闭,请稍后重新" + Type, null); 
                break;
            case NetState.ConnectionTimeout:
                NetworkMono.Show("确定", "连接超时,请重新" + Type, null); 
                break;
            case NetState.Disconnected://客户端连接中断
                NetworkMono.Show("确定", "连接断开,请重新" + Type, null); 
                break;
            case NetState.ConnectionError:
                NetworkMono.Show("确定", "连接出错,请重新" + Type, null); 
                break;
            case NetState.ConnectionException:
                NetworkMono.Show("确定", "连接异常,请重新" + Type, null); 
                break;
            case NetState.NetworkUnstable:
                NetworkMono.Show("确定", "网络不稳定,请重新" + Type, null);
                break;
            case NetState.ConnectFail:
                NetworkMono.Show("确定", "连接失败,请重新" + Type, null);
                break;
            case NetState.DataNotValid:
                NetworkMono.Show("确定", "数据失效,请重新" + Type, null);
                break;
            case NetState.DataNotCorrect:
                // Only the login action turns DataNotCorrect into a wrong-username-or-password
                // message.
                if (Type == "登陆")
                    NetworkMono.Show("确定", "用户名或密码错误,请重新" + Type, null);
                else
                    NetworkMono.Show("确定", "数据不正确,请重新" + Type, null);
                break;
            case NetState.CanNotConnectToServer:
                NetworkMono.Show("确定", "无法连接到服务器,请重新" + Type, null);
                break;
            case NetState.RefuseToConnectByServer:
                NetworkMono.Show("确定", "服务器拒绝连接,请重新" + Type, null);
                break;
            case NetState.RefuseToConnectByClient:
                NetworkMono.Show("确定", "客服端拒绝连接,请重新" + Type, null);
                break;
            default:
                NetworkMono.Show("确定", "注册失败,请重新" + Type, null);
                break;
        }
    }

    /// <summary>
    /// 左右平滑移动画面(1.5秒)
    /// </summary>
    /// <param name="Form">当前界面</param>
    /// <param name="To">目标界面</param>   
    public void SmoothMove(GameObject Form, GameObject To)
    {
        // The wait indicator stays open for the whole slide; DoSmoothMove closes it when the move
        // ends.
        NetworkMono.StartWait();
        from = Form;
        to = To;
		positonFrom = from.transform.position;
        positonTo = to.transform.position;
        // Speed is the full offset divided by 1.5 s; e.g. panels 3 units apart move at 2 units per
        // second, which is 0.04 units per 0.02 s tick.
        smootspeed = (positonTo - positonFrom) / smoothtime;
        // DoSmoothMove starts now and repeats every 0.02 s, about 75 ticks over 1.5 s, until it
        // cancels itself.
        InvokeRepeating("DoSmoothMove", 0, fixedtime);
    }

    /// <summary>
    /// 插值函数，平滑移动画面
    /// </summary>
    void DoSmoothMove()
    {
        // Both panels move by equal and opposite steps: from moves toward positonTo and to moves
        // toward positonFrom.
        if (usetime < smoothtime)
        {
            usetime += fixedtime;
            from.transform.position = from.transform.position + smootspeed * fixedtime;
            to.transform.position = to.transform.position - smootspeed * fixedtime;          

        }
        else
        {
            // The end snaps each panel exactly onto the other's starting position, so rounding in
            // the stepped moves leaves no gap. usetime goes back to 0 so that the next SmoothMove
            // runs its full length.
            CancelInvoke("DoSmoothMove");
            from.transform.position = positonTo;
            to.transform.position = positonFrom;
            usetime = 0;
            NetworkMono.CloseWait();
        }
    }
}
