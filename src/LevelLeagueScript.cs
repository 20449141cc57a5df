/*
 * Runs the league promotion screen. Start sets up the network helpers and the top message, then
 * JoinIn sends a config request, and CallBack chains the replies. The config reply asks for server
 * time. The time reply runs LevelTypeJinJiController.GetTimeSpan to set stage and countdown in
 * StaticInfo, then asks for attempt counts (handled in Callback2) and for the ranking. The ranking
 * reply fills the top three names and starts the countdown through the private JoinIn. The static
 * leagueType, flipped by Success01, makes the next JoinIn press start a race instead of a refresh.
 */
using System;
using UnityEngine;
using System.Collections;

public class LevelLeagueScript : MonoBehaviour
{
	public GameObject TipsPoint;
	public GameObject UIWaittingPrefabPoint;
	private GameObject TopMessageObj;
	private const int NUMBER = 5;
	public GameObject TimeLabel;
	public GameObject buttonLeft;
	public GameObject buttonRight;
	public GameObject ruleLabel;
	public UILabel CurrentNum;
	public UILabel PromoContent;
	public UILabel[] OrderByRacing;
	public UILabel displayPage;

	public GameObject AwardPoint;
	private static EnumLevelTypeJinJiType returnType;

	public GameObject TopListPoint;
	public GameObject ProMains;
	public GameObject ProTopList;
	public UILabel MySelfSorce;
	public UILabel MySelfTopNo;

	/**
	* 体力相关
	* */
	public bool isOpenRacing = false;
	public int CurrentPhy;
	public string uRaceType;
	public int uRaceLevel;
	private int pageSize = 10;
	private int currentPage = 1;
	/// <summary>
	/// Static, so it outlives the scene and is shared by every instance. JoinIn means the next
	/// JoinIn() call refreshes the data; any other value means it starts a race.
	/// </summary>
	public static EnumLevelTypeJinJiType leagueType;
	private UI_Waitting loadscript;
	/// <summary>
	/// Leaderboard page count, set by SearchTopList; it stays 0 until a ranking with content has
	/// been shown.
	/// </summary>
	private int MaxCount = 0;
	public int CurrentBuyPro = 0;
	public int MaxBuyPro = 0;
	private int hour, min, second;
	private string secondStr = string.Empty;
	private string showText = string.Empty;
	/// <summary>
	/// Indexed by StaticInfo.KoRaceLevel. GetTimeSpan sets 0 when the race is closed and
	/// timeconfig.Length + 1 once every slot has ended, so with three slots the last entry is the
	/// one used.
	/// </summary>
	private string[] koName = new string[] { "当天没比赛", "海选赛", "淘汰赛", "决赛", "比赛已结束" };

	void Start ()
	{

		StaticInfo.GotoSceneLog.Clear();
		StaticInfo.GotoSceneLog.Add(UISkipScript.Type.LoadingLeague);

		NetworkMono.InitNetworkMono(CallBackGrobal.GlobalCallBack);
		NetworkMono.ParentPoint(UIWaittingPrefabPoint, NetworkMono.UILoading);
		NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);
		// The top message is cloned from a shared prefab and placed under the PcTopAnchor object
		// at unit scale.
		TopMessageObj = Instantiate(UISkipScript.TopMessage) as GameObject;
		TopMessageObj.name = "TopMessage";
		TopMessageObj.transform.parent = GameObject.Find("PcTopAnchor").transform;
		TopMessageObj.transform.localScale = Vector3.one;
		TopMessageControl.camera = GameObject.Find("PCMainCamera");
		
