/// <summary>
/// NPC-金币的出现
/// </summary>
public class NPC8_parameter
{
    /// <summary>
    /// Tuning values for the NPC tied to coins appearing. It has one model and coin count and
    /// spacing values.
    /// </summary>
    public NPC8_parameter()
    {
        // All values start at 0 or empty until the table fills them.
        NPC8_Leve_buttom_destroy = 0;
        // The coin count is a double and must be converted before being used to place whole coins.
        NPC8_Leve_coinNum = 0;
        // Documented as the spacing of the coin row; with a spacing of 0, every coin would sit in
        // the same place.
        NPC8_Leve_coinNum_coin = 0;
        NPC8_Leve_detection = 0;
        NPC8_Leve_font_destroy = 0;
        // The chance of a coin on impact starts at 0.
        NPC8_Leve_goldRate = 0;
        NPC8_Leve_ID = 0;
        // Lifetime starts at 0 until the table sets it.
        NPC8_Leve_lifeTime = 0;
        NPC8_Leve_Model_1 = string.Empty;
        // Documented as a speed bonus value, despite the name.
        NPC8_Leve_putting_value = 0;
        // Documented as the number of coins placed, despite the name.
        NPC8_Leve_speedchange = 0;
        NPC8_Leve_speed = 0;
        NPC8_Leve_minHP = 0;
        NPC8_Leve_maxHP = 0;
        NPC8_Leve_minspeed = 0;
        NPC8_Leve_maxSpeed = 0;
        NPC8_Leve_acceleratedspeed = 0;
    }
    /*初始配置*/
    #region 初始配置
    /// <summary>
    /// NPC的编号
    /// </summary>
    /// <returns></returns>
    public int NPC8_Leve_ID { get; set; }
    /// <summary>
    /// NPC的模型
    /// <returns></returns>
    public string NPC8_Leve_Model_1 { get; set; }
    /// <summary>
    /// 撞击金币概率
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_goldRate { get; set; }
    /// <summary>
    /// NPC的速度
    /// <returns></returns>
    public double NPC8_Leve_speed { get; set; }
    /// <summary>
    /// 金币的数量
    /// <returns></returns>
    public double NPC8_Leve_coinNum { get; set; }
    /// <summary>
    /// 出现范围设置
    /// <returns></returns>
    public double NPC8_Leve_detection { get; set; }
    /// <summary>
    /// 排列间距
    /// <returns></returns>
    public double NPC8_Leve_coinNum_coin { get; set; }
    /// <summary>
    /// 速度加成值
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_putting_value { get; set; }
    /// <summary>
    /// 摆放金币的个数
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_speedchange { get; set; }
    /// <summary>
    /// 碰撞导致前方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_font_destroy { get; set; }
    /// <summary>
    /// 碰撞导致后方销毁概率
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_buttom_destroy { get; set; }
    /// <summary>
    /// NPC的存活时间
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_lifeTime { get; set; }
    /// <summary>
    /// npc的最小风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_minHP { get; set; }
    /// <summary>
    /// npc的最大风刮刮度
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_maxHP { get; set; }

    /// <summary>
    /// npc平常的速度
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_minspeed { get; set; }
    /// <summary>
    /// npc最大的速度
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_maxSpeed { get; set; }
    /// <summary>
    /// npc的加速百分比
    /// </summary>
    /// <returns></returns>
    public double NPC8_Leve_acceleratedspeed { get; set; }
    #endregion
}
