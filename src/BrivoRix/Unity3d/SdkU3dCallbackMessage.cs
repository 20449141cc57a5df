/*
 * Receives JSON callback messages from the native SDK and routes each one, by its callbackType, to
 * a handler that mostly just logs. On a successful login it builds a login URL from escaped SDK
 * properties and sends it as a GET request through MonoContext.RunAsync. It then parses the JSON
 * reply into StaticInfo and switches back to the main thread to record a device log, close the
 * wait indicator and hand the account to ZenvalorMSNet. The static isLoginout flag is cleared by
 * that success path, and order-check callbacks are forwarded to the game server through NetQueue.
 */
using LitJson;
using BrivoRix.Unity3d;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;

namespace BrivoRix.Unity3d {
	/// <summary>
	/// Two members are invoked by their string names, sendMessageLog through StartCoroutine and
	/// setMessage through SendMessageUpwards, so renaming either breaks those calls without a
	/// compile error.
	/// </summary>
	public class SdkU3dCallbackMessage : MonoBehaviour {

		public LoginUnisdk loginUnisdk;
		private static Dictionary<String, int> afs;
		/// <summary>
		/// When true at a successful validation, the main-thread continuation resets it to false
		/// and returns before ServerManage, so server selection is skipped exactly once.
		/// </summary>
		public static bool isLoginout = false;

		/// <summary>
		/// Expects a JSON object with a string callbackType, an int code and a data node. The casts
		/// below assume data is a string for most types, a bool for OnIsDarenUpdated and a JSON
		/// object for OnOrderCheck.
		/// </summary>
		public void OnSdkMsgCallback(String jsonstr) {

			log (string.Format ("CallbackMessage - OnGameSdkCallback message: jsonstr={0}", jsonstr));
			JsonData jsonNode = JsonMapper.ToObject (jsonstr);
			string callbackType = (string)jsonNode ["callbackType"];
			int code = (int)jsonNode ["code"];
			JsonData jsonData = jsonNode ["data"];
			Debug.Log ("callbackType" + callbackType);
			// Matching is exact and case-sensitive, so the logout key must arrive as
			// "onLogoutDone". The query types are accepted but do nothing, and unknown types fall
			// through silently.
			switch (callbackType) {
			case "OnFinishInit":
				OnFinishInit (code, (String)jsonData);
				break;
			case "OnLoginDone":
				OnLoginDone (code, (String)jsonData);
				break;
			case "onLogoutDone":
				OnLogoutDone (code, (String)jsonData);
				break;
			case "OnLeaveSdk":
				OnLeaveSdk (code, (String)jsonData);
				break;
			case "OnOrderCheck":
				OnOrderCheck (code, jsonData);
				break;
			case "OnContinue":
				OnContinue (code, (String)jsonData);
				break;
			case "OnExitView":
				OnExitView (code, (String)jsonData);
				break;
			case "OnQueryFriendList":
				break;
			case "OnQueryAvailablesInvitees":
				break;
			case "OnQueryMyAccount":
				break;
			case "OnApplyFriend":
				break;
			case "OnIsDarenUpdated":
				OnIsDarenUpdated (code, (bool)jsonData);
				break;
			case "OnQueryRank":
				break;
			default:
				break;
			}
		}

		private void OnFinishInit(int code, string msg) {
			log (string.Format ("CallbackMessage - OnFinishInit: code={0}, msg={1}", code, msg));
		}

