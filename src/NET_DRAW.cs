/// <summary>
/// 用户请求玩家充值金额请求
/// </summary>
public class NET_FIRSTPAYRMBREQUEST
{
    /// <summary>
    /// 玩家uid
    /// </summary>
    public string uid { get; set; }

    /// <summary>
    /// 支付的人民币
    /// </summary>
    public int payRMB { get; set; }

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
/// 用户进入抽奖模式获取信息请求
/// </summary>
public class NET_DRAWINFO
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
    /// 模式名称
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 活动开始时间 
    /// </summary>
    public long startDate { get; set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public long endDate { get; set; }

    /// <summary>
    /// 累计支付金额（RMB）
    /// </summary>
    public int[] payRmb { get; set; }

    /// <summary>
    /// 累计支付金额对应抽奖次数
    /// </summary>
    public int[] drawNum { get; set; }

    /// <summary>
    /// 每天可用免费抽奖次数
    /// </summary>
    public int freeDraws { get; set; }

    /// <summary>
    /// 购买价格
    /// </summary>
    public int costDiamond { get; set; }

    /// <summary>
    /// 奖池数据 
    /// </summary>
    public GiftExcel[] gift { get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult hResult { get; set; }
}

/// <summary>
/// 用户进入抽奖摸样获取信息请求
/// </summary>
public class NET_DRAWREQUEST
{
    /// <summary>
    /// 玩家uid
    /// </summary>
    public string uid { get; set; }

    /// <summary>
    /// 抽奖次数
    /// </summary>
    public int count { get; set; }

    /// <summary>
    /// 模式类型
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 是否分包
    /// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// 玩家获得奖品信息
    /// </summary>
    public Gift[] gifts { get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult hResult { get; set; }
}
