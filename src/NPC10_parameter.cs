/// <summary>
/// Holds the tuning values for one NPC kind as public read-write properties: an int ID, a model
/// name string, and doubles for rates, ranges, times, speeds and bounds. The constructor gives
/// every property a defined starting value, either zero or an empty string, so a new instance can
/// be read before anything fills it in. Setters then overwrite the values one by one, in any order,
/// with no checks.
/// </summary>
public class NPC10_parameter
{
    /// <summary>
    /// Sets every property declared below. A property added later keeps its type default unless a
    /// line is added here too, and for a string that default is null.
    /// </summary>
    public NPC10_parameter()
    {
        NPC10_Leve_ID = 0;
        // Set to empty rather than null, so code that reads the model name before it is assigned
        // still gets a usable string.
        NPC10_Leve_Model = string.Empty;
        NPC10_Leve_oil_leakRate = 0;
        NPC10_Leve_speed = 0;
        NPC10_Leve_detection_1 = 0;
        NPC10_Leve_puttingTime = 0;
        NPC10_Leve_oil_beingTime = 0;
        NPC10_Leve_oil_slowdown = 0;
        NPC10_Leve_suicideRate = 0;
        NPC10_Leve_hurt_HP = 0;
        NPC10_Leve_explode_range = 0;
        NPC10_Leve_acceleratedRate = 0;
        NPC10_Leve_detection_2 = 0;
        NPC10_Leve_Road_num = 0;
        NPC10_Leve_prop_num = 0;
        // The min and max pairs both start at zero. The class has no rule that a minimum must stay
        // at or below its maximum.
        NPC10_Leve_minHP = 0;
        NPC10_Leve_maxHP = 0;
        NPC10_Leve_minspeed = 0;
        NPC10_Leve_maxSpeed = 0;
        NPC10_Leve_acceleratedspeed = 0;
        NPC10_Leve_font_destroy = 0;
        NPC10_Leve_buttom_destroy = 0;
        NPC10_Leve_lifeTime = 0;

    }
    /// <summary>
    /// NPC的编号
    /// </summary>
    public int NPC10_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型
    /// </summary>
    public string NPC10_Leve_Model { get; set; }
    /// <summary>
    /// 漏油概率
    /// </summary>
    public double NPC10_Leve_oil_leakRate { get; set; }
    /// <summary>
    /// NPC速度
    /// </summary>
    public double NPC10_Leve_speed { get; set; }
    /// <summary>
    /// 道路检测范围
    /// </summary>
    public double NPC10_Leve_detection_1 { get; set; }
    /// <summary>
    /// 放置油的CD时间
    /// </summary>
    public double NPC10_Leve_puttingTime { get; set; }
    /// <summary>
    /// 存在的时间
    /// </summary>
    public double NPC10_Leve_oil_beingTime { get; set; }
    /// <summary>
    /// 油的减速倍率
    /// </summary>
    public double NPC10_Leve_oil_slowdown { get; set; }
    /// <summary>
    /// 碰撞自杀的概率
    /// </summary>
    public double NPC10_Leve_suicideRate { get; set; }
    /// <summary>
    /// 自身出现时候对玩家的伤害
    /// </summary>
    public double NPC10_Leve_hurt_HP { get; set; }
    /// <summary>
    /// 爆炸范围
    /// </summary>
    public double NPC10_Leve_explode_range { get; set; }
    /// <summary>
    /// 发生爆炸时候的加速倍率
    /// </summary>
    public double NPC10_Leve_acceleratedRate { get; set; }
    /// <summary>
    /// Has no summary. Like the other doubles, it starts at zero and accepts any value.
    /// </summary>
    public double NPC10_Leve_detection_2 { get; set; }
    /// <summary>
    /// 5C放置时道路范围
    /// </summary>
    public double NPC10_Leve_Road_num { get; set; }
    public double NPC10_Leve_prop_num { get; set; }
    /// <summary>
    /// 风刮刮度的最小值 
    /// </summary>
    public double NPC10_Leve_minHP { get; set; }
    /// <summary>
    /// 风刮刮度的最大值
    /// </summary>
    public double NPC10_Leve_maxHP { get; set; }
    /// <summary>
    /// NPC速度的最小值
    /// </summary>
    public double NPC10_Leve_minspeed { get; set; }
    /// <summary>
    /// NPC速度的最大值
    /// </summary>
    public double NPC10_Leve_maxSpeed { get; set; }
    /// <summary>
    /// NPC的速度的加成值
    /// </summary>
    public double NPC10_Leve_acceleratedspeed{ get; set; }
    /// <summary>
    /// Like the double above, each of these three starts at zero and has no range check.
    /// </summary>
    public double NPC10_Leve_font_destroy { get; set; }
    public double NPC10_Leve_buttom_destroy { get; set; }
    public double NPC10_Leve_lifeTime { get; set; }
}
