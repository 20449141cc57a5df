/*
 * Holds the level screens' constants (sprite names, UI text, cost modes, page and difficulty
 * counts) and the static selection state that the level code reads and writes: the chapter, page,
 * stage and difficulty in play and the furthest opened ones. NetWorkLevel.Clean puts these fields
 * back to their start values.
 */
using UnityEngine;

public class LevelConfig
{
    /// <summary>
    /// COST_ONE and COST_MORE also serve as the difficulty thresholds 0 and 1 in LevelDataHandler
    /// and LevelItemContainer.
    /// </summary>
    public const int COST_ONE = 0;          // 扣体力方式:一次
    public const int COST_MORE = 1;          // 扣体力方式:每次
    public const string STAR_LIGHT = "levelselect_star1";
    public const string STAR_GRAY = "levelselect_star2";
    public const string LEVEL_BG_OPEN = "levelselect_openlevel";
    public const string LEVEL_BG_LOCK = "levelselect_locklevel";
    public const string LEVEL_BG_BOSS = "levelselect_bosslevel";
    public const string LEVEL_REMAIN_COUT = "[FBD129]今日剩余次数：[-]{0}";
    public const string LEVEL_CARD_FULL = "你的卡牌仓库已满，如果获得卡牌会通过消息形式发送给您！";
    public const string LEVEL_CONTINUE = "继续";
    public const string LEVEL_LAYER = "store";
    public const string LEVEL_NOT_OPEN = "关卡未开通";
    public const string LEVEL_NOT_UNLOCK = "要把上一张地图所有关卡通关才能开启新的篇章哦！";
    public const string LEVEL_UNLOCK = "解锁";
    public const string LEVEL_REWARD_FIRST = "[FFF153] 首次通关";
    public const string LEVEL_REWARD_REPEAT = "[B6FFF2]重复通关";
    public const string LEVEL_CHAPTER_LOCKTIP = "您当前获得的总星数为：{0}\n要开启下一张地图必须获得{1}星！";
    /// <summary>
    /// LevelItemContainer shows this many stages on each page.
    /// </summary>
    public const int LEVEL_STAGE_COUNT = 4;             //关卡数
    public const int LEVEL_DIFF_COUNT = 4;              //难度数
    public const int LEVEL_BOSS = 1;                    //BOSS

    /// <summary>
    /// A value of -1 means no chapter, page or stage has been chosen yet.
    /// </summary>
    public static int CurChapter = -1;                  //当前玩的章
    public static int CurPager = -1;                    //当前玩的页签
    public static int CurStage = -1;                    //当前玩的关卡
    public static int CurDiffIndex = 0;                 //当前玩的难度

    public static int MainJumpDiff = -1;

    public static int NewChapter = 0;
    public static int NewPager = 0;
    public static int NewStage = 0;

    public static bool IsClick = true;

    public static bool IsMainTask = false;              //是否是从主线关卡触发的对话
    public static bool IsRefreshLevel = false;          //是否刷新关卡按钮名字

    /// <summary>
    /// Both values come from the same numeric id: for example, "13" gives CurStage 13 / 4 = 3 and
    /// MainJumpDiff 13 % 4 = 1. An id that is not a number makes int.Parse throw.
    /// </summary>
    public static void SetMainTaskJump(string id)
    {
        IsMainTask = true;
        CurStage = int.Parse(id) / LEVEL_STAGE_COUNT;
        MainJumpDiff = int.Parse(id) % LEVEL_DIFF_COUNT;
    }
}
