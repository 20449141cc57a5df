/// <summary>
/// 强化完成
/// </summary>
public class NET_FNISH_CD
{
    /// <summary>
    /// Player who owns the car.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Car whose cooldown is being finished.
    /// </summary>
    public string carid { get; set; }//car id
    /// <summary>
    /// How the cost is paid, with the same values as NET_STRENGTHEN_CAR.type.
    /// </summary>
    public string type { get; set; }//数据来源：钻石 、强化 、速度
    /// <summary>
    /// Unit, either seconds or a count.
    /// </summary>
    public string reqtype { get; set; }//类型：秒 、次
    /// <summary>
    /// Marks a reply that is split into several packets.
    /// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// Plain integer result code, rather than an HResult wrapper.
    /// </summary>
    public int result { set; get; }
    /// <summary>
    /// Text message returned with the result.
    /// </summary>
    public string text { set; get; }
}
