/*
 * One card slot on the card screen, which can be locked, empty or hold an equipped card, and which
 * talks to the server through the shared socket network. Start registers it as a network processor
 * and OnDestroy unregisters it; Process routes add-card replies to buyBoxResult and enhance-info
 * replies to strengthCardInfo. Clicking a slot branches on its state: a locked slot shows an
 * unlock prompt, an equipped slot requests enhance info and then fills the view panel through
 * boxLogic, and an empty slot opens storage or loads a tips prefab. getBoxCardList fills the slot
 * from card data and sets it to equip.
 */
using UnityEngine;

public class CardsEIBox : MonoBehaviour , INetworkProcessor 
{
	public CardsEIScriptManage cardsManage;
	public int index = 0;//第几个卡槽
	public BOX_STATE state;//卡槽状态 锁，空，装载
	/// <summary>
	/// Card id of the equipped card, set by getBoxCardList and sent with the enhance-info request.
	/// </summary>
	public string id;
	//装载卡牌
	public UISprite backGroud;
	public UISprite lockSpr;
	public UILabel rectLevel;//卡牌等级
	public UISprite icon;//图标图片
	public UILabel name;//卡牌名字
	public UILabel curLevel; //等级
	public string maxLevel;//最高等级
	public UILabel Lv;//Lv
	public UISprite nameBack; //名称背景
	public string depicts ; //介绍文字
	public string attribute1; //属性
	public string attribute2; //属性
	/// <summary>
	/// Cost as text; set from saleGold when filled, replaced by the gold from the enhance-info
	/// reply, and parsed with Convert.ToInt32 in boxLogic, so it must hold an integer.
	/// </summary>
	public string price;//花费的金钱
	/// <summary>
	/// Star counts, truncated to int when passed to the view.
	/// </summary>
	public float star1;
	public float star2;
	public string baseType;
	public string extraType1;
	public string extraType2;
	
	public float baseValue;
	public string extraName1; //属性
	public string extraName2; //属性
	public float extraValue1; 
	public float extraValue2; 
	
	/// <summary>
	/// Description without the value appended, unlike depicts.
	/// </summary>
	public string depictsStr;
	public Object cardTipsObj;
	public GameObject cardTipsFather;
	public GameObject tipsFather;
	
	//购买卡槽提示界面
	public GameObject sellPanel;
	public GameObject lockBtn;
	public GameObject sellBtn;
	public UILabel sellText;
	public UILabel btnSellText;
	
	[UnityEngine.HideInInspector]
	private bool isEnabled = false;
	/// <summary>
	/// Set true when a request is sent and false when its reply reaches Process.
	/// </summary>
	public bool Enabled{
		set
		{
			isEnabled = value;
		}
		get
		{
			return isEnabled;
		}
	}
	
