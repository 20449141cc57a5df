/*
 * Shows one equipped card's details and drives unequipping and strengthening it, keeping the label
 * texts, the selected box in cardsManage.boxList and the StaticInfo card lists in step. Start
 * registers the view as a socket processor. DeleteCard, StrengThenCard and GetCardEnhanceInfo send
 * requests, and Process routes each reply either to cardsManage or to strengthCard and
 * strengthCardInfo here. selfAssignment applies a Card to the labels, stars, box and
 * StaticInfo.userCardData, and it calls equipLogic to copy the view into the box. Label texts also
 * serve as state: curLevel, maxLevel and price are parsed back with Convert.ToInt32, and
 * cardsManage.curClickBoxIndex must point at the shown box before any action.
 */
using UnityEngine;
using System;

public class CardsEIView : MonoBehaviour, INetworkProcessor
{
    public CardsEIScriptManage cardsManage;
    public string            id; //卡牌id
    public UILabel           name;//卡牌名称
    public UILabel           curLevel;//当前等级
    public UILabel           maxLevel;//下一级
    public UILabel           depicts;//描述
    public string skillValue;
    [HideInInspector]
    private bool isEnabled = false;

    
    public UILabel          price;//强化需要的金币
    public UISprite         icon;//卡牌图标
    public UISprite rectColor;//矩形框颜色
    public UILabel          rectLevel;
    public UILabel          attribute1;//副属性
    public UILabel          attribute2;
    //卡牌星星特效
    public int       starSpr1;
    public int       starSpr2;
    public GameObject[] starSprObj1 ;
    public GameObject[] starSprObj2 ;

    public string baseType;//卡牌基本属性的Type
    public string extraType1;//卡牌副属性type1
    public string extraType2;//卡牌副属性type2

    public GameObject popViewStrBtn;//强化按钮
    public GameObject maxSpr;//max按钮
    public float baseValue;//主属性
    //临时变量
    public string extraName1; //副属性名称1
    public string extraName2; //副属性名称2
    public float extraValue1;//副属性数值1
    public float extraValue2; //副属性数值2

    public string depictsStr; //描述

