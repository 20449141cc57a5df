/*
 * Adds one card item to the storage grid by loading the "CardItem" prefab under grid. It fills the
 * item's CardsEIItem fields in the load callback and formats them with the same rules as the
 * equipped-card view. It then flags the UIGrid to reposition so the new child is laid out.
 */
using UnityEngine;

public class CreateCardsOfStorage : MonoBehaviour
{

    public Object  cardItem;  //创建的对象
    public GameObject grid;  //生成之后存放的地方

    void Start()
    {
    }

    void Update()
    {
    }
    /// <summary>
    /// The star values arrive as floats and are stored unchanged; price goes into the item's price
    /// field.
    /// </summary>
    public void createCardItem(string cardID, string name, string icon, string depicts, float skillValue,int curlevel,int maxlevel,float star,float star2,
        string attribute1, float attributeValue1, string attribute2, float attributeValue2, int price,string baseType, string ex1Type, string ex2Type)
       
    {
        // Everything happens inside the callback, so the item is filled only once the prefab has
        // loaded.
        NetWorkTool.LoadPrefab<CardsEIItem>("CardItem", grid, (go, array) =>
        {
            go.id = cardID;
            go.name.text = name;
            go.icon.spriteName = icon;
            // acc and control skill values are appended raw; others are shown as percent, e.g. 0.5
            // gives "50%".
            if (baseType == "acc" || baseType == "control")
            {
                go.depicts = depicts + skillValue.ToString();
            }
            else
            {
                go.depicts = depicts + skillValue * 100 + "%";
            }
            go.skillValue = skillValue.ToString();
            go.curlevel.text = curlevel.ToString();
            go.maxLevel = maxlevel;
            go.rectLevel.text = curlevel.ToString();
            go.star = star;
            go.star2 = star2;
            // An empty attribute name leaves that item field unset; SpeedLoss values are shown as
            // percent.
            if (attribute1 != string.Empty)
            {
                if (ex1Type == "SpeedLoss")
                {
                    go.attribute1 = attribute1 + attributeValue1 * 100 + "%";
                }
                else
                {
                    go.attribute1 = attribute1 + attributeValue1;
                }
            }
            if (attribute2 != string.Empty)
            {
                if (ex2Type == "SpeedLoss")
                {
                    go.attribute2 = attribute2 + attributeValue2 * 100 + "%";
                }
                else
                {
                    go.attribute2 = attribute2 + attributeValue2;
                }
            }
            go.price = price;
            // Button and frame colour by level: below 20 red, 20 to 44 purple, 45 and up yellow.
            if (curlevel < 20)
            {
                go.GetComponent<UIButton>().normalSprite = "card_red";
                go.rectColor.spriteName = "card_red";
            }
            else if (curlevel >= 20 && curlevel < 45)
            {
                go.GetComponent<UIButton>().normalSprite = "card_purple";
                go.rectColor.spriteName = "card_purple";
            }
            else if (curlevel >= 45)
            {
                go.GetComponent<UIButton>().normalSprite = "card_yellow";
                go.rectColor.spriteName = "card_yellow";
            }
            grid.GetComponent<UIGrid>().repositionNow = true;
        }); 
    }
} 
