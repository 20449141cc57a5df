/*
 * Holds the names and paths of the prefabs and effects that the UI loads, as string constants
 * grouped by screen. Some are bare asset names and others are folder paths starting with "UI/".
 * Entries containing {0} are templates to be filled with string.Format before loading.
 */
using UnityEngine;

/// <summary>
/// UI实例化的预制体路径
/// </summary>
public class UIPrefabPath 
{ 

    //Common Page

    public const string COMMON_REWARD = "CommonReward";

    /// <summary>
    /// The tip-related names are separate constants, and each one is its own asset name.
    /// </summary>
    public const string COMMON_BALLOONTIP = "BalloonTip";
    public const string COMMON_SPRINGTIP = "SpringTip";
    public const string COMMON_BALLONTIPCONTAINER = "BallonTipContainer";

    /// <summary>
    /// Reward detail and resource-shortage tips are looked up under these exact names. Changing a
    /// value here means renaming the asset to match.
    /// </summary>
    public const string COMMON_REWARDDETAIL_TIP = "RewardDetailTip";
    public const string COMMON_LACKTIPS = "ResourceLackTips";

    /// <summary>
    /// Name of the cover collider prefab, kept with the common page entries.
    /// </summary>
    public const string COMMON_COVER = "CoverCollider";

    /// <summary>
    /// The container and its button are listed as two separate assets.
    /// </summary>
    public const string COMMON_SWITCHBTN_CONTAINER = "SwitchBtnContainer";
    public const string COMMON_SWITCHINFO_BTN = "SwitchInfoBtn";

    /// <summary>
    /// 任务完成的飘窗
    /// </summary>
    public const string COMMON_COMPLETE_TIP = "CompleteTip";

    /// <summary>
    /// 玩家金币、钻石背景
    /// </summary>
    public const string COMMON_PLAYERINFO_BG = "PlayerInfoBg";

    /// <summary>
    /// 使用体力的虚宝绿色
    /// </summary>
    public const string COMMON_USEPOWER_EFF_01 = "E_UI2_28_1";

    /// <summary>
    /// 使用体力的虚宝蓝色
    /// </summary>
    public const string COMMON_USEPOWER_EFF_02 = "E_UI2_28_2";

    /// <summary>
    /// 使用体力的飘字
    /// </summary>
    public const string COMMON_USEPOWER_EFF_03 = "E_UI2_28_3";

    /// <summary>
    /// The three E_UI2_28 effects above are loaded by UIUsePowerView through
    /// UIPrefabManager.LoadEffect, and its sequence depends on all three names resolving.
    /// </summary>
    public const string COMMON_USEPOWER = "UsePower";

    /// <summary>
    /// Dialog names. Each dialog prefab is addressed only by one of these names.
    /// </summary>
    public const string COMMON_DIALOG_WARN = "WarnDialog";
    public const string COMMON_DIALOG_REWARD = "RewardDialog";
    public const string COMMON_DIALOG_BUY = "WarnBuyDialog";

    public const string COMMON_DIALOG_WARN_NEW = "WarnDialog_New";

    /// <summary>
    /// The first entry here given as a folder path rather than a bare name.
    /// </summary>
    public const string PUSH_LISTEN = "UI/Common/Other/PushListen";

    //Mainmenu  Page

    public const string TOP_BAR = "TopMessage";

    public const string PLAYERINFO_MAIN = "PlayerInfo";

    /// <summary>
    /// Daily task names. The task panel, its reward, each item and the tip are loaded as separate
    /// prefabs.
    /// </summary>
    public const string DAILYTASK_MIAN = "DailyTask";
    public const string DAILYTASK_REWARD = "DailyReward";
    public const string DAILYTASK_ITEM = "TaskItem";
    public const string DAILYTASK_Q_GIRL_TIP = "QGirlTip";

    /// <summary>
    /// The achievement panel and its item prefab.
    /// </summary>
    public const string ACHIEVEMENT_MAIN = "AchievementPanel";
    public const string ACHIEVEMENT_ITEM = "AchievementItem";

    /// <summary>
    /// The daily bonus view, its bar and its reward entry.
    /// </summary>
    public const string DAILYBONUS_VIEW = "DailyBonus";
    public const string DAILYBONUS_ITEM = "DailyLoginRewardBar";
    public const string DAILYBONUS_REWARD = "DailyLoginReward";

    //Setting
    public const string SETTING_VIEW = "UI/Setting/{0}Panel";

    //Popular

    public const string POPULAR_MAIN = "UI/Popular/PopularView";
    /// <summary>
    /// {0} appears twice, so one argument fills both the folder and the file name. For "LuckyDraw"
    /// this gives "UI/Popular/LuckyDraw/LuckyDrawView".
    /// </summary>
    public const string POPULAR_SUBINTERFACE = "UI/Popular/{0}/{0}View";

