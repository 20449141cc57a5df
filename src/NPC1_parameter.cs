/// <summary>
/// Tuning values for one kind of road NPC that has up to four models. The constructor sets every
/// value to zero or an empty string until the design table is loaded.
/// </summary>
public class NPC1_parameter
{
    /// <summary>
    /// Every numeric field starts at 0, so an NPC built before its table row is copied in gets zero
    /// for every rate, speed and lifetime.
    /// </summary>
    public NPC1_parameter()
    {
        NPC1_Leve_ID = 0;
        // Model names start as empty strings rather than null, so string checks on them do not
        // throw before the table is loaded.
        NPC1_Leve_Model_1 = string.Empty;
        NPC1_Leve_Model_2 = string.Empty;
        NPC1_Leve_Model_3 = string.Empty;
        NPC1_Leve_Model_4 = string.Empty;
        // The rates below are doubles so they can hold fractional chances or multipliers from the
        // table; nothing here limits them to 0–1.
        NPC1_Leve_impacteRate = 0;
        NPC1_Leve_dodgeRate = 0;
        NPC1_Leve_attackRate = 0;
        NPC1_Leve_overtrackRate = 0;
        NPC1_Leve_n2oRate = 0;
        // The min/max pairs are set independently, and nothing here makes min stay at or below
        // max.
        NPC1_Leve_minHP = 0;
        NPC1_Leve_maxHP = 0;
        NPC1_Leve_minspeed = 0;
        NPC1_Leve_maxSpeed = 0;
        NPC1_Leve_acceleratedspeed = 0;
        // The lane-change cooldown and the chance to change lanes are separate values, and both
        // start at 0.
        NPC1_Leve_changeRoadCD = 0;
        NPC1_Leve_refushRange = 0;
        NPC1_Leve_chageRate = 0;
        NPC1_Leve_destroy_front = 0;
        NPC1_Leve_destroy_buttom = 0;
        NPC1_Leve_lifeTime = 0;
    }
    //编号
    public int NPC1_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型
    /// <returns></returns>
    public string NPC1_Leve_Model_1 { get; set; }
    /// <summary>
    /// Models 2 to 4 are optional variants; an empty string is left when the table gives fewer than
    /// four.
    /// </summary>
    public string NPC1_Leve_Model_2 { get; set; }
    public string NPC1_Leve_Model_3 { get; set; }
    public string NPC1_Leve_Model_4 { get; set; }
    /// <summary>
    /// 碰撞的减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_impacteRate { get; set; }
    /// <summary>
    /// 闪避概率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_dodgeRate { get; set; }
    /// <summary>
    /// 攻击的概率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_attackRate { get; set; }
    /// <summary>
    /// 超车倍率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_overtrackRate { get; set; }
    /// <summary>
    /// 变道概率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_chageRate { get; set; }
    /// <summary>
    /// N2O相遇概率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_n2oRate { get; set; }

    /// <summary>
    /// 被攻击时前方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_destroy_front { get; set; }
    /// <summary>
    /// 被攻击时后方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_destroy_buttom { get; set; }

    /// <summary>
    /// npc的最小风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_minHP { get; set; }
    /// <summary>
    /// npc的最大风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_maxHP { get; set; }

    /// <summary>
    /// npc平常的速度
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_minspeed { get; set; }
    /// <summary>
    /// npc最大的速度
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_maxSpeed { get; set; }
    /// <summary>
    /// npc的加速百分比
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_acceleratedspeed { get; set; }

    /// <summary>
    /// 变道冷却时间
    /// </summary>
    /// <returns></returns>
    public double NPC1_Leve_changeRoadCD { get; set; }
    /// <summary>
    /// Its meaning is set by the code that reads it; like the others, it starts at 0.
    /// </summary>
    public double NPC1_Leve_refushRange { get; set; }
    /// <summary>
    /// A lifetime of 0 is left as is if the table gives no value.
    /// </summary>
    public double NPC1_Leve_lifeTime { get; set; }
}
