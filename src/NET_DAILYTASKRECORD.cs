using System.Collections.Generic;
/// <summary>
/// 上传玩家的日常任务
/// </summary>
public class NET_DAILYTASKRECORD
{
	/// <summary>
	/// 玩家ID
	/// </summary>
	public string uid { set; get; }

	/// <summary>
	/// 已经完成的任务数量
	/// </summary>
	public List<string> taskid{ set; get; }
}
