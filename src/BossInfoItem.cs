/*
 * One entry in the world boss list, selected by index 1 to 3. It registers itself as a network
 * processor on Start and unregisters on destroy. statrTime and setBossInfo fill its labels and
 * BOSS_STATE from server data, and statrTime also starts a one-second ShowTime countdown that
 * switches the state to running when CDTime runs out. The enter button sends CMD_BEGINBOSS, and
 * the reply is routed through Process to gotoBossGame, which copies combat values into StaticInfo
 * and loads boss mode. The rank button sends CMD_GETGOTOBOSSINFO, and hurtTop fills the
 * BossMatchManage ranking list for the boss stored in BossMatchManage.bossIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class BossInfoItem : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// Shared manager that owns the tip parent, the ranking panel and the row containers this item
    /// writes into.
    /// </summary>
    public BossMatchManage bmm;

    public int index;
    public UILabel curHp;
    public UILabel beginTime;
    public UILabel playerNum;
    /// <summary>
    /// Seconds until the boss starts. ShowTime lowers it once per tick, and EditCurrentTIme shifts
    /// it after the app resumes from a pause.
    /// </summary>
    public double CDTime;
    public GameObject topBtnObj;
    public int BOSS_STATE= 0;// 0未开始 1进行中 2已经结束
    public UISprite bossIcon;
    /// <summary>
    /// Time.realtimeSinceStartup captured when the app pauses, read again on resume.
    /// </summary>
    public float pauseTime;
    /// <summary>
    /// Receives the signed pause correction on resume; Start subscribes EditCurrentTIme to it.
    /// </summary>
    public Action<float> openCallback;

    #region Props
    /// <summary>
    /// Static scratch fields written by ComputationTime, so every BossInfoItem instance shares
    /// them.
    /// </summary>
    private static int hour = 0;
    private static int min = 0;
    private static int second = 0;
   
    /// <summary>
    /// Always reports true, and the setter discards any value.
    /// </summary>
    public bool Enabled
    {
        get { return true; }
        set { }
    }
    #endregion

    #region [IP]
    /// <summary>
    /// Returns true for the two boss commands it handles and false for every other command.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_BEGINBOSS:
                {
                    BossRespone boss = msg.ToObject<BossRespone>();
                    gotoBossGame(boss);
                    return true;
                }
            case CMD.CMD_GETGOTOBOSSINFO:
                {
                    GotoBossInfoRequest boss = msg.ToObject<GotoBossInfoRequest>();
                    hurtTop(boss);
                    return true;
                }
            default: return false;
        }
    }
    #endregion

    private void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    private void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        // Routes the correction computed in OnApplicationPause into CDTime.
        openCallback += EditCurrentTIme;
    }
    private void Update()
    {
        
    }
    /// <summary>
    /// 设置活动开关和活动时间
    /// </summary>
    public void statrTime(int isbegin,double time,string[] beginTime1,int num)
    {
        BOSS_STATE = isbegin;
        CDTime = time;
        // Each index reads its own entry (index 1 uses element 0, and so on). The entry is split
        // on '=' into start and end, and both halves are cut to the length of element 0's start
        // half minus 3. For example, "12:00:00=12:30:00" becomes "12:00-12:30". Every entry must
        // be at least that long, and an index outside 1 to 3 leaves the label unchanged.
        switch (index)
        {
            case 1:
                beginTime.text = "开启时间  " + beginTime1[0].Split('=')[0].Substring(0, beginTime1[0].Split('=')[0].Length - 3)
                                  + "-" + beginTime1[0].Split('=')[1].Substring(0, beginTime1[0].Split('=')[0].Length - 3);
                break;
            case 2:
                beginTime.text = "开启时间  " + beginTime1[1].Split('=')[0].Substring(0, beginTime1[0].Split('=')[0].Length - 3)
                                  +"-" + beginTime1[1].Split('=')[1].Substring(0, beginTime1[0].Split('=')[0].Length - 3);
                break;
            case 3:
                beginTime.text = "开启时间  " + beginTime1[2].Split('=')[0].Substring(0, beginTime1[0].Split('=')[0].Length - 3)
                                  + "-" + beginTime1[2].Split('=')[1].Substring(0, beginTime1[0].Split('=')[0].Length - 3);
                break;
        }
        playerNum.text = "参与人数  " + num;
        // Each call schedules another repeating ShowTime with no earlier CancelInvoke. ShowTime
        // cancels all of them once BOSS_STATE is no longer 0.
        InvokeRepeating("ShowTime", 0, 1);
    }

    /// <summary>
    /// Writes only to StaticInfo globals and changes no label on this item. The level is stored as
    /// a string.
    /// </summary>
    public void setBossHpAndDef(float curHp ,float hp ,float def,int level)
    {
        StaticInfo.worldBossCurHp = curHp;
        StaticInfo.worldBossHp = hp;
        StaticInfo.worldBossDef = def;
        StaticInfo.worldBossLevelDifficulty = level.ToString();
    }

    /// <summary>
    /// Uses the same time cut as statrTime but with a coloured prefix. It writes hp to the label as
    /// given and starts no countdown.
    /// </summary>
    public void setBossInfo(int isbegin, string hp, string[] time, int num)
    {
        BOSS_STATE = isbegin;
        curHp.text = hp;
        switch (index)
        {
            case 1:
                beginTime.text ="[4ED3FF]开启时间[-]  " + time[0].Split('=')[0].Substring(0, time[0].Split('=')[0].Length - 3)
                                  + "-" + time[0].Split('=')[1].Substring(0, time[0].Split('=')[0].Length - 3);
                break;
            case 2:
                beginTime.text = "[4ED3FF]开启时间[-]  " + time[1].Split('=')[0].Substring(0, time[0].Split('=')[0].Length - 3)
                                  + "-" + time[1].Split('=')[1].Substring(0, time[0].Split('=')[0].Length - 3);
                break;
            case 3:
                beginTime.text = "[4ED3FF]开启时间[-]  " + time[2].Split('=')[0].Substring(0, time[0].Split('=')[0].Length - 3)
                                  + "-" + time[2].Split('=')[1].Substring(0, time[0].Split('=')[0].Length - 3);
                break;
        }
        playerNum.text = "[4ED3FF]参与人数[-]  " + num;
    }
    
    #region [功能模块]
    /// <summary>
    /// 进入boss战
    /// </summary>
    public void gotoBossMission()
    {
        // Recorded globally so that hurtTop filters ranking replies by the boss chosen here.
        BossMatchManage.bossIndex = index;
        switch (index)
        {
            case 1:
                // State 1 sends the start request. Its reply comes back through Process to
                // gotoBossGame.
                if (BOSS_STATE == 1)
                {
                    BeginBOSS(StaticInfo.Setting.pn.uid);
                    StaticInfo.UIMusicSource.PlayEffect(60);
                    Debug.Log("进入BOSS1");
                }
                // Tips are added only when the tip parent is empty, so repeated taps do not stack
                // warnings. State 1 never shows a tip.
                if (bmm.tipsFather.transform.childCount <= 0)
                {
                    if (BOSS_STATE == 0)
                    {
                        List<string> tips = new List<string>();
                        tips.Add("活动未开启");
                        NetWorkTool.AddCommonTip(bmm.tipsFather, tips);
                        StaticInfo.UIMusicSource.PlayEffect(57);
                    }
                    if (BOSS_STATE == 2)
                    {
                        List<string> tips = new List<string>();
                        tips.Add("活动已经结束");
                        NetWorkTool.AddCommonTip(bmm.tipsFather, tips);
                        StaticInfo.UIMusicSource.PlayEffect(57);
                    }
                }
                break;
            case 2:
                
                if (BOSS_STATE == 1)
                {
                    BeginBOSS(StaticInfo.Setting.pn.uid);
                    StaticInfo.UIMusicSource.PlayEffect(60);
                    Debug.Log("进入BOSS2");
                }
                if (bmm.tipsFather.transform.childCount<=0)
                {
                    if (BOSS_STATE == 0)
                    {
                        List<string> tips = new List<string>();
                        tips.Add("活动未开启");
                        NetWorkTool.AddCommonTip(bmm.tipsFather, tips);
                        StaticInfo.UIMusicSource.PlayEffect(57);
                    }
                    if (BOSS_STATE == 2)
                    {
                        List<string> tips = new List<string>();
                        tips.Add("活动已经结束");
                        NetWorkTool.AddCommonTip(bmm.tipsFather, tips);
                        StaticInfo.UIMusicSource.PlayEffect(57);
                    }
                }
                break;
            case 3:
                if (BOSS_STATE == 1)
                {
                    BeginBOSS(StaticInfo.Setting.pn.uid);
                    StaticInfo.UIMusicSource.PlayEffect(60);
                    Debug.Log("进入BOSS3");
                }
                if (bmm.tipsFather.transform.childCount <= 0)
                {
                    if (BOSS_STATE == 0)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(57);
                        List<string> tips = new List<string>();
                        tips.Add("活动未开启");
                        NetWorkTool.AddCommonTip(bmm.tipsFather, tips);
                    }
                    if (BOSS_STATE == 2)
                    {
                        StaticInfo.UIMusicSource.PlayEffect(57);
                        List<string> tips = new List<string>();
                        tips.Add("活动已经结束");
                        NetWorkTool.AddCommonTip(bmm.tipsFather, tips);
                    }
                }
                break;
        }
    }

    public void gotoBossGame(object data)
    {
        BossRespone brp = (BossRespone)data;
        // Result 0 is a fresh entry. The combat tuning values from the reply are copied into
        // StaticInfo before the loading scene starts, and result.text equal to "1" turns the
        // opening animation on while any other text turns it off.
        if (brp.result.result == 0)
        {
            StaticInfo.UIMusicSource.PlayEffect(50);
            StaticInfo.commDamage = brp.commDamage;
            StaticInfo.commQTE = brp.commQTE;
            StaticInfo.qte = brp.qte;
            StaticInfo.qteCrit = brp.qteCrit;
            StaticInfo.atkAdd = brp.atkAdd;
            //新建
            if (brp.result.text.Equals("1"))
            {
                StaticInfo.worldBossBeginAnim = true;
            }
            else
            {
                StaticInfo.worldBossBeginAnim = false;
            }
           
            // A fresh entry always clears the revive flag.
            StaticInfo.worldBossResurgence = false;
            StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
            UISkipScript.ChangeScene(UISkipScript.Type.Loading);
        }
        //复活
        if (brp.result.result == 153)
        {
            // Result 153 re-enters without the opening animation and does not overwrite the combat
            // values already in StaticInfo. Any other result code does nothing here.
            StaticInfo.worldBossResurgence = true;
            StaticInfo.worldBossBeginAnim = false;
            StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
            UISkipScript.ChangeScene(UISkipScript.Type.Loading);
        }
    }

    public void hurtTopBtn()
    {
        // The panel opens before the request goes out. For an index outside 1 to 3, the panel
        // opens but no request is sent.
        bmm.rankTopPanel.SetActive(true);
        StaticInfo.UIMusicSource.PlayEffect(49);
        BossMatchManage.bossIndex = index;
        switch (index)
        {
            case 1:
                GoToBossInfo(StaticInfo.Setting.pn.uid);
                Debug.Log("排行榜BOSS1");
                break;
            case 2:
                GoToBossInfo(StaticInfo.Setting.pn.uid);
                Debug.Log("排行榜BOSS2");
                break;
            case 3:
                GoToBossInfo(StaticInfo.Setting.pn.uid);
                Debug.Log("排行榜BOSS3");
                break;
        }
       
    }

    public void hurtTop(object data)
    {
        GotoBossInfoRequest gbir = (GotoBossInfoRequest)data;
        // Old rows are destroyed first, and the rebuild is deferred through
        // NetWorkTool.WaitExecute.
        NetWorkTool.DestoryChild(bmm.otherPlayerFather.transform);
        NetWorkTool.WaitExecute(1, delegate()
        {
            Debug.LogError(gbir.bossInfos.Count);
            for (int i = 0; i < gbir.bossInfos.Count; i++)
            {
                // The reply carries entries for every boss, and only the entry matching the stored
                // bossIndex is shown.
                if (gbir.bossInfos[i].index == BossMatchManage.bossIndex)
                {
                    if (gbir.bossInfos[i].rank != null)
                    {
                        Debug.LogError(gbir.bossInfos[i].index+"---"+BossMatchManage.bossIndex + "我的排名" + gbir.bossInfos[i].rank.number);
                        // Ranks up to 50 pass -1 to setMyHurt, and higher ranks pass the actual
                        // number. For example, rank 12 passes -1 and rank 73 passes 73.
                        if (gbir.bossInfos[i].rank.number <= 50)
                        {
                            bmm.setMyHurt(gbir.bossInfos[i].rank.name, -1, gbir.bossInfos[i].rank.hurtValue);
                        }
                        else
                        {
                            bmm.setMyHurt(gbir.bossInfos[i].rank.name, gbir.bossInfos[i].rank.number, gbir.bossInfos[i].rank.hurtValue);
                        }
                    }
                    // Each entry in ranks becomes one row through createOtherPlayerHurtItem, in
                    // the order received.
                    if (gbir.bossInfos[i].ranks != null)
                    {
                        for (int j = 0; j < gbir.bossInfos[i].ranks.Count; j++)
                        {
                            Debug.LogError("index:" + i + "个数   " + gbir.bossInfos[i].ranks.Count + "名字    " + gbir.bossInfos[i].ranks[j].name + "排名   " + gbir.bossInfos[i].ranks[j].number);
                            bmm.createOtherPlayerHurtItem(gbir.bossInfos[i].ranks[j].name, gbir.bossInfos[i].ranks[j].number, gbir.bossInfos[i].ranks[j].hurtValue);
                        }
                    }
                }
            }
        });
    }
    #endregion

    public void ShowTime()
    {
        // Any state other than not started stops the countdown at once, including a state set
        // later by setBossInfo.
        if (BOSS_STATE != 0)
        {
            CancelInvoke("ShowTime");
            return;
        }
        // The label shows the value before the decrement. Starting from 3, the ticks show 3, 2 and
        // 1; the fourth tick's "0秒" is replaced by the 100% HP text and the state becomes 1. A
        // negative CDTime left by a long pause also goes to the else branch and is reset to 0.
        curHp.text ="[0ef10e]距离开始：" + ComputationTime(CDTime)+"[-]";
        if (CDTime > 0)
        {
            CDTime--;
        }
        else
        {
            CDTime = 0;
            curHp.text = "BOSS血量100%";
            BOSS_STATE=1;
            CancelInvoke("ShowTime");
        }
    }

   /// <summary>
   /// Splits recaTime into hours, minutes and seconds, but chooses the format from the CDTime field
   /// rather than the argument; ShowTime passes the same value. For example, 3725 gives 1, 2 and 5
   /// and returns "1小时2分"; 125 returns "2分5秒"; 42 returns "42秒".
   /// </summary>
   public string ComputationTime(double recaTime)
    {
        hour = (int)(recaTime / 3600);
        min = (int)(recaTime - hour * 3600) / 60;
        second = (int)(recaTime - min * 60 -hour*3600);
        if (CDTime>=3600)
        {
            return hour + "小时" + min + "分";
        }
        else if (CDTime >= 60 && CDTime < 3600)
        {
            return min + "分" + second + "秒";
        }
        else if (CDTime < 60)
        {       
            return second + "秒";
        }
        else {
            return string.Empty;
        }
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            pauseTime = Time.realtimeSinceStartup;
        }
        else
        {
            // On resume, the value passed is pauseTime minus the current realtime, which is
            // negative. EditCurrentTIme adds it, so pausing at 100 s and resuming at 160 s turns a
            // CDTime of 300 into 240.
            if (openCallback != null)
            {
                openCallback(pauseTime - Time.realtimeSinceStartup);
            }
        }
    }

    public void EditCurrentTIme(float time)
    {
        CDTime = CDTime+ time;
    }

    #region [send]
    /// <summary>
    /// 请求BOSS信息
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool BeginBOSS(string uid)
    {
        // Sends the uid with the fourth RACE_TYPE entry and always returns true. The result
        // arrives later through Process.
        BossRespone brp = new BossRespone();
        brp.uid = uid;
        brp.racetype = UriUtil.RACE_TYPE[3];
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_BEGINBOSS, brp);
        return true;
    }

    public bool GoToBossInfo(string uid)
    {
        // Requests ranking data for all bosses; hurtTop picks the selected boss from the reply.
        GotoBossInfoRequest gbir = new GotoBossInfoRequest();
        gbir.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETGOTOBOSSINFO,gbir);
        return true;
    }
    #endregion
}
