/*
 * Runs the store window with three tabs: diamonds, gold and lottery tickets. InitialStoreSource
 * builds each tab's items from a cached ShopInfo. Each item prefab loads through
 * NetWorkTool.LoadPrefab with a callback. When the callback for a list's last index runs, it calls
 * ChangedBox with the static CurrentSelected tab. ChangedBox counts its calls, and on the third
 * one it runs the callback handed to Init three frames later, then drops it. Other handlers switch
 * tabs, close the store, show tips, and move to the VIP window.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商店主脚本
/// </summary>
public class StoreScript : MonoBehaviour
{
    /// <summary>
    /// 选中按钮状态
    /// </summary>
    public const string XUAN = "xzfy";

    /// <summary>
    /// 未选中按钮状态
    /// </summary>
    public const string WEIXUAN = "wxzfy";

    /// <summary>
    /// 商店托盘
    /// </summary>
    public GameObject StorePanel;

    /// <summary>
    /// 金币部分
    /// </summary>
    public GameObject Gold;

    /// <summary>
    /// 钻石部分
    /// </summary>
    public GameObject Diamond;

    /// <summary>
    /// 采集券部分
    /// </summary>
    public GameObject Lottery;

    /// <summary>
    /// 体力按钮背景（空）
    /// </summary>
    public UISprite PhybtnContent;

    /// <summary>
    /// ==============【main按钮】 选中时显示的背景==============
    /// </summary>
    public UIButton GoldbtnBack;

    /// <summary>
    /// ==============【main按钮】 选中时所亮的内容背景==============
    /// </summary>
    public UIButton LotteryBack;

    /// <summary>
    /// ==============【main按钮】 选中时所亮的内容背景==============
    /// </summary>
    public UISprite LotteryContent;

    /// <summary>
    /// ==============【main按钮】 选中时所亮的内容背景==============
    /// </summary>
    public UISprite GoldbtnContent;

    /// <summary>
    /// ==============【main按钮】 选中时显示的背景==============
    /// </summary>
    public UIButton DiamondbtnBack;

    /// <summary>
    /// ==============【main按钮】 选中时所亮的内容背景==============
    /// </summary>
    public UISprite DiamondbtnContent;

    /// <summary>
    /// 弹出 预设实体
    /// </summary>
    public GameObject CommonTip;

    /// <summary>
    /// 购买商品调用vip界面所用代理
    /// </summary>
    public StoreDelegate storeDelegate;

    /// <summary>
    /// 是否开启弹出difnengziji预设
    /// </summary>
    private bool isShowTip;

    /// <summary>
    /// 钻石页的vip弹出窗口
    /// </summary>
    public GameObject vipMessage;

    /// <summary>
    /// 产生的预设
    /// </summary>
    public static GoldItemScript currnetShopDiamond;

    /// <summary>
    /// 金币点的预设
    /// </summary>
    public GameObject GoldItemPoint;

    /// <summary>
    /// 钻石点的预设
    /// </summary>
    public GameObject DiamondItemPoint;

    /// <summary>
    /// 采集点的预设
    /// </summary>
    public GameObject LotteryItemPoint;

    /// <summary>
    /// vip点击确定的弹出
    /// </summary>
    public GameObject VIPTips;

    /// <summary>
    /// 弹出区域内容
    /// </summary>
    public UILabel VIPContent;

    /// <summary>
    /// 现有VIP
    /// </summary>
    public UISprite VipNum1;

    /// <summary>
    /// 购买VIP
    /// </summary>
    public UISprite VIpNum2;

    /// <summary>
    /// 初始化显示
    /// </summary>
    public static StoreEnum CurrentSelected;

    /// <summary>
    /// 等待 转场动画
    /// </summary>
    private float getShowTime = 2f;

    /// <summary>
    /// Only hides the VIP prompt; nothing else changes.
    /// </summary>
    public void vipCancelClick()
    {
        VIPTips.SetActive(false);
    }

    public void VipOkClick()
    {
        // The prompt is hidden first, and the switch to the VIP window runs as a coroutine.
        VIPTips.SetActive(false);
        StartCoroutine(ChangeToVIP());
    }

    public IEnumerator ChangeToVIP()
    {
        TopMessageControl Control = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
        // The VIP window is created under WindownAnchor on first use and kept in
        // Control.VIPWindown, so later calls only reactivate it.
        if (Control.VIPWindown == null)
        {
            Control.VIPWindown = Control.commonController.CreateObj(GameObject.Find("WindownAnchor"), "UI/Vip/VIPPrefab");
        }
        else
        {
            Control.VIPWindown.SetActive(true);
        }
        // Starts the gift-bag tip coroutine on this store object, so it keeps running after the
        // store window is hidden below.
        StartCoroutine(Control.VIPWindown.GetComponentInChildren<VipManage>().OpenGiftBagTip());
        Control.windowncontrol.openSubWindown("vip", TopMessageControl.camera);
        // The store window is hidden only on the next frame, after the VIP sub-window has been
        // opened.
        yield return 0;
        Control.StoreWindown.SetActive(false);
    }

    /// <summary>
    /// 初始化委托
    /// </summary>
    /// <param name="callback"></param>
    public void Init(EventDelegate.Callback callback)
    {
        // The callback is kept until the third ChangedBox call. See CallBack.
        this.callback = callback;
        // Uses +=, so each Init call adds another handler and ReturnClick then runs once per call
        // on every click.
        UIEventListener.Get(transform.Find("Hide").gameObject).onClick += ReturnClick;
        InitialStoreSource();
    }

    void FixedUpdate()
    {
        // Counts down only while a tip is marked as shown.
        if (isShowTip)
        {
            // The check comes before the decrement. The tip hides on the first step after the
            // timer reaches zero, and the timer resets to 2 for the next tip.
            if (getShowTime <= 0)
            {
                isShowTip = false;
                CommonTip.SetActive(false);
                getShowTime = 2f;
            }
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with a step of 0.02
            // the 2 seconds take 100 steps.
            getShowTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 创建选项
    /// </summary>
    public void InitialStoreSource()
    {
        // Each of these three creators can end in a ChangedBox call. Those calls are what move
        // isCreateOver toward 3.
        CreateDiamondItems(GetShopInfoDiamond.diamondConfig);
        CreateGoldItems(GetShopInfoDiamond.shopConfig);
        CreateLotteryItems(GetShopInfoDiamond.lottery);

    }

    static ShopInfo shopInfo = null;

    /// <summary>
    /// 获取商品信息(钻石/金币/采集券)
    /// </summary>
    public static ShopInfo GetShopInfoDiamond
    {
        // Built once on first access and then shared by every StoreScript, because the field is
        // static.
        get
        {
            if (shopInfo == null)
            {
                
                shopInfo = new ShopInfo();
                // Copies the three list references that StaticInfo holds at that moment. Later
                // reads return the same cached object.
                shopInfo.diamondConfig = StaticInfo.diamondConfig;
                shopInfo.lottery = StaticInfo.lottery;
                shopInfo.shopConfig = StaticInfo.shopConfig;
            }
            return shopInfo;
        }
    }

    #region 创建商店选项
    /// <summary>
    /// 创建采集券部分的选项
    /// </summary>
    /// <param name="lottery"></param>
    public void CreateLotteryItems(List<ShopBuy> lottery)
    {
        // A null or empty list returns without any ChangedBox call, so that tab adds nothing to
        // isCreateOver.
        if (lottery == null || lottery.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < lottery.Count; i++)
        {
            // Turns the discount into a whole percent: 0.85 becomes 85 and is shown as "85折". 1.0
            // or more shows "原价".
            int temp = (int)Math.Round(lottery[i].discount * 100);
            // temp and i are passed as extra arguments and come back as array[0] and array[1]. The
            // loop index is not read inside the lambda because a for-loop variable is shared by
            // every closure created in the loop.
            NetWorkTool.LoadPrefab<LotteryItemScript>("LotteryItems", LotteryItemPoint, (goldItem, array) =>
            {
                goldItem.setGoldItemValue(((int)array[0] >= 100 ? "原价" : (int)array[0] + "折"), "x " + lottery[(int)array[1]].value, lottery[(int)array[1]].cost.ToString(), lottery[(int)array[1]].index, lottery[(int)array[1]].icon);
                // Only the callback for the last index reapplies the selected tab. This keeps the
                // tab state right once the item list is complete.
                if ((int)array[1] == (lottery.Count - 1))
                {
                    ChangedBox(CurrentSelected);
                }
            }, temp, i);
        }
    }

    /// <summary>
    /// 创建金币选项
    /// </summary>
    /// <param name="gold"></param>
    public void CreateGoldItems(List<ShopBuy> gold)
    {
        if (gold == null || gold.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < gold.Count; i++)
        {
            int temp = (int)Math.Round(gold[i].discount * 100);
            // Gold items use the same discount label and last-index check as the lottery list.
            NetWorkTool.LoadPrefab<GoldItemScript>("GoldItems", GoldItemPoint, (goldItem, array) =>
            {
                goldItem.setGoldItemValue(((int)array[0] >= 100 ? "原价" : (int)array[0] + "折"), "x " + gold[(int)array[1]].value, gold[(int)array[1]].cost.ToString(), gold[(int)array[1]].index, gold[(int)array[1]].icon);
                if ((int)array[1] == (gold.Count - 1))
                {
                    ChangedBox(CurrentSelected);
                }
            }, temp, i);
        }
    }
    /// <summary>
    /// 创建钻石选项
    /// </summary>
    /// <param name="diamond"></param>
    public void CreateDiamondItems(List<ShopBuy> diamond)
    {
        if (diamond == null || diamond.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < diamond.Count; i++)
        {
            int temp = (int)Math.Round(diamond[i].discount * 100);
            // Diamond items also pass each entry's limit, through setDiamondItemValue.
            NetWorkTool.LoadPrefab<GoldItemScript>("DiamandItems", DiamondItemPoint, (goldItem, array) =>
            {
                goldItem.setDiamondItemValue(((int)array[0] >= 100 ? "原价" : (int)array[0] + "折"), "x " + diamond[(int)array[1]].value, diamond[(int)array[1]].cost.ToString(), diamond[(int)array[1]].index, diamond[(int)array[1]].limit, diamond[(int)array[1]].icon);
                if ((int)array[1] == (diamond.Count - 1))
                {
                    ChangedBox(CurrentSelected);
                }
            }, temp, i);
        }
    }

    #endregion

    #region 选项点击事件切换
    /// <summary>
    /// 金币按钮
    /// </summary>
    public void GoldClick()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // CurrentSelected is static, so the chosen tab is remembered by every StoreScript and
        // reapplied whenever an item list finishes loading.
        CurrentSelected = StoreEnum.Gold;
        ChangedBox(CurrentSelected);
    }

    /// <summary>
    /// 采集券按钮
    /// </summary>
    public void LotteryClick()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        CurrentSelected = StoreEnum.Lottery;
        ChangedBox(CurrentSelected);
    }
    /// <summary>
    /// 体力（无）
    /// </summary>
    public void PhyClick()
    {
    }

    /// <summary>
    /// 钻石按钮
    /// </summary>
    public void DiamondClick()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        CurrentSelected = StoreEnum.Diamond;
        ChangedBox(CurrentSelected);
    }

    /// <summary>
    /// 转换当前场景
    /// </summary>
    /// <param name="style">转换到</param>
    public void ChangedBox(StoreEnum style)
    {
        // Each case shows one content panel and hides the others. It sets the selected button to
        // XUAN and the others to WEIXUAN, swaps the icon sprites, and repositions that tab's grid.
        switch (style)
        {
            case StoreEnum.Gold:
                Gold.SetActive(true);
                Lottery.SetActive(false);
                Diamond.SetActive(false);

                GoldbtnBack.normalSprite = StoreScript.XUAN;
                GoldbtnContent.spriteName = "shop_jinbi1";

                DiamondbtnBack.normalSprite = StoreScript.WEIXUAN;
                DiamondbtnContent.spriteName = "shop_zuanshi2";

                LotteryContent.spriteName = "shop_caijuanlan";
                LotteryBack.normalSprite = StoreScript.WEIXUAN;

                // The VIP message is shown only on the diamond tab.
                vipMessage.gameObject.SetActive(false);

                GoldItemPoint.GetComponent<UIGrid>().Reposition();
                for (int i = 0; i < GoldItemPoint.transform.childCount; i++)
                {
                    // Every child of GoldItemPoint must carry a GoldItemScript, or this call fails
                    // on that child.
                    GoldItemPoint.transform.GetChild(i).GetComponent<GoldItemScript>().SetBottomPosition();
                }

                Diamond.SetActive(false);

                break;
            case StoreEnum.Diamond:
                Gold.SetActive(false);
                Lottery.SetActive(false);
                Diamond.SetActive(true);

                vipMessage.gameObject.SetActive(true);

                GoldbtnBack.normalSprite = StoreScript.WEIXUAN;
                GoldbtnContent.spriteName = "shop_jinbi2";

                DiamondbtnBack.normalSprite = StoreScript.XUAN;
                DiamondbtnContent.spriteName = "shop_zuanshi1";

                LotteryContent.spriteName = "shop_caijuanlan";
                LotteryBack.normalSprite = StoreScript.WEIXUAN;

                DiamondItemPoint.GetComponent<UIGrid>().Reposition();

                break;
            case StoreEnum.Lottery:
                Gold.SetActive(false);
                Diamond.SetActive(false);
                Lottery.SetActive(true);

                vipMessage.gameObject.SetActive(false);
                GoldbtnBack.normalSprite = StoreScript.WEIXUAN;
                GoldbtnContent.spriteName = "shop_jinbi2";

                DiamondbtnBack.normalSprite = StoreScript.WEIXUAN;
                DiamondbtnContent.spriteName = "shop_zuanshi2";

                LotteryContent.spriteName = "shop_caijuanjin";
                LotteryBack.normalSprite = StoreScript.XUAN;

                LotteryItemPoint.GetComponent<UIGrid>().Reposition();
                break;
        }
        // Tab clicks also count here. The callback fires on the third call, whatever caused it.
        // After that the count passes 3 and never matches again, so a callback that was still null
        // at that moment is never run.
        isCreateOver++;
        if (isCreateOver == 3 && callback != null)
        {
            StartCoroutine(CallBack());
        }
    }

    private int isCreateOver = 0;

    private EventDelegate.Callback callback;

    private IEnumerator CallBack()
    {
        // Waits three frames before calling back, then clears the callback so it runs only once.
        yield return 0;
        yield return 0;
        yield return 0;
        callback();
        callback = null;
    }
    #endregion


    /// <summary>
    /// 关闭商店
    /// </summary>
    /// <param name="go"></param>
    public void ReturnClick(GameObject go)
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // When TreasureConfig.IsTreasure is set, its view camera depth is set to 10 before the
        // store window closes.
        if (TreasureConfig.IsTreasure)
        {
            TreasureConfig.ViewCamera.depth = 10f;
        }
        NetWorkTool.TopMessage.windowncontrol.closeWindown("store", TopMessageControl.camera);
    }

    /// <summary>
    /// 开启弹框信息
    /// </summary>
    /// <param name="content"></param>
    public void BuySucceed(string content)
    {
        // The text is shown through NetWorkTool.AddCommonTip, using CommonTip as the tip object.
        NetWorkTool.AddCommonTip(CommonTip.gameObject, content);
    }

    /// <summary>
    /// 购买商品调用vip界面所用代理
    /// </summary>
    public delegate void StoreDelegate();
}
