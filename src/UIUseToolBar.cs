/*
 * Drives one endless-mode tool slot. SetInfo sets it up to buy a specific challenge item and
 * stores the item's id. SetRandomInfo sets it up as a random draw and leaves ID unset. A click
 * sends request 2505 to draw when ID is empty, or 2504 to buy with NetWorkEndless.ToolID. On
 * success the handlers update the shared StaticInfo tool lists, show a "+1" popup and a tip. For
 * an unbought drawn item they play an effect and, one second later, pass the drawn id to
 * ContinueBtn.SetRandom. Start looks up that ContinueBtn by a fixed scene path, so the EndlessView
 * panel must exist by then.
 */
using UnityEngine;
using System.Collections;

public class UIUseToolBar : MonoBehaviour
{
    //道具ID
    [HideInInspector]
    public string ID = null;

    //点击事件
    public UICommonBtn ToolBtn;
    //购买回调
    [HideInInspector]
    public System.Action<ChallengeItemInfo,bool> RefreshCallback;
    
    //道具个数对象
    public GameObject ToolNumObj;
    //道具个数文本
    public UILabel LabToolNumValue;
    //道具功能文本
    public UILabel LabFunction;
    //道具图标
    public UISprite SprToolIcon;
    //道具等级
    public UISprite SprToolLevel;
    //给文字的
    public UISprite SprAddOne;
    public UISprite SprFg;

    private string _name;
    private ContinueBtn continueBtn;

