/// <summary>
/// 购买车辆
/// </summary>
public class NET_BUY_CAR
{
    /// <summary>
    /// Player making the purchase.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Source of the car, either from an item or from a purchase.
    /// </summary>
    public string type { get; set; }//数据来源：道具 购买
    /// <summary>
    /// Ids of the items involved.
    /// </summary>
    public string[] informationids { get; set; }//物品ID
    /// <summary>
    /// Marks a reply that is split into several packets.
    /// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// Outcome of the purchase.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Car owned after the purchase.
    /// </summary>
    public UserPcar mycar { set; get; }
}
