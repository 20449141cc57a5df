/// <summary>
/// NPC7-车的参数
/// </summary>
public class NPC7_parameter
{


    /// <summary>
    /// Tuning values for a car NPC with the same layout as NPC6_parameter. It is the only class
    /// here with a non-zero starting value.
    /// </summary>
    public NPC7_parameter()
    {
        // The time between actions starts at 0.
        NPC7_Leve_actionSettingTime = 0;
        NPC7_Leve_attackNum = 0;
        NPC7_Leve_attackRate = 0;
        NPC7_Leve_buttom_destroy = 0;
        // This is documented as the slow-down multiplier from the explosive, despite its name.
        NPC7_Leve_destroy_speed = 0;
        // Four separate detection ranges, each starting at 0.
        NPC7_Leve_detection_1 = 0;
        NPC7_Leve_detection_2 = 0;
        NPC7_Leve_detection_3 = 0;
        NPC7_Leve_detection_4 = 0;
        NPC7_Leve_font_destroy = 0;
        // The explosive's chance to hit is separate from the attack chance.
        NPC7_Leve_hitRate = 0;
        NPC7_Leve_Hit_times = 0;
        NPC7_Leve_ID = 0;
        NPC7_Leve_lifetime = 0;
        NPC7_Leve_maxHP = 0;
        NPC7_Leve_maxSpeed = 0;
        // Only two model fields exist for this NPC.
        NPC7_Leve_Model_1 = string.Empty;
        NPC7_Leve_Model_2 = string.Empty;
        NPC7_Leve_Road_num = 0;
        NPC7_Leve_speedchange = 0;
        // The speed-up multiplier starts at 0.9, not 0, so before the table is applied a speed
        // scaled by it becomes 90% of itself, e.g. 100 → 90.
        NPC7_Leve_speedup = 0.9;
        // The weapon ID and count are held as doubles and must be converted before use as an ID or
        // a count.
        NPC7_Leve_weapon_id = 0;
        NPC7_Leve_weapon_num = 0;
        NPC7_Leve_minHP = 0;
        NPC7_Leve_minspeed = 0;
        NPC7_Leve_acceleratedspeed = 0;
        NPC7_Leve_overtrackRate = 0;
        NPC7_Leve_speed = 0;
        // The slow-down multiplier starts at 0, unlike the speed-up above.
        NPC7_Leve_slowspeed = 0;
        NPC7_Leve_slowdownRate = 0;
        // Despite its name, this is documented as the number of obstacles placed while moving.
        NPC7_Leve_gold = 0;
    }
    /// <summary>
    /// NPC的编号
    /// </summary>
    public int NPC7_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型1
    /// </summary>
    public string NPC7_Leve_Model_1{ get; set; }
    /// <summary>
    /// NPC的模型2
    /// </summary>
    public string NPC7_Leve_Model_2 { get; set; }
    /// <summary>
    /// NPC的攻击概率
    /// </summary>
    public double NPC7_Leve_attackRate { get; set; }
    /// <summary>
    /// NPC的加速倍率
    /// </summary>
    public double NPC7_Leve_speedup { get; set; }
    /// <summary>
    /// NPC的减速倍率
    /// </summary>
    public double NPC7_Leve_slowspeed { get; set; }
    /// <summary>
    /// 道路设置检测范围
    /// </summary>
    public double NPC7_Leve_detection_1 { get; set; }
    /// <summary>
    /// 行为设置时间
    /// </summary>
    public double NPC7_Leve_actionSettingTime { get; set; }
    /// <summary>
    /// 对nC的范围检测
    /// </summary>
    public double NPC7_Leve_detection_2 { get; set; }
    /// <summary>
    /// 对npc的Y范围检测
    /// </summary>
    public double NPC7_Leve_detection_3 { get; set; }
    /// <summary>
    /// 45B的被攻击次数
    /// </summary>
    public double NPC7_Leve_Hit_times { get; set; }
    /// <summary>
    /// 炸药的减速倍率
    /// </summary>
    public double NPC7_Leve_destroy_speed { get; set; }
    /// <summary>
    /// 炸药命中的概率
    /// </summary>
    public double NPC7_Leve_hitRate { get; set; }
    /// <summary>
    /// 对NPC的距离检测
    /// </summary>
    public double NPC7_Leve_detection_4 { get; set; }
    /// <summary>
    /// 对道路的距离检测
    /// </summary>
    public double NPC7_Leve_Road_num { get; set; }
    /// <summary>
    /// 投掷物品的ID
    /// </summary>
    public double NPC7_Leve_weapon_id { get; set; }
    /// <summary>
    /// 投掷物品的数量
    /// </summary>
    public double NPC7_Leve_weapon_num { get; set; }
    /// <summary>
    /// 碰撞造成前方销毁概率
    /// </summary>
    public double NPC7_Leve_font_destroy { get; set; }
    /// <summary>
    /// 碰撞造成后方销毁概率
    /// </summary>
    public double NPC7_Leve_buttom_destroy { get; set; }
    /// <summary>
    /// 风刮刮度的最小值
    /// </summary>
    public double NPC7_Leve_minHP { get; set; }
    /// <summary>
    /// 风刮刮度的最大值
    /// </summary>
    public double NPC7_Leve_maxHP { get; set; }
    /// <summary>
    /// NPC速度的最小值
    /// </summary>
    public double NPC7_Leve_minspeed { get; set; }
    /// <summary>
    /// NPC速度的最大值
    /// </summary>
    public double NPC7_Leve_maxSpeed { get; set; }
    /// <summary>
    /// NPC加速倍率
    /// </summary>
    public double NPC7_Leve_acceleratedspeed { get; set; }
    /// <summary>
    /// NPC存活时间
    /// </summary>
    public double NPC7_Leve_lifetime { get; set; }
    /// <summary>
    /// NPC的动作次数
    /// </summary>
    public double NPC7_Leve_attackNum { get; set; }
    /// <summary>
    /// 超车倍率
    /// </summary>
    public double NPC7_Leve_overtrackRate { get; set; }

    /// <summary>
    /// NPC的速度
    /// </summary>
    public double NPC7_Leve_speed { get; set; }
    /// <summary>
    /// 当前速度的倍率
    /// </summary>
    public double NPC7_Leve_speedchange { get; set; }
    /// <summary>
    /// 减速概率
    /// </summary>
    public double NPC7_Leve_slowdownRate { get; set; }
    /// <summary>
    /// 移动时放障碍物的数量
    /// </summary>
    public double NPC7_Leve_gold { get; set; }
}
