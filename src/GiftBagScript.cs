/*
 * Builds the gift bag popup. It sets the title and content text, adds item cells under getPoint
 * and lays them out with its UIGrid, and looks up reward data in the StaticInfo tables by type and
 * ID. CreateTips shows each string of the static vcontent as a tip under the static parent that
 * slides down from above, removes the bag box, and calls giftBagDelegate once the tips expire.
 * Both statics must be set before CreateTips runs, and because it is a coroutine it must be
 * started with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiftBagScript : MonoBehaviour
{
	public GameObject BigTip;
    public GameObject SmallTip;
    public GameObject GiftBagBox;
    public UILabel Title;
    public GameObject GiftContent;
    public GameObject getPoint;
    public UIButton GiftBagButton;
    public delegate void GiftBagDelegate();
    public GiftBagDelegate giftBagDelegate;
    
    /// <summary>
    /// Static, so shared by every GiftBagScript; Create and CreateTips read them.
    /// </summary>
    public static GameObject parent;
    public static string[] vcontent;
    
    // Use this for initialization
    void Start ()
    {
        
	}

    public void SetGiftBagTipInfo(GameObject getWho,string title)
    {
        // Writes to the GiftBagScript on getWho, which need not be this one.
        GiftBagScript BigScript = getWho.GetComponent<GiftBagScript>();
        BigScript.Title.text = title;
    }    

    public void SetGiftBagTipInfo(GameObject getWho, string title, string content)
    {
        GiftBagScript BigScript = getWho.GetComponent<GiftBagScript>();
        BigScript.Title.text = title;
        // Null or empty content leaves GiftContent as it is instead of hiding it.
        if (!string.IsNullOrEmpty(content))
        {
            BigScript.GiftContent.SetActive(true);
            BigScript.GiftContent.GetComponent<UILabel>().text = content;
        }
    }

    public void CreateGiftItems(string spriteName, string content)
    {
        // 生产物体在奖品栏
        GameObject GiftBagItemObj = UITool.createPanel(getPoint, "UI/GiftBag/GiftBag", "GiftBag", Vector3.one);
        GiftBagItem item = GiftBagItemObj.GetComponent<GiftBagItem>();
        item.SetSpriteName(spriteName, content);
        // Reposition after each add makes the grid lay out the new cell.
        getPoint.GetComponent<UIGrid>().Reposition();
    }
    
    /// <summary>
    /// Searches the table chosen by BagType (0 items, 1 cards, 2 parts, 3 titles, 4 cars, 5
    /// girlfriends, per the comments) and returns the first entry with a matching ID; an unknown
    /// type or ID returns null, and callers must cast the result to that table's type.
    /// </summary>
    public object GetGiftBagItems(int BagType, string BagTypeUUID)
    {
        object obj = null;
        switch (BagType)
        {
            // 礼包里面是随机的道具，0是道具
            case 0:
                for (int i = 0; i < StaticInfo.ItemData.Length; i++)
                {
                    if (StaticInfo.ItemData[i].ID == BagTypeUUID)
                    {
                        obj = StaticInfo.ItemData[i];
                        break;
                    }
                }                
                break;
            // 1是卡片 
            case 1:
                for (int i = 0; i < StaticInfo.CardData.Length; i++)
                {
                    if (StaticInfo.CardData[i].ID == BagTypeUUID)
                    {
                        obj = StaticInfo.CardData[i];
                        break;
                    }
                }                
                break;
            // 2是配件       
            case 2:
                for (int i = 0; i < StaticInfo.WeaponData.Length; i++)
                {
                    if (StaticInfo.WeaponData[i].ID == BagTypeUUID)
                    {
                        obj = StaticInfo.WeaponData[i];
                        break;
                    }
                }                
                break;
             // 3是头衔 
            case 3:
                for (int i = 0; i < StaticInfo.titleData.Length; i++)
                {
                    if (StaticInfo.titleData[i].ID == BagTypeUUID)
                    {
                        obj = StaticInfo.titleData[i];
                        break;
                    }
                }                
                break;
             // 4是汽车
            case 4:
                for (int i = 0; i < StaticInfo.CarData.Length; i++)
                {
                    if (StaticInfo.CarData[i].ID == BagTypeUUID)
                    {
                        obj = StaticInfo.CarData[i];
                        break;
                    }
                }                
                break;
             // 5是女友
            case 5:
                for (int i = 0; i < StaticInfo.GirlData.Length; i++)
                {
                    if (StaticInfo.GirlData[i].ID == BagTypeUUID)
                    {
                        obj = StaticInfo.GirlData[i];
                        break;
                    }
                }                
                break;
            default:
                break;
        }
        return obj;
    }

   

    void Create(string str , Vector3 from,Vector3 to,int i,int count)
    {
       
        GameObject tip = UITool.createPanel(parent, "UI/Common/CommonTip", "CommonTip", Vector3.one);
        tip.transform.localPosition = from;
        CommonTipScript script = tip.GetComponent<CommonTipScript>();
        script.content.text = str;
        // 设置对话框口的大小
		BoxCollider collider = script.Background.AddComponent<BoxCollider>();
        // The 2000 by 2000 collider on the background covers a large area so touches land on the
        // tip while it is shown.
        collider.size = new Vector3(2000, 2000, 0);
        TweenPosition tw = tip.AddComponent<TweenPosition>();
        tw.from = tip.transform.localPosition;
        tw.to = to;
        tw.style = UITweener.Style.Once;
        tw.duration = 0.1f;
        // Staggered start: tip i begins its 0.1 second slide after i*0.1 seconds.
        tw.delay = (i * 0.1f);
        tw.PlayForward();
        // Lifetime is 1 + count*0.1 seconds, so even the last tip stays about one second after its
        // slide ends.
        Destroy(tip, (1.0f+count*0.1f));
        
    }

    public int heightSplit;
    public Vector3 from;
    public IEnumerator CreateTips()
    {
        // 实现tips有一个向上的动画
        this.heightSplit = 70;
        from = new Vector3(0, 600, 0);       
        for (int i = 0; i < vcontent.Length; i++)
        {
            // Target y: with n tips the first sits at (-60n)/2 in integer math and each next one
            // 70 higher; e.g. 3 tips land at -90, -20 and 50, and a single tip lands at 0.
            Create(vcontent[i].ToString(),from, new Vector3(0, (vcontent.Length==1?0:vcontent.Length*-60)/2 + i * heightSplit, 0),i ,vcontent.Length);
        }
        // The bag box goes at once while the tips still animate; the delegate runs only after a
        // wait as long as the tips' lifetime.
        Destroy(GiftBagBox);
        yield return new WaitForSeconds(1f+vcontent.Length*0.1f);    
        if (giftBagDelegate != null)
        {
            giftBagDelegate();
        }
    }
}
