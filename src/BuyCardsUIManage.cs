/*
 * Builds the card shop screen and shows the purchase feedback. Start attaches the shared network
 * and loading objects, adds the top message bar, publishes the star buttons in a static field and
 * creates one shop item per CardData entry. Three-star cards go in one grid and four-star cards in
 * another; other cards get no item and leave a null in cardObjArray. After a successful buy, the
 * item's Cards_BtnEvent reaches this object through Instance, sets the tip text, shows the tip and
 * plays the effect. FixedUpdate then hides the tip about 2 seconds later.
 */
using System;
using UnityEngine;

public class BuyCardsUIManage : MonoBehaviour {

    public GameObject SpecialItem;                          //隔开线
    public GameObject ThreeItem;                            //3星Grid组件所在父物体
    public GameObject FourItem;                             //4星Grid组件所在父物体
    public static GameObject staticStarItem;
    public GameObject[] StarBtn;                            //星级按钮数组
    public static GameObject[] staticStarBtn;
    public GameObject SucceedTip;                           //买卡成功后   提示窗口界面   
    public GameObject Effs;
    private bool isShowTip;                                  //开关 是否显示买卡成功后弹出提示
    public UnityEngine.Object buyCareItem;                  //Cards_01_Style的Prefab对象
    public static GameObject[] cardObjArray;                //生成的卡片数组
    public GameObject TipsPoint;                            //NetWorkMono>>>TipPoint
    public GameObject UIWaittingPrefabPoint;
    private GameObject TopMessageObj;
    public GameObject effPoint;                             //点击购买生成购买特效   显示父物体
    /// <summary>
    /// Seconds left before the success tip hides. ShowTipMethod and FixedUpdate reset it to 2.
    /// </summary>
    private float getShowTime = 2;                          //提示框显示时间

