/// <summary>
/// Holds three integers, detection, gold and score, and has no logic.
/// </summary>
public class ChallengeDetectionAward
{
	public ChallengeDetectionAward ()
	{
	}
	
	public int detection{
		get;
		set;	
	}
	
	public int gold {
		get;
		set;
	}
	
	public int score {
		get;
		set;
	}
}
