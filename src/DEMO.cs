/*
 * A Unity screen for testing an SDK. Awake sizes the buttons from the screen width, turns on SDK
 * debug mode, registers one product and names the GameObject that receives SDK callbacks. OnGUI
 * draws a column of buttons, one per label in btn, and a click calls the delegate at the same
 * index in fun. The purchase buttons follow an order: checkOrder submits an order, finishedOrders
 * reads the checked orders into the shared static msg, and clearOrdersList removes them. A
 * separate button runs StartGeting, which builds a login URL from SDK properties, sends a HEAD
 * request and then a GET coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using BrivoRix.Unity3d;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.IO;
using Mono.Math;
using Mono.Math.Prime;
using Mono.Math.Prime.Generator;

public class DEMO : MonoBehaviour{
    public ZenvalorMSNet zenvalorMsnet;
    // 声明变量
    private float btnW = 10;
    private float btnH = 50;
    /// <summary>
    /// A parameterless delegate lets SDK methods and the local static helpers sit in one array.
    /// </summary>
    private delegate void funD();
    /// <summary>
    /// Static because checkOrder is static; it holds the result of the most recent order request.
    /// </summary>
    private static Payment payment = null;

    // Url 的参数
    private string username = null;
    private string sessionid = null;
    private string deviceid = null;
    private string platform = null;
    private string channel = null;
    private string app_channel = null;
    private string devname = null;

    /// <summary>
    /// This array runs parallel to btn: OnGUI loops over btn.Length and calls fun[i], so both
    /// arrays need the same order and length, or a click can index past the end of fun.
    /// </summary>
    private funD[] fun = {
		SdkU3d.ntLogout,
		showFloatBtn,
		hideFloatBtn,
		SdkU3d.ntOpenPauseView,
		SdkU3d.ntOpenManager,
		checkOrder,
		finishedOrders,
		clearOrdersList,
		openExitView,
		SdkU3d.ntShowDaren,
		SdkU3d.ntIsDarenUpdated
	};

    private string[] btn = {
		"Logout",
		"ShowFloatBtn",
		"HideFloatBtn",
		"PauseView",
		"ManagerView",
		"CheckOrder",
		"FinishedOrders",
		"ClearOrdersList",
		"OpenExitView",
		"ShowDaren",
		"IsDarenUpdated"
	};


    void Awake(){
        Debug.Log("SystemInfo.deviceModel "+SystemInfo.deviceModel+"=======>");
		// For example, a 1080-pixel-wide screen gives btnW 270 and btnH 33.75.
		btnW = Screen.width / 4f;
		btnH = btnW / 8;
		// debug 模式调试阶段使用, 实际发布时此方法无作用
		SdkU3d.setDebugMode(true);
		// Unity3d支付必接示例: 参数依次为 productId, 商品定价币种, 商品价格, 商品价格 分
		NtOrderInfo.regProduct(
			"com.zenvalor.unisdk.consumable.item1",
			"game_coin", 1, 100);
		// 设置该Unity3d Sdk回调监听所在的 GameObject 名称
		SdkU3d.setCallbackModule("RObj");
    }

    void Update(){
        // The Escape or Home key closes the application.
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)){
             Application.Quit();
        }
    }

    void OnGUI () {
		int size = btn.Length;
		for (int i = 0; i < size; i++) {
            // The margin m is Screen.width / 100 in integer division, and button i sits at y = m +
            // i*(m + btnH). With a width of 1080, m is 10 and button 2 starts at 10 + 2*43.75 =
            // 97.5.
            if(GUI.Button(new Rect(Screen.width / 100, Screen.width / 100 + i * (Screen.width / 100 + btnH), btnW, btnH) , btn[i])){
				fun[i]();
            }
  
		}
        // This button is placed in the first row, 300 pixels to the right of the column.
        if (GUI.Button(new Rect(Screen.width / 100 + 300, Screen.width / 100 + 0 * (Screen.width / 100 + btnH), btnW, btnH) , "sendMessageTOServer")) {
				StartGeting();
		}
	}
    //显示信息的方法.
    static string msg = "Hello World";
    public void setMessage(string _msg){
        Debug.Log("setMessage: "+msg);
        msg = msg +"\n"+ _msg;
    }

    static void showFloatBtn() {
        SdkU3d.ntSetFloatBtnVisible(true);
    }

    static void hideFloatBtn() {
        SdkU3d.ntSetFloatBtnVisible(false);
    }

    /// <summary>
    /// Nothing is sent unless the SDK reports a login.
    /// </summary>
    static void checkOrder() {
        if (!SdkU3d.hasLogin()) {
          	Debug.Log("You hasn't login");
          	return;
        }
        // 发送购买请求
        NtOrderInfo info = new NtOrderInfo();
        info.productId = "com.zenvalor.unisdk.consumable.item1";
        // The default order id is the current time's binary form written as a decimal string.
        info.orderId = System.DateTime.Now.ToBinary().ToString();
        // for aidong zenvalor
        if (SdkU3d.getPlatform() == "ad" && SdkU3d.getChannel() == "zenvalor") {
            // 此uin不一定是游戏角色uin。和渠道如何实现以及是否有游戏角色uin的概念有关。
            string uin = SdkU3d.getPropStr("UIN");
            // A server-side order is created for the "ad" platform on the "zenvalor" channel only.
            // If it fails, the method returns before ntCheckOrder; if it succeeds, its order_id
            // replaces the time-based id.
            payment = OrderApply.apply(uin, "game_coin", "0.1");
            // If you wanna know the detail fail reason of the request, extend it by yourself.
            if ( !payment.success ) { // request fail detail in payment.error_msg
                Debug.Log("Debug - Create Order Failed : " + payment.error_msg);
                return ;
            }
            info.orderId = payment.order_id; // look up the result field.
        }
        // Results come back through the callback GameObject set in Awake.
        SdkU3d.ntCheckOrder(info);
    }

    static void finishedOrders() {
        NtOrderInfo[] orders = SdkU3d.getCheckedOrders();
        // An empty array leaves msg as an empty string.
        msg = string.Empty;
        foreach (NtOrderInfo info in orders){
            msg += "OrderId:" + info.orderId + "\nreciecpt:" + info.transactionReceipt + "\n";
        }
        Debug.Log( "finishedOrders: " + msg);
    }

    /* 每次订单完成后，如果不清除，那么最后一次finished的订单recipet会被保存在CheckedOrders中
     * SdkU3d.getCheckedOrders 会取出这些订单并且这些订单本地缓存中无法完成二次确认；
     * 建议每次onFinish或者onCancel后执行清理操作，并进行下一次的订单请求。
     */
    static void clearOrdersList(){
        // Each checked order is removed by its orderId.
        NtOrderInfo[] orders = SdkU3d.getCheckedOrders();
        foreach (NtOrderInfo info in orders){
            SdkU3d.removeCheckedOrders(info.orderId);
        }
    }

    static void openExitView(){
        // 根据渠道功能列表选择渠道退出界面
        if (SdkU3d.hasFeature("FEATURE_EXIT_VIEW")) {
          SdkU3d.ntOpenExitView();
        } else {

        }
    }

    public void StartGeting(){
        try
        {
            // The connection outcome is only logged, and the method goes on to the HTTP requests
            // either way.
            TcpClient tcpclnt = new TcpClient("203.0.113.10", 4500);
            Stream stm = tcpclnt.GetStream();
            Debug.Log("--------y连接------");

        }
        catch
        {
            Debug.Log("------n连接不上-------");
        }
        Debug.Log("UID====>"+SdkU3d.getPropStr("UIN"));
        Debug.Log("FULL_UID====>"+SdkU3d.getPropStr("FULL_UIN"));
        Debug.Log("USR_NAME====>"+SdkU3d.getPropStr("USR_NAME"));
		// Each value is escaped as UTF-8 so it can go into the query string. Both channel and
		// app_channel come from getChannel.
		username = WWW.EscapeURL (SdkU3d.getPropStr ("FULL_UIN"), System.Text.Encoding.UTF8);
		sessionid = WWW.EscapeURL (SdkU3d.getPropStr ("SESSION"), System.Text.Encoding.UTF8);
		deviceid = WWW.EscapeURL (SdkU3d.getPropStr ("DEVICE_ID"), System.Text.Encoding.UTF8);
		platform = WWW.EscapeURL (SdkU3d.getPlatform(), System.Text.Encoding.UTF8);
		channel = WWW.EscapeURL (SdkU3d.getChannel(), System.Text.Encoding.UTF8);
		app_channel = WWW.EscapeURL (SdkU3d.getChannel(), System.Text.Encoding.UTF8);
		devname = WWW.EscapeURL (SystemInfo.deviceModel , System.Text.Encoding.UTF8);
		string url = "http://203.0.113.10:4500/login?username="+username+"&sessionid="+sessionid+"&deviceid="+deviceid+
			"&platform="+platform+"&channel="+channel+"&app_channel="+app_channel+"&devname="+devname;
        Debug.Log("SystemInfo.deviceName"+SystemInfo.deviceModel+"=======>");
        // GetHead runs synchronously, so it finishes before the GET coroutine starts.
        GetHead(url);
		StartCoroutine (StartGet (url));
    }

    /// <summary>
    /// Replaces every occurrence of the escaped session id with "***". When the text or the session
    /// is null or empty, the text is returned as is, because string.Replace throws on an empty
    /// search value.
    /// </summary>
    private string hideSession(string text){
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(sessionid)) {
            return text;
        }
        return text.Replace(sessionid, "***");
    }

    IEnumerator StartGet(string url){
        Debug.LogError("StartGet");
        Debug.LogError("StartGet URL=====>"+hideSession(url));
        WWW getData = new WWW(url);
        // The coroutine pauses here until the download ends.
        yield return getData;
        if (getData.error != null)
		{
            Debug.LogError("getData.url===----->"+hideSession(getData.url));
			Debug.LogError ("getData.error===>" + getData.error );
		}
		else{
			Debug.LogError("getData.text===>"+getData.text);
			Debug.LogError("getData.url===>"+hideSession(getData.url));
			// On success the response text is only logged; the secret copied here comes from the
			// static ZenvalorMS property.
			StaticInfo.mosunsecret = ZenvalorMS.mosunsecret;
			StaticInfo.Setting.AccountNumber = username;

        }
    }

	public void GetHead(string url)
	{
       // For a HEAD request only the status is logged. A WebException that carries a response logs
       // its HTTP code, for example 404, and one without a response logs the connection status.
       WebRequest request = WebRequest.Create(url);
        request.Method = "HEAD";
        try {
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Debug.Log("----GetHead-----code" + Convert.ToInt32(response.StatusCode));
            Debug.Log("----GetHead-----status" + response.StatusCode.ToString());
            // Closing releases the connection.
            response.Close();
        } catch (WebException we) {
            HttpWebResponse errorResponse = we.Response as HttpWebResponse;
            if (errorResponse == null) {
                Debug.Log("----GetHead-----status" + we.Status.ToString());
                return;
            }
            Debug.Log("----GetHead-----code" + Convert.ToInt32(errorResponse.StatusCode));
            Debug.Log("----GetHead-----status" + errorResponse.StatusCode.ToString());
        }
	}
}
