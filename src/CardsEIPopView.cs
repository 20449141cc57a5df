/*
 * Drives a card detail popup: it fills its labels from a Card, and lets the player strengthen,
 * sell or equip that card by sending socket requests whose replies come back through Process.
 * Strengthening takes the price off the player's gold locally and redraws the popup at once. It
 * then passes the upgrade to a RecordUpgradeCount component, whose callback sends one strengthen
 * request carrying a count. selfAssignment copies the shown card into cardsManage.curCard and into
 * the matching entries of StaticInfo.newCardData and StaticInfo.userCardData. Start registers with
 * the network and the user-property event, and OnDestroy undoes both.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CardsEIPopView : MonoBehaviour, INetworkProcessor {
    /// <summary>
    /// Command codes for the four requests; each sender below uses one, and Process switches on the
    /// same value to route the server's reply.
    /// </summary>
    private const int CC_USERCARD_STRENGTH = 612;
    private const int CC_USERCARD_USE = 614;
    private const int CC_USERCARD_STRENGTH_EST = 618;
    private const int CC_SELL_CARD = 620;

    public CardsEIScriptManage cardsManage;//管理脚本

    public string id;   //唯一ID

    public UILabel name;//卡牌名称

    public UILabel curLevel;//当前等级（就是强化小次数)
    public UILabel maxLevel;//最大等级   (强化大次数）

    public UILabel depicts;//描述,强化次数带来技能数值提升
    public string skillValue;//技能值

    public UILabel price;//价格，强化下一次的费用
    public UISprite icon;//卡牌图标
    public UISprite rectColor;//背景颜色
    public UILabel rectLevel;//背景等级
    public UILabel attribute1;//属性
    public UILabel attribute2;//属性
    public GameObject equipBtnObj;//装配订单按钮

    public int starSpr1;//大成功
    public int starSpr2;
    public GameObject[] starSprObj1;
    public GameObject[] starSprObj2;
    public string baseType;//高级
    public string extraType1;
    public string extraType2;


    public GameObject popViewStrBtn;//强化按钮
    public GameObject maxSpr;//强化到最大值图标
    public string depictsStr;//描述
    /// <summary>
    /// Added in Start, so strengthCard2 depends on Start having run first.
    /// </summary>
    RecordUpgradeCount recordUpgrade;//无强化消耗合并。。。。

    [HideInInspector]
    bool isEnabled;

    public GameObject sellPanel;


    //卖按钮obj
    public GameObject lockBtnObj;
    public GameObject sellBtnObj;
    public UILabel sellText;


    /// <summary>
    /// Runs on every user-property change and colours the price red when gold is below it, brown
    /// otherwise; for example gold 500 against price 800 gives red. The empty check skips parsing
    /// only an empty label.
    /// </summary>
    void _UserPropertyChangedCallback(object sender, EventArgs e) {
        if (price.text != string.Empty) {
            if (StaticInfo.Setting.pn.gold < Convert.ToInt32(price.text)) {
                price.color = Color.red;
            } else {
                price.color = new Color(0.498f, 0.2117f, 0.016f);
            }
        }
    }

    public bool Enabled {
        set {
            isEnabled = value;
        }
        get {
            return isEnabled;
        }
    }

    /// <summary>
    /// Only the sell reply returns true; the other three return false after being handled, as do
    /// unknown commands.
    /// </summary>
    public bool Process(CSocketMsg msg) {
        switch (msg.Header.Cmd) {

            //卖
            case CC_SELL_CARD:
                Enabled = false;
                HResult sellCardRet = msg.ToObject<HResult>();
                cardsManage.sellCard_Net(sellCardRet);
                return true;
            //强化
            case CC_USERCARD_STRENGTH:
                Enabled = false;
                HResult strengthCardRet = msg.ToObject<HResult>();
                strengthCard(strengthCardRet);
                // Closes the wait opened by NetworkMono.StartWait in StrengThenCard; no other
                // reply closes it.
                NetworkMono.CloseWait();
                return false;
            //强化预览
            case CC_USERCARD_STRENGTH_EST:
                Enabled = false;
                StrengthCardInfo strengthCardInfoRes = msg.ToObject<StrengthCardInfo>();
                // The preview reply only rewrites the price label.
                strengthCardInfo(strengthCardInfoRes);
                return false;
            //装卡
            case CC_USERCARD_USE:
                Enabled = false;
                UserCardResponse useCard = msg.ToObject<UserCardResponse>();
                cardsManage.equipCard_Net(useCard);
                return false;
        }
        return false;
    }
    /// <summary>
    /// Unregisters from the network and unsubscribes from the event so a destroyed popup gets no
    /// more callbacks. Removing a new EventHandler works because delegates compare equal by target
    /// and method.
    /// </summary>
    void OnDestroy() {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        CallBackGrobal.onUserPropertyChanged -= new EventHandler(_UserPropertyChangedCallback);
    }
    // Use this for initialization
    void Start() {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        CallBackGrobal.onUserPropertyChanged += new EventHandler(_UserPropertyChangedCallback);
        // Adds a fresh RecordUpgradeCount component to this GameObject each time Start runs.
        this.recordUpgrade = this.gameObject.AddComponent<RecordUpgradeCount>();
    }
    // Update is called once per frame
    void Update() {

    }

    //自己强化完最大值
    public void updataMax() {
        // Compares the label texts; both are written from integers in selfAssignment, so equal
        // text means equal level.
        if (curLevel.text.Equals(maxLevel.text)) {
            maxSpr.SetActive(true);//显示强化最大图标
            popViewStrBtn.SetActive(false);//隐藏强化按钮
        } else {
            maxSpr.SetActive(false);//隐藏强化最大图标
            popViewStrBtn.SetActive(true);//显示强化按钮
        }
    }

    //赋值
    void selfAssignment(Card cardInfo) {
        this.id = cardInfo.cardId;
        name.text = cardInfo.name;
        curLevel.text = cardInfo.level.ToString();
        maxLevel.text = cardInfo.strengthMaxLevel.ToString();
        if (cardInfo.baseType == "acc" || cardInfo.baseType == "control") {//加速度，操控
            depicts.text = cardInfo.desc + cardInfo.baseValue.ToString();
        } else {
            depicts.text = cardInfo.desc + (cardInfo.baseValue * 100).ToString() + "%";
        }
        depictsStr = cardInfo.desc;
        skillValue = cardInfo.baseValue.ToString();
        price.text = cardInfo.saleGold.ToString();
        icon.spriteName = cardInfo.PrefabName;
       
        starSpr1 = cardInfo.star;
        starSpr2 = cardInfo.star2;

        setStar1(cardInfo.star);
        setStar2(cardInfo.star2);
        //强化20级和45级，提示
        if (cardInfo.level == 20) {
            tipsText(cardInfo.star);
        } if (cardInfo.level == 45) {
            tipsText(cardInfo.star2);
        }
        //背景颜色，级别
        if (cardInfo.level < 20) {
            rectColor.spriteName = "card_red";
        } else if ((cardInfo.level >= 20) && (cardInfo.level < 45)) {
            rectColor.spriteName = "card_purple";
        } else if (cardInfo.level >= 45) {
            rectColor.spriteName = "card_yellow";
        }
        rectLevel.text = cardInfo.level.ToString();
        //伤害//属性
        if (cardInfo.extraName1 != string.Empty && cardInfo.extraName1 != null) {
            if (cardInfo.extraType1 == "SpeedLoss") {
                attribute1.text = cardInfo.extraName1 + cardInfo.extraValue1 * 100 + "%";
            } else {
                attribute1.text = cardInfo.extraName1 + cardInfo.extraValue1;
            }

        } else {
            attribute1.text = "强化至20级开启";
        }
        if (cardInfo.extraName2 != string.Empty && cardInfo.extraName2 != null) {
            if (cardInfo.extraType2 == "SpeedLoss") {
                attribute2.text = cardInfo.extraName2 + cardInfo.extraValue2 * 100 + "%";
            } else {
                attribute2.text = cardInfo.extraName2 + cardInfo.extraValue2;
            }

        } else {
            attribute2.text = "强化至45级开启";
        }
        this.baseType = cardInfo.baseType;
        this.extraType1 = cardInfo.extraType1;
        this.extraType2 = cardInfo.extraType2;

        //真实卡牌数据
        cardsManage.curCard = cardInfo;
        //赋值总数据
        for (int i = 0; i < StaticInfo.newCardData.Count; i++) {
            if (StaticInfo.newCardData[i].cardId.Equals(cardsManage.curCard.cardId)) {
                StaticInfo.newCardData[i].cardId = cardsManage.curCard.cardId;
                StaticInfo.newCardData[i].name = cardsManage.curCard.name;
                StaticInfo.newCardData[i].level = cardsManage.curCard.level;
                StaticInfo.newCardData[i].strengthMaxLevel = cardsManage.curCard.strengthMaxLevel;
                StaticInfo.newCardData[i].desc = cardsManage.curCard.desc;
                StaticInfo.newCardData[i].baseValue = cardInfo.baseValue;
                StaticInfo.newCardData[i].saleGold = cardsManage.curCard.saleGold;
                StaticInfo.newCardData[i].extraName1 = cardsManage.curCard.extraName1;
                StaticInfo.newCardData[i].extraName2 = cardsManage.curCard.extraName2;
                StaticInfo.newCardData[i].extraValue1 = cardsManage.curCard.extraValue1;
                StaticInfo.newCardData[i].extraValue2 = cardsManage.curCard.extraValue2;
                StaticInfo.newCardData[i].extraType1 = extraType1;
                StaticInfo.newCardData[i].extraType2 = extraType2;
                StaticInfo.newCardData[i].baseType = baseType;
                StaticInfo.newCardData[i].star = cardsManage.curCard.star;
                StaticInfo.newCardData[i].star2 = cardsManage.curCard.star2;

            }
        }
        //用户背包
        for (int i = 0; i < StaticInfo.userCardData.Count; i++) {
            if (StaticInfo.userCardData[i].cardId == id) {
                // The level is parsed back from the label that was just set from cardInfo.level.
                StaticInfo.userCardData[i].level = Convert.ToInt32(curLevel.text);
                StaticInfo.userCardData[i].name = cardsManage.curCard.name;
                StaticInfo.userCardData[i].strengthMaxLevel = cardsManage.curCard.strengthMaxLevel;
                StaticInfo.userCardData[i].desc = cardsManage.curCard.desc;
                StaticInfo.userCardData[i].baseValue = cardInfo.baseValue;
                StaticInfo.userCardData[i].saleGold = cardsManage.curCard.saleGold;
                StaticInfo.userCardData[i].extraName1 = cardsManage.curCard.extraName1;
                StaticInfo.userCardData[i].extraName2 = cardsManage.curCard.extraName2;
                StaticInfo.userCardData[i].extraValue1 = cardsManage.curCard.extraValue1;
                StaticInfo.userCardData[i].extraValue2 = cardsManage.curCard.extraValue2;
                StaticInfo.userCardData[i].extraType1 = extraType1;
                StaticInfo.userCardData[i].extraType2 = extraType2;
                StaticInfo.userCardData[i].baseType = baseType;
                StaticInfo.userCardData[i].star = cardsManage.curCard.star;
                StaticInfo.userCardData[i].star2 = cardsManage.curCard.star2;

            }
        }

    }

    //卖
    public void sellBtn() {
        StaticInfo.UIMusicSource.PlayEffect(49);
        sellPanel.SetActive(true);
        lockBtnObj.SetActive(false);
        sellBtnObj.SetActive(true);
        string cardName = string.Empty;
        for (int i = 0; i < StaticInfo.cardSaleData.Length; i++) {
            if (StaticInfo.cardSaleData[i].FileName.Equals(name.text)) {
                 cardName= StaticInfo.cardSaleData[i].saleGold.ToString();
            }
        }
        sellText.text = "是否以[fff153]"+cardName+"金币[-]出售[fff153]"+name.text+"lv."+curLevel.text+"[-]？";
   
    }
    //关闭卖窗口
    public void closeSellPanel() {
        StaticInfo.UIMusicSource.PlayEffect(50);
        sellPanel.SetActive(false);
    }
    /// <summary>
    /// Hides the popup, sends the sell request and shows the gained-gold tip at once, without
    /// waiting for the reply. The reply goes from Process to cardsManage.sellCard_Net. The gold
    /// amount uses the same lookup as sellBtn.
    /// </summary>
    public void sellBtnOK() {
        StaticInfo.UIMusicSource.PlayEffect(50);
        UnityEngine.Debug.Log("~--------------------------------------出售卡牌ID：" + id);
        cardsManage.curCard.cardId = id;
        cardsManage.popupViewPanel.SetActive(false);//关闭窗口
        SellCard(StaticInfo.Setting.pn.uid, id);
        string cardGold = string.Empty;
        for (int i = 0; i < StaticInfo.cardSaleData.Length; i++) {
            if (StaticInfo.cardSaleData[i].FileName.Equals(name.text)) {
                cardGold = StaticInfo.cardSaleData[i].saleGold.ToString();
            }
        }
        List<string> val = new List<string>();
        val.Add("获得金币 [fff153]" + cardGold);
        NetWorkTool.AddCommonTip(cardsManage.tipsFather, val);
        sellPanel.SetActive(false);

    }
   public void sellBtnCanel() {

    }

    //强化按钮
    public void strengthenBtn() {

        if (Convert.ToInt32(curLevel.text) < Convert.ToInt32(maxLevel.text)) {
            cardsManage.curCard.cardId = id;
          UnityEngine.Debug.LogError(StaticInfo.Setting.pn.gold + "----------------------" +Convert.ToInt32(price.text));
            if (StaticInfo.Setting.pn.gold >= Convert.ToInt32(price.text)) {
                strengthCard2();
            } else {
                UIDialogFactory.CreateDialog(7, this.gameObject);
            }
            
        } else { //强化到顶了
           
        }

    }


    //无强化消耗合并 
    public void strengthCard2()
    {
        UnityEngine.Debug.LogError(Convert.ToInt32(price.text));
        //扣除金币  
        RecordUpgradeCount.GoldCallBackGrobal(-Convert.ToInt32(price.text));
        var curCard = cardsManage.findCard(id);
        selfAssignment(curCard);//赋值
        List<string> val = new List<string>();
        val.Add("[00E404]" + depicts.text);
        NetWorkTool.AddCommonTip(cardsManage.tipsFather, val);
        updataMax();
        // The callback gets a count and sends a single strengthen request with it, then refreshes
        // the store card list. The level array passed in holds the level after the redraw.
        recordUpgrade.Upgrade(delegate(int count) {
            //唯一请求
            StrengThenCard(StaticInfo.Setting.pn.uid, id, count);
            cardsManage.getStoreCardList();
        }, 
        UpgradeType.Card, new int[] { Convert.ToInt32(curLevel.text) });

        //请求服务器

        if (Convert.ToInt32(curLevel.text) == 20 || Convert.ToInt32(curLevel.text) == 45) {
            recordUpgrade.ComeCallback();
        }

    }


    //从服务器获取强化结果
    public void strengthCard(object data) {

        HResult strRes = (HResult)data;
        if (strRes.result == 0) {
            GetCardEnhanceInfo(StaticInfo.Setting.pn.uid, id);
            Card curCard = (Card)NetUtil.NetDataHandle(new Card(), strRes.text);
            UnityEngine.Debug.Log("@@@@@@@@@--------强化结果:" + curCard.name + curCard.level);
            selfAssignment(curCard);//赋值
            StaticInfo.UIMusicSource.PlayEffect(51);
        } else {
            //继续强化
            //如果金币不够的话，弹窗
            UIDialogFactory.CreateDialog(7, this.gameObject);//提示再想其他的办法
        }

    }

    //强化预览
    public void strengthCardInfo(object data) {
        StrengthCardInfo strCard = (StrengthCardInfo)data;
        // The price colour set by _UserPropertyChangedCallback is not recomputed here; it changes
        // only on the next user-property event.
        price.text = strCard.gold.ToString();
        UnityEngine.Debug.LogError(strCard.gold);
    }

    //装备订单按钮
    public void equipBtn() {

        cardsManage.popupViewPanel.SetActive(false);
        cardsManage.storagePanel.SetActive(false);
        cardsManage.BoxPanel.SetActive(true);
        cardsManage.FirstPanel.SetActive(true);

        if (StaticInfo.Setting.pn.currentCar == string.Empty || StaticInfo.Setting.pn.currentCar == null) {
            cardsManage.tipsCommon.SetActive(true);
            cardsManage.tipsCommonLab.text = "您还没有购买车辆!";
            cardsManage.tipsCommonenlargeBtn.SetActive(false);
            cardsManage.tipsCommonBtn.SetActive(true);
        } else {
            for (int i = 0; i < cardsManage.boxList.Length; i++) {
                // The duplicate check compares displayed names only, and it looks only at slots in
                // the equip state.
                if (cardsManage.boxList[i].GetComponent<CardsEIBox>().state == CardsEIBox.BOX_STATE.equip) {
                    if (cardsManage.boxList[i].GetComponent<CardsEIBox>().name.text.Equals(this.name.text)) {
                        cardsManage.tipsCommon.SetActive(true);
                        cardsManage.tipsCommonLab.text = "你已装备相同卡牌!";
                        cardsManage.tipsCommonenlargeBtn.SetActive(false);
                        cardsManage.tipsCommonBtn.SetActive(true);
                        return;

                    }

                }

            }

            //提示信息，装备成功
            List<string> val = new List<string>();
            val.Add("[00E404]" + depicts.text);
            // An attribute line is added only once that attribute is unlocked, which is detected
            // by the label differing from its placeholder.
            if (attribute1.text != "强化至20级开启" && attribute1 != null) {
                val.Add("[05CD23]" + attribute1.text + "[-]");
            }
            if (attribute2.text != "强化至45级开启" && attribute2 != null) {
                val.Add("[05CD23]" + attribute2.text + "[-]");
            }
            val.Add("已装备" + this.name.text);
            NetWorkTool.AddCommonTip(cardsManage.tipsFather, val);

            UnityEngine.Debug.Log("~--------------------------------------@@装备到卡牌槽" + cardsManage.curClickBoxIndex);
            cardsManage.curCard.cardId = id;//装备卡片ID
            //装备
            UseCard(StaticInfo.Setting.pn.uid, this.id + "," + cardsManage.curClickBoxIndex, StaticInfo.Setting.pn.currentCar);
            equipLogic();
        }


    }

    //装备逻辑
    public void equipLogic() {

        CardsEIBox curBox = cardsManage.boxList[cardsManage.curClickBoxIndex].GetComponent<CardsEIBox>();
        curBox.id = id;
        curBox.name.text = name.text;
        curBox.Lv.text = "Lv.";
        curBox.curLevel.text = curLevel.text;
        curBox.maxLevel = maxLevel.text;
        curBox.depicts = depicts.text;
        curBox.icon.spriteName = this.icon.spriteName;
        curBox.backGroud.spriteName = this.rectColor.spriteName;
        curBox.rectLevel.text = this.rectLevel.text;
        curBox.price = price.text;
        curBox.attribute1 = this.attribute1.text;
        curBox.attribute2 = this.attribute2.text;
        curBox.lockSpr.gameObject.SetActive(false);
        curBox.nameBack.color = new Color(1f, 1f, 1f);
        curBox.state = CardsEIBox.BOX_STATE.equip;
        curBox.star1 = this.starSpr1;
        curBox.star2 = this.starSpr2;
        curBox.baseType = this.baseType;
        curBox.extraType1 = this.extraType1;
        curBox.extraType2 = this.extraType2;
    }
    /// <summary>
    /// Closing also requests the store card list again from the server.
    /// </summary>
    public void closeBtn() {
        StaticInfo.UIMusicSource.PlayEffect(50);
        cardsManage.popupViewPanel.SetActive(false);
        cardsManage.getStoreCardList();   //从服务器获取仓库卡牌列表
    }
    /// <summary>
    /// 显示星星
    /// </summary>
    public void tipsText(int numStar) {
        switch (numStar) {
            case 1:
                List<string> val1 = new List<string>();
                val1.Add("获得1星属性加成");
                NetWorkTool.AddCommonTip(cardsManage.tipsFather, val1);
                break;
            case 2:
                List<string> val2 = new List<string>();
                val2.Add("运气不错，获得2星属性加成");
                NetWorkTool.AddCommonTip(cardsManage.tipsFather, val2);
                break;
            case 3:
                List<string> val3 = new List<string>();
                val3.Add("非常幸运，获得3星属性加成");
                NetWorkTool.AddCommonTip(cardsManage.tipsFather, val3);
                break;
            case 4:
                List<string> val4 = new List<string>();
                val4.Add("高级强化，获得4星属性加成");
                NetWorkTool.AddCommonTip(cardsManage.tipsFather, val4);
                break;
            case 5:
                List<string> val5 = new List<string>();
                val5.Add("完美强化，获得5星属性加成");
                NetWorkTool.AddCommonTip(cardsManage.tipsFather, val5);
                break;
        }
    }
    /// <summary>
    /// Hides the first five star objects, then shows the first num1 of them; for example 3 lights
    /// indices 0 to 2. Values outside 0 to 5 leave all stars hidden. starSprObj1 needs at least
    /// five entries, or the hiding loop throws.
    /// </summary>
    public void setStar1(int num1) {
        for (int i = 0; i < 5; i++) {
            this.starSprObj1[i].SetActive(false);

        }
        switch (num1) {
            case 0:
                break;
            case 1:
                for (int i = 0; i < num1; i++) {
                    starSprObj1[i].SetActive(true);
                }
                break;
            case 2:
                for (int i = 0; i < num1; i++) {
                    starSprObj1[i].SetActive(true);
                }
                break;
            case 3:
                for (int i = 0; i < num1; i++) {
                    starSprObj1[i].SetActive(true);
                }
                break;
            case 4:
                for (int i = 0; i < num1; i++) {
                    starSprObj1[i].SetActive(true);
                }
                break;
            case 5:
                for (int i = 0; i < num1; i++) {
                    starSprObj1[i].SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Same as setStar1, but for the second star row in starSprObj2.
    /// </summary>
    public void setStar2(int num1) {
        for (int i = 0; i < 5; i++) {
            this.starSprObj2[i].SetActive(false);

        }
        switch (num1) {
            case 0:
                break;
            case 1:
                for (int i = 0; i < num1; i++) {
                    starSprObj2[i].SetActive(true);
                }
                break;
            case 2:
                for (int i = 0; i < num1; i++) {
                    starSprObj2[i].SetActive(true);
                }
                break;
            case 3:
                for (int i = 0; i < num1; i++) {
                    starSprObj2[i].SetActive(true);
                }
                break;
            case 4:
                for (int i = 0; i < num1; i++) {
                    starSprObj2[i].SetActive(true);
                }
                break;
            case 5:
                for (int i = 0; i < num1; i++) {
                    starSprObj2[i].SetActive(true);
                }
                break;
        }
    }






    /// <summary>
    /// 卖
    /// </summary>
    public bool SellCard(string uid, string cardId) {
        this.Enabled = true;
        UserCardRequest sellCard = new UserCardRequest();
        sellCard.uid = uid;
        sellCard.cardId = cardId;
        CSocketNetwork.sharedNetwork.Send(CC_SELL_CARD, sellCard);
        return true;
    }


    /// <summary>
    /// 强化
    /// </summary>
    public bool StrengThenCard(string uid, string cardId, int count = 1) {
        // Opens the wait that Process closes when the strengthen reply arrives. count defaults to
        // 1 when it is omitted.
        NetworkMono.StartWait();
        this.Enabled = true;
        UserCardRequest strengthCard = new UserCardRequest();
        strengthCard.uid = uid;
        strengthCard.cardId = cardId;
        strengthCard.strengthCount = count;
        CSocketNetwork.sharedNetwork.Send(CC_USERCARD_STRENGTH, strengthCard);
        return true;
    }

    /// <summary>
    /// 装备卡牌时，强化相关信息需要预览
    /// </summary>
    public bool GetCardEnhanceInfo(string uid, string cardId) {
        // Its reply is routed by Process to strengthCardInfo, which sets the price label.
        this.Enabled = true;
        UserCardRequest strengthCardInfo = new UserCardRequest();
        strengthCardInfo.uid = uid;
        strengthCardInfo.cardId = cardId;
        CSocketNetwork.sharedNetwork.Send(CC_USERCARD_STRENGTH_EST, strengthCardInfo);
        return true;
    }

    /// <summary>
    /// 用户装备卡片
    /// </summary>
    public bool UseCard(string uid, string cardId, string pcardId) {
        // Its reply goes from Process to cardsManage.equipCard_Net.
        this.Enabled = true;

        UserCardRequest useCard = new UserCardRequest();
        useCard.uid = uid;
        useCard.cardId = cardId;
        useCard.pcardId = pcardId;
        CSocketNetwork.sharedNetwork.Send(CC_USERCARD_USE, useCard);
        return true;
    }
}
