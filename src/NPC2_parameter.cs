/// <summary>
/// NPC2-洗车机的参数
/// </summary>
public class NPC2_parameter
{
    /// <summary>
    /// The constructor sets every property, including both CD fields, to 0 or an empty string.
    /// </summary>
    public NPC2_parameter()
    {
        // The hit count is stored as a double, so code comparing it with an integer number of hits
        // must convert it.
        NPC2_Leve_Hit_times = 0;
        NPC2_Leve_buttom_destroy = 0;
        // This one and NPC2_Leve_CDSetting_Time are two different properties, differing only in
        // letter case; setting one never changes the other.
        NPC2_Leve_cdsetting_time = 0;
        NPC2_Leve_font_destroy = 0;
        NPC2_Leve_ID = 0;
        NPC2_Leve_impacteRate = 0;
        NPC2_Leve_lifeTime = 0;
        // Up to four model names; any the table leaves out stay empty strings.
        NPC2_Leve_Model_1 = string.Empty;
        NPC2_Leve_Model_2 = string.Empty;
        NPC2_Leve_Model_3 = string.Empty;
        NPC2_Leve_Model_4 = string.Empty;
        // Speed-up, slow-down and uniform-speed are three separate multipliers, all starting at 0,
        // so an unloaded NPC multiplies its speed by 0.
        NPC2_Leve_speedup = 0;
        NPC2_Leve_uniformvelocity = 0;
        NPC2_Leve_slowspeed = 0;
        // The destroy distance starts at 0 until the table sets it.
        NPC2_Leve_destroy_distabce = 0;
        // Despite its name, this is documented as the chance to move, not a speed value.
        NPC2_Leve_speed = 0;
        NPC2_Leve_minHP = 0;
        NPC2_Leve_maxHP = 0;
        NPC2_Leve_minspeed = 0;
        NPC2_Leve_maxSpeed = 0;
        NPC2_Leve_acceleratedspeed = 0;
        NPC2_Leve_overtrackRate = 0;
        // The brake, slow-down and third-action chances are independent values. Nothing here makes
        // them add up to 1.
        NPC2_Leve_action_brackoff = 0;
        NPC2_Leve_slowdownRate = 0;
        NPC2_Leve_threfRate = 0;
        // This is the CD for the third-action move, distinct from NPC2_Leve_cdsetting_time above.
        NPC2_Leve_CDSetting_Time = 0; 
        // The score for this NPC starts at 0 until the table sets it.
        NPC2_Leve_gold = 0;
    }
    /*初始配置*/
    #region 初始配置
    /// <summary>
    /// NPC的编号
    /// </summary>
    /// <returns></returns>
    public int NPC2_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型
    /// <returns></returns>
    public string NPC2_Leve_Model_1 { get; set; }
    /// <summary>
    /// Optional model variants; each stays empty when not given.
    /// </summary>
    public string NPC2_Leve_Model_2 { get; set; }
    public string NPC2_Leve_Model_3 { get; set; }
    public string NPC2_Leve_Model_4 { get; set; }
    /// <summary>
    /// 碰撞的减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_impacteRate { get; set; }
    /// <summary>
    /// 加速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_speedup { get; set; }
    /// <summary>
    /// 减速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_slowspeed { get; set; }
    /// <summary>
    /// 匀速倍率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_uniformvelocity { get; set; }
    /// <summary>
    /// 被攻击次数
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_Hit_times { get; set; }
    /// <summary>
    /// 消灭范围
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_destroy_distabce { get; set; }
    /// <summary>
    /// NPC的存活时间
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_lifeTime { get; set; }
    /// <summary>
    /// NPC的CD的时间
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_cdsetting_time { get; set; }
    /// <summary>
    /// 碰撞导致前方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_font_destroy { get; set; }
    /// <summary>
    /// 碰撞导致后方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_buttom_destroy { get; set; }
    /// <summary>
    /// npc的最小风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_minHP { get; set; }
    /// <summary>
    /// npc的最大风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_maxHP { get; set; }

    /// <summary>
    /// npc平常的速度
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_minspeed { get; set; }
    /// <summary>
    /// npc最大的速度
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_maxSpeed { get; set; }
    /// <summary>
    /// npc的加速百分比
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_acceleratedspeed { get; set; }
    /// <summary>
    /// 超车概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_overtrackRate { get; set; }
    #endregion
    /*移动 减速 制动 的牵扯到的几个变量*/
    #region 移动和减速的参数
    /// <summary>
    /// 移动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_speed { get; set; }
    /// <summary>
    /// 制动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_action_brackoff { get; set; }
    /// <summary>
    /// 减速的概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_slowdownRate { get; set; }
    /// <summary>
    /// 第三次行为进行移动的概率
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_threfRate { get; set; }
	/// <summary>
    /// 第三次行为进行移动的CD时间
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_CDSetting_Time{ get; set; }
    #endregion
    /*pan分数的一个参数的的分数*/
    #region pan分数 
    /// <summary>
    /// 玩家对AI的惩罚分数
    /// </summary>
    /// <returns></returns>
    public double NPC2_Leve_gold { get; set; }
    #endregion
}