		//1.帐号登录成功后回调
		private void OnLoginDone(int code, string msg) {
			Debug.Log ("login is done");

			log ("unisdk的登录信息");

			NetworkMono.StartWait ();

			log (string.Format ("CallbackMessage - OnLoginDone: code={0}, msg={1}", code, msg));
			// A null UIN is logged as "0", and the session is logged only as "***" or empty, so
			// the console never holds the session value.
			log (string.Format ("uid={0}, session={1}", SdkU3d.getPropStr ("UIN") == null ? "0" : SdkU3d.getPropStr ("UIN") , string.IsNullOrEmpty (SdkU3d.getPropStr ("SESSION")) ? "" : "***"));

			// Only code 0 counts as success. Any other code shows the SDK message in a dialog and
			// closes the wait indicator opened above.
			if (code == 0) {
				var authUrl = string.Format ("http://{6}/login?username={0}&sessionid={1}&deviceid={2}&platform={3}&channel={8}&app_channel={4}&devname={5}&sdk_version={7}",
					                 WWW.EscapeURL (SdkU3d.getPropStr ("FULL_UIN"), Encoding.UTF8),
					                 WWW.EscapeURL (SdkU3d.getPropStr ("SESSION"), Encoding.UTF8),
					                 WWW.EscapeURL (SdkU3d.getPropStr ("DEVICE_ID"), Encoding.UTF8),
					                 WWW.EscapeURL (SdkU3d.getPlatform (), Encoding.UTF8),
					                 WWW.EscapeURL (SdkU3d.getAppChannel (), Encoding.UTF8),
					                 WWW.EscapeURL (SystemInfo.deviceModel, Encoding.UTF8),
					                 UISkipScript.UseIp,
									 SdkU3d.getSDKVersion (SdkU3d.getChannel ()),
									 WWW.EscapeURL (SdkU3d.getChannel(), Encoding.UTF8)
					);

				// The account number is stored before the request so the success path can pass it
				// to ServerManage and to the log record.
				StaticInfo.Setting.AccountNumber = SdkU3d.getPropStr("FULL_UIN");
				validateAccessToken (authUrl);
				// Only the part before '?' is logged, which keeps the session id out of the
				// console.
				Debug.Log ("authUrl>>>"+authUrl.Split ('?')[0]);

			} else {
				NetworkMono.Show ("确定", "服务器信息异常,SDK提示信息" + msg, null);
				NetworkMono.CloseWait ();
			}
		}
		//W重新登陆接口
		public void reLoginValidation()
		{
			// Builds the same URL as OnLoginDone but neither starts the wait indicator nor checks
			// an SDK code before sending.
			var authUrl = string.Format ("http://{6}/login?username={0}&sessionid={1}&deviceid={2}&platform={3}&channel={8}&app_channel={4}&devname={5}&sdk_version={7}",
				WWW.EscapeURL (SdkU3d.getPropStr ("FULL_UIN"), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getPropStr ("SESSION"), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getPropStr ("DEVICE_ID"), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getPlatform (), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getAppChannel (), Encoding.UTF8),
				WWW.EscapeURL (SystemInfo.deviceModel, Encoding.UTF8),
				UISkipScript.UseIp,
				SdkU3d.getSDKVersion (SdkU3d.getChannel ()),
				WWW.EscapeURL (SdkU3d.getChannel(), Encoding.UTF8)
				);
			StaticInfo.Setting.AccountNumber = SdkU3d.getPropStr("FULL_UIN");
			validateAccessToken (authUrl);
			Debug.Log ("authUrl>>>"+authUrl.Split ('?')[0]);
		}
	
