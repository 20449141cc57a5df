/*
 * Each Init fills the title and text, sets the button text, activates the popup and asks
 * NetWorkTool.LoadPrefab for one "Reward" prefab per attachment entry. Each load calls
 * CreateRewardItem, which fills the icon, records a line and repositions the grid once the last
 * expected item arrives. GetGive runs the stored callback once. GetResult then ends the popup: it
 * shows the collected lines as tips on success, clears the grid, runs closeCallback and destroys
 * the object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mail reward popup: builds one icon per attachment entry, keeps a "name*count" line per entry,
/// and hands the button to the callback, which reads a mail without attachments or claims one
/// with them.
/// </summary>
public class cw_GetAward : MonoBehaviour
{  //自己构建奖励信息
    public UIGrid grid;
    GameObject tipParent;
    public EventDelegate.Callback callback;
    
    public UILabel lblName; //邮件名
    public UILabel lblContext;//邮件信息
    public UILabel lblText;//存储显示名字
    void Start()
    {
        // Both the "Hide" and "Close" children route to Close.
        UIEventListener.Get(transform.Find("Hide").gameObject).onClick += Close;
        UIEventListener.Get(transform.Find("Close").gameObject).onClick += Close;
    }
    public void Close(GameObject go=null)
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // The button text doubles as state: Init sets it from isAttachmentNull, and with either
        // text the callback runs: it reads the mail ("关闭") or claims its attachments ("领取").
        if (lblText.text == "关闭" || lblText.text == "领取")
        {
            GetGive();
        }
        else
        {
            NetWorkTool.DestoryChild(grid.transform);
            gameObject.SetActive(false);
            if (closeCallback != null)
            {
                closeCallback();
            }
        }
    }
    private EventDelegate.Callback closeCallback;
    public void Init(GameObject tf, EventDelegate.Callback callback, Attachment sm, float scale, string name, string context)
    {
        // Cleared so lines from a previously shown mail do not reappear in the tips.
        addGift.Clear();
        lblName.text = name;
        lblContext.text = context;
        tipParent = tf;
        this.callback = callback;
        // isAttachmentNull returning true selects the claim text "领取". The SystemMail overload of
        // getRewardItem likewise builds icons only when it is true.
        lblText.text = MessageNewItem.isAttachmentNull(sm) ? "领取" : "关闭";
        gameObject.SetActive(true);
        getRewardItem(sm);

    }
    public void Init(GameObject tf, EventDelegate.Callback callback, SystemMail sm, float scale, string name, string context, EventDelegate.Callback closeCallback)
    {
        addGift.Clear();
        lblName.text = name;
        lblContext.text = context;
        tipParent = tf;
        this.callback = callback;
        lblText.text = MessageNewItem.isAttachmentNull(sm.attached) ? "领取" : "关闭";
        gameObject.SetActive(true);
        getRewardItem(sm);
        // Only this overload sets closeCallback; the Attachment overload keeps whatever value an
        // earlier call left.
        this.closeCallback = closeCallback;
    }
    //邮件物品详细信息
    public void RewardItem(GameObject reward, GameObject parent, string name, string type, string introduce)
    {
        // The tip is placed 100 units above the reward, then shifted by a further (100, 70), and
        // moved to layer 15.
        UIRewardDetailTip scrpt = UITool.CreatGameObjectAssetBundle<UIRewardDetailTip>("RewardDetailTip", parent, reward.transform.localPosition + new Vector3(0, 100, 0));
        scrpt.transform.localPosition += new Vector3(100, 70, 0);
        NGUITools.SetLayer(scrpt.gameObject, 15);
        scrpt.SetRewardObj(reward.GetComponent<RewardScript>().Icon.gameObject);
        scrpt.SetInfo(name, type, introduce);
    }
    public List<UIAtlas> listAtlas;
    //奖励配置
    Dictionary<int, string> rewardConfigure;
    public Dictionary<int, string> GetRewardConfigure
    {
        get
        {

            // Built on first read and keyed by a prop's BigType. Key 0 maps to an empty string,
            // which suppresses the detail tip for that type.
            if (rewardConfigure == null || rewardConfigure.Count <= 0)
            {
                rewardConfigure = new Dictionary<int, string>();
                rewardConfigure.Add(0, string.Empty);
                rewardConfigure.Add(1, "卡牌");
                rewardConfigure.Add(2, "强化材料");
                rewardConfigure.Add(3, "进阶材料");
                rewardConfigure.Add(4, "兑换材料");
            }
            return rewardConfigure;
        }
    }

    //奖励列表
    int count = 0;
    /// <summary>
    /// count is the number of expected loads and index the number finished; both are reset before
    /// each batch of loads starts.
    /// </summary>
    int index = 0;
    public void CreateRewardItem(RewardScript rewardItem, System.Object[] array)
    {
        index++;
        Attachment attach = array[0] as Attachment;
        // array holds the attachment and the entry index, in the order getRewardItem passes them.
        int i = (int)array[1];

        ModelPropType p = StaticInfo.ModelPropType[attach.list[i].OtherID];


        // listAtlas is indexed by BigType, so it needs an atlas at every BigType that appears.
        rewardItem.SetRewardInfo(attach.list[i].userValue.ToString(), p.PropIConName, listAtlas[p.BigType], delegate()
        {
            if (GetRewardConfigure[p.BigType] != string.Empty)
            {
                RewardItem(rewardItem.gameObject, grid.gameObject, p.PropName, GetRewardConfigure[p.BigType], p.PropDescribe);
            }
        }
       );
        
        // A prop named X with userValue 5 adds the line "X*5".
        addGift.Add(p.PropName + "*" + attach.list[i].userValue);
        // The grid is laid out once, when the last expected item has been created.
        if (index == count)
        {
            grid.Reposition();
        }
    }
    void getRewardItem(SystemMail attach)//第一步  只显示奖励的名字
    {
        if (MessageNewItem.isAttachmentNull(attach.attached))
        {
            count = attach.attached.list.Count;
            index = 0;
            for (int i = 0; i < attach.attached.list.Count; i++)
            {
                NetWorkTool.LoadPrefab<RewardScript>("Reward", grid.gameObject, CreateRewardItem, attach.attached, i);
            }
        }

    }
    void getRewardItem(Attachment attach)//第一步  只显示奖励的名字
    {
        // A null attachment, a missing list or an empty list builds nothing and leaves count and
        // index unchanged.
        if (attach == null || attach.list == null || attach.list.Count <= 0)
        {
            return;
        }
        count = attach.list.Count;
        index = 0;
        for (int i = 0; i < attach.list.Count; i++)
        {
            NetWorkTool.LoadPrefab<RewardScript>("Reward", grid.gameObject, CreateRewardItem, attach, i);
        }
    }

    List<string> addGift = new List<string>();
    public void GetGive()
    {
        StaticInfo.UIMusicSource.PlayEffect(55);
        if (callback != null)
        {
            callback();
            // Cleared after the first call, so further clicks do nothing until Init stores a new
            // callback.
            callback = null;
        }

    }

    public void GetResult(bool isState)
    {
        // Tips appear only on success and when at least one line was collected.
        if (isState && addGift.Count > 0)
        {
            new BalloonTipContainer(GameObject.Find("EmailPanelTip"));
            NetWorkTool.AddCommonTip(tipParent, addGift);
        }
        NetWorkTool.DestoryChild(grid.transform);
        gameObject.SetActive(false);
        if (closeCallback != null)
        {
            closeCallback();
        }
        // The object is destroyed after closing, so each popup is shown only once.
        GameObject.Destroy(gameObject);
    }
    public void GetResult(bool isState, SystemMail systemMail)
    {
        // On top of the checks in the other overload, the mail must also have attachments.
        if (isState && MessageNewItem.isAttachmentNull(systemMail.attached) && addGift.Count > 0)
        {
            new BalloonTipContainer(GameObject.Find("EmailPanelTip"));
            NetWorkTool.AddCommonTip(tipParent, addGift);
        }
        NetWorkTool.DestoryChild(grid.transform);
        gameObject.SetActive(false);
        if (closeCallback != null)
        {
            closeCallback();
        }
        GameObject.Destroy(gameObject);
    }
}
