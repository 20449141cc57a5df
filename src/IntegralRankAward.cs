/// <summary>
/// Pairs an integer rank with a bagid string.
/// </summary>
public class IntegralRankAward
{
	public IntegralRankAward ()
	{
	}
	
	public int rank {
		get;
		set;
	}
	
	public string bagid{
		get;
		set;
	}
}
