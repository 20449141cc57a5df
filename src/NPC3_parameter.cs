/// <summary>
/// NPC-警车就按个儿的参数设计
/// </summary>
public class NPC3_parameter
{


    /// <summary>
    /// Tuning values for an NPC with four models, speed-up/slow-down multipliers and a set of
    /// action chances. Every value starts at 0 or empty.
    /// </summary>
    public NPC3_parameter()
    {
        // A single CD field is used here, unlike the two separate CD fields in NPC2_parameter.
        NPC3_Leve_CDSetting_Time = 0;
        // The hit count is stored as a double, so it must be converted before being used as a
        // whole number.
        NPC3_Leve_Hit_times = 0;
        NPC3_Leve_buttom_destroy = 0;
        // The distance at which the NPC leaves the area starts at 0.
        NPC3_Leve_destroy_distance = 0;
        NPC3_Leve_font_destroy = 0;
        NPC3_Leve_ID = 0;
        NPC3_Leve_impacteRate = 0;
        NPC3_Leve_lifeTime = 0;
        // Model names default to empty strings so they are never null before loading.
        NPC3_Leve_Model_1 = string.Empty;
        NPC3_Leve_Model_2 = string.Empty;
        NPC3_Leve_Model_3 = string.Empty;
        NPC3_Leve_Model_4 = string.Empty;
        // Both multipliers start at 0, so a speed scaled by them is 0 until the table is applied.
        NPC3_Leve_speedup = 0;
        NPC3_Leve_slowspeed = 0;
        NPC3_Leve_minHP = 0;
        NPC3_Leve_maxHP = 0;
        NPC3_Leve_minspeed = 0;
        NPC3_Leve_maxSpeed = 0;
        NPC3_Leve_acceleratedspeed = 0;
        NPC3_Leve_overtrackRate = 0;
        // Here speed is documented as the NPC's speed, while the NPC2 field with the same pattern
        // is documented as a chance.
        NPC3_Leve_speed = 0;
        // The brake, slow-down and third-action chances are separate values. Nothing here makes
        // them add up to 1.
        NPC3_Leve_action_brackoff = 0;
        NPC3_Leve_slowdownRate = 0;
        NPC3_Leve_threfRate = 0;
        // The score for this NPC starts at 0 until the table sets it.
        NPC3_Leve_gold = 0;
    }
    /*初始配置*/
    #region 初始配置
    /// <summary>
    /// NPC的编号
    /// </summary>
    /// <returns></returns>
    public int NPC3_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型
    /// <returns></returns>
    public string NPC3_Leve_Model_1 { get; set; }
    /// <summary>
    /// Optional model variants; each stays empty when not given.
    /// </summary>
    public string NPC3_Leve_Model_2 { get; set; }
    public string NPC3_Leve_Model_3 { get; set; }
    public string NPC3_Leve_Model_4 { get; set; }
    /// <summary>
    /// 碰撞的减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_impacteRate { get; set; }
    /// <summary>
    /// 加速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_speedup { get; set; }
    /// <summary>
    /// 减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_slowspeed { get; set; }
    /// <summary>
    /// 被攻击次数
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_Hit_times { get; set; }
    /// <summary>
    /// AI出区域的距离
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_destroy_distance { get; set; }
    /// <summary>
    /// NPC的存活时间
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_lifeTime { get; set; }
    /// <summary>
    /// NPC的CD的时间
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_CDSetting_Time { get; set; }
    /// <summary>
    /// 碰撞导致前方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_font_destroy { get; set; }
    /// <summary>
    /// 碰撞导致后方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_buttom_destroy { get; set; }
    /// <summary>
    /// npc的最小风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_minHP { get; set; }
    /// <summary>
    /// npc的最大风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_maxHP { get; set; }
    /// <summary>
    /// npc平常的速度
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_minspeed { get; set; }
    /// <summary>
    /// npc最大的速度
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_maxSpeed { get; set; }
    /// <summary>
    /// npc的加速百分比
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_acceleratedspeed { get; set; }
    /// <summary>
    /// 超车概率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_overtrackRate { get; set; }
    #endregion
    /*移动 减速 制动 的牵扯到的几个变量*/
    #region 移动和减速的参数
    /// <summary>
    /// NPC的速度
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_speed { get; set; }
    /// <summary>
    /// 制动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_action_brackoff { get; set; }
    /// <summary>
    /// 减速的概率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_slowdownRate { get; set; }
    /// <summary>
    /// 第三次行为进行移动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_threfRate { get; set; }
    #endregion
    /*pan分数的一个参数的的分数*/
    #region pan分数 
    /// <summary>
    /// 玩家对AI的惩罚分数
    /// </summary>
    /// <returns></returns>
    public double NPC3_Leve_gold { get; set; }
    #endregion
}
