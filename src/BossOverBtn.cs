/*
 * Handles the buttons on the boss-result screen: leaving the boss fight, paying to revive, and
 * buying the two strengthen upgrades. Leaving and reviving send socket commands. Their replies
 * arrive in Process, which routes them to backOK and fixOver_Net. Strengthen requests go through a
 * BossNetWorkStrengthen component on the root object and answer through the NetWorkStrengthen
 * callback. Server-time and copy-info replies are passed on to the linked BossOverManage, which
 * redraws the result panel, and the _isNetWork flag lets only one strengthen request be in flight
 * at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using static ANetworkData;
using System.Timers;
using System;

public class BossOverBtn : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// Found on, or added to, the root object by InitBossNetWorkStrengthen; strengthen requests are
    /// sent through it.
    /// </summary>
    BossNetWorkStrengthen bossNetWorkStrengthen;
    public BossOverManage bom;

    /// <summary>
    /// Set to "1" or "2" just before a strengthen request; NetWorkStrengthen reads it to know which
    /// upgrade was bought.
    /// </summary>
    private string _itemID;
    private int _goldState;
    private int _diamondState;
    /// <summary>
    /// Cleared when a strengthen request goes out and set again at the end of NetWorkStrengthen, so
    /// clicks in between are ignored; it stays false until that callback runs.
    /// </summary>
    private bool _isNetWork = true;

    /// <summary>
    /// Always reports true and ignores writes, so the network keeps dispatching to this processor.
    /// </summary>
    public bool Enabled
    {
        get { return true; }
        set { }
    }

    /// <summary>
    /// Returns true for the four commands handled here and false for any other, leaving those to
    /// other registered processors.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_ENDBOSS:
                NET_ENDBOSS endBoss = msg.ToObject<NET_ENDBOSS>();
                backOK(endBoss);
                return true;
            case CMD.CMD_CLEANCOPYCD:
                HResult fixRes = msg.ToObject<HResult>();
                fixOver_Net(fixRes);
                return true;
            case CMD.CMD_SERVERTIME:
                NET_SERVERTIME netServerTime = msg.ToObject<NET_SERVERTIME>();
                bom.updataServerTime(netServerTime);
                return true;
            case CMD.CMD_COPYCDINFO:
                NET_COPYCDINFO copCDInfo = msg.ToObject<NET_COPYCDINFO>();
                bom.getBossOverInfo_Net(copCDInfo);
                return true;
            default:
                return false;
        }
    }
    void OnDestroy()
    {
        // Unregisters so no later message is dispatched to a destroyed component.
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);

    }
    // Use this for initialization
    void Start()
    {
        InitBossNetWorkStrengthen();
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    /// <summary>
    /// Looks on the root object first and adds the component only when none exists, so repeated
    /// calls reuse one instance.
    /// </summary>
    private void InitBossNetWorkStrengthen()
    {
        if (bossNetWorkStrengthen == null)
        {
            bossNetWorkStrengthen = transform.root.GetComponent<BossNetWorkStrengthen>();

            if (bossNetWorkStrengthen == null)
            {
                bossNetWorkStrengthen = transform.root.gameObject.AddComponent<BossNetWorkStrengthen>();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// /返回游戏
    /// </summary>
    public void backBtn()
    {

        // Sends the end-boss request with the log taken from the Brain component at that scene
        // path; the reply lands in backOK.
        EndBOSS(StaticInfo.Setting.pn.uid, GameObject.Find("Game/GameLogic/Brain").GetComponent<Brain>().P2Log());
    }

    /// <summary> 
    /// //返回背景的响应
    /// </summary>
    /// <param name="data"></param>    
    public void backOK(object data)
    {
        // The reply must be a NET_ENDBOSS. Only results 0, 1 and 155 unregister the boss pattern
        // and change scene; any other result does nothing and leaves the player on this screen.
        NET_ENDBOSS msg = (NET_ENDBOSS)data;
        // //服务器验证返回OK
        if (msg.result == 0 || msg.result == 1 || msg.result == 155)
        {
            ((BossPattern)StaticInfo.brain.gamePattern).BossPatternUnregister();
            //模式代码所有跳转都需要再在这里UISkipScript写,根据需求传SkipSceneType
            //SkipSceneType,GoOnLoad继续加载,ExitGame退出，加载层不同直接影响iStartLoad退出时读
            UISkipScript.SkipSceneChange(UISkipScript.Type.Boss,UISkipScript.SkipSceneType.ExitGame);
        }
    }
    
    /// <summary>
    /// 修复Button
    /// </summary>
    public void fixBtn()
    {
        // 发送协议修复
        CleanCopyCD(StaticInfo.Setting.pn.uid);

    }
    /// <summary>
    /// 修复响应
    /// </summary>
    /// <param name="data"></param>    
    public void fixOver_Net(object data)
    {

        HResult respone = (HResult)data;
        // Result 0 revives the car through ClickSureResurgenceBoss; any other result is shown as a
        // not-enough-diamonds tip.
        if (respone.result == 0)
        {
            //修复死亡
            StaticInfo.brain.carContorl.ClickSureResurgenceBoss();
        }
        else
        {            
            List<string> str = new List<string>();
            str.Add("你的钻石不足哦!");
            NetWorkTool.AddCommonTip(bom.tipsFather, str);
        }

    }
    /// <summary>
    /// Boss强化1
    /// </summary>
    public void GoldStrengthen()
    {
        // Both strengthen buttons share this guard, so while either request is pending a click on
        // either one is dropped.
        if (_isNetWork)
        {
            _isNetWork = false;
            _itemID = "1";
            BossStrengthen(StaticInfo.Setting.pn.uid, _itemID);
        }
    }
    /// <summary>
    /// Boss强化2
    /// </summary>
    public void DiamondStrengthen()
    {
        if (_isNetWork)
        {
            _isNetWork = false;
            _itemID = "2";
            BossStrengthen(StaticInfo.Setting.pn.uid, _itemID);
        }
    }

    /// <summary>
    /// Callback for BossRequestStrengthen. Result 0 applies the matching BuyProperty, shows a gain
    /// tip and asks for fresh copy info and server time so BossOverManage redraws. Results 179, 101
    /// and 102 show a failure, gold or diamond tip, and any other result shows nothing.
    /// </summary>
    void NetWorkStrengthen(object data)
    {
        HResult respone = data as HResult;
        Debug.LogError(respone.result);
        if (respone.result == 0)
        {
            // Turning this off stops BossOverManage from showing the gold-received tip when the
            // refreshed copy info arrives.
            bom.isFlyGold = false;
            //强化成功
            if (_itemID == "1")
            {
                ((BossPattern)StaticInfo.brain.gamePattern).BuyProperty_1();
                List<string> str = new List<string>();
                str.Add("武器威力+10%");
                NetWorkTool.AddCommonTip(bom.tipsFather, str);
                CopyCDINFO(StaticInfo.Setting.pn.uid);
                // When this reply arrives, BossOverManage.updataServerTime sends one more
                // copy-info request.
                ServerTime();
            }
            else
            {
                ((BossPattern)StaticInfo.brain.gamePattern).BuyProperty_2();
                List<string> str = new List<string>();
                str.Add("赛车全属性+1%");
                str.Add("武器威力+10%");
                NetWorkTool.AddCommonTip(bom.tipsFather, str);
                CopyCDINFO(StaticInfo.Setting.pn.uid);
                ServerTime();
            }

            // The reply text is read as a hurt-buff amount; if it does not parse as a float, the
            // exception is swallowed and no buff is added.
            string str9 = respone.text;

            try
            {
                float val10 = float.Parse(str9);

                ((BossPattern)StaticInfo.brain.gamePattern).AddHurtBuff(val10, true);

            }
            catch (Exception) { }            

        }

        else if (respone.result == 179)
        {
            List<string> str = new List<string>();
            str.Add("强化失败");
            NetWorkTool.AddCommonTip(bom.tipsFather, str);

        }
        else if (respone.result == 101)
        {
            List<string> str = new List<string>();
            str.Add("你的金币不足哦!");
            NetWorkTool.AddCommonTip(bom.tipsFather, str);
        }
        else if (respone.result == 102)
        {
            List<string> str = new List<string>();
            str.Add("你的钻石不足哦!");
            NetWorkTool.AddCommonTip(bom.tipsFather, str);
        }

        // Runs for every result, so a failed or unrecognised reply still lets the player click
        // again.
        _isNetWork = true;


    }
    //发送Boss结束协议
    public bool EndBOSS(string uid, string play)
    {
        NET_ENDBOSS msg = new NET_ENDBOSS();
        msg.uid = uid;
        msg.bossPlay = play;
        // Uses the fourth entry of UriUtil.RACE_TYPE, the same one BeginBOSS in BossOverManage
        // sends.
        msg.racetype = UriUtil.RACE_TYPE[3];
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_ENDBOSS, msg);

        return true;
    }

    //发送修复协议
    public bool CleanCopyCD(string uid)
    {
        NET_RACEREQ msg = new NET_RACEREQ();
        msg.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CLEANCOPYCD, msg);

        return true;
    }

    /// <summary>
    /// 强化
    /// </summary>
    public bool BossStrengthen(string uid, string itemid)
    {
        // Called again here so a click that comes before Start still finds or creates the
        // strengthen component.
        InitBossNetWorkStrengthen();
        if (bossNetWorkStrengthen != null)
        {
            // NetWorkStrengthen is handed over as the callback that receives the HResult.
            bossNetWorkStrengthen.BossRequestStrengthen(itemid, NetWorkStrengthen);
        }

        return true;
    }
    //发送查询boss结算协议
    public bool CopyCDINFO(string uid)
    {
        NET_RACEREQ msg = new NET_RACEREQ();
        msg.uid = uid;
        // The reply is handled by getBossOverInfo_Net on the linked BossOverManage.
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_COPYCDINFO, msg);
        return true;
    }
    /// <summary>
    /// 查询服务器时间
    /// </summary>
    /// <returns></returns>
    public bool ServerTime()
    {
        NET_SERVERTIME msg = new NET_SERVERTIME();
        // Sends an empty request; the reply is handled by BossOverManage.updataServerTime.
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_SERVERTIME, msg);
        return true;
    }
}
