/// <summary>
/// Description ：VIP窗口
/// </summary>

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a VIP window that shows the player's level and recharge progress and pages through
/// per-level privilege rows. Entry n-1 of StaticInfo.vipInfo holds level n, and the code assumes
/// ten levels.
/// </summary>
public class NewVipManage : MonoBehaviour
{

    //当前等级
    public UISprite[] sprCurLevel;
    //选中等级1
    public UISprite[] sprSel1Level;
    //选中等级2
    public UISprite[] sprsel2Level;


    /// <summary>
    /// Used only at level 10, where entry 0 is hidden and entry 1 is shown.
    /// </summary>
    public GameObject[] levelShow;

    //专有特权表
    public UIGrid gridPrivilege;

    public UIGrid gridWelfare;

    ///当前选中VIP等级
    public int selectLevel;

    public UISlider slider;

    public UILabel lblExp;

    public UILabel lblPay;

    public UIButton btnLeft;

    public UIButton btnRight;



    public static List<VIPCONFIG> GetListVipConfig
    {
        get { return StaticInfo.vipInfo; }

    }

    void Start()
    {
        SetSlider(slider, lblExp);
        // Opens on the next level to reach, capped at 10: vipLevel 3 gives 4, 0 gives 1 and 10
        // stays 10.
        selectLevel = StaticInfo.Setting.pn.vipLevel < 10 ? StaticInfo.Setting.pn.vipLevel + 1 : StaticInfo.Setting.pn.vipLevel;
        StartCoroutine(SetPrivilege(selectLevel));
        EditLevelUI(sprCurLevel, StaticInfo.Setting.pn.vipLevel);

        UIEventListener.Get(transform.Find("Hide").gameObject).onClick += Close;
        gridPrivilege.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f,581,200);
    }

    /// <summary>
    /// Null at level 0; otherwise the entry for the player's own level, at index vipLevel-1.
    /// </summary>
    public static VIPCONFIG GetCurrentVip
    {
        get
        {
            if (StaticInfo.Setting.pn.vipLevel == 0)
            {
                return null;
            }
            else
            {
                return GetListVipConfig[StaticInfo.Setting.pn.vipLevel - 1];
            }
        }
    }


    /// <summary>
    /// 设置滚动条
    /// </summary>
    public static void SetSlider(UISlider slider, UILabel lblExp)
    {
        // At level 10 there is no next threshold, so the bar is full and the label compares
        // against the top entry, index 9.
        if (StaticInfo.Setting.pn.vipLevel == 10)
        {
            slider.value = 1f;
            lblExp.text = StaticInfo.Setting.pn.recharge + "/" + 
                GetListVipConfig[9].vipDiamond;
        }
        else
        {
            // Index vipLevel is the next level's threshold; the float casts avoid integer
            // division. For example, vipLevel 2, recharge 150 and entry[2].vipDiamond 300 give 0.5
            // and "150/300".
            slider.value = (float)StaticInfo.Setting.pn.recharge / (float)GetListVipConfig[StaticInfo.Setting.pn.vipLevel].vipDiamond;
            lblExp.text = StaticInfo.Setting.pn.recharge + "/" + GetListVipConfig[StaticInfo.Setting.pn.vipLevel].vipDiamond;
        }
    }

    /// <summary>
    /// 上翻
    /// </summary>
    public void UpLevelPage()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        selectLevel--;
        StartCoroutine(SetPrivilege(selectLevel));
    }

    /// <summary>
    /// 下翻
    /// </summary>
    public void NextLevelPage()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        selectLevel++;
        StartCoroutine(SetPrivilege(selectLevel));
    }

    /// <summary>
    /// 支付
    /// </summary>
    public void Pay()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Destroy takes effect at the end of the frame, so the store check below still runs. No
        // second store is created if a Store clone already exists.
        Destroy(gameObject);

        if (GameObject.Find("Store(Clone)") != null)
            return;

        NetWorkTool.CreateStore(StoreEnum.Diamond, GameObject.Find("WindownAnchor"));
    }

    public void Close(GameObject go)
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // With a store open only this window is destroyed; otherwise the "vip" sub-layer is
        // closed.
        if (GameObject.Find("Store(Clone)") != null)
        {
            Destroy(gameObject);
        }
        else
        {
            NetWorkTool.CloseSubLayer("vip");
        }
    }

    /// <summary>
    /// 日常福利表
    /// </summary>
    public void SetDay(int level)
    {
        // Here level is used directly as a zero-based list index.
        List<CW_Gift> giftList = NetWorkTool.SelectGift(GetListVipConfig[level].everyBagId);

        for (int i = 0; i < giftList.Count; i++)
        {
            // Each gift becomes a passAward item at 0.7 scale; Reposition lays out the grid after
            // all are added.
            AwardItem item = NetWorkTool.CreateFactory<AwardItem>("UI/GameInfoUI/passAward", gridWelfare.gameObject);
            item.Sp.spriteName = giftList[i].mpy.PropIConName;
            item.num.text = giftList[i].count.ToString();
            item.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }

        gridWelfare.Reposition();
    }

    /// <summary>
    /// 专属特权表
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetPrivilege(int level)
    {
        NetWorkTool.DestoryChild(gridPrivilege.transform);
        // Waits one frame after clearing the old rows before rebuilding.
        yield return 0;
        // Clamps only this local copy, so 11 becomes 10.
        level = level > 10 ? 10 : level;

        switch (level)
        {
            case 1:
                btnLeft.gameObject.SetActive(false);
                
                break;
            case 10:
                btnRight.gameObject.SetActive(false);
                
                break;
            default:
                btnLeft.gameObject.SetActive(true);
                btnRight.gameObject.SetActive(true);
                break;
        }

        // Each piece between full-width semicolons becomes one row.
        string[] contentArray = GetListVipConfig[level -1].content.Split('；');


        for (int i = 0; i < contentArray.Length; i++)
        {
            // i is passed through LoadPrefab and read back as array[0], so each callback knows its
            // own row index. Rows alternate colour by even or odd index. The callback for the last
            // index runs the finishing step.
            NetWorkTool.LoadPrefab<VIPPrivateItem>("privateItem", gridPrivilege.gameObject, (item, array) =>
            {
                item.gameObject.layer = 16;
                item.Content.text = ((int)array[0]%2 == 0) ? "[ffdf4b]" + contentArray[(int)array[0]].Trim() : "[ff8a01]" + contentArray[(int)array[0]].Trim();

                if ((int)array[0] == contentArray.Length - 1)
                    LoadPrivateItemOverCallBack(level);

            }, i);
        }
    }

    /// <summary>
    /// Lays out the rows and sets both selected-level digit displays. It then shows the diamonds
    /// still needed for that level, floored at 0. Threshold 500 with recharge 320 shows "180";
    /// recharge 600 shows "0".
    /// </summary>
    public void LoadPrivateItemOverCallBack(int level)
    {



        gridPrivilege.Reposition();

        //3.更新vip等级
        EditLevelUI(sprSel1Level, level);
        EditLevelUI(sprsel2Level, level);

        //更新VIP数目减10后显示图片
        if (StaticInfo.Setting.pn.vipLevel == 10)
        {
            levelShow[0].SetActive(false);
            levelShow[1].SetActive(true);
        }

        //4.充值进度与标签
        int exp = GetListVipConfig[level - 1].vipDiamond - StaticInfo.Setting.pn.recharge;
        lblPay.text = exp < 0 ? "0" : exp.ToString();
    }

    /// <summary>
    /// 编辑等级UI
    /// </summary>
    public static void EditLevelUI(UISprite[] sprArray, int level)
    {
        // Arrays with fewer than two sprites are left alone. Levels of 10 or more become tens and
        // units digits (10 gives "1" and "0"); lower levels give the digit and "Vip-1" (7 gives
        // "7" and "Vip-1").
        if (sprArray.Length > 1)
        {
            sprArray[0].spriteName = level >= 10 ? (string.Empty + level / 10) : string.Empty + level;
            sprArray[1].spriteName = level >= 10 ? (string.Empty + level % 10) : "Vip-1";
        }
    }
}
