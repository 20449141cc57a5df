/// <summary>
/// Holds a public rank and a private bagid, which only code in this class can reach.
/// </summary>
public class TotalRankAward
{
	public TotalRankAward ()
	{
	}
	
	public int rank {
		get;
		set;
	}
	
	private string bagid {
		get;
		set;
	}
}