    private RecordUpgradeCount recordUpgrade;
    /// <summary>
    /// Adds the RecordUpgradeCount component that strengthCard2 uses to batch upgrades, and
    /// subscribes to property changes so the price colour follows gold; OnDestroy undoes the
    /// registration and the subscription.
    /// </summary>
    void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        recordUpgrade = gameObject.AddComponent<RecordUpgradeCount>();
		CallBackGrobal.onUserPropertyChanged += _UserPropertyChangedCallback;
    }
	
    /// <summary>
    /// Colours the price red when the player's gold is below the parsed price; the empty check
    /// skips parsing an empty label, which Convert.ToInt32 would reject.
    /// </summary>
    void _UserPropertyChangedCallback(object sender, EventArgs e)
    {
		if(price.text != string.Empty)
		{
			if(StaticInfo.Setting.pn.gold < Convert.ToInt32(price.text))
			{
				price.color = Color.red;
			}
			else
			{
				price.color = new Color(0.498f,0.2117f,0.016f); 
			}
		}
    }
	
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
		CallBackGrobal.onUserPropertyChanged -= _UserPropertyChangedCallback;
    }

	void Update () {
	
	}

    /// <summary>
    /// Compares the label texts, not numbers: "45" against "45" shows the max sprite and hides the
    /// strengthen button, so the button is gone once the card can go no higher.
    /// </summary>
    public  void updataMax()
    {
        if (curLevel.text.Equals(maxLevel.text))
        {
            maxSpr.SetActive(true);
            popViewStrBtn.SetActive(false);
        }
        else 
        {
            maxSpr.SetActive(false);
            popViewStrBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Treats the storage as full when its current-count label text equals its max label text; then
    /// it only shows the full-storage tip, otherwise it unloads the card and returns to the first
    /// panel.
    /// </summary>
    public  void unloadBtn()
    {
        if (cardsManage.storageScript.curCardNum.text.Equals(cardsManage.storageScript.storageMaxNum.text))
        {
            cardsManage.tipsCommon.SetActive(true);
            cardsManage.tipsCommonLab.text = "卡牌仓库已满!";
            cardsManage.tipsCommonenlargeBtn.SetActive(false);
            cardsManage.tipsCommonBtn.SetActive(true);
        }
        else
        {
            unloadLogic();
            cardsManage.viewPanel.SetActive(false);
            cardsManage.storagePanel.SetActive(false);
            cardsManage.popupViewPanel.SetActive(false);
            cardsManage.FirstPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Rebuilds a Card from the shown labels and fields, detaches it from the car in userCardData,
    /// queues it in newCardData, asks the server to delete it, resets the box and removes the
    /// card's properties.
    /// </summary>
    public  void unloadLogic()
    {
        Debug.Log("--------------------------卸载卡牌" + id);
        Card card = new Card();
        card.cardId = id;
        // Needs the icon before any change, since the stored prefab name is taken from the current
        // sprite.
        card.PrefabName = icon.spriteName; //图片名强化之前的图片名就是spriteName
        card.name = this.name.text;
        card.level = Convert.ToInt32(curLevel.text);
        card.strengthMaxLevel = Convert.ToInt32(maxLevel.text);
        card.desc = depictsStr;
        card.baseValue = baseValue;
        card.saleGold = Convert.ToInt32(price.text);
        card.extraName1 = extraName1;
        card.extraName2 = extraName2;
        card.extraValue1 = extraValue1;
        card.extraValue2 = extraValue2;
        card.extraType1 = extraType1;
        card.extraType2 = extraType2;
        card.baseType = baseType;
        card.star = starSpr1;
        card.star2 = starSpr2;
        // Clears pcarid on every entry with this id, not only the first.
        for (int i = 0; i < StaticInfo.userCardData.Count; i++)
        {
            if (StaticInfo.userCardData[i].cardId.Equals(card.cardId))
            {
                StaticInfo.userCardData[i].pcarid = string.Empty;
            }
        }
        StaticInfo.newCardData.Add(card);
        // The cardId argument joins the id and the box index with a comma, e.g. id "c7" in box 2
        // gives "c7,2"; the current car goes in as pcardId.
        DeleteCard(StaticInfo.Setting.pn.uid,this.id+","+cardsManage.curClickBoxIndex,StaticInfo.Setting.pn.currentCar);
        //创建提示

		System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
		tips.Add("移除"+depicts.text);
        tips.Add("已卸载" + name.text); NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips);
        //创建完毕

        CardsEIBox boxNode = cardsManage.boxList[cardsManage.curClickBoxIndex].GetComponent<CardsEIBox>();
        // Resets the box to the empty add slot only if it was in the equip state.
        if (boxNode != null && boxNode.state == CardsEIBox.BOX_STATE.equip)
        {
            cardsManage.boxList[cardsManage.curClickBoxIndex].GetComponent<UIButton>().normalSprite =  "card_none";
            boxNode.backGroud.spriteName =  "card_none";
            boxNode.lockSpr.gameObject.SetActive(true);
            boxNode.lockSpr.spriteName =  "card_add";
            boxNode.lockSpr.MakePixelPerfect();
            boxNode.rectLevel.text = string.Empty;
            boxNode.name.text = String.Empty;
            boxNode.Lv.text = String.Empty;
            boxNode.curLevel.text = string.Empty;
            boxNode.nameBack.color = new Color(0.3f, 0.3f, 0.3f);
            boxNode.state = CardsEIBox.BOX_STATE._empty;
        }
        // Creates cardProperty lazily so DeleteCards always has an instance.
        if (StaticInfo.cardProperty == null)
        {
            StaticInfo.cardProperty = new CarCardProperty();
        }
        // Only the three type fields are set on this Card before it is passed to DeleteCards.
        Card card2 = new Card();
        card2.baseType = baseType;
        card2.extraType1 = extraType1;
        card2.extraType2 = extraType2;
        StaticInfo.cardProperty.DeleteCards(card2);

    }

    /// <summary>
    /// Applies a card's data to this view, the selected box and the matching userCardData entry;
    /// strengthCard2 and strengthCard both call it after a level change.
    /// </summary>
    void selfAssignment(Card cardInfo)
    {
        //这里是自身属性的赋值
        //卡牌基本信息
        id = cardInfo.cardId;
        name.text = cardInfo.name;
        curLevel.text = cardInfo.level.ToString();
        maxLevel.text = cardInfo.strengthMaxLevel.ToString();  
        // acc and control values are shown raw; the other types are fractions shown as percent,
        // e.g. baseValue 0.5 gives desc + "50%".
        if (cardInfo.baseType == "acc" || cardInfo.baseType == "control")
        {
            depicts.text = cardInfo.desc + cardInfo.baseValue;
        }
        else
        {
            depicts.text = cardInfo.desc + cardInfo.baseValue * 100 + "%";
        }
        depictsStr = cardInfo.desc;
        skillValue = cardInfo.baseValue.ToString();
        baseValue = cardInfo.baseValue;
        price.text = cardInfo.saleGold.ToString();
        icon.spriteName = cardInfo.PrefabName;

        //卡牌星星切换
        starSpr1 = cardInfo.star;
        starSpr2 = cardInfo.star2;
        setStar1(cardInfo.star);
        setStar2(cardInfo.star2);
        // A star tip fires only at exactly level 20 (first star row) or 45 (second star row).
        if (cardInfo.level == 20)
        {
            tipsText(cardInfo.star);
        }
        else if (cardInfo.level == 45)
        {
            tipsText(cardInfo.star2);
        }

        //卡牌等级
        if (cardInfo.level < 20)
        {
            rectColor.spriteName = "card_red";
        }
        else if (cardInfo.level >= 20 && cardInfo.level < 45)
        {
            rectColor.spriteName = "card_purple";
        }
        else if (cardInfo.level >= 45)
        {
            rectColor.spriteName = "card_yellow";
        }
        rectLevel.text = cardInfo.level.ToString();
        // A missing extra name shows the unlock hint (slot 1 at level 20, slot 2 at 45); SpeedLoss
        // is shown as a percent, other types raw.
        if (cardInfo.extraName1 != string.Empty && cardInfo.extraName1 != null)
        {
            if (cardInfo.extraType1 == "SpeedLoss")
            {
                attribute1.text =(cardInfo.extraName1 + (cardInfo.extraValue1 * 100)+"%");
            }
            else
            {
                attribute1.text =(cardInfo.extraName1 + cardInfo.extraValue1);
            }
        }
        else
        {
            attribute1.text ="强化至20级开启";
        }
        if (cardInfo.extraName2 != string.Empty && cardInfo.extraName2 != null)
        {
            if (cardInfo.extraType2 == "SpeedLoss")
            {
                attribute2.text = (cardInfo.extraName2 + (cardInfo.extraValue2 * 100)+"%");
            }
            else
            {
                attribute2.text = (cardInfo.extraName2 + cardInfo.extraValue2);
            }
        }
        else
        {
				 attribute2.text = "强化至45级开启";
        }

        //强化完成之后的box里反映出来
        CardsEIBox boxNode = cardsManage.boxList[cardsManage.curClickBoxIndex].GetComponent<CardsEIBox>();
        if (boxNode !=null && boxNode.state == CardsEIBox.BOX_STATE.equip)
        {
            boxNode.curLevel.text = cardInfo.level.ToString();
            boxNode.rectLevel.text = cardInfo.level.ToString();
            if (cardInfo.level < 20)
            {
                boxNode.backGroud.spriteName = "card_red";
                boxNode.GetComponent<UIButton>().normalSprite = "card_red";
            }
            else if (cardInfo.level >= 20 && cardInfo.level < 45)
            {
                boxNode.backGroud.spriteName = "card_purple";
                boxNode.GetComponent<UIButton>().normalSprite = "card_purple";
            }
            else if (cardInfo.level >= 45)
            {
                boxNode.backGroud.spriteName = "card_yellow";
                boxNode.GetComponent<UIButton>().normalSprite =  "card_yellow";
            }
        }
        // Runs after the labels are set, since equipLogic copies the label texts into the box.
        equipLogic();
        // Matches on the id just set from cardInfo; the entry's cardId is taken from
        // cardsManage.curCard, which strengthenBtn sets to this id.
        for (int i = 0; i < StaticInfo.userCardData.Count; i++)
        {
            if (StaticInfo.userCardData[i].cardId == id)
            {
                StaticInfo.userCardData[i].level = Convert.ToInt32(curLevel.text);
                StaticInfo.userCardData[i].cardId = cardsManage.curCard.cardId;
                StaticInfo.userCardData[i].name = cardInfo.name;
                StaticInfo.userCardData[i].strengthMaxLevel = cardInfo.strengthMaxLevel;
                StaticInfo.userCardData[i].desc = cardInfo.desc;
                StaticInfo.userCardData[i].baseValue = cardInfo.baseValue;
                StaticInfo.userCardData[i].saleGold = cardInfo.saleGold;
                StaticInfo.userCardData[i].extraName1 = cardInfo.extraName1;
                StaticInfo.userCardData[i].extraName2 = cardInfo.extraName2;
                StaticInfo.userCardData[i].extraValue1 = cardInfo.extraValue1;
                StaticInfo.userCardData[i].extraValue2 = cardInfo.extraValue2;
                StaticInfo.userCardData[i].extraType1 = cardInfo.extraType1;
                StaticInfo.userCardData[i].extraType2 = cardInfo.extraType2;
                StaticInfo.userCardData[i].baseType = cardInfo.baseType;
                StaticInfo.userCardData[i].star = starSpr1;
                StaticInfo.userCardData[i].star2 = starSpr2;
            }
        }
    }

    /// <summary>
    /// 将属性转移到box身上
    /// </summary>
    public void equipLogic()
    {
        CardsEIBox boxNode = cardsManage.boxList[cardsManage.curClickBoxIndex].GetComponent<CardsEIBox>();
        boxNode.id = id;
        boxNode.name.text = name.text;
        boxNode.Lv.text = "Lv.";
        boxNode.curLevel.text = curLevel.text;
        boxNode.maxLevel = maxLevel.text;
        boxNode.depicts = depicts.text;
        boxNode.icon.spriteName = icon.spriteName;
        boxNode.backGroud.spriteName = rectColor.spriteName;
        boxNode.rectLevel.text = rectLevel.text;
        boxNode.price = price.text;
        boxNode.attribute1 = attribute1.text;
        boxNode.attribute2 = attribute2.text;
        boxNode.lockSpr.gameObject.SetActive(false);
        boxNode.nameBack.color = new Color(1.0f, 1.0f, 1.0f);
        boxNode.state = CardsEIBox.BOX_STATE.equip;
        boxNode.star1 = starSpr1;
        boxNode.star2 = starSpr2;
        boxNode.baseType = baseType;
        boxNode.extraType1 = extraType1;
        boxNode.extraType2 = extraType2;
    }

    /// <summary>
    /// Acts only while the level is below the max; with enough gold it strengthens, otherwise it
    /// opens dialog 7.
    /// </summary>
    public void strengthenBtn()
    {
        if (Convert.ToInt32(curLevel.text) < Convert.ToInt32(maxLevel.text))
        {
            cardsManage.curCard.cardId = this.id;
            Debug.LogError(StaticInfo.Setting.pn.gold+"----------------------"+Convert.ToInt32(price.text));
            if (StaticInfo.Setting.pn.gold >= Convert.ToInt32(price.text))
            {
                strengthCard2();
            }
            else
            {
                UIDialogFactory.CreateDialog(7,this.gameObject);
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// Applies the strengthened card locally first, then hands the server request to recordUpgrade,
    /// which calls StrengThenCard with a count.
    /// </summary>
    public void strengthCard2()
    {
        Card card = cardsManage.findCard(id);
        // The cost must be read before selfAssignment, because that overwrites price.text with the
        // next cost.
        int cost = Convert.ToInt32(price.text);
        selfAssignment(card);
		System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
		tips.Add("[00E404]"+depicts.text);
        NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips);
        // Deducts the gold locally through RecordUpgradeCount, passing a negative amount.
        RecordUpgradeCount.GoldCallBackGrobal(-cost);
        updataMax();
        recordUpgrade.Upgrade((count) =>
        {
            StrengThenCard(StaticInfo.Setting.pn.uid, this.id, count);
        }, UpgradeType.Card, Convert.ToInt32(curLevel.text));

        // Levels 20 and 45 are where the extra slots unlock, and ComeCallback is called there
        // right after Upgrade.
        if (Convert.ToInt32(curLevel.text) == 20 || Convert.ToInt32(curLevel.text) == 45)
        {
            recordUpgrade.ComeCallback();
        }
    }

    /// <summary>
    /// Handles the strengthen reply: on result 0 it plays effect 51, requests the next enhance cost
    /// and applies the returned card; any other result opens dialog 7.
    /// </summary>
    public void strengthCard(object data)
    {
        
        HResult hr = (HResult)data;
        if (hr.result ==0)
        {
			StaticInfo.UIMusicSource.PlayEffect(51);
            // The cost reply arrives later through Process and strengthCardInfo, so the price
            // label is updated after this method.
            GetCardEnhanceInfo(StaticInfo.Setting.pn.uid, id);
            Card card = (Card)NetUtil.NetDataHandle(new Card(), hr.text);
            selfAssignment(card);
			System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
			tips.Add("[00E404]"+depicts.text);
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips);
            updataMax();
        }
        else
        {
            UIDialogFactory.CreateDialog(7,this.gameObject);
        }
    }

    /// <summary>
    /// The price label set here is what the gold checks in strengthenBtn and
    /// _UserPropertyChangedCallback parse.
    /// </summary>
    public void strengthCardInfo(object data)
    {
        StrengthCardInfo info = (StrengthCardInfo)data;
        price.text = info.gold.ToString();
    }

    //显示描述
    public  void tipsText(int numStar)
    {
        switch (numStar)
        {
            case 1: { System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
			tips.Add("获得1星属性加成");
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips); break; }
            case 2: { System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
			tips.Add("运气不错，获得2星属性加成");
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips); break; }
            case 3: { System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
			tips.Add("非常幸运，获得3星属性加成");
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips); break; }
             case 4: { System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
			tips.Add("高级强化，获得4星属性加成");
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips); break; }
             case 5: { System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
			tips.Add("完美强化，获得5星属性加成");
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, tips); break; }
        }
    }
    /// <summary>
    /// Hides all five star objects, then shows the first num1; a value outside 0 to 5 leaves every
    /// star hidden. starSprObj1 must hold at least five objects.
    /// </summary>
    public  void setStar1(int num1)
    {
        //first
        for (int i = 0; i < 5; i++)
        {
            starSprObj1[i].SetActive(false);
        }
        switch (num1)
        {
            case 0: { break; }
            case 1: { for (int i = 0; i < num1; i++) { starSprObj1[i].SetActive(true); } break; }
            case 2: { for (int i = 0; i < num1; i++) { starSprObj1[i].SetActive(true); } break; }
            case 3: { for (int i = 0; i < num1; i++) { starSprObj1[i].SetActive(true); } break; }
            case 4: { for (int i = 0; i < num1; i++) { starSprObj1[i].SetActive(true); } break; }
            case 5: { for (int i = 0; i < num1; i++) { starSprObj1[i].SetActive(true); } break; }
        }
    }
    /// <summary>
    /// The same as setStar1 for the second star row; starSprObj2 also needs at least five objects.
    /// </summary>
    public  void setStar2(int num1)
    {
        //second
        for (int i = 0; i < 5; i++)
        {
            starSprObj2[i].SetActive(false);
        }
        switch (num1)
        {
            case 0: { break; }
            case 1: { for (int i = 0; i < num1; i++) { starSprObj2[i].SetActive(true); } break; }
            case 2: { for (int i = 0; i < num1; i++) { starSprObj2[i].SetActive(true); } break; }
            case 3: { for (int i = 0; i < num1; i++) { starSprObj2[i].SetActive(true); } break; }
            case 4: { for (int i = 0; i < num1; i++) { starSprObj2[i].SetActive(true); } break; }
            case 5: { for (int i = 0; i < num1; i++) { starSprObj2[i].SetActive(true); } break; }
        }
    }
    /// <summary>
    /// Set true when a request is sent and false when its reply is handled in Process.
    /// </summary>
    public bool Enabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }


    /// <summary>
    /// Only CMD_DELETECARD returns true; the other handled commands and unknown commands return
    /// false.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_DELETECARD:
                Enabled = false;
                UserCardResponse da = msg.ToObject<UserCardResponse>();
                cardsManage.unloadCard_Net(da);
                return true;
            case CMD.CMD_STRENGTHEN_CARD:
                Enabled = false;
                HResult data = msg.ToObject<HResult>();
                strengthCard(data);
                // Closes the wait started in StrengThenCard.
                NetworkMono.CloseWait();
                return false;
            case CMD.CMD_GETCARDENHANCEINFO:
                Enabled = false;
                StrengthCardInfo info = msg.ToObject<StrengthCardInfo>();
                strengthCardInfo(info);
                return false;
            case CMD.CMD_USECARD:
                Enabled = false;
                UserCardResponse card = msg.ToObject<UserCardResponse>();
                cardsManage.equipCard_Net(card);
                return false;
        }
        return false;
    }

    /// <summary>
    /// All three senders build a UserCardRequest, mark Enabled, send and return true; the reply
    /// comes back through Process.
    /// </summary>
    public bool DeleteCard(string uid,string cardId,string pcardId)
    {
        Enabled = true;
        UserCardRequest data = new UserCardRequest();
        data.uid = uid;
        data.cardId = cardId;
        data.pcardId = pcardId;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_DELETECARD, data);
        return true;
    }

    /// <summary>
    /// Opens a wait before sending; Process closes it when the CMD_STRENGTHEN_CARD reply arrives.
    /// count is the number of batched upgrades from recordUpgrade.
    /// </summary>
    public bool StrengThenCard(string uid,string cardId,int count = 1)
    {
        NetworkMono.StartWait();
        Enabled = true;
        UserCardRequest data = new UserCardRequest();
        data.uid = uid;
        data.cardId = cardId;
        data.strengthCount = count;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_STRENGTHEN_CARD, data);
        return true;
    }

    public bool GetCardEnhanceInfo(string uid, string cardId)
    {
        Enabled = true;
        UserCardRequest data = new UserCardRequest();
        data.uid = uid;
        data.cardId = cardId;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETCARDENHANCEINFO, data);
        return true;
    }
}
