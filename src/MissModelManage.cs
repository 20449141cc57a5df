/*
 * Gathers the configuration tables into one object: arrays and lists of row records for missions,
 * bosses, NPCs, props, maps, shops, guides, friends, cards, achievements, challenges and cars,
 * plus single settings objects and int values. The class has no logic. Every member is public and
 * none is initialised, so each array, list or object member is null and each int is 0 until
 * something assigns it. Members mix auto-properties and plain fields, which matters to any
 * serializer that treats the two kinds differently.
 */
using System.Collections.Generic;

public class MissModelManage
{
	/// <summary>
	/// Many of these properties share the name of their element type; C# accepts this and resolves
	/// the name as a type or a member by context.
	/// </summary>
	public ModelLevelData[] ModelLevelData { get; set; }
	public ModelCheckPoint[] ModelCheckPoint{get;set;}
	public ModelCheckPointSpeed[] ModelCheckPointSpeed{get;set;}
	public ModelCollider[] ModelCollider{get;set;}
    public ModelColliderTarget[] ModelColliderTarget { get; set; }
	public ModelComboOvertake[] ModelComboOvertake{get;set;}
	public ModelMainLine[] ModelMainLine{get;set;}
	public ModelComboKill[] ModelComboKill{get;set;}
	public ModelGetFirst[] ModelGetFirst{get;set;}
	public ModelInSky[] ModelInSky{get;set;}
	public ModelKiller[] ModelKiller{get;set;}
    public ModelKillerTarget[] ModelKillerTarget { get; set; }
	public ModelLimitBar[] ModelLimitBar{get;set;}
    public ModelLimitCollider[] ModelLimitCollider { get; set; }
	public ModelLimitHp[] ModelLimitHp{get;set;}
	public ModelLimitPickGoods[] ModelLimitPickGoods{get;set;}
	public ModelLiveGame[] ModelLiveGame{get;set;}
	public ModelPickEndProp[] ModelPickEndProp{get;set;}
	public ModelPickTimeProp[] ModelPickTimeProp{get;set;}
	public ModelSecuricar[] ModelSecuricar{get;set;}
	public ModelThrillingOvertake[] ModelThrillingOvertake{get;set;}
	public ModelTimeLimit[] ModelTimeLimit{get;set;}
    public ModelAddScore[] ModelAddScore { get; set; }
    public ModelKonckout[] ModelKonckout { get; set; }
    public ModelTeam[] ModelTeam { get; set; }
    public ModelDisposeAlarm[] ModelDisposeAlarm { get; set; }
    public ModelEmergency[] ModelEmergency { get; set; }
    public ModelViaduct[] ModelViaduct { get; set; }
    public ModelAloneBoss[] ModelAloneBoss { get; set; }
    public ModelAloneBoss2[] ModelAloneBoss2 { get; set; }
    public ModelAloneBoss3[] ModelAloneBoss3 { get; set; }

    public ModelArena[] ModelArena { get; set; }
    public ModelHurricane[] ModelHurricane { get; set; }
	public ModelRewardProp[] ModelRewardProp { get; set; }
    public ModelPropType[] ModelPropType { get; set; }
	public ModelNpcCreateType[] ModelNpcCreateType{get;set;}
	public ModelNpcData[] ModelNpcData{get;set;}
	public ModelAINpcData[] ModelAINpcData { get; set; }
    public ModelNpcProperty[] ModelNpcProperty { get; set; }
	public ModelPropCreateType[] ModelPropCreateType{get;set;}
	public ModelPropProperty[] ModelPropProperty{get;set;}
	public ModelCreateMap[] ModelCreateMap{get;set;}
	public ModelItemCreateType[] ModelItemCreateType{get;set;}
	public ModelItemProperty[] ModelItemProperty{get;set;}
	public ModelChallenge[] ModelChallenge{get;set;}
	public ModelChallengeMission[] ModelChallengeMission{get;set;}
	public ModelChallengeAddScore[] ModelChallengeAddScore{get;set;}
	public ModelChallengePlane[] ModelChallengePlane{get;set;}
	public ModelChallengeLaser[] ModelChallengeLaser{get;set;}
	public ModelChallengeMine[] ModelChallengeMine{get;set;}
	/// <summary>
	/// From here on, several members are plain public fields rather than properties, and some
	/// tables are List&lt;T&gt; rather than arrays.
	/// </summary>
	public List<PowerBuyPriceItem> strength_buy_cost;
	public ArenaRankConfig arenaConfig;
	public List<ArenaRank> arenaRank;
	public List<OneRank> oneRank;
	public List<giftDiamodConfig> giftDiamod;
	public List<giftGoldConfig> giftGold;
	public ModelRewardSection[] ModelRewardSection { get; set; }
	
	public ModelDeathRacingScore[] ModelDeathRacingScore { get; set; }
	
	/// <summary>
	/// These three names differ from their types: BossWeapon holds ModelBossWeapon rows, and
	/// Boss2Weapon and Boss3Weapon follow the same pattern.
	/// </summary>
	public ModelBossWeapon[] BossWeapon { get; set; }
	public ModelBoss2Weapon[] Boss2Weapon { get; set; }
	public ModelBoss3Weapon[] Boss3Weapon { get; set; }
	
