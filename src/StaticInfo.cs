/*
 * Process-wide store of static fields and properties that other code fills with configuration
 * tables, player and match state, UI objects and flags, and reads back wherever needed. Because
 * everything is static, values outlive scene loads for the life of the app domain, and any class
 * may overwrite them; there is no locking and no change notification. Most members are plain
 * storage with only their initial values set here. The only logic is the lazily created
 * GotoSceneLog list, the ServerTime property that keeps a seconds offset from the local clock, and
 * SetGameModel, which assigns GameModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf.Meta;
using LitJson;

public class StaticInfo
{
    /// <summary>
    /// Stays null until the first GotoSceneLog read, and again whenever null is assigned through
    /// that property's setter.
    /// </summary>
    private static ArrayList _gotoSceneLog = null;

    /// <summary>
    /// Starts false; nothing in this class switches it.
    /// </summary>
    public static bool isDynamicUpdate = false;			//动态加载模型的开关

    /// <summary>
    /// The literal is only the starting value; any code may replace it, and every reader then sees
    /// the new value.
    /// </summary>
    public static float frameAdjustValue = 1.66667F;	//步骤帧调整值

    /// <summary>
    /// Starts at 0; no other value is set in this class.
    /// </summary>
    public static int NPCAIType = 0;                    // NPC模型数据表类型

    public static string mosunsecret { get; set; }

    /// <summary>
    /// Null until assigned; it holds an untyped LitJson JsonData tree, so its contents are reached
    /// through JsonData's indexers rather than typed members.
    /// </summary>
    public static JsonData cylemexJsondate { get; set; }

    /// <summary>
    /// Starts true, unlike most flags here, which start false.
    /// </summary>
    public static bool IsInitUI = true;

    // 是否需要初始化车们（进入车场会重复初始化车们，为了加载速度和内存回收，故添加个状态信息，
    //在主动退出车们才进行赋值为true）不然整个游戏玩下来会卡的
    public static bool IsInitGarage = false;

    public static ChatperConfig MChapterConfig;

    /// <summary>
    /// Default track name, reassignable at run time; readers get whatever was stored last.
    /// </summary>
    public static string GamingPlayMusicName = "level music2";

    /// <summary>
    /// Starts false; as a plain field it can be set from anywhere with no setter hook.
    /// </summary>
    public static bool IsStand_alone = false;

    /// <summary>
    /// This group of config properties has no initial value, and nothing in this class loads them.
    /// </summary>
    public static EverydayLoginConfig DialyRewardConfig { get; set; }

    public static EveryDayTaskConfig DialyTaskConfig { get; set; }

    public static AchievementConfig AchievementConfig { get; set; }

    public static ArenaViewConfig ArenaConfig { get; set; }

    public static SnatchConfig TreasureConfig { get; set; }

    /// <summary>
    /// DailyTaskNum and TaskNum are int fields that start at 0 until other code stores a value.
    /// </summary>
    public static int DailyTaskNum;

    public static int TaskNum;

    public static int AgoFiveLevelIndex = 16;      //进入漩涡前5个系数

    /// <summary>
    /// Like AgoFiveLevelIndex, this is a mutable field, so the literal is only its value at
    /// start-up.
    /// </summary>
    public static int GuideLevelIndex = 2000;      //进去依次引导关卡数据

    /// <summary>
    /// Int auto-property, so it reads 0 before any assignment.
    /// </summary>
    public static int GuideOrderIndex { get; set; } //引导顺序

    public static string GuideStep { get; set; }

    public static PlayerGuideManage_mainTask playerguideManage { get; set; }

    /// <summary>
    /// GameObject references kept here survive scene loads, but the Unity object they point to may
    /// be destroyed, and a destroyed GameObject compares equal to null.
    /// </summary>
    public static GameObject PlayerGuideprefab { get; set; }

    public static GuideSerializable gs { get; set; }

    public static GameObject GamingLoadingPrefabs { get; set; }

    /// <summary>
    /// Null until assigned; like challengeVerify, HurricaneVerify and ArenaVerify below, it is a
    /// plain string with no checking in this class.
    /// </summary>
    public static string Secret { get; set; }

    public static int Achievement;

    public static PlayerFriendConfig FriendConfig;

    public static string challengeVerify;

    public static ActiveityCenterConfig MyActiveityConfig;

    public static string HurricaneVerify;

    public static string ArenaVerify;

    /// <summary>
    /// Both weapon lists start null; whoever fills them must create the lists, since nothing here
    /// allocates them.
    /// </summary>
    public static List<UserWeapon> InitUserWeaponList { get; set; }

    public static List<WeaponCfg> InitConfigurationWeaponList { get; set; }

    public static WeaponUpgradeInfo InitWeaponUpgradeInfo { get; set; }

    public static int PromotionTypeID;

    /// <summary>
    /// LeaguePlayerList, StageIDs and Difficultys have no initializer and are null until assigned,
    /// so calling Add on them before that throws NullReferenceException.
    /// </summary>
    public static List<LeagueRandPlayer> LeaguePlayerList;

    public static List<string> StageIDs;

    public static List<int> Difficultys;

    /// <summary>
    /// commDamage, commQTE, qte and qteCrit all start at 0.
    /// </summary>
    public static int commDamage;

    public static int commQTE;

    public static int qte;

    public static int qteCrit;

    /// <summary>
    /// The getter never returns null: a null backing field, whether at start-up or after null is
    /// assigned, is replaced by a new empty ArrayList on the next read. Example: after GotoSceneLog
    /// = null, GotoSceneLog.Count gives 0 instead of throwing.
    /// </summary>
    public static ArrayList GotoSceneLog
    {
        get
        {
            if (_gotoSceneLog == null)
            {
                _gotoSceneLog = new ArrayList();
            }
            return _gotoSceneLog;
        }
        set
        {
            // Stores the given list itself, so later changes made through that list show up
            // through GotoSceneLog.
            _gotoSceneLog = value;
        }
    }

    public static GameSetting Setting { get; set; }

    public static ModelSound[] modelSound { get; set; }

    /// <summary>
    /// Audio holders shared by all scenes; they stay null until other code assigns them.
    /// </summary>
    public static PlayerAudioSource playAudio { get; set; }

    public static GameMusicSource GamingMusicSource { get; set; }


    public static UIAudioMgr UIMusicSource { get; set; }


    // control
    public static bool focus { get; set; }

    /// <summary>
    /// These isIns flags and the two isCallBackGrobal flags below are bool auto-properties that
    /// start false; this class never sets them.
    /// </summary>
    public static bool isInsAcc { get; set; }

    public static bool isInsDeacc { get; set; }

    public static bool isInsBlo { get; set; }

    public static bool isInsFly { get; set; }

    public static bool isInsGho { get; set; }

    public static bool isInsGold { get; set; }

    public static bool isInsInv { get; set; }

    public static bool isInsRoad { get; set; }

    public static bool isCallBackGrobal_gold { get; set; }

    public static bool isCallBackGrobal_diamond { get; set; }

    public static bool IsFirstPassLevel { get; set; }


    // brain
    public static Brain brain { get; set; }

    //UI界面转换管理
    public static WindowShow WindowShow { get; set; }

    // car
    public static Car[] CarData { get; set; }

    // girl
    public static Girl[] GirlData { get; set; }

    // card
    public static Card[] CardData { get; set; }

    //卡牌回购信息
    public static CardSaleConfig[] cardSaleData { get; set; }

    // girl
    public static GirlStrenghtInfo[] GirlStrengthData { get; set; }

    // card type
    public static CardType[] CardType { get; set; }

    // title
    public static ChengHao[] titleData { get; set; }

    // level
    public static Level[] LevelData { get; set; }

    // npc datas
    public static Npc[] NpcData { get; set; }

    // items datas
    public static Item[] ItemData { get; set; }

    // good datas
    public static Good[] GoodData { get; set; }

    /// <summary>
    /// Table arrays such as this one and BagData have no initializer and stay null until assigned,
    /// so index into them only after they are loaded.
    /// </summary>
    public static Weapon[] WeaponData { get; set; }

    // bag
    public static Bag[] BagData { get; set; }

    // girl
    public static List<UserGirl> newGirlData { get; set; }

    // card
    public static List<Card> newCardData { get; set; }

    /// <summary>
    /// newCardData and userCardData share the element type Card but are separate properties;
    /// assigning one does not change the other.
    /// </summary>
    public static List<Card> userCardData { get; set; }

    // 模型关卡数据表
    public static Dictionary<int, ModelLevelData> ModelLevelData { get; set; }
    #region Level

    // check point
    public static ModelCheckPoint[] ModelCheckPoint { get; set; }

    // check point speed
    public static ModelCheckPointSpeed[] ModelCheckPointSpeed { get; set; }

    // collider
    public static ModelCollider[] ModelCollider { get; set; }

    // collider target
    public static ModelColliderTarget[] ModelColliderTarget { get; set; }

    // combo overtake
    public static ModelComboOvertake[] ModelComboOvertake { get; set; }

    // combo kill
    public static ModelComboKill[] ModelComboKill { get; set; }

    // get first
    public static ModelGetFirst[] ModelGetFirst { get; set; }

    // in sky
    public static ModelInSky[] ModelInSky { get; set; }

    // killer
    public static ModelKiller[] ModelKiller { get; set; }

    // killer target
    public static ModelKillerTarget[] ModelKillerTarget { get; set; }

    // limit bar
    public static ModelLimitBar[] ModelLimitBar { get; set; }

    // limit collider
    public static ModelLimitCollider[] ModelLimitCollider { get; set; }

    // limit hp
    public static ModelLimitHp[] ModelLimitHp { get; set; }

    // limit pick goods
    public static ModelLimitPickGoods[] ModelLimitPickGoods { get; set; }

    // live game
    public static ModelLiveGame[] ModelLiveGame { get; set; }

    // pick end prop
    public static ModelPickEndProp[] ModelPickEndProp { get; set; }

    // pick time prop
    public static ModelPickTimeProp[] ModelPickTimeProp { get; set; }

    // secuircar
    public static ModelSecuricar[] ModelSecuricar { get; set; }

    // thrilling overtake
    public static ModelThrillingOvertake[] ModelThrillingOvertake { get; set; }

    // time limit
    public static ModelTimeLimit[] ModelTimeLimit { get; set; }

    // add score
    public static ModelAddScore[] ModelAddScore { get; set; }

    // konckout
    public static ModelKonckout[] ModelKonckout { get; set; }

    // team
    public static ModelTeam[] ModelTeam { get; set; }

    // disposeAlarm
    public static ModelDisposeAlarm[] ModelDisposeAlarm { get; set; }

    // emergency
    public static ModelEmergency[] ModelEmergency { get; set; }

    // viaduct
    public static ModelViaduct[] ModelViaduct { get; set; }

    #endregion;

    #region boss

    // single boss
    public static Dictionary<int, ModelAloneBoss> ModelAloneBoss { get; set; }

    // single boss2
    public static Dictionary<int, ModelAloneBoss2> ModelAloneBoss2 { get; set; }

    // single boss3
    public static Dictionary<int, ModelAloneBoss3> ModelAloneBoss3 { get; set; }

    #endregion

    #region 主线模式

    /// <summary>
    /// 主线模式数据
    /// </summary>
    public static Dictionary<string, ModelMainLine> ModelMainLine { get; set; }
    #endregion

    #region 竞技场
    /// <summary>
    /// 竞技场数据
    /// </summary>
    public static ModelArena[] ModelArena { get; set; }
    #endregion

    #region 漩涡
    /// <summary>
    /// 漩涡数据
    /// </summary>
    public static ModelHurricane[] ModelHurricane { get; set; }
    #endregion

    #region 奖励类型道具
    /// <summary>
    /// 溢出奖励道具
    /// </summary>
    public static Dictionary<string, ExcessiveRewardProp> ExcessiveRewardProp { get; set; }
    #endregion

    #region npc数据

    // npc prop type
    public static Dictionary<string, ModelPropType> ModelPropType { get; set; }

    // npc create type
    public static Dictionary<string, ModelNpcCreateType> ModelNpcCreateType { get; set; }

    // npc property
    public static Dictionary<int, ModelNpcProperty> ModelNpcProperty { get; set; }

    // npc data
    public static Dictionary<int, ModelNpcData> ModelNpcData { get; set; }

    //npc data
    public static ModelNpcData[] ModelNpcDataAry { get; set; }

    // npc AI type
    public static Dictionary<int, ModelAINpcData> ModelAINpcData { get; set; }

    // npc ai
    public static Dictionary<int, ModelNpcAI> ModelNpcAI { get; set; }

    #endregion

    #region 道具数据

    /// <summary>
    /// prop type
    /// </summary>
    public static Dictionary<string, ModelPropCreateType> ModelPropCreateType { get; set; }

    /// <summary>
    /// prop property
    /// </summary>
    public static Dictionary<int, ModelPropProperty> ModelPropProperty { get; set; }

    // prop property list
    public static ModelPropProperty[] ModelPropPropertyList { get; set; }

    /// <summary>
    /// prop create map
    /// </summary>
    public static Dictionary<string, ModelCreateMap> ModelCreateMap { get; set; }

    #endregion


    #region 道具掉落数据

    /// <summary>
    /// 物品掉落类型
    /// </summary>
    public static Dictionary<string, ModelItemCreateType> ModelItemCreateType { get; set; }

    /// <summary>
    /// 物品掉落属性
    /// </summary>
    public static Dictionary<int, ModelItemProperty> ModelItemProperty { get; set; }
    #endregion

    #region GameModel
    /// <summary>
    /// Members take implicit values 0 to 11 in declared order, so inserting one in the middle
    /// renumbers every later member; this matters wherever a ModelType is stored or compared as an
    /// int.
    /// </summary>
    public enum ModelType
    {
        /// <summary>
        /// Value 0, and so the value of any unassigned ModelType, including GameModel before
        /// SetGameModel runs.
        /// </summary>
        Common,             //普通模式
        Test,               //测试
        Promotion,          //推广关
        Boss,               //Boss关卡
        AloneBoss,          //单人Boss关卡
        EnduranceChallenge,         //耐力挑战
        FireChallenge,          //救火挑战
        ChallengeLetter,    //挑战赛
        Hurricane,        //漩涡
        Arena,              //竞技场
        Team,               //组队
        /// <summary>
        /// Last member, value 11; modes appended after it leave existing numbers unchanged.
        /// </summary>
        NewBie		//新手关卡
    };

    /// <summary>
    /// Starts as Common; SetGameModel and this setter have the same effect.
    /// </summary>
    public static ModelType GameModel { get; set; }

    #endregion

    #region game scene model

    /// <summary>
    /// 挑战赛 DMZ
    /// </summary>
    #region Challenge DMZ

    /// <summary>
    /// challenge mission type
    /// </summary>
    public static Dictionary<string, ModelChallengeMission> ModelChallengeMission { get; set; }

    /// <summary>
    /// challenge level data
    /// </summary>
    public static ModelChallenge[] ModelChallenge { get; set; }

    /// <summary>
    /// challenge mission addscore
    /// </summary>
    public static ModelChallengeAddScore[] ModelChallengeAddScore { get; set; }

    /// <summary>
    /// challenge mission plane
    /// </summary>
    public static ModelChallengePlane[] ModelChallengePlane { get; set; }

    /// <summary>
    /// challenge mission laser
    /// </summary>
    public static ModelChallengeLaser[] ModelChallengeLaser { get; set; }

    /// <summary>
    /// challenge mission mine
    /// </summary>
    public static ModelChallengeMine[] ModelChallengeMine { get; set; }

    /// <summary>
    /// 奖励区段
    /// </summary>
    public static ModelRewardSection[] ModelRewardSection { get; set; }

    /// <summary>
    ///  无尽飙车模式
    /// </summary>
    public static ModelDeathRacingScore[] ModelDeathRacingScore { get; set; }
    #endregion
    #endregion

    #region 游戏场景数据

    #region 摄像机
    /// <summary>
    /// 摄像机设置
    /// </summary>
    public static Dictionary<int, ModelCameraConfig> ModelCameraConfig { get; set; }
    #endregion

    #region 引导序的摄像机设置
    /// <summary>
    /// 摄像机设置
    /// </summary>
    public static Dictionary<int, GuideCameraConfig> GuideCameraConfig { get; set; }
    #endregion
    #endregion

    #region 游戏中镜头要表演的物体
    /// <summary>
    /// 摄像机表演物体
    /// </summary>
    public static Dictionary<int, ModelFixationSceneObj> ModelFixationSceneObj { get; set; }
    #endregion

    #region BOSS道具武器发射和拣选道具数据

    /// <summary>
    /// 武器类型表
    /// </summary>
    public static Dictionary<string, ModelBossWeapon> ModelBossWeapon { get; set; }

    /// <summary>
    /// 武器类型表
    /// </summary>
    public static Dictionary<string, ModelBoss2Weapon> ModelBoss2Weapon { get; set; }

    /// <summary>
    /// String-keyed like ModelBossWeapon and ModelBoss2Weapon; indexing a missing key throws
    /// KeyNotFoundException, while TryGetValue does not.
    /// </summary>
    public static Dictionary<string, ModelBoss3Weapon> ModelBoss3Weapon { get; set; }
    #endregion

    #region 挑战赛数据

    /// <summary>
    /// 挑战赛
    /// </summary>
    public static ChallengeConfig MyChallengeConfig { get; set; }

    /// <summary>
    ///  玩家类型
    /// </summary>
    public static int CameraType { get; set; }
    #endregion

    #region 玩家引导及解锁数据

    /// <summary>
    /// 玩家引导
    /// </summary>
    public static PlayerGuideConfig PlayerGuideConfig { get; set; }

    /// <summary>
    /// 玩家开启入口
    /// </summary>
    public static PlayerUIOpenConfig PlayerUIOpenConfig { get; set; }
    #endregion

    #region 体力数据

    /// <summary>
    /// strength data
    /// </summary>
    public static Strength strength { get; set; }

    /// <summary>
    /// 购买体力的价格列表
    /// </summary>
    public static List<PowerBuyPriceItem> strength_buy_cost;
    #endregion

    #region Model button Style
    /// <summary>
    /// model partition
    /// </summary>
    public static Dictionary<string, ButtonStyle> DirModelButtonSyle;

    /// <summary>
    /// Both button dictionaries are plain fields with no initializer, so they are null until
    /// assigned.
    /// </summary>
    public static Dictionary<string, ModelButtonType> DirModelButtonType;

    #endregion

    #region model map material
    /// <summary>
    /// model level map scene material
    /// </summary>
    public static Dictionary<string, ModelMaterialMapScene> DirModelMaterialMapScene;
    #endregion

    #region 全局信息
    /// <summary>
    /// Holds whatever Level object was last assigned; nothing here ties it to LevelData.
    /// </summary>
    public static Level curGameLevel { get; set; }

    /// <summary>
    ///  玩家的状态是否为开始游戏的运行状态
    /// </summary>
    public static bool IsBeginOperationStatus { get; set; }

    /// <summary>
    ///  摄像机开始绕圈
    /// </summary>
    public static bool IsBeginEffectCamera { get; set; }

    /// <summary>
    ///  游戏时间
    /// </summary>
    public static float GameTime { get; set; }

    /// <summary>
    ///  判断游戏是否在暂停中
    /// </summary>
    public static bool IsPauseGame { get; set; }

    #endregion

    #region 玩家信息

    /// <summary>
    ///  当前玩家的ID
    /// </summary>
    public static string CurrentPlayerID { get; set; }

    /// <summary>
    ///  皮肤ID
    /// </summary>
    public static int PlayerSkinID { get; set; }

    /// <summary>
    ///  头像ID
    /// </summary>
    public static string PlayerHeadID { get; set; }
    #endregion

    #region 商城

    /// <summary>
    /// 购买体力的价格列表
    /// </summary>
    public static List<ShopBuy> shopConfig;
    /// <summary>
    /// 钻石
    /// </summary>
    public static List<ShopBuy> diamondConfig;
    /// <summary>
    /// 抽奖价格
    /// </summary>
    public static List<ShopBuy> lottery;

    #endregion

    #region 引导游戏
    /// <summary>
    /// 游戏基本玩法引导
    /// </summary>
    public static List<GameplayGuideItem> gameplayGuide;
    #endregion

    #region modelUserAvatar
    /// <summary>
    /// 头像
    /// </summary>
    public static List<DIALOGUENPCCONFIG> modelUserAvatar;
    #endregion

    #region 关卡剧情

    /// <summary>
    ///  关卡前后的剧情
    /// </summary>
    public static List<PASSDRAMACONFIG> CustomsPassDrama;
    /// <summary>
    /// 关卡剧情文案
    /// </summary>
    public static List<COPYWRITINGCONFIG> DramaCopywriting;
    #endregion

    #region 武器赛车强化等级
    /// <summary>
    /// current car and weapon
    /// </summary>
    public static UserN2O CurrentCarN2O { get; set; }

    /// <summary>
    /// boss hit
    /// </summary>
    public static List<string> bossHitMessage { get; set; }

    /// <summary>
    /// 推广关
    /// </summary>
    public static NET_RANDOMUSER PromotionEvent { get; set; }
    #endregion

    #region 战力评分
    /// <summary>
    /// 升级的时候 取得更改属性值
    /// </summary>
    public static CarCardProperty cardProperty { get; set; }

    /// <summary>
    /// These property holders start unset and are filled elsewhere; this class does no calculation
    /// with them.
    /// </summary>
    public static CarTitleProperty titleProperty { get; set; }

    public static CarGirlProperty girlProperty { get; set; }

    public static CarGirlUpdateProperty girlUpdateProperty { get; set; }

    public static CarWeaponProperty carWeaponProperty { get; set; }

    /// <summary>
    /// 记录 强化之前的等级
    /// </summary>
    public static TitleSaveValue titleSaveValue { get; set; }
    #endregion

    #region 卡牌卡牌分析
    public static List<CardProperty> cardConfig;
    #endregion

    #region 竞技
    /// <summary>
    /// 虐一死
    /// </summary>
    public static NET_RACECONFIG_0 KoConfig { get; set; }

    /// <summary>
    /// 尊贵荣耀
    /// </summary>
    public static NET_RACECONFIG_0 HonorConfig { get; set; }

    public static NET_RACECONFIG_1 UnionConfig { get; set; }

    public static NET_RACECONFIG_2 BossConfig { get; set; }

    /// <summary>
    /// 当前虐一死的等级
    /// </summary>
    public static int KoRaceLevel { get; set; }

    public static NET_RACERANK RaceRank { get; set; }

    /// <summary>
    /// Last value passed to the ServerTime setter; DateTime.MinValue until then.
    /// </summary>
    private static DateTime m_ServerTime = DateTime.MinValue;
    /// <summary>
    /// Server time minus local time in seconds, captured when ServerTime was set; it is 0 until
    /// then, so ServerTime equals local time before the first set.
    /// </summary>
    private static double m_ServerOffsetTime = 0;

    /// <summary>
    /// Keeps server time running without further syncs: the setter records the gap to the local
    /// clock and the getter adds that gap to the current local time. Example: setting 12:00:30
    /// while local time is 12:00:00 stores an offset of 30, and a read at local 12:10:00 returns
    /// 12:10:30.
    /// </summary>
    public static DateTime ServerTime
    {
        get
        {

            // Changing the device clock after a set shifts the result by the same amount, since
            // the offset stays fixed until the next set.
            return DateTime.Now.AddSeconds(m_ServerOffsetTime);
        }
        set
        {
            m_ServerTime = value;
            // TotalSeconds keeps fractions, so sub-second gaps survive; a server time behind the
            // local clock gives a negative offset.
            m_ServerOffsetTime = (m_ServerTime - DateTime.Now).TotalSeconds;
        }
    }

    public static string RaceSecret { get; set; }

    public static double RaceTime { get; set; }

    public static bool RaceOpen { get; set; }
    #endregion

    #region Boss战相关信息
    public static GameObject windown { get; set; }

    public static GameObject noticeManage { get; set; }

    /// <summary>
    /// These three ArrayLists are created at class load, so unlike most collections here they are
    /// not null unless reassigned; they are untyped, so readers must cast each element.
    /// </summary>
    public static ArrayList noticeList = new ArrayList();

    public static ArrayList noticeTitleList = new ArrayList();

    public static ArrayList systemMessagesList = new ArrayList();

    /// <summary>
    /// Starts true, unlike the boss flags below, which start false.
    /// </summary>
    public static bool isOnceNotice = true;

    /// <summary>
    /// 世界BOSS关卡难度
    /// </summary>
    public static string worldBossLevelDifficulty { get; set; }

    /// <summary>
    /// 世界BOSS复活血量
    /// </summary>
    public static double worldBossCallBackHp { get; set; }

    /// <summary>
    /// 世界BOSS当前和
    /// </summary>
    public static double worldBossCurHp { get; set; }

    /// <summary>
    /// 世界BOSS血量
    /// </summary>
    public static double worldBossHp { get; set; }

    /// <summary>
    /// 世界BOSS防护力
    /// </summary>
    public static float worldBossDef { get; set; }

    /// <summary>
    /// 杀死boss的玩家
    /// </summary>
    public static string worldBossKillName { get; set; }

    /// <summary>
    /// 结束游戏（击杀BOSS或者自己挂了
    /// </summary>
    public static bool worldBossEndGame { get; set; }

    /// <summary>
    /// boss是否复活
    /// </summary>
    public static bool worldBossResurgence { get; set; }

    /// <summary>
    /// 开始动画完成
    /// </summary>
    public static bool worldBossBeginAnim { get; set; }

    /// <summary>
    /// 攻击加成
    /// </summary>
    public static float atkAdd { get; set; }

    /// <summary>
    /// 无限周游比较头像
    /// </summary>
    public static string compareHeadIcon { get; set; }
    #endregion


    #region 抽奖活动 手冲活动 每日登陆活动
    /// <summary>
    /// Three independent properties of the same type; setting one leaves the others as they were.
    /// </summary>
    public static ActivitySend FirstRecharge { get; set; }
    public static ActivitySend LuckyDraw { get; set; }
    public static ActivitySend OnlineGift { get; set; }
    #endregion


    #region 成就
    public static List<AchieveMementItem> AchievementData { get; set; }
    #endregion

    #region 挑战的信息
    //保存选来的道具
    public static List<string> ChallengeTools { get; set; }

    //随机出来的道具
    public static string ChallengeRandomTools { get; set; }

    //随机出来的任务
    public static List<string> ChallengeRandomTasks { get; set; }

    //好友帮助信息
    public static UserBaseInfo ChallengeHelpInfo { get; set; }
    //是否为好友帮助
    public static int IsMyFriendHelp { get; set; }

    //总数值加成
    public static float ChallengeAddition { get; set; }
    #endregion

    #region 战力
    public static int carScore { get; set; }           //赛车等级

    public static int grilScore { get; set; }          //女郎等级

    public static int titleScore { get; set; }          //爵位等级

    public static int cardScore { get; set; }          //卡牌等级

    public static int N2OScore { get; set; } 				//N2o等级

    /// <summary>
    /// Not computed in this class; it holds whatever combined value other code assigns and starts
    /// at 0.
    /// </summary>
    public static int PerformanceScore { get; set; }   //所有战力综合
    #endregion

    /// <summary>
    /// set the game model
    /// </summary>
    /// <param name="model"></param>
    public static void SetGameModel(ModelType model)
    {
        // Plain assignment with no check or event, so it is interchangeable with setting GameModel
        // directly.
        GameModel = model;
    }

    #region VIP

    /// <summary>
    /// vip信息
    /// </summary>
    public static GiftBag currentVIPInfo { get; set; }

    /// <summary>
    /// VIP信息
    /// </summary>
    public static List<VIPCONFIG> vipInfo { get; set; }
    #endregion

    #region 游戏场景类型
    /// <summary>
    /// Implicit values 0 to 3 in declared order; Outskirts is the default.
    /// </summary>
    public enum SceneType
    {
        Outskirts,
        Seabed,
        China,
        Sugarbush
    };
    /// <summary>
    /// Reads Outskirts until assigned.
    /// </summary>
    public static SceneType GameSceneType { get; set; }
    #endregion

    #region Guintance
    /// <summary>
    /// Both guidance arrays are null until assigned.
    /// </summary>
    public static ModelGuideance[] ModelGuideance { get; set; }
    public static ModelGuidanceCopywriting[] GuidanceCopywriting { get; set; }
    #endregion

    #region 地下车神
    public static UndergroundSpeed undergroundSpeedConfig { get; set; }

    public static List<RankConfig> undergroundSpeedRank { get; set; }

    /// <summary>
    /// Int auto-property starting at 0; nothing here checks it against undergroundSpeedRank or any
    /// other length.
    /// </summary>
    public static int SelectLevelIndex { get; set; }

    #endregion

    #region 开奖数组
    public static List<RankBase> dataRankBase { get; set; }
    #endregion

    /// <summary>
    /// upgradeCarPros and strengthCarPros hold the same element type in a list and in a
    /// string-keyed dictionary; they are separate properties, so filling one leaves the other
    /// unset.
    /// </summary>
    public static List<UpgradeCarPros> upgradeCarPros { get; set; }

    #region 强化主页
    public static Dictionary<string, UpgradeCarPros> strengthCarPros { get; set; }
    #endregion

    #region 强化信息

    /// <summary>
    /// strengthCard, strengthCardExtra and DicStrengthN2o are public fields rather than properties,
    /// with no initializer.
    /// </summary>
    public static Dictionary<int, StrengthCard> strengthCard;

    public static StrengthCardExtraJson strengthCardExtra;
    #endregion

    #region 强化燃料剂信息
    public static Dictionary<string, StrengthN2o> DicStrengthN2o;
    #endregion

    #region 武器强化
    public static Dictionary<string, StrengthWeapon> StrengthWeapon { get; set; }
    #endregion

    #region 随机匹配名字信息

    /// <summary>
    /// Arrays of types nested in RandomNameManager; both stay null until assigned.
    /// </summary>
    public static RandomNameManager.RandomNameFront[] ModelNameFront;

    public static RandomNameManager.RandomNameLast[] ModelNameLast;

    #endregion
}
