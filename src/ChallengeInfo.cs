/*
 * Data holder with an HResult, maxScore and costStength integers, a single Rank and a Rank list,
 * current and next ChallengeRankAward values, and a list of ChallengeDetectionAward.
 */
using System.Collections.Generic;

public class ChallengeInfo
{
	public ChallengeInfo ()
	{
	}
	
	public HResult result{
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
	
	public int costStength {
		get;
		set;
	}
	
	public List<Rank> ranks {
		get;
		set;
	}
	
	public ChallengeRankAward rankAwards{
		get;
		set;
	}
	
	public ChallengeRankAward nextRankAwards{
		get;
		set;
	}
	
	public List<ChallengeDetectionAward> detectionAwards{
		get;
		set;	
	}
}