	/// <summary>
	/// The friend and activity members are fields and mix arrays with single objects.
	/// </summary>
	public MyFriendConfig[] friendConfig;
	public StartFriendConfig startFriend;
	public GatherFriendConfig[] gatherFriend;
	public ActivityConfig activityConfig;
	public PassLevelActivity[] passLevelActivity;
	public GiveMaterial[] giveMaterial;
	public FeeSnatch feeSnatch;
	public List<ButtonStyle> ButtonStyle;
	public List<ModelButtonType> ModelButtonType ;
	public List<ModelMaterialMapScene> ModelMaterialMapScene;
	
    public GuideConfig[] GuideConfig { get; set; }
	
    public ModelNpcAI[] ModelNpcAI { get; set; }
	
    public ModelFixationSceneObj[] ModelFixationSceneObj { get; set; }
	
    public ModelCameraConfig[] ModelCameraConfig { get; set; }
	
	public GuideCameraConfig[] GuideCameraConfig { get; set; }

    /// <summary>
    /// Sound and Language are fields; Language has the same Modellanguage[] shape as
    /// ModelLanguageConfig.Language.
    /// </summary>
    public ModelSound[] Sound;
    public Modellanguage[] Language;
	
	public Car[] JsonCAR;
	
	
	/// <summary>
	/// shopConfig, diamondConfig and lottery all use the ShopBuy element type, so one row shape
	/// serves three lists.
	/// </summary>
	public List<ShopBuy> shopConfig;
	public List<ShopBuy> diamondConfig;
	public List<VIPCONFIG> vipInfo {
        get;
        set;
    }


	
	public CarGarageNum[] CarGarageNum;
	public List<ShopBuy> lottery;
	
	public List<GameplayGuideItem> gameplayGuide;
	public List<DIALOGUENPCCONFIG> modelUserAvatar;
	public List<PASSDRAMACONFIG> CustomsPassDrama;
	public List<COPYWRITINGCONFIG> DramaCopywriting;
	
	public ModelGuideance[] ModelGuideance {
        get;
        set;
    }
	public ModelGuidanceCopywriting[] GuidanceCopywriting {
        get;
        set;
    }
	
	public Chapter[] chapter {
        get;
        set;
    }
	
	public ModelAchievement[] achievementConfigs {
        get;
        set;
    }
	
	/// <summary>
	/// The challenge group keeps rank awards, items, tasks, help and revives in separate lists.
	/// </summary>
	public List<ChallengeRankAward> challengeConfig {
        get;
        set;
    }
	public List<ChallengeItem> challengeItem {
        get;
        set;
    }
	public List<ChallengeTask> task {
        get;
        set;
    }
	public List<ChallengeHelp> challengeHelp {
        get;
        set;
    }
	public List<ChallengeRevive> challengeRevive {
        get;
        set;
    }
	
	
	public UIOpenConfig[] UIOpenConfig {
        get;
        set;
    }
	
	
	/// <summary>
	/// Scalar strength settings; as ints they read 0 rather than null when nothing was assigned, so
	/// an unset value looks the same as an explicit zero.
	/// </summary>
	public int send_strength {
        get;
        set;
    }
	public int send_cd {
        get;
        set;
    }
	public int send_strength_expire_days {
        get;
        set;
    }
	public int init_strength {
        get;
        set;
    }
	public int recover_point {
        get;
        set;
    }
	public int recover_interval {
        get;
        set;
    }
	/// <summary>
	/// Two int arrays of level costs, both null when unassigned.
	/// </summary>
	public int[] commonlevel_cost {
        get;
        set;
    }
	public int[] speciallevel_cost {
        get;
        set;
    }
	
	
	/// <summary>
	/// Daily login uses one base config object plus separate lists for continuous and accumulated
	/// login awards.
	/// </summary>
	public EverydayLoginBaseConfig EverydayLoginBase {
        get;
        set;
    }
	public List<EverydayLoginAwardConfig> continuousLoginAward {
        get;
        set;
    }
	public List<EverydayAccumulativeConfig> accumulateLoginAward {
        get;
        set;
    }

	public List<EveryDayTaskDetail> everyDayTaskConfig {
        get;
        set;
    }
	public List<TaskCondition> everyDayTaskCondition {
        get;
        set;
    }
	public UndergroundSpeed undergroundSpeedConfig {
        get;
        set;
    }
	public List<RankConfig> undergroundSpeedRank {
        get;
        set;
    }
	public List<RankBase> dataRankBase {
        get;
        set;
    }
	public Girl[] Girl {
        get;
        set;
    }
	public GirlStrenghtInfo[] strengthGirlEntity {
        get;
        set;
    }
	public CardSaleConfig[] cards {
        get;
        set;
    }
	
	
	public CardTypeConfig[] cardExtraTypes {
        get;
        set;
    }
	
	/// <summary>
	/// Card strengthening data mixes a List, a single object and an array.
	/// </summary>
	public List<CardProperty> cardConfig;
	public List<StrengthCard> strengthCard;
	public StrengthCardExtraJson strengthCardExtra;
	public StrengthN2o[] strengthN2o;
	
	/// <summary>
	/// The name front and name last tables use types qualified by RandomNameManager.
	/// </summary>
	public RandomNameManager.RandomNameFront[] ModelNameFront;
	
	public RandomNameManager.RandomNameLast[] ModelNameLast;
	
	public List<UpgradeCarPros> upgradeCarPros {
        get;
        set;
    }
	
	/// <summary>
	/// strengthCarPros uses the same UpgradeCarPros row type as upgradeCarPros.
	/// </summary>
	public List<UpgradeCarPros> strengthCarPros {
        get;
        set;
    }
	public StrengthWeapon[] strengthWeapon {
        get;
        set;
    }
	
}
