/// <summary>
/// NPC-加油箱的出现
/// </summary>
public class NPC9_parameter
{
    /// <summary>
    /// Tuning values for the NPC tied to fuel cans appearing. It has one model, leak chance, can
    /// count and coin placement values.
    /// </summary>
    public NPC9_parameter()
     {
        // The constructor leaves NPC9_Leve_coinNum_coin unset, so it keeps the default 0 for a
        // double.
        NPC9_Leve_buttom_destroy = 0;
        NPC9_Leve_detection = 0;
        NPC9_Leve_font_destroy = 0;
        NPC9_Leve_ID = 0;
        // Lifetime starts at 0 until the table sets it.
        NPC9_Leve_lifeTime = 0;
        // The leak chance starts at 0.
        NPC9_Leve_oil_leakRate = 0;
        // The can count is a double and must be converted before being used as a whole number.
        NPC9_Leve_oilNum = 0;
        NPC9_Leve_Model = string.Empty;
        // The item ID is held as a double and must be converted before use as an identifier.
        NPC9_Leve_prop_ID = 0;
        // Documented as the spacing between placed coins; a spacing of 0 places every coin in the
        // same spot.
        NPC9_Leve_putting_value = 0;
        // Documented as the number of coins placed, held as a double.
        NPC9_Leve_puttingNUm_value = 0;
        // Documented as the range of the speed change.
        NPC9_Leve_speedchange = 0;
        NPC9_Leve_speed = 0;
        NPC9_Leve_minHP = 0;
        NPC9_Leve_maxHP = 0;
        NPC9_Leve_minspeed = 0;
        NPC9_Leve_maxSpeed = 0;
        NPC9_Leve_acceleratedspeed = 0;
    }
    /// <summary>
    /// 编号
    /// </summary>
    /// <returns></returns>
    public int NPC9_Leve_ID { get; set; }
    /// <summary>
    /// 模型
    /// </summary>
    /// <returns></returns>
    public string NPC9_Leve_Model { get; set; }
    /// <summary>
    /// 漏油概率
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_oil_leakRate { get; set; }
    /// <summary>
    /// NPC速度
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_speed { get; set; }
    /// <summary>
    /// 油箱的数量
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_oilNum { get; set; }
    /// <summary>
    /// 道具的id
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_prop_ID { get; set; }
    /// <summary>
    /// 检测的范围
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_detection { get; set; }
    /// <summary>
    /// 变速的范围
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_speedchange { get; set; }
    /// <summary>
    /// 放置金币的数量
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_puttingNUm_value { get; set; }
    /// <summary>
    /// 摆放金币的间距
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_putting_value { get; set; }
    /// <summary>
    /// 金币间的距离
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_coinNum_coin { get; set; }
    /// <summary>
    /// 碰撞导致前方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_font_destroy { get; set; }
    /// <summary>
    /// 碰撞导致后方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_buttom_destroy { get; set; }
    /// <summary>
    /// NPC的存活时间
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_lifeTime { get; set; }
    /// <summary>
    /// npc的最小风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_minHP { get; set; }
    /// <summary>
    /// npc的最大风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_maxHP { get; set; }

    /// <summary>
    /// npc平常的速度
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_minspeed { get; set; }
    /// <summary>
    /// npc最大的速度
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_maxSpeed { get; set; }
    /// <summary>
    /// npc的加速百分比
    /// </summary>
    /// <returns></returns>
    public double NPC9_Leve_acceleratedspeed { get; set; }
}
