/// <summary>
/// VIP信息
/// </summary>
public class NET_VIPINFO
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

    /// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// VIP当前等级
    /// </summary>
    public int vipLevelCur { get; set; }

    /// <summary>
    /// VIP射手特权
    /// </summary>
    public int privilege { get; set; }

    /// <summary>
    /// 玩家已经充值的钱 RMB
    /// </summary>
    public int alreadyPayRmb { get; set; }

    /// <summary>
    /// RMB与钻石汇率 
    /// </summary>
    public double parities { get; set; }

    /// <summary>
    ///  升级VIP需要的额度 RMB
    /// </summary>
    public int nextVipRmb { get; set; }

    /// <summary>
    /// vip 福利礼包 
    /// </summary>
    public GiftBag[] bags { get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult hResult { get; set; }
}

/// <summary>
/// 玩家购买福利礼包请求
/// </summary>
public class NET_BUYVIPBAGREQUEST
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

    /// <summary>
	/// 购买福利当前等级
	/// </summary>
	public int vipBagLevel{ get; set; }

    /// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// 返回结果
    /// </summary>
    public int result { get; set; }

    /// <summary>
    /// 提示信息
    /// </summary>
    public string text { get; set; }
}

/// <summary>
///玩家领取福利请求
/// </summary>
public class NET_CLIAMWELFWARREQUEST
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

    /// <summary>
	/// 领取福利当前等级
	/// </summary>	
    public int vipWelfwareLevel { get; set; }

    /// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData{ get; set; }

    /// <summary>
    /// 返回结果
    /// </summary>
    public int result { get; set; }

    /// <summary>
    /// 提示信息
    /// </summary>
    public string text { get; set; }
}

/// <summary>
///玩家获取每日特惠信息请求
/// </summary>
public class NET_TREASUREEVERYDAYINFO
{
    /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }

    /// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData{ get; set; }

    /// <summary>
	/// 领取福利当前等级
	/// </summary>	
    public int vipWelfwareLevel { get; set; }

    /// <summary>
    /// 每日特惠名称
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 商品原价
    /// </summary>
    public int oldCostDiamond { get; set; }

    /// <summary>
    /// 当前商品价格
    /// </summary>
    public int costDiamond { get; set; }

    /// <summary>
    /// 限时免费天数
    /// </summary>
    public int freeDaysCount { get; set; }

    /// <summary>
    /// 月卡到期时间
    /// </summary>
    public long endMoonTime { get; set; }

    /// <summary>
    /// 返回请求结果
    /// </summary>
    public HResult hResult { get; set; }
}
