/// <summary>
/// Holds a uid, a levelid and an integer type.
/// </summary>
public class ReviveRequest
{
	public ReviveRequest ()
	{
	}
	
	public string uid
	{
		get;
		set;
	}
	
	public string levelid
	{
		get;
		set;
	}
	
	public int type
	{
		get;
		set;
	}
}
