/// <summary>
/// Reward bag for a given day.
/// </summary>
public class TerminatorAwards
{
	public TerminatorAwards ()
	{
	}
	
	// 第atday 天 的奖励
	public int day {
		get;
		set;
	}
	
	// 必须在 每天奖励的 标签里 
	public string bagid{
		get;
		set;
	}
}