    //Popular-LuckyDraw

    public const string LUCKYDRAW_DETAIL_DIALOG = "UI/Popular/LuckyDraw/LuckyDrawDetailDialog";

    //Popular-LevelTalent
    public const string LEVELTALENT_REWARD_BGBAR = "UI/Popular/LevelTalent/RewardBgBar";
    /// <summary>
    /// Full paths under the Popular folder, which name subfolders directly and need no formatting.
    /// </summary>
    public const string LEVELTALENT_REWARD_INFO = "UI/Popular/LevelTalent/RewardInfo";

    //Popular-LuckyDraw
    public const string LUCKDRAW_LUCKYCARD = "UI/Popular/LuckyDraw/LuckyCard";

    //Popular-OnTheList
    public const string ONTHELIST_RANKBAR = "UI/Popular/OnTheList/RankBar";
    /// <summary>
    /// The constant name says RankItem, but the asset it points to is RankGift.
    /// </summary>
    public const string ONTHELIST_RANKITEM = "UI/Popular/OnTheList/RankGift";

    //Treasure
    public const string TREASURE_MAIN = "TreasureView";
    /// <summary>
    /// Treasure entries. Two of them are effect names with the same E_UI2 style as the other
    /// effects.
    /// </summary>
    public const string TREASURE_BOARD_ITEM = "PublicItem";
    public const string TREASURE_REWARD = "TreasureReward";
    public const string TREASURE_SPEICALVIEW = "ShowSpeicalView";
    public const string TREASURE_EFF_UI2_DB_02 = "UI2_DB_02";
    public const string TRWASURE_EFF_E_UI2_DB_01 = "E_UI2_DB_01";


    //Gaming  Page

    public const string GAMING_MAIN_VIEW = "UIPrefabs";

    /// <summary>
    /// A damage number prefab and its container, loaded as separate assets.
    /// </summary>
    public const string GAMING_HURT_NUM = "HurtNum";
    public const string GAMING_HURT_NUMCONTAINER = "HurtNumContainer";

    public const string GAMING_PLAYERINFO_NUM = "ValueInfo";

    /// <summary>
    /// Challenge and scoring prefabs used in the gaming page.
    /// </summary>
    public const string GAMING_CHECKPOINT = "ChallengeCheckPoint";
    public const string GAMING_COMPLETE_SCROE = "CompleteScroe";
    public const string GAMING_LITTLE_MAP = "LitterMap";
    public const string GAMING_CHALLENGESCORE = "ChallengeScore";
    public const string GAMING_BEGIN_COUNT = "BeginCount";
    public const string GAMING_BEGIN_TASK = "BeginTask";
    public const string GAMING_CARD_TIPS = "GamingCardTips";

    /// <summary>
    /// 游戏中的排行
    /// </summary>
    public const string GAMING_RANK = "UIGamingRank";

    /// <summary>
    /// boss战中的血量条
    /// </summary>
    public const string GAMING_BOSS_HP = "UIGamingBossHp";

    /// <summary>
    /// 比赛结束警告提示
    /// </summary>
    public const string GAMING_WARN = "GamingWarn";

    /// <summary>
    /// 伶敏模式开始的字样
    /// </summary>
    public const string GAMING_BEGINTSK = "GamingBeginTask";

    /// <summary>
    /// 伶敏模式倒计时10秒的字样
    /// </summary>
    public const string GAMING_KILLSCORE_NUM = "GamingKillScoreNum";

    /// <summary>
    /// 游戏中可恢复的体力进度条
    /// </summary>
    public const string GAMING_POWER_PROGRESS = "GamingPowerProgress";

    /// <summary>
    /// Tool timer, boss ranking and reset prefab names for the gaming page.
    /// </summary>
    public const string GAMING_TOOLTIME = "ToolTime";

    public const string GAMING_BOSS_RANK_ITEM = "BossRankItem";
    public const string GAMING_BOSS_RANK_MAIN = "BossRank";

    public const string GAMING_RESET_FREE = "ResetFree";
    public const string GAMING_RESET_CAREER = "ResetCareer";

    //Level Page

    public const string LEVEL_SWITCHBTN = "SwitchLevelTypeBtn";

    /// <summary>
    /// Level page entries, including the friend icon, list and name prefabs.
    /// </summary>
    public const string LEVEL_REWARD = "LevelReward";
    public const string LEVEL_INFO = "LevelInfo";
    public const string LEVEL_SELECTITEM = "LevelItem";

    public const string LEVEL_FRIENDICON = "LevelFriendIcon";
    public const string LEVEL_FRIEND_LIST = "LevelFriendList";
    public const string LEVEL_FRIEND_NAME = "LevelFriendName";

