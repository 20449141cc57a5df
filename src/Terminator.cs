/// <summary>
/// Holds a uid, a name, an integer plan and a long passDate.
/// </summary>
public class Terminator
{
	public Terminator ()
	{
	}
	
	public string uid {
		get;
		set;
	}
	
	public string name {
		get;
		set;
	}
	
	public int plan {
		get;
		set;
	}
	
	public long passDate {
		get;
		set;
	}
}
