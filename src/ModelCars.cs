using UnityEngine;

/*
 * 战车表模型
 */
#region 战车数据

public class Car
{
    /// <summary>
    /// Empty constructor; every property starts as null or 0 until the loader sets it.
    /// </summary>
    public Car()
    { }

    public string FileName
    {
        get;
        set;
    }

    public string ID
    {
        get;
        set;
    }
    /// <summary>
    /// 表OtherID
    /// </summary>
    public int OtherID
    {
        get;
        set;
    }
    /// <summary>
    /// 战车名称
    /// </summary>
    public string VehicleName
    {
        get;
        set;
    }
    /// <summary>
    /// 战车战前提示 1为 统帅可操作key 2为怒气不能使用
    /// </summary>
    public int CarTip
    {
        get;
        set;
    }

    /// <summary>
    /// 战车基本生命值
    /// </summary>
    public float HP
    {
        get;
        set;
    }

    /// <summary>
    /// 战车基本速度
    /// </summary>
    public float Speed
    {
        get;
        set;
    }

    /// <summary>
    /// 战车基本操控性
    /// </summary>
    public float Controllability
    {
        get;
        set;
    }

    /// <summary>
    /// 战车加速倍率(次数)
    /// </summary>
    public float Accelerated
    {
        get;
        set;
    }

    /// <summary>
    /// 战车缩放比例
    /// </summary>
    public string CarScale
    {
        get;
        set;
    }

    /// <summary>
    /// 生命上限增加%(百分比)
    /// </summary>
    public float HP_Upgrade
    {
        // A percentage per upgrade level; for example, 10 on an HP of 200 gives 20 more per level.
        get;
        set;
    }

    /// <summary>
    /// 生命升级次数上限
    /// </summary>
    public int HP_MaxLevel
    {
        // Highest number of HP upgrades; the other MaxLevel fields set the same kind of limit for
        // their stat.
        get;
        set;
    }

    /// <summary>
    /// 生命升级需要金币数
    /// </summary>
    public int HP_PayMoney
    {
        get;
        set;
    }

    /// <summary>
    /// 战车速度增加
    /// </summary>
    public float Speed_Upgrade
    {
        get;
        set;
    }

    /// <summary>
    /// 速度升级次数上限
    /// </summary>
    public int Speed_MaxLevel
    {
        get;
        set;
    }

    /// <summary>
    /// 速度升级需要金币数
    /// </summary>
    public int Speed_PayMoney
    {
        get;
        set;
    }

    /// <summary>
    /// 战车基本操控性增加
    /// </summary>
    public float Controllability_Upgrade
    {
        get;
        set;
    }

    /// <summary>
    /// 操控性升级次数上限
    /// </summary>
    public int Controllability_MaxLevel
    {
        get;
        set;
    }

    /// <summary>
    /// 操控性升级需要金币数
    /// </summary>
    public int Controllability_PayMoney
    {
        get;
        set;
    }

    /// <summary>
    /// 战车加速时间增加
    /// </summary>
    public float AcceleratedTime_Upgrade
    {
        get;
        set;
    }

    /// <summary>
    /// 加速时间升级次数上限
    /// </summary>
    public int AcceleratedTime_MaxLevel
    {
        get;
        set;
    }

    /// <summary>
    /// 加速时间升级需要金币数
    /// </summary>
    public int AcceleratedTime_PayMoney
    {
        get;
        set;
    }

    /// <summary>
    /// 解锁消耗类型 1:金币、2:钻石
    /// </summary>
    public int FeeType
    {
        get;
        set;
    }

    /// <summary>
    /// 解锁消耗货币数量
    /// </summary>
    public int FeeValue
    {
        get;
        set;
    }

    /// <summary>
    /// 战车个性升级路径
    /// </summary>
    public string userCarScale
    {
        get;
        set;
    }

    /// <summary>
    /// Star level of the life upgrade, set apart from the table loader; speedStarLevel and
    /// accStarLevel do the same for speed and acceleration.
    /// </summary>
    public int lifeStarLevel
    {
        get;
        set;
    }
    public int speedStarLevel
    {
        get;
        set;
    }
    public int accStarLevel
    {
        get;
        set;
    }

    /// <summary>
    /// Kept separate from ID and OtherID.
    /// </summary>
    public string CARID
    {
        get;
        set;
    }
    public float defense
    {
        get;
        set;
    }
    /// <summary>
    /// 升级消耗类型2
    /// </summary>
    public int FeeType2
    {
        get;
        set;
    }
    /// <summary>
    /// 升级消耗类型2货币数量
    /// </summary>
    public int FeeValue2
    {
        get;
        set;
    }
    /// <summary>
    /// 解锁条件
    /// </summary>
    public string Condition
    {
        get;
        set;
    }
    /// <summary>
    /// 视角类型：1：第一人称；2：第三人称
    /// </summary>
    public int ViewType
    {
        get;
        set;
    }
    public int CarSkinID
    {
        get;
        set;
    }
}
#endregion

/// <summary>
/// Shared static multipliers, all starting at 1; any code that writes one changes it for every
/// reader.
/// </summary>
public class CarGarageNum
{

    public static float MaxSpeed = 1;
    public static float Speed = 1;
    public static float HP = 1;
    public static float Defence = 1;
}
