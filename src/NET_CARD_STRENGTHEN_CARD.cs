using System.Collections.Generic;
/// <summary>
/// 强化卡片
/// </summary>
public class NET_STRENGTHEN_CARD
{

}

/// <summary>
///用于获取用户的某一个卡片信息
/// </summary>
public class InformationRequest
{
    /// <summary>
    /// Player whose card is looked up.
    /// </summary>
    public string uid { set; get; }
    /// <summary>
    /// Source category of the items.
    /// </summary>
    public string type { set; get; }
    /// <summary>
    /// Item ids; each lines up with the same index in count.
    /// </summary>
    public string[] informationids { set; get; }
    /// <summary>
    /// Quantity for the id at the same index in informationids.
    /// </summary>
    public int[] count { set; get; }
}

/// <summary>
///用于获取用户的某一卡片(一辆车头)
/// </summary>
public class UserCardRequest
{
    /// <summary>
    /// Player who owns the card.
    /// </summary>
    public string uid { set; get; }
    /// <summary>
    /// Card being asked for.
    /// </summary>
    public string cardId { set; get; }
    /// <summary>
    /// Car head the card belongs to.
    /// </summary>
    public string pcardId { set; get; }
    /// <summary>
    /// Number of strengthening steps to apply.
    /// </summary>
    public int strengthCount { set; get; }
}

/// <summary>
///强化车头基本信息
/// </summary>
public class StrengthCardInfo
{
    /// <summary>
    /// Outcome of the strengthening query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// 沙金
    /// </summary>
    public int gold { set; get; }
    /// <summary>
    /// 用户强化车头的最大等级
    /// </summary>
    public int maxLevel { set; get; }
}
/// <summary>
///卡位信息
/// </summary>
public class CardHouseInfo
{
    /// <summary>
    /// System-wide capacity limit and diamond price for more space, held as public fields.
    /// </summary>
    public int sysMaxCapacity;
    /// <summary>
    /// Diamond price for adding space.
    /// </summary>
    public int addHouseDiamond;

    /// <summary>
    /// Outcome of the slot query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// 当前卡位最大容量
    /// </summary>
    public int maxCapacity { set; get; }
    /// <summary>
    /// 卡位现有车辆数量
    /// </summary>
    public int cardCount { set; get; }
    /// <summary>
    /// Cards in the slots; the count of cars is given separately in cardCount.
    /// </summary>
    public List<Card> cards { set; get; }
}
/// <summary>
/// 用户的一辆卡片
/// </summary>
public class UserCardResponse
{
    /// <summary>
    /// Outcome of the card query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Cards returned for the player.
    /// </summary>
    public List<Card> card { set; get; }
}
