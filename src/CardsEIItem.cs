/*
 * One card in the storage list. Start registers it as a network processor and finds the
 * CardsEIScriptManage in the scene. Clicking it requests the card's enhance info; the reply passes
 * through Process to strengthCardInfo, which sets the price, fills the CardsEIPopView through
 * popViewLogic and opens the popup over storage. The popup's equip button is shown only when some
 * slot is empty, and the first empty slot becomes curClickBoxIndex.
 */
using UnityEngine;

public class CardsEIItem : MonoBehaviour,INetworkProcessor{
	
	public CardsEIScriptManage cardsManage;
	
	public string id;
	public UILabel name;
	public UILabel curlevel;
	public UISprite icon;
	public UISprite rectColor;
	public UILabel rectLevel;//卡牌等级
	public int maxLevel;
	public string depicts;
	public string skillValue;
	public string attribute1;
	public string attribute2;
	/// <summary>
	/// Enhance cost in gold, taken from the server reply before the popup is filled.
	/// </summary>
	public int price;
	public float star;
	public float star2;
	public string baseType;
	public string extraType1;
	public string extraType2;
	[UnityEngine.HideInInspector]
	private bool isEnabled = false;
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
	
	public bool Process(CSocketMsg msg)
	{
		StrengthCardInfo cardsInfo;
		switch(msg.Header.Cmd)
		{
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
	
	// Use this for initialization
	void Start () {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
		cardsManage = FindObjectOfType(typeof(CardsEIScriptManage)) as CardsEIScriptManage;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void cilckCardItem()
	{
		StaticInfo.UIMusicSource.PlayEffect(49);
		Debug.Log("-------------------------" + name.text);
		GetCardEnhanceInfo(StaticInfo.Setting.pn.uid,id);
	}
	
	public void popViewLogic()
	{
		CardsEIPopView mScript = cardsManage.popViewScript.GetComponent<CardsEIPopView>();
		mScript.id = id;
		mScript.name.text = name.text;
		mScript.icon.spriteName = icon.spriteName;
		mScript.rectColor.spriteName = rectColor.spriteName;
		mScript.curLevel.text = curlevel.text;
		mScript.maxLevel.text = maxLevel.ToString();
		mScript.depicts.text = depicts;
		mScript.rectLevel.text = rectLevel.text;
		mScript.starSpr1 = (int)star;
		mScript.starSpr2 = (int)star2;
		mScript.setStar1(mScript.starSpr1);
		mScript.setStar2(mScript.starSpr2);
		
		// An attribute of "0" shows a fixed placeholder string instead of the value.
		if(attribute1 == "0")
		{
			mScript.attribute1.text = "强化至20级开启";
		}else{
			mScript.attribute1.text = attribute1;
		}
		if(attribute2 == "0")
		{
			mScript.attribute2.text = "强化至45级开启";
		}else{
			mScript.attribute2.text = attribute2;
		}
		// Red when gold is short, e.g. gold 40 against price 60; brown otherwise.
		if (StaticInfo.Setting.pn.gold < price)
		{
			mScript.price.color = Color.red;
		}else
		{
			mScript.price.color = new Color(0.498f,0.2117f,0.016f);
		}
		mScript.price.text = price.ToString();
		mScript.updataMax();
	}
	
	public void strengthCardInfo(object data)
	{
		StrengthCardInfo cardsInfo = (StrengthCardInfo)data;
		price = cardsInfo.gold;
		popViewLogic();
		cardsManage.popupViewPanel.SetActive(true);
		cardsManage.storagePanel.SetActive(true);
		cardsManage.viewPanel.SetActive(false);
		// Scans boxList in order; the first _empty slot becomes curClickBoxIndex and shows the
		// equip button, and the loop stops there. If no slot is empty the button ends hidden and
		// curClickBoxIndex keeps its old value; with an empty boxList the button is left as it
		// was.
		for(int i = 0; i < cardsManage.boxList.Length; ++i){
			if(cardsManage.boxList[i].GetComponent<CardsEIBox>().state == CardsEIBox.BOX_STATE._empty){
				cardsManage.curClickBoxIndex = i;
				cardsManage.popViewScript.GetComponent<CardsEIPopView>().equipBtnObj.SetActive(true);
				break;
			}else{
				cardsManage.popViewScript.GetComponent<CardsEIPopView>().equipBtnObj.SetActive(false);
			}
		}
		StaticInfo.playerguideManage.CheckGuide();
	}
	
	void CheckGuide()
	{
		StaticInfo.playerguideManage.CheckGuide();
	}
	#region cmd
	//获得已装备的卡牌信息
	public bool GetCardEnhanceInfo(string uid, string cardId)
	{
		// The reply returns as CMD_GETCARDENHANCEINFO and is handled by strengthCardInfo.
		Enabled = true;
		UserCardRequest userCard = new UserCardRequest();
		userCard.uid = uid;
		userCard.cardId = cardId;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETCARDENHANCEINFO, userCard);
		return true;
	}
	#endregion
}
