/// <summary>
/// Holds fromid and toid strings with an integer index.
/// </summary>
public class NET_GIVEAWAYTOFRIENDREQ
{
	public NET_GIVEAWAYTOFRIENDREQ ()
	{
	}
	
	public string  fromid
	{
		get;
		set;
	}
	
	public string toid
	{
		get;
		set;
	}
	
	public int index
	{
		get;
		set;	
	}
}
