/*
 * Controls the underground event screen. Start registers this object for socket messages, hides
 * the screen, fills the opening-time label and asks for ranks 1–30. Process sends each reply to a
 * callback. The ranking reply is stored in speedRespone, which the entry count, the shop price and
 * the entry check all read later. The continue button asks for server time, and the reply is
 * checked against the static startTime and endTime that GetConfigTime parsed in Start. It then
 * opens matching or the shop, and a successful purchase also opens matching.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class UndergroundConfig : MonoBehaviour, INetworkProcessor
{
	/// <summary>
	/// The format text for the shop prompt: {0} receives the price and {1} the number of purchases
	/// left; the bracketed codes are NGUI colour markup.
	/// </summary>
	private const string buyTip = "您的参赛次数已用尽，是否花费[fff885]{0}钻石\n [-]                  补充[fff885]1[-]次参赛次数？\n\n                   (今日还能购买[fff885]{1}[-]次)";
	public GameObject tipParent;
	public UIGrid grid;
	public UIBottomBar BottomBar;
    /// <summary>
    /// Filled lazily by GetUndergroundConfig and shared by all instances.
    /// </summary>
    public static UndergroundJson undergroundConfig;
    public UILabel lblTime;
    public UndergroundItem playUnderGroundItem;
    private SpeedRespone speedRespone;
    public UILabel lblCount;
	public GameObject introduceWindow;
	public GameObject shopWindow;
	public UILabel lblShopPrice;
	public UILabel lblPrice;
	/// <summary>
	/// Set only as a side effect of reading GetConfigTime, and read by GetTimeCallback through
	/// IsGameTime.
	/// </summary>
	private static DateTime startTime;
	private static DateTime endTime;

	/// <summary>
	/// Always reports true; assignments are ignored.
	/// </summary>
	public bool Enabled
	{
		get
		{
			return true;
		}
		set
		{
		}
	}
    /// <summary>
    /// Register and subscribe here; OnDestroy undoes each of these steps.
    /// </summary>
    void Start()
    {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
		// The screen stays hidden until a ranking reply arrives; the rest of Start still runs.
		this.transform.gameObject.SetActive (false);
		SetButtomMessage();
        // Reading this property also sets startTime and endTime, which the server-time check needs
        // later.
        lblTime.text = GetConfigTime;
		GoldItemScript.vipUpgradeCallback += SurplusCount;
		GoldItemScript.shopDiamondCallback += SetShopShow;
        GetUndergroundMessage(StaticInfo.Setting.Uid, 1, 30);
    }
    /// <summary>
    /// Returns true for the three commands handled here and false for any other.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_GETUNDERGROUNDCONFIG:
                //获取地下世界信息
                SpeedRespone speedRespone = msg.ToObject<SpeedRespone>();
                // The object cast selects the overload that stores the reply in the field and
                // starts the list coroutine.
                GetUnderGroundCallback((object)speedRespone);
				StaticInfo.playerguideManage.CheckGuide();
                return true;
            case CMD.CMD_SERVERTIME:
                //获取服务器的时间
				NET_SERVERTIME net_SERVERTIME = msg.ToObject<NET_SERVERTIME>();
				GetTimeCallback(net_SERVERTIME);
                return true;
            case CMD.CMD_BUYBANKCOUNT:
                //购买参赛次数总数
				SpeedRespone sps = msg.ToObject<SpeedRespone>();
				BuyNumberCallback(sps);
                return true;
        }
        return false;
    }
    /// <summary>
    /// 加载TopMessage
    /// </summary>
    private void AddTopMessage()
    {
		Debug.LogError ("AddTopMessage");
        // Each call adds a new copy under Panel/TopBarAnchor.
        GameObject TopMessage = Instantiate(UISkipScript.TopMessage) as GameObject;
        TopMessage.SetActive(true);
        TopMessage.name = "TopMessage";
        // Assigning transform.parent keeps world scale, so the local scale is reset to one on the
        // next line.
        TopMessage.transform.parent = this.transform.Find("Panel/TopBarAnchor");
        TopMessage.transform.localScale = Vector3.one;
        TopMessage.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
        TopMessageControl.camera = GameObject.Find("UndergroundCamera");
    }
	/// <summary>
	/// Write-only: a mask of -1 lets the camera deliver events on all layers, and 0 blocks all
	/// input. BuyNumber turns input off until BuyNumberCallback turns it back on.
	/// </summary>
	public bool IsCameraEvent
	{
		set{
			if (value)
			{
				GameObject.Find("UndergroundCamera").GetComponent<UICamera>().eventReceiverMask = -1;
			}
			else
			{
				GameObject.Find("UndergroundCamera").GetComponent<UICamera>().eventReceiverMask = 0;
			}
		}
	}
    /// <summary>
    /// 在线状态获取配置信息
    /// </summary>
    public static UndergroundJson GetUndergroundConfig
    {
        get
        {
            // Built once from the StaticInfo values; later changes to StaticInfo are not picked up
            // unless undergroundConfig is cleared.
            if (null == undergroundConfig)
            {
                undergroundConfig = new UndergroundJson();
                undergroundConfig.undergroundSpeedConfig = StaticInfo.undergroundSpeedConfig;
                undergroundConfig.undergroundSpeedRank = StaticInfo.undergroundSpeedRank;
                undergroundConfig.dataRankBase = StaticInfo.dataRankBase;
            }
            return undergroundConfig;
        }
    }
    public void SetButtomMessage()
    {
        BottomBar.Init(UISkipScript.Type.Underground);
        BottomBar.SetContinueBtnCallback(ClickContinueCallback);
        BottomBar.SetBackCallback((GameObject go) =>
        {
            StaticInfo.UIMusicSource.PlayEffect(50);
            UISkipScript.ChangeScene(UISkipScript.Type.NetMode);
        });
    }
	void OnDestroy()
	{
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
		GoldItemScript.vipUpgradeCallback -= SurplusCount;
		GoldItemScript.shopDiamondCallback -= SetShopShow;
	}
    /// <summary>
    /// 活动时间
    /// </summary>
    public string GetConfigTime
    {
        get
        {
            // Expects two HH:mm:ss times separated by a comma; ParseExact gives today's date at
            // those times.
            string[] time = GetUndergroundConfig.undergroundSpeedConfig.startTime.Split(',');
            startTime = DateTime.ParseExact(time[0].Trim(), "HH:mm:ss", CultureInfo.InvariantCulture);
            endTime = DateTime.ParseExact(time[1].Trim(), "HH:mm:ss", CultureInfo.InvariantCulture);
            // For example, "20:00:00,02:00:00" produces "开放时间 20:00-次日2:00", with the next-day
            // marker added because the end hour is earlier than the start hour.
            return "开放时间 " + IsTimeLength(time[0])+"-" + (endTime.Hour < startTime.Hour ? "次日" : string.Empty) + IsTimeLength(time[1]);
        }
    }
    /// <summary>
    /// 增加时间处理
    /// </summary>
    public static string IsTimeLength(string str)
    {
        // Drops one leading zero from an HH:mm:ss string and keeps hours and minutes: "09:30:00"
        // becomes "9:30" and "21:30:00" becomes "21:30"; the string needs at least five
        // characters.
        if (str.ToCharArray()[0] == '0')
        {
            return str.Substring(1, 4);
        }
        return str.Substring(0, 5);
    }
    /// <summary>
    /// 显示剩余次数
    /// </summary>
    public void SurplusCount()
    {
		Debug.LogError ("SurplusCount");
        // The entry limit comes from the current VIP level when there is one and from the event
        // config otherwise; both branches read speedRespone, so a ranking reply must already be
        // stored.
        if (null!=NewVipManage.GetCurrentVip)
        {
            lblCount.text = "参赛次数： " + speedRespone.joinCount + "/" + NewVipManage.GetCurrentVip.speedJoinCount;
			SetShopShow();
        }
        else
        {
            lblCount.text = "参赛次数： " + speedRespone.joinCount + "/" + GetUndergroundConfig.undergroundSpeedConfig.joinCount;
        }
    }
	private IEnumerator ShowTip()
	{
		yield return new WaitForSeconds(1f);
		// Shows the not-enough-players tip once, then resets the state to 0 so it does not appear
		// again.
		if (UndergroundMatchingManager.randomState == -1)
		{
			NetWorkTool.AddCommonTip(tipParent, "匹配人数不足，请稍后再试吧！");
            UndergroundMatchingManager.randomState = 0;
		}
	}
    public void GetUnderGroundCallback(object data)
    {
        speedRespone = (SpeedRespone)data;
		// Runs on the shared MonoContext because this GameObject is still inactive, and Unity will
		// not start a coroutine on an inactive object.
		MonoContext.sharedMonoContext.StartCoroutine(GetUnderGroundCallback(speedRespone));
    }
	public IEnumerator GetUnderGroundCallback(SpeedRespone speedRespone)
	{
		// Clears the old rows and waits one frame before building the new ones.
		if (grid.transform.childCount>0)
		{
			NetWorkTool.DestoryChild (grid.transform);
			yield return 0;
		}
		if (speedRespone.result.result==0)
		{
			// Only ranks 1–30 are requested, so a player ranked lower gets a separate row under a
			// shorter clip region.
			if (speedRespone.rank.number>30)
			{
                grid.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -186, 473, 240);
                // Passes number - 1 because UndergroundItem.Init adds one back: rank 45 becomes
                // index 44 and shows as 45.
                playUnderGroundItem.Init(speedRespone.rank, speedRespone.rank.number - 1);
			}
			else
            {
                grid.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -223, 473, 310);
                playUnderGroundItem.gameObject.SetActive(false);
            }
			int i = 0;
			if (null != speedRespone.ranks && speedRespone.ranks.Count > 0)
			{
				while (i < speedRespone.ranks.Count)
				{
					// Rows load asynchronously; i travels as the extra argument and comes back as
					// array[0], so each callback knows its row.
					NetWorkTool.LoadPrefab<UndergroundItem>("UndergroundItem", grid.gameObject, (UndergroundItem underItem, object[] array) =>
					{
						underItem.Init(speedRespone.ranks[(int)array[0]],(int)array[0]);
						// Only the callback for the last index repositions the grid and shows the
						// screen.
						if ((int)array[0] == speedRespone.ranks.Count -1)
						{
							grid.Reposition();
                            ShowWindow();
						}
					}, i);
					i++;
                }
			}
			else
			{
				// The object is activated before StartCoroutine, which requires an active object.
				this.transform.gameObject.SetActive (true);
				StartCoroutine(ShowTip());
				AddTopMessage();
			}
			// Runs in both branches, so the entry count is refreshed with every successful reply.
			SurplusCount();
		}
		else
		{
			CommonConfirm.ShowWindow(speedRespone.result.result, tipParent);
		}
	}
	public void ShowWindow()
	{
		// Activates first so that StartCoroutine on this object can succeed.
		this.transform.gameObject.SetActive (true);
		AddTopMessage();
		StartCoroutine(ShowTip());
	}
	/// <summary>
	/// 开启介绍面板
	/// </summary>
	public void SettingIntroduceWindow()
	{
		// Plays effect 50 when closing and 49 when opening, then flips visibility.
		if (introduceWindow.activeSelf)
		{
			StaticInfo.UIMusicSource.PlayEffect(50);
		}
		else
		{
			StaticInfo.UIMusicSource.PlayEffect(49);
		}
		introduceWindow.SetActive(!introduceWindow.activeSelf);
	}
	/// <summary>
	/// 开启商店界面
	/// </summary>
	public void SettingShopntroduceWindow()
	{
		shopWindow.SetActive(!shopWindow.activeSelf);
		SetShopShow();
	}
	public void SetShopShow()
	{
		// Only refreshes while the shop is visible.
		if (shopWindow.activeSelf)
		{
			int cost=0;int priceCount = 0;
			if (null != NewVipManage.GetCurrentVip)
			{
				// The purchase count picks the price tier and is capped at the last entry: with
				// three entries and buyCount 5, tier 2 is used.
				cost = speedRespone.buyCount >= NewVipManage.GetCurrentVip.buyJoinSpeedCost.Count ? NewVipManage.GetCurrentVip.buyJoinSpeedCost.Count - 1 : speedRespone.buyCount;
				// The price is the second '='-separated field of the entry: "2=20" gives 20.
				priceCount = int.Parse(NewVipManage.GetCurrentVip.buyJoinSpeedCost[cost].Split('=')[1].Trim());
				lblShopPrice.text = string.Format(buyTip, NewVipManage.GetCurrentVip.buyJoinSpeedCost[cost].Split('=')[1], NewVipManage.GetCurrentVip.buyJoinSpeedCost.Count - speedRespone.buyCount);
			}
			else
			{
				cost = speedRespone.buyCount >= GetUndergroundConfig.undergroundSpeedConfig.buyCost.Count ? GetUndergroundConfig.undergroundSpeedConfig.buyCost.Count - 1 : speedRespone.buyCount;
				priceCount = int.Parse(GetUndergroundConfig.undergroundSpeedConfig.buyCost[cost].Split('=')[1].Trim());
				lblShopPrice.text = string.Format(buyTip, GetUndergroundConfig.undergroundSpeedConfig.buyCost[cost].Split('=')[1], GetUndergroundConfig.undergroundSpeedConfig.buyCost.Count - speedRespone.buyCount);
			}
			Debug.LogError(StaticInfo.Setting.pn.diamond+"   "+priceCount);
			// One colour when the player's diamonds cover the price, and red otherwise.
			lblPrice.text = priceCount <= StaticInfo.Setting.pn.diamond ? "[992800]" + priceCount : "[ff0000]" + priceCount;
		}
	}
    public void ClickContinueCallback(GameObject go)
    {
		// Entry is decided in GetTimeCallback, when the server-time reply arrives.
		StaticInfo.UIMusicSource.PlayEffect (60);
		ServerTime();
    }
    /// <param name="start">开始时间</param>
    /// <param name="end">结束时间</param>
    /// <param name="current">当前时间</param>
    public static bool IsGameTime(DateTime start, DateTime end, DateTime current)
    {
        bool result;
        // Bounds are exclusive, and full DateTime values are compared, including the date fixed
        // when the times were parsed; equal start and end never match.
        if (start < end)
        {
            result = (current > start && current < end);
        }
        else if (start > end)
        {
            // A start later than the end means the window crosses midnight: with 20:00–02:00, a
            // current time of 23:00 passes because it is after start.
            result = (current > start || current < end);
        }
        else
        {
            result = false;
        }
        return result;
    }
    public void GetTimeCallback(object data)
    {
        NET_SERVERTIME net = (NET_SERVERTIME)data;
        if (IsGameTime(startTime, endTime, net.localTime))
        {
            // Inside the window with entries left, the game goes to matching; with none left, the
            // shop is toggled.
            if (speedRespone.joinCount > 0)
            {
                UISkipScript.ChangeScene(UISkipScript.Type.UndergroundMatching);
            }
            else
            {
                SettingShopntroduceWindow();
            }
        }
        else
        {
			NetWorkTool.AddCommonTip(tipParent, "活动已结束！");
        }
    }
    public void BuyNumber()
    {
        // Purchases are capped by the number of price entries in the VIP list or in the config
        // list.
        if (speedRespone.buyCount >= (null != NewVipManage.GetCurrentVip ? NewVipManage.GetCurrentVip.buyJoinSpeedCost.Count : GetUndergroundConfig.undergroundSpeedConfig.buyCost.Count))
        {
            SettingShopntroduceWindow();
			NetWorkTool.AddCommonTip(tipParent, "您的购买次数已达上限！");
        }
        else
        {
            // Input stays blocked until BuyNumberCallback re-enables the camera.
            IsCameraEvent = false;
            BuyBankCount(StaticInfo.Setting.Uid);
        }
    }
    public void BuyNumberCallback(object data)
    {
		// Input is re-enabled first, so both success and failure leave the screen usable.
		IsCameraEvent = true;
		SpeedRespone spr = (SpeedRespone)data;
		if (spr.result.result == 0)
		{
			UISkipScript.ChangeScene(UISkipScript.Type.UndergroundMatching);
		}
		else
		{
			CommonConfirm.ShowWindow(spr.result.result, tipParent);
		}
    }
    /// <summary>
    /// 2900 展示地下界面
    /// </summary>
    /// <param name="uid">自己的uid</param>
    /// <param name="start">起始排名</param>
    /// <param name="end">结束排名</param>
    public bool GetUndergroundMessage(string uid, int start, int end)
    {
        Debug.LogError("发送");
        SpeddRequest sped = new SpeddRequest();
        sped.uid = uid;
        sped.start = start;
        sped.end = end;
        // Start asks for ranks 1–30, matching the over-30 check in the list coroutine.
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUNDERGROUNDCONFIG, sped);
        return true;
    }
    /// <summary>
    /// 530 获取服务器时间
    /// </summary>
    public bool ServerTime()
    {
        NET_SERVERTIME ns = new NET_SERVERTIME();
        // The reply comes back through Process as CMD_SERVERTIME.
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SERVERTIME, ns);
        return true;
    }
    /// <summary>
    /// 2903 购买地下世界参赛次数
    /// </summary>
    /// <param name="uid">自己的uid</param>
    public bool BuyBankCount(string uid)
    {
        SpeddRequest sped = new SpeddRequest();
        sped.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUYBANKCOUNT, sped);
        return true;
    }
}
