using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Static table from command id to the model object for that command, filled once by the static
/// constructor.
/// </summary>
public static class ModelMap
{
    private static Dictionary<short, object> map;
    static ModelMap()
    {
        map = new Dictionary<short, object>();
        Initialize();
    }
    /// <summary>
    /// Dictionary.Add throws on a repeated id. That would fail the static constructor and leave
    /// ModelMap unusable for the rest of the run, so every id must be unique.
    /// </summary>
    private static void Initialize()
    {
        //签到回包Model
        map.Add(1000, new NET_GETMSG());

        //从服务器端获取用户消息
        map.Add(1001, new NET_GETMSG());
        //从服务器端获取用户消息，高优先 25个
        map.Add(1002, new NET_GETMSG());
        map.Add(1003, new HonorTitleLocalMessage());
        map.Add(1005, new NET_GETMAIL());
        //世界boss的发送通知
        map.Add(9999, new NET_BOSSNOTICE());
        //jpush模拟机制发送的通知
        map.Add(2200, new NET_NOTICE());
        //属性刷新
        map.Add(1004, new UserPropertyPushMessage());
        map.Add(2201, new ActivitySend());
        //发送多播
        map.Add(3100, new NET_MULTICASTMESSAGE());
        //进度成就
        map.Add(2202, new AchieveMementItem());
        //发送卡牌添加到Card表中
        map.Add(3202, new Card());
        //发送-每日任务
        map.Add(3200, new EverydaytaskSend());
        //普通回包
        map.Add(10, new Response());
        map.Add(3203, new UserPcar());
        map.Add(3204, new FriendItem());
        map.Add(3205, new UserGirl());
        map.Add(3206, new UserWeapon());
        // Commands without a payload model map to an empty string, so ContainCmd still returns
        // true for them.
        map.Add(3207, string.Empty);//退出登录回包
        map.Add(3210, string.Empty); //试炼之塔 爬塔结束
        map.Add(3211, string.Empty); //试炼之塔-粮草包领取
        map.Add(3212, string.Empty); //联盟点位置刷新
        map.Add(3213, string.Empty); //兵力增加
        map.Add(3214, string.Empty);//军师令状态刷新
        //主线任务回包文本
        map.Add(3400, new UserMainTask());
    }

    /// <summary>
    /// key是否存在
    /// </summary>
    /// <returns><c>true</c>, if model was contained, <c>false</c> otherwise.</returns>
    /// <param name="cmd">指令.</param>
    public static bool ContainCmd(short cmd)
    {
        return map.ContainsKey(cmd);
    }

    /// <summary>
    /// 根据指令得到一个model
    /// </summary>
    /// <returns>The model.</returns>
    /// <param name="cmd">指令.</param>
    public static object GetModel(short cmd)
    {
        // Throws KeyNotFoundException for an unregistered id; check ContainCmd first.
        return map[cmd];
    }
}
