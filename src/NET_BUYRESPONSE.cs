/// <summary>
/// Holds an HResult, integer value and cost, a vipUpgrade flag and a GenerateOrderInfo.
/// </summary>
public class NET_BUYRESPONSE
{
	public NET_BUYRESPONSE ()
	{
	}
	
	public HResult result {
		get;
		set;
	}
	
	public int value {
		get;
		set;
	}
	
	public int cost {
		get;
		set;
	}

	public bool vipUpgrade {
		get;
		set;
	}

	public GenerateOrderInfo orderInfo {
		get;
		set;
	} 
}
