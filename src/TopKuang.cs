/*
 * At start it sets every slot icon to the same 0.743 by 0.668 scale that other code applies after
 * MakePixelPerfect. Its two createCardItem overloads each instantiate cardItem under table, copy
 * the card fields onto the new CardItem and request a table relayout. Only the overload taking
 * index also lifts the item's depths by 200. CreatCardItem.createCardItem does the same work with
 * a lift of 210 and also sets the background sprites.
 */
using UnityEngine;
using System;

/// <summary>
/// 
/// 技能卡与被动技能卡列表
/// </summary>
public class TopKuang : MonoBehaviour
{
    /// <summary>
    /// 接收技能卡优先级的窗体对象
    /// </summary>
    public UnityEngine.Object cardItem;
    /// <summary>
    /// 容器组件对象
    /// </summary>
    public GameObject table;
	public static GameObject[] CardGuideItems;
    void Start()
    {
        // Reads CardsEquipUIManage.Instance, so it relies on the manager's Awake having already
        // set it.
        for (int i = 0; i < CardsEquipUIManage.Instance.cardKuangArray.Length; i++)
        {
            UISprite icon = CardsEquipUIManage.Instance.cardKuangArray[i].GetComponent<CardKuang>().icon;
            icon.transform.localScale = new Vector3(0.743f, 0.668f, 1); 
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    //创建卡片并且赋值
    public void createCardItem(string cardID, string name, string icon, string num, string depicts, float star, int type, float oneVlaue, float twoVlaue, int starNum)
    {
        // In this overload the item's depths stay at the prefab's own values.
        GameObject go = (GameObject)Instantiate(cardItem);
        go.transform.parent = table.transform;
        go.transform.localPosition = table.transform.localPosition;
        go.transform.localScale = Vector3.one;
        go.GetComponent<CardItem>().id = cardID;            //初始化设置这个卡框的唯一标识符
        go.GetComponent<CardItem>().name.text = name;         //设置名称
        go.GetComponent<CardItem>().icon.spriteName = icon;       //设置卡形象
        go.GetComponent<CardItem>().num.text = num;            //设置卡数量
        go.GetComponent<CardItem>().depicts.text = depicts;      //设置卡详细信息
        go.GetComponent<CardItem>().star.GetComponent<UISprite>().fillAmount = star;   //设置卡星星等级
        go.GetComponent<CardItem>().type = type;    //设置能力类型
        go.GetComponent<CardItem>().OneValue = oneVlaue;
        go.GetComponent<CardItem>().TwoValue = twoVlaue;
        go.GetComponent<CardItem>().starNum = starNum;
        go.GetComponent<CardItem>().father = table.GetComponent<UITable>();
        table.GetComponent<UITable>().repositionNow = true;
    }
	  public  void createCardItem(string cardID, string name, string icon, string num, string depicts, float star, int type, float oneVlaue, float twoVlaue, int starNum,int index)
    {
        GameObject go = (GameObject)Instantiate(cardItem);
        go.transform.parent = table.transform;
        go.transform.localPosition = table.transform.localPosition;
        go.transform.localScale = Vector3.one;
		CardItem card = go.GetComponent<CardItem>();
        card.id = cardID;            //初始化设置这个卡框的唯一标识符
        card.name.text = name;         //设置名称
        card.icon.spriteName = icon;       //设置卡形象
        card.num.text = num;            //设置卡数量
        card.depicts.text = depicts;      //设置卡详细信息
        card.star.GetComponent<UISprite>().fillAmount = star;   //设置卡星星等级
        card.type = type;    //设置能力类型
        card.OneValue = oneVlaue;
        card.TwoValue = twoVlaue;
        card.starNum = starNum;
        card.father = table.GetComponent<UITable>();

        //显示排在最上方
        card.icon.depth = card.icon.depth + 200;
        // The +200 lift matches the lift of a selected slot in CardKuang; unlike CreatCardItem,
        // this overload leaves numBg and the background sprite names unchanged.
        card.name.depth = card.name.depth + 200;
        card.depicts.depth = card.depicts.depth + 200;
        card.num.depth = card.num.depth + 200;
        card.star.depth = card.star.depth + 200;
        card.selectKuangSpr.depth = card.selectKuangSpr.depth +200;
        card.Background.depth = card.Background.depth + 200;
        table.GetComponent<UITable>().repositionNow = true;
    }
}
