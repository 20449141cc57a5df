/*
 * Drives one card slot in the garage; each slot is locked, empty or holding a card, and this
 * component reacts to taps on it. Taps on an equipped or empty slot hand off to the Cards scene
 * through static CardButtonManege fields, or to a tips prefab. Taps on a locked slot open a
 * diamond unlock panel. Confirming that panel sends CMD_ADDCARD for the current car. The server
 * reply reaches Process while the component is registered, between Start and OnDestroy, and on
 * success makes cbm reload the car's cards.
 */
using UnityEngine;
#pragma warning disable 0618

public class CarGarageCardBoxLogic : MonoBehaviour, INetworkProcessor {

	public CardButtonManege cbm;
	public int index;
	public string id;
	public UISprite icon;
	public UISprite cardStar;
	public BOX_STATE state;
	public UILabel cardLevel;
	public UISprite lockSpr;
	public GameObject tipFather;
	public GameObject sellPanel;
	public GameObject lockBtn;
	public UILabel sellText;
	public UILabel sellBtnText;
	public Object cardTipsObj;
	public GameObject cardTipsFather;

	[HideInInspector]
	private bool isEnabled = true;
	public bool Enabled {
		get {return isEnabled; }
		set {isEnabled = value; }
	}

	/// <summary>
	/// Only CMD_ADDCARD replies are handled; any other command returns false and counts as
	/// unhandled here.
	/// </summary>
	public bool Process (CSocketMsg msg){
		HResult qireply;
		switch (msg.Header.Cmd) { 
		case CMD.CMD_ADDCARD:
			qireply = msg.ToObject<HResult> ();
			buyBoxResult(qireply);
			return true;
		}
		return false;
	}

	void OnDestroy () {
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor (this);
	}
	
