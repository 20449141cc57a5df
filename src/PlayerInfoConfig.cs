/*
 * Holds the constants shared by the daily task and daily login screens: sprite names, display
 * strings, the popup layer name and reward claim states.
 */
using UnityEngine;

public class PlayerInfoConfig
{
    public const string DAILYTASK_DOING = "mission_doing";
    public const string DAILYTASK_COMPLETE = "mission_complete";
    public const string GET_TASK_SUCCESS = "获得{0} *{1}";
    public const string DAILYTASK_ALLCOMPLETE = "今天的任务已经\n全部完成了喲！";

    //*******层级
    public const string DAILTASK_LAYER_NAME = "checkwindown";
    //******每日登陆界面
    public const string DAILYREWARD_ADDUP = "神秘奖励\n            还差[fff885]{0}[-]天!";
    public const string DAILYREWARD_WEEKEND_6 = "reward_saturday";
    public const string DAILYREWARD_WEEKEND_7 = "reward_sunday";
    public const string DAILYREWARD_WEEKEND_TITLE_6 = "周六大礼包";
    public const string DAILYREWARD_WEEKEND_TITLE_7 = "周日大礼包";
    public const string DAILUREWARD_BACK = "返回";
    public const string ISGET = "已领取";
    public const string GET = "点击领取";
    public const string SHOW = "点击查看";
    /// <summary>
    /// These three values match the isClaim codes that UIDailyLoginRewardBar switches on. Its claim
    /// handler stores 1 (STATE_ISGET) after a successful claim.
    /// </summary>
    public const int STATE_NOTDAY = -1;
    public const int STATE_CANGET = 0;
    public const int STATE_ISGET = 1;
    public const string AccLoginSevent = "reward_7day4";
    public const string AccLoginCommon = "reward_7DayX";

    //是否处于可领取状态
    public static bool IsClickGetReward = true;
}
