/// <summary>
/// 今天任务
/// </summary>
public class NET_DAYTASK
{
	/// <summary>
	///玩家ID
	/// </summary>
	public string id{ set; get; }

	/// <summary>
	/// 是否数据分包
	/// </summary>
    public bool splitData { get; set; }
	/// <summary>
	/// 任务刷新状态
	/// </summary>
    public int renew { get; set; }
	/// <summary>
	/// 本日任务
	/// </summary>
	public Task[] todayTasks{ get; set;}
}
