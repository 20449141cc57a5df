/// <summary>
/// 升级PCAR车辆
/// </summary>
public class NET_STRENGTHEN_CAR
{
    /// <summary>
    /// Player who owns the car.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Car being strengthened.
    /// </summary>
    public string carid { get; set; }//car id
    /// <summary>
    /// Number of strengthening steps requested at once.
    /// </summary>
    public int strengthCount { get; set; }//强化的次数
    /// <summary>
    /// How the cost is paid: with diamonds, by strengthening, or for speed.
    /// </summary>
    public string type { get; set; }//数据来源：钻石 、强化 、速度
    /// <summary>
    /// Unit of the request, either seconds or a count.
    /// </summary>
    public string reqtype { get; set; }//类型：秒 、次
    /// <summary>
    /// Marks a reply that is split into several packets.
    /// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// Outcome of the strengthening.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Car state after strengthening.
    /// </summary>
    public UserPcar car { set; get; }
}