		//发送认证请求
		private void validateAccessToken (string url) {
			// The request is created inside MonoContext.RunAsync, and the request itself is passed
			// as the async state so the callback can call EndGetResponse on it.
			MonoContext.sharedMonoContext.RunAsync (delegate {
				WebRequest req = WebRequest.Create (url);
				req.Method = "GET";
				req.BeginGetResponse (onValidateAccessTokenDone, req);
			});
		}
		//请求数据返回
		private void onValidateAccessTokenDone (IAsyncResult result) {
			Debug.Log ("bbbbbb1");
			// The request comes back out of AsyncState, which is why validateAccessToken passes it
			// as the second argument.
			WebRequest req = result.AsyncState as WebRequest;
			Debug.Log ("bbbbbb2");
			HttpWebResponse resp = null;
			resp = req.EndGetResponse (result) as HttpWebResponse;
			Debug.Log ("bbbbbb3");
			// An HTTP 200 leads to parsing the body, and any other status the response carries
			// goes to the dialog branch at the end.
			if (resp.StatusCode == HttpStatusCode.OK) {
				Debug.Log ("bbbbbb4");
				string jsonstr = string.Empty;
				using (StreamReader sr = new StreamReader (resp.GetResponseStream())) {
					jsonstr = sr.ReadToEnd ();
				}
				Debug.Log ("bbbbbb5");
				// The parsed body is kept in the shared StaticInfo.cylemexJsondate. Its own "code"
				// field, not the HTTP status, decides success, and 200 means the account was
				// accepted.
				StaticInfo.cylemexJsondate=JsonMapper.ToObject(jsonstr);
				int code=(int)StaticInfo.cylemexJsondate["code"];
				Debug.Log ("Code>>>"+code);
				if (code == 200) {
					// A success clears LoginUnisdk.isvalidation and stores mosunsecret, which is
					// logged only in masked form.
					LoginUnisdk.isvalidation = false;
					StaticInfo.mosunsecret = (string)StaticInfo.cylemexJsondate ["mosunsecret"];
					Debug.Log ("用户帐号====》"+StaticInfo.Setting.AccountNumber);
					Debug.Log ("用户获取的密匙====》"+(string.IsNullOrEmpty (StaticInfo.mosunsecret) ? "" : "***"));

					Debug.Log ("用户获取的密匙====》"+(string.IsNullOrEmpty ((string)StaticInfo.cylemexJsondate ["mosunsecret"]) ? "" : "***"));
					Debug.LogError ("帐号认证-end-");
					Debug.Log ("bbbbbb6");
					//记录
					MonoContext.sharedMonoContext.RunOnMainThread (delegate {
						StartCoroutine ("sendMessageLog");

						NetworkMono.CloseWait ();
						if (isLoginout) {
							isLoginout=false;
							return;
						}

						// FindObjectOfType picks the first active ZenvalorMSNet, which receives
						// the account number stored before the request.
						ZenvalorMSNet ms = FindObjectOfType (typeof(ZenvalorMSNet)) as ZenvalorMSNet;
						ms.ServerManage (StaticInfo.Setting.AccountNumber);
					}, 0);

					Debug.Log ("bbbbbb7");
				} else {
					// A rejected login sets isvalidation to true and shows the body's "status"
					// string in a dialog on the main thread.
					LoginUnisdk.isvalidation = true;
					string status=(string)StaticInfo.cylemexJsondate ["status"];
					MonoContext.sharedMonoContext.RunOnMainThread (delegate {
						NetworkMono.Show ("确定", "错误信息》》"+status, null);
					}, 0);
					NetworkMono.CloseWait ();

				}
			} else {
				// The HTTP StatusDescription is logged and also shown in a dialog marked as a
				// validation failure.
				Debug.Log ("resp.StatusDescription>>>"+resp.StatusDescription);
				MonoContext.sharedMonoContext.RunOnMainThread (delegate {
					NetworkMono.Show ("确定", string.Format ("验证失败,Http[{0}]", resp.StatusDescription), null);
				}, 0);
			}
		}
		//用户注销的通知
		private void OnLogoutDone(int code, string msg) {
			Debug.Log ("用户注销的通知");
			log (string.Format ("CallbackMessage - OnLogoutDone: code={0}, msg={1}", code, msg));
		}
		//用户离开联运SDK的通知
		private void OnLeaveSdk(int code, string msg) {
			Debug.Log ("LeaveSdk");
			NetworkMono.CloseWait ();
			log (string.Format ("CallbackMessage - OnLeaveSdk: code={0}, msg={1}", code, msg));

		}
		//（1）为确保支付安全，需要游戏开发商使用支付订单验证接口，由游戏服务器去服务器端联系联运支付平台验证该订单之后，才向玩家发放游戏币或游戏物品。
		//（2）为了防止订单丢失，也建议游戏开发商使用支付订单查询接口，由游戏服务器去服务器端联系联运支付平台定期查询订单。
		//游戏开发商应保证向玩家发放游戏币或游戏物品行为的幂等性，避免因重复验证订单等原因造成一个订单向玩家发放多次游戏币或游戏物品。
		//如果未实现上述两条建议，很可能会带来必须由游戏开发商承担的经济损失。

