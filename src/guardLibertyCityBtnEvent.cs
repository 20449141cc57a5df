/*
 * Handles the buttons of a boss screen. Refresh goes to the screen's manager. The start button
 * either begins the boss fight or first pays diamonds to clear the cooldown. Server replies go to
 * CallBack, which chains the cooldown clear into a begin-boss request. A connection failure offers
 * a retry that always sends begin-boss. The manager reference is looked up from the scene whenever
 * it is still null.
 */
using UnityEngine;

public class GuardlibertyCityBtnEvent : MonoBehaviour
{
	public GuardLibertyCityUIManage glcum;
	public static bool isFirstInBoss = false;
	/// <summary>
	/// Static, so its value is shared by every instance; true only on the paid cooldown path.
	/// </summary>
	public static bool isUseMoney = false;

	void Start()
	{
	}

	void Update()
	{
	}

	public void refreshBtn()
	{
		if (glcum == null)
		{
			glcum = (GuardLibertyCityUIManage) GameObject.FindObjectOfType(typeof(GuardLibertyCityUIManage));
		}
		glcum.refresh();
	}

	public void repairBtn()
	{
		if (glcum == null)
		{
			glcum = (GuardLibertyCityUIManage) GameObject.FindObjectOfType(typeof(GuardLibertyCityUIManage));
		}
		if (glcum.isCanBegin)
		{
			isUseMoney = false;
			NetworkMono.StartWait();
			TheNet.CreateTheNet(CallBack).BeginBOSS(StaticInfo.Setting.Uid);
		}
		else
		{
			if (glcum == null)
			{
				glcum = (GuardLibertyCityUIManage) GameObject.FindObjectOfType(typeof(GuardLibertyCityUIManage));
			}
			// For example, with 50 diamonds and a cost of 30 the cooldown is bought; with 20 the
			// top-up prompt appears.
			if (StaticInfo.Setting.pn.diamond >= glcum.muchDim)
			{
				isUseMoney = true;
				NetworkMono.StartWait();
				TheNet.CreateTheNet(CallBack).CleanCopyCD(StaticInfo.Setting.Uid);
			}
			else
			{
				NetworkMono.Show("确定", "钻石不足，请充值!", ButtonOKLogic);
			}
		}
	}

	void ButtonOKLogic()
	{
	}

	void CallBack(short cmd, NetState state, object obj)
	{
		if (state == NetState.ConnectionSuccess)
		{
			switch (cmd)
			{
				case CMD.CMD_BEGINBOSS:
					NetworkMono.CloseWait();
					BossRespone response52 = (BossRespone) obj;
					// On a zero result with boss HP above zero, the wait indicator is reopened
					// instead of showing a message.
					if (response52.result.result == 0)
					{
						if (StaticInfo.worldBossHp <= 0)
						{
							NetworkMono.Show("确定", "BOSS已经被歼灭!", null);
						}
						else
						{
							NetworkMono.StartWait();
						}
					}
					else
					{
						if (StaticInfo.worldBossHp <= 0)
						{
							NetworkMono.Show("确定", "BOSS已经被歼灭!", null);
						}
						else
						{
							NetworkMono.Show("确定", "活动没开放!", null);
						}
					}
					if (glcum == null)
					{
						glcum = (GuardLibertyCityUIManage) GameObject.FindObjectOfType(typeof(GuardLibertyCityUIManage));
					}
					break;
				// The reply is not inspected. The top bar is updated with the cost, and begin-boss
				// is sent at once, so its reply comes back through the case above.
				case CMD.CMD_CLEANCOPYCD:
					if (glcum == null)
					{
						glcum = (GuardLibertyCityUIManage) GameObject.FindObjectOfType(typeof(GuardLibertyCityUIManage));
					}
					TopMessageControl.ischangeData_diamond = true;
					TopMessageControl.diamond_num = glcum.muchDim;
					TopMessageControl.diamond_change = 0;
					TopMessageControl.diamond_variable = glcum.muchDim;
					TheNet.CreateTheNet(CallBack).BeginBOSS(StaticInfo.Setting.Uid);
					NetworkMono.CloseWait();
					break;
			}
		}
		else
		{
			// The retry always sends begin-boss, even when the request that failed was the
			// cooldown clear.
			NetworkMonoTip.ShowFrame(state, ReUpdate);
		}
	}

	void ReUpdate()
	{
		TheNet.CreateTheNet(CallBack).BeginBOSS(StaticInfo.Setting.Uid);
	}

	public void backBtn()
	{
		Debug.Log("守卫自由城返回");
		StaticInfo.UIMusicSource.PlayEffect(50);
		UISkipScript.ChangeScene(UISkipScript.Type.Cover);
	}
}
