/// <summary>
/// NPC-警车就按个儿的参数设计
/// </summary>
public class NPC4_parameter
{
    /// <summary>
    /// Same layout as NPC3_parameter, plus a thief ID and a thief count. Every value starts at 0 or
    /// empty.
    /// </summary>
    public NPC4_parameter()
    {
        // One CD value; it starts at 0.
        NPC4_Leve_CDSetting_Time = 0;
        // The hit count is stored as a double, so code using it as a whole number must convert it.
        NPC4_Leve_Hit_times = 0;
        NPC4_Leve_buttom_destroy = 0;
        // The distance at which the NPC leaves the area starts at 0.
        NPC4_Leve_destroy_distance = 0;
        NPC4_Leve_font_destroy = 0;
        NPC4_Leve_ID = 0;
        NPC4_Leve_impacteRate = 0;
        NPC4_Leve_lifeTime = 0;
        // Model names default to empty strings so they are never null before loading.
        NPC4_Leve_Model_1 = string.Empty;
        NPC4_Leve_Model_2 = string.Empty;
        NPC4_Leve_Model_3 = string.Empty;
        NPC4_Leve_Model_4 = string.Empty;
        NPC4_Leve_speedup = 0;
        NPC4_Leve_slowspeed = 0;
        // The thief ID is held as a double; code using it as an identifier must convert it to an
        // integer type.
        NPC4_Leve_thief_ID = 0;
        // The thief count is a double starting at 0, so nothing is spawned by count until the
        // table sets it.
        NPC4_Leve_thief_num = 0;
        NPC4_Leve_minHP = 0;
        NPC4_Leve_maxHP = 0;
        NPC4_Leve_minspeed = 0;
        NPC4_Leve_maxSpeed = 0;
        // The overtake chance starts at 0 like the other rates.
        NPC4_Leve_overtrackRate = 0;
        NPC4_Leve_acceleratedspeed = 0;
        // Documented only as the property that drives AI movement; it starts at 0.
        NPC4_Leve_speed = 0;
        // The brake, slow-down and third-action chances are separate values. Nothing here makes
        // them add up to 1.
        NPC4_Leve_action_brackoff = 0;
        NPC4_Leve_slowdownRate = 0;
        NPC4_Leve_threfRate = 0;
        // The score for this NPC starts at 0 until the table sets it.
        NPC4_Leve_gold = 0;
    }
    /*初始配置*/
    #region 初始配置
    /// <summary>
    /// NPC的编号
    /// </summary>
    /// <returns></returns>
    public int NPC4_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型
    /// <returns></returns>
    public string NPC4_Leve_Model_1 { get; set; }
    /// <summary>
    /// Optional model variants; each stays empty when not given.
    /// </summary>
    public string NPC4_Leve_Model_2 { get; set; }
    public string NPC4_Leve_Model_3 { get; set; }
    public string NPC4_Leve_Model_4 { get; set; }
    /// <summary>
    /// 碰撞的减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_impacteRate { get; set; }
    /// <summary>
    /// 加速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_speedup { get; set; }
    /// <summary>
    /// 减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_slowspeed { get; set; }
    /// <summary>
    /// 被攻击次数
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_Hit_times { get; set; }
    /// <summary>
    /// AI出区域的距离
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_destroy_distance { get; set; }
    /// <summary>
    /// NPC的存活时间
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_lifeTime { get; set; }
    /// <summary>
    /// 小偷的id
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_thief_ID { get; set; }
    /// <summary>
    /// 小偷的数量
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_thief_num { get; set; }
    /// <summary>
    ///CD的时间
    /// </summary>
    public double NPC4_Leve_CDSetting_Time { get; set; }
    /// <summary>
    /// 碰撞导致前方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_font_destroy { get; set; }
    /// <summary>
    /// 碰撞导致后方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_buttom_destroy { get; set; }
    /// <summary>
    /// npc的最小风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_minHP { get; set; }
    /// <summary>
    /// npc的最大风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_maxHP { get; set; }
    /// <summary>
    /// npc平常的速度
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_minspeed { get; set; }
    /// <summary>
    /// npc最大的速度
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_maxSpeed { get; set; }
    /// <summary>
    /// npc的加速百分比
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_acceleratedspeed { get; set; }
    /// <summary>
    /// 超车概率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_overtrackRate { get; set; }
    #endregion
    /*移动 减速 制动 的牵扯到的几个变量*/
    #region 移动和减速的参数
    /// <summary>
    /// AI的移动牵扯的属性
    /// </summary>
    public double NPC4_Leve_speed { get; set; }
    /// <summary>
    /// 制动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_action_brackoff { get; set; }
    /// <summary>
    /// 减速的概率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_slowdownRate { get; set; }
    /// <summary>
    /// 第三次行为进行移动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_threfRate { get; set; }
    #endregion
    /*pan分数的一个参数的的分数*/
    #region pan分数 
    /// <summary>
    /// 玩家对AI的惩罚分数
    /// </summary>
    /// <returns></returns>
    public double NPC4_Leve_gold { get; set; }
    #endregion
}
