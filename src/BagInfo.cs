/// <summary>
/// Data holder that pairs a bagId string with an HResult.
/// </summary>
public class BagInfo
{
	public BagInfo ()
	{
	}
	
	public string bagId {
		get;
		set;	
	} 
	
	public HResult result {
		get;
		set;
	}
}
