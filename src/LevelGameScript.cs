/*
 * Drives the promotion race lobby screen. Start sets up the network anchors, builds the award grid
 * and calls Init, which asks the server for its time when races are open and otherwise only for
 * the ranking. CallBack turns the server time into a stage and a countdown through GetTimeSpan,
 * then requests the ranking, the random scheme and the entry status. Callback2 fills the entry and
 * purchase counters and redraws the paged top list. Starting a race goes BegionGame, then the
 * KoRace reply, then StartGameCallBack, which may offer a diamond purchase that replays BegionGame
 * through BuyCallBack; stage, timer and ranking are shared with other scenes through StaticInfo.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LevelGameScript : MonoBehaviour {

	private const int NUMBER = 5;
	public GameObject TipsPoint;
	public GameObject UIWaittingPrefabPoint;
	public GameObject PcTopAnchor;

	public int CurrentPhy;

	public UILabel lblTime;
	public int CurrentBuyPro;
	public int isGame;
	public int MaxBuyPro;
	public UILabel PromoContent;
	public GameObject sprDiamond;
	public UILabel CurrentNum;
	int intCurrent;
	public GameObject ProMains;
	public GameObject ProTopList;
	int MaxCount;
	public UILabel displayPage;
	public GameObject TopListPoint;
	public UILabel MySelfSorce;
	public UILabel MySelfTopNo;
	public UILabel[] OrderByRacing;
	public GameObject integral;
	private Action<GameObject> BuyCallBack;
	public GameObject camera;
	UIDialogBehaviour uiDialog;
	public LevelIntegration levelIntegration;

	public UIButton shieldStartButton;
	public UISprite shieldBuy;
	private int currentPage = 1;
	private int pageSize = 10;
	public static bool isStart;
	public GameObject AwardPoint;
	string showText=string.Empty;

	/// <summary>
	/// Disabling the collider blocks clicks, and background and label are greyed; both children are
	/// looked up by name on every set.
	/// </summary>
	public bool SetStartButton {
		set {
			shieldStartButton.collider.enabled = value;
			if(value) {
				shieldStartButton.transform.FindChild("Background").GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
				shieldStartButton.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.2f);
			} else {
				shieldStartButton.transform.FindChild("Background").GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
				shieldStartButton.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
			}	
		}
	}

	/// <summary>
	/// Same pattern for the buy button, which also shows or hides the diamond icon with it.
	/// </summary>
	public bool SetShieldBuy {
		set {
			shieldBuy.collider.enabled = value;
			sprDiamond.SetActive(value);
			if(value) {
				shieldBuy.color = new Color(1f, 1f, 1f);
			}  else {
				shieldBuy.color = new Color(0.5f, 0.5f, 0.5f);
			}
		}
	}

	/// <summary>
	/// ui界面初始化
	/// </summary>
	void Start () {
		StaticInfo.GotoSceneLog.Clear();
		StaticInfo.GotoSceneLog.Add(UISkipScript.Type.Promotion);
		// The network layer and its overlay anchors are set up before Init, which starts a wait
		// and sends requests through it.
		NetworkMono.InitNetworkMono(new SocketGlobalCallback.SocketGlobalHandler(CallBackGrobal.GlobalCallBack));
		NetworkMono.ParentPoint(UIWaittingPrefabPoint, NetworkMono.UILoading);
		NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);
		StartCoroutine(CreateAward());
		UITool.createPanel(PcTopAnchor,UISkipScript.TopMessage, "TopMessage",Vector3.zero,Vector3.one);
		TopMessageControl.camera = camera;
		Init();
	}

	/// <summary>
	/// 服务器请求
	/// </summary>
	public void Init() {
		// Both buttons stay off until replies arrive: InvokeShowTime re-enables start once a stage
		// is running, and SetResidueCoutn re-enables buy.
		SetStartButton = false;
		SetShieldBuy = false;
		NetworkMono.StartWait();
		// Server time comes first because stage, countdown and ranking stage all derive from it;
		// with races closed only the stage-0 ranking is fetched and scheme 0 is shown.
		if(StaticInfo.RaceOpen) {
			TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).ServerTime();
		} else {
			TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).RaceRank(StaticInfo.Setting.Uid, 0, 0, 0, 49);
			levelIntegration.SetMainUI(0);
		}
	}

	public void SearchTopList() {		
		ProMains.SetActive(false);
		ProTopList.SetActive(true);
		// MaxCount is recomputed only when there is content; otherwise the previous page count
		// stays.
		if(StaticInfo.RaceRank != null && StaticInfo.RaceRank.content != null) {
			MaxCount = CalcPage(StaticInfo.RaceRank.content.Length, pageSize);
		}
		StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
		FindMySelfScore(StaticInfo.RaceRank);
	}

	public void RefreshTopList() {
		// Routed to Callback2 so the reply redraws the paged list as well as the main top three.
		TheNet.CreateTheNet(new ANetworkData.ConnectedResult(Callback2)).RaceRank(StaticInfo.Setting.Uid, 0, SendRankingList(), 0, 49);
	}

	public void RefreshMainTopList() {
		// Expects StaticInfo.RaceRank to be non-null. At most three names are written (indices 0
		// to 2); with fewer entries the remaining labels keep their old text.
		if(StaticInfo.RaceRank.content != null) {
			for(int i = 0; i < StaticInfo.RaceRank.content.Length; ++i) {
				if (i>2) {
					break;
				}
				OrderByRacing[i].text = StaticInfo.RaceRank.content[i].name;
			}
		} else {
			for(int i = 0; i < OrderByRacing.Length; ++i) {
				OrderByRacing[i].text = "虚位以待";
			}
		}
	}


	/// <summary>
	///  计算页数
	/// </summary>
	/// <param name="count">总个数</param>
	/// <param name="pageCount">一页的放置个数</param>
	/// <returns></returns>
	public int CalcPage(int count,int pageCount)
	{
		// Ceiling division: 23 entries at 10 per page give 2 + 1 = 3 pages, 20 give 2, 0 give 0.
		int page = 0;
		if (count % pageCount == 0)
		{
			page = count / pageCount;
		}
		else
		{
			page = count / pageCount +1;
		}

		return page;
	}

	/// <summary>
	/// 创建排行榜
	/// </summary>
	/// <param name="RaceRank">排行榜消息</param>
	/// <param name="pageCount">一页个数</param>
	/// <param name="index">页数</param>
	/// <returns></returns>
	public IEnumerator CreateTopItem(NET_RACERANK RaceRank, int pageCount, int index) {	
		// Old rows are destroyed, and one frame is yielded so Unity's deferred Destroy finishes
		// before new rows are added and the grid repositions.
		if (RaceRank != null && RaceRank.content != null) {	
			DestroyRootAllChild(TopListPoint);
			yield return 0;
			int tempI = 0;
			// Page 2 at 10 per page starts at entry 10 and shows ranks 11 to 20; the loop stops
			// after pageSize rows (the field, not the argument) or at the end of the content.
			for (int i=(index-1)*pageCount; i<RaceRank.content.Length; i++)
			{
				GameObject obj = UITool.CreatGameObject("UI/OnlineLeague/TopItem", TopListPoint);
				ProTopItemScript script = obj.GetComponent<ProTopItemScript>();
				// The score is cut at its first '.', so "123.5" shows as "123分".
				script.SetTopMessage((i+1).ToString(), RaceRank.content[i].name, RaceRank.content[i].score.Split ('.')[0]+"分");
				if (++tempI>=pageSize)
				{
					break;
				}
			}
			TopListPoint.GetComponent<UIGrid>().Reposition();
			displayPage.text = currentPage +"/"+ MaxCount;
		}
	}

	public void FindMySelfScore(NET_RACERANK RaceRank) {
		if (RaceRank == null || RaceRank.content == null){
			return;
		}
		// Every entry is scanned, so if the uid occurs twice the last match wins; if it is absent
		// the labels keep their old text.
		for (int i=0; i<RaceRank.content.Length; i++)
		{
			if (RaceRank.content[i].id == StaticInfo.Setting.Uid)
			{
				this.MySelfSorce.text = RaceRank.content[i].score.Split ('.')[0]+"分";
				MySelfTopNo.text = (i+1).ToString();
			}
		}
	}

	public void BuyLeagueCount() {
		BuyLeagueCount(null);
	}
	/// <summary>
	/// 晋级赛的购买参赛次数
	/// </summary>
	public void BuyLeagueCount(GameObject go) {
		Debug.LogWarning(isGame);
		// isGame comes from the KoRace status reply; codes other than 0 and 2 show their tempArray
		// message instead of buying.
		if(this.isGame != 0 && this.isGame != 2) {
			LevelIntegration.GameQualification(this.isGame);
			return;
		}
		NetworkMono.StartWait();
		TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).RacingCount(StaticInfo.Setting.Uid, 0, StaticInfo.KoRaceLevel);
	}

	/// <summary>
	/// 切换场景
	/// </summary>
	public void ChangeSceneByGarage() {
		StaticInfo.LeaguePlayerList = null;
		StaticInfo.UIMusicSource.PlayEffect(49);
		UISkipScript.ChangeScene(UISkipScript.Type.Garage);
	}

	/// <summary>
	/// 倒计时
	/// </summary>
	void InvokeShowTime() {
		if(IsGameStage()) {
			// A positive RaceTime means seconds until the stage starts; a non-positive one is the
			// negative time left until it ends, so Abs turns both into a countdown, e.g. -1800
			// becomes 1800 seconds to the end.
			if(StaticInfo.RaceTime > 0) {
				SetStartButton = false;
				showText="离[FFFF00]"+LevelIntegration.koName[StaticInfo.KoRaceLevel]+"[ffffff]开始";
			} else {
				SetStartButton = true;
				showText="离[FFFF00]"+LevelIntegration.koName[StaticInfo.KoRaceLevel]+"[ffffff]结束";
			}
			StaticInfo.RaceTime = Math.Abs(StaticInfo.RaceTime);
			// ShowTime then runs once a second until TimeZero cancels it.
			InvokeRepeating("ShowTime", 0f, 1.0f);
		} else {
			lblTime.text = LevelIntegration.koName[StaticInfo.KoRaceLevel];
		}
	}

	void ShowTime() {
		// Counts the shared timer down by one each second; TimeZero is handed to ConvertSecond as
		// its callback.
		StaticInfo.RaceTime--;
		lblTime.text = ConvertObj.ConvertSecond(StaticInfo.RaceTime,showText+"[ff7640]", "[ffffff]", TimeZero);
	}

	public void TimeZero() {
		// Stopping the timer and rerunning Init refetches the server time, so the next stage and
		// countdown are recomputed.
		CancelInvoke("ShowTime");
		Init();
	}

	/// <summary>
	/// 当前是否在游戏时间
	/// </summary>
	public static bool IsGameStage() {
		// Levels 1 to Length mean GetTimeSpan found a window that has not ended; 0 (nothing
		// computed) and Length + 1 (all windows over) are false.
		return StaticInfo.KoRaceLevel > 0 && StaticInfo.KoRaceLevel <= StaticInfo.KoConfig.timeconfig.Length;
	}

	/// <summary>
	/// 发送开始请求
	/// </summary>
	public void BegionGame(GameObject go) {
		BegionGame();
		// Cleared after resending, so the purchase that led here does not trigger another start.
		BuyCallBack = null;
	}

	public void StartGameCallBack(int gamesState) {
		// Code 0 enters the garage, 3 offers a way back or to career mode, and 2 means no entries
		// are left: BegionGame is subscribed so a successful purchase resends the start, and
		// cancelling unsubscribes it.
		switch(gamesState) {
		case 0:
			ChangeSceneByGarage();
			break;
		case 3:
			TipsObject.Init(LevelIntegration.tempArray[isGame], "返  回", "生涯模式", 
				new UIEventListener.VoidDelegate[]{(GameObject go) => {
					TipsObject.gameObject.SetActive(false);
				}, SkipLevel});
			break;
		case 2:
			BuyCallBack += BegionGame;
			TipsObject.Init("花费少少的5个钻石补充一次机会吧\n\n今日还能购买"
				+ (MaxBuyPro - CurrentBuyPro)+ "/"+ MaxBuyPro, "返  回", "确  定", 
				new UIEventListener.VoidDelegate[]{(GameObject go) => {
					BuyCallBack -= BegionGame;
					TipsObject.gameObject.SetActive(false);
				}, BuyLeagueCount});
			break;
		default:
			LevelIntegration.GameQualification(gamesState);
			break;
		}
	}
	public void BegionGame() {
		NetworkMono.StartWait();
		TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).KoRace(StaticInfo.Setting.Uid, StaticInfo.KoRaceLevel);
	}

	public UIDialogBehaviour TipsObject {
		get {
			// The dialog is created once under TipsPoint and copies its position and scale; every
			// read also activates it, so reading the property shows the dialog.
			if(uiDialog == null) {
				uiDialog = UIDialogFactory.CreateDialog(0, TipsPoint);
				uiDialog.transform.parent = TipsPoint.transform;
				uiDialog.transform.position = TipsPoint.transform.position;
				uiDialog.transform.localScale = TipsPoint.transform.localScale;
			}
			uiDialog.gameObject.SetActive(true);
			return uiDialog;
		}
	}

	public void SkipLevel(GameObject go) {
		UISkipScript.ChangeScene(UISkipScript.Type.Level);
	}

	public int SendRankingList() {
		int koId = 0;
		// Before a stage starts (positive RaceTime) the previous stage's ranking is requested,
		// during it the current one: level 2 with RaceTime 600 gives 1. Races closed or level 0
		// give 0.
		if(StaticInfo.RaceOpen && StaticInfo.KoRaceLevel != 0) {
			if(StaticInfo.RaceTime > 0) {
				koId = StaticInfo.KoRaceLevel - 1;
			} else {
				koId = StaticInfo.KoRaceLevel;
			}
		}
		return koId;
	}

	void CallBack(short cmd, NetState code, object data) {
		// Replies that are not ConnectionSuccess are ignored, and the wait overlay stays up.
		if(code == NetState.ConnectionSuccess) {
			NetworkMono.CloseWait();
			switch(cmd) {
			case CMD.CMD_SERVERTIME:
				NET_SERVERTIME nsTemp = (NET_SERVERTIME)data;
				StaticInfo.ServerTime = nsTemp.localTime;
				GetTimeSpan(StaticInfo.KoConfig.timeconfig);
				// Taken before InvokeShowTime, which replaces RaceTime with its absolute value and
				// so erases the sign this decision reads.
				int rankKoId = SendRankingList();
				InvokeShowTime();
				NetworkMono.StartWait();
				TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).RaceRank(StaticInfo.Setting.Uid, 0, rankKoId, 0, 49);
				if(IsGameStage()) {
					// RandomUser picks the scheme shown by SetMainUI; this KoRace goes to
					// Callback2 and only fetches entry counts, it does not start a race.
					TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).RandomUser(StaticInfo.Setting.Uid, 2, 0, StaticInfo.KoRaceLevel, 12);
					TheNet.CreateTheNet(new ANetworkData.ConnectedResult(Callback2)).KoRace(StaticInfo.Setting.Uid, StaticInfo.KoRaceLevel);
				} else {
					levelIntegration.SetMainUI(0);
				}
				break;
			case CMD.CMD_RANDOMUSER:
				StaticInfo.KoConfig.random = (NET_RANDOMUSER)data;
				levelIntegration.SetMainUI(StaticInfo.KoConfig.random.random);
				break;
			case CMD.CMD_RACERANK:
				StaticInfo.RaceRank = (NET_RACERANK)data;
				RefreshMainTopList();
				break;
			case CMD.CMD_BUYCOUNTBYDIAMOND:
				HResult hr = (HResult)data;
				// Result 0 raises both the bought count and the remaining entries by one; a
				// pending BuyCallBack means the purchase came from a start attempt, so it retries
				// the start.
				if(hr.result == 0) {
					CurrentBuyPro++;
					intCurrent++;
					SetResidueCoutn();
					if(BuyCallBack != null) {
						BuyCallBack(null);
					} else {
						NetworkMono.Show("确定","购买参赛次数成功！", null);
					}
				} else {
					LevelIntegration.GameQualification(hr.result);
				}
				break;
			case CMD.CMD_KORACE:
				NET_KORACE nkTemp1 = (NET_KORACE)data;
				StartGameCallBack(nkTemp1.result);
				break;
			}
		}
	}

	public void SetResidueCoutn() {
		// At the limit the price is replaced by a notice and buying is disabled.
		if(CurrentBuyPro >= MaxBuyPro) {
			PromoContent.text = "已达上限";
			SetShieldBuy = false;
		} else {
			PromoContent.text = "5";
			SetShieldBuy = true;
		}
		CurrentNum.text = intCurrent.ToString();
	}

	void Callback2(short cmd, NetState code, object data) {
		if(code == NetState.ConnectionSuccess) {
			NetworkMono.CloseWait();
			switch(cmd) {
			case CMD.CMD_KORACE:
				NET_KORACE nkTemp = (NET_KORACE)data;
				// With no secret nothing is updated and buying stays disabled.
				if(string.IsNullOrEmpty(nkTemp.secret)) {
					return;
				}
				isGame = nkTemp.result;
				// The secret is three '#'-separated integers: "3#1#2" gives 1 bought, a maximum of
				// 2, and 5 + 1 - 3 = 3 remaining entries.
				string[] strTemp = nkTemp.secret.Split('#');
				CurrentBuyPro = int.Parse(strTemp[1]);
				MaxBuyPro = int.Parse(strTemp[2]);
				intCurrent = 5 + CurrentBuyPro - int.Parse(strTemp[0]);
				SetResidueCoutn();
				break;
			case CMD.CMD_RACERANK:
				StaticInfo.RaceRank = (NET_RACERANK)data;
				if(StaticInfo.RaceRank != null && StaticInfo.RaceRank.content != null) {
					MaxCount = CalcPage(StaticInfo.RaceRank.content.Length, pageSize);
				}
				RefreshMainTopList();
				StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
				break;
			}
		}
	}
	/// <summary>
	/// 上一页
	/// </summary>
	public void BackIndex() {
		// Returns on page 1; the clamp keeps the page at 1 or above.
		if(currentPage == 1)
			return;
		if (--currentPage<1)
		{
			currentPage=1;
		}		
		StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
	}

	public void NextIndex() {
		 // Stops at the last page and clamps to MaxCount.
		 if (currentPage==MaxCount)
		{
			return;
		}
		if (++currentPage>MaxCount)
		{
			currentPage=MaxCount;
		}
		StartCoroutine(CreateTopItem(StaticInfo.RaceRank, pageSize, currentPage));
	}

	public void OpenIntegral() {
		integral.SetActive(true);
		// Fills the full scoring list for the scheme last chosen by SetMainUI.
		levelIntegration.SetIntegration();
	}
	public void CloseIntegral() {
		integral.SetActive(false);
	}

	public void TopListReturn() {
		ProMains.SetActive(true);
		ProTopList.SetActive(false);
	}

	public void ReturnBack() {
		// The network object is handed to saveNetMono before the scene change.
		NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
		UISkipScript.ChangeScene(UISkipScript.Type.Networking);
	}

	/// <summary>
	/// 转换比赛时间
	/// </summary>
	/// <param name="timeConfig"></param>
	public static void GetTimeSpan(StringPair[] timeConfig) {
		// Windows are checked in order as "HH:mm" times on the server's date. The first one that
		// has not started gives seconds until its start, and a running one sets isStart with a
		// negative time until its end. If all windows are over, the level ends at Length + 1, and
		// at 1 for an empty config. Example: windows 10:00–11:00 and 20:00–21:00 at 15:00 give
		// level 2 with RaceTime 18000.
		isStart = false;
		StaticInfo.RaceTime = 0.0f;
		StaticInfo.KoRaceLevel = 0;
		for(int i = 0; i < timeConfig.Length; ++i) {
			DateTime bTime = DateTime.Parse(StaticInfo.ServerTime.ToString("yyyy-MM-dd") + " " + timeConfig[i].start + ":00");
			DateTime eTime = DateTime.Parse(StaticInfo.ServerTime.ToString("yyyy-MM-dd") + " " + timeConfig[i].end + ":00");
			int state = DateTime.Compare(StaticInfo.ServerTime, bTime);
			int state2 = DateTime.Compare(StaticInfo.ServerTime, eTime);
			StaticInfo.KoRaceLevel = i + 1;
			if(state< 0) {
				StaticInfo.RaceTime = bTime.Subtract(StaticInfo.ServerTime).TotalSeconds;
				return;
			} else if(state2< 0) {
				isStart = true;
				StaticInfo.RaceTime = StaticInfo.ServerTime.Subtract(eTime).TotalSeconds;
				return;
			}
		}
		StaticInfo.KoRaceLevel++;
	}

	public IEnumerator CreateAward() {
		// Only the first bag entry with this ID is used; with no match the award grid is left as
		// it is.
		for (int i=0; i<StaticInfo.BagData.Length; i++)
		{
			if (StaticInfo.BagData[i].ID=="651eb3c64e5f408095c14f004a05a728")
			{
				DestroyRootAllChild(AwardPoint);
				// Yields a frame so the destroyed icons are gone before new ones are added.
				yield return 0;	
				Bag.BagItem[] temp = StaticInfo.BagData[i].BagItems;		
				for (int j=0; j<temp.Length; j++)
				{				
					GameObject obj = UITool.CreatGameObject("UI/GiftBag/GiftBag", AwardPoint);
					obj.GetComponent<GiftBagItem>().icon.spriteName = temp[j].GiftPrefabName;
				}
				AwardPoint.GetComponent<UIGrid>().Reposition();
				break;
			}
		}
	}

	public void DestroyRootAllChild(GameObject root) {
		// The result includes the root's own Transform at index 0 plus all descendants, so the
		// root itself is skipped.
		Transform[] trans = root.GetComponentsInChildren<Transform>();
		if (trans.Length>1)
		{
			for (int i=1; i<trans.Length; i++)
			{
				Destroy(trans[i].gameObject);
			}		
		}		
		root.GetComponent<UIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Replaces the league list with NUMBER random opponents; Random.Range with ints excludes its
	/// upper bound, so the car index stays in range.
	/// </summary>
	public void NewStartGame() {
		StaticInfo.PromotionTypeID = 0;
		LeagueRandPlayer.ResetAINameID();
		if(StaticInfo.LeaguePlayerList == null)
			StaticInfo.LeaguePlayerList = new List<LeagueRandPlayer>();
		StaticInfo.LeaguePlayerList.Clear();
		for(int i = 0; i < NUMBER; ++i) {
			LeagueRandPlayer temp = new LeagueRandPlayer();
			temp.playerName = LeagueRandPlayer.GetRandName();
			temp.car = StaticInfo.CarData[UnityEngine.Random.Range(0, StaticInfo.CarData.Length)];
			temp.loadingHeadIcon = LeagueRandPlayer.GetHeadIconName();
			StaticInfo.LeaguePlayerList.Add(temp);
		}
		UISkipScript.ChangeScene(UISkipScript.Type.Garage);
	}
}