    public static BuyCardsUIManage Instance
    {
        // Searches the scene on every access and yields null when no shop manager is loaded.
        get
        {
            return FindObjectOfType(typeof(BuyCardsUIManage)) as BuyCardsUIManage;
        }
    }
    // Use this for initialization
    void Start()
    {
        NetworkMono.ParentPoint(effPoint, NetworkMono.UILoading);
        NetworkMono.CloseWait();
        NetworkMono.InitNetworkMono(new SocketGlobalCallback.SocketGlobalHandler(CallBackGrobal.GlobalCallBack));             
        NetworkMono.ParentPoint(TipsPoint, NetworkMono.networkMonoObj);

        TopMessageObj = GameObject.Instantiate(UISkipScript.TopMessage) as GameObject;        
        TopMessageObj.name = "TopMessage";
        TopMessageObj.transform.parent = GameObject.Find("BuyCardTopAnchor").transform;
        TopMessageObj.transform.localScale = Vector3.one;
        TopMessageControl.camera = GameObject.Find("BuyCardCamera");
        staticStarBtn = StarBtn;
        SucceedTip.SetActive(false);

        #region 实例化出买卡UI界面
        // The array is sized to all card data, so its indices match StaticInfo.CardData.
        cardObjArray = new GameObject[StaticInfo.CardData.Length];
        for (int i = 0; i < StaticInfo.CardData.Length; i++)
        {
            if (StaticInfo.CardData[i].StarNum == 3)
            {
                cardObjArray[i] = InitialCardItems(ThreeItem, StaticInfo.CardData[i]);
            }
            else if (StaticInfo.CardData[i].StarNum == 4)
            {
                cardObjArray[i] = InitialCardItems(FourItem, StaticInfo.CardData[i]);
            }
        }     
        #endregion
    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the fixed step. With a 0.02 s step, the tip stays
        // up for about 100 steps.
        if (isShowTip)
        {
            if (getShowTime <= 0)
            {
                isShowTip = false;
                SucceedTip.SetActive(false);
                getShowTime = 2f;
            }
            getShowTime -= Time.deltaTime;//time to second
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 初始化对应的UI预置体
    /// </summary>
    /// <param name="parent"> 对应的预置体 </param>
    /// <param name="card"> 对应卡牌所带的信息 </param>   
    public GameObject InitialCardItems(GameObject parent, Card card)
    {      
        //实例化出Card item
        GameObject obj = Instantiate(buyCareItem) as GameObject;
        Cards_BtnEvent btnEvent = obj.GetComponent<Cards_BtnEvent>();
        obj.transform.parent = parent.transform;
        obj.transform.localScale = Vector3.one;       

        btnEvent.CardIcon.GetComponent<UISprite>().spriteName = card.PrefabName;
        btnEvent.CardName.GetComponent<UILabel>().text = card.FileName;
        btnEvent.CardDescript.GetComponent<UILabel>().text = "[ffffff]" + card.Describe;
        // The background sprite depends on CheckCardType. Card_BtnEvent's callback uses the same
        // flag to tell state cards from skill cards.
        if (card.CheckCardType)
        {
            btnEvent.CardBackground.GetComponent<UISprite>().spriteName = "kuang";
        }
        else
        {
            btnEvent.CardBackground.GetComponent<UISprite>().spriteName = "kuang2";
        }

        UISprite coin = null;
        // Without VIP info the normal price block is used; with VIP info the discounted block
        // replaces it. The currency is picked by which cost is zero. A card with both costs
        // non-zero gets no price text or icon. A card with both costs zero shows a gold price of
        // 0.
        if (StaticInfo.currentVIPInfo == null)
        {
            coin = btnEvent.GoldIcon.GetComponent<UISprite>();
            if (card.CutDiamond == 0)
            {
                coin.spriteName = "GoldIcon";
                btnEvent.Price.GetComponent<UILabel>().text = card.CutGold + "";
            }
            else if (card.CutGold == 0)
            {
                coin.spriteName = "diamondIcon";
                btnEvent.Price.GetComponent<UILabel>().text = card.CutDiamond + "";
            }
        }
        else
        {
            coin = btnEvent.VipGoldIcon.GetComponent<UISprite>();
            btnEvent.NormalDisplay.SetActive(false);
            btnEvent.VipDisplay.SetActive(true);
            if (card.CutDiamond == 0)
            {
                coin.spriteName = "GoldIcon";
                // The discounted price is truncated. For example, 999 gold at a 0.85 discount
                // gives 849.15, shown as 849, with 999 shown as the old price.
                btnEvent.VipPrice.GetComponent<UILabel>().text = "[fffe53]" + (int)(card.CutGold * StaticInfo.currentVIPInfo.discount);
                btnEvent.VipOldPrice.GetComponent<UILabel>().text = "[a0f8fd]" + card.CutGold;
            }
            else if (card.CutGold == 0)
            {
                coin.spriteName = "diamondIcon";
                btnEvent.VipPrice.GetComponent<UILabel>().text = "[fffe53]" + (int)(card.CutDiamond * StaticInfo.currentVIPInfo.discount);
                btnEvent.VipOldPrice.GetComponent<UILabel>().text = "[a0f8fd]" + card.CutDiamond;
            }
        }

        // Stars are drawn as a fill of a five-star sprite: 3 stars gives 0.6 and 4 stars gives
        // 0.8.
        btnEvent.Stars.GetComponent<UISprite>().fillAmount = card.StarNum / 5f;
        btnEvent.starNum = card.StarNum;
        btnEvent.card = card;


        // Lays out the grid again after each added item, so the last card's call leaves the grid
        // fully arranged.
        parent.GetComponent<UIGrid>().Reposition();

        return obj;
    }

    //设置TopWindow提示语
    public void SetTipContents(int starNum,string style,string cardName)
    {
        string colorPre = string.Empty;
        switch (starNum)
        {
            case 1:
                colorPre = "[ffffff]";
                break;
            case 2:
                colorPre = "[68ad54]";
                break;
            case 3:
                colorPre = "[07a9e7]";
                break;
            case 4:
                colorPre = "[FE63EF]";
                break;
            case 5:
                colorPre = "[ddb019]";
                break;
            default:
                colorPre = "[ffffff]"; break;
        }
        SucceedTip.transform.GetChild(0).GetComponent<UILabel>().text = "购买 " + colorPre + string.Empty + starNum + "星" + "[ffffff]【" + style + "：" + cardName + "】 成功！";
    }

    //打开TopWindow弹窗
    public void ShowTipMethod()
    {
        SucceedTip.SetActive(true);
        isShowTip = true;
        getShowTime = 2f;      
        TweenScale twScale = SucceedTip.GetComponent<TweenScale>();
        twScale = SucceedTip.AddComponent<TweenScale>();
        twScale.from = Vector3.zero;
        twScale.to = Vector3.one;
        twScale.duration = 0.1f;
        twScale.PlayForward();
    }

    public void PlayEffAnimation(GameObject objs)
    {
        // Moves the effect to the clicked card's x position while keeping its own y and z = 0.
        Effs.transform.position = new Vector3(objs.transform.position.x, Effs.transform.position.y, 0);
        // The first call only activates the effect object. Later calls replay every child particle
        // system, including their children.
        if (!Effs.activeSelf)
        {
            Effs.SetActive(true);
        }
        else
        {
            ParticleSystem[] particleArray = Effs.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem item in particleArray)
            {
                item.Play(true);                
            }
        }
    }
}