	/// <summary>
	/// Returns true only for the add-card reply; the enhance-info reply and other commands return
	/// false.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		HResult data;
		StrengthCardInfo cardsInfo;
		switch(msg.Header.Cmd)
		{
		case CMD.CMD_ADDCARD:
			Enabled = false;
			data = msg.ToObject<HResult>();
			buyBoxResult(data);
			return true;
		case CMD.CMD_GETCARDENHANCEINFO:
			Enabled = false;
			cardsInfo = msg.ToObject<StrengthCardInfo>();
			strengthCardInfo(cardsInfo);
			return false;
		default:
			return false;
		}
	}
	
	void OnDestroy()
	{      
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}
	
	/// <summary>
	/// Static, so shared by every slot: once checkguide has run the guide check, later delayed
	/// calls skip it until a click clears the flag.
	/// </summary>
	static bool ischeck = false;
	// Use this for initialization
	void Start () {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
		// Runs checkguide half a second after Start.
		Invoke("checkguide",0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Unlock cost depends on slots 1 and 2, where state 0 is _lock: both locked costs 50 diamonds,
	/// slot 1 unlocked and slot 2 locked costs 100. The two conditions exclude each other, and with
	/// both slots unlocked neither branch runs.
	/// </summary>
	public void buyBox()    //购买卡槽
	{
		sellPanel.SetActive(false);
		if(cardsManage.boxList[1].GetComponent<CardsEIBox>().state == 0
		&& cardsManage.boxList[2].GetComponent<CardsEIBox>().state == 0)
		{
			if (StaticInfo.Setting.pn.diamond >= 50)
			{
				StaticInfo.UIMusicSource.PlayEffect(51);
				Debug.Log("车ID：====================" + StaticInfo.Setting.pn.currentCar);
				// Increments currentSlotCount on every car in pcarList whose CARID matches
				// currentCar, before the add-card request is sent.
				for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
				{
					if (((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID == StaticInfo.Setting.pn.currentCar)
					{
						Debug.LogError("@@@@@@@@@@@@");
						((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentSlotCount++;
					}
				}
				AddCard(StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar);
			}
			else
			{
				// Not enough diamonds: plays effect 57 and creates dialog 8 under cardTipsFather.
				StaticInfo.UIMusicSource.PlayEffect(57);
				UIDialogFactory.CreateDialog(8, cardTipsFather);
			}
		}

		if(cardsManage.boxList[1].GetComponent<CardsEIBox>().state != 0
		&& cardsManage.boxList[2].GetComponent<CardsEIBox>().state == 0)
		{
			if (StaticInfo.Setting.pn.diamond >= 100)
			{
				StaticInfo.UIMusicSource.PlayEffect(51);
				Debug.Log("车ID：====================" + StaticInfo.Setting.pn.currentCar);
				for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++)
				{
					if (((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID == StaticInfo.Setting.pn.currentCar)
					{
						((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentSlotCount++;
					}
				}
				AddCard(StaticInfo.Setting.pn.uid,StaticInfo.Setting.pn.currentCar);
			}
			else
			{
				StaticInfo.UIMusicSource.PlayEffect(57);
				UIDialogFactory.CreateDialog(8, cardTipsFather);
			}
		}
	}
	
	/// <summary>
	/// Only a zero result reloads slot info through GetCardSlotInfo_Net; other results do nothing
	/// here.
	/// </summary>
	public void buyBoxResult(object data)
	{
		HResult result = (HResult)data;
		if(result.result == 0)
		{
			cardsManage.GetCardSlotInfo_Net();
		}
	}
	
	public void cilckBox()
	{
		// Locked slot: shows the unlock prompt with lockBtn shown and sellBtn hidden; the 50 and
		// 100 shown here match the diamond checks in buyBox, so change them together.
		if(state == 0)
		{
			if(cardsManage.boxList[1].GetComponent<CardsEIBox>().state == 0
				&& cardsManage.boxList[2].GetComponent<CardsEIBox>().state == 0)
			{
				StaticInfo.UIMusicSource.PlayEffect(49);
				sellPanel.SetActive(true);
				lockBtn.SetActive(true);
				sellBtn.SetActive(false);
				sellText.text = "是否花费[fff885]50[-]钻石对卡牌槽进行解锁？";
				btnSellText.text = "50";
			}
			
			if(cardsManage.boxList[1].GetComponent<CardsEIBox>().state != 0
				&& cardsManage.boxList[2].GetComponent<CardsEIBox>().state == 0)
			{
				StaticInfo.UIMusicSource.PlayEffect(49);
				sellPanel.SetActive(true);
				lockBtn.SetActive(true);
				sellBtn.SetActive(false);
				sellText.text = "是否花费[fff885]100[-]钻石对卡牌槽进行解锁？";
				btnSellText.text = "100";
			}
		}
		// Equipped slot: clears ischeck so the delayed checkguide runs again, stores this slot's
		// index as curClickBoxIndex, and requests enhance info, whose reply reaches
		// strengthCardInfo through Process.
		if(state == BOX_STATE.equip)
		{
			ischeck=false;
			StaticInfo.UIMusicSource.PlayEffect(49);
			UISkipScript.getCardsUI().isCardsIntensify = true;
			Debug.Log("123");
			Invoke("checkguide",0.5f);
			cardsManage.curClickBoxIndex = index;
			GetCardEnhanceInfo(StaticInfo.Setting.pn.uid,id);
		}
		if(state == BOX_STATE._empty)
		{
			StaticInfo.UIMusicSource.PlayEffect(49);
			UISkipScript.curSceneType = UISkipScript.Type.Cards;
			// Empty slot with cards in newCardData opens storage as storageBtn does and runs the
			// guide check; with none, the CardTips prefab is loaded instead.
			if (StaticInfo.newCardData.Count > 0)
			{
				cardsManage.storagePanel.SetActive(true);
				cardsManage.viewPanel.SetActive(false);
				cardsManage.BoxPanel.SetActive(false);
				cardsManage.FirstPanel.SetActive(false);
				cardsManage.isClickStorageBtn = true;
				if(StaticInfo.playerguideManage != null)
				{
					ischeck = false;
					Debug.Log("123");
					StaticInfo.playerguideManage.CheckGuide();
				}
			}
			else
			{
				// Cleared before loading so the tips popup's Start hides its card button.
				CardTipsManage.isActiveCardBtn = false;
				NetWorkTool.LoadPrefab("CardTips", cardTipsFather, delegate(GameObject go, object[] array){
				}, new object[0]);
			}
		}
	}
	
	/// <summary>
	/// Replaces the price with the gold from the reply, then shows the view.
	/// </summary>
	public void strengthCardInfo(object data)
	{
		StrengthCardInfo cardsInfo = (StrengthCardInfo)data;
		price = cardsInfo.gold.ToString();
		boxLogic();
	}
	
	/// <summary>
	/// Copies this slot's stored card data into the CardsEIView, then shows the view panel and
	/// hides the storage and first panels.
	/// </summary>
	public void boxLogic()
	{
		CardsEIView script = cardsManage.viewScript.GetComponent<CardsEIView>();
		script.id = id;
		script.name.text = name.text;
		script.icon.spriteName = icon.spriteName;
		script.rectColor.spriteName = backGroud.spriteName;
		script.curLevel.text = curLevel.text;
		script.maxLevel.text = maxLevel.ToString();
		script.depicts.text = depicts;
		script.rectLevel.text = rectLevel.text;
		script.attribute1.text = attribute1;
		script.attribute2.text = attribute2;
		script.price.text = price.ToString();
		// Red when the player's gold is below the price, e.g. gold 80 against price 100; otherwise
		// a brown tone.
		if (StaticInfo.Setting.pn.gold < System.Convert.ToInt32(price))
		{
			script.price.color = Color.red;
		}else
		{
			script.price.color = new Color(0.498f,0.2117f,0.016f);
		}
		
		script.starSpr1 = (int)star1;
		script.starSpr2 = (int)star2;
		script.setStar1(script.starSpr1);
		script.setStar2(script.starSpr2);
		script.baseType = baseType;
		script.extraType1 = extraType1;
		script.extraType2 = extraType2;
		
		script.baseValue = baseValue;
		script.extraName1 = extraName1;
		script.extraName2 = extraName2;
		script.extraValue1 = extraValue1;
		script.extraValue2 = extraValue2;
		
		script.depictsStr = depictsStr;
		
		script.updataMax();
		cardsManage.viewPanel.SetActive(true);
		cardsManage.storagePanel.SetActive(false);
		cardsManage.FirstPanel.SetActive(false);
		
	}
	
	/// <summary>
	/// Passes the card to the shared CarCardProperty, creating it on first use, then fills the
	/// slot's labels and fields.
	/// </summary>
	public void getBoxCardList(Card cards)
	{
		if(StaticInfo.cardProperty == null)
			StaticInfo.cardProperty = new CarCardProperty();
		StaticInfo.cardProperty.InitCard(cards);
		id = cards.cardId;
		//卡牌稀有度
		if (cards.level < 20)//红
		{
			GetComponent<UIButton>().normalSprite = "card_red";
			backGroud.spriteName = "card_red";
		}else if (cards.level >= 20 && cards.level < 45)//紫
		{
			GetComponent<UIButton>().normalSprite = "card_purple";
			backGroud.spriteName = "card_purple";
		}else if (cards.level >= 45)//金
		{
			GetComponent<UIButton>().normalSprite = "card_yellow";
			backGroud.spriteName = "card_yellow";
		}
		
		//卡槽
		lockSpr.gameObject.SetActive(false);
		rectLevel.text = cards.level.ToString();
		icon.spriteName = cards.PrefabName;
		name.text = cards.name;
		curLevel.text = cards.level.ToString();
		maxLevel = cards.strengthMaxLevel.ToString();
		Lv.gameObject.SetActive(true);
		Lv.text = "Lv.";
		nameBack.color = new Color(1,1,1);
		// acc and control show the raw base value; other types show it as a percentage, e.g. 0.5
		// becomes 50%.
		if(cards.baseType == "acc"||cards.baseType == "control")
		{
			depicts = cards.desc + cards.baseValue.ToString();
		}else
		{
			depicts = cards.desc + (cards.baseValue*100).ToString()+"%";
		}
		depictsStr = cards.desc;
		star1 = cards.star;
		star2 = cards.star2;
		// An extra name that is null, empty or "0" shows a fixed placeholder string; SpeedLoss
		// values are shown as percentages, others as raw values.
		if (cards.extraName1 != "0" && cards.extraName1 != string.Empty && cards.extraName1 != null)
		{
			if(cards.extraType1 == "SpeedLoss")
			{
				attribute1 = cards.extraName1 + cards.extraValue1*100 + "%";
			}else{
				attribute1 = cards.extraName1 + cards.extraValue1;
			}
		}else
		{
			attribute1 = "强化至20级开启";
		}
		
		// Same rule for the second extra attribute, with its own placeholder.
		if (cards.extraName2 != "0" && cards.extraName2 != string.Empty && cards.extraName2 != null)
		{
			if(cards.extraType2 == "SpeedLoss")
			{
				attribute2 = cards.extraName2 + cards.extraValue2*100 + "%";
			}else{
				attribute2 = cards.extraName2 + cards.extraValue2;
			}
		}else
		{
			attribute2 = "强化至45级开启";
		}
		// Starts as saleGold; a later click overwrites it with the enhance cost from the server.
		price = cards.saleGold.ToString();
		baseType = cards.baseType;
		extraType1 = cards.extraType1;
		extraType2 = cards.extraType2;
		
		baseValue = cards.baseValue;
		extraName1 = cards.extraName1;
		extraName2 = cards.extraName2;
		extraValue1 = cards.extraValue1;
		extraValue2 = cards.extraValue2;
		// Set last, after every field is filled, so the next click takes the equipped branch.
		state = BOX_STATE.equip;
	}
	
	/// <summary>
	/// Turns the slot into an empty one: hides the level label and shows lockSpr with the card_add
	/// sprite at native pixel size.
	/// </summary>
	public void buyBoxOKLogic()
	{
		state = BOX_STATE._empty;
		
		lockSpr.gameObject.SetActive(false);
		Lv.gameObject.SetActive(false);
		lockSpr.gameObject.SetActive(true);
		lockSpr.spriteName = "card_add";
		lockSpr.MakePixelPerfect();
	}
	
	public enum BOX_STATE
	{
		_lock,
		_empty,
		equip
	}
	
	/// <summary>
	/// Runs the guide check at most once until ischeck is cleared; skipped when no guide manager
	/// exists.
	/// </summary>
	private void checkguide()
	{
		if(StaticInfo.playerguideManage != null && !ischeck)
		{
			ischeck = true;
			StaticInfo.playerguideManage.CheckGuide();
		}
	}

	#region cmd
	//购买新卡牌
	public bool AddCard(string uid, string pcardId)
	{
		// Sends uid with the current car id as pcardId; the reply arrives as CMD_ADDCARD and goes
		// to buyBoxResult.
		Enabled = true;
		UserCardRequest userCard = new UserCardRequest();
		userCard.uid = uid;
		userCard.pcardId = pcardId;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ADDCARD, userCard);
		return true;
	}
	
	//获得已装备的卡牌信息
	public bool GetCardEnhanceInfo(string uid, string cardId)
	{
		// Sends uid and card id; the reply goes to strengthCardInfo, which sets the price and
		// opens the view.
		Enabled = true;
		UserCardRequest userCard = new UserCardRequest();
		userCard.uid = uid;
		userCard.cardId = cardId;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETCARDENHANCEINFO, userCard);
		return true;
	}
	#endregion
}