    void Start()
    {
        // Needs "EndlessView(Clone)/Panel" with a UIEndless component at Start; the draw path
        // later uses this reference.
        continueBtn = GameObject.Find("EndlessView(Clone)/Panel").GetComponent<UIEndless>().continueBtn;
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="data">道具数据</param>
    public void SetInfo(ChallengeItem data)
    {
        _name = data.name;
        ID = data.id;
        // timeNum is public and set elsewhere; resetting it here stops a refill from triggering a
        // "+1" popup.
        timeNum = false;
        LabToolNumValue.text = "0";
        SetIconAndLevel(data.type.ToString(), data.grade.ToString());
        SetCallbackAndSprActive(data.buyCost[0], data.desc);
    }
    /// <summary>
    /// 设置随机数量
    /// </summary>
    /// <param name="giftID">随机道具价格</param>
    public void SetRandomInfo(string giftID, string drawID)
    {
        // A draw slot shows the fixed icon "Icon_1014" with no level, and its button text is the
        // draw label.
        SetIconAndLevel("1014", null);
        SetCallbackAndSprActive(giftID, "随机抽取");
    }
    /// <summary>
    /// 刷新道具数量
    /// </summary>
    /// <param name="value">道具数量</param>
    public bool timeNum;
    /// <summary>
    /// The last count SetNum saw, compared with the next value to detect an increase.
    /// </summary>
    private int itemNum;

    public void SetNum(int value)
    {
        // A count of 0 hides both the count badge and the foreground sprite.
        ToolNumObj.SetActive(value>0 ? true : false);
        SprFg.gameObject.SetActive(value > 0 ? true : false);
        LabToolNumValue.text = value.ToString();
        // With itemNum 2, value 3 and timeNum true, one popup appears and timeNum is cleared.
        // Later increases show nothing until timeNum is set again.
        if (timeNum && itemNum < value)
        {
            timeNum = false;
            SetOneLabel();
        }
        itemNum = value;
    }
    void SetOneLabel()
    {
        // Clones the SprAddOne template under this bar at (-148, 27), so each call adds a new
        // object.
        GameObject go = (GameObject)Object.Instantiate(SprAddOne.gameObject);
        go.transform.parent = gameObject.transform;
        go.transform.localPosition = new Vector3(-148, 27, 0);
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
    }

    /// <summary>
    /// 购买回调
    /// </summary>
    /// <param name="obj"></param>
    private void ClickCallback(GameObject obj)
    {
        if (string.IsNullOrEmpty(ID))//这是要向服务器发送随机的道具
        {
            // An empty ID means SetRandomInfo configured this slot.
            NetWorkEndless.DefaultCenter().NetWorkingNew(2505,DrawToolSuccess);
        }
        else//向服务器发送购买的道具
        {
            // ToolID must be set before the request; BuyToolSuccess clears it after either result.
            NetWorkEndless.DefaultCenter().ToolID = ID;
            NetWorkEndless.DefaultCenter().NetWorkingNew(2504,BuyToolSuccess);
        }
    }

    private void BuyToolSuccess(object obj)
    {
        ChallengeItemInfo data = obj as ChallengeItemInfo;
        if (data.result.result == 0)
        {
            StaticInfo.UIMusicSource.PlayEffect(51);
            if (!ToolNumObj.activeSelf)
            {
                ToolNumObj.SetActive(true);
                SprFg.gameObject.SetActive(true);
            }
            // Both itemNum and the label become the old label value plus one, e.g. "2" becomes 3.
            // A following SetNum with the same count therefore adds no second popup.
            itemNum = int.Parse(LabToolNumValue.text) + 1;
            SetOneLabel();
            ToolNumObj.SetActive(true);
            StaticInfo.ChallengeTools = data.itemid;
            LabToolNumValue.text = (int.Parse(LabToolNumValue.text) + 1).ToString();
            new BalloonTipContainer().OpenOneTip(string.Format("获得【{0}】", _name));
        }
        else
        {
            // Any nonzero result code goes to the shared confirm window under "WindownAnchor".
            CommonConfirm.ShowWindowForEndlessTool(
                result: data.result.result,
                obj: GameObject.Find("WindownAnchor"));
        }
        NetWorkEndless.DefaultCenter().ToolID = string.Empty;
    }

    private void DrawToolSuccess(object obj)
    {
        ChallengeItemInfo data = obj as ChallengeItemInfo;
        if (data.result.result == 0)
        {
            StaticInfo.UIMusicSource.PlayEffect(51);

            StaticInfo.ChallengeRandomTools = data.drawItemid;
            StaticInfo.ChallengeTools = data.itemid;
            if (data.itemid != null)
            {
                // RefreshCallback is invoked only when itemid is not null, and always with true.
                RefreshCallback(data, true);
            }
            // Finds the drawn item in the config to get its name. Only an item that is not yet
            // bought triggers the effect and the delayed ContinueBtn update. If nothing matches,
            // _name keeps its previous value.
            for (int i = 0; i < StaticInfo.MyChallengeConfig.challengeItem.Count; i++)
            {
                if (data.drawItemid == StaticInfo.MyChallengeConfig.challengeItem[i].id)
                {
                   _name = StaticInfo.MyChallengeConfig.challengeItem[i].name;
                   if (!StaticInfo.MyChallengeConfig.challengeItem[i].isBuy)
                   {
                       if (Eff_UI2_27 != null)
                       {
                           Eff_UI2_27.SetActive(true);
                       }
                       else
                       {
                           UIPrefabManager.share.LoadEffect("E_UI2_27", (k, w) =>
           {
               Eff_UI2_27 = UITool.CreatGameObjectAssetBundle("E_UI2_27", gameObject
                 , new Vector3(300, 300, 300), new Vector3(0, 0, 0));
           }
);//添加光效
                       }
                       
                       StartCoroutine(SetStartBtn(data.drawItemid, 1f));
                   }
                   break;
                }
            }
            new BalloonTipContainer().OpenOneTip(string.Format("获得【{0}】", _name));
            if (StaticInfo.playerguideManage != null)
            {
                // Invoke with a delay of 0 runs chick on a later frame, which calls CheckGuide.
                Invoke("chick", 0);
            }
        }
        else
        {
            CommonConfirm.ShowWindowForEndlessTool(
                result: data.result.result,
                obj: GameObject.Find("WindownAnchor"));
        }
    }
    /// <summary>
    /// Created on the first draw of an unbought item, once "E_UI2_27" has loaded; later draws only
    /// reactivate it.
    /// </summary>
    GameObject Eff_UI2_27;
    private IEnumerator SetStartBtn(string drawItemid, float time)
    {
        yield return new WaitForSeconds(time);
        // Fires after the given delay (1 s from DrawToolSuccess) and hands the drawn id to the
        // start button slot.
        continueBtn.SetRandom(drawItemid);
        Eff_UI2_27.SetActive(false);
    }

    /// <summary>
    /// 设置随机的刷新
    /// </summary>
    /// <param name="index">工具编号</param>
    private void SetRandomIcon(int index)
    {
        // Already bought items leave the slot unchanged.
        if (StaticInfo.MyChallengeConfig.challengeItem[index].isBuy)
        {
            return;
        }
        SetIconAndLevel(
            StaticInfo.MyChallengeConfig.challengeItem[index].type.ToString(),
            StaticInfo.MyChallengeConfig.challengeItem[index].grade.ToString());
        LabFunction.text = StaticInfo.MyChallengeConfig.challengeItem[index].desc;
    }

    private void SetPrice(string str)
    {
        // The price string is parsed by GiftHandler; its Count goes on the button and its gift's
        // icon becomes the button sprite.
        GiftHandler gh = new GiftHandler();
        gh.Init(str);
        ToolBtn.LabText.text = gh.Count;
        ToolBtn.SprText.spriteName = gh.GetGift().PropIConName;
    }
    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="giftID"></param>
    /// <param name="dec"></param>
    private void SetCallbackAndSprActive(string giftID, string dec)
    {
        // Setting up a slot always hides the count badge until SetNum or a purchase shows it
        // again.
        LabFunction.text = dec;
        ToolNumObj.SetActive(false);
        SetPrice(giftID);
        // Binds ClickCallback, which reads ID when clicked, so the slot's current ID decides buy
        // or draw.
        ToolBtn.SetCallBack(ClickCallback);
    }
    /// <summary>
    /// 设置等级和图标
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="level"></param>
    private void SetIconAndLevel(string icon, string level)
    {
        SprToolIcon.spriteName = "Icon_" + icon;
        if (string.IsNullOrEmpty(level))
        {
            SprToolLevel.gameObject.SetActive(false);
        }
        else
        {
            SprToolLevel.spriteName = "Level_" + level;
            SprToolLevel.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 添加道具时
    /// </summary>
    public void SetIconAndDec(string icon, string dec)
    {
        // Changes only the icon and text and leaves the level sprite as it was.
        SprToolIcon.spriteName = "Icon_" + icon;
        LabFunction.text = dec;
    }
    private void chick()
    {
        StaticInfo.playerguideManage.CheckGuide();
    }
}
