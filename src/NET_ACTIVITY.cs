/// <summary>
/// 活动相关数据
/// </summary>
public class NET_ACTIVITY_INFO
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
    /// 活动开始时间 
    /// </summary>
    public long startDate { get; set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public long endDate { get; set; }

    /// <summary>
    /// 冒险模式奖励
    /// </summary>	
    public LevelBag[] levelBags { get; set; }
}

/// <summary>
/// 用户在线活动相关信息
/// </summary>
public class NET_ONLINEACTIVITY_INFO
{
	/// /// <summary>
	/// 玩家uid
	/// </summary>
	public string uid{ get; set; }
 
    /// <summary>
    /// 是否分包
    /// </summary>
    public bool splitData { get; set; }
    /******************************用户在线时长** ******************************/
    /// <summary>
    /// 节省时间
    /// </summary>
    public long time { get; set; }
    /// <summary>
    /// 是否领取过
    /// </summary>
    public bool isFinshed { get; set; }

	/// <summary>
	/// 查询是否有沙金奖励
	/// </summary>
	public int gold { get; set; }

    /// <summary>
    /// 查询是否有体力奖励
    /// </summary>
    public int strength { get; set; }
	/// <summary>
	/// 查询是否有卡包奖励
	/// </summary>
	public string bagid{ get; set; }
}
/// <summary>
/// Reply to an online-time reward claim. The error codes are listed below.
/// </summary>
public class NET_ONLINEACTIVITY_HRESULT
{
	/// <summary>
	/// 1 means success; negative values are the error cases listed below.
	/// </summary>
	public int result;
	/// 请求结果：1、请求成功 
	//ERR_ALREADY_DRAW	（-1）用户已领取过相应奖励
	//ERR_TIME_LESS_5M	（-2）在线时长小于5分钟
	//ERR_NO_ONLINE_ACTIVITY  (-3) 没有配置对应的限时在线活动
	private string text;
	/// <summary>
	/// text and secret are private, so code outside this class cannot read or set them.
	/// </summary>
	private string secret;
	/// <summary>
	/// Player the claim belongs to.
	/// </summary>
	public string uid{ get; set; }

	/// <summary>
	/// 是否分包
	/// </summary>
	public bool splitData { get; set; }
}
/// <summary>
/// 领取终结者计划奖励
/// </summary>
public class NET_TERMINATORAWARD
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
    /// 活动开始时间 
    /// </summary>
    public long startDate { get; set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public long endDate { get; set; }
	/// <summary>
	/// 活动剩余时间
	/// </summary>
	public long surplusTime{ get; set; }

    /// <summary>
    /// 个人进度
    /// </summary>
    public int myPlan { get; set; }

    /// <summary>
    /// 获取终结者计划信息
    /// </summary>
    public Terminator terminator{ get; set; }

    /// <summary>
    /// 终结者计划奖励
    /// </summary>
    public TerminatorAwards awards{ get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult hResult { get; set; }
}
/// <summary>
/// 获取冲刺王活动信息
/// </summary>
public class CarKingInfo
{
    /// <summary>
    /// 活动开始时间 
    /// </summary>
    public long startDate { get; set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public long endDate { get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult result{ get; set; }
}

/// <summary>
/// 领取冲刺王奖励
/// </summary>
public class NET_RANKINGAWARD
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
    /// 活动开始时间 
    /// </summary>
    public long startDate { get; set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public long endDate { get; set; }
    /// <summary>
    /// 活动剩余时间
    /// </summary>
    public long surplusTime { get; set; }

    /* 获取前10个排名 */

    /// <summary>
    /// 钻石排行
    /// </summary>
    public RankAward[] diamondRankAward{ get; set; }

    /// <summary>
    /// 沙金排行
    /// </summary>	
    public RankAward[] goldRankAward { get; set; }

    /// <summary>
    /// 总积分排行
    /// </summary>
    public RankAward[] totalRankAward { get; set; }

    /// <summary>
    /// 活动积分排行
    /// </summary>
    public RankAward[] integralRankAward { get; set; }

    /// <summary>
    /// 请求返回结果
    /// </summary>
    public HResult hResult{ get; set; }
}

/// <summary>
/// 系统全服通知
/// </summary>
public class NET_MULTICASTMESSAGE
{    
	/// <summary>
	/// 消息ID
	/// </summary>
	public string messageId{ get; set; }

    /// <summary>
    /// 冠军模式当前关卡唯一标识
    /// </summary>
    public string dungeonId{ get; set; }

	/// <summary>
	/// 消息类型： 1 普通的击杀提示;系统推送：2 冠军通关提示(4种)；3 能降低金币复活次数的提醒(4种)；4 BOSS当前血量的提示(1种)
	/// </summary>
	public int type{ get; set; }

    /// <summary>
    /// BOSS当前血量比：(当前值/最大值) 单位万分之
    /// </summary>	
    public int bossHP { get; set; }

	/// <summary>
	/// 玩家昵称
	/// </summary>
	public string name{ get; set; }

	/// <summary>
	/// 创建时间
	/// </summary>
	public long created{ get; set; }
    /// <summary>
    /// 暴怒（aoe，攻击力变为1.5）
    /// </summary>
    public int qteCrit { get; set; }
}
