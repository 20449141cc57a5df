/*
 * Button handlers for a VIP window that drives a VipManage component, sharing the static
 * VipManage.currentIndex as the selected level. They page through levels, open the diamond store,
 * claim daily welfare and buy VIP gift bags. Requests go through TheNet with CallBack as the
 * result handler. On success CallBack refreshes VipManage and lists the received items in a
 * GiftBagScript tip; on failure it shows a retry frame. The static isShopType, set before a
 * purchase, picks whether the result opens the shop-win panel or goes straight to the tip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VipBtn : MonoBehaviour {

    /// <summary>
    /// Object carrying the VipManage read in Start; every handler that uses vm needs Start to have
    /// run first.
    /// </summary>
    public GameObject scriptVipManage;

    /// <summary>
    /// 当前是否是商城界面
    /// </summary>
    public static bool isShopType = false;

    VipManage vm;

    /// <summary>
    /// Created on first use by CreateTip and reused after that.
    /// </summary>
    public GameObject GiftBagTip;

	// Use this for initialization
	void Start () {
        vm = scriptVipManage.GetComponent<VipManage>();
        
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void leftBtn()
    {
        // Paging stops at 1: from index 1 the decrement gives 0, which is reset to 1 and returns
        // without refreshing. From 3 it shows level 2 and makes the right arrow visible again; at
        // 1 or below the left arrow is hidden.
        if (VipManage.currentIndex > 0)
        {
            VipManage.currentIndex--;
            if (VipManage.currentIndex == 0)
            {
                VipManage.currentIndex = 1;
                return;
            }

            vm.SelectVIPLevelInfo(VipManage.currentIndex);
            if (VipManage.currentIndex <= 1)
            {
                vm.LeftBtn.SetActive(false);
            }
            else
            {
                vm.RightBtn.SetActive(true);
            }
        }
    }

    public void rightBtn()
    {
        // An index of 0 is treated as 1 before the increment, so the first press from 0 shows
        // level 2. The right arrow is hidden on reaching MAXVIPNUM; otherwise the left arrow is
        // shown again.
        if (VipManage.currentIndex < vm.MAXVIPNUM)
        {
            if (VipManage.currentIndex == 0)
            {
                VipManage.currentIndex = 1;
            }
            vm.SelectVIPLevelInfo(++VipManage.currentIndex);
            if (VipManage.currentIndex >= vm.MAXVIPNUM)
            {
                vm.RightBtn.SetActive(false);
            }
            else
            {
                vm.LeftBtn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Recharge yields, so it has to run as a coroutine.
    /// </summary>
    public  void mianRechargeBtn()
    {
        StartCoroutine(Recharge());
    }

    /// <summary>
    /// Selects the diamond tab. It creates the store window under WindownAnchor if none exists,
    /// wiring its close delegate; otherwise it reactivates the window and switches its box. It then
    /// opens the "store" sub-window and, one frame later, destroys the VIP window.
    /// </summary>
    public IEnumerator Recharge()
    {

        StaticInfo.UIMusicSource.PlayEffect(49);
        StoreScript.CurrentSelected = StoreEnum.Diamond;
        TopMessageControl Control = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
        if (Control.StoreWindown == null)
        {
            Control.StoreWindown = Control.commonController.CreateObj(GameObject.Find("WindownAnchor"), "UI/Store/Store");
            Control.StoreWindown.GetComponentInChildren<StoreScript>().storeDelegate = () =>
            {
                Control.windowncontrol.closeWindown("store", TopMessageControl.camera);
            };
        }
        else
        {
            Control.StoreWindown.SetActive(true);
            Control.StoreWindown.GetComponentInChildren<StoreScript>().ChangedBox(StoreScript.CurrentSelected);
        }

        Control.windowncontrol.openSubWindown("store", TopMessageControl.camera);
        yield return 0;
        Destroy(Control.VIPWindown);
    }

    public void welfareBtn()
    {
        // Shows the wait indicator, which CallBack closes once a reply arrives; the claim is sent
        // for VipManage.currentVIPLevel.
        NetworkMono.StartWait();
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack))
            .CliamWelfwar(StaticInfo.Setting.pn.uid, VipManage.currentVIPLevel);
    }

    /// <summary>
    /// Lists the gift bag at GiftPoint in the tip panel; isShopType false sends a later purchase
    /// result down the tip path.
    /// </summary>
    public void lookBtn()
    {

        vm.tipPanel.SetActive(true);
        isShopType = false;

        vm.SearchVIPGiftBag(vm.GiftPoint);
    }

    /// <summary>
    /// Only hides the tip panel; its contents stay in place.
    /// </summary>
    public void TipsReturn()
    {
        vm.tipPanel.SetActive(false);
    }
    /// <summary>
    /// 首页界面购买按钮
    /// </summary>
    public void mainBuyBtn()
    {
        // The request is sent only when the diamond balance covers the price parsed from
        // BoxNewBagValue. For example, 300 diamonds against "200" sends it, while "400" sends
        // nothing. int.Parse throws if the label is not numeric.
        if (StaticInfo.Setting.pn.diamond - int.Parse(vm.BoxNewBagValue.text) >= 0)
        {
            /// 商城
            isShopType = true;
            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack))
                .BuyVipBag(StaticInfo.Setting.Uid, VipManage.currentIndex);
        }
    }

    /// <summary>
    /// 暂时不购买按钮
    /// </summary>
    public void mianBackBtn()
    {

    }

    /// <summary>
    ///  提示界面购买按钮
    /// </summary>
    public void tipBuyBtn()
    {
        // Same balance check as mainBuyBtn, but clears isShopType so the result shows the item tip
        // directly.
        if (StaticInfo.Setting.pn.diamond - int.Parse(vm.BoxNewBagValue.text) >= 0)
        {
            isShopType = false;
            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack))
                .BuyVipBag(StaticInfo.Setting.Uid, VipManage.currentIndex);
        }
    }

    /// <summary>
    /// 提示界面暂时不购买按钮
    /// </summary>
    public void tipBack()
    {
        // Closes the "vip" window and keeps VIPPanel until its TweenScale finishes, then destroys
        // it.
        GameObject.Find ("TopMessage/Script/WindowndelegaControl").GetComponent<WindownControl>().closeWindown("vip", TopMessageControl.camera);
        EventDelegate.Add(vm.VIPPanel.GetComponent<TweenScale>().onFinished,delegate()
        {
            Destroy(vm.VIPPanel);
        });
      
    }


    /// <summary>
    /// Result handler for both welfare claims and bag purchases. A welfare success disables the
    /// daily button and shows the items of CurrentEveryBagId. A purchase success refreshes the base
    /// info, then follows the shop or tip path.
    /// </summary>
    void CallBack(short cmd, NetState net, object data)
    {
        
            if (net == NetState.ConnectionSuccess)
            {
                //隐藏网络摇杆
                NetworkMono.CloseWait();
                switch (cmd)
                {
                    case CMD.CMD_CLIAMWELFWARREQUEST:
                       NET_CLIAMWELFWARREQUEST response
                           = (NET_CLIAMWELFWARREQUEST)data;
                        if (response.result == 0)
                        {
                            vm.SetVipEveryBtnEnabled(false);
                            BuySucceedShowTips(vm.CurrentEveryBagId);
                        }
                        break;
                    case CMD.CMD_BUYVIPBAGREQUEST:
                        NET_BUYVIPBAGREQUEST BuyVipBagResponse = (NET_BUYVIPBAGREQUEST)data;
                        if (BuyVipBagResponse.result == 0)
                        {
                            vm.getVipBaseInfo();
                            if (isShopType)
                            {
                                vm.SetShopWinPanel();
                                vm.SetVIPGiftBtnEnabled(null);
                                vm.shopWinPanel.SetActive(true);
                                vm.SearchVIPGiftBag(vm.shopWinPoint);
                            }
                            else
                            {
                                vm.SetVIPGiftBtnEnabled(null);
                                 //提示购买VIP礼包成功
                                BuySucceedShowTips(vm.CurrentVipBagId);
                            }
                            // Starts the top-bar diamond change for the purchase cost, with
                            // diamond_change 0 here versus 1 when BuySucceedShowTips adds gained
                            // diamonds.
                            if (vm.CurrentCostDiamond > 0)
                            {
                                TopMessageControl.ischangeData_diamond = true;
                                TopMessageControl.diamond_num = vm.CurrentCostDiamond;
                                TopMessageControl.diamond_change = 0;
                                TopMessageControl.diamond_variable = vm.CurrentCostDiamond;
                            }
                        }
                        break;
                }
            }
            else
            {
                // Any state other than ConnectionSuccess shows a frame whose button reruns
                // welfareBtn, whichever request failed.
                NetworkMonoTip.ShowFrame(net, new NetTip.DelegateButtonClick(welfareBtn));
            }
       
    }

    /// <summary>
    /// 创建提示框
    /// </summary>
    public void CreateTip()
    {
        // Builds the tip once under MianBg at depth 10 and records MianBg as GiftBagScript's
        // parent.
        if (GiftBagTip == null)
        {
            GameObject MianBg = GameObject.Find("MianBg");
            GiftBagTip = UITool.createPanel(MianBg, "UI/GiftBag/GiftBagTip", "GiftBagTip", Vector3.zero, MianBg.transform.localScale);
            GiftBagTip.GetComponent<UIPanel>().depth = 10;
            GiftBagScript.parent = GameObject.Find("MianBg");
        }
    }

    /// <summary>
    /// 购买成功与领取每日福利成功后,显示获取到的物品信息
    /// </summary>
    /// <param name="bagID"></param>
    public void BuySucceedShowTips(string bagID)
    {
        // Fills the static GiftBagScript.vcontent with one line per bag item, returning early if
        // the bag isn't found. GainType 0 looks up the name by BagType 0 to 5 and appends " x "
        // and the value, e.g. "Sword x 3"; a BagType outside 0 to 5 leaves its entry null. Any
        // other GainType gives a random-reward line.
        CreateTip();

        GiftBagScript mScr = GiftBagTip.GetComponent<GiftBagScript>();
        Bag[] bd = StaticInfo.BagData;
        Bag.BagItem[] items = vm.GetGiftBag(bd, bagID);
        if (items == null)
        {
                return;
        }
        GiftBagScript.vcontent = new string[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].GainType == 0)
            {
                object gameItem = mScr.GetGiftBagItems(items[i].BagType, items[i].BagTypeUUID);
                switch (items[i].BagType)
                {
                    case 0:
                        Item item = (Item)gameItem;
                        GiftBagScript.vcontent[i] = item.ItemName + " x " + items[i].BagTypeValue;
                        // An ItemType 0 or 1 item also starts the top bar's gold or diamond change
                        // animation for its value.
                        if (item.ItemType == 0)
                        {
                            TopMessageControl.ischangeData_gold = true;
                            TopMessageControl.gold_num = items[i].BagTypeValue;
                            TopMessageControl.gold_change = 1;
                            TopMessageControl.gold_variable = items[i].BagTypeValue;
                        }
                        else if (item.ItemType == 1)
                        {
                            TopMessageControl.ischangeData_diamond = true;
                            TopMessageControl.diamond_num = items[i].BagTypeValue;
                            TopMessageControl.diamond_change = 1;
                            TopMessageControl.diamond_variable = items[i].BagTypeValue;
                        }
                        break;
                    case 1:
                        GiftBagScript.vcontent[i] = ((Card)gameItem).FileName + " x " + items[i].BagTypeValue;
                        break;
                    case 2:
                        GiftBagScript.vcontent[i] = ((Weapon)gameItem).WeaponName + " x " + items[i].BagTypeValue;
                        break;
                    case 3:
                        GiftBagScript.vcontent[i] = ((ChengHao)gameItem).FileName + " x " + items[i].BagTypeValue;
                        break;
                    case 4:
                        GiftBagScript.vcontent[i] = ((Car)gameItem).VehicleName + " x " + items[i].BagTypeValue;
                        break;
                    case 5:
                        GiftBagScript.vcontent[i] = ((Girl)gameItem).GirlName + " x " + items[i].BagTypeValue;
                        break;
                }
            }
            else
            {
                GiftBagScript.vcontent[i] = "随机奖励 x " + items[i].BagTypeValue;
            }
        }
        if (isShopType)
        {
            mScr.giftBagDelegate += () =>
                {
                    vm.shopWinPanel.SetActive(false);
                };
        }
        // The tip is shown by GiftBagScript's CreateTips coroutine, which runs on this component.
        StartCoroutine(mScr.CreateTips());
    }
    
    /// <summary>
    /// 购买成功后，获得的物品提示框给与确认按钮
    /// </summary>
    public void GetShopBtn()
    {
        // Shows the item tip for the current VIP bag.
        BuySucceedShowTips(vm.CurrentVipBagId);
    }
}
