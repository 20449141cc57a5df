/// <summary>
/// Data holder with a uid and three integers: detection, score and gold.
/// </summary>
public class ChallengeBalanceRequest
{
	public ChallengeBalanceRequest ()
	{
	}
	
	public string uid
	{
		get;
		set;
	}
	
	public int detection
	{
		get;
		set;	
	}
	
	public int score
	{
		get;
		set;
	}
	
	public int gold
	{
		get;
		set;	
	}
}
