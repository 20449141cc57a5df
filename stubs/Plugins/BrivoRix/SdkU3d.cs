// Stands in for the vendor's sign-in/billing SDK (its Unity3d bridge class SdkU3d). No sign-in or
// billing service is reached: the stand-in answers as the SDK does, by a message to the callback
// GameObject (GameObject.Find(module).SendMessage("OnSdkMsgCallback", json)), the route the SDK's
// native bridge takes with UnitySendMessage.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BrivoRix.Unity3d {
	public class SdkU3d {

		// The setting that names the account ntLogin signs in (read at each ntLogin).
		public const string AccountVariable = "GAME_SDK_ACCOUNT";
		private const string CallbackMethod = "OnSdkMsgCallback";

		private static string callbackModule;
		private static bool debugMode;
		private static bool loggedIn;
		private static readonly Dictionary<string, string> props = new Dictionary<string, string> {
			{ "DEVICE_ID", SystemInfo.deviceUniqueIdentifier }
		};
		private static readonly HashSet<string> features = new HashSet<string> { "FEATURE_HAS_LOGOUT" };
		private static readonly List<NtOrderInfo> checkedOrders = new List<NtOrderInfo> ();
		private static readonly HashSet<string> paidOrders = new HashSet<string> ();

		public static void init() {
			send ("OnFinishInit", 0, "init done");
		}

		public static void setDebugMode(bool debug) {
			debugMode = debug;
		}

		public static void setCallbackModule(string gameObjectName) {
			callbackModule = gameObjectName;
		}

		public static void ntLogin() {
			string account = Environment.GetEnvironmentVariable (AccountVariable);
			if (string.IsNullOrEmpty (account)) {
				send ("OnLoginDone", 1, "login failed: no account (" + AccountVariable + " is not set)");
				return;
			}
			props ["UIN"] = account;
			props ["FULL_UIN"] = account + "@" + getPlatform () + "." + getChannel () + ".accounts.example";
			props ["USR_NAME"] = account;
			props ["SESSION"] = Guid.NewGuid ().ToString ("N");
			loggedIn = true;
			send ("OnLoginDone", 0, "login done");
		}

		public static void ntLogout() {
			loggedIn = false;
			props.Remove ("UIN");
			props.Remove ("FULL_UIN");
			props.Remove ("USR_NAME");
			props.Remove ("SESSION");
			send ("onLogoutDone", 0, "logout done");
		}

		public static bool hasLogin() {
			return loggedIn;
		}

		public static string getPropStr(string key) {
			string value;
			return props.TryGetValue (key, out value) ? value : null;
		}

		public static string getPlatform() {
			return "pc";
		}

		public static string getChannel() {
			return "desktop";
		}

		public static string getAppChannel() {
			return "desktop";
		}

		public static string getSDKVersion(string channel) {
			return "1.0.0";
		}

		public static bool hasFeature(string feature) {
			return features.Contains (feature);
		}

		// The order is checked with the billing service; an order is paid only when a test marked it
		// so (TestSetOrderPaid), else it answers as failed.
		public static void ntCheckOrder(NtOrderInfo order) {
			bool paid = paidOrders.Contains (order.orderId);
			order.orderStatus = paid ? OrderStatus.OS_SDK_CHECK_OK : OrderStatus.OS_SDK_CHECK_ERR;
			removeCheckedOrders (order.orderId);
			checkedOrders.Add (order);
			send ("OnOrderCheck", paid ? 0 : 1, order.toJsonData ());
		}

		// The order of one item of a registered product, checked for the player uid.
		public static void ntCheckOrder(string productId, string orderId, string orderDesc, string uid) {
			NtOrderInfo order = new NtOrderInfo ();
			order.productId = productId;
			order.orderId = orderId;
			order.orderDesc = orderDesc;
			order.productCount = 1;
			order.productCurrentPrice = NtOrderInfo.priceOf (productId);
			ntCheckOrder (order);
		}

		public static NtOrderInfo[] getCheckedOrders() {
			return checkedOrders.ToArray ();
		}

		public static void removeCheckedOrders(string orderId) {
			checkedOrders.RemoveAll (o => o.orderId == orderId);
		}

		// For tests only (nothing in the game calls it): marks an order paid, so that a later
		// ntCheckOrder of it answers OS_SDK_CHECK_OK.
		public static void TestSetOrderPaid(string orderId) {
			paidOrders.Add (orderId);
		}

		public static void ntOpenManager() {
			log ("ntOpenManager");
		}

		public static void ntOpenExitView() {
			log ("ntOpenExitView");
		}

		public static void ntOpenPauseView() {
			log ("ntOpenPauseView");
		}

		public static void ntSetFloatBtnVisible(bool visible) {
			log ("ntSetFloatBtnVisible " + visible);
		}

		public static void ntShowDaren() {
			log ("ntShowDaren");
		}

		public static void ntIsDarenUpdated() {
			send ("OnIsDarenUpdated", 0, false);
		}

		private static void send(string callbackType, int code, JsonData data) {
			JsonData msg = new JsonData ();
			msg ["callbackType"] = callbackType;
			msg ["code"] = code;
			msg ["data"] = data;
			log (callbackType + " code=" + code);
			GameObject module = callbackModule == null ? null : GameObject.Find (callbackModule);
			if (module == null) {
				Debug.LogWarning ("SdkU3d: no callback module '" + callbackModule + "', " + callbackType + " dropped");
				return;
			}
			module.SendMessage (CallbackMethod, msg.ToJson ());
		}

		private static void log(string msg) {
			if (debugMode) {
				Debug.Log ("SdkU3d: " + msg);
			}
		}
	}
}
