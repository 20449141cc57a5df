/*
 * Shows the storage page indicator and handles buying more storage space. Update moves the
 * highlighted page dot to follow the drag panel's x position. The enlarge button opens a confirm
 * tip when space costs diamonds and sends the request straight away otherwise. The server reply is
 * passed to CardsEIScriptManage.enlargeStorage.
 */
using UnityEngine;
using System;

public class CardsEIStorage : MonoBehaviour, INetworkProcessor
{
	public CardsEIScriptManage cardManage;

	public UILabel curCardNum;
	public UILabel storageMaxNum;
	public UISprite[] dot;
	public UIPanel dragPanel;
	/// <summary>
	/// Always reports true, and its setter ignores any value.
	/// </summary>
	public bool Enabled
	{
		get { return true; }
		set { }
	}

	public bool Process(CSocketMsg msg)
	{
		switch (msg.Header.Cmd)
		{
			//收到拓展仓库响应
			case CMD.CMD_INCREASECARDCAPACITY:
				HResult res = msg.ToObject<HResult>();
				cardManage.enlargeStorage(res);
				return true;
		}

		return false;
	}
	void OnDestroy()
	{
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);

	}

	void Start()
	{
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}

	void Update()
	{
		computeDot();
	}

	/// <summary>
	/// Each page covers the range from its center minus 400, exclusive, to its center plus 400,
	/// inclusive. Example: x = -1000 is within (-1570, -770], so dot 1 lights. Positions in the
	/// gaps between ranges, such as -750, leave the dots unchanged.
	/// </summary>
	public void computeDot()
	{
		int dt = 400;
		if (dragPanel.transform.localPosition.x <= -311 + dt && dragPanel.transform.localPosition.x > -311 - dt)
		{
			dotLogic(0);
		}
		if (dragPanel.transform.localPosition.x <= -1170 + dt && dragPanel.transform.localPosition.x > -1170 - dt)
		{
			dotLogic(1);
		}
		if (dragPanel.transform.localPosition.x <= -2010 + dt && dragPanel.transform.localPosition.x > -2010 - dt)
		{
			dotLogic(2);
		}
		if (dragPanel.transform.localPosition.x <= -2843 + dt && dragPanel.transform.localPosition.x > -2843 - dt)
		{
			dotLogic(3);
		}
	}

	/// <summary>
	/// page must be less than dot.Length. Every dot is set to dot2, then the chosen one is set to
	/// dot1.
	/// </summary>
	public void dotLogic(int page)
	{
		for (int i = 0; i < dot.Length; i++)
		{
			dot[i].spriteName = "dot2";
		}
		dot[page].spriteName = "dot1";
	}

	/// <summary>
	/// At or above sysMaxCapacity, the tip shows only its plain button. Otherwise a positive
	/// diamond cost opens the confirm tip, whose enlarge button leads to buySixStorage, and a cost
	/// of zero or less sends the request at once.
	/// </summary>
	public void enlargeBtn()
	{
		StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_extensionCompleted);
		if (Convert.ToInt32(storageMaxNum.text) >= cardManage.sysMaxCapacity)
		{
			cardManage.tipsCommon.SetActive(true);
			cardManage.tipsCommonLab.text = "您的卡牌仓库已扩充至上限";
			cardManage.tipsCommonenlargeBtn.SetActive(false);
			cardManage.tipsCommonBtn.SetActive(true);
		}
		else
		{
			if (cardManage.addHouseDiamond > 0)
			{
				cardManage.tipsCommon.SetActive(true);
				cardManage.tipsCommonLab.text = "你确定花费" + cardManage.addHouseDiamond + "钻石来扩充6个格子吗？";
				cardManage.tipsCommonenlargeBtn.SetActive(true);
				cardManage.tipsCommonBtn.SetActive(false);
			}
			else
			{
				IncreaseCardCapacity(StaticInfo.Setting.pn.uid);
			}
		}
	}

	public void closeTips()
	{
		StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_attackup);
		cardManage.tipsCommon.SetActive(false);
	}

	public void buySixStorage()
	{
		cardManage.tipsCommon.SetActive(false);
		IncreaseCardCapacity(StaticInfo.Setting.pn.uid);
	}

	#region  nwt
	//扩充卡牌容量
	//发送uid
	//返回当前卡牌数目和格子总数
	public bool IncreaseCardCapacity(string uid)
	{
		UserCardRequest sendData = new UserCardRequest();
		sendData.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_INCREASECARDCAPACITY, sendData);
		return true;
	}
	#endregion
}
