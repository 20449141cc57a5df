/// <summary>
/// 签到，礼品包配置数据对象
/// </summary>
public class GiftBag
{
    public int vipLevel { get; set; }                  // vip等级
	
    public string vipBagId { get; set; }               // 礼品 vip

    public string everyBagId { get; set; }             // 礼品 每日 
    
    public int addCompetitionNum { get; set; }         //提高挑战次数
    
    public int buyStrengthNum { get; set; }            //一键购买体力
    
    /// <summary>
    /// Stored as a double multiplier, so it is not a whole-number percentage.
    /// </summary>
    public double discount { get; set; }               // 折扣
    
    public int privilege { get; set; }                 // 特权
	
    public int vipRmb { get; set; }                    // VIP礼品包的费用

    /// <summary>
    /// Compare with oldBagValue to show the discount on the diamond amount.
    /// </summary>
    public int bagValue { get; set; }                 // 当前系统赠送钻石数量
	
	public int oldBagValue { get; set; }                // 原价钻石数量
	
	public bool isBuy { get; set; }                     // 是否购买
	
	public bool isWelfware { get; set; }                // 特惠包
	
	public int limtStength { get; set; }                // 限时体力
	
	/// <summary>
	/// A float rate, not a flat gold amount.
	/// </summary>
	public float extraGold { get; set; }                // 额外的金币加成率
	
    public string content { get; set; }                //描述内容
	
	
}
