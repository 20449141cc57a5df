
/// <summary>
/// Tuning for the third boss; its AtkType numbers run 1 to 11 and differ from those of the other
/// two bosses.
/// </summary>
public class ModelBoss3Weapon
{
    /// <summary>
    /// Empty constructor; every property starts as null or 0 until the loader sets it.
    /// </summary>
    public ModelBoss3Weapon()
    {
    }

    /// <summary>
    /// 炎魔的ID
    /// </summary>
    public string OtherID { get; set; }

    /// <summary>
    /// 攻击间隔基础cd时间   n秒（无法被打中状态）
    /// </summary>
    public float BossAtkCD { get; set; }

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
    /// 当BOSS怒气值满时的直接攻击 
    /// 冲撞攻击（AtkType=1）
    /// N%百分比牺牲血量（ AtkType=2）
    /// </summary>
    public float AngerStrikeAtk { get; set; }

    /// <summary>
    /// 一级碰撞值（被螺旋冲击时无视碰撞）（AtkType=3）
    /// </summary>
    public float SpeedcollisionAtk1 { get; set; }


    /// <summary>
    /// 二级碰撞值（被螺旋冲击时无视碰撞）（AtkType=4）
    /// </summary>
    public float SpeedcollisionAtk2 { get; set; }

    /// <summary>
    /// 三级碰撞值（被螺旋冲击时无视碰撞）（AtkType=5）
    /// </summary>
    public float SpeedcollisionAtk3 { get; set; }

    /// <summary>
    /// 四级碰撞值（被螺旋冲击时无视碰撞）（AtkType=6）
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
    /// 发射追踪火箭的总次数
    /// </summary>
    public int GuidedMissileCount { get; set; }

    /// <summary>
    /// 追踪火箭的攻击值 （AtkType=7）
    /// </summary>
    public float GuidedMissileAtk { get; set; }

    /// <summary>
    /// 追踪火箭的攻击距离
    /// </summary>
    public float GuidedMissileDis { get; set; }

    /// <summary>
    /// 每次追踪火箭发射的间隔
    /// </summary>
    public float GuidedMissileInterval { get; set; }

    /// <summary>
    /// FlashCount 闪现冲撞次数 控制力值为50% 左右
    /// </summary>
    public int[] JumpHitCount { get; set; }

    /// <summary>
    /// 每次冲撞的伤害值（控制力值为50% 左右）（AtkType=8） 
    /// </summary>
    public float JumpHitAtk { get; set; }

    /// <summary>
    /// 最后冲撞的伤害值（控制力值为50% 左右）（AtkType=9） 
    /// </summary>
    public float JumpHitLastAtk { get; set; }

    /// <summary>
    /// 隐身闪现CD  s
    /// </summary>
    public float JumpHitCD { get; set; }

    /// <summary>
    /// 冲撞后退的时间
    /// </summary>
    public float JumpHitBackTime { get; set; }

    /// <summary>
    /// 闪红光的时间
    /// </summary>
    public float FlashTime { get; set; }

    /// <summary>
    /// 机枪持续射击时间（随机  1~3  2~4）
    /// </summary>
    public float[] GatlingGunTimeField { get; set; }

    /// <summary>
    /// 每次机枪伤害值（AtkType=10）
    /// </summary>
    public float GatlingGunAtk { get; set; }

    /// <summary>
    /// 机枪间隔CD
    /// </summary>
    public float GatlingGunInterval { get; set; }

    /// <summary>
    /// 机枪基础持续时间 s（模型动作时间1.16s  +机枪间隔CD）去设置
    /// </summary>
    public float GatlingGunHurtTime { get; set; }

    /// <summary>
    /// 等离子炮发送次数
    /// </summary>
    public int[] PlasmaCountField { get; set; }

    /// <summary>
    /// 发射等离子炮前预留时间
    /// </summary>
    public float PlasmaThinkTime { get; set; }

    /// <summary>
    /// 等离子炮攻击力伤害值（AtkType=11）
    /// </summary>
    public float PlasmaAtk { get; set; }

    /// <summary>
    /// 等离子体持续生存时间
    /// </summary>
    public float PlasmaKeepSpeed { get; set; }

    /// <summary>
    /// 等离子体两枚之间发送的间隔
    /// </summary>
    public float PlasmaInterval { get; set; }


}
