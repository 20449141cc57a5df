/*
 * Fetches race settings on start and shows a countdown. Start does nothing until GuideOrderID
 * reaches 6, hides the icon and requests RaceConfig if KoConfig is not cached, otherwise KoConfig
 * directly. CallBack chains the replies: race config is stored and KoConfig requested; an opened
 * KoConfig records type and level and asks for server time; server time computes RaceTime and, in
 * the game stage, starts ShowTime every second. ShowTime counts RaceTime down; TimeZero, handed to
 * the formatter, cancels it and reruns Start.
 */
using UnityEngine;
using System;

public class PromotedLevel : MonoBehaviour {
	public UILabel lblTime;
	public static bool isKconfig;
	//取得的 竞锦赛 1类型 2等级
    public GameObject goIcon;
	public static string uRaceType;
	public static int uRaceLevel;
	void Start () {
        if (StaticInfo.Setting.GuideOrderID < 6) return; 
        goIcon.SetActive(false);
        NetworkMono.StartWait();
        if (StaticInfo.KoConfig == null)
        {
            TheNet.CreateTheNet(CallBack).RaceConfig(0);
        }
        else
        {
            TheNet.CreateTheNet(CallBack).KoConfig(StaticInfo.Setting.Uid, 0);
        }


	}

    void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            NetworkMono.CloseWait();
            switch (cmd)
            {
                case CMD.CMD_RACECONFIG:
                    NetworkMono.StartWait();
                    StaticInfo.KoConfig = (NET_RACECONFIG_0)data;
                    TheNet.CreateTheNet(CallBack).KoConfig(StaticInfo.Setting.Uid, 0);
                    break;
                case CMD.CMD_KOCONFIG: NET_KOCONFIG netConfig = (NET_KOCONFIG)data;
                    StaticInfo.RaceOpen = netConfig.opened == 1;
                    if (StaticInfo.RaceOpen)
                    {
                        TheNet.CreateTheNet(CallBack).ServerTime();
                        uRaceType = netConfig.racetype;
                        uRaceLevel = netConfig.racelevel;
                    }
                    isKconfig = true;
                    break;
                case CMD.CMD_SERVERTIME:
                    StaticInfo.ServerTime = ((NET_SERVERTIME)data).localTime;
                    LevelGameScript.GetTimeSpan(StaticInfo.KoConfig.timeconfig);
                    if (LevelGameScript.IsGameStage())
                    {
                        // A negative RaceTime is made positive and shows the icon at once, e.g.
                        // -90 becomes 90.
                        if (StaticInfo.RaceTime < 0)
                        {
                            StaticInfo.RaceTime =Math.Abs( StaticInfo.RaceTime);
                            goIcon.SetActive(true);
                        }
                        else if (StaticInfo.RaceTime <= 10 * 60 && StaticInfo.RaceTime > 0)
                        {
                            goIcon.SetActive(true);
                        }
                        // Cancelling first keeps repeated server-time replies from stacking
                        // several timers.
                        CancelInvoke("ShowTime");
                        InvokeRepeating("ShowTime", 0, 1);
                    }
                    break;
            }
        }
    }


	public void  EnterPromotion(){
        UISkipScript.ChangeScene(UISkipScript.Type.Promotion);
	}	

	public void ShowTime () {
        // Shows the icon once the countdown drops under 600 seconds.
        if (StaticInfo.RaceTime< 10 * 60 && !goIcon.activeSelf)
        {
            goIcon.SetActive(true);
        }
		lblTime.text=ConvertObj.ConvertSecond(StaticInfo.RaceTime, TimeZero);
		StaticInfo.RaceTime--;
	}

	public void TimeZero(){
        CancelInvoke("ShowTime");
        Start();

	}
}
