/*
 * Requests the player's VIP data over the network, then fills the VIP panel: recharge progress,
 * level sprites, the privilege list and the item icons of the gift bag for the current or a
 * selected level. CallBack handles a reply fully only while IsFristBegin is set, which Start and
 * OpenGiftBagTip do before each request. It stores the bags and level in static fields that
 * SelectVIPLevelInfo, SetShopWinPanel and tempMethod read later. Item icons are built by finding a
 * bag ID in StaticInfo.BagData, clearing the target UIGrid and adding one GiftBag prefab per item.
 * Each buy button is switched by setting its collider, sprite name and label together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// VIP管理器.
/// </summary>
public class VipManage : MonoBehaviour
{
    public const string GRAYBUTTON = "grayBtn";  //灰色按钮
    public const string YELLOBUTTON = "ok";      //黄色按钮
    public GameObject VIPPanel;
    public GameObject tipPanel;
    public GameObject shopWinPanel;
    public int MAXVIPNUM = 10;  //VIP(豪华型)的最大值
    /// <summary>
    /// Static, so it is shared by every instance; tempMethod reads it to decide whether the box
    /// shows a tens digit.
    /// </summary>
    public static int currentIndex = 1;   //用来记录当前界面上显示的是第几VIP级的礼包信息

    public int index;

    public static int currentVIPLevel;

    /// <summary>
    /// Bag for the player's own level, with level 0 mapped to the level 1 bag by GetVIPGiftItem; it
    /// stays null if no bag has that level.
    /// </summary>
    public static GiftBag   gbItem;            //vip等级为0 初次登陆时显示的  vip礼包
    public static GiftBag[] giftBags;          //vip礼包

    /// <summary>
    /// Bag ID that tempMethod rebuilds into a point; set from the player's bag on the first reply
    /// and from the chosen bag in SelectVIPLevelInfo.
    /// </summary>
    public static string currentBagID;      // 购买的VIP礼包ID

    public bool      isExistGiftBag;      //是否拥有这个礼包
    public GameObject infoLeftPoint;

    /// <summary>
    /// While true, the next CMD_VIPINFO reply fills the whole panel; replies after the first one
    /// only refresh giftBags.
    /// </summary>
    private bool IsFristBegin;              //是否是第一次进入, 返回的 网络消息会有一些问题、

    public string CurrentEveryBagId;        // 当前的每日礼包ID
    public string CurrentVipBagId;          // 当前 VIPid
    public int CurrentCostDiamond;          // 当前为购买的VIP礼包需要的钻石
    /// <summary>
    /// Original local position of GiftPoint, the base from which GetGiftBagMethod centres short bag
    /// lists.
    /// </summary>
    public Vector3  giftPointPosition;      //为显示的礼包 放置在一个点上、

    /// <summary>
    /// Diamonds per recharge unit from the server; every amount shown on the panel is multiplied by
    /// it.
    /// </summary>
    private double VIPParities;

    private bool isGiftPointSaved;          // giftPointPosition 是否已记录

    /// <summary>
    /// Recharge already paid in diamonds, capped at the next-level threshold; SelectVIPLevelInfo
    /// subtracts it to show what is still needed.
    /// </summary>
    private double PayRMB;
    public UISprite vipLevel;                     // vip 等级
    public UISprite vipLevel2;                    // vip 等级 十位
    public UILabel vipPrivilege;                  // vip 特权
    public UILabel NextVipRMB;                    // 需要充值多少钱 升级 
    public UISprite NextVipLevel;                 //升级后的vip等级
    public UISprite NextVipLevel2;                //升级后的vip等级 十位
    public UISlider SliderValue;                  // 升级的乐进度条
    public UILabel SliderText;                    // 样式  10/100

    public GameObject EveryBtn;                      // 每日免费领取的button  GameObject
    public GameObject VIPGiftBtn1;                   // VIP 领取的按钮button

    public GameObject VIPGiftBtn2;                   // shopwin  上的   VIP 领取的按钮button

    public GameObject EveryDayGiftPoint;             // 显示每日免费领取的 一个放置点
    public GameObject shopWinPoint;             // 显示每日免费领取的 一个放置点
    public GameObject GiftPoint;                     // 显示每个vip所包含的礼包道具放置的点

    public UILabel NeedDiamond;                      // 需要消耗多少钻石
    public UILabel NextNeedDiamond;                  // 新增VipLevel需要多少钻石

    public GameObject VIPNormal;
    public GameObject VIPMax;

    public UILabel lblShopWin;
    public UISprite sprShopWin1;
    public UISprite sprShopWin2;

    public UISprite BoxVipLevel;                  // vip box 等级
    public UISprite BoxVipLevel2;                 // vip box 等级
    public UILabel BoxOldBagValue;                // vip 礼包原价
    public UILabel BoxNewBagValue;                // vip 礼包现价


    // 左右两侧的等级
    public UILabel OldBagValue;                   //老礼包的价值
    public UILabel NewBagValue;                   //新礼包的价值

    public GameObject LeftBtn;
    public GameObject RightBtn;

    // 列表当前的等级
    public UISprite ListVIPLevel;                 //当前list的等级
    public UISprite ListVIPLevel2;
    public UISprite ListVIPGiftLevel;             // Gift List  级别
    public UISprite ListVIPGiftLevel2;            // Gift List  级别 个位数

    private void Start()
    {
        IsFristBegin = true;
        InitialVIPInfo();
    }

    /// <summary>
    /// 初始化 VIP 信息数据 并请求所有的数据、
    /// </summary>
    public void InitialVIPInfo()
    {
        getVipBaseInfo();
        if (!isGiftPointSaved)
        {
            // Taken only once, because GetGiftBagMethod overwrites GiftPoint's localPosition;
            // reading it again later would stack the centring offsets.
            giftPointPosition = new Vector3(GiftPoint.transform.localPosition.x, GiftPoint.transform.localPosition.y, 0);
            isGiftPointSaved = true;
        }
    }

    /// <summary>
    /// 获取vip 信息
    /// </summary>
    public void getVipBaseInfo()
    {
        // 显示 等待菊花 
        NetworkMono.StartWait();
        // The reply arrives through CallBack, which closes the wait indicator on success.
        TheNet.CreateTheNet(CallBack).VipInfo(StaticInfo.Setting.pn.uid);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 获取VIP 信息返回的 信息
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="net"></param>
    /// <param name="data"></param>
    void CallBack(short cmd, NetState net, object data)
    {
        // On any state other than success the wait indicator stays up and a retry frame is shown
        // instead.
        if (net == NetState.ConnectionSuccess)
        {
            //隐藏等待菊花
            NetworkMono.CloseWait();

            switch (cmd)
            {
                case CMD.CMD_VIPINFO:
                    {
                        NET_VIPINFO vip = (NET_VIPINFO)data;
                        if (vip.hResult.result == 0)
                        {
                            giftBags = vip.bags;
                            // Level, sprites and bag display are set only on the first reply after
                            // IsFristBegin is set.
                            if (IsFristBegin)
                            {
                                IsFristBegin = false;
                                VIPParities = vip.parities;
                                VIPMessageInfo(vip);
                                // The displayed level starts at the player's own level.
                                currentIndex = currentVIPLevel;           //得到vip等级
                                GetVIPGiftItem();
                                // Level 0 players get the daily gift button greyed, as do players
                                // whose bag has isWelfware set.
                                if (gbItem.isWelfware || (currentVIPLevel == 0))
                                {
                                    SetVipEveryBtnEnabled(false);   //设置vip 每日礼包为不可操作
                                }
                                if (currentVIPLevel > 0)
                                {
                                    StaticInfo.currentVIPInfo = gbItem;
                                }
                                OldBagValue.text = gbItem.oldBagValue.ToString();
                                NewBagValue.text = gbItem.bagValue.ToString();
                                // Example: vipRmb 100 and parities 10 give "需累计充值1000钻石".
                                NeedDiamond.text = "需累计充值" + gbItem.vipRmb * VIPParities + "钻石";

                                NextNeedDiamond.enabled = false;

                                //显示 创建左侧 每个VIP等级的 特权信息、
                                StartCoroutine(CreatePrivilegeString(gbItem.content, currentVIPLevel, currentVIPLevel));
                                if (gbItem != null)
                                {
                                    // Daily items are built only into an empty point, because
                                    // building with isSetPosition shifts the point left each time
                                    // and a rebuild would shift it again.
                                    if (EveryDayGiftPoint.transform.childCount <= 0)
                                    {
                                        CurrentEveryBagId = gbItem.everyBagId;
                                        GetGiftBagMethod(EveryDayGiftPoint, StaticInfo.BagData, gbItem.everyBagId, true, false);
                                    }
                                    CurrentVipBagId = gbItem.vipBagId;
                                    CurrentCostDiamond = gbItem.bagValue;
                                    currentBagID = gbItem.vipBagId;

                                    // Old items are cleared first so the grid holds only this
                                    // bag's items.
                                    DestroyRootAllChild(GiftPoint);
                                    GetGiftBagMethod(GiftPoint, StaticInfo.BagData, gbItem.vipBagId, false, true);
                                }
                                //显示当前等级的按钮是否可操作
                                SetVIPGiftBtnEnabled(gbItem);

                                //验证是否为 最大的vip 级别、 隐藏左右箭头
                                if (vip.vipLevelCur >= MAXVIPNUM)
                                {
                                    RightBtn.SetActive(false);
                                }
                                else
                                {
                                    if (vip.vipLevelCur <= 1)
                                    {
                                        LeftBtn.SetActive(false);
                                    }
                                }
                            }


                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        else
        {
            // getVipBaseInfo is passed in so the frame can resend the request.
            NetworkMonoTip.ShowFrame(net, getVipBaseInfo);
        }
    }

    /// <summary>
    /// 处理data
    /// </summary>
    /// <param name="vip"></param>
    public void VIPMessageInfo(NET_VIPINFO vip)
    {
        // The paid amount is capped at the next-level threshold for the text. Example: paid 150,
        // next 100, parities 10 give PayRMB 1000 and the text "1000/1000".
        PayRMB = vip.alreadyPayRmb > vip.nextVipRmb ? vip.nextVipRmb * VIPParities : vip.alreadyPayRmb * VIPParities;        
        SliderText.text = PayRMB + "/" + vip.nextVipRmb * VIPParities;
        // The slider uses the uncapped ratio, so in the example above its value is 1.5.
        SliderValue.value = (float)(vip.alreadyPayRmb * VIPParities) / (float)(vip.nextVipRmb * VIPParities);
        NextVipRMB.text = ((vip.nextVipRmb - vip.alreadyPayRmb) * VIPParities).ToString();
        vipPrivilege.text = vip.privilege.ToString();
        currentVIPLevel = vip.vipLevelCur;
        if (currentVIPLevel >= 10)
        {
            // Two-digit levels are split into one sprite per digit. Example: level 10 gives "Vip1"
            // and "Vip0", with the tens sprites enabled.
            string firstStr = currentVIPLevel.ToString().Substring(0, 1);
            string secondStr = currentVIPLevel.ToString().Substring(1, 1);
            
            vipLevel.spriteName = "Vip" + firstStr;
            vipLevel2.spriteName = "Vip" + secondStr;
            
            ListVIPLevel.spriteName = "Vip"+firstStr;
            ListVIPLevel2.spriteName = "Vip" + secondStr;

            ListVIPGiftLevel.spriteName = "Vip" + firstStr;
            ListVIPGiftLevel2.spriteName = "Vip" + secondStr;

            vipLevel2.enabled = true;
            ListVIPLevel2.enabled = true;
            ListVIPGiftLevel2.enabled = true;

            VIPMax.SetActive(true);
            VIPNormal.SetActive(false);
            
        }
        else
        {
            vipLevel2.enabled = false;
            ListVIPLevel2.enabled = false;
            ListVIPGiftLevel2.enabled = false;
            NextVipLevel2.enabled = false;

            vipLevel.spriteName = "Vip" + currentVIPLevel;
            // Level 0 shows "Vip1" in the lists because level 0 players are shown the level 1 bag.
            ListVIPLevel.spriteName = (currentVIPLevel==0)?"Vip1":("Vip" + currentVIPLevel);
            ListVIPGiftLevel.spriteName = (currentVIPLevel==0)?"Vip1":("Vip" + currentVIPLevel);
            // Example: with MAXVIPNUM 10, level 9 gives "Vip10" as a single sprite name, because
            // NextVipLevel2 is turned off above.
            NextVipLevel.spriteName = ((currentVIPLevel + 1) > MAXVIPNUM)?("Vip" + currentVIPLevel):("Vip" + (currentVIPLevel + 1));
        }
    }

    /// <summary>
    /// 创建左侧的 特权显示
    /// </summary>
    /// <param name="content"></param>
    public IEnumerator CreatePrivilegeString(string content, int currentVIP, int selectVIP)
    {
        // Privilege rows from an earlier selection are removed first.
        DestroyRootAllChild(infoLeftPoint);
        // Waits one frame because Unity's Destroy takes effect at the end of the frame; without
        // the wait the grid would still lay out the old rows.
        yield return 0;

        // Each comma-separated entry becomes one row.
        string[] temp = content.Split(',');
        for (int i = 0; i < temp.Length; i++)
        {
            GameObject obj = UITool.createPanel(infoLeftPoint, "UI/Vip/privateItem", "privateItem", Vector3.one);
            VIPPrivateItem item = obj.GetComponent<VIPPrivateItem>();
            item.Content.text = temp[i];
            // The gold icon marks privileges the player already has: the selected level is at or
            // below the player's level, and the player is above level 0.
            if ((currentVIP >= selectVIP) && (currentVIP != 0))
            {
                item.Icon.spriteName = "jin";
            }
        }
        infoLeftPoint.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 设置 VIP 礼包购买按钮 为不可操作
    /// </summary>
    /// <param name="gb"></param>
    public void SetVIPGiftBtnEnabled(GiftBag gb)
    {
        bool enabledBtn = false;
        string btnSpriteName = GRAYBUTTON;

        if (gb != null)
        {
            // The button turns active only when the bag is not yet bought and the player's level
            // has reached the bag's level.
            if (gb.isBuy || (currentVIPLevel < gb.vipLevel))
            {
                enabledBtn = false;
                btnSpriteName = GRAYBUTTON;
            }
            else
            {
                CurrentVipBagId = gb.vipBagId;
                CurrentCostDiamond = gbItem.bagValue;
                enabledBtn = true;
                btnSpriteName = YELLOBUTTON;
            }
        }

        // A null or bought bag shows "已购买"; a bag the player cannot afford yet still shows "购 买",
        // but greyed and without a collider.
        if ((gb == null) || (gb.isBuy))
        {
            VIPGiftBtn1.GetComponentInChildren<UILabel>().text = "已购买";
        }
        else
        {
            VIPGiftBtn1.GetComponentInChildren<UILabel>().text = "购 买";
        }

        VIPGiftBtn1.GetComponent<BoxCollider>().enabled = enabledBtn;
        VIPGiftBtn1.GetComponentInChildren<UISprite>().spriteName = btnSpriteName;

        // The shop button is updated only while it is visible; tempMethod copies the state of the
        // first button into it when it opens.
        if (VIPGiftBtn2.activeInHierarchy)
        {
            if ((gb == null) || (gb.isBuy))
            {
                VIPGiftBtn2.GetComponentInChildren<UILabel>().text = "已购买";
            }
            else
            {
                VIPGiftBtn2.GetComponentInChildren<UILabel>().text = "购 买";
            }
            VIPGiftBtn2.GetComponentInChildren<UISprite>().spriteName = btnSpriteName;
            VIPGiftBtn2.GetComponent<BoxCollider>().enabled = enabledBtn;
        }

    }

    public void SetVipEveryBtnEnabled(bool state)
    {
        bool enabledBtn = false;
        string btnSpriteName = GRAYBUTTON;

        // Collider and sprite change together, so a grey button also ignores clicks.
        if (state)
        {
            enabledBtn = true;
            btnSpriteName = YELLOBUTTON;
        }
        EveryBtn.GetComponent<BoxCollider>().enabled = enabledBtn;
        EveryBtn.GetComponentInChildren<UISprite>().spriteName = btnSpriteName;
    }

    /// <summary>
    /// 获取 VIP礼包
    /// </summary>
    public void GetVIPGiftItem()
    {
        // Level 0 players are shown the level 1 bag.
        if (currentVIPLevel == 0)
        {
            gbItem = GetVIPLevelGiftBag(giftBags, 1);
        }
        else
        {
            gbItem = GetVIPLevelGiftBag(giftBags, currentVIPLevel);
        }
        
    }

    /// <summary>
    /// 显示VIP towger 礼包所包含的道具
    /// </summary>
    /// <param name="getPoint"></param>
    public void GetGiftBagMethod(GameObject getPoint, Bag[] BagData, string giftbagID, bool isSetPosition, bool isGiftBag)
    {
        // Only the first bag with a matching ID is used; if none matches, the point is left
        // unchanged.
        for (int i = 0; i < BagData.Length; i++)
        {
            if (BagData[i].ID == giftbagID)
            {
                Bag tempBag = BagData[i];
                // isExistGiftBag becomes false for an empty bag and true once any item is created.
                if (tempBag.BagItems.Length < 1)
                {
                    isExistGiftBag = false;
                }
                // At most the first 10 items are created.
                for (int j = 0; j < 10; j++)
                {
                    if (tempBag.BagItems.Length > j)
                    {
                        isExistGiftBag = true;
                        CreateGiftItems(getPoint, tempBag.BagItems[j]);
                    }
                }


                if (isSetPosition)
                {
                    //每日礼包的位置
                    getPoint.transform.localPosition = new Vector3(getPoint.transform.localPosition.x - (tempBag.BagItems.Length - 1) * 90, getPoint.transform.localPosition.y, 0);
                }
                else
                {
                    //VIP 礼包的位置
                    if ((tempBag.BagItems.Length) <= 4)
                    {
                        // Bags of up to 4 items are centred with integer arithmetic from the saved
                        // position. Example: 3 items give (5-3)*110/2 = 110, 1 item gives 220, 4
                        // items give 55.
                        getPoint.transform.localPosition = new Vector3(giftPointPosition.x + (5 - tempBag.BagItems.Length) * 110 / 2, giftPointPosition.y, 0);
                    }
                    else
                    {
                        // Five or more items start from the saved position itself.
                        getPoint.transform.localPosition = new Vector3(giftPointPosition.x, giftPointPosition.y, 0);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// 生成一个礼包道具
    /// </summary>
    /// <param name="point">礼包道具放置的父节点</param>
    /// <param name="spriteName">礼包道具的 图片精灵</param>
    public void CreateGiftItems(GameObject point, string spriteName, string content)
    {
        GameObject giftbag = UITool.createPanel(point, "UI/GiftBag/GiftBag", "GiftBag", Vector3.one);
        GiftBagItem item = giftbag.GetComponent<GiftBagItem>();
        item.SetSpriteName(spriteName, content);
        // The grid is laid out again after each item, so it stays arranged while items are added
        // one by one.
        point.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 生成一个礼包道具
    /// </summary>
    /// <param name="point">礼包道具放置的父节点</param>
    /// <param name="bagItem">礼包道具</param>
    public void CreateGiftItems(GameObject point, Bag.BagItem bagItem)
    {
        GameObject giftbag = UITool.createPanel(point, "UI/GiftBag/GiftBag", "GiftBag", Vector3.one);
        GiftBagItem item = giftbag.GetComponent<GiftBagItem>();
        point.GetComponent<UIGrid>().Reposition();
        // The item's value is shown as text beside its prefab sprite.
        item.SetSpriteName(bagItem.GiftPrefabName, bagItem.BagTypeValue.ToString());
        point.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 查找 与id相同的父标签
    /// </summary>
    /// <returns></returns>
    public Bag.BagItem[] GetGiftBag(Bag[] bagData, string giftBagId)
    {
        // Stays null when no bag has the ID; otherwise it holds the items of the first match.
        Bag.BagItem[] retGiftBag = null;
        for (int i = 0; i < bagData.Length; i++)
        {
            if (bagData[i].ID == giftBagId)
            {
                Bag tempBag = bagData[i];
                retGiftBag = tempBag.BagItems;
                break;
            }
        }
        return retGiftBag;
    }

    /// <summary>
    /// 通过 VIP等级 获取 对应的礼包
    /// </summary>
    /// <returns></returns>
    public GiftBag GetVIPLevelGiftBag(GiftBag[] vipGift, int vipLevel)
    {
        GiftBag _gbItem = null;
        for (int i = 0; i < vipGift.Length; i++)
        {
            // There is no break, so when several bags share a level the last one is returned; null
            // is returned when none matches.
            if (vipGift[i].vipLevel == vipLevel)
            {
                _gbItem = vipGift[i];
            }
        }
        return _gbItem;
    }

    /// <summary>
    /// 选择VIP等级 时 需要更新的信息
    /// </summary>
    /// <param name="index"></param>
    public void SelectVIPLevelInfo(int index)
    {
        // Does nothing until a CallBack reply has filled giftBags.
        if ((giftBags == null) || (giftBags.Length < 1))
        {
            return;
        }
        GiftBag selectBag = null;
        // Index 0 selects the level 1 bag, matching the level 0 display.
        selectBag = GetVIPLevelGiftBag(giftBags, index == 0 ? 1 : index);

        StartCoroutine(CreatePrivilegeString(selectBag.content, currentVIPLevel, selectBag.vipLevel));
        OldBagValue.text = selectBag.oldBagValue.ToString();
        NewBagValue.text = selectBag.bagValue.ToString();
        NeedDiamond.text = "需累计充值" + selectBag.vipRmb * VIPParities + "钻石";
        
        // Example: vipRmb 500, parities 10 and PayRMB 1000 give "继续充值4000钻石就能升级为VIP" plus the
        // index.
        if (currentVIPLevel < index)
        {
            NextNeedDiamond.enabled = true;
            NextNeedDiamond.text = "继续充值" + (selectBag.vipRmb * VIPParities - PayRMB) + "钻石就能升级为VIP" + index + "！";
        }
        else
        {
            NextNeedDiamond.enabled = false;
        }


        //List左侧 图标
        if (index >= 10)
        {
            string firstStr = index.ToString().Substring(0, 1);
            string secondStr = index.ToString().Substring(1, 1);

            ListVIPLevel.spriteName = "Vip" + firstStr;
            ListVIPLevel2.spriteName = "Vip" + secondStr;
            ListVIPLevel2.enabled = true;

            ListVIPGiftLevel.spriteName = "Vip" + firstStr;
            ListVIPGiftLevel2.spriteName = "Vip" + secondStr;
            ListVIPGiftLevel2.enabled = true;
        }
        else
        {
            ListVIPLevel2.enabled = false;
            ListVIPGiftLevel2.enabled = false;

            ListVIPLevel.spriteName = (index == 0) ? "Vip1" : ("Vip" + index);
            ListVIPGiftLevel.spriteName = (index == 0) ? "Vip1" : ("Vip" + index);
        }
        SetVIPGiftBtnEnabled(selectBag);
        // Remembered so that tempMethod rebuilds this bag in the popup.
        currentBagID = selectBag.vipBagId;
    }

    /// <summary>
    /// 摧毁节点下的所有子节点
    /// </summary>
    /// <param name="root"></param>
    public void DestroyRootAllChild(GameObject root)
    {
        // The result includes the root's own Transform first, so the loop starts at 1 to keep the
        // root; all deeper descendants are destroyed too.
        Transform[] children = root.GetComponentsInChildren<Transform>();
        if (children.Length > 1)
        {
            for (int i = 1; i < children.Length; i++)
            {
                Object.Destroy(children[i].gameObject);
            }
        }
        // The root must carry a UIGrid; the flag makes the grid lay itself out again.
        root.GetComponent<UIGrid>().repositionNow = true;
    }


    public void SearchVIPGiftBag(GameObject tempPoint)
    {
        StartCoroutine(tempMethod(tempPoint));
    }

    /// <summary>
    /// 购买 VIP 成功 更新礼包面板、
    /// </summary>
    public void SetShopWinPanel()
    {
        // The value reported is the original price already shown in OldBagValue.
        lblShopWin.text = "已获得价值 [f9e346]" + OldBagValue.text + "钻石的[ffffff]";
        sprShopWin1.spriteName = ListVIPLevel.spriteName;
        // The tens digit is shown only when the list shows one.
        sprShopWin2.spriteName = ListVIPLevel2.spriteName;
        sprShopWin2.gameObject.SetActive(ListVIPLevel2.enabled);
    }

    public IEnumerator tempMethod(GameObject tempPoint)
    {
        // With no bag chosen yet, only the level and price fields are copied.
        if (!string.IsNullOrEmpty(currentBagID))
        {
            DestroyRootAllChild(tempPoint);
            // One frame lets the destroyed children go before the new items are laid out.
            yield return 0;

            GetGiftBagMethod(tempPoint, StaticInfo.BagData, currentBagID, false, true);
        }
        if (currentIndex >= 10)
        {
            BoxVipLevel2.enabled = true;
        }
        else
        {
            BoxVipLevel2.enabled = false;
        }
        // The box copies the level sprites and prices that the list currently shows.
        BoxVipLevel.spriteName = ListVIPGiftLevel.spriteName ;
        BoxVipLevel2.spriteName = ListVIPGiftLevel2.spriteName;
        BoxOldBagValue.text = OldBagValue.text;
        BoxNewBagValue.text = NewBagValue.text;

        // Outside shop mode the popup button mirrors the panel button's sprite, collider and
        // label.
        if (!VipBtn.isShopType)
        {

            VIPGiftBtn2.GetComponentInChildren<UISprite>().spriteName = VIPGiftBtn1.GetComponentInChildren<UISprite>().spriteName;
            VIPGiftBtn2.GetComponent<BoxCollider>().enabled = VIPGiftBtn1.GetComponent<BoxCollider>().enabled;
            VIPGiftBtn2.GetComponentInChildren<UILabel>().text = VIPGiftBtn1.GetComponentInChildren<UILabel>().text;
        }

    }

    public IEnumerator OpenGiftBagTip()
    {
        // Set again so that the reply to the new request fills the panel.
        IsFristBegin = true;
        InitialVIPInfo();
        // The tip opens one frame after the request is sent.
        yield return 0;
        tipPanel.SetActive(true);

        SearchVIPGiftBag(GiftPoint);
    }

}
