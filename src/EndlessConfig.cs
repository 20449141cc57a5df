using UnityEngine;

public class EndlessConfig
{
    /// <summary>
    /// 每页显示数量
    /// </summary>
    public const int OnePageBarCount = 4;
    /// <summary>
    /// 助战类型 - 好友助战
    /// </summary>
    public const int HELP_MYFRIEND = 0;
    /// <summary>
    /// 助战类型 - 系统助战
    /// </summary>
    public const int HELP_SYSTEM = 1;
    
    /*************************用到的字段***********************/
    /// <summary>
    /// 玩法规则
    /// </summary>
    public const string RANK_RULE = "玩法规则";
    /// <summary>
    /// 添加好友
    /// </summary>
    public const string ADD_FRIEND = "添加好友";
    /// <summary>
    /// 暂无积分
    /// </summary>
    public const string NO_SCORE = "暂无积分";
    /// <summary>
    /// 暂无排名
    /// </summary>
    public const string NO_RANK = "暂无排名";
    /// <summary>
    /// 赠送体力成功
    /// </summary>
    public const string POWER_SUCCESS = "赠送体力成功";
    /// <summary>
    /// 继续
    /// </summary>
    public const string CONTINUE = "继续";
    /// <summary>
    /// 进入无尽模式
    /// </summary>
    public const string BRGINGAME = "开始游戏";
    /// <summary>
    /// 随机抽取
    /// </summary>
    public const string RANDOM_DRAW = "随机抽取";
    /// <summary>
    /// 成功获得
    /// </summary>
    public const string SUCCESS_BUY = "获得【{0}】";
    /// <summary>
    /// 最高得分
    /// </summary>
    public const string RANK_TITLE = "最高得分";
    /// <summary>
    /// 进入无尽极限排行榜
    /// </summary>
    public const string RANK_BTN_TEXT = "全服排行榜";
    /// <summary>
    /// 选择助战
    /// </summary>
    public const string HELP_TIP = "选择一名好友可以在游戏中为你助战，结算还能有积分加成哦！";
    /// <summary>
    /// 无尽极限规则说明
    /// </summary>
    public const string RULE_TIP_TITLE = "无尽模式规则说明";
    /// <summary>
    /// 无尽规则
    /// </summary>
    public const string RULE_TIP_CONTENT = "[00FFFF]玩法简介：[-]\n\n1.挑战无尽的战斗，赢取无限的奖励！\n\n2.单局获得积分越高，结算奖励越丰厚！\n\n3.每周一0点对全服排行榜结算，届时会发放额外的排名奖励！\n\n4.排名越高奖励越丰厚，小伙伴们一起加油吧！\n\n[00FFFF]排名奖励：";
    /// <summary>
    /// 第X名
    /// </summary>
    public const string RULE_TITLE = "第{0}名";
    /// <summary>
    /// 之后
    /// </summary>
    public const string RULE_TITLE_LAST = "之后";

    /*************************用到的图集资源****************************/
    /// <summary>
    /// auto1 ,大图集
    /// </summary>
    public const string SWITCH_BTN = "Wujin_{0}";
    /// <summary>
    /// 未选中
    /// </summary>
    public const string SWITCH_BTN_BG = "Wujin_weixuanzhong";
    /// <summary>
    /// 选中按钮
    /// </summary>
    public const string SWITCH_BTN_BG_SELECT = "Wujin_xuanzhong";

    //Auto2
    /// <summary>
    /// 我的好友
    /// </summary>
    public const string SWITCH_BTN_MTFRIEND = "wodehaoyou1";
    /// <summary>
    /// 我的好友选中
    /// </summary>
    public const string SWITCH_BTN_MTFRIEND_SELECT = "wodehaoyou2";
    /// <summary>
    /// 每周竞赛
    /// </summary>
    public const string SWITCH_BTN_RACE = "meizhoujingsai1";
    /// <summary>
    /// 每周竞赛选中
    /// </summary>
    public const string SWITCH_BTN_RACE_SELECT = "meizhoujingsai2";
    /// <summary>
    /// 系统助战
    /// </summary>
    public const string SWITCH_BTN_SYSTEM = "xitongtuijian1";
    /// <summary>
    /// 系统助战选择
    /// </summary>
    public const string SWITCH_BTN_SYSTEM_SELECT = "xitongtuijian2";
    /// <summary>
    /// 好友助战
    /// </summary>
    public const string SWITCH_BTN_FRIENDHELP = "haoyouzhuzhan1";
    /// <summary>
    /// 好友助战选择
    /// </summary>
    public const string SWITCH_BTN_FRIENDHELP_SELECT = "haoyouzhuzhan2";

    /// <summary>
    /// 排名栏资源背景 好友
    /// </summary>
    public const string BAR_FRIEND_BG = "haoyoulan";
    /// <summary>
    /// 排名栏资源背景 自己
    /// </summary>
    public const string BAR_FRIEND_MYSELF_BG = "zijilan";
    /// <summary>
    /// 体力灰
    /// </summary>
    public const string POWER_OFF = "off";
    /// <summary>
    /// 体力黄
    /// </summary>
    public const string POWER_ON = "on";
    /// <summary>
    /// 送出按钮
    /// </summary>
    public const string POWER_SEND = "send";
    /// <summary>
    /// 送出按钮
    /// </summary>
    public const string POWER_STOP = "stop";
    /// <summary>
    /// 体力冷却
    /// </summary>
    public const string POWER_COLD = "cold";
    /// <summary>
    /// 助战选中
    /// </summary>
    public const string HELP_SELECT = "zhuzhanxuanzhong";

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    public static bool isClick = true;

    /// <summary>
    /// 战车等级转换为数字
    /// </summary>
    /// <param name="CarScale">战车档次</param>
    /// <returns></returns>
    public static int GetNumberLevelByCarScale(string CarScale)
    {
        // Grades map C=1 to SSS=6; anything else, including null, gives 0.
        switch (CarScale)
        {
            case "C":
                return 1;
            case "B":
                return 2;
            case "A":
                return 3;
            case "S":
                return 4;
            case "SS":
                return 5;
            case "SSS":
                return 6;
            default:
                return 0;
        }
    }
    /// <summary>
    /// 获取正确的战车图片名
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="currScale"></param>
    /// <returns></returns>
    public static string GetFileName(string fileName, int startScale, int currScale)
    {
        // Image suffix counts grades above the starting one: start B (2), current S (4) gives
        // "name_3".
        return string.Format("{0}_{1}", fileName, currScale - startScale + 1);
    }
    /// <summary>
    /// 获取正确页数
    /// </summary>
    /// <param name="listCount"></param>
    /// <param name="maxCount"></param>
    /// <param name="page"></param>
    /// <returns></returns>
    public static int GetPageCount(int listCount, int maxCount, ref int page)
    {
        // Under one page returns the list size and leaves page untouched; otherwise sets page to
        // the last zero-based page index, e.g. 8 items by 4 gives page 1, 9 gives page 2, and
        // returns maxCount.
        if (listCount < maxCount)
        {
            return listCount;
        }
        else
        {
            if (listCount%maxCount==0)
            {
                page = listCount / maxCount-1;
            }
            else
            {
                page = listCount / maxCount;
            }
            return maxCount;
        }
    }
}
