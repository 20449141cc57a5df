/// <summary>
/// Holds a userField string, an integer userValue and an OtherID string.
/// </summary>
public class SimpleAwardItem
{
	public SimpleAwardItem ()
	{
	}
	
	public string userField {
		get;
		set;
	}
	
	public int userValue {
		get;
		set;
	}
	
	public string OtherID {
		get;
		set;
	}
}
