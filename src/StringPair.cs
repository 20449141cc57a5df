/// <summary>
/// Pairs start and end strings, and nothing here parses or orders them.
/// </summary>
public class StringPair
{
	public StringPair ()
	{
	}
	
	//开始时间
	public string start {
		get;
		set;
	}
	
	//结束时间
	public string end {
		get;
		set;
	}
}