		// Replaces the list filled just above, so the log ends up holding only Promotion.
		StaticInfo.GotoSceneLog = new ArrayList();
		StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Promotion);

		// Forces the refresh path, so the first JoinIn call fetches config, time and ranking
		// rather than starting a race.
		leagueType = EnumLevelTypeJinJiType.JoinIn;
		JoinIn();
	}

	void Update()
	{
		// On Windows Phone the back key arrives as Escape and quits through NetworkMono.
		if (Application.platform == RuntimePlatform.WP8Player && Input.GetKeyDown(KeyCode.Escape))
		{
			NetworkMono.Quit();
		}
	}

	/// <summary>
	/// Toggles leagueType between JoinIn and ReturnBack, and returnType between its default value
	/// and JoinIn. Two calls restore both.
	/// </summary>
	public static void Success01()
	{
		leagueType = (leagueType == EnumLevelTypeJinJiType.JoinIn) ? EnumLevelTypeJinJiType.ReturnBack : EnumLevelTypeJinJiType.JoinIn;
		returnType = (returnType == 0) ? EnumLevelTypeJinJiType.JoinIn : 0;
	}

	public void ChangeSceneByGarage()
	{
		StaticInfo.LeaguePlayerList = null;
		StaticInfo.UIMusicSource.PlayEffect(49);
		UISkipScript.ChangeScene(UISkipScript.Type.Garage);
	}

	/// <summary>
	/// With leagueType JoinIn this starts the request chain handled in CallBack; otherwise it goes
	/// to JoinIn(leagueType), which starts a race. The ranking reply leaves leagueType at
	/// ReturnBack, so a second press races.
	/// </summary>
	public void JoinIn()
	{
		if (leagueType == EnumLevelTypeJinJiType.JoinIn)
		{
			NetworkMono.StartWait();
			TheNet.CreateTheNet(CallBack).KoConfig(StaticInfo.Setting.Uid, 0);
		}
		else
		{
			JoinIn(leagueType);
		}
	}

	/// <summary>
	/// The JoinIn type shows the countdown when KoRaceLevel names a configured slot, or else the
	/// fixed stage text. It then flips leagueType so the next public JoinIn races. Any other type
	/// starts the race.
	/// </summary>
	private void JoinIn(EnumLevelTypeJinJiType type)
	{
		if (type == EnumLevelTypeJinJiType.JoinIn)
		{
			if (StaticInfo.KoRaceLevel > 0 && StaticInfo.KoRaceLevel <= StaticInfo.KoConfig.timeconfig.Length)
			{
				InvokeShowTime();
			}
			else
			{
				TimeLabel.GetComponent<UILabel>().text = koName[StaticInfo.KoRaceLevel];
			}
			Success01();
		}
		else
		{
			BegionGame();
		}
	}

	/// <summary>
	/// Only levels 1 to 3 may race; other levels get a notice built from the stage text. CarNumber
	/// gets 2 to 11, because Random.Range with ints excludes the upper bound. The success reply in
	/// CallBack then moves to the garage.
	/// </summary>
	public void BegionGame()
	{
		string[] koName = { "当天没比赛", "海选赛", "淘汰赛", "决赛", "比赛已结束" };
		if (StaticInfo.KoRaceLevel < 1 || StaticInfo.KoRaceLevel > 3)
		{
			NetworkMono.Show("确定", koName[StaticInfo.KoRaceLevel] + ", 请稍候重新再试!", null);
		}
		else
		{

			LevelTypeJinJiData.CarNumber = UnityEngine.Random.Range(2, 12);
			NetworkMono.StartWait();
			TheNet.CreateTheNet(CallBack).KoRace(StaticInfo.Setting.Uid, StaticInfo.KoRaceLevel);
		}
	}

	/// <summary>
	/// The JoinIn type only flips the state; any other type loads the Cover scene.
	/// </summary>
	private void ReturnBack(EnumLevelTypeJinJiType type)
	{
		if (type == EnumLevelTypeJinJiType.JoinIn)
		{
			Success01();
		}
		else
		{
			Application.LoadLevel("Cover");
		}
	}

	private void Callback2(short cmd, NetState code, object data)
	{
		if (code == NetState.ConnectionSuccess)
		{
			switch (cmd)
			{
				case CMD.CMD_KORACE:
					NetworkMono.CloseWait();
					NET_KORACE k = (NET_KORACE)data;
					if (k.result == 0)
					{
						if (string.IsNullOrEmpty(k.secret))
						{
							return;
						}
						// secret is read as three '#'-separated integers, and free attempts left
						// are 5 minus the first. Example "3#1#4": m = 2, shown as 2/5. Example
						// "6#2#4": m = -1, so the paid branch shows 2 + 5 - 6 = 1 over 4.
						string[] n = k.secret.Split('#');
						int m = 5 - int.Parse(n[0]);
						CurrentBuyPro = int.Parse(n[1]);
						MaxBuyPro = int.Parse(n[2]);
						if (m <= 0)
						{
							PromoContent.text = "付费参赛 ";
							CurrentNum.text = (CurrentBuyPro + 5 - int.Parse(n[0])) + "/" + MaxBuyPro;
						}
						else
						{
							CurrentPhy = m;
							CurrentNum.text = CurrentPhy + "/5 次";
						}
						// isOpenRacing is set and the award icons are rebuilt only on result 0.
						isOpenRacing = true;
						StartCoroutine(CreateAward());
					}
					else if (k.result == 5)
					{
						CurrentNum.text = "5/5 次";
						isOpenRacing = false;
						NetworkMono.Show("确定", "晋级赛尚未开启!", null);
					}
					else
					{
						NetworkMono.Show("确定", "晋级赛尚未开启!", null);
					}
					break;
				// Result 0 and result 3 each get a notice; any other result just closes the wait.
				case CMD.CMD_BUYCOUNTBYDIAMOND:
					NetworkMono.CloseWait();
					HResult a = (HResult)data;
					if (a.result == 0)
					{
						NetworkMono.Show("确定", "购买参赛次数成功！", null);
					}
					else if (a.result == 3)
					{
						NetworkMono.Show("确定", "晋级赛的参赛次数已达上限啦~请下次再来吧！", null);
					}
					break;
			}
		}
		else
		{
			// Any non-success state closes the wait and shows the connection failure notice,
			// whatever cmd was.
			NetworkMono.CloseWait();
			NetworkMono.Show("确定", "网络连接失败, 请稍候重新连接!", null);
		}
	}

	private void CallBack(short cmd, NetState code, object data)
	{
		if (code == NetState.ConnectionSuccess)
		{
			NetworkMono.CloseWait();
			switch (cmd)
			{
				case CMD.CMD_KORACE://60
					NET_KORACE k = (NET_KORACE)data;
					// Result 0 leaves for the garage. Results 8 and 11 each get their own notice,
					// and every other result gets a shared one.
					if (k.result == 0)
					{
						ChangeSceneByGarage();
					}
					else if (k.result == 8)
					{
						NetworkMono.Show("确定", "金币不够哦~！", null);
					}
					else if (k.result == 11)
					{
						NetworkMono.Show("确定", "钻石不够哦~！", null);
					}
					else
					{
						NetworkMono.Show("确定", "比赛还未开始哦~！", null);
					}
					break;
				case CMD.CMD_RACERANK://100
					StaticInfo.RaceRank = (NET_RACERANK)data;
					// Fills at most the first three labels. A shorter list leaves the remaining
					// labels as they were, and null content puts the placeholder in every label.
					if (StaticInfo.RaceRank.content != null)
					{
						for (int i = 0; i < StaticInfo.RaceRank.content.Length; i++)
						{
							if (i > 2)
								break;
							OrderByRacing[i].text = StaticInfo.RaceRank.content[i].name;
						}
					}
					else
					{
						for (int j = 0; j < OrderByRacing.Length; j++)
						{
							OrderByRacing[j].text = "虚位以待";
						}
					}
					// A reply can arrive while leagueType is ReturnBack, such as after the
					// countdown expires and re-requests server time. Flipping it back first means
					// the flip inside JoinIn(JoinIn) always ends at ReturnBack.
					if (leagueType != EnumLevelTypeJinJiType.JoinIn)
					{
						Success01();
					}
					JoinIn(EnumLevelTypeJinJiType.JoinIn);
					NetworkMono.CloseWait();
					break;
				case CMD.CMD_KOCONFIG://50
					NET_KOCONFIG kc = (NET_KOCONFIG)data;
					// Only opened == 1 counts as open.
					StaticInfo.RaceOpen = kc.opened == 1;
					uRaceType = kc.racetype;
					uRaceLevel = kc.racelevel;
					TheNet.CreateTheNet(CallBack).ServerTime();
					break;
				case CMD.CMD_SERVERTIME://530
					// ServerTime must be stored before GetTimeSpan, which computes from it. The
					// attempt request and the ranking request are sent together, and each reply is
					// handled on its own.
					StaticInfo.ServerTime = ((NET_SERVERTIME)data).localTime;
					LevelTypeJinJiController.GetTimeSpan(StaticInfo.KoConfig.timeconfig);
					NetworkMono.StartWait();
					TheNet.CreateTheNet(Callback2).KoRace(StaticInfo.Setting.Uid, StaticInfo.KoRaceLevel);
					// orderNum counts half-stages: 2L-2 while stage L waits to start, and 2L-1
					// while it runs (RaceTime <= 0). Even values ask for the ranking of stage L-1
					// and odd values for stage L. Zero and values past the last slot use
					// KoRaceLevel itself. Example: L = 2 not started gives 2, so ranking level 1;
					// L = 2 running gives 3, so ranking level 2.
					if (StaticInfo.RaceOpen && StaticInfo.KoRaceLevel != 0)
					{
						int orderNum = 0;
						if (StaticInfo.RaceTime > 0)
						{
							orderNum = StaticInfo.KoRaceLevel * 2 - 2;
						}
						else
						{
							orderNum = StaticInfo.KoRaceLevel * 2 - 1;
						}
						if (orderNum == 0)
						{
							TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, GlobalCMD.MY_SOCRE);
						}
						else if (orderNum > StaticInfo.KoConfig.timeconfig.Length * 2 - 1)
						{
							TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, GlobalCMD.MY_SOCRE);
						}
						else if (orderNum % 2 == 0)
						{
							TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, orderNum / 2, 0, GlobalCMD.MY_SOCRE);
						}
						else
						{
							TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, (orderNum + 1) / 2, 0, GlobalCMD.MY_SOCRE);
						}
					}
					else
					{
						TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel, 0, GlobalCMD.MY_SOCRE);
					}
					break;

			}
		}
		else
		{
			NetworkMono.CloseWait();
			NetworkMono.Show("确定", "网络连接失败, 请稍候重新连接!", null);
		}
	}

	/// <summary>
	/// Does nothing on page 1; otherwise steps back one page and redraws.
	/// </summary>
	public void BackIndex()
	{
		if (currentPage == 1)
			return;
		currentPage = currentPage - 1;
		if (currentPage < 1)
		{
			currentPage = 1;
		}
		StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
	}

	/// <summary>
	/// Steps forward one page, clamped to MaxCount, and redraws.
	/// </summary>
	public void NextIndex()
	{
		if (currentPage == MaxCount)
			return;
		currentPage = currentPage + 1;
		if (currentPage > MaxCount)
		{
			currentPage = MaxCount;
		}
		StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
	}

	/// <summary>
	/// Switches panels and recomputes the page count when there is content, then draws the current
	/// page and the player's own row. currentPage is not reset, so reopening keeps the last page
	/// shown.
	/// </summary>
	public void SearchTopList()
	{
		ProMains.SetActive(false);
		ProTopList.SetActive(true);
		if (StaticInfo.RaceRank != null && StaticInfo.RaceRank.content != null)
		{
			MaxCount = CalcPage(StaticInfo.RaceRank.content.Length, pageSize);
		}
		StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
		FindMySelfScore(StaticInfo.RaceRank);
	}

	/// <summary>
	/// Ceiling division: 25 items at 10 a page gives 2 + 1 = 3, and 20 gives 2. pageCount must be
	/// nonzero.
	/// </summary>
	public int CalcPage(int count, int pageCount)
	{
		return ((count % pageCount) == 0) ? (count / pageCount) : ((count / pageCount) + 1);
	}

	public void TopListReturn()
	{
		ProMains.SetActive(true);
		ProTopList.SetActive(false);
	}

	/*Create item */
	public IEnumerator CreateTopItem(NET_RACERANK RaceRank, int pageCount, int index)
	{
		// Clears the old rows, then waits a frame so Unity's deferred Destroy has removed them
		// before the grid repositions. Rows are added from (index - 1) * pageCount and stop after
		// pageSize rows or at the list end. Page 3 at 10 a page starts at item 20, numbered 21.
		if (RaceRank != null && RaceRank.content != null)
		{
			DestroyRootAllChild(TopListPoint);
			yield return 0;
			int tempI = 0;
			for (int i = (index - 1) * pageCount; i < RaceRank.content.Length; i++)
			{
				GameObject obj = UITool.CreatGameObject("UI/OnlineLeague/TopItem", TopListPoint);
				ProTopItemScript script = obj.GetComponent<ProTopItemScript>();
				script.No.text = (i + 1).ToString();
				script.Name.text = RaceRank.content[i].name;
				// Keeps only the part before the first '.', so 1520.75 shows as 1520.
				script.Score.text = RaceRank.content[i].score.Split('.')[0] + "分";
				if (++tempI >= pageSize)
				{
					break;
				}
			}
			TopListPoint.GetComponent<UIGrid>().Reposition();
			displayPage.text = currentPage + "/" + MaxCount;
		}
	}

	/// <summary>
	/// Scans every entry for the player's Uid. The last match wins, and with no match the labels
	/// keep their old text.
	/// </summary>
	public void FindMySelfScore(NET_RACERANK RaceRank)
	{
		if (RaceRank == null || RaceRank.content == null)
			return;
		for (int i = 0; i < RaceRank.content.Length; i++)
		{
			if (RaceRank.content[i].id == StaticInfo.Setting.Uid)
			{
				MySelfSorce.text = RaceRank.content[i].score.Split('.')[0] + "分";
				MySelfTopNo.text = (i + 1).ToString();
			}
		}
	}

	/// <summary>
	/// GetComponentsInChildren returns root's own Transform at index 0 plus every active
	/// descendant. Starting at 1 therefore destroys the children but keeps root.
	/// </summary>
	public void DestroyRootAllChild(GameObject root)
	{
		Transform[] ts = root.GetComponentsInChildren<Transform>();
		if (ts.Length > 1)
		{
			for (int i = 1; i < ts.Length; i++)
			{
				Destroy(ts[i].gameObject);
			}
		}
		root.GetComponent<UIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Called every second by InvokeRepeating. It splits RaceTime into h:m:s, padding only the
	/// seconds (3725 gives 1:2:05), then counts down one. At zero it stops and asks for server
	/// time, and the CallBack chain recomputes the stage.
	/// </summary>
	void ShowTime()
	{
		if (StaticInfo.RaceTime <= 0)
		{
			StaticInfo.RaceTime = 0;
			CancelInvoke("ShowTime");
			TheNet.CreateTheNet(CallBack).ServerTime();
			return;
		}
		hour = (int)(StaticInfo.RaceTime / 3600);
		min = (int)((StaticInfo.RaceTime - hour * 3600) / 60);
		second = (int)((StaticInfo.RaceTime - 3600 * hour - 60 * min));
		secondStr = second < 10 ? "0" + second : string.Empty + second;
		StaticInfo.RaceTime--;
		TimeLabel.GetComponent<UILabel>().text = "(" + showText + ":" + hour + ":" + min + ":" + secondStr + ")";
		ruleLabel.GetComponent<UILabel>().text = "规则:随机匹配其他阵营玩家进行比赛，\n比赛结束根据积分排名前1000名进入晋级赛";
	}

	/// <summary>
	/// The sign from GetTimeSpan picks the label: positive means time until start, zero or negative
	/// means time until end. The magnitude is then counted down. CancelInvoke first keeps a single
	/// repeating ShowTime.
	/// </summary>
	void InvokeShowTime()
	{
		if (StaticInfo.RaceTime > 0)
		{
			showText = "开始还剩";
		}
		else
		{
			showText = "结束还剩";
		}
		StaticInfo.RaceTime = System.Math.Abs(StaticInfo.RaceTime);
		CancelInvoke("ShowTime");
		InvokeRepeating("ShowTime", 0, 1);
	}

	/// <summary>
	/// Same computation as LevelTypeJinJiController.GetTimeSpan, which is the copy this file calls.
	/// </summary>
	public static void GetTimeSpan(StringPair[] timeConfig)
	{
		if (!StaticInfo.RaceOpen)
		{
			StaticInfo.RaceTime = 0;
			StaticInfo.KoRaceLevel = 0;
		}
		else
		{
			for (int i = 0, len = timeConfig.Length; i <= len; i++)
			{
				DateTime beginTime = DateTime.Parse(StaticInfo.ServerTime.ToString("yyyy-MM-dd") + " " + timeConfig[i % len].start + ":00");
				DateTime endTime = DateTime.Parse(StaticInfo.ServerTime.ToString("yyyy-MM-dd") + " " + timeConfig[i % len].end + ":00");
				int bbegin = DateTime.Compare(StaticInfo.ServerTime, beginTime);
				int ttend = DateTime.Compare(StaticInfo.ServerTime, endTime);
				StaticInfo.KoRaceLevel = i + 1;
				if (i == len)
				{
					StaticInfo.RaceTime = 0;
					break;
				}
				if (bbegin < 0)
				{
					StaticInfo.RaceTime = beginTime.Subtract(StaticInfo.ServerTime).TotalSeconds;
					break;
				}
				else if (ttend < 0)
				{
					StaticInfo.RaceTime = StaticInfo.ServerTime.Subtract(endTime).TotalSeconds;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Finds the first bag entry with this fixed ID and rebuilds one gift icon per item, yielding a
	/// frame after clearing. Without such an entry nothing changes.
	/// </summary>
	public IEnumerator CreateAward()
	{
		for (int i = 0; i < StaticInfo.BagData.Length; i++)
		{
			if (StaticInfo.BagData[i].ID == "651eb3c64e5f408095c14f004a05a728")
			{
				DestroyRootAllChild(AwardPoint);
				yield return 0;
				Bag.BagItem[] temp = StaticInfo.BagData[i].BagItems;
				for (int j = 0; j < temp.Length; j++)
				{
					GameObject obj = UITool.CreatGameObject("UI/GiftBag/GiftBag", AwardPoint);
					obj.GetComponent<GiftBagItem>().icon.spriteName = temp[j].GiftPrefabName;
				}
				AwardPoint.GetComponent<UIGrid>().Reposition();
				break;
			}
		}
	}

	/// <summary>
	/// Stage levels outside 1 to 3 fall back to 1 for the purchase request, whose reply goes to
	/// Callback2.
	/// </summary>
	public void BuyLeagueCount()
	{
		int level = 1;
		if (StaticInfo.KoRaceLevel >= 4 || StaticInfo.KoRaceLevel <= 0)
		{
			level = 1;
		}
		else
		{
			level = StaticInfo.KoRaceLevel;
		}
		NetworkMono.StartWait();
		TheNet.CreateTheNet(Callback2).RacingCount(StaticInfo.Setting.Uid, 0, level);
	}
}
