/*
 * Fills the card pick-list under table for one side at a time. Both show methods clear the old
 * CardItem children and group StaticInfo.Setting.pn.cardList by ID and star level into
 * allCardList, keeping a count per group. They then split the groups by CheckCardType into
 * leftCardList (true) and rightCardList (false) and create one item per group of the chosen side.
 * The two differ only in the frame sprite and which side is drawn. createCardItem copies a group's
 * data onto a new CardItem and lifts its depths above those of a raised slot.
 */
using UnityEngine;
using System;

/// <summary>
/// 
/// 技能卡与被动技能卡列表
/// </summary>
public class CreatCardItem : MonoBehaviour
{
    /// <summary>
    /// 接收技能卡优先级的窗体对象
    /// </summary>
    public UnityEngine.Object cardItem;
    /// <summary>
    /// 容器组件对象
    /// </summary>
    public GameObject table;
    CardsEquipUIManage cardsUimanage;

    void Start()
    {
        cardsUimanage = CardsEquipUIManage.Instance;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 显示技能卡
    /// </summary>
    public void showLeftCardList()
    {
        cardsUimanage.topKuangBian1.spriteName = "lanK";
        cardsUimanage.topKuangBian2.spriteName = "lanK";

        // Destroy takes effect at the end of the frame, so the old items still exist while the new
        // ones are added in the same call.
        CardItem[] Box = table.GetComponentsInChildren<CardItem>();
        for (int i = 0; i < Box.Length; i++)
        {
            GameObject.Destroy(Box[i].gameObject);
        }

        // 数据初始化
        CardsEquipUIManage.Instance.allCardList.Clear();
        CardsEquipUIManage.Instance.leftCardList.Clear();
        CardsEquipUIManage.Instance.rightCardList.Clear();



        // 按卡片ID与星星等级分组
        for (int i = 0; i < StaticInfo.Setting.pn.cardList.Count; i++)
        {
            Card card = StaticInfo.Setting.pn.cardList[i] as Card;
            // The key joins ID and star level with '#': two copies of ID 7 at 2 stars and one at 3
            // stars give "7#2" with num 2 and "7#3" with num 1. The first copy found stays as the
            // group's card, so its CARDID is the one passed on.
            string name = card.ID + "#" + card.StarNum;
            if (CardsEquipUIManage.Instance.allCardList.ContainsKey(name))
            {
                CardsEquipUIManage.Instance.allCardList[name].num++;
            }
            else
            {
                CardNum cardNum = new CardNum();
                cardNum.card = card;
                cardNum.num = 1;
                CardsEquipUIManage.Instance.allCardList.Add(name, cardNum);
            }
        }
        // 再次按类型分类
        foreach (CardNum cardNum in CardsEquipUIManage.Instance.allCardList.Values)
        {
            // Keys come from allCardList, which already holds each key once, so Add cannot meet a
            // duplicate here.
            string key = cardNum.card.ID + "#" + cardNum.card.StarNum;
            if (cardNum.card.CheckCardType)
            {
                CardsEquipUIManage.Instance.leftCardList.Add(key, cardNum);
            }
            else
            {
                CardsEquipUIManage.Instance.rightCardList.Add(key, cardNum);
            }
        }


        //将技能卡按分类创建预制出来
        foreach (CardNum cardNum in CardsEquipUIManage.Instance.leftCardList.Values)
        {
            // Star fill is StarNum / 5, e.g. 4 stars gives 0.8; the index argument is passed as 0.
            createCardItem(cardNum.card.CARDID, cardNum.card.FileName, cardNum.card.PrefabName,
                  cardNum.num.ToString(), cardNum.card.Describe, cardNum.card.StarNum / 5f, cardNum.card.CardType, cardNum.card.OneValue, cardNum.card.TwoValue, cardNum.card.StarNum, 0, cardNum.card.CheckCardType);


         
        }
    }
    public void showRightCardList()
    {
        // Same rebuild as showLeftCardList, but with the "ziK" frame and only the rightCardList
        // groups drawn.
        cardsUimanage.topKuangBian1.spriteName = "ziK";
        cardsUimanage.topKuangBian2.spriteName = "ziK";

        CardItem[] Box = table.GetComponentsInChildren<CardItem>();
        for (int i = 0; i < Box.Length; i++)
        {
            GameObject.Destroy(Box[i].gameObject);
        }

        // 数据初始化
        CardsEquipUIManage.Instance.allCardList.Clear();
        CardsEquipUIManage.Instance.leftCardList.Clear();
        CardsEquipUIManage.Instance.rightCardList.Clear();



        // 按卡片ID与星星等级分组
        for (int i = 0; i < StaticInfo.Setting.pn.cardList.Count; i++)
        {
            Card card = StaticInfo.Setting.pn.cardList[i] as Card;
            string name = card.ID + "#" + card.StarNum;
            if (CardsEquipUIManage.Instance.allCardList.ContainsKey(name))
            {
                CardsEquipUIManage.Instance.allCardList[name].num++;
            }
            else
            {
                CardNum cardNum = new CardNum();
                cardNum.card = card;
                cardNum.num = 1;
                CardsEquipUIManage.Instance.allCardList.Add(name, cardNum);
            }
        }
        // 再次按卡片类型分类
        foreach (CardNum cardNum in CardsEquipUIManage.Instance.allCardList.Values)
        {
            string key = cardNum.card.ID + "#" + cardNum.card.StarNum;
            if (cardNum.card.CheckCardType)
            {
                CardsEquipUIManage.Instance.leftCardList.Add(key, cardNum);
            }
            else
            {
                CardsEquipUIManage.Instance.rightCardList.Add(key, cardNum);
            }
        }

        // 将技能卡创建出来
        foreach (CardNum cardNum in CardsEquipUIManage.Instance.rightCardList.Values)
        {
            createCardItem(cardNum.card.CARDID, cardNum.card.FileName, cardNum.card.PrefabName,
                 cardNum.num.ToString(), cardNum.card.Describe, cardNum.card.StarNum / 5f, cardNum.card.CardType, cardNum.card.OneValue, cardNum.card.TwoValue, cardNum.card.StarNum, 0, cardNum.card.CheckCardType);


        }
    }

    //创建卡片并且赋值
    public void createCardItem(string cardID, string name, string icon, string num, string depicts, float star, int type, float oneVlaue, float twoVlaue, int starNum, int index, bool isPassivity)
    {
        // Each item is parented to table and given unit scale; the count arrives already converted
        // to text.
        GameObject go = (GameObject)Instantiate(cardItem);
        go.transform.parent = table.transform;
        go.transform.localPosition = table.transform.localPosition;
        go.transform.localScale = Vector3.one;
        CardItem card = go.GetComponent<CardItem>();				
		//初始化设置这个卡框的唯一标识符

        card.id = cardID;            
		//设置名称
        card.name.text = name;
		//设置卡形象
        card.icon.spriteName = icon;       
		//设置卡数量
        card.num.text = num;            
		//设置卡详细信息
        card.depicts.text = depicts;      
		//设置卡星星等级
        card.star.GetComponent<UISprite>().fillAmount = star;   
		//设置能力类型
        card.type = type;   
		//设置能力大小
        card.OneValue = oneVlaue;
        card.TwoValue = twoVlaue;
        card.starNum = starNum;


		// isPassivity true selects the "zDi" background with the "zNumDi" count sprite, and false
		// selects "bDi" with "BNumDi".
		if(isPassivity)
      {
			//被动技卡框样式
			card.Background.spriteName = "zDi";
				card.numBg.spriteName = "zNumDi";
      }
    else
      {
			//主动技卡框样式
			card.Background.spriteName = "bDi";
				card.numBg.spriteName = "BNumDi";
			
      }
	
        card.father = table.GetComponent<UITable>();

        //显示排在最上方
        card.icon.depth = card.icon.depth + 210;
        // +210 is ten levels past the +200 lift that a selected slot gets in CardKuang, and it is
        // applied to numBg as well.
        card.name.depth = card.name.depth + 210;
        card.depicts.depth = card.depicts.depth + 210;
        card.num.depth = card.num.depth + 210;
        card.star.depth = card.star.depth + 210;
        card.selectKuangSpr.depth = card.selectKuangSpr.depth + 210;
        card.Background.depth = card.Background.depth + 210;
		card.numBg.depth = card.numBg.depth + 210;
        // Asks the UITable to lay out its children again, which places the new item in the list.
        table.GetComponent<UITable>().repositionNow = true;
       
    }
}
