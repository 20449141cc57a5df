using UnityEngine;
using BrivoRix.Unity3d;

public class GoldItemScript : MonoBehaviour, INetworkProcessor
{
    public UILabel Diamonds;
    public UILabel ReceiveGold;
    public UILabel Discount;

    //append parameters
    //角标id  针对充值时的校验
    public int CurrentIndex;
    public StoreScript store;
    public GameObject ButtomPoint;
    [HideInInspector]
    private bool isEnabled = true;
    public UIWidget iconWidget;

    public static EventDelegate.Callback vipUpgradeCallback;
    public static void VipUpgradeCallback() { if (vipUpgradeCallback != null) vipUpgradeCallback(); }
    public static EventDelegate.Callback shopDiamondCallback;
    public static void GetDiamondCallback() { if (shopDiamondCallback != null) shopDiamondCallback(); }

    public bool Enabled
    {
        get
        { return isEnabled; }
        set
        { isEnabled = value; }
    }

    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_BUYDIAMOND:
                {
                    NET_BUYRESPONSE s = msg.ToObject<NET_BUYRESPONSE>();
                    BuyDiamondCallback(s);
                    break;
                }
            case CMD.CMD_BUYGOLD:
                {
                    NET_BUYRESPONSE s = msg.ToObject<NET_BUYRESPONSE>();
                    BuyGoldCallBack(s);
                    break;
                }
            case CMD.CMD_VIPINFO:
                NET_VIPINFO s1 = msg.ToObject<NET_VIPINFO>();
                VipInfoCallback(s1);
                break;

