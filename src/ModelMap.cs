using UnityEngine;
using System.Collections.Generic;
public static class ModelMap
{
    private static Dictionary<short, object> map;
    static ModelMap()
    {
        map = new Dictionary<short, object>();
        Initialize();
    }
    private static void Initialize()
    {
        //签到回包Model
        map.Add((short)1000, new NET_GETMSG());

        //从服务器端获取用户消息
        map.Add((short)1001, new NET_GETMSG());
        //从服务器端获取用户消息，高优先 25个
        map.Add((short)1002, new NET_GETMSG());
        map.Add((short)1003, new HonorTitleLocalMessage());
        map.Add((short)1005, new NET_GETMAIL());
        //世界boss的发送通知
        map.Add((short)9999, new NET_BOSSNOTICE());
        //jpush模拟机制发送的通知
        map.Add((short)2200, new NET_NOTICE());
        //属性刷新
        map.Add((short)1004, new UserPropertyPushMessage());
        map.Add((short)2201, new ActivitySend());
        //发送多播
        map.Add((short)3100, new NET_MULTICASTMESSAGE());
        //进度成就
        map.Add((short)2202, new AchieveMementItem());
        //发送卡牌添加到Card表中
        map.Add((short)3202, new Card());
        //发送-每日任务
        map.Add((short)3200, new EverydaytaskSend());
        //普通回包
        map.Add((short)10, new Response());
        map.Add((short)3203, new UserPcar());
        map.Add((short)3204, new FriendItem());
        map.Add((short)3205, new UserGirl());
        map.Add((short)3206, new UserWeapon());
        map.Add((short)3207, string.Empty);//退出登录回包
        map.Add((short)3210, string.Empty); //试炼之塔 爬塔结束
        map.Add((short)3211, string.Empty); //试炼之塔-粮草包领取
        map.Add((short)3212, string.Empty); //联盟点位置刷新
        map.Add((short)3213, string.Empty); //兵力增加
        map.Add((short)3214, string.Empty);//军师令状态刷新
        //主线任务回包文本
        map.Add((short)3400, new UserMainTask());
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
        return map[cmd];
    }
}
