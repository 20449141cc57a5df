/// <summary>
/// Data holder with an HResult, isBest and isChange flags, an integer maxScore and a Rank.
/// </summary>
public class ChallengeBalanceInfo
{
	public ChallengeBalanceInfo ()
	{
	}
	
	public HResult result {
		get;
		set;
	}
	
	public bool isBest {
		get;
		set;
	}
	
	public int maxScore {
		get;
		set;	
	}
	
	public Rank rank {
		get;
		set;
	}
	
	public bool isChange {
		get;
		set;
	}
}