		private void OnOrderCheck(int code, JsonData jsonOrder) {
			// Converts the data node into an NtOrderInfo. Only the CHECK_OK and CHECKING statuses
			// go further; every other status is only logged.
			NtOrderInfo order = NtOrderInfo.FromJsonData (jsonOrder);

			log (string.Format ("CallbackMessage - OnOrderCheck: code={0} order={1} status={2}", 
				code, order.orderId, order.orderStatus));

			if (order.orderStatus == OrderStatus.OS_SDK_CHECK_OK || order.orderStatus == OrderStatus.OS_SDK_CHECKING)
			{
				Debug.LogError("测试order.orderStatus == OrderStatus.OS_SDK_CHECK_OK || order.orderStatus == OrderStatus.OS_SDK_CHECKING");
				log("order.orderStatus == OrderStatus.OS_SDK_CHECK_OK");
				GoldItemScript golditemscript = FindObjectOfType (typeof(GoldItemScript)) as GoldItemScript;
				// Passes GoldItemScript.checkOrder to NetQueue along with a delegate that sends
				// ORDERCHECK with the player's uid and the order id.
				NetQueue.GetNetQueue (golditemscript.checkOrder, delegate(TheNet tn) {
					tn.ORDERCHECK (StaticInfo.Setting.pn.uid, order.orderId);									
				});
				Debug.Log ("finish checkOrder");

			}
		}


		//BrivoRixJf版本-重新认证发货通知(新接口)
		IEnumerator validateMpayResult(NtOrderInfo order) {


			// Posts the order and account fields as a form to a fixed endpoint and waits for the
			// WWW to finish. A "ret" of 1 logs success and ends the coroutine; any other ret logs
			// a failure, and a transport error logs the error text and the body.
			log("validateMpayResult");

			WWWForm form = new WWWForm();

			string channel_name = SdkU3d.getChannel();
			string username = SdkU3d.getPropStr("UIN") + "@" + SdkU3d.getPlatform() + "." + channel_name + ".accounts.example";
            
			// Falls back to "iphone" when DEVICE_ID is null. The same value is then sent as
			// devname.
			string deviceId = SdkU3d.getPropStr("DEVICE_ID") != null ? SdkU3d.getPropStr("DEVICE_ID") : "iphone";

			form.AddField("channel", channel_name);
			form.AddField("platform", SdkU3d.getPlatform());
			form.AddField("app_channel", channel_name+"_appchannel");
			form.AddField("gameid", "g0");
			form.AddField("hostnum", "600");
			form.AddField("userip", "127.0.0.1");
			form.AddField("username", username);
			form.AddField("unum", username);

			form.AddField("aid", "123456789");
			form.AddField("sessionid", SdkU3d.getPropStr("SESSION"));
			form.AddField("devname", deviceId);
			form.AddField("channel_gameid", "g0");

			form.AddField("sn", order.orderId);
			form.AddField("goodsid", order.productId);
			form.AddField("goodsinfo", order.orderDesc);
			form.AddField("goodscount", order.productCount);
			// Appending "" turns the price into a string, and the same value is sent as both the
			// original and the order amount.
			form.AddField("originalmoney", order.productCurrentPrice+"");
			form.AddField("ordermoney", order.productCurrentPrice+"");

			//方舟运营平台，默认价格是0.1元
			form.AddField("amount", order.productCount * 10);
			form.AddField("currency", "CNY");
			form.AddField("uinistest", 1);

			string postUrl= "http://203.0.113.10:7660/mp/mpay_result";
			WWW www = new WWW(postUrl, form);
			yield return www;
			string errorRet = string.Empty;
			if (!string.IsNullOrEmpty(www.error)) {
				errorRet = "WWW error: " + www.error + "content: " + www.text;
				log(errorRet);           
			} else {
				JsonData jsonNode = JsonMapper.ToObject(www.text);
				log("validateMpayResult " + www.text); 
				int code = (int)jsonNode["ret"];
				// Only ret 1 exits early through yield break. Every other value drops out of the
				// switch and reaches the failure log.
				switch (code) {
				case 1:

					Debug.LogError("测试jfOrder OK");
					log("jfOrder OK!");
					yield break;
				default:
					break;
				}
				log("jfOrder fail!");
			}
		}

