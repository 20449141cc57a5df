using System.Collections.Generic;
/// <summary>
/// 每日任务后台配置
/// </summary>
public class EveryDayTaskConfig
{
	/// <summary>
	/// 每日任务静态配置
	/// </summary>
	public List<EveryDayTaskDetail> everyDayTaskConfig{ get; set;}
	/// <summary>
	/// 每日任务动态配置
	/// </summary>
	public List<TaskCondition> everyDayTaskCondition{ get; set;}
}
