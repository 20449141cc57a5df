/*
 * Runs the promotion entry screen. Start hides the join panel and hooks up the network helpers.
 * JoinIn and ReturnBack take the button state: JoinIn shows the join panel and countdown or starts
 * a race, and ReturnBack restores the intro panel or leaves, each flipping LevelTypeJinJiButton's
 * static state. CallBack handles the race reply and stores the ranking. On each server time reply
 * it recomputes stage and countdown with the static GetTimeSpan, which the other screens also
 * call, then requests the ranking.
 */
using System;
using UnityEngine;

public class LevelTypeJinJiController : MonoBehaviour
{
	public GameObject TipsPoint;
	public GameObject UIWaittingPrefabPoint;
	public GameObject TimeLabel;
	public GameObject buttonLeft;
	public GameObject buttonRight;

	public GameObject ServerDescription;
	public GameObject JoinToMacth;
	public GameObject Picture;
	public GameObject BeginText;
	public GameObject Loading;

	private UI_Waitting loadscript;
	private int hour, min, second;
	private string secondStr = string.Empty;
	private string showText = string.Empty;
	private string[] koName = new string[] { "当天没比赛", "海选赛", "淘汰赛", "决赛", "比赛已结束" };

	void Start()
	{
		JoinToMacth.SetActive(false);
		BeginText.SetActive(false);

		NetworkMono.InitNetworkMono(CallBackGrobal.GlobalCallBack);
		NetworkMono.ParentPoint(UIWaittingPrefabPoint, NetworkMono.UILoading);
		NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);
	}

	void Update()
	{

		if (Application.platform == RuntimePlatform.WP8Player && Input.GetKeyDown(KeyCode.Escape))
		{
			NetworkMono.Quit();
		}
	}

	/// <summary>
	/// The JoinIn type swaps panels and the button sprite, then flips the button state so the next
	/// press races. Any other type races only for levels 1 to 3, with a random car count of 2 to
	/// 11.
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
			BeginText.SetActive(true);
			Picture.SetActive(false);
			ServerDescription.SetActive(false);
			JoinToMacth.SetActive(true);
			buttonLeft.GetComponentInChildren<UISprite>().spriteName = "005_BeginMatchButton";
			LevelTypeJinJiButton.Success01();
		}
		else if (StaticInfo.KoRaceLevel < 1 || StaticInfo.KoRaceLevel > 3)
		{
			// The notice reuses whatever the time label shows at that moment.
			NetworkMono.Show("确定", TimeLabel.GetComponent<UILabel>().text + ", 请稍候重新再试!", null);
		}
		else
		{
			LevelTypeJinJiData.CarNumber = UnityEngine.Random.Range(2, 12);
			NetworkMono.StartWait();
			TheNet.CreateTheNet(CallBack).KoRace(StaticInfo.Setting.Uid, StaticInfo.KoRaceLevel);
		}
	}

	/// <summary>
	/// Undoes JoinIn's panel and sprite swap and flips the button state back; any other type loads
	/// Cover.
	/// </summary>
	private void ReturnBack(EnumLevelTypeJinJiType type)
	{
		if (type == EnumLevelTypeJinJiType.JoinIn)
		{
			BeginText.SetActive(false);
			Picture.SetActive(true);
			ServerDescription.SetActive(true);
			JoinToMacth.SetActive(false);
			buttonLeft.GetComponentInChildren<UISprite>().spriteName = "003_JoinMatch";
			LevelTypeJinJiButton.Success01();
		}
		else
		{
			Application.LoadLevel("Cover");
		}
	}

	private void CallBack(short cmd, NetState code, object data)
	{
		if (code == NetState.ConnectionSuccess)
		{
			switch (cmd)
			{
				case CMD.CMD_KORACE:
					NET_KORACE k = (NET_KORACE)data;
					// Result 0 does nothing here and leaves the wait open; any other result closes
					// it and shows the server's text.
					if (k.result == 0)
					{
					}
					else
					{
						NetworkMono.CloseWait();
						NetworkMono.Show("确定", k.text, null);
					}
					break;
				case CMD.CMD_RACERANK:
					StaticInfo.RaceRank = (NET_RACERANK)data;
					break;
				case CMD.CMD_SERVERTIME:
					StaticInfo.ServerTime = ((NET_SERVERTIME)data).localTime;
					// The countdown runs only for levels 1 to Length; otherwise the fixed text
					// shows (0 when closed, Length + 1 when finished).
					GetTimeSpan(StaticInfo.KoConfig.timeconfig);
					if (StaticInfo.KoRaceLevel > 0 && StaticInfo.KoRaceLevel <= StaticInfo.KoConfig.timeconfig.Length)
					{
						InvokeShowTime();
					}
					else
					{
						TimeLabel.GetComponent<UILabel>().text = koName[StaticInfo.KoRaceLevel];
					}
					// Half-stage mapping: 2L-2 before stage L starts and 2L-1 while it runs. Even
					// values rank stage L-1 and odd values stage L; zero, past-end and closed
					// cases request level 0.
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
							TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, 0, 0, GlobalCMD.MY_SOCRE);
						}
						else if (orderNum > StaticInfo.KoConfig.timeconfig.Length * 2 - 1)
						{
							TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, 0, 0, GlobalCMD.MY_SOCRE);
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
						TheNet.CreateTheNet(CallBack).RaceRank(StaticInfo.Setting.Uid, 0, 0, 0, GlobalCMD.MY_SOCRE);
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

	void ShowTime()
	{
		if (StaticInfo.RaceTime <= 0)
		{
			// The countdown stops here; a server time in range starts it again.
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
		// The countdown sits inside NGUI colour tags, with [ff0033] opening the red span and [-]
		// closing it.
		TimeLabel.GetComponent<UILabel>().text = "晋级挑战赛-" + koName[StaticInfo.KoRaceLevel] + "[ff0033]（" + showText + ":" + hour + ":" + min + ":" + secondStr + "）[-]\n规则:随机匹配其他阵营玩家进行比赛，\n比赛结束根据积分排名前1000名进入晋级赛";
	}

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
	/// Sets KoRaceLevel and RaceTime for the first slot whose end is still ahead of ServerTime.
	/// Before that slot's start, RaceTime is the positive seconds until start; inside it, RaceTime
	/// is the negative seconds to its end. With slots 10:00-12:00 and 14:00-16:00: 13:00 gives
	/// level 2 and 3600, 11:30 gives level 1 and -1800, 17:00 gives level 3 and 0. A closed race
	/// gives 0 and 0.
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
			// One extra pass (i == len) wraps with i % len and marks every slot as finished. Each
			// time is parsed as today's date plus start or end plus ":00".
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

}
