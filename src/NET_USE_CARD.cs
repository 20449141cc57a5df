/// <summary>
/// 使用卡片
/// 车头 车位 兑换
/// </summary>    
public class NET_USE_CARD
{
    /// <summary>
    /// Player using the card.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Source of the card, either from an item or from a purchase.
    /// </summary>
    public string type { get; set; }//数据来源：道具 购买
    /// <summary>
    /// Item ids; each lines up with the same index in count.
    /// </summary>
    public string[] informationids { get; set; }//物品ID
    /// <summary>
    /// Quantity for the id at the same index in informationids.
    /// </summary>
    public int[] count { get; set; }//物品数量
    /// <summary>
    /// Marks a reply that is split into several packets.
    /// </summary>
    public bool splitData { get; set; }
    /// <summary>
    /// Outcome of the request.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Cards returned after use.
    /// </summary>
    public Card[] card { set; get; }
}
