/*
 * Runs the settings panel for music, gender, avatar and nickname, plus a support-site link. Each
 * profile change is sent to the server through CSocketNetwork and is only committed when Process
 * receives a reply with result 0. On commit, StaticInfo.Setting.pn is updated, saved with
 * FileOperation.SaveProfile and pushed to the top bar. Pending choices wait in tempSex and
 * tempPhotoIndex between request and reply. Start must run first: it registers the processor,
 * binds the buttons and fills the panel through Init.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
#pragma warning disable 0618

public class SettingManager : MonoBehaviour,INetworkProcessor
{
	private const int STATE_OPEN = 0;
	private const int STATE_CLOSE = 1;
	private const int defaultGrilPhoto = 3;
	private const int defaultBoyPhoto = 1;
	
	//音乐 性别 按钮
	public SettingCommonBtn[] btnMusice,btnSex;
	GameObject currentMusic,currentSex;
	//ID输入
	public CW_Input  inputObj;
	//提示框
	UIDialogBehaviour warnFrame;

	//保存 修改  关闭 按钮
	public GameObject btnSave,btnAlter,btnClose;
	public ReturnMainFrame returnmain;
	//显示的头像 ID 性别
	public UISprite sprPhoto;
	public UILabel lblNumber;

	GameObject tempSex;           //缓存传过来的选中的性别

	/// <summary>
	/// 头像索引
	/// </summary>
	public int tempPhotoIndex;

	#region 弹出面板
	UIDialogBehaviour getWarnFrame
	{
		get
		{
			// Creates the warning dialog on first access and reuses it afterward. It goes on the
			// Guide layer while a PlayerGuide object exists, otherwise on option, and its panel
			// depth is raised by 30.
			if(warnFrame == null)
			{
				warnFrame = UIDialogFactory.CreateDialog(0,this.gameObject);
				if(GameObject.Find("PlayerGuide") != null)
				{
					warnFrame.SetLayer("Guide");
				}
				else
				{
					warnFrame.SetLayer("option");
				}
				warnFrame.gameObject.GetComponent<UIPanel>().depth += 30;
			}
			return warnFrame;
		}
	}
	#endregion
	
	#region 协议监听
	/// <summary>
	/// Always reports enabled; assignments are ignored.
	/// </summary>
	public bool Enabled { 
		get{return true;}
		set{}
	}
	
	public bool Process(CSocketMsg msg)
	{
		short cmd = msg.Header.Cmd;
		// Routes the three profile replies to their callbacks and returns false for any other
		// command.
		switch(cmd) 
		{ 
		case CMD.CMD_CHANGE_SEXAVATAR: 
			HResult re1 = msg.ToObject<HResult>();
			EditSexCallback(re1);
			return true;
		case CMD.CMD_SETNAME: 
			NET_SETNAME re2 = msg.ToObject<NET_SETNAME>();
			SaveNameCallback(re2);
			return true;
		case CMD.CMD_CHANGE_AVATAR: 
			NET_CHANGE_AVATAR re3 = msg.ToObject<NET_CHANGE_AVATAR>();
			EditPhotoCallBack(re3);
			return true;
		}  
		
		return false;
	}
	#endregion

	void OnDestroy() 
	{
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}

	void Start ()
	{
		// Registering here lets Process receive replies; OnDestroy unregisters it.
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

		UIEventListener.Get(transform.Find("Hide").gameObject).onClick  += CloseSetting;

		//绑定音乐 性别 按钮点击 回调
		foreach(SettingCommonBtn item in btnMusice)
		{
			item.SetCallBack(MusicCallBack);
			// moveCallback is set to MoveEditSex, which switches the music setting to the other
			// button.
			item.moveCallback = MoveEditSex;
		}

		foreach(SettingCommonBtn item in btnSex)
		{
			item.SetCallBack(SexCallBack);
		}

		//绑定头像点击
		UIEventListener.Get(sprPhoto.gameObject).onClick = ShowPhotoFrame;


		//绑定检测CW_Input的回车事件
		inputObj.callBack = SaveAlter;

		Init();
	}

	/// <summary>
	/// 显示退出游戏面板
	/// </summary>
	public void ShowReturnMainFrame(){
		StaticInfo.UIMusicSource.PlayEffect(49);
		returnmain.gameObject.SetActive(true);
		returnmain.Init();
	}
	
	
	public void CloseSetting(GameObject go)
	{
		StaticInfo.UIMusicSource.PlayEffect(50);

		//关闭窗口
		WindownControl wc=GameObject.Find("TopMessage/Script/WindowndelegaControl").GetComponent<WindownControl>();
		wc.closeWindown("option",TopMessageControl.camera);
	}
	
	//初始化信息
	public void Init()
	{
		//头像初始化
		sprPhoto.spriteName = UITool.GetAvatarString(StaticInfo.Setting.pn.avatar);
		//昵称初始化
		inputObj.value = StaticInfo.Setting.pn.nickName;

		if(GameObject.Find("PlayerGuide") != null)
		{
			this.inputObj.gameObject.layer = 30;
		}

		SetBtnStyle(btnMusice,ref currentMusic,GameSet.IsOpenMusic());
		// Gender is converted to a bool, so 0 selects btnSex[0] and any other value selects
		// btnSex[1].
		SetBtnStyle(btnSex,ref currentSex,Convert.ToBoolean(StaticInfo.Setting.pn.gender));

		lblNumber.text = StaticInfo.Setting.pn.currentChenghao;
		lblNumber.text = "我的ID：" + StaticInfo.Setting.pn.uid;
	}

	/// <summary>
	/// 拖动编辑性别
	/// </summary>
	/// <param name="go">Go.</param>
	public void MoveEditSex(SettingCommonBtn go){
		// Calls MusicCallBack with the other music button, so a move on either one flips the music
		// setting.
		if (this.btnMusice [0] == go)
						MusicCallBack (this.btnMusice [1].gameObject);
				else
						MusicCallBack (this.btnMusice [0].gameObject);
	}

	//性别按钮选择
	public void SexCallBack(GameObject obj)
	{
		StaticInfo.UIMusicSource.PlayEffect(49);

		// Tapping the gender that is already selected does nothing. Otherwise the choice waits in
		// tempSex, and the request also carries the default avatar for the new gender.
		if(currentSex != obj)
		{
			tempSex = obj;
			Debug.LogError("性别:" + NetWorkTool.GetSexInt(obj.name) + "   头像 " + DialogueStatic.GetDefaultAvatar(NetWorkTool.GetSexInt(obj.name)));
			//该id修改性别

			ChangePhotoGender(StaticInfo.Setting.pn.uid,NetWorkTool.GetSexInt(obj.name),
			                  DialogueStatic.GetDefaultAvatar(NetWorkTool.GetSexInt(obj.name)));

		}
	}

	//修改性别回调
	public void EditSexCallback(object data)
	{
		HResult re = (HResult)(data);
		
		if(re.result == 0)
		{
			// The pending gender is only committed here. The avatar then switches locally to that
			// gender's default, without another request.
			currentSex = tempSex;
			StaticInfo.Setting.pn.gender = NetWorkTool.GetSexInt(currentSex.name);
			FileOperation.SaveProfile();
			SetBtnStyle(btnSex,ref currentSex,Convert.ToBoolean(StaticInfo.Setting.pn.gender));
			
			NetWorkTool.AddCommonTip(this.gameObject,"性别修改成功！");
			EditPhotoWin(DialogueStatic.GetDefaultAvatar(StaticInfo.Setting.pn.gender));
		}
		else
		{
			NetWorkTool.AddCommonTip(this.gameObject,"性别设置失败！");
		}
	}

	//音乐、音效选择
	void MusicCallBack(GameObject obj)
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Selecting the active button is ignored. Otherwise both music and sound are toggled, and
		// the buttons are restyled from the resulting music state.
		if(currentMusic != obj)
		{
			GameSet.SetMusic();
			GameSet.SetSound();
			SetBtnStyle(btnMusice,ref currentMusic,GameSet.IsOpenMusic());
			NetWorkTool.AddCommonTip(this.gameObject,"音乐设置：" + (GameSet.IsOpenMusic() ? "开":"关"));
		}
	}

	//设置按钮样式
	void SetBtnStyle(SettingCommonBtn[] btns,ref GameObject curObj,bool isOpen)
	{
		// Index 1 is the on button and index 0 the off button. When isOpen is true, btns[1] is
		// marked and stored in curObj; when false, btns[0] is. Both arrays need at least two
		// entries.
		btns[1].SetState = isOpen;
		btns[0].SetState = !isOpen;
		curObj = isOpen ? btns[1].gameObject : btns[0].gameObject;
	}

	//English: SetTip       Chinese: 显示提示框
	void SetTip(string text)
	{
		BalloonTipContainer btc = new BalloonTipContainer(this.gameObject);
		btc.AddBalloon(text);
		btc.Open();
	}

	//English: SaveAlter    Chinese: 保存昵称修改
	public void SaveAlter()
	{
		// If the trimmed name is unchanged, nothing is sent: the guide is checked and the input
		// leaves edit mode.
		if(inputObj.value.Trim() == StaticInfo.Setting.pn.nickName)
		{
			if(GameObject.Find("PlayerGuide") != null)
			{
				GameObject.Find("PlayerGuide/Script").GetComponent<PlayerGuideManage_mainTask>().CheckGuide();
			}
			SetNameFailureCallBack();
			return;
		}
		// CheckName must pass before the trimmed name is sent.
		if( PlayerGuideSettingPhoto.CheckName(inputObj.value.Trim(), this.gameObject, 9) )
		{
			SetName(StaticInfo.Setting.pn.uid,inputObj.value.Trim());
		}
	}

	//修改昵称回调
	public void  SaveNameCallback(object data)
	{
		NET_SETNAME re = (NET_SETNAME)(data);
		if (re.result == 0) 
		{
			// The committed name is taken from the input field at the moment the reply arrives.
			StaticInfo.Setting.pn.nickName = inputObj.value.Trim();
			FileOperation.SaveProfile();
			
			TopMessageControl userinfo=GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
			userinfo.userNameSetting(StaticInfo.Setting.pn.nickName);

			NetWorkTool.AddCommonTip(this.gameObject,"名字修改成功");

			if(GameObject.Find("PlayerGuide") != null)
			{
				GameObject.Find("PlayerGuide/Script").GetComponent<PlayerGuideManage_mainTask>().CheckGuide();
			}
		}
		else 
		{
			// Result 169 shows a name-taken tip and returns early, skipping the reset below so the
			// typed name stays in the input. Other errors go to CommonConfirm.
			if(re.result == 169)
			{
				NetWorkTool.AddCommonTip(this.gameObject,"名称已存在！",9);
				return;
			}
			else
			{
				CommonConfirm.ShowWindow(re.result, this.gameObject);
			}
		}

		// Reached both on success and on errors other than 169; it shows the stored nickname,
		// which after success is the new one.
		SetNameFailureCallBack();
	}

	//保存和修改状态修改回调
	void SetNameFailureCallBack()
	{
		// Leaves edit mode: the input stops taking taps and focus, is reset to the stored
		// nickname, and Save is swapped for Alter.
		this.inputObj.collider.enabled = false;
		this.inputObj.GetFocus(false);
		inputObj.value = StaticInfo.Setting.pn.nickName;
		btnSave.SetActive(false);
		btnAlter.SetActive(true);
	}

	public void EditPhoto(int strPhoto){
		// Keeps the chosen index in tempPhotoIndex so the reply handler can apply it;
		// EditSexEditPhoto does the same.
		tempPhotoIndex = strPhoto;
		ChangeAvatar(StaticInfo.Setting.pn.uid,strPhoto);
	}

	public void EditSexEditPhoto(int strPhoto){
		tempPhotoIndex = strPhoto;
		ChangeAvatar(StaticInfo.Setting.pn.uid,strPhoto);
	}
	//修改头像后回调
	public void EditSexPhotoCallBack(object data)
	{
		NET_CHANGE_AVATAR re = (NET_CHANGE_AVATAR)(data);
		// On success, applies the index stored by EditPhoto. EditPhotoCallBack also calls this
		// method after checking result itself.
		if(re.result == 0)
		{
			EditPhotoWin(tempPhotoIndex);
		}
		else
		{
			CommonConfirm.ShowWindow(re.result, this.gameObject);
		}
	}

	public void OpenURL()
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Asks the server for a support-site token tied to the player's account. The request is
		// started through MonoContext, and the response is handled asynchronously in
		// onValidateAccessTokenDone.
		String url = "http://203.0.113.10:4010/forumtoken?account=" + StaticInfo.Setting.AccountNumber;
		
		MonoContext.sharedMonoContext.RunAsync(delegate(){
			WebRequest webRequest = WebRequest.Create(url);
			webRequest.Method = "GET";

			webRequest.BeginGetResponse (new System.AsyncCallback (onValidateAccessTokenDone), webRequest);
			
		});
	}

	private void onValidateAccessTokenDone(IAsyncResult result){
		WebRequest webRequest = result.AsyncState as WebRequest;
		HttpWebResponse webResponse = null;
		
		try {
			// A failed request shows the exception message and leaves webResponse null, which ends
			// the handler.
			webResponse = webRequest.EndGetResponse(result) as HttpWebResponse;
		} catch (Exception e) {
			NetworkMono.Show("确定", "GetResponseException信息"+e.Message , null);
			Debug.Log ("GetResponse: " + e.Message);
		}

		if (webResponse == null) {
			return;
		}

		// Responses with any status other than OK are ignored.
		if (webResponse.StatusCode == HttpStatusCode.OK) {
						string info = string.Empty;
						using (StreamReader stream = new StreamReader(webResponse.GetResponseStream())) {
				
								info = stream.ReadToEnd ();
								// 0:OK
								//1:product no is error.
								//2:login type error
								//3:uid error.
								//4:game check error.
								//5:other error.
								string[] dataSplit = info.Split (':');
								// The body is expected as code:token. The code picks the action,
								// and only code 0 uses the token, opening the support page with
								// it; unlisted codes do nothing.
								string code = dataSplit [0];
								string token = dataSplit [1];
				
								switch (code) {
				
								case "0":
										Debug.Log("http://support.example/cgi-bin/csa/guide_csa.py?act=do_login_with_token&token=***=/sprite.html?fbzc");
										Application.OpenURL("http://support.example/cgi-bin/csa/guide_csa.py?act=do_login_with_token&token=" + token + "&refer=/submit_question.html");
										break;
								case "1":
										NetworkMono.Show("确定", "产品代号错误" , null);
										break;
								case "2":
										NetworkMono.Show("确定", "标识类型错误", null);
										break;
								case "3":
										NetworkMono.Show("确定", "UID错误", null);
										break;
								case "4":
										NetworkMono.Show("确定", "游戏服务器验证错误", null);
										break;
								case "5":
										NetworkMono.Show("确定", "其它错误" + info, null);
										break;
								default:
										break;
				}
			
		}
		}
	}

	public void EditPhotoWin(int index){
		
		// Applies an avatar locally: it stores and saves the index, then updates the top bar icon
		// and this panel's sprite. It serves both chosen avatars and gender defaults.
		StaticInfo.Setting.pn.avatar = index;
		FileOperation.SaveProfile();
		
		TopMessageControl userinfo=GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
		userinfo.userIconSetting(UITool.GetAvatarString(index));
		sprPhoto.spriteName = UITool.GetAvatarString(index);
	}

	//修改头像回调
	public void EditPhotoCallBack(object data)
	{
		NET_CHANGE_AVATAR re = (NET_CHANGE_AVATAR)(data);
		if(re.result == 0 ){
				// Delegates to EditSexPhotoCallBack, which applies tempPhotoIndex before the
				// success tip is shown.
				EditSexPhotoCallBack(data);
			NetWorkTool.AddCommonTip(this.gameObject,"头像修改成功");
		}
		else
			CommonConfirm.ShowWindow(re.result, this.gameObject);
	}

	//显示头像编辑
	public void ShowPhotoFrame(GameObject go)
	{
		// The loaded photo picker calls EditPhoto with the chosen index, which starts the avatar
		// request.
		NetWorkTool.LoadPrefab<PhotoManager>("ShowFrame", this.gameObject, (pm,array)=>{
			StaticInfo.UIMusicSource.PlayEffect(49);
			pm.callback = EditPhoto;
		});

	}

	//显示昵称输入区
	public void ShowKeyboard()
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		// Enters edit mode, the reverse of SetNameFailureCallBack.
		btnAlter.SetActive(false);
		btnSave.SetActive(true);
		inputObj.GetFocus(true);
		this.inputObj.collider.enabled = true;
	}

	#region 行为函数
	//修改性别
	public bool ChangePhotoGender(string uid, int gender,int avatar)
	{
		// Builds and sends the request and always returns true; the result arrives later through
		// Process.
		NET_CHANGE_AVATARSEX req  = new NET_CHANGE_AVATARSEX();
		req.uid = uid;
		req.gender = gender;
		req.avatar = avatar;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHANGE_SEXAVATAR, req);
		
		return true;
	}
	//改名
	public bool SetName(string uid,string newNickName)
	{
		// Always returns true; success or failure arrives as a CMD_SETNAME reply.
		NET_SETNAME req  = new NET_SETNAME();
		req.uid = uid;
		req.newNickName = newNickName;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_SETNAME, req);
		return true;
	}

	//改头像
	public bool ChangeAvatar(string uid,int avatar)
	{
		// Always returns true; the reply arrives as CMD_CHANGE_AVATAR and is handled by
		// EditPhotoCallBack.
		NET_CHANGE_AVATAR req  = new NET_CHANGE_AVATAR();
		req.uid = uid;
		req.avatar = avatar;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHANGE_AVATAR, req);
		return true;
	}
	#endregion

}
