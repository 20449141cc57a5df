using UnityEngine;

public class LotteryItemScript : MonoBehaviour, INetworkProcessor
{
    public UILabel Diamonds;
    public UILabel ReceiveGold;
    public UILabel Discount;
    //append parameters
    //角标id  针对充值时的校验
    public int CurrentIndex;
    public StoreScript store;
    public GameObject ButtomPoint;
    public UIWidget iconWidget;

    public bool Enabled
    {
        get
        { return true; }
        set
        { }
    }

    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_LOTTERY:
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

    public void SetBottomPosition()
    {
        if (ButtomPoint != null)
        {
            ButtomPoint.transform.localPosition = new Vector3(-Diamonds.width / 2, 0, 0);
        }
    }

    public void DiamondClick()
    {
        NetWorkTool.CloseEventLayer("store");
        BuyLottery(StaticInfo.Setting.Uid, CurrentIndex);
    }


    public void BuyDiamondCallback(object data)
    {
#if !UNITY_EDITOR
        NetWorkTool.OpenEventLayer("store");
#endif
        NET_BUYRESPONSE s = (NET_BUYRESPONSE)data;
        if (s.result.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            StaticInfo.Setting.pn.recharge += s.value;

            if (s.vipUpgrade)
            {
                NetQueue.GetNetQueue(new System.Action<object>(VipInfoCallback),
                    (tn) => { tn.VipInfo(StaticInfo.Setting.pn.uid); });
            }
            else
            {
                StaticInfo.UIMusicSource.PlayEffect(49);
                store.BuySucceed("获得 X " + s.value + " 彩券！");
            }
        }
        else
        {
            CommonConfirm.ShowWindow(s.result.result, store.CommonTip.gameObject);
        }
    }
    public void VipInfoCallback(object data)
    {
        NET_VIPINFO s = (NET_VIPINFO)data;
        if (s.hResult.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            StaticInfo.currentVIPInfo = s.bags[s.vipLevelCur - 1];
            store.VIPTips.SetActive(true);
            if (s.vipLevelCur <= 9)
            {
                store.VipNum1.spriteName = s.vipLevelCur.ToString();
                store.VIpNum2.gameObject.SetActive(false);
                store.VipNum1.gameObject.SetActive(true);
            }
            else
            {
                store.VipNum1.spriteName = s.vipLevelCur.ToString().Substring(0, 1);
                store.VipNum1.gameObject.SetActive(true);
                store.VIpNum2.gameObject.SetActive(true);
                store.VIpNum2.spriteName = s.vipLevelCur.ToString().Substring(1, 1);
            }
            TopMessageControl g = GameObject.Find("TopMessage/Script/TopMessageControl").GetComponent<TopMessageControl>();
            g.vipLevelSetting(s.vipLevelCur.ToString());
            StaticInfo.Setting.pn.vipLevel = s.vipLevelCur;
            StaticInfo.Setting.pn.maxStrength = NewVipManage.GetCurrentVip.limtStength;
            GameObject.Find("PowerLabel").GetComponent<UILabel>().text = StaticInfo.Setting.pn.strength + "/" + NewVipManage.GetCurrentVip.limtStength;

            if (GameObject.Find("ShopPowerWindow") != null)
                GameObject.Find("ShopPowerWindow").GetComponent<ShopPower>().Init();
            FileOperation.SaveProfile();
        }
        else
        {
            CommonConfirm.ShowWindow(s.hResult.result, store.CommonTip.gameObject);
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
            store.BuySucceed("获得 X " + s.value + " 金币！");
        }
        else
        {
            CommonConfirm.ShowWindow(s.result.result, store.CommonTip.gameObject);
        }
    }



    public bool BuyLottery(string uid, int n)
    {
        NET_BUYREQUEST s = new NET_BUYREQUEST();
        s.uid = uid;
        s.n = n;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_LOTTERY, s);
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
