/// <summary>
/// 拥有卡片
/// 车头信息 道具 车位 兑换
/// </summary>
public class NET_GAIN_CARD
{
    /// <summary>
    /// Player receiving the cards.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Source: item, purchase, car head, car slot or exchange.
    /// </summary>
    public string type { get; set; }//数据来源：道具 购买 车头 车位 兑换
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
    /// Cards the player owns after the grant.
    /// </summary>
    public Card[] mycard { set; get; }
}

/// <summary>
/// Reply for a card purchase, with the same shape as the result part of NET_GAIN_CARD.
/// </summary>
public class BuyCardResult
{
    /// <summary>
    /// Outcome of the purchase.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Cards returned by the purchase.
    /// </summary>
    public Card[] mycard { set; get; }
}

/// <summary>
/// Reply for a car purchase, with the same shape as the result part of NET_BUY_CAR.
/// </summary>
public class BuyCarResult
{
    /// <summary>
    /// Outcome of the purchase.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Car returned by the purchase.
    /// </summary>
    public UserPcar mycar { set; get; }
}
