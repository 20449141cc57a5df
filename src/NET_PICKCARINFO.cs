/// <summary>
/// Holds a uid, the integers star, gold, diamond and morDiamond, a GiftExcel array, an infos string
/// array, an HResult named hResult and an isFreePick flag.
/// </summary>
public class NET_PICKCARINFO
{
	public NET_PICKCARINFO ()
	{
	}
	
	public string uid{
		get;
		set;
	}
	
	public int star {
		get;
		set;
	}
	
	public int gold {
		get;
		set;
	}
	
	public int diamond {
		get;
		set;
	}
	
	public int morDiamond {
		get;
		set;
	}
	
	public GiftExcel[] gifts{
		get;
		set;
	}
	
	public string[] infos{
		get;
		set;
	}
	
	public HResult hResult {
		get;
		set;	
	}
	
	public bool isFreePick {
		get;
		set;
	}
}
