/*
 * Runs the data load that follows login. It asks the server which stages the player has opened,
 * loads a long list of JSON config tables into the static StaticInfo store, and queues a
 * daily-task request for when both JSON loads report done. There are two request paths.
 * GetOpenStageFinishInfo sends over the socket network, and Process handles that reply.
 * LoginLoadData_TheNet and the download chain go through TheNet, and CallBack receives those
 * replies. The shared state is curStatuc, the json_index completion counter and the
 * loadAllJsonCallback delegate. The delegate fires and is cleared once json_index reaches
 * LOAD_JSON_COUNT. Start registers the object with CSocketNetwork and NetWorkDailyTask, and
 * OnDestroy removes both registrations.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// As an INetworkProcessor, the object is passed to CSocketNetwork.RegisterNetworkProcessor in
/// Start, and socket messages reach it through Process.
/// </summary>
public class LoginLoadData:MonoBehaviour,INetworkProcessor
{
    #region [变量]
    /// <summary>
    /// Number of LoadAllJsonCallback calls that together mean the JSON data is loaded. One comes
    /// from the STRENGTHENCOST load in LoadStarengthenCost and one from the batch LoadJson in
    /// LoadLevelModelData. Another load wired to LoadAllJsonCallback would need this raised, or the
    /// queued handlers would fire before it completes.
    /// </summary>
    private const int LOAD_JSON_COUNT = 2;
    /// <summary>
    /// Completion counter compared against LOAD_JSON_COUNT. LoadLevelModelData sets it to 0 before
    /// starting loads, and LoadAllJsonCallback sets it to 0 again when the count is reached, so
    /// each load cycle counts from zero.
    /// </summary>
    private int json_index = 0;

    /// <summary>
    /// Position in load of the category the TheNet download chain is waiting for. It starts at 0,
    /// and each Load_Download_Resp increments it after the data is stored. The
    /// Challenge_ResultLevel_Resp reply requests the category at this position.
    /// </summary>
    private int loadID;
    /// <summary>
    /// Category codes requested one after another over TheNet, in this order. CallBack reads
    /// load[loadID] to decide which StaticInfo field a download reply fills, so reordering the
    /// array changes which reply goes where. With 10 entries, the tenth reply moves loadID to 10
    /// and ends the chain.
    /// </summary>
    private int[] load = new int[] { 0, 5, 6, 7, 8, 10, 1, 3, 4, 11 }; //礼包, 物品, 装备, 关卡, 人物, 武器, 车辆, 称号, 女神, 奖杯; 
    /// <summary>
    /// Set to true by GetOpenStageFinishInfo each time it sends; nothing in this class reads it.
    /// </summary>
    public static  bool isOnce = false;
    private static Action<string> amq;
    #endregion

    #region [属性]
    /// <summary>
    /// Load state held in curStatuc. Wait is set by the constructor and by Start. Lost is set when
    /// a TheNet reply reports a connection result other than success. Finish is set when the
    /// download chain ends, when Load_LEVELOPEN_Resp is handled, or when both JSON loads have
    /// completed.
    /// </summary>
    public enum Statuc
    {
        Lost,
        Wait,
        Finish,

    }
    #endregion

    /// <summary>
    /// The getter returns true unconditionally and the setter discards its value, so assigning
    /// false here leaves the object reporting enabled.
    /// </summary>
    public bool Enabled
    {
        get {
            return true;
        }
        set{
        }
    }

    /// <summary>
    /// Sets Wait so that the guard at the top of CallBack passes for instances built with new,
    /// where Unity's Start would not set it.
    /// </summary>
    public LoginLoadData()
    {
        curStatuc = LoginLoadData.Statuc.Wait;
    }

    /// <summary>
    /// CallBack acts on a reply only while this is Wait. Once a failed connection sets Lost, or any
    /// path sets Finish, every later TheNet reply to this instance is dropped without effect.
    /// </summary>
    public Statuc curStatuc { get; set; }

    /// <summary>
    /// Multicast delegate that collects work to run after the JSON loads. Process and the
    /// Load_LEVELOPEN_Resp branch append a daily-task request with +=. LoadAllJsonCallback invokes
    /// it once and sets it to null, so each handler runs at most once. A handler appended after
    /// that waits for the next completed load cycle.
    /// </summary>
    private EventDelegate.Callback loadAllJsonCallback;

    // Use this for initialization
    void Start()
    {
        // Resets the state in case the constructor's value was changed before Start ran.
        curStatuc = LoginLoadData.Statuc.Wait;
        // Hooks Process into the socket network; the matching UnregisterNetworkProcessor in
        // OnDestroy keeps a destroyed component from being registered.
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        // Registered here and unregistered in OnDestroy, alongside the socket registration; the
        // daily-task request queued in Process goes through this same
        // NetWorkDailyTask.DefaultCenter().
        NetWorkDailyTask.DefaultCenter().NetWorkRegister();
    }
    void OnDestroy()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        NetWorkDailyTask.DefaultCenter().NetWorkUnregister();
    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Socket-side handler. It reacts to CMD_GETOPENCHAPTERFINISH, the reply to
    /// GetOpenStageFinishInfo, and returns false on every path, including commands it does not
    /// handle.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_GETOPENCHAPTERFINISH:
                // The daily-task request is queued before LoadLevelModelData starts the loads. It
                // is therefore already in the delegate even if both loads report completion before
                // LoadLevelModelData returns.
                loadAllJsonCallback += delegate()
                {
                    //向网络请求每日任务
                    NetWorkDailyTask.DefaultCenter().NetWorkingNew(CMD.CMD_GETDAILYTASKINFO, NetWorkDailyTaskInfo);
                };
                // Starts the STRENGTHENCOST load and the batch JSON load. Their completions drive
                // LoadAllJsonCallback, which sets Finish and fires the queued request.
                LoadLevelModelData();
                // Deserialises the message body into the stage status. The object is handed to
                // LevelDataHandler, and its stages and difficulty arrays are copied into
                // StaticInfo for other code to read.
                StagesFinishingStatus stage = msg.ToObject<StagesFinishingStatus>();
                LevelDataHandler.SetStagesFinishingStatus(stage);
                StaticInfo.StageIDs = stage.stages;
                StaticInfo.Difficultys = stage.difficulty;

                return false;
        }
        return false;
    }
    /// <summary>
    /// Static entry for the socket path. It sends the opened-stage request with
    /// StaticInfo.Setting.Uid, and the reply is handled by Process. The TheNet variant below reads
    /// StaticInfo.Setting.pn.uid instead.
    /// </summary>
    public static void LoginLoadData_Net()
    {
        GetOpenStageFinishInfo(StaticInfo.Setting.Uid);
    }
    /// <summary>
    /// The same request over TheNet, for the logins that make this object with new: the reply
    /// comes back to CallBack as Load_LEVELOPEN_Resp. The uid is the profile's, which each of their
    /// login answers sets.
    /// </summary>
    public void LoginLoadData_TheNet()
    {
        // Each TheNet request creates a fresh TheNet bound to CallBack, which is how every TheNet
        // reply in this class reaches the same handler.
        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).GetOpenStageFinishInfo(StaticInfo.Setting.pn.uid);
    }

    #region [请求章节数据]
    /// <summary>
    /// Builds the request body carrying the uid, sends it under CMD_GETOPENCHAPTERFINISH and raises
    /// isOnce. It returns true regardless of what Send does, so the result says nothing about
    /// delivery.
    /// </summary>
    public static bool GetOpenStageFinishInfo(string uid)
    {

        NET_RACEREQ race = new NET_RACEREQ();
        race.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETOPENCHAPTERFINISH, race);
        isOnce = true;
        return true;
    }
    #endregion
    #region [网络请求回调]

    /// <summary>
    /// Re-parses the raw dl.content into a fresh NET_DOWNLOAD through NetUtil.NetDataHandle. It
    /// then copies that result's category arrays and chapter onto dl and returns dl itself, so the
    /// caller's object is changed in place rather than replaced. cardExtraTypes is not among the
    /// copied fields, so the CARD branch reads the value the incoming object already had.
    /// </summary>
    private NET_DOWNLOAD copy(NET_DOWNLOAD dl)
    {
        NET_DOWNLOAD temp = (NET_DOWNLOAD)(NetUtil.NetDataHandle(new NET_DOWNLOAD(), dl.content));
        dl.Bags = temp.Bags;
        dl.Cars = temp.Cars;
        dl.Cards = temp.Cards;
        dl.ChengHaos = temp.ChengHaos;
        dl.Girls = temp.Girls;
        dl.Goods = temp.Goods;
        dl.Items = temp.Items;
        dl.Levels = temp.Levels;
        dl.Npcs = temp.Npcs;
        dl.Tasks = temp.Tasks;
        dl.Weapons = temp.Weapons;
        dl.chapter = temp.chapter;
        return dl;
    }

    /// <summary>
    /// Handler for every TheNet request made here, including the ones it sends itself. The download
    /// branch and the Challenge_ResultLevel_Resp branch each issue the next request from inside
    /// this method, which chains the replies. Nothing is done unless curStatuc is Wait. A
    /// connection result other than ConnectionSuccess sets Lost, which blocks all later replies.
    /// </summary>
    private void CallBack(short cmd, NetState code, object data)
    {
        if (curStatuc == LoginLoadData.Statuc.Wait)
        {
            // Logs at error level whenever the object is still waiting, whatever the result, and
            // again below for successful replies, together with the command.
            Debug.LogError("code" + code);
            if (code == NetState.ConnectionSuccess)
            {
                Debug.LogError("code" + code);
                Debug.LogError("cmd" + cmd);
                switch (cmd)
                {
                    // One reply per category. The category is decided by load[loadID], the code
                    // that was requested, and not by anything read from the reply itself.
                    case (short)ANetworkData.CMDLIST.Load_Download_Resp:

                        NET_DOWNLOAD dl = (NET_DOWNLOAD)data;

                        // The download is re-read from its content string before any category
                        // array is taken from it.
                        dl = copy(dl);
                        // A code that matches none of the cases stores nothing, but loadID is
                        // still advanced below, so the chain continues to the next category.
                        switch (load[loadID])
                        {
                            case (int)TheNet.Load.BAG:
                                Debug.Log("礼包");
                                Bag[] bs = dl.Bags;
                                StaticInfo.BagData = bs;
                                break;
                            case (int)TheNet.Load.GOOD:
                                Good[] gs = dl.Goods;
                                StaticInfo.GoodData = gs;
                                break;
                            case (int)TheNet.Load.ITEM:
                                Item[] its = dl.Items;
                                StaticInfo.ItemData = its;
                                break;
                            case (int)TheNet.Load.NPC:
                                Npc[] nps = dl.Npcs;
                                StaticInfo.NpcData = nps;
                                break;
                            case (int)TheNet.Load.WEAPON:
                                Weapon[] wep = dl.Weapons;
                                StaticInfo.WeaponData = wep;
                                break;
                            case (int)TheNet.Load.CAR:
                                Car[] cs = dl.Cars;
                                StaticInfo.CarData = cs;
                                break;
                            // Level definitions from the download go to StaticInfo.LevelData,
                            // which is separate from the ModelLevelData dictionary filled by
                            // LoadJsonCallback.
                            case (int)TheNet.Load.LEVEL:


                                Level[] ls = dl.Levels;
                                StaticInfo.LevelData = ls;
                                break;
                            case (int)TheNet.Load.TITLE:
                                ChengHao[] cht = dl.ChengHaos;
                                StaticInfo.titleData = cht;
                                break;
                            // The card category fills two fields: the card list, and the extra
                            // card types read directly from dl.
                            case (int)TheNet.Load.CARD:
                                Card[] cds = dl.Cards;
                                StaticInfo.CardData = cds;

                                CardType[] cts = dl.cardExtraTypes;
                                StaticInfo.CardType = cts;
                                break;
                            case (int)TheNet.Load.GIRL:
                                Girl[] gir = dl.Girls;
                                StaticInfo.GirlData = gir;
                                break;

                        }
                        // Example: after the reply for load[9], loadID becomes 10, which equals
                        // load.Length, so no further request is sent and Finish is set. After the
                        // reply for load[0], loadID becomes 1 and load[1] is requested. Categories
                        // are therefore fetched strictly one at a time.
                        loadID++;
                        if (loadID < load.Length)
                        {
                            // The next request goes through a new TheNet whose reply comes back
                            // here as another Load_Download_Resp.
                            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).DownLoad(load[loadID]);
                        }
                        else
                        {
                            // Marks the chain complete. Because CallBack acts only while the state
                            // is Wait, any further reply to this instance is ignored from here on.
                            curStatuc = LoginLoadData.Statuc.Finish;
                        }
                        break;
                    // Stores the tutorial step from the reply, then takes one of two follow-up
                    // requests. A step of 0 or 1 sets GuideUIOrderID to 1 and uploads
                    // StaticInfo.GuideStep. A step of 2 or more asks the server for the stored
                    // guide step instead. Either reply returns to this CallBack.
                    case (short)ANetworkData.CMDLIST.User_Tutorlevel_Get_Resp:
                        NET_TUTORLEVEL_GET brVar = (NET_TUTORLEVEL_GET)data;
                        //设置玩家激活过什么教程
                        StaticInfo.Setting.GuideOrderID = brVar.step;
                        if (StaticInfo.Setting.GuideOrderID <= 1)
                        {
                            StaticInfo.Setting.GuideUIOrderID = 1;
                            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).UploadNewHandGuide(StaticInfo.Setting.Uid, StaticInfo.GuideStep);//上传新手引导步骤
                        }
                        else
                        {
                            TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).GetNewHandGuide(StaticInfo.Setting.Uid); //请求新手引导步骤，用于判断玩家访问过的引导UI界面
                        }
                        break;
                    // Received with no action; curStatuc stays Wait, so later replies are still
                    // handled.
                    case (short)ANetworkData.CMDLIST.User_Tutorlevel_Get_Resp2:
                        break;
                    // Requests the category at the current loadID. Before any download has
                    // completed, loadID is 0, so this reply starts the chain with load[0].
                    case (short)ANetworkData.CMDLIST.Challenge_ResultLevel_Resp:
                        TheNet.CreateTheNet(new ANetworkData.ConnectedResult(CallBack)).DownLoad(load[loadID]);
                        break;
                    // Received with no action; the state stays Wait.
                    case (short)ANetworkData.CMDLIST.Challenge_rank_resp:
                        break;
                    // TheNet counterpart of Process. It starts the JSON loads, stores the stage
                    // status the same way Process does, and sets Finish straight away without
                    // waiting for the loads. LoadAllJsonCallback sets Finish again later. The
                    // daily-task request here uses NetWorking, whereas Process uses NetWorkingNew.
                    case (short)ANetworkData.CMDLIST.Load_LEVELOPEN_Resp:


                        LoadLevelModelData();

                        // The as-cast gives null when data is of another type, and the lines below
                        // read stage's fields directly.
                        StagesFinishingStatus stage = data as StagesFinishingStatus;
                        LevelDataHandler.SetStagesFinishingStatus(stage);
                        StaticInfo.StageIDs = stage.stages;
                        StaticInfo.Difficultys = stage.difficulty;
                        curStatuc = LoginLoadData.Statuc.Finish;
                        
                        // Appended after LoadLevelModelData has already started the loads. It
                        // reaches the delegate in time only if the loads have not yet driven
                        // json_index to LOAD_JSON_COUNT.
                        loadAllJsonCallback += delegate()
                        {
                            //向网络请求每日任务
                            NetWorkDailyTask.DefaultCenter().NetWorking(CMD.CMD_GETDAILYTASKINFO, NetWorkDailyTaskInfo);
                        };
                        break;
                }
            }
            else
            {
                // Any connection result other than success ends this instance's load; with Lost
                // set, the Wait guard drops all later replies.
                curStatuc = LoginLoadData.Statuc.Lost;
            }
        }
    }
    #endregion
    /// <summary>
    /// Called once by each JSON load when it finishes, in any order. Example: STRENGTHENCOST
    /// finishes and json_index becomes 1; the batch finishes and it becomes 2, which equals
    /// LOAD_JSON_COUNT. The counter is then reset, Finish is set and the queued handlers run. The
    /// null check is needed because invoking a null delegate throws. Clearing it afterwards stops
    /// the handlers from running again on a later cycle.
    /// </summary>
    private void LoadAllJsonCallback()
    {
        json_index++;

        //读取json全部加载完成
        if (json_index == LOAD_JSON_COUNT)
        {
            json_index = 0;
            curStatuc = LoginLoadData.Statuc.Finish;
            if (loadAllJsonCallback != null)
            {
                loadAllJsonCallback();
                loadAllJsonCallback = null;
            }
        }
    }

    /// <summary>
    /// Loads the STRENGTHENCOST table as raw text and parses it with LitJson's JsonMapper into a
    /// JsonData stored on GarageConfiguration. Passing LoadAllJsonCallback as the completion makes
    /// this load one of the two that LOAD_JSON_COUNT waits for.
    /// </summary>
    private void LoadStarengthenCost()
    {
        UIJsonManager.Get.LoadJsons<string>("STRENGTHENCOST",
            (jd) =>
            {
                GarageConfiguration.m_StrengthCostData = JsonMapper.ToObject(jd);
            },
            LoadAllJsonCallback);
    }

    private void LoadachievementData()
    {
        
    }

    /// <summary>
    /// 加载关卡数据
    /// </summary>
    private void LoadLevelModelData()
    {
        // Resets the counter before any load starts, so completions left over from an earlier
        // cycle cannot count toward this one.
        json_index = 0;
        // Records the start time, as Time.time seconds since the game started, at error level.
        Debug.LogError("开始读取json:" + Time.time);
        LoadachievementData();
        // Must be called on every cycle. Its completion is one of the two LoadAllJsonCallback
        // calls counted; leaving it out would stop json_index from reaching LOAD_JSON_COUNT.
        LoadStarengthenCost();
        // Table names handed to UIJsonManager in one batch. Their data reaches StaticInfo only
        // through the copy steps in LoadJsonCallback, so a table added here also needs a matching
        // step there.
        List<string> jsonNames = new List<string>();
        jsonNames.Add("ModelComboKill");
        jsonNames.Add("ModelLevelData");
        jsonNames.Add("ModelCheckPoint");
        jsonNames.Add("ModelCheckPointSpeed");
        jsonNames.Add("ModelCollider");
        jsonNames.Add("ModelColliderTarget");
        jsonNames.Add("ModelComboOvertake");
        jsonNames.Add("ModelGetFirst");
        jsonNames.Add("ModelInSky");
        jsonNames.Add("ModelKiller");
        jsonNames.Add("ModelKillerTarget");
        jsonNames.Add("ModelLimitBar");
        jsonNames.Add("ModelLimitCollider");
        jsonNames.Add("ModelLimitHp");
        jsonNames.Add("ModelLimitPickGoods");
        jsonNames.Add("ModelLiveGame");
        jsonNames.Add("ModelPickEndProp");
        jsonNames.Add("ModelPickTimeProp");
        jsonNames.Add("ModelSecuricar");
        jsonNames.Add("ModelThrillingOvertake");
        jsonNames.Add("ModelTimeLimit");
        jsonNames.Add("ModelAddScore");
        jsonNames.Add("ModelDeathRacingScore");
        jsonNames.Add("ModelKonckout");
        jsonNames.Add("ModelTeam");
        jsonNames.Add("ModelDisposeAlarm");
        jsonNames.Add("ModelEmergency");
        jsonNames.Add("ModelAloneBoss");
        jsonNames.Add("ModelAloneBoss2");
        jsonNames.Add("ModelAloneBoss3");
        jsonNames.Add("ModelRewardProp");
        jsonNames.Add("ModelPropType");
        jsonNames.Add("ModelNpcCreateType");
        jsonNames.Add("ModelNpcData");
        jsonNames.Add("ModelAINpcData");
        jsonNames.Add("ModelNpcProperty");
        jsonNames.Add("ModelPropCreateType");
        jsonNames.Add("ModelPropProperty");
        jsonNames.Add("ModelCreateMap");
        jsonNames.Add("ModelItemCreateType");
        jsonNames.Add("ModelItemProperty");
        jsonNames.Add("ModelChallenge");
        jsonNames.Add("ModelChallengeMission");
        jsonNames.Add("ModelChallengeAddScore");
        jsonNames.Add("ModelChallengePlane");
        jsonNames.Add("ModelChallengeLaser");
        jsonNames.Add("ModelChallengeMine");
        jsonNames.Add("ModelRewardSection");
        jsonNames.Add("ModelCameraConfig");
        jsonNames.Add("GuideCameraConfig");
        jsonNames.Add("BossWeapon");
        jsonNames.Add("Boss2Weapon");
        jsonNames.Add("Boss3Weapon");
        jsonNames.Add("ModelNpcAI");
        jsonNames.Add("ModelFixationSceneObj");
        jsonNames.Add("ModelArena");
        jsonNames.Add("ModelHurricane");
        jsonNames.Add("ModelMainLine");
        jsonNames.Add("vipInfo");
        jsonNames.Add("strength_buy_cost");
        jsonNames.Add("ModelGuideance");
        jsonNames.Add("chapter");
        jsonNames.Add("achievementConfigs");
        jsonNames.Add("CHALLENGECONFIG");
        jsonNames.Add("GuideConfig");
        jsonNames.Add("UIOpenConfig");
        jsonNames.Add("Strength");
        jsonNames.Add("EverydayLoginBase");
        jsonNames.Add("EVERYDAYTASKCONFIG");
        jsonNames.Add("arenaConfig");
        jsonNames.Add("giftDiamod");
        jsonNames.Add("friendConfig");
        jsonNames.Add("activityConfig");
        jsonNames.Add("ModelMaterialMapScene");
        jsonNames.Add("Sound");
        jsonNames.Add("Language");
        jsonNames.Add("JsonCAR");
        jsonNames.Add("CarGarageNum");
        jsonNames.Add("ShopConfig");
        jsonNames.Add("GameplayGuide");
        jsonNames.Add("modelUserAvatar");
        jsonNames.Add("CustomsPassDrama");
        jsonNames.Add("DramaCopywriting");
        jsonNames.Add("undergroundSpeedConfig");
        jsonNames.Add("Girl");
        jsonNames.Add("StrengthGirlEntity");
        jsonNames.Add("cards");
        jsonNames.Add("strengthCarPros");
        jsonNames.Add("strengthWeapon");
        jsonNames.Add("CardConfig");
        jsonNames.Add("strengthN2o");
        jsonNames.Add("ModelNameFront");

        // Batch load. Results arrive at LoadJsonCallback as MissModelManage, and
        // LoadAllJsonCallback runs when the batch finishes. Every field is null-checked before
        // use, so LoadJsonCallback copies whatever tables a given result carries.
        UIJsonManager.Get.LoadJson<MissModelManage>(jsonNames, LoadJsonCallback, LoadAllJsonCallback);
    }
    private void LoadActiveConfig()
    {
    }
    /// <summary>
    /// 读取好友的配置
    /// </summary>
    private void LoadFriendConfig()
    { }
    /// <summary>
    /// 读取夺宝的设置
    /// </summary>
    private void LoadTreasureConfig()
    {
    }
    /// <summary>
    /// 读取竞技场的配置
    /// </summary>
    private void LoadArenaConfig()
    {
    }
    /// <summary>
    /// 读取车辆显示配置
    /// </summary>
    private void LoadCarConfig()
    {
    }
    /// <summary>
    /// 读取成就的配置表
    /// </summary>
    private void LoadJsonAchievementConfig()
    {
    }
    /// <summary>
    /// 读取语音的配置
    /// </summary>
    private void LoadLanguageConfig()
    {
    }
    /// <summary>
    /// 读取玩家入口图标的显示范围配置
    /// </summary>
    private void LoadJsonUIOpenConfig()
    {
    }
    /// <summary>
    /// 读取玩家UI中指引框的引导范围配置
    /// </summary>
    private void LoadJsonGuideConfig()
    {
    }
    /// <summary>
    /// 读取挑战模式的配置
    /// </summary>
    private void LoadChallengeConfig()
    {
    }
    /// <summary>
    /// 读取体力配置
    /// </summary>
    private void LoadStrengthConfig()
    {
    }

    /// <summary>
    /// 读取每日登陆配置
    /// </summary>
    private void LoadDailyRewardConfig()
    {
    }

    /// <summary>
    /// 读取每日任务配置
    /// </summary>
    private void LoadDailyTaskConfig()
    {
    }

    

    /// <summary>
    /// 读取主线故事配置
    /// </summary>
    private void LoadChapterConfing()
    {
    }

    /// <summary>
    /// 每日任务网络请求数据回调
    /// </summary>
    /// <param name="data"></param>
    private void NetWorkDailyTaskInfo(object data)
    {
        // Daily-task reply. A result code of 0 means success, and any other code leaves the stored
        // tasks as they were. A successful reply with null datils also returns early. Otherwise
        // the store is cleaned before Init so old tasks do not mix with the new list.
        EveryDayTaskInfo taskInfo = data as EveryDayTaskInfo;
        if (taskInfo.result.result == 0)
        {
            if (taskInfo.datils == null)
                return;
            
            //每日任务的数据请求成功
            //清空数据
            DialyTaskData.DefaultCenter().Clean();
            //初始化数据
            DialyTaskData.DefaultCenter().Init(taskInfo.datils);
            
        }
    }
    

    #region [加载] 状态的刷新
    /// <summary>
    /// Copies one loaded MissModelManage into StaticInfo and its helpers; a null argument does
    /// nothing. Four patterns are used. Plain assignment replaces the stored value. Some
    /// dictionaries are rebuilt on each call, and a later row with the same key overwrites an
    /// earlier one. Other dictionaries are created once and guarded by ContainsKey, so the first
    /// row per key wins and entries survive later calls. Wrapper objects are created when null, and
    /// then only the fields present in this result are replaced.
    /// </summary>
    void LoadJsonCallback(MissModelManage missManage)
    {
        if (missManage != null)
        {
            // Each direct assignment like this replaces the stored value only when the result
            // carries the table, so a result without it leaves the earlier value in place.
            if (missManage.Sound != null)
            {
                StaticInfo.modelSound = missManage.Sound;
            }
            if (missManage.ModelNameFront != null)
            {
                StaticInfo.ModelNameFront = missManage.ModelNameFront;
            }
            if (missManage.ModelNameLast != null)
            {
                StaticInfo.ModelNameLast = missManage.ModelNameLast;
            }
            //卡牌静态数据     
            if (missManage.cardConfig != null)
            {
                StaticInfo.cardConfig = missManage.cardConfig;
            }

            //强化加速度     
            if (missManage.strengthN2o != null)
            {
                // Rebuilt from scratch whenever the table is present. The key is n2oLevel followed
                // by strengthLevel as text with no separator; for example, n2oLevel 3 and
                // strengthLevel 5 give "35". Lookups must build the key the same way, and a later
                // row with an equal key replaces an earlier one.
                StaticInfo.DicStrengthN2o = new Dictionary<string, StrengthN2o>();
                for (int i = 0; i < missManage.strengthN2o.Length; i++)
                {
                    StrengthN2o vn2o = missManage.strengthN2o[i];
                    StaticInfo.DicStrengthN2o[vn2o.n2oLevel.ToString() + vn2o.strengthLevel.ToString()] = vn2o;
                }
            }

            //强度最大等级数据
            if (missManage.strengthCard != null)
            {
                // Rebuilt from scratch and keyed by grade through the indexer, so for a repeated
                // grade the last row in the list is kept.
                StaticInfo.strengthCard = new Dictionary<int, StrengthCard>();
                for (int i = 0; i < missManage.strengthCard.Count; i++)
                {
                    StaticInfo.strengthCard[missManage.strengthCard[i].grade] = missManage.strengthCard[i];
                }
            }

            //强化卡牌     
            if (missManage.strengthCardExtra != null)
            {
                StaticInfo.strengthCardExtra = missManage.strengthCardExtra;
            }

            //强化武器      
            if (missManage.strengthWeapon != null)
            {
                StaticInfo.StrengthWeapon = new Dictionary<string, StrengthWeapon>();
                for (int i = 0; i < missManage.strengthWeapon.Length; i++)
                {
                    // The result is assigned to a string, so + joins the two values as text with
                    // no separator, for example a scale value S and level 3 give "S3". Lookups
                    // must concatenate them in the same order.
                    string nKey = missManage.strengthWeapon[i].userWeaponScale + missManage.strengthWeapon[i].strengthLevel;
                    StaticInfo.StrengthWeapon[nKey] = missManage.strengthWeapon[i];
                }
            }

            //车辆提升属性
            if (missManage.upgradeCarPros != null)
            {
                StaticInfo.upgradeCarPros = missManage.upgradeCarPros;
            }
            //强化车辆提升的属性
            if (missManage.strengthCarPros != null)
            {
                // Rebuilt on each call and keyed by CarScale; a repeated CarScale keeps the last
                // row.
                StaticInfo.strengthCarPros = new Dictionary<string, UpgradeCarPros>();
                for (int i = 0; i < missManage.strengthCarPros.Count; i++)
                {
                    StaticInfo.strengthCarPros[missManage.strengthCarPros[i].CarScale] = missManage.strengthCarPros[i];
                }
            }

            //地下赛车配置
            if (missManage.undergroundSpeedConfig != null)
            {
                StaticInfo.undergroundSpeedConfig = missManage.undergroundSpeedConfig;
            }
            //地下赛车的排行榜
            if (missManage.undergroundSpeedRank != null)
            {
                StaticInfo.undergroundSpeedRank = missManage.undergroundSpeedRank;
            }
            //排行榜基础信息
            if (missManage.dataRankBase != null)
            {
                StaticInfo.dataRankBase = missManage.dataRankBase;

            }
            //汽车信息
            if (missManage.JsonCAR != null)
            {
                // This writes the same StaticInfo.CarData that the TheNet CAR download writes, so
                // whichever of the two runs later decides the stored value.
                StaticInfo.CarData = missManage.JsonCAR;
            }
            
            //头像设置
            if (missManage.modelUserAvatar != null)
            {
                StaticInfo.modelUserAvatar = missManage.modelUserAvatar;
            }
            //关卡过关的剧情表
            if (missManage.CustomsPassDrama != null)
            {
                StaticInfo.CustomsPassDrama = missManage.CustomsPassDrama;
            }
            //文案表
            if (missManage.DramaCopywriting != null)
            {
                StaticInfo.DramaCopywriting = missManage.DramaCopywriting;
            }
            //玩法指南
            if (missManage.gameplayGuide != null)
            {
                StaticInfo.gameplayGuide = missManage.gameplayGuide;
            }
            //商场商店配置
            if (missManage.shopConfig != null)
            {
                StaticInfo.shopConfig = missManage.shopConfig;
            }
            //钻石商店配置
            if (missManage.diamondConfig != null)
            {
                StaticInfo.diamondConfig = missManage.diamondConfig;
            }
            //商场抽奖配置
            if (missManage.lottery != null)
            {
                StaticInfo.lottery = missManage.lottery;
            }

            //主线剧情配置
            if (missManage.chapter != null)
            {
                // The chapter wrapper is created on first use. Later calls replace only its
                // chapter field and keep the same object and any other fields it has.
                if (StaticInfo.MChapterConfig == null)
                {
                    StaticInfo.MChapterConfig = new ChatperConfig();
                }
                StaticInfo.MChapterConfig.chapter = missManage.chapter;
            }

            if (missManage.strength_buy_cost != null)
            {
                StaticInfo.strength_buy_cost = missManage.strength_buy_cost;
            }

            //成就配置
            if (missManage.achievementConfigs != null)
            {
                // Same lazy wrapper pattern: created once, with achievementConfigs replaced each
                // time the table is present.
                if (StaticInfo.AchievementConfig == null)
                {
                    StaticInfo.AchievementConfig = new AchievementConfig();
                }
                StaticInfo.AchievementConfig.achievementConfigs = missManage.achievementConfigs;
            }

            //挑战模式配置
            if (StaticInfo.MyChallengeConfig == null)
            {
                StaticInfo.MyChallengeConfig = new ChallengeConfig();
            }
            //全局配置
            if (missManage.challengeConfig != null)
            {
                StaticInfo.MyChallengeConfig.challengeConfig = missManage.challengeConfig;
            }
            //全局物品获取
            if (missManage.challengeItem != null)
            {
                StaticInfo.MyChallengeConfig.challengeItem = missManage.challengeItem;
            }
            //任务
            if (missManage.task != null)
            {
                StaticInfo.MyChallengeConfig.task = missManage.task;
            }
            //帮助
            if (missManage.challengeHelp != null)
            {
                StaticInfo.MyChallengeConfig.challengeHelp = missManage.challengeHelp;
            }
            //复活次数
            if (missManage.challengeRevive != null)
            {
                StaticInfo.MyChallengeConfig.challengeRevive = missManage.challengeRevive;
                // The reset-cost dictionary is filled only while it is empty, so the first revive
                // table loaded is kept and later ones change only MyChallengeConfig. Each entry
                // maps reviveCount to the first element of its cost. Every cost needs at least one
                // element, and a repeated reviveCount in one table makes Dictionary.Add throw.
                if (GameResetConfig.GetDic().Count == 0)
                {
                    for (int i = 0; i < StaticInfo.MyChallengeConfig.challengeRevive.Count; i++)
                    {
                        GameResetConfig.GetDic().Add(StaticInfo.MyChallengeConfig.challengeRevive[i].reviveCount, StaticInfo.MyChallengeConfig.challengeRevive[i].cost[0]);
                    }
                }

            }


            //玩家指引配置
            if (missManage.GuideConfig != null)
            {
                // Lazy wrapper: created on first use, then its GuideConfig replaced whenever the
                // table is present.
                if (StaticInfo.PlayerGuideConfig == null)
                {
                    StaticInfo.PlayerGuideConfig = new PlayerGuideConfig();
                }
                StaticInfo.PlayerGuideConfig.GuideConfig = missManage.GuideConfig;
            }
            //玩家UI界面配置
            if (missManage.UIOpenConfig != null)
            {
                // Same pattern for the UI-open wrapper; an existing PlayerUIOpenConfig instance is
                // kept and only its UIOpenConfig field changes.
                if (StaticInfo.PlayerUIOpenConfig == null)
                {
                    StaticInfo.PlayerUIOpenConfig = new PlayerUIOpenConfig();
                }
                StaticInfo.PlayerUIOpenConfig.UIOpenConfig = missManage.UIOpenConfig;
            }

            //体力配置
            if (StaticInfo.strength == null)
            {
                // The strength wrapper is created if needed. The six fields below are copied
                // without a null check, so every call overwrites them with whatever this result
                // holds. The two cost fields are replaced only when present.
                StaticInfo.strength = new Strength();
            }
            StaticInfo.strength.send_strength = missManage.send_strength;
            StaticInfo.strength.send_cd = missManage.send_cd;
            StaticInfo.strength.send_strength_expire_days = missManage.send_strength_expire_days;
            StaticInfo.strength.init_strength = missManage.init_strength;
            StaticInfo.strength.recover_point = missManage.recover_point;
            StaticInfo.strength.recover_interval = missManage.recover_interval;
            if (missManage.commonlevel_cost != null)
            {
                StaticInfo.strength.commonlevel_cost = missManage.commonlevel_cost;
            }
            if (missManage.speciallevel_cost != null)
            {
                StaticInfo.strength.speciallevel_cost = missManage.speciallevel_cost;
            }

            //每日登陆配置
            if (StaticInfo.DialyRewardConfig == null)
            {
                StaticInfo.DialyRewardConfig = new EverydayLoginConfig();
            }

            if (missManage.EverydayLoginBase != null)
            {
                StaticInfo.DialyRewardConfig.EverydayLoginBase = missManage.EverydayLoginBase;
            }
            if (missManage.continuousLoginAward != null)
            {
                StaticInfo.DialyRewardConfig.continuousLoginAward = missManage.continuousLoginAward;
            }
            if (missManage.accumulateLoginAward != null)
            {
                StaticInfo.DialyRewardConfig.accumulateLoginAward = missManage.accumulateLoginAward;
            }
            //每日任务配置 
            if (missManage.everyDayTaskConfig != null)
            {
                // Both daily-task tables share one wrapper. Either branch can create it, so it
                // exists whichever of the two tables arrives first, and each branch sets only its
                // own field.
                if (StaticInfo.DialyTaskConfig == null)
                {
                    StaticInfo.DialyTaskConfig = new EveryDayTaskConfig();
                }
                StaticInfo.DialyTaskConfig.everyDayTaskConfig = missManage.everyDayTaskConfig;
            }

            //每日任务达成条件
            if (missManage.everyDayTaskCondition != null)
            {
                if (StaticInfo.DialyTaskConfig == null)
                {
                    StaticInfo.DialyTaskConfig = new EveryDayTaskConfig();
                }
                StaticInfo.DialyTaskConfig.everyDayTaskCondition = missManage.everyDayTaskCondition;
            }

            //竞技场主界面
            if (StaticInfo.ArenaConfig == null)
            {
                StaticInfo.ArenaConfig= new ArenaViewConfig();
            }
            if (missManage.arenaConfig != null)
            {
                StaticInfo.ArenaConfig.arenaConfig = missManage.arenaConfig;
            }

            if (missManage.arenaRank != null)
            {
                StaticInfo.ArenaConfig.arenaRank = missManage.arenaRank;
            }
            if (missManage.oneRank != null)
            {
                StaticInfo.ArenaConfig.oneRank = missManage.oneRank;
            }
            
            //夺宝配置
            if (StaticInfo.TreasureConfig == null)
            {
                StaticInfo.TreasureConfig = new SnatchConfig();
            }
            if (missManage.giftDiamod != null)
            {
                StaticInfo.TreasureConfig.giftDiamod = missManage.giftDiamod;
            }
            if (missManage.giftGold != null)
            {
                StaticInfo.TreasureConfig.giftGold = missManage.giftGold;
            }

            //我的好友配置
            if (StaticInfo.FriendConfig == null)
            {
                StaticInfo.FriendConfig = new PlayerFriendConfig();
            }
            if (missManage.friendConfig != null)
            {
                StaticInfo.FriendConfig.friendConfig = missManage.friendConfig;
            }
            if (missManage.startFriend != null)
            {
                StaticInfo.FriendConfig.startFriend = missManage.startFriend;
            }
            if (missManage.gatherFriend != null)
            {
                StaticInfo.FriendConfig.gatherFriend = missManage.gatherFriend;
            }
            //我的活动
            if (StaticInfo.MyActiveityConfig == null)
            {
                StaticInfo.MyActiveityConfig = new ActiveityCenterConfig();
            }
            //全局配置
            if (missManage.activityConfig != null)
            {
                StaticInfo.MyActiveityConfig.activityConfig = missManage.activityConfig;
            }
            //赛车工坊
            if (missManage.passLevelActivity != null)
            {
                StaticInfo.MyActiveityConfig.passLevelActivity = missManage.passLevelActivity;
            }
            //赠送
            if (missManage.giveMaterial != null)
            {
                StaticInfo.MyActiveityConfig.giveMaterial = missManage.giveMaterial;
            }
            //夺宝
            if (missManage.feeSnatch != null)
            {
                StaticInfo.MyActiveityConfig.feeSnatch = missManage.feeSnatch;
            }
    
            //美女信息
            if (missManage.Girl != null)
            {
                // This shares StaticInfo.GirlData with the TheNet GIRL download, so the later of
                // the two writes is the one kept.
                StaticInfo.GirlData = missManage.Girl;
            }
            //女神强化配置
            if (missManage.strengthGirlEntity != null)
            {
                StaticInfo.GirlStrengthData = missManage.strengthGirlEntity;
            }
            //卡牌静态数据
            if (missManage.cards != null)
            {
                StaticInfo.cardSaleData = missManage.cards;
            }

            //语言初始化
            if (missManage.Language != null)
            {
                // Each result that carries Language builds a new config wrapper and re-initialises
                // the shared LanguageManager with it.
                ModelLanguageConfig _ModelLanguageConfig = new ModelLanguageConfig();
                _ModelLanguageConfig.Language = missManage.Language;
                LanguageManager.sharedLanguageManager.Init(_ModelLanguageConfig);
            }
            //按钮配置初始化
            if (missManage.ButtonStyle != null)
            {
                // The dictionary is created inside the loop, so an empty list leaves it null.
                // Entries are written through the indexer, so a repeated ButtonId keeps the last
                // row, and entries from earlier calls remain.
                for (int i = 0; i < missManage.ButtonStyle.Count; i++)
                {
                    if (StaticInfo.DirModelButtonSyle == null)
                    {
                        StaticInfo.DirModelButtonSyle = new Dictionary<string, ButtonStyle>();
                    }
                    StaticInfo.DirModelButtonSyle[missManage.ButtonStyle[i].ButtonId] = missManage.ButtonStyle[i];
                }
            }
            if (missManage.ModelButtonType != null)
            {
                // Same pattern keyed by Id: created on the first row, last row per Id kept,
                // earlier entries not cleared.
                for (int i = 0; i < missManage.ModelButtonType.Count; i++)
                {
                    if (StaticInfo.DirModelButtonType == null)
                    {
                        StaticInfo.DirModelButtonType = new Dictionary<string, ModelButtonType>();
                    }
                    StaticInfo.DirModelButtonType[missManage.ModelButtonType[i].Id] = missManage.ModelButtonType[i];
                }
            }
            if (missManage.ModelMaterialMapScene != null)
            {
                // Same pattern keyed by MaterialId.
                for (int i = 0; i < missManage.ModelMaterialMapScene.Count; i++)
                {
                    if (StaticInfo.DirModelMaterialMapScene == null)
                    {
                        StaticInfo.DirModelMaterialMapScene = new Dictionary<string, ModelMaterialMapScene>();
                    }
                    StaticInfo.DirModelMaterialMapScene[missManage.ModelMaterialMapScene[i].MaterialId] = missManage.ModelMaterialMapScene[i];
                }
            }

            if (missManage.ModelLevelData != null)
            {
                // Created on the first row and guarded by ContainsKey, so the first row per
                // LevelID is kept. For example, two rows with LevelID 101 leave the first one
                // stored. A later call cannot refresh an ID already present.
                for (int i = 0; i < missManage.ModelLevelData.Length; ++i)
                {
                    if (StaticInfo.ModelLevelData == null)
                    {
                        StaticInfo.ModelLevelData = new Dictionary<int, ModelLevelData>();
                    }
                    if (!StaticInfo.ModelLevelData.ContainsKey(missManage.ModelLevelData[i].LevelID))
                    {
                        StaticInfo.ModelLevelData.Add(missManage.ModelLevelData[i].LevelID, missManage.ModelLevelData[i]);
                    }
                }
            }
            if (missManage.vipInfo != null)
            {
                StaticInfo.vipInfo = missManage.vipInfo;


            }
            if (missManage.ModelCheckPoint != null)
            {
                StaticInfo.ModelCheckPoint = missManage.ModelCheckPoint;
            }
            if (missManage.ModelCheckPointSpeed != null)
            {
                StaticInfo.ModelCheckPointSpeed = missManage.ModelCheckPointSpeed;
            }
            if (missManage.ModelCollider != null)
            {
                StaticInfo.ModelCollider = missManage.ModelCollider;
            }
            if (missManage.ModelColliderTarget != null)
            {
                StaticInfo.ModelColliderTarget = missManage.ModelColliderTarget;
            }
            if (missManage.ModelComboOvertake != null)
            {
                StaticInfo.ModelComboOvertake = missManage.ModelComboOvertake;
            }
            if (missManage.ModelComboKill != null)
            {
                StaticInfo.ModelComboKill = missManage.ModelComboKill;
            }
            if (missManage.ModelGetFirst != null)
            {
                StaticInfo.ModelGetFirst = missManage.ModelGetFirst;
            }
            if (missManage.ModelInSky != null)
            {
                StaticInfo.ModelInSky = missManage.ModelInSky;
            }
            if (missManage.ModelKiller != null)
            {
                StaticInfo.ModelKiller = missManage.ModelKiller;
            }
            if (missManage.ModelKillerTarget != null)
            {
                StaticInfo.ModelKillerTarget = missManage.ModelKillerTarget;
            }
            if (missManage.ModelMainLine != null)
            {
                // First row per id is kept, with the dictionary created on the first row.
                for (int i = 0; i < missManage.ModelMainLine.Length; ++i)
                {
                    if (StaticInfo.ModelMainLine == null)
                    {
                        StaticInfo.ModelMainLine = new Dictionary<string, ModelMainLine>();
                    }
                    if (!StaticInfo.ModelMainLine.ContainsKey(missManage.ModelMainLine[i].id))
                    {
                        StaticInfo.ModelMainLine.Add(missManage.ModelMainLine[i].id, missManage.ModelMainLine[i]);
                    }
                }
                //唯一处理的地方
                //为了通用数据获取，写在后面，仅执行一次
                MainLineTaskStatic.LoadUserMainTask(missManage.ModelMainLine[missManage.ModelMainLine.Length-1]);

            }
            if (missManage.ModelLimitBar != null)
            {
                StaticInfo.ModelLimitBar = missManage.ModelLimitBar;
            }
            if (missManage.ModelLimitCollider != null)
            {
                StaticInfo.ModelLimitCollider = missManage.ModelLimitCollider;
            }
            if (missManage.ModelLimitHp != null)
            {
                StaticInfo.ModelLimitHp = missManage.ModelLimitHp;
            }
            if (missManage.ModelLimitPickGoods != null)
            {
                StaticInfo.ModelLimitPickGoods = missManage.ModelLimitPickGoods;
            }
            if (missManage.ModelLiveGame != null)
            {
                StaticInfo.ModelLiveGame = missManage.ModelLiveGame;
            }
            if (missManage.ModelPickEndProp != null)
            {
                StaticInfo.ModelPickEndProp = missManage.ModelPickEndProp;
            }
            if (missManage.ModelPickTimeProp != null)
            {
                StaticInfo.ModelPickTimeProp = missManage.ModelPickTimeProp;
            }
            if (missManage.ModelSecuricar != null)
            {
                StaticInfo.ModelSecuricar = missManage.ModelSecuricar;
            }
            if (missManage.ModelThrillingOvertake != null)
            {
                StaticInfo.ModelThrillingOvertake = missManage.ModelThrillingOvertake;
            }
            if (missManage.ModelTimeLimit != null)
            {
                StaticInfo.ModelTimeLimit = missManage.ModelTimeLimit;
            }
            if (missManage.ModelAddScore != null)
            {
                StaticInfo.ModelAddScore = missManage.ModelAddScore;
            }
            if (missManage.ModelKonckout != null)
            {
                StaticInfo.ModelKonckout = missManage.ModelKonckout;
            }
            if (missManage.ModelTeam != null)
            {
                StaticInfo.ModelTeam = missManage.ModelTeam;
            }
            if (missManage.ModelDisposeAlarm != null)
            {
                StaticInfo.ModelDisposeAlarm = missManage.ModelDisposeAlarm;
            }
            if (missManage.ModelEmergency != null)
            {
                StaticInfo.ModelEmergency = missManage.ModelEmergency;
            }
            if (missManage.ModelViaduct != null)
            {
                StaticInfo.ModelViaduct = missManage.ModelViaduct;
            }
            // The three boss tables use the same first-wins pattern keyed by BossType, each into
            // its own dictionary created on the first row.
            if (missManage.ModelAloneBoss != null)
            {
                for (int i = 0; i < missManage.ModelAloneBoss.Length; ++i)
                {
                    if (StaticInfo.ModelAloneBoss == null)
                    {
                        StaticInfo.ModelAloneBoss = new Dictionary<int, ModelAloneBoss>();
                    }
                    if (!StaticInfo.ModelAloneBoss.ContainsKey(missManage.ModelAloneBoss[i].BossType))
                    {
                        StaticInfo.ModelAloneBoss.Add(missManage.ModelAloneBoss[i].BossType, missManage.ModelAloneBoss[i]);
                    }
                }
            }
            if (missManage.ModelAloneBoss2 != null)
            {
                for (int i = 0; i < missManage.ModelAloneBoss2.Length; ++i)
                {
                    if (StaticInfo.ModelAloneBoss2 == null)
                    {
                        StaticInfo.ModelAloneBoss2 = new Dictionary<int, ModelAloneBoss2>();
                    }
                    if (!StaticInfo.ModelAloneBoss2.ContainsKey(missManage.ModelAloneBoss2[i].BossType))
                    {
                        StaticInfo.ModelAloneBoss2.Add(missManage.ModelAloneBoss2[i].BossType, missManage.ModelAloneBoss2[i]);
                    }
                }
            }
            if (missManage.ModelAloneBoss3 != null)
            {
                for (int i = 0; i < missManage.ModelAloneBoss3.Length; ++i)
                {
                    if (StaticInfo.ModelAloneBoss3 == null)
                    {
                        StaticInfo.ModelAloneBoss3 = new Dictionary<int, ModelAloneBoss3>();
                    }
                    if (!StaticInfo.ModelAloneBoss3.ContainsKey(missManage.ModelAloneBoss3[i].BossType))
                    {
                        StaticInfo.ModelAloneBoss3.Add(missManage.ModelAloneBoss3[i].BossType, missManage.ModelAloneBoss3[i]);
                    }
                }
            }
            if (missManage.ModelGuideance != null)
            {
                StaticInfo.ModelGuideance = missManage.ModelGuideance;
            }
            if (missManage.GuidanceCopywriting != null)
            {
                StaticInfo.GuidanceCopywriting = missManage.GuidanceCopywriting;
            }
            //奖励道具为Root道具类型
            if (missManage.ModelRewardProp != null)
            {
                // Each RewardType entry has the form name=count, split at '='. For example, "X=50"
                // stores type "X" with count 50. An entry without '=' makes str[1] throw, and a
                // count that is not an integer makes int.Parse throw. The first row per OtherID is
                // kept.
                if (StaticInfo.ExcessiveRewardProp == null)
                {
                    StaticInfo.ExcessiveRewardProp = new Dictionary<string, ExcessiveRewardProp>();
                }
                for (int i = 0; i < missManage.ModelRewardProp.Length; ++i)
                {
                    string _Key = missManage.ModelRewardProp[i].OtherID;
                    if (!StaticInfo.ExcessiveRewardProp.ContainsKey(_Key))
                    {
                        string[] _RewardTypes = missManage.ModelRewardProp[i].RewardType;
                        ExcessiveRewardProp _excessiveRewardProp = new ExcessiveRewardProp();
                        _excessiveRewardProp.RewardType = new string[_RewardTypes.Length];
                        _excessiveRewardProp.RewardCount = new int[_RewardTypes.Length];
                        for (int j = 0; j < _RewardTypes.Length; j++)
                        {
                            string[] str = _RewardTypes[j].Split('=');
                            _excessiveRewardProp.RewardType[j] = str[0];
                            _excessiveRewardProp.RewardCount[j] = int.Parse(str[1]);
                        }
                        StaticInfo.ExcessiveRewardProp.Add(_Key, _excessiveRewardProp);

                    }
                }
            }
            if (missManage.ModelPropType != null)
            {
                // Lazily created dictionaries keyed by OtherID; the first row for each key wins,
                // here and in the NPC tables that follow.
                for (int i = 0; i < missManage.ModelPropType.Length; ++i)
                {
                    if (StaticInfo.ModelPropType == null)
                    {
                        StaticInfo.ModelPropType = new Dictionary<string, ModelPropType>();
                    }
                    if (!StaticInfo.ModelPropType.ContainsKey(missManage.ModelPropType[i].OtherID))
                    {
                        StaticInfo.ModelPropType.Add(missManage.ModelPropType[i].OtherID, missManage.ModelPropType[i]);
                    }
                }
            }
            if (missManage.ModelNpcCreateType != null)
            {
                for (int i = 0; i < missManage.ModelNpcCreateType.Length; ++i)
                {
                    if (StaticInfo.ModelNpcCreateType == null)
                    {
                        StaticInfo.ModelNpcCreateType = new Dictionary<string, ModelNpcCreateType>();
                    }
                    string _Key = missManage.ModelNpcCreateType[i].OtherID;
                    if (!StaticInfo.ModelNpcCreateType.ContainsKey(_Key))
                    {
                        StaticInfo.ModelNpcCreateType.Add(_Key, missManage.ModelNpcCreateType[i]);
                    }
                }
            }
            if (missManage.ModelNpcProperty != null)
            {
                for (int i = 0; i < missManage.ModelNpcProperty.Length; ++i)
                {
                    if (StaticInfo.ModelNpcProperty == null)
                    {
                        // Keyed by an integer OtherID, unlike the string-keyed prop and
                        // create-type tables above.
                        StaticInfo.ModelNpcProperty = new Dictionary<int, ModelNpcProperty>();
                    }
                    if (!StaticInfo.ModelNpcProperty.ContainsKey(missManage.ModelNpcProperty[i].OtherID))
                    {
                        StaticInfo.ModelNpcProperty.Add(missManage.ModelNpcProperty[i].OtherID, missManage.ModelNpcProperty[i]);
                    }
                }
            }
            if (missManage.ModelNpcData != null)
            {
                for (int i = 0; i < missManage.ModelNpcData.Length; ++i)
                {
                    if (StaticInfo.ModelNpcData == null)
                    {
                        StaticInfo.ModelNpcData = new Dictionary<int, ModelNpcData>();
                    }
                    if (!StaticInfo.ModelNpcData.ContainsKey(missManage.ModelNpcData[i].OtherID))
                    {
                        StaticInfo.ModelNpcData.Add(missManage.ModelNpcData[i].OtherID, missManage.ModelNpcData[i]);
                    }
                }
            }
            if (missManage.ModelAINpcData != null)
            {
                for (int i = 0; i < missManage.ModelAINpcData.Length; ++i)
                {
                    if (StaticInfo.ModelAINpcData == null)
                    {
                        StaticInfo.ModelAINpcData = new Dictionary<int, ModelAINpcData>();
                    }
                    if (!StaticInfo.ModelAINpcData.ContainsKey(missManage.ModelAINpcData[i].OtherID))
                    {
                        StaticInfo.ModelAINpcData.Add(missManage.ModelAINpcData[i].OtherID, missManage.ModelAINpcData[i]);
                    }
                }
            }
            if (missManage.ModelPropCreateType != null)
            {
                // Unlike the tables above, this dictionary is created before the loop, so an empty
                // array still leaves a non-null empty dictionary.
                if (StaticInfo.ModelPropCreateType == null)
                {
                    StaticInfo.ModelPropCreateType = new Dictionary<string, ModelPropCreateType>();
                }
                for (int i = 0; i < missManage.ModelPropCreateType.Length; ++i)
                {
                    if (!StaticInfo.ModelPropCreateType.ContainsKey(missManage.ModelPropCreateType[i].OtherID))
                    {
                        StaticInfo.ModelPropCreateType.Add(missManage.ModelPropCreateType[i].OtherID, missManage.ModelPropCreateType[i]);
                    }
                }
            }
            if (missManage.ModelPropProperty != null)
            {
                // The raw array is replaced on every call, while the dictionary keeps the first
                // row per OtherID across calls, so after a second load the two views can hold
                // different rows for the same OtherID.
                StaticInfo.ModelPropPropertyList = missManage.ModelPropProperty;
                if (StaticInfo.ModelPropProperty == null)
                {
                    StaticInfo.ModelPropProperty = new Dictionary<int, ModelPropProperty>();
                }
                for (int i = 0; i < missManage.ModelPropProperty.Length; ++i)
                {
                    if (!StaticInfo.ModelPropProperty.ContainsKey(missManage.ModelPropProperty[i].OtherID))
                    {
                        StaticInfo.ModelPropProperty.Add(missManage.ModelPropProperty[i].OtherID, missManage.ModelPropProperty[i]);
                    }
                }
            }

            // Created before the loop and first-wins per OtherID; the item tables below follow the
            // same pattern.
            if (missManage.ModelCreateMap != null)
            {
                if (StaticInfo.ModelCreateMap == null)
                {
                    StaticInfo.ModelCreateMap = new Dictionary<string, ModelCreateMap>();
                }
                for (int i = 0; i < missManage.ModelCreateMap.Length; ++i)
                {
                    if (!StaticInfo.ModelCreateMap.ContainsKey(missManage.ModelCreateMap[i].OtherID))
                    {
                        StaticInfo.ModelCreateMap.Add(missManage.ModelCreateMap[i].OtherID, missManage.ModelCreateMap[i]);
                    }
                }
            }
            if (missManage.ModelItemCreateType != null)
            {
                if (StaticInfo.ModelItemCreateType == null)
                {
                    StaticInfo.ModelItemCreateType = new Dictionary<string, ModelItemCreateType>();
                }
                for (int i = 0; i < missManage.ModelItemCreateType.Length; ++i)
                {
                    if (!StaticInfo.ModelItemCreateType.ContainsKey(missManage.ModelItemCreateType[i].OtherID))
                    {
                        StaticInfo.ModelItemCreateType.Add(missManage.ModelItemCreateType[i].OtherID, missManage.ModelItemCreateType[i]);
                    }
                }
            }
            if (missManage.ModelItemProperty != null)
            {
                if (StaticInfo.ModelItemProperty == null)
                {
                    StaticInfo.ModelItemProperty = new Dictionary<int, ModelItemProperty>();
                }
                for (int i = 0; i < missManage.ModelItemProperty.Length; ++i)
                {
                    if (!StaticInfo.ModelItemProperty.ContainsKey(missManage.ModelItemProperty[i].OtherID))
                    {
                        StaticInfo.ModelItemProperty.Add(missManage.ModelItemProperty[i].OtherID, missManage.ModelItemProperty[i]);
                    }
                }
            }

            if (missManage.ModelChallengeMission != null)
            {
                // Keyed by id rather than OtherID, still first-wins across calls.
                if (StaticInfo.ModelChallengeMission == null)
                {
                    StaticInfo.ModelChallengeMission = new Dictionary<string, ModelChallengeMission>();
                }
                for (int i = 0; i < missManage.ModelChallengeMission.Length; ++i)
                {
                    if (!StaticInfo.ModelChallengeMission.ContainsKey(missManage.ModelChallengeMission[i].id))
                    {
                        StaticInfo.ModelChallengeMission.Add(missManage.ModelChallengeMission[i].id, missManage.ModelChallengeMission[i]);
                    }
                }
            }
            // Direct assignments: each replaces the stored table when present, including the
            // challenge, section and death-racing tables below.
            if (missManage.ModelChallenge != null)
            {
                StaticInfo.ModelChallenge = missManage.ModelChallenge;
            }
            if (missManage.ModelChallengeAddScore != null)
            {
                StaticInfo.ModelChallengeAddScore = missManage.ModelChallengeAddScore;
            }
            if (missManage.ModelChallengePlane != null)
            {
                StaticInfo.ModelChallengePlane = missManage.ModelChallengePlane;
            }
            if (missManage.ModelChallengeLaser != null)
            {
                StaticInfo.ModelChallengeLaser = missManage.ModelChallengeLaser;
            }
            if (missManage.ModelChallengeMine != null)
            {
                StaticInfo.ModelChallengeMine = missManage.ModelChallengeMine;
            }
            //剧情特效
            if (missManage.ModelRewardSection != null)
            {
                StaticInfo.ModelRewardSection = missManage.ModelRewardSection;
            }
            //死亡赛车配置
            if (missManage.ModelDeathRacingScore != null)
            {
                StaticInfo.ModelDeathRacingScore = missManage.ModelDeathRacingScore;
            }
            // The three boss weapon tables go into separate string-keyed dictionaries, each
            // created before its loop and kept first-wins per OtherID.
            if (missManage.BossWeapon != null)
            {
                if (StaticInfo.ModelBossWeapon == null)
                {
                    StaticInfo.ModelBossWeapon = new Dictionary<string, ModelBossWeapon>();
                }
                for (int i = 0; i < missManage.BossWeapon.Length; ++i)
                {
                    if (!StaticInfo.ModelBossWeapon.ContainsKey(missManage.BossWeapon[i].OtherID))
                    {
                        StaticInfo.ModelBossWeapon.Add(missManage.BossWeapon[i].OtherID, missManage.BossWeapon[i]);
                    }
                }
            }
            if (missManage.Boss2Weapon != null)
            {
                if (StaticInfo.ModelBoss2Weapon == null)
                {
                    StaticInfo.ModelBoss2Weapon = new Dictionary<string, ModelBoss2Weapon>();
                }
                for (int i = 0; i < missManage.Boss2Weapon.Length; ++i)
                {
                    if (!StaticInfo.ModelBoss2Weapon.ContainsKey(missManage.Boss2Weapon[i].OtherID))
                    {
                        StaticInfo.ModelBoss2Weapon.Add(missManage.Boss2Weapon[i].OtherID, missManage.Boss2Weapon[i]);
                    }
                }
            }
            if (missManage.Boss3Weapon != null)
            {
                if (StaticInfo.ModelBoss3Weapon == null)
                {
                    StaticInfo.ModelBoss3Weapon = new Dictionary<string, ModelBoss3Weapon>();
                }
                for (int i = 0; i < missManage.Boss3Weapon.Length; ++i)
                {
                    if (!StaticInfo.ModelBoss3Weapon.ContainsKey(missManage.Boss3Weapon[i].OtherID))
                    {
                        StaticInfo.ModelBoss3Weapon.Add(missManage.Boss3Weapon[i].OtherID, missManage.Boss3Weapon[i]);
                    }
                }
            }
            // Integer-keyed, first-wins dictionaries for NPC AI, fixed scene objects and the two
            // camera tables.
            if (missManage.ModelNpcAI != null)
            {
                if (StaticInfo.ModelNpcAI == null)
                {
                    StaticInfo.ModelNpcAI = new Dictionary<int, ModelNpcAI>();
                }
                for (int i = 0; i < missManage.ModelNpcAI.Length; ++i)
                {
                    if (!StaticInfo.ModelNpcAI.ContainsKey(missManage.ModelNpcAI[i].OtherID))
                    {
                        StaticInfo.ModelNpcAI.Add(missManage.ModelNpcAI[i].OtherID, missManage.ModelNpcAI[i]);
                    }
                }
            }
            if (missManage.ModelFixationSceneObj != null)
            {
                if (StaticInfo.ModelFixationSceneObj == null)
                {
                    StaticInfo.ModelFixationSceneObj = new Dictionary<int, ModelFixationSceneObj>();
                }
                for (int i = 0; i < missManage.ModelFixationSceneObj.Length; ++i)
                {
                    if (!StaticInfo.ModelFixationSceneObj.ContainsKey(missManage.ModelFixationSceneObj[i].OtherID))
                    {
                        StaticInfo.ModelFixationSceneObj.Add(missManage.ModelFixationSceneObj[i].OtherID, missManage.ModelFixationSceneObj[i]);
                    }
                }
            }
            if (missManage.ModelCameraConfig != null)
            {
                if (StaticInfo.ModelCameraConfig == null)
                {
                    StaticInfo.ModelCameraConfig = new Dictionary<int, ModelCameraConfig>();
                }
                for (int i = 0; i < missManage.ModelCameraConfig.Length; ++i)
                {
                    if (!StaticInfo.ModelCameraConfig.ContainsKey(missManage.ModelCameraConfig[i].OtherID))
                    {
                        StaticInfo.ModelCameraConfig.Add(missManage.ModelCameraConfig[i].OtherID, missManage.ModelCameraConfig[i]);
                    }
                }
            }
            if (missManage.GuideCameraConfig != null)
            {
                if (StaticInfo.GuideCameraConfig == null)
                {
                    StaticInfo.GuideCameraConfig = new Dictionary<int, GuideCameraConfig>();
                }
                for (int i = 0; i < missManage.GuideCameraConfig.Length; ++i)
                {
                    if (!StaticInfo.GuideCameraConfig.ContainsKey(missManage.GuideCameraConfig[i].OtherID))
                    {
                        StaticInfo.GuideCameraConfig.Add(missManage.GuideCameraConfig[i].OtherID, missManage.GuideCameraConfig[i]);
                    }
                }
            }
            //竞技场
            if (missManage.ModelArena != null)
            {
                // The last two tables are plain assignments, replacing any value stored by an
                // earlier call.
                StaticInfo.ModelArena = missManage.ModelArena;
            }
            //颶风模式
            if (missManage.ModelHurricane != null)
            {
                StaticInfo.ModelHurricane = missManage.ModelHurricane;
            }
        }
    }
    #endregion
}
