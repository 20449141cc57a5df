/// <summary>
/// 强化n2o
/// </summary>
public class NET_STRENGTHEN_N2O
{
    /// <summary>
    /// Player strengthening the nitro.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Nitro being strengthened.
    /// </summary>
    public string n2oid { set; get; }
    /// <summary>
    /// How the cost is paid, either with diamonds or by strengthening.
    /// </summary>
    public string type { get; set; }//数据来源：钻石 、强化
    /// <summary>
    /// Marks a reply that is split into several packets.
    /// </summary>
    public bool splitData { get; set; }
    /// <summary>
    /// Outcome of the strengthening.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Nitro state after strengthening.
    /// </summary>
    public UserN2O n2o { get; set; }
    /// <summary>
    /// 强化的次数
    /// </summary>
    public int strengthCount{get;set;}
}