		private void OnContinue(int code, String msg) {
			log (string.Format ("CallbackMessage - OnContinue: code={0}, msg={1}", code, msg));
		}

		//用户退出支付界面或平台中心界面的通知
		private void OnExitView(int code, String msg) {
			Debug.Log ("LeaveSdk");
			log (string.Format ("CallbackMessage - OnExitView: code={0}, msg={1}", code, msg));
		}

		/// <summary>
		/// Serialises each account to JSON on its own line and logs them together with the code.
		/// The invitee and rank handlers below use the same shape.
		/// </summary>
		private void OnQueryFriendList(int code, JsonData data) {
			List<AccountInfo> friendList = AccountInfo.ListFromJsonData (data);
			string msg = string.Empty;
			foreach (var user in friendList) {
				msg += user.toJsonData ().ToJson () + "\n";
			}
			log (string.Format ("CallbackMessage - OnQueryFriendList: code={0}, FriendList={1}", code, msg));
		}

		private void OnQueryAvailablesInvitees(int code, JsonData data) {
			List<AccountInfo> friendList = AccountInfo.ListFromJsonData (data);
			string msg = string.Empty;
			foreach (var user in friendList) {
				msg += user.toJsonData ().ToJson () + "\n";
			}
			log (string.Format ("CallbackMessage - OnQueryAvailablesInvitees: code={0}, FriendList={1}", code, msg));
		}

		private void OnQueryMyAccount(int code, JsonData data) {
			// Parses a single account rather than a list, and logs its JSON.
			log (string.Format ("CallbackMessage - OnQueryMyAccounts: code={0}, FriendList={1}", code, AccountInfo.fromJsonData (data).toJsonData ().ToJson ()));
		}

		private void OnApplyFriend(int code, bool result) {
			log (string.Format ("CallbackMessage - OnApplyFriend: code={0}, msg={1}", code, result));
		}

		private void OnIsDarenUpdated(int code, bool result) {
			log (string.Format ("CallbackMessage - OnIsDarenUpdated: code={0}, msg={1}", code, result));
		}

		private void OnQueryRank(int code, JsonData data) {
			List<AccountInfo> friendList = AccountInfo.ListFromJsonData (data);
			string msg = string.Empty;
			foreach (var user in friendList) {
				msg += user.toJsonData ().ToJson () + "\n";
			}
			log (string.Format ("CallbackMessage - OnQueryRank: code={0}, FriendList={1}", code, msg));
		}

		/// <summary>
		/// Writes to the Unity console and sends setMessage up the hierarchy. With Unity's default
		/// options, a setMessage receiver must exist on this object or one of its parents.
		/// </summary>
		private void log(string msg) {
			Debug.Log (msg);
			SendMessageUpwards("setMessage", msg);
		}

		public void loginoutconnect()
		{
			NetworkMono.StartWait ();

			// Unlike OnLoginDone, {4} is filled with the channel and used for both channel and
			// app_channel, no sdk_version is sent, and the URL is not logged.
			var authUrl = string.Format ("http://{6}/login?username={0}&sessionid={1}&deviceid={2}&platform={3}&channel={4}&app_channel={4}&devname={5}",
				WWW.EscapeURL (SdkU3d.getPropStr ("FULL_UIN"), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getPropStr ("SESSION"), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getPropStr ("DEVICE_ID"), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getPlatform (), Encoding.UTF8),
				WWW.EscapeURL (SdkU3d.getChannel(), Encoding.UTF8),
				WWW.EscapeURL (SystemInfo.deviceModel, Encoding.UTF8),
				UISkipScript.UseIp
			);
			StaticInfo.Setting.AccountNumber = SdkU3d.getPropStr("FULL_UIN");
			validateAccessToken (authUrl);

		}

