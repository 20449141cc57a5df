using UnityEngine;
using System.Collections.Generic;

public class ShopPower : MonoBehaviour, INetworkProcessor
{

    public UILabel lblDiamond;
    private int awardStrength;
    private static PowerPrice powerPriceList;
    public NET_SHOPINFOSTRENGTH shopInfostength;
    public GameObject tipPoint;
    private int type;
    public GameObject[] lblArray = new GameObject[2];
    public static int currentCount;

    const string temp = "      是否消耗钻石购买[f9e346]{0}[-]点体力？\n\n        （今日还能购买[f9e346]{1}[-]次）";
    const string temp1 = "您的体力不足，是否消耗钻石购\n买[fff885]{0}[-]点体力？ \n\n        （今日还能购买[fff885]{1}[-]次）";
    string[] strArray = new string[] { temp, temp1 };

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
            case CMD.CMD_BUYPOWER:
                {
                    NET_BUYRESPONSE s = msg.ToObject<NET_BUYRESPONSE>();
                    ShopPowerCallback(s);
                }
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

    public void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        UIEventListener.Get(transform.Find("Hide").gameObject).onClick += Close;
    }

    public static PowerBuyPriceItem PowerPriceList(int number)
    {
        if (powerPriceList == null)
        {
            powerPriceList = new PowerPrice();
            powerPriceList.strength_buy_cost = StaticInfo.strength_buy_cost;
        }
        return powerPriceList.strength_buy_cost[number >= powerPriceList.strength_buy_cost.Count ? powerPriceList.strength_buy_cost.Count - 1 : number];
    }

    private void PowerCallBack(object data)
    {
        shopInfostength = (NET_SHOPINFOSTRENGTH)data;

        InitUI();
    }

    public void Init()
    {
        Init(type);
    }
    public void Init(int i)
    {
        type = i;

        InitUI();
    }
    public void InitUI()
    {
        gameObject.SetActive(true);
        for (int i = 0; i < lblArray.Length; i++)
        {
            if (type != i)
            {
                lblArray[i].SetActive(true);
                PowerBuyPriceItem p = PowerPriceList(currentCount);
                lblArray[i].GetComponent<UILabel>().text = string.Format(strArray[i], p.strengthValue, GetSurPlusCount());
                lblDiamond.text = "[e025c9]" + p.cost + string.Empty;
            }
            else
            {
                lblArray[i].SetActive(false);
            }
        }

    }

    public int GetSurPlusCount()
    {
        Debug.LogError(currentCount);
        return (NewVipManage.GetCurrentVip != null ? NewVipManage.GetCurrentVip.buyStrengthNum : 2) - currentCount;
    }
    public void ShopPowerCallback(object obj)
    {
        NetWorkTool.OpenEventLayer("Title");
        NET_BUYRESPONSE info = (NET_BUYRESPONSE)obj;
        if (info.result.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            currentCount++;
            NetWorkTool.AddCommonTip(GameObject.Find("WindownAnchor"), "购买成功");
            Close();
        }
        else
        {
            CommonConfirm.ShowWindow(info.result.result, tipPoint);
            Debug.LogError(info.result.result);
            return;
        }
    }

    public void Btn_ShopPower()
    {
        if (GetSurPlusCount() > 0)
        {
#if !UNITY_EDITOR
            NetWorkTool.CloseEventLayer("Title");
#endif
            BuyPower(StaticInfo.Setting.Uid, 0);
        }
        else
        {
            CommonConfirm.ShowWindow(112, tipPoint);
        }
    }

    public void Close(GameObject go = null)
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        NetWorkTool.CloseSubLayer("Title");
    }

    public bool BuyPower(string uid, int n)
    {
        NET_BUYREQUEST s = new NET_BUYREQUEST();
        s.uid = uid;
        s.n = n;

        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUYPOWER, s);
        return true;
    }

}

public class PowerPrice
{
    public List<PowerBuyPriceItem> strength_buy_cost;
}

public class PowerBuyPriceItem
{
    public int buy_times;
    public int cost;
    public int strengthValue;
}
