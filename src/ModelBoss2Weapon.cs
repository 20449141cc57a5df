
/// <summary>
/// Tuning for the second boss. Each AtkType number in the comments tags one damage source, and the
/// numbering is its own, not shared with the other boss tables.
/// </summary>
public class ModelBoss2Weapon
{
    /// <summary>
    /// Empty constructor; every property starts as null or 0 until the loader sets it.
    /// </summary>
    public ModelBoss2Weapon()
    {
    }
    /// <summary>
    /// 炎魔的ID
    /// </summary>
    public string OtherID { get; set; }

    /// <summary>
    /// 攻击间隔基础cd时间   n秒（无法被打中状态）
    /// </summary>
    public float  BossAtkCD { get; set; }

    /// <summary>
    /// 当BOSS触发激怒时QTE的CD时间
    /// </summary>
    public float QTEAngerCDTime { get; set; }

    /// <summary>
    /// 受伤触发攻击的怒气值上限
    /// </summary>
    public float MaxHurtAnger { get; set; }

    /// <summary>
    /// boss受击扣除怒气值
    /// </summary>
    public int DieSubAnger { get; set; }

    /// <summary>
    /// 当BOSS怒气值满时的直接攻击 N%百分比牺牲血量 冲撞攻击（AtkType=1）
    /// </summary>
    public float AngerStrikeAtk { get; set; }

    /// <summary>
    /// 一级碰撞值（被螺旋冲击时无视碰撞）（AtkType=2）
    /// </summary>
    public float SpeedcollisionAtk1 { get; set; }


    /// <summary>
    /// 二级碰撞值（被螺旋冲击时无视碰撞）（AtkType=3）
    /// </summary>
    public float SpeedcollisionAtk2 { get; set; }

    /// <summary>
    /// 三级碰撞值（被螺旋冲击时无视碰撞）（AtkType=4）
    /// </summary>
    public float SpeedcollisionAtk3 { get; set; }

    /// <summary>
    /// 四级碰撞值（被螺旋冲击时无视碰撞）（AtkType=5）
    /// </summary>
    public float SpeedcollisionAtk4 { get; set; }

    /// <summary>
    /// 进入boss挑战模式的时候，当前轮带速度
    /// </summary>
    public float BossWheelSpeed { get; set; }

    /// <summary>
    /// 每S的增加转速值
    /// </summary>
    public float BossAddWheelSpeed { get; set; }

    /// <summary>
    /// boss在场景时转速下降（恢复）默认速度
    /// </summary>
    public float BossWheelDefaultSpeed { get; set; }

    /// <summary>
    /// 向玩家突进的时候次
    /// </summary>
    public int[] AssaultCountField { get; set; }

    /// <summary>
    /// 向玩家突进的时间间隔（次与次之间）
    /// </summary>
    public float AssaultInterval { get; set; }

    /// <summary>
    /// 每次突进的攻击 值（最后一次不算）（AtkType=6）
    /// </summary>
    public float AssaultAtk { get; set; }

    /// <summary>
    /// 最后一次突进的伤害值（AtkType=7）
    /// </summary>
    public float AssaultLastAtk { get; set; }

    /// <summary>
    /// boss发射激光的时候发射次数（随机  1~3  2~4）
    /// </summary>
    public int[] LaserCountField { get; set; }

    /// <summary>
    /// 激光每秒cd时间所受伤害值（AtkType=8）
    /// </summary>
    public float LaserAtk { get; set; }

    /// <summary>
    /// 击光第一次发射预留时间（在这段时间内，就算玩家冲到激光区域都不会收到伤害）
    /// </summary>
    public float LaserFireTime1 { get; set; }

    /// <summary>
    /// 击光第二次发射预留时间（在这段时间内，就算玩家冲到激光区域都不会收到伤害）
    /// </summary>
    public float LaserFireTime2 { get; set; }

    /// <summary>
    /// 发射火山喷发的时候次数
    /// </summary>
    public int[] EruptionCountField { get; set; }

    /// <summary>
    /// 火山喷发间隔时间（次与次之间）
    /// </summary>
    public float EruptionInterval { get; set; }

    /// <summary>
    /// 火山喷发造成的伤害 值（AtkType=6）
    /// </summary>
    public float EruptionAtk { get; set; }
}
