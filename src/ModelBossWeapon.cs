
/// <summary>
/// Tuning for the first boss. It uses single counts such as LaserCount where the later bosses use
/// ranges, and it has no AtkType tags.
/// </summary>
public class ModelBossWeapon
{
    /// <summary>
    /// Empty constructor; every property starts as null or 0 until the loader sets it.
    /// </summary>
    public ModelBossWeapon()
    {
    }
    /// <summary>
    /// 炎魔的ID
    /// </summary>
    public string OtherID { get; set; }

    /// <summary>
    /// 攻击间隔
    /// </summary>
    public float  BossAtkCD { get; set; }

    /// <summary>
    /// 受伤触发攻击的怒气值上限
    /// </summary>
    public float MaxHurtAnger { get; set; }

    /// <summary>
    /// boss受击扣除怒气值
    /// </summary>
    public int DieSubAnger { get; set; }

    /// <summary>
    /// 当BOSS怒气值满时的直接攻击 N%百分比牺牲血量
    /// </summary>
    public float AngerStrikeAtk { get; set; }

    /// <summary>
    /// 一级碰撞值（被螺旋冲击时无视碰撞）
    /// </summary>
    public float SpeedcollisionAtk1 { get; set; }


    /// <summary>
    /// 二级碰撞值（被螺旋冲击时无视碰撞）
    /// </summary>
    public float SpeedcollisionAtk2 { get; set; }

    /// <summary>
    /// 三级碰撞值（被螺旋冲击时无视碰撞）
    /// </summary>
    public float SpeedcollisionAtk3 { get; set; }

    /// <summary>
    /// 四级碰撞值（被螺旋冲击时无视碰撞）
    /// </summary>
    public float SpeedcollisionAtk4 { get; set; }

    /// <summary>
    /// 一共发射激光 炎魔周围
    /// </summary>
    public int LaserCount { get; set; }

    /// <summary>
    /// 激光每秒cd时间所受伤害值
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
    /// 发射追踪火箭的总次数
    /// </summary>
    public int GuidedMissileCount { get; set; }

    /// <summary>
    /// 追踪火箭的攻击值
    /// </summary>
    public float GuidedMissileAtk { get; set; }

    /// <summary>
    /// 追踪火箭的攻击距离
    /// </summary>
    public float GuidedMissileDis { get; set; }

    /// <summary>
    /// 每次追踪火箭发射的距离
    /// </summary>
    public float GuidedMissileInterval { get; set; }

    /// <summary>
    /// 布撒炸雷的总次数
    /// </summary>
    public int MineCount { get; set; }

    /// <summary>
    /// 炸雷的攻击力
    /// </summary>
    public float MineAtk { get; set; }

    /// <summary>
    /// 炸雷的攻击骇动距离
    /// </summary>
    public float MineDis { get; set; }

    /// <summary>
    /// 连续冲次数
    /// </summary>
    public int ChargeCount { get; set; }

    /// <summary>
    /// 每次冲撞伤害值
    /// </summary>
    public float ChargeAttack { get; set; }

    /// <summary>
    /// 冲撞前预留时间
    /// </summary>
    public float ChargeWaitTime { get; set; }

    /// <summary>
    /// 地方NPC发射总次数
    /// </summary>
    public int BossNpcCount { get; set; }

    /// <summary>
    /// NPC发射间隔
    /// </summary>
    public float BossNpcTime { get; set; }

    /// <summary>
    /// NPC投弹爆炸值
    /// </summary>
    public float NpcBombAtk { get; set; }

    /// <summary>
    /// NPC机枪攻击力
    /// </summary>
    public float NpcGatlingAtk { get; set; }

    /// <summary>
    /// NPC追踪导弹攻击力
    /// </summary>
    public float NpcGuidedMissileAtk { get; set; }

    /// <summary>
    /// NPC激光灼伤值
    /// </summary>
    public float NpcLaserAtk { get; set; }

    /// <summary>
    /// 当BOSS触发激怒时QTE的CD时间
    /// </summary>
    public float QTEAngerCDTime { get; set; }
   

}