        //记录日志
		IEnumerator sendMessageLog()
		{
			Debug.LogError ("帐号认证-start-");
			// Copies device fields from LoginUnisdk.dl, plus the network and account number, into
			// the record that is serialised below.
			AccountvalidationMode amode = new AccountvalidationMode ();
			DeviceLog dl = LoginUnisdk.dl;
			amode.device_model = dl.device_model;
			amode.os_name = dl.os_name;
			amode.os_ver = dl.os_ver;
			amode.mac_addr = dl.mac_addr;
			amode.udid = dl.udid;
			amode.app_channel = dl.app_channel.ToString ();
			amode.app_ver = dl.app_ver;
			amode.network = LoginUnisdk.NetWor_P1;
			amode.account_id = StaticInfo.Setting.AccountNumber;
			//获取当前时间减去时间戳
			System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
			System.DateTime endTime = System.DateTime.Now;
			amode.reach_login_time = (int)(endTime - startTime).TotalSeconds;


			string body = JsonMapper.ToJson (amode);
			// Waits 0.1 seconds before recording the JSON body under the "identification" tag.
			yield return new WaitForSeconds(0.1f);
			P1LogMessage.LoginLog_share.RecordLOG(body,"identification");

		}

		/// <summary>
		/// Each NT_NOTIFICATION method logs its own name, both to the console and through log.
		/// </summary>
		private void NT_NOTIFICATION_REGISTER() {
			Debug.Log ("NT_NOTIFICATION_REGISTER");
			string msg = "NT_NOTIFICATION_REGISTER" + "\n";
			log(msg);
		}

		private void NT_NOTIFICATION_LOGIN() {
			Debug.Log ("NT_NOTIFICATION_LOGIN");
			// Adds the UID and user name, but the session appears only as "***" or empty.
			string msg = "NT_NOTIFICATION_LOGIN" + "\nUID:" + SdkU3d.getPropStr("UIN") + "\nUserName:" + SdkU3d.getPropStr("USR_NAME") + "\nSession:" + (string.IsNullOrEmpty(SdkU3d.getPropStr("SESSION")) ? "" : "***") + "\n";
			log(msg);
		}

		private void NT_NOTIFICATION_LOGOUT() {
			Debug.Log ("NT_NOTIFICATION_LOGOUT");
			string msg = "NT_NOTIFICATION_LOGOUT" + "\n";
			log(msg);
		}

		private void NT_NOTIFICATION_CLOSE_MANAGERVIEW() {
			Debug.Log ("NT_NOTIFICATION_CLOSE_MANAGERVIEW");
			string msg = "NT_NOTIFICATION_CLOSE_MANAGERVIEW" + "\n";
			log(msg);
		}

		private void NT_NOTIFICATION_CLOSE_PAYVIEW() {
			Debug.Log ("NT_NOTIFICATION_CLOSE_PAYVIEW");
			string msg = "NT_NOTIFICATION_CLOSE_PAYVIEW" + "\n";
			log(msg);
		}

		private void NT_NOTIFICATION_CLOSE_PAUSEVIEW() {
			Debug.Log ("NT_NOTIFICATION_CLOSE_PAUSEVIEWR");
			string msg = "NT_NOTIFICATION_CLOSE_PAUSEVIEWR" + "\n";
			log(msg);
		}

		private void NT_NOTIFICATION_FINISH_INIT() {
			Debug.Log ("NT_NOTIFICATION_FINISH_INIT");
			string msg = "NT_NOTIFICATION_FINISH_INIT" + "\n";
			log(msg);
		}

	}

	//分享包
	public class ShareInfo {
		/// <summary>
		/// Holds the fields of a share request as public strings.
		/// </summary>
		public string toUser;
		public string title;
		public string desc;
		public string image;
		public string text;
		public string link;
		public ShareInfo() {

		}
		/// <summary>
		/// Copies each field under a key with the same name into a new JsonData object.
		/// </summary>
		public JsonData ToJsonData() {
			JsonData data = new JsonData();
			data["toUser"] = toUser;
			data["title"] = title;
			data["desc"] = desc;
			data["image"] = image;
			data["text"] = text;
			data["link"] = link;
			return data;
		}
	}
}
