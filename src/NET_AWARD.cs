/// <summary>
/// 攻略赛首次支付信息
/// </summary>
public class NET_FIRSTPAYAWARD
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
    /// 支付档位名称
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 档位ID
    /// </summary>
    public string bagId { get; set; }

    /// <summary>
    /// 档位是否领取 0 为没有满足支付档位，1 为满足并未领取，2为已领取
    /// </summary>
    public int isAward { get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult hResult { get; set; }
}

/// <summary>
/// 点击领取支付奖励请求
/// </summary>
public class NET_GETFIRSTPAYAWARD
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
    /// 返回结果
    /// </summary>
    public int result { get; set; }

    /// <summary>
    /// 提示信息
    /// </summary>
    public string text { get; set; }
}