    public const string LEVEL_LINE = "LevelLine";

    /// <summary>
    /// Four level effects whose names differ only in the last digit.
    /// </summary>
    public const string LEVEL_EFF_E_UI2_GK_01 = "E_UI2_GK_01";
    public const string LEVEL_EFF_E_UI2_GK_02 = "E_UI2_GK_02";
    public const string LEVEL_EFF_E_UI2_GK_03 = "E_UI2_GK_03";
    public const string LEVEL_EFF_E_UI2_GK_04 = "E_UI2_GK_04";
    

    //Endless

    public const string ENDLESS_FRIEND_RANK = "Ranking";
    /// <summary>
    /// Endless mode tool, help and rule prefabs. Each bar is a separate asset from its main view.
    /// </summary>
    public const string ENDLESS_FRIEND_REWARDRULE = "RewardRuleItem";
    public const string ENDLESS_TOOL_MAIN = "EndlessTool";
    public const string ENDLESS_TOOL_BAR = "UseToolBar";
    public const string ENDLESS_HELP_MAIN = "EndlessHelp";
    public const string ENDLESS_HELP_BAR = "HelpBar";


    /// <summary>
    /// The endless view and its load-more button and rule sub-prefabs.
    /// </summary>
    public const string ENDLESS_MAIN = "EndlessView";
    public const string ENDLESS_LOADMORE = "LoadMoreBtn";
    public const string ENDLESS_RULE = "RuleView";
    public const string ENDLESS_RULE_SUB = "EndlessRule";
    public const string ENDLESS_RULE_SUB_REWARD = "EndlessRuleReward";

    /// <summary>
    /// 玩家消息
    /// </summary>
    public const string ENDLESS_PLAYER_MESSAGE = "PlayerMessage";

    /// <summary>
    /// 无尽排行
    /// </summary>
    public const string ENDLESS_RANK_VIEW = "EndlessRankView";
    /// <summary>
    /// The rank bar paired with the endless rank view above.
    /// </summary>
    public const string ENDLESS_RANK_BAR = "EndlessRankBar";

    /// <summary>
    /// 胖雪狮匹配成功
    /// </summary>
    public const string ENDLESS_Eff_E_UI2_27 = "E_UI2_27";

    /// <summary>
    /// 胖雪狮匹配成功
    /// </summary>
    public const string ENDLESS_Eff_E_UI2_27_1 = "E_UI2_27_1";

    //ARENA

    public const string ARENA_LOG_VIEW = "ArenaLogView";
    /// <summary>
    /// Arena log, rank introduction and challenge entries come in view/bar pairs.
    /// </summary>
    public const string ARENA_LOG_BAR = "ArenaLogBar";

    public const string ARENA_RANK_INTRODUCE_VIEW = "ArenaRankIntroduceView";
    public const string ARENA_RANK_INTRODUCE_BAR = "ArenaRankIntroduceBar";
    public const string ARENA_RANK_INTRODUCE_RWARD = "ArenaRankReward";

    public const string ARENA_CHALLENGE_BAR = "ArenChallengeBar";
    public const string ARENA_VIEW = "ArenaView";

    /// <summary>
    /// Further arena buttons and the rule view.
    /// </summary>
    public const string ARENA_REFRESH_BTN = "ArenaRefreshBtn";
    public const string ARENA_RULE_VIEW = "ArenaRuleView";

    public const string ARENA_WORLD_BTN = "ArenaWorldBtn";

    //Friend

    public const string FRIEND_MAIV_VIEW = "FriendView";
    /// <summary>
    /// Friend page views and bars.
    /// </summary>
    public const string FRIEND_MYFRIEND_VIEW = "MyFriendView";
    public const string FRIEND_MYFRIEND_BAR = "MyFriendBar";
    public const string FRIEND_ADDFRIEND_VIEW = "AddFriendView";

    /// <summary>
    /// The JuYou reward and view, and one bar prefab per friend category.
    /// </summary>
    public const string FRIEND_JUYOU_REWARD = "JuYouReward";
    public const string FRIEND_JUYOU_VIEW = "JuYouView";
    public const string FRIEND_ZHIYOU_BAR = "ZhiYouBar";
    public const string FRIEND_XINGYOU_BAR = "XingYouBar";
    public const string FRIEND_RECOMMEND_BAR = "RecommendBar";

    //Activity
    public const string ACTIVECENTER_MIAN = "ActiveCenterView";
    /// <summary>
    /// The activity center's switch button and bar prefabs.
    /// </summary>
    public const string ACTIVECENTER_SWITCH_BTN = "ActiveCenterSwitchBtn";
    public const string ACTIVECENTER_CAILIAOKUANGSONG_BAR = "CailiaokuangsongBar";

}
