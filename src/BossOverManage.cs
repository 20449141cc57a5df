/*
 * Drives the boss-result panel: boss HP, the player's damage, current buffs, the two strengthen
 * offers, the revive price and a countdown until the car is repaired. Start asks for server time,
 * and that reply stores the time and asks for copy info. The copy-info reply fills the panel and
 * starts a one-second ShowTime loop. When the countdown reaches zero, ShowTime sends the
 * begin-boss request, and a result-0 reply stops the loop, copies the combat numbers into
 * StaticInfo and revives the car. BossOverBtn reuses updataServerTime and getBossOverInfo_Net and
 * clears isFlyGold.
 */
using System.Collections.Generic;
using UnityEngine;
using static ANetworkData;
using System;

public class BossOverManage : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// Seconds left until repair, computed from cdTime minus StaticInfo.ServerTime; ShowTime lowers
    /// it by one each tick and clamps it at 0.
    /// </summary>
    public double CDTime;
    private float bossCurHp;
    private float bossNextHp;
    public UILabel bossHpLab;//血量比
    public UISprite bossHpSp;//血量
    public PicNum myHurt;//当前伤害杀死boss
    public UILabel buff1;
    public UILabel buff2;
    /// <summary>
    /// Static scratch values for ComputationTime, shared by every instance.
    /// </summary>
    private static int min = 0;
    private static int second = 0;
    public UILabel fixMoney;
    public UILabel fixTime;
    public GameObject tipsFather;

    public UILabel gailvbt1;
    public UILabel addbt1;

    public UILabel add3bt2;
    public UILabel add4bt2;
    public UISprite maxbt1;
    public UISprite maxbt2;
    public GameObject[] iconbtn1;
    public GameObject[] iconbtn2;
    public UILabel moneybt1;
    public UILabel moneybt2;
    /// <summary>
    /// Set from items[0].isMax and items[1].isMax on each copy-info reply.
    /// </summary>
    public bool isBt1Max = false;
    public bool isBt2Max = false;

    /// <summary>
    /// When true, a copy-info reply with gold above 0 shows a gold tip; Start sets it true and a
    /// successful strengthen sets it false, so later refreshes show no tip.
    /// </summary>
    public bool isFlyGold;

    //通讯模块实现
    public bool Enabled
    {
        get { return true; }
        set { }
    }
    public GameObject fixBtn;
    public GameObject freeBtn;
    public bool Process(CSocketMsg msg)
    {

        switch (msg.Header.Cmd)
        {
            case CMD.CMD_SERVERTIME:
                NET_SERVERTIME netServerTime = msg.ToObject<NET_SERVERTIME>();
                updataServerTime(netServerTime);
                return true;
            case CMD.CMD_COPYCDINFO:
                NET_COPYCDINFO copCDInfo = msg.ToObject<NET_COPYCDINFO>();
                getBossOverInfo_Net(copCDInfo);
                return true;
            //开始游戏    
            case CMD.CMD_BEGINBOSS:
                BossRespone bossCoin = msg.ToObject<BossRespone>();
                beginBoss_Net(bossCoin);
                return true;

            default:
                return false;
        }
    }
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);

    }
    // Use this for initialization
	void Start () {
        isFlyGold = true;
	    CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        // Starts the chain: server-time reply, then copy-info request, then panel fill.
        ServerTime();
	}
	
	// Update is called once per frame
    void Update()
    {
       

    }

    /// <summary>
    /// localTime is stored before copy info is requested because getBossOverInfo_Net measures the
    /// countdown against StaticInfo.ServerTime.
    /// </summary>
    public void updataServerTime(object data)
    {
        StaticInfo.ServerTime = ((NET_SERVERTIME)data).localTime;

        //拉boss结算信息
        CopyCDINFO( StaticInfo.Setting.pn.uid);
        
    }

    //Boss结算请求
    public void getBossOverInfo_Net(object data)
    {
        // The reply needs at least two items, and every cost and reviveCost list needs a first
        // entry containing '='; otherwise the indexing throws and the panel stays half filled.
        // Offer values are fractions shown as percentages, so a probability of 0.25 displays as
        // 25%.
        NET_COPYCDINFO bossOverInfo = (NET_COPYCDINFO)data;
        setbossOverInfo(bossOverInfo.currentHP, bossOverInfo.limitHP,
            bossOverInfo.userHurt, bossOverInfo.hurt, bossOverInfo.allProperty);
        //1概率
        gailvbt1.text = "[FFFB86]" + bossOverInfo.items[0].probability*100+"%概率";
        //2等于
        addbt1.text = "武器威力+" + bossOverInfo.items[0].hurt*100+"%";
        //3全属性 总攻击
        add3bt2.text = "[FFFB86]赛车全属性+" + bossOverInfo.items[1].allProperty * 100+"%";
        //4等于
        add4bt2.text = "武器威力+" + bossOverInfo.items[1].hurt * 100+"%";
        //加载buff

        ((BossPattern)StaticInfo.brain.gamePattern).AddHurtBuff(bossOverInfo.hurt, true);
        //==5==b1max
        if (bossOverInfo.items[0].isMax == true)
        {
            // A maxed offer shows its max sprite and hides all its icon objects; an offer that is
            // not maxed does the reverse. Item 1 below follows the same rule.
            isBt1Max = true;
            //5.1开启max层
            maxbt1.gameObject.SetActive(true);
            //5.2关闭show层
            for (int i = 0; i < iconbtn1.Length; i++)
            {
                iconbtn1[i].SetActive(false);
            }
        }
        else
        {
            isBt1Max = false;
            //5.1关闭max层
            maxbt1.gameObject.SetActive(false);
            //5.2开启show层
            for (int i = 0; i < iconbtn1.Length; i++)
            {
                iconbtn1[i].SetActive(true);
            }
        }
        //6==b2max
        if (bossOverInfo.items[1].isMax == true)
        {
            isBt2Max = true;
            //6.1开启max层
            maxbt2.gameObject.SetActive(true);
            //6.2关闭show层
            for (int i = 0; i < iconbtn2.Length; i++)
            {
                iconbtn2[i].SetActive(false);
            }
        }
        else
        {
            isBt2Max = false;
            //6.1关闭max层
            maxbt2.gameObject.SetActive(false);
            //6.2开启show层
            for (int i = 0; i < iconbtn2.Length; i++)
            {
                iconbtn2[i].SetActive(true);
            }
        }

        // The price shown is the second '='-separated part of each item's first cost entry.
        string[] str1 = bossOverInfo.items[0].cost[0].Split('=');
        string[] str2 = bossOverInfo.items[1].cost[0].Split('=');
        //7强化费用
        moneybt1.text = str1[1];
        moneybt2.text = str2[1];

        Debug.LogError("BOSS CD 剩余时间:" + bossOverInfo.cdTime);
        Debug.LogError("当前时间:" + StaticInfo.ServerTime);
        //修复时间
        DateTime date = NetUtil.UtcToDateTime(bossOverInfo.cdTime);
        // Zero or negative when the repair time has passed; ShowTime then clamps it and starts the
        // boss at once. Example: a cdTime 90 s after server time gives 90, shown as 1分30秒后.
        CDTime = (date - StaticInfo.ServerTime).TotalSeconds;
        // Cancelling first keeps repeated refreshes from stacking several ShowTime loops, which
        // would make the countdown run faster.
        CancelInvoke("ShowTime");
        InvokeRepeating("ShowTime", 0, 1);
        if (bossOverInfo.gold > 0 && isFlyGold)
        {
            List<string> str = new List<string>();                
            str.Add("获得金币" + bossOverInfo.gold);          
            NetWorkTool.AddCommonTip(tipsFather, str);
        }

        // Split before the branch, so reviveCost[0] must contain '=' even when the free button is
        // shown.
        string[] str3 = bossOverInfo.reviveCost[0].Split('=');

        // Any free revives left show the free button; otherwise the paid fix button shows the
        // revive price.
        if (bossOverInfo.feeReviveCount > 0)
        {
            fixBtn.SetActive(false);
            freeBtn.SetActive(true);
        }
        else
        {
            fixBtn.SetActive(true);
            freeBtn.SetActive(false);
            fixMoney.text = str3[1];
        }
    }
    //设置Boss结算信息
    public void setbossOverInfo(double bossCurHp, double bossMaxHp, int hurt, float buff1Str, float buff2Str)
    {
        bossHpLab.text = bossCurHp + "/" + bossMaxHp;
        // Fill is the ratio of current HP to limit HP, e.g. 250 of 1000 gives 0.25.
        bossHpSp.fillAmount = (float)(bossCurHp / bossMaxHp);
        //改变图片逻辑
        myHurt.picNumLogic(hurt, "B_0", "damage_");
        // Buffs are fractions turned into whole percents by truncation: 0.257 becomes 25.
        int a = (int)(buff1Str * 100);
        int b = (int)(buff2Str * 100);
        buff1.text = "武器伤害+" + a + "%";
        buff2.text = "赛车全属性+" + b + "%";
    }
    /// <summary>
    /// Runs once a second through InvokeRepeating. When CDTime reaches 0 it sends BeginBOSS on
    /// every tick until a successful Race reply stops the countdown or a new info refresh changes
    /// CDTime.
    /// </summary>
    public void ShowTime()
    {
        // The label shows the value from before this tick's decrement.
        fixTime.text = (ComputationTime(CDTime)) + "[ffffff]修复完毕";
        if (CDTime > 0)
        {
            CDTime--;
        }
        else
        {
            CDTime = 0;
            BeginBOSS(StaticInfo.Setting.Uid);
        }
    }
    //收到比赛
    public void beginBoss_Net(object data)
    {
        BossRespone bossCoin = (BossRespone)data;

        // Only result 0 acts; any other reply leaves ShowTime running, so the request goes out
        // again on the next tick.
        if (bossCoin.result.result == 0)
        {
            CancelInvoke("ShowTime");
            // Combat values from the reply are copied to StaticInfo before the weapon attack is
            // reset and the buff is added.
            StaticInfo.commDamage = bossCoin.commDamage;
            StaticInfo.commQTE = bossCoin.commQTE;
            StaticInfo.qte = bossCoin.qte;
            StaticInfo.qteCrit = bossCoin.qteCrit;
            StaticInfo.atkAdd = bossCoin.atkAdd;

            StaticInfo.brain.bossControl.SetAllWeaponAtk();
            StaticInfo.brain.bossControl.AddHurtBuff(bossCoin.atkAdd, true);
            //修复死亡
            StaticInfo.brain.carContorl.ClickSureResurgenceBoss();
        }
        
    }
    //计算时分秒响应
    public string ComputationTime(double recaTime)
    {
          // From ShowTime the argument is CDTime. For example, 125 gives min 2 and second 5 and
          // returns 2分05秒后, while values below 60 show only the zero-padded seconds.
          min = (int)(recaTime / 60);
        second = (int)(CDTime - 60 * min);
        if (CDTime >= 60)
        {
            return min + "分" + (second < 10 ? "0" + second : string.Empty + second) + "秒后";
        }
        else
        {
            return (second < 10 ? "0" + second : string.Empty + second) + "秒后";
        }

    }
   
    /// <summary>
    /// 查询服务器时间
    /// </summary>
    /// <returns></returns>
    public bool ServerTime()
    {
        NET_SERVERTIME msg = new NET_SERVERTIME();
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SERVERTIME, msg);
        return true;
    }
    //发送查询boss结算协议
    public bool CopyCDINFO(string uid)
    {
        NET_RACEREQ msg = new NET_RACEREQ();
        msg.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_COPYCDINFO, msg);
        return true;
    }
    //发送开始游戏协议
    public bool BeginBOSS(string uid)
    {
        BossRespone msg = new BossRespone();
        msg.uid = uid;
        // Uses the same race type entry as EndBOSS in BossOverBtn; the reply is handled by
        // beginBoss_Net.
        msg.racetype = UriUtil.RACE_TYPE[3];
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BEGINBOSS, msg);
        return true;
    }
}
