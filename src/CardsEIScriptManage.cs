/*
 * Drives the card equip and storage screen by chaining socket requests and keeping shared card
 * caches in step with the server. Start registers this component for socket messages, builds the
 * storage grid and asks for storage info. Each response handled in Process sends the next request,
 * in this order: storage info, then slot info, then the equipped-card list. The *_Net handlers and
 * enlargeStorage change the StaticInfo card lists and then rebuild the grid, which starts the same
 * chain again. The static storage counters are kept here so that other code can check free space
 * without holding this component.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CardsEIScriptManage : MonoBehaviour, INetworkProcessor
{
	public Card curCard = new Card();
	public GameObject popupViewPanel;
	public CardsEIPopView popViewScript;

	public GameObject storagePanel;
	public CardsEIStorage storageScript;

	public GameObject viewPanel;
	public CardsEIView viewScript;

	public GameObject BoxPanel;
	public GameObject FirstPanel;

	public CreateCardsOfStorage createCards;

	public GameObject[] boxList;
	/// <summary>
	/// Box index of the last clicked slot; equipCard_Net writes it into the equipped card's index.
	/// </summary>
	public int curClickBoxIndex;

	public GameObject tipsFather;
	private GameObject TopMessageObj;
	#region 卡片仓库相关

	/// <summary>
	/// These two statics begin at 5 and are replaced by each successful storage-info response;
	/// isPickCard and isCardStoreFull read only these values.
	/// </summary>
	public static int curStorageCardNum = 5; //当前仓库卡牌的数目
	public static int curStorageNum = 5; //卡牌仓库的总容量
	public int sysMaxCapacity;  //仓库总容量上限
	public int addHouseDiamond; //扩充格子所需的钻石
	public GameObject tipsCommon;
	public UILabel tipsCommonLab;
	public GameObject tipsCommonenlargeBtn;
	public GameObject tipsCommonBtn;
	public bool isClickStorageBtn = false;

	public GameObject storageBtnObj;
	public GameObject extensionBtn;
	#endregion

	[HideInInspector]
	private bool isEnabled = false;
	/// <summary>
	/// Lets the first equipped-card response show BoxPanel; later responses leave the panel alone.
	/// </summary>
	bool once = true;
	public bool Enabled
	{
		get { return isEnabled; }
		set { isEnabled = value; }
	}

	/// <summary>
	/// Enabled is set true by each send and false when its response arrives. A storage-info reply
	/// asks for slot info, and a slot-info reply asks for the equipped-card list, so one storage
	/// request refreshes all three.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		switch (msg.Header.Cmd)
		{
			case CMD.CMD_CARDSTOREINFO:
				Enabled = false;
				CardHouseInfo cardHouseInfoRes = msg.ToObject<CardHouseInfo>();
				if (cardHouseInfoRes.result.result == 0)
				{
					getCardStoreInfo_Net(cardHouseInfoRes);
				}
				// Slot info is requested even when the storage-info result is an error, so the
				// chain always goes on.
				GetCardSlotInfo_Net();
				return true;

			case CMD.CMD_GETCARDSLOTINFO:
				Enabled = false;
				CardSlotInfo cardSlotInfoRes = msg.ToObject<CardSlotInfo>();
				if (cardSlotInfoRes.result.result == 0)
				{
					Debug.LogError(cardSlotInfoRes.currentNum);
					// boxList must hold at least currentNum boxes. Boxes below currentNum that are
					// still locked are unlocked, and the others keep their state.
					for (int i = 0; i < cardSlotInfoRes.currentNum; i++)
					{
						if (boxList[i].GetComponent<CardsEIBox>().state == CardsEIBox.BOX_STATE._lock)
						{
							boxList[i].GetComponent<CardsEIBox>().buyBoxOKLogic();
						}
					}
				}
				else
				{
					CommonConfirm.ShowWindow(cardSlotInfoRes.result.result, tipsFather);
				}
				GetUseCardList(StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar);

				return true;

			case CMD.CMD_GETUSECARDLIST:
				Enabled = false;
				UserCardResponse res1 = msg.ToObject<UserCardResponse>();
				// The flag flips before the null check, so the panel is shown even when the reply
				// has no card list.
				if (once)
				{
					once = false;
					BoxPanel.SetActive(true);
				}
				if (res1.card == null)
				{
					return false;
				}
				if (res1.result.result == 0)
				{
					// Each equipped card goes to every box whose index matches it, and the cached
					// copy in pn.cardList with the same cardId is replaced by the server's copy.
					for (int i = 0; i < res1.card.Count; i++)
					{
						for (int j = 0; j < boxList.Length; j++)
						{
							if (boxList[j].GetComponent<CardsEIBox>().index == res1.card[i].index)
							{
								boxList[j].GetComponent<CardsEIBox>().getBoxCardList(res1.card[i]);
							}
						}
						for (int j = 0; j < StaticInfo.Setting.pn.cardList.Count; j++)
						{
							if (res1.card[i].cardId.Equals(((Card)StaticInfo.Setting.pn.cardList[j]).cardId))
							{
								StaticInfo.Setting.pn.cardList[j] = res1.card[i];
							}
						}
					}
				}
				else
				{
					CommonConfirm.ShowWindow(res1.result.result, tipsFather);
				}

				return true;
		}

		return false;
	}
	void OnDestroy()
	{
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);

	}

	/// <summary>
	/// Registration comes first so that replies to the storage request sent by getStoreCardList
	/// reach Process.
	/// </summary>
	void Start()
	{
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
		TopMessageObj = Instantiate(UISkipScript.TopMessage) as GameObject;
		TopMessageObj.SetActive(true);
		TopMessageObj.name = "TopMessage";
		TopMessageObj.transform.parent = GameObject.Find("TopAnchor3").transform;
		TopMessageObj.transform.localScale = Vector3.one;
		TopMessageObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();
		TopMessageControl.camera = GameObject.Find("CardsEquipAndIntensify(Clone)/Camera");
		getStoreCardList();
		UISkipScript.curSceneType = UISkipScript.Type.Cards;
	}

	void Update()
	{
	}
	#region 卡牌格子信息 卡牌仓库卡牌列表信息 装备卡牌 卸载卡牌 卡牌库存信息
	public void GetCardSlotInfo_Net()
	{
		GetCardSlotInfo(StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar);
	}

	public void GainCardaaaaaaa(object data)
	{

	}

	/// <summary>
	/// Runs after an equip succeeds. The card leaves the storage list newCardData, and its
	/// userCardData entry is tied to the current car and the clicked box before the grid is
	/// rebuilt.
	/// </summary>
	public void equipCard_Net(object data)
	{
		StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_attackup);
		for (int i = 0; i < StaticInfo.newCardData.Count; i++)
		{
			if (StaticInfo.newCardData[i].cardId.Equals(curCard.cardId))
			{
				StaticInfo.newCardData.Remove(StaticInfo.newCardData[i]);
			}
		}
		for (int i = 0; i < StaticInfo.userCardData.Count; i++)
		{
			if (StaticInfo.userCardData[i].cardId.Equals(curCard.cardId))
			{
				StaticInfo.userCardData[i].pcarid = StaticInfo.Setting.pn.currentCar;
				StaticInfo.userCardData[i].index = curClickBoxIndex;
			}
		}
		getStoreCardList();
	}

	public void unloadCard_Net(object data)
	{
		Debug.Log("装备卡牌");
		StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_attackup);
		getStoreCardList();
	}
	/// <summary>
	/// Clears the grid and creates one item for each card in newCardData, copying each card over
	/// the pn.cardList entry with the same id. It ends by requesting storage info, which starts the
	/// whole refresh chain.
	/// </summary>
	public void getStoreCardList()
	{
		NetWorkTool.DestoryChild(createCards.grid.transform);
		for (int i = 0; i < StaticInfo.newCardData.Count; i++)
		{
			createCards.createCardItem(StaticInfo.newCardData[i].cardId, StaticInfo.newCardData[i].name,
				StaticInfo.newCardData[i].PrefabName,
				StaticInfo.newCardData[i].desc, StaticInfo.newCardData[i].baseValue,
				StaticInfo.newCardData[i].level, StaticInfo.newCardData[i].strengthMaxLevel,
				StaticInfo.newCardData[i].star, StaticInfo.newCardData[i].star2,
				StaticInfo.newCardData[i].extraName1, StaticInfo.newCardData[i].extraValue1,
				StaticInfo.newCardData[i].extraName2, StaticInfo.newCardData[i].extraValue2,
				StaticInfo.newCardData[i].saleGold, StaticInfo.newCardData[i].baseType,
				StaticInfo.newCardData[i].extraType1, StaticInfo.newCardData[i].extraType2);

			for (int j = 0; j < StaticInfo.Setting.pn.cardList.Count; j++)
			{
				if (StaticInfo.newCardData[i].cardId.Equals(((Card)StaticInfo.Setting.pn.cardList[j]).cardId))
				{
					StaticInfo.Setting.pn.cardList[j] = StaticInfo.newCardData[i];
				}
			}
		}
		viewScript.updataMax();
		popViewScript.updataMax();
		GetCardStoreInfo(StaticInfo.Setting.pn.uid);
	}

	public void getCardStoreInfo_Net(object data)
	{
		CardHouseInfo cardHouseInfoRes = (CardHouseInfo)data;
		if (cardHouseInfoRes.result.result == 0)
		{
			curStorageCardNum = cardHouseInfoRes.cardCount;
			curStorageNum = cardHouseInfoRes.maxCapacity;

			storageScript.curCardNum.text = cardHouseInfoRes.cardCount.ToString();
			storageScript.storageMaxNum.text = cardHouseInfoRes.maxCapacity.ToString();

			sysMaxCapacity = cardHouseInfoRes.sysMaxCapacity;
			addHouseDiamond = cardHouseInfoRes.addHouseDiamond;
		}

		// This check runs even when the result is an error and uses the number shown in the label.
		// Convert.ToInt32 throws a FormatException if that text is not numeric.
		if (Convert.ToInt32(storageScript.storageMaxNum.text) >= sysMaxCapacity)
		{
			extensionBtn.SetActive(false);
		}
	}


	/// <summary>
	/// Only cards with an empty or null pcarid get an item. Both StaticInfo.CardData and
	/// pn.cardList are read with the same i, so the two lists are taken to line up position by
	/// position.
	/// </summary>
	public void localCardInfo()
	{
		for (int i = 0; i < StaticInfo.Setting.pn.cardList.Count; i++)
		{
			if ((((Card)StaticInfo.Setting.pn.cardList[i]).pcarid == string.Empty) || (((Card)StaticInfo.Setting.pn.cardList[i]).pcarid == null))
			{
				createCards.createCardItem(StaticInfo.CardData[i].cardId, StaticInfo.CardData[i].name,
					StaticInfo.CardData[i].PrefabName,
					StaticInfo.CardData[i].desc, StaticInfo.CardData[i].baseValue,
					StaticInfo.CardData[i].level,
					StaticInfo.CardData[i].strengthMaxLevel, StaticInfo.CardData[i].star,
					StaticInfo.CardData[i].star2,
					StaticInfo.CardData[i].extraName1, StaticInfo.CardData[i].extraValue1,
					StaticInfo.CardData[i].extraName2, StaticInfo.CardData[i].extraValue2,
					StaticInfo.CardData[i].saleGold, StaticInfo.CardData[i].baseType,
					StaticInfo.CardData[i].extraType1, StaticInfo.CardData[i].extraType2);
			}
		}
	}

	/// <summary>
	/// On success, every entry with curCard's id is removed from both newCardData and userCardData
	/// before the grid is rebuilt. On failure, only the error window opens.
	/// </summary>
	public void sellCard_Net(object data)//tips
	{
		HResult res = (HResult)data;
		if (res.result == 0)
		{
			for (int i = 0; i < StaticInfo.newCardData.Count; i++)
			{
				if (StaticInfo.newCardData[i].cardId.Equals(curCard.cardId))
				{
					StaticInfo.newCardData.Remove(StaticInfo.newCardData[i]);
				}
			}
			for (int i = 0; i < StaticInfo.userCardData.Count; i++)
			{
				if (StaticInfo.userCardData[i].cardId.Equals(curCard.cardId))
				{
					StaticInfo.userCardData.Remove(StaticInfo.userCardData[i]);
				}
			}
			getStoreCardList();

		}
		else
		{
			CommonConfirm.ShowWindow(res.result, tipsFather);
		}

	}

	/// <summary>
	/// Handles the equipped-card list the same way as the equipped-card case in Process, but does
	/// not touch Enabled or BoxPanel.
	/// </summary>
	public void getBoxCardList_Net(object data)
	{
		UserCardResponse res = (UserCardResponse)data;
		if (res.card == null) return;
		if (res.result.result == 0)
		{
			for (int i = 0; i < res.card.Count; i++)
			{
				for (int j = 0; j < boxList.Length; j++)
				{
					if (boxList[j].GetComponent<CardsEIBox>().index == res.card[i].index)
					{
						Debug.Log("@@@@@@@@@@@卡牌装备列表个数" + res.card.Count);
						boxList[j].GetComponent<CardsEIBox>().getBoxCardList(res.card[i]);
					}
				}

				for (int j = 0; j < StaticInfo.Setting.pn.cardList.Count; j++)
				{
					if (res.card[i].cardId.Equals(((Card)StaticInfo.Setting.pn.cardList[j]).cardId))
					{
						StaticInfo.Setting.pn.cardList[j] = res.card[i];
					}
				}
			}
		}
		else
		{
			CommonConfirm.ShowWindow(res.result.result, tipsFather);
		}
	}

	/// <summary>
	/// Result 0 shows the new capacity from res.text, result 4 shows the storage-limit dialog, and
	/// any other result opens the common error window.
	/// </summary>
	public void enlargeStorage(object data)
	{
		HResult res = (HResult)data;
		if (res.result == 0)
		{
			StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_extensionCompleted);
			BalloonTipContainer container = new BalloonTipContainer(tipsFather);
			container.AddBalloon("扩充仓库成功");
			container.Open();
			storageScript.storageMaxNum.text = res.text;
			if (Convert.ToInt32(storageScript.storageMaxNum.text) >= sysMaxCapacity)
			{
				extensionBtn.SetActive(false);
			}
		}
		else if (res.result == 4)
		{
			StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_card_limit);
			NetworkMono.Show("确定", "你的卡牌仓库已经达到上线啦！", null);
		}
		else//tips
		{
			StaticInfo.UIMusicSource.PlayEffect((int)MusicData.EffectSet.Card_card_limit);
			CommonConfirm.ShowWindow(res.result, tipsFather);
		}
		// Asked for whatever the result, so the counters and button state come from the server
		// again.
		GetCardStoreInfo(StaticInfo.Setting.pn.uid);
	}

	/// <summary>
	/// Unlocks boxes as the slot-info case in Process does, but sends no follow-up request.
	/// </summary>
	public void updataBox(object data)
	{

		CardSlotInfo cardSlotInfoRes = (CardSlotInfo)data;
		if (cardSlotInfoRes.result.result == 0)
		{
			for (int i = 0; i < cardSlotInfoRes.currentNum; i++)
			{
				if (boxList[i].GetComponent<CardsEIBox>().state == CardsEIBox.BOX_STATE._lock)
				{
					boxList[i].GetComponent<CardsEIBox>().buyBoxOKLogic();
				}
			}
		}
		else
		{
			CommonConfirm.ShowWindow(cardSlotInfoRes.result.result, tipsFather);
		}

	}
	#endregion
	/// <summary>
	/// True when num fits in the free space. Example: capacity 30 holding 28 cards gives 2 free, so
	/// num 2 returns true and num 3 returns false.
	/// </summary>
	public static bool isPickCard(int num)
	{
		if (num > curStorageNum - curStorageCardNum)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns false when the store is full and true while room remains. Example: 30 of 30 gives
	/// false, and 29 of 30 gives true.
	/// </summary>
	public static bool isCardStoreFull()
	{
		if (curStorageCardNum >= curStorageNum)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Polls every 0.1 seconds until an object named Box1 exists, then runs the player guide check
	/// once.
	/// </summary>
	void checkGuide()
	{
		if(GameObject.Find("Box1")!=null)
		{
			Debug.Log("Hello 321");
			StaticInfo.playerguideManage.CheckGuide();
		}
		else
		{
			// CancelInvoke drops every pending Invoke on this component, so at most one poll is
			// queued at a time.
			this.CancelInvoke();
			this.Invoke("checkGuide",0.1f);
		}

	}


	#region nwt

	//获取正在使用的卡牌信息
	//发送uid和pcardId
	//返回userid和pcardId及这张卡牌列表数据
	public bool GetUseCardList(string uid, string pcardId)
	{
		Enabled = true; //防止发重复包
		UserCardRequest sendData = new UserCardRequest();
		sendData.uid = uid;
		sendData.pcardId = pcardId;
		// The true return only means the packet was sent. The reply comes back later through
		// Process.
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSECARDLIST, sendData);
		return true;
	}

	//获取卡牌格子开启信息
	//发送uid和pcardId
	//返回当前已开启的格子数和总格子数
	public bool GetCardSlotInfo(string uid, string pcardId)
	{
		Enabled = true; //防止发重复包
		UserCardRequest sendData = new UserCardRequest();
		sendData.uid = uid;
		sendData.pcardId = pcardId;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETCARDSLOTINFO, sendData);
		return true;
	}

	//获取卡牌仓库卡牌列表
	//发送uid
	//返回当前仓库中卡牌列表及数目
	public bool GetCardStoreInfo(string uid)
	{
		Enabled = true; //防止发重复包
		UserCardRequest sendData = new UserCardRequest();
		sendData.uid = uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_CARDSTOREINFO, sendData);
		return true;
	}

	#endregion

	/// <summary>
	/// Raises the level of each userCardData entry with this id by one and reloads its values from
	/// strengthCard at the new level. Example: level 3 becomes 4, and baseValue is read from
	/// strengthCard[4] in the field named by baseType.
	/// </summary>
	public Card findCard(string id)
	{
		Card card = new Card();
		for (int i = 0; i < StaticInfo.userCardData.Count; i++)
		{
			if (StaticInfo.userCardData[i].cardId == id)
			{
				StaticInfo.userCardData[i].level++;
				// If baseType matches none of these cases, baseValue keeps its old value, but
				// saleGold below is still updated.
				switch (StaticInfo.userCardData[i].baseType)
				{
					case "destory":
						StaticInfo.userCardData[i].baseValue = StaticInfo.strengthCard[StaticInfo.userCardData[i].level].destory;
						break;
					case "overtake":
						StaticInfo.userCardData[i].baseValue = StaticInfo.strengthCard[StaticInfo.userCardData[i].level].overtake;
						break;
					case "pickup":
						StaticInfo.userCardData[i].baseValue = StaticInfo.strengthCard[StaticInfo.userCardData[i].level].pickup;
						break;
					case "acc":
						StaticInfo.userCardData[i].baseValue = StaticInfo.strengthCard[StaticInfo.userCardData[i].level].acc;
						break;
					case "control":
						StaticInfo.userCardData[i].baseValue = StaticInfo.strengthCard[StaticInfo.userCardData[i].level].control;
						break;
				}
				StaticInfo.userCardData[i].saleGold = StaticInfo.strengthCard[StaticInfo.userCardData[i].level].gold;
				// If no entry matches, the method returns the new empty Card made above.
				card = StaticInfo.userCardData[i];
			}
		}
		Debug.LogError(card.baseType);
		return card;
	}
}
