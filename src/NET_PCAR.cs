using System.Collections.Generic;
/// <summary>
/// 强化所需cd集合
/// </summary>
public class StrengthCDTimeList
{
    /// <summary>
    /// Outcome of the cooldown query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// One entry per car that still has a cooldown.
    /// </summary>
    public List<PcarCDTime> cdTimes { set; get; }
}

/// <summary>
/// 每辆pcar的强化cd类
/// </summary>
public class PcarCDTime
{
    /// <summary>
    /// Car this cooldown belongs to.
    /// </summary>
    public string pcardId { set; get; }
    /// <summary>
    /// Cooldown type as an integer code.
    /// </summary>
    public int type_int { set; get; }
    /// <summary>
    /// Remaining cooldown as a long value.
    /// </summary>
    public long cdTime { set; get; }
}

/// <summary>
///用于获取用户的某一辆pcar
/// </summary>
public class UserPcarRequest
{
    /// <summary>
    /// Player who owns the car.
    /// </summary>
    public string uid { set; get; }
    /// <summary>
    /// Car being asked for.
    /// </summary>
    public string carid { set; get; }
}

/// <summary>
///车位基本信息
/// </summary>
public class CardSlotInfo
{
    /// <summary>
    /// Outcome of the slot query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// 当前数量
    /// </summary>
    public int currentNum { set; get; }
    /// <summary>
    /// 最大车位数
    /// </summary>
    public int maxSlot { set; get; }
    /// <summary>
    /// 开启下一格卡位所需钻石
    /// </summary>
    public int startSlotDiamond { set; get; }
    /// <summary>
    /// Second diamond price that goes with startSlotDiamond.
    /// </summary>
    public int startSlotDiamond2 { set; get; }
}

/// <summary>
///车辆升级所需基本信息
/// </summary>
public class UpgradeCostInfo
{
    /// <summary>
    /// Outcome of the cost query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// 升级所需钻石
    /// </summary>
    public int costDiamond { set; get; }
    /// <summary>
    /// 升级所需沙金
    /// </summary>
    public int costMaterial { set; get; }
    /// <summary>
    /// 当前沙金
    /// </summary>
    public int material { set; get; }
}