            default:
                return false;
        }
        return true;
    }

    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        store = FindObjectOfType(typeof(StoreScript)) as StoreScript;
    }

    public void setGoldItemValue(string discount, string receiveGold, string diamond, int index, string icon)
    {
        //append setting
        this.name = index.ToString();
        CurrentIndex = index;
        
        ReceiveGold.text = receiveGold;
        Diamonds.text = diamond;
        transform.Find("Button_Reward/icon").GetComponent<UISprite>().spriteName = icon;
    }

    public void setDiamondItemValue(string discount, string receiveGold, string diamond, int index, bool limit, string icon)
    {
        //append setting
        this.name = index.ToString();
        CurrentIndex = index;

        ReceiveGold.text = receiveGold;
        Diamonds.text = diamond;

        Debug.LogError(discount + "   " + limit + "    " + StaticInfo.Setting.pn.arrayBuyInfo[index-1].Count);
        
        if (limit && int.Parse(StaticInfo.Setting.pn.arrayBuyInfo[index-1].Count) == 0)
        {
            SetAward = true;
            Discount.text = "[29fffc]" + receiveGold.Substring(1, receiveGold.Length - 1);
        }
        else
        {
            SetAward = false;
        }

        transform.Find("Button_Reward/icon").GetComponent<UISprite>().spriteName = icon;
    }

    //append variant control
    public bool SetAward
    {
        get
        {
            return Discount.transform.parent.gameObject.activeSelf;
        }
        set
        {
            if (!value)
            {
                StaticInfo.Setting.pn.arrayBuyInfo[CurrentIndex - 1].Count = "1";
            }

            Discount.transform.parent.gameObject.SetActive(value);
        }
    }

    public void SetBottomPosition()
    {
    }

    //UI中未更改过的gm钻石点击事件
    public void DiamondClick()
    {
        StaticInfo.UIMusicSource.PlayEffect(57);
        NetWorkTool.AddCommonTip(store.CommonTip.gameObject, "功能暂未开放", store.CommonTip.gameObject.layer);
    }

    public void BuyDiamondCallback_WindowEditor(object data)
    {
#if !UNITY_EDITOR
        NetWorkTool.OpenEventLayer("store");
#endif
        NET_BUYRESPONSE s = (NET_BUYRESPONSE)data;
        if (s.result.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            StaticInfo.UIMusicSource.PlayEffect(49);
            StaticInfo.Setting.pn.recharge += s.value;
            
            if (s.vipUpgrade)
            {
                NetWorkTool.CloseEventLayer("store");
                VipInfo();
            }
            else
            {
                
                store.BuySucceed("获得 X " + ((SetAward ? 2 : 1) * s.value) + " 钻石！");
                GameObject.Find("Shop_VIp").GetComponent<Shop_VIPManager>().Init();
            }
            SetAward = false;
            StaticInfo.Setting.pn.arrayBuyInfo[CurrentIndex-1].Count = "1";
        }
        else
        {
            CommonConfirm.ShowWindow(s.result.result, store.CommonTip.gameObject);
        }
    }
    public void BuyDiamondCallback(object data)
    {
#if !UNITY_EDITOR
        NetWorkTool.OpenEventLayer("store");
#endif
        NET_BUYRESPONSE s = (NET_BUYRESPONSE)data;
        if (s.result.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            StaticInfo.UIMusicSource.PlayEffect(49);
            // the item whose order is checked is the one the server's diamond push (3300) completes
            StoreScript.currnetShopDiamond = this;
             
            string lingId = null;
            

            //判断支付点

            if (CurrentIndex == 1) { lingId = "cm.gz.wscs.Diamond60"; }
            if (CurrentIndex == 2) { lingId = "cm.gz.wscs.Diamond515"; }
            if (CurrentIndex == 3) { lingId = "cm.gz.wscs.Diamond1050"; }
            if (CurrentIndex == 4) { lingId = "cm.gz.wscs.Diamond5400"; }
            if (CurrentIndex == 5) { lingId = "cm.gz.wscs.Diamond11000"; }


            Debug.Log(lingId);

            //验证订单结果 
            BrivoRix.Unity3d.SdkU3d.ntCheckOrder(lingId, s.orderInfo.id, string.Empty, StaticInfo.Setting.pn.uid);

            Debug.Log("回调"); 
        }
        else
        {
            CommonConfirm.ShowWindow(s.result.result, store.CommonTip.gameObject);
        }
    }
    public void checkOrder(object data)
    {
        Debug.Log("回调checkOrder1");
        Debug.Log ("回调checkOrder2" + data);
        HResult s = (HResult)data;
        Debug.Log("回调checkOrder" + s.result);
        if (s.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            Debug.Log("check is ok");
            SetAward = false;
        }else
        {
            Debug.Log("check is fail");
        }
        Debug.Log("回调checkOrder3");
    }

    public void FnishOrder(NET_BUYRESPONSE data)
    {
        StaticInfo.Setting.pn.recharge += data.value;

        if (data.vipUpgrade)
        {
            NetWorkTool.CloseEventLayer("store");

            VipInfo();
        }
        else
        {
            store.BuySucceed("获得 X " + (data.value) + " 钻石！");
            GameObject.Find("Shop_VIp").GetComponent<Shop_VIPManager>().Init();
        }

        
        SetAward = false;
    }
    public bool VipInfo()
    {
        NET_VIPINFO s = new NET_VIPINFO();
        s.uid = StaticInfo.Setting.Uid;

        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETWEAPONINFO, s);
        return true;
    }
 
    public void VipInfoCallback(NET_VIPINFO info)
    {
        NetWorkTool.OpenEventLayer("store");
        if (info.hResult.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            StaticInfo.currentVIPInfo = info.bags[info.vipLevelCur - 1];
            store.VIPTips.SetActive(true);
            if (info.vipLevelCur <= 9)
            {
                store.VipNum1.spriteName = info.vipLevelCur.ToString();
                store.VIpNum2.gameObject.SetActive(false);
                store.VipNum1.gameObject.SetActive(true);
            }
            else
            {
                store.VipNum1.spriteName = info.vipLevelCur.ToString().Substring(0, 1);
                store.VipNum1.gameObject.SetActive(true);
                store.VIpNum2.gameObject.SetActive(true);
                store.VIpNum2.spriteName = info.vipLevelCur.ToString().Substring(1, 1);
            }
            TopMessageControl g = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
            g.vipLevelSetting(info.vipLevelCur.ToString());
            StaticInfo.Setting.pn.vipLevel = info.vipLevelCur;
            StaticInfo.Setting.pn.maxStrength = NewVipManage.GetCurrentVip.limtStength;
            GameObject.Find("PowerLabel").GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength + "/" + NewVipManage.GetCurrentVip.limtStength;

            if (GameObject.Find("ShopPowerWindow") != null)
                GameObject.Find("ShopPowerWindow").GetComponent<ShopPower>().Init();
            FileOperation.SaveProfile();
            GameObject.Find("Shop_VIp").GetComponent<Shop_VIPManager>().Init();
            VipUpgradeCallback();
        }
        else
        {
            CommonConfirm.ShowWindow(info.hResult.result, store.CommonTip.gameObject);
        }
    }


    #region 金币按钮点击相关

    public void GoldClick()
    {
        NetWorkTool.CloseEventLayer("store");
        BuyGold(StaticInfo.Setting.Uid, CurrentIndex);
    }

    public void BuyGoldCallBack(object data)
    {
#if !UNITY_EDITOR

        NetWorkTool.OpenEventLayer("store");
#endif

        NET_BUYRESPONSE s = (NET_BUYRESPONSE)data;
        if (s.result.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            StaticInfo.UIMusicSource.PlayEffect(51);
            store.BuySucceed("获得 X " + s.value + " 金币！");
        }
        else
        {
            CommonConfirm.ShowWindow(s.result.result, store.CommonTip.gameObject);
        }
    }

    //append netEvent callback method
    public bool BuyDiamond(string uid, int n,int aid,string devname,string Sdkusername, string device_id)
    {
        NET_BUYREQUEST s = new NET_BUYREQUEST();
        s.uid = uid;
        s.n = n;
        s.aid = aid;
        s.account = Sdkusername;
        s.devname = devname;
        s.deviceid = device_id;
        s.app_channel = SdkU3d.getAppChannel();

        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUYDIAMOND, s);
        return true;
    }

    public bool BuyGold(string uid, int n)
    {
        NET_BUYREQUEST s = new NET_BUYREQUEST();
        s.uid = uid;
        s.n = n;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUYGOLD, s);
        return true;
    }
    #endregion
}
