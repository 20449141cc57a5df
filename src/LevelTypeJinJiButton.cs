/*
 * Runs the config, server time and ranking chain for a button and hands the outcome to Root by
 * SendMessage("JoinIn", OkType). OkType is static: Start resets it to JoinIn, and Success01 flips
 * it, which LevelTypeJinJiController calls after each show or return. While OkType is JoinIn,
 * JoinIn fetches data; otherwise it only forwards OkType so Root starts a race.
 */
using UnityEngine;

public class LevelTypeJinJiButton : MonoBehaviour
{

	public GameObject Root;
	private static EnumLevelTypeJinJiType OkType;
	private static EnumLevelTypeJinJiType returnType;

	void Start()
	{
		OkType = EnumLevelTypeJinJiType.JoinIn;
		returnType = EnumLevelTypeJinJiType.ReturnBack;
	}

	void Update()
	{

	}

	public void JoinIn()
	{
		if (OkType == EnumLevelTypeJinJiType.JoinIn)
		{
			NetworkMono.StartWait();
			TheNet.CreateTheNet(CallBack).KoConfig(StaticInfo.Setting.Uid, 0);
		}
		else
		{
			// SendMessage calls every method named JoinIn on Root's components, private ones
			// included, with OkType as the argument.
			Root.SendMessage("JoinIn", OkType);
		}
	}

	public static void Success01()
	{
		OkType = (OkType == EnumLevelTypeJinJiType.JoinIn) ? EnumLevelTypeJinJiType.ReturnBack : EnumLevelTypeJinJiType.JoinIn;
		returnType = (returnType == 0) ? EnumLevelTypeJinJiType.JoinIn : 0;
	}

	/// <summary>
	/// Keeps the network object through saveNetMono before switching to the Networking scene.
	/// </summary>
	public void ReturnBack()
	{
		NetworkMono.saveNetMono(NetworkMono.networkMonoObj);
		UISkipScript.ChangeScene(UISkipScript.Type.Networking);
	}

	private void CallBack(short cmd, NetState code, object data)
	{
		if (code == NetState.ConnectionSuccess)
		{
			ConnectedSuccess(cmd, data);
		}
		else
		{
			ConnectedFailure(cmd, code);
		}
	}

	private void ConnectedFailure(short cmd, NetState code)
	{
		Debug.Log("CallBack  code = " + code);
		NetworkMono.CloseWait();
		NetworkMono.Show("确定", "网络连接失败, 请稍候重新连接!", null);
	}

	private void ConnectedSuccess(short cmd, object data)
	{
		if (cmd == CMD.CMD_RACERANK)
		{
			// The ranking is stored before forwarding, so Root's JoinIn sees it; the wait closes
			// only afterwards.
			StaticInfo.RaceRank = (NET_RACERANK)data;
			Root.SendMessage("JoinIn", OkType);
			NetworkMono.CloseWait();
		}
		else if (cmd == CMD.CMD_SERVERTIME)
		{
			StaticInfo.ServerTime = ((NET_SERVERTIME)data).localTime;
			LevelTypeJinJiController.GetTimeSpan(StaticInfo.KoConfig.timeconfig);
			// Same half-stage mapping as LevelLeagueScript, except that the zero, past-end and
			// closed cases request level 0.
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
		}
		else if (cmd == CMD.CMD_KOCONFIG)
		{
			NET_KOCONFIG kc = (NET_KOCONFIG)data;
			StaticInfo.RaceOpen = kc.opened == 1;
			TheNet.CreateTheNet(CallBack).ServerTime();
		}
	}
}
