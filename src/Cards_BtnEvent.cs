/*
 * Handles one card entry in the shop. InitialCardItems fills its widget references, card and
 * starNum. BuyCardMethod checks the player's diamonds and gold against the card's listed costs. If
 * both cover it, it opens the wait screen and sends a GainCard request with Callback as the
 * handler; otherwise it shows a top-up dialog that leads to BuyGold. On a successful reply,
 * Callback adds the new cards to the player's list, sets the static currency fields for the top
 * bar, saves the profile, then asks BuyCardsUIManage to show the tip and play the effect at this
 * card.
 */
using UnityEngine;

public class Cards_BtnEvent : MonoBehaviour {

    public GameObject CurrentCard;
    public GameObject CardName;
    public GameObject Price;
    public GameObject CardIcon;
    public GameObject CardDescript;
    public GameObject Stars;
    public GameObject GoldIcon;
    public GameObject CardBackground;

    public GameObject NormalDisplay;
    public GameObject VipDisplay;
    public GameObject VipGoldIcon;
    public GameObject VipPrice;
    public GameObject VipOldPrice;

    public Card card;
    public int starNum;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// 购买卡片按钮方法体
    /// </summary>
    public void BuyCardMethod()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);

        // Both balances are compared with the listed, undiscounted costs.
        if (StaticInfo.Setting.pn.diamond - card.CutDiamond >= 0 && StaticInfo.Setting.pn.gold - card.CutGold >= 0)
        {
            // The wait screen stays up until Callback has the server's answer.
            NetworkMono.StartWait();
            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(Callback)).GainCard(StaticInfo.Setting.Uid, card.ID);
        }
        else
        {
            // BuyGold is passed as the dialog handler that leads to topping up.
            NetworkMono.Show("取消", "前往充值", "钻石或金币不够，无法购买！", null, BuyGold); 
        }
    }

    public void BuyGold()
    {          
        // Finds the top bar controller by its full scene path and does nothing if the path is not
        // present.
        GameObject obj = GameObject.Find("BuyCardTopAnchor/TopMessage/Script/TopMessageControl");
        if (obj != null)
        {
            Debug.Log(obj.name);
            obj.GetComponent<TopMessageControl>().AddGold_DiaMondEvent(null);
        }
    }

    private void Callback(short cmd, NetState net, object data)
    {      
        // Any connection state other than success goes to the network error frame, with an action
        // that reopens the wait screen.
        if (net == NetState.ConnectionSuccess)
        {
            NetworkMono.CloseWait();//关闭等待界面
            if (cmd == CMD.CMD_GAIN_CARD)//协议号
            {
                BuyCardResult mNet_Gain_Card = (BuyCardResult)data;
                // Result 0 is a purchase and result 2 is a shortage dialog with no handlers. Any
                // other result only closes the wait screen.
                if (mNet_Gain_Card.result.result == 0)
                {
                    #region 购买列表信息存储至数组
                    for (int i = 0; i < mNet_Gain_Card.mycard.Length; i++)
                    {                      
                        StaticInfo.Setting.pn.cardList.Add(mNet_Gain_Card.mycard[i]);//将获取到卡片加入至数组 
                        // The multiplier is 1 when there is no VIP info or the VIP level is 0;
                        // otherwise it is the VIP discount. For example, CutGold 500 with discount
                        // 0.8 puts 400 into gold_num and gold_variable.
                        double VIP = 1;
                        if (StaticInfo.currentVIPInfo != null)
                        {
                            if (StaticInfo.currentVIPInfo.vipLevel == 0)
                            {
                                VIP = 1f;
                            }
                            else
                            {
                                VIP = StaticInfo.currentVIPInfo.discount;
                            }
                        }

                        // These static fields are overwritten for each card, so with several cards
                        // the last card's values remain.
                        if (mNet_Gain_Card.mycard[i].CutDiamond > 0)
                        {
                            TopMessageControl.ischangeData_diamond = true;
                            TopMessageControl.diamond_num = (int)(mNet_Gain_Card.mycard[i].CutDiamond * VIP);
                            TopMessageControl.diamond_change = 0;
                            TopMessageControl.diamond_variable = (int)(mNet_Gain_Card.mycard[i].CutDiamond * VIP);
                        }
                        if (mNet_Gain_Card.mycard[i].CutGold > 0)
                        {
                            TopMessageControl.ischangeData_gold = true;
                            TopMessageControl.gold_num = (int)(mNet_Gain_Card.mycard[i].CutGold * VIP);
                            TopMessageControl.gold_change = 0;
                            TopMessageControl.gold_variable = (int)(mNet_Gain_Card.mycard[i].CutGold * VIP);
                        }
                    }
                    #endregion

                    #region 购买成功后保存玩家数据并弹出NetTip提示并执行缩放导致特效
                    FileOperation.SaveProfile();

                    BuyCardsUIManage buy = BuyCardsUIManage.Instance;
                    // The card type comes from the first returned card, but the star count and
                    // name come from this button.
                    buy.SetTipContents(starNum, (mNet_Gain_Card.mycard[0].CheckCardType ? "状态卡" : "技能卡"), CardName.GetComponent<UILabel>().text);
                    buy.ShowTipMethod();
                    buy.PlayEffAnimation(CurrentCard);
                    #endregion
                    Debug.Log("卡牌购买成功！ 已拥有卡牌数量：" + StaticInfo.Setting.pn.cardList.Count);
                }
                else if (mNet_Gain_Card.result.result == 2)
                {
                   NetworkMono.Show("取消", "前往充值", "钻石或金币不够，无法购买！", null, null); 
                }
            }
        }
        else
        {
            NetworkMonoTip.ShowFrame(net, () => { NetworkMono.StartWait(); });
        }
    }

   
}
