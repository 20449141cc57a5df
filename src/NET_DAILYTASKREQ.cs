/// <summary>
/// 请求玩家的每日任务
/// </summary>
public class NET_DAILYTASKREQ{

	/// <summary>
	/// 调取任务的玩家ID
	/// </summary>
	public string uid{ set; get; }

	/// <summary>
	/// 每个玩家的每日任务ID
	/// </summary>
	public string taskid{ set; get; }
}
