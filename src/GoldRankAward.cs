/// <summary>
/// Pairs an integer rank with a bagid string.
/// </summary>
public class GoldRankAward
{
	public GoldRankAward ()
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
