/// <summary>
/// Holds an integer result with a text string and a secret string, and many response holders in
/// this document embed it.
/// </summary>
public class HResult
{
	public HResult ()
	{
	}
	
	public int result {
		get;
		set;
	}
	
	public string text {
		get;
		set;
	}
	
	public string secret {
		get;
		set;
	}
	
}
