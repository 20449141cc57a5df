/// <summary>
/// Pairs an integer rank with a bagid string.
/// </summary>
public class DiamondRankAward
{
	public DiamondRankAward ()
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