	void Start () {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor (this);

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void closeTips(){
		StaticInfo.UIMusicSource.PlayEffect(50);
		sellPanel.SetActive(false);
	}

	public void cilckCardBox(){
		
		// Every slot action needs a current car; with none set, the player only gets a notice.
		if (StaticInfo.Setting.pn.currentCar == string.Empty || StaticInfo.Setting.pn.currentCar == null) {
			StaticInfo.UIMusicSource.PlayEffect(57);
			NetworkMono.Show("确定","您还没有购买车辆",null);
			return;
		}
		// The unlock price depends only on slots 1 and 2, not on which locked box was tapped. If
		// both are locked it costs 50 diamonds, and if slot 1 is open while slot 2 is locked it
		// costs 100. If slot 2 is already open, no panel is shown.
		if (state == BOX_STATE._lock) {
			StaticInfo.UIMusicSource.PlayEffect(49);
			if (cbm.boxList[1].GetComponent<CarGarageCardBoxLogic>().state == BOX_STATE._lock && cbm.boxList[2].GetComponent<CarGarageCardBoxLogic>().state == BOX_STATE._lock) {
				sellPanel.SetActive(true);
				lockBtn.SetActive(true);
				sellText.text = "是否花费[fff885]50[-]钻石对卡牌槽进行解锁？";
				sellBtnText.text = "50";
			}
			if (cbm.boxList[1].GetComponent<CarGarageCardBoxLogic>().state != BOX_STATE._lock && cbm.boxList[2].GetComponent<CarGarageCardBoxLogic>().state == BOX_STATE._lock) {
				sellPanel.SetActive(true);
				lockBtn.SetActive(true);
				sellText.text = "是否花费[fff885]100[-]钻石对卡牌槽进行解锁？";
				sellBtnText.text = "100";
			}

		}
		if (state == BOX_STATE.equip) {
			StaticInfo.UIMusicSource.PlayEffect(50);
			// These static fields carry the slot index and card id into the Cards scene; state is
			// 1 for an equipped slot and 0 for an empty one.
			CardButtonManege.state = 1;
			CardButtonManege.index = index;
			CardButtonManege.cardID = id;
			UISkipScript.ChangeScene(UISkipScript.Type.Cards);

		}
		if (state == BOX_STATE._empty) {

			StaticInfo.UIMusicSource.PlayEffect(50);

			// With no new card data, the CardTips prefab is loaded here instead of switching to
			// the Cards scene.
			if(StaticInfo.newCardData.Count > 0)
			{
				CardButtonManege.state = 0;
				UISkipScript.ChangeScene (UISkipScript.Type.Cards);
				return;
			}
			else
			{
				CardTipsManage.isActiveCardBtn = true;
				NetWorkTool.LoadPrefab("CardTips", tipFather, (go, array) => {
				});
				return;

			}
		}
	}

	//购买卡牌方格回调
	public void buyBoxOKLogic(){
		// Turns a freshly bought slot into an empty slot that shows the add sprite.
		state = BOX_STATE._empty;
		lockSpr.gameObject.SetActive (true);
		lockSpr.spriteName = "card_add";
		lockSpr.MakePixelPerfect ();
	}

	//初始化卡牌方格
	public void getBoxCardList(Card cards){
		// Fills the slot from a card and picks the frame color by level: below 20 is red, 20 to 44
		// is purple, and 45 or above is yellow. For example, level 30 gives card_purple.
		state = BOX_STATE.equip;
		id = cards.cardId;
		icon.spriteName = cards.PrefabName;
		lockSpr.gameObject.SetActive (false);
		cardLevel.text = cards.level.ToString();


		if (cards.level < 20) {
			this.GetComponent<UIButton>().normalSprite = "card_red";
			cardStar.spriteName = "card_red";
		}else if(cards.level >= 20 && cards.level < 45){
			this.GetComponent<UIButton>().normalSprite = "card_purple";
			cardStar.spriteName = "card_purple";
		}else if(cards.level >= 45){
			this.GetComponent<UIButton>().normalSprite = "card_yellow";
			cardStar.spriteName = "card_yellow";
		}
		icon.MakePixelPerfect ();
	}

	public void noBuyCar(int i){
		// Resets the slot for index i: slot 0 becomes empty, and slots 1 and 2 become locked. Any
		// other i changes nothing. The button sprite is written to cbm.boxList[i], not to this
		// component's own button.
		if (i == 0) {
			state = BOX_STATE._empty;
			lockSpr.gameObject.SetActive (true);
			lockSpr.spriteName = "card_add";
			cardLevel.text = string.Empty;
			cardStar.spriteName = "card_none";
			cbm.boxList[0].GetComponent<UIButton>().normalSprite = "card_none";
			lockSpr.MakePixelPerfect ();
		}
		if (i == 1) {
			state = BOX_STATE._lock;
			lockSpr.gameObject.SetActive (true);
			lockSpr.spriteName = "card_lock";
			cardLevel.text = string.Empty;
			cardStar.spriteName = "card_none";
			cbm.boxList[1].GetComponent<UIButton>().normalSprite = "card_none";
			lockSpr.MakePixelPerfect ();
		}
		if (i == 2) {
			state = BOX_STATE._lock;
			lockSpr.gameObject.SetActive (true);
			lockSpr.spriteName = "card_lock";
			cardLevel.text = string.Empty;
			cardStar.spriteName = "card_none";
			cbm.boxList[2].GetComponent<UIButton>().normalSprite = "card_none";
			lockSpr.MakePixelPerfect ();
		}
	}
		
	//点击购买按钮
	public void buyBox(){
		sellPanel.SetActive (false);
		Debug.Log ("车ID：====================" + StaticInfo.Setting.pn.currentCar);
		// The same 50/100 rule as cilckCardBox picks the price. The two conditions are mutually
		// exclusive because they test opposite states of slot 1.
		if (cbm.boxList[1].GetComponent<CarGarageCardBoxLogic>().state == BOX_STATE._lock && cbm.boxList[2].GetComponent<CarGarageCardBoxLogic>().state == BOX_STATE._lock) {
			if (StaticInfo.Setting.pn.diamond >= 50) {
				
				StaticInfo.UIMusicSource.PlayEffect(51);
				
				// The current car's slot count is raised locally before the request is sent,
				// without waiting for the reply.
				for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++) {
					if (((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID == StaticInfo.Setting.pn.currentCar) {
						
						((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentSlotCount++;
					}
				}
				AddCard (StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar);
			} else {
				StaticInfo.UIMusicSource.PlayEffect(57);
				// If diamonds are short, a dialog opens under tipFather and no request is sent.
				UIDialogFactory.CreateDialog (8,tipFather);
			}
		}
		
		if (cbm.boxList[1].GetComponent<CarGarageCardBoxLogic>().state != BOX_STATE._lock && cbm.boxList[2].GetComponent<CarGarageCardBoxLogic>().state == BOX_STATE._lock) {
			if (StaticInfo.Setting.pn.diamond >= 100) {
				
				StaticInfo.UIMusicSource.PlayEffect(51);
				
				for (int i = 0; i < StaticInfo.Setting.pn.pcarList.Count; i++) {
					if (((UserPcar)StaticInfo.Setting.pn.pcarList[i]).CARID == StaticInfo.Setting.pn.currentCar) {
						
						((UserPcar)StaticInfo.Setting.pn.pcarList[i]).currentSlotCount++;
					}
				}
				AddCard (StaticInfo.Setting.pn.uid, StaticInfo.Setting.pn.currentCar);
			} else {
				StaticInfo.UIMusicSource.PlayEffect(57);
				UIDialogFactory.CreateDialog (8,tipFather);
			}
		}
	}

	//点击购买按钮回调
	public void buyBoxResult(object data){
		HResult qireply = (HResult)(data);
		
		// Result 0 means success, and cbm then rebuilds the slots for the current car; any other
		// result is ignored here.
		if (qireply.result == 0) {

			cbm.changeCarInitCardLocal(StaticInfo.Setting.pn.currentCar);
		}
	}
	#region 行为函数
	/// <summary>
	/// Sends the add-card request and always returns true; the outcome arrives later through
	/// Process as CMD_ADDCARD.
	/// </summary>
	public bool AddCard(string uid, string pcardId)
	{

		UserCardRequest qi = new UserCardRequest();
		qi.uid = uid;
		qi.pcardId = pcardId;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ADDCARD, qi);
		
		return true;
	}
	#endregion

	/// <summary>
	/// _lock slots need a diamond unlock, _empty slots can take a card, and equip slots hold the
	/// card whose id is stored in id.
	/// </summary>
	public enum BOX_STATE
	{
		_lock,
		_empty,
		equip
	}

}
