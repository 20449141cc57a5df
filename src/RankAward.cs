/// <summary>
/// Pairs an integer rank with a bagid string.
/// </summary>
public class RankAward
{
	public RankAward ()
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
