/*
 * Holds an HResult, a long endTime, current and next ChallengeRankAward values and a list of Rank.
 * Nothing is computed.
 */
using System.Collections.Generic;

public class ChallengeRankInfo
{
	public ChallengeRankInfo ()
	{
	}
	
	public HResult result {
		get;
		set;
	}
	
	public long endTime {
		get;
		set;
	}
	
	public ChallengeRankAward rankAwards{
		get;
		set;	
	}
	
	public ChallengeRankAward nextRankAwards {
		get;
		set;
	}
	
	public List<Rank> ranks{
		get;
		set;
	}
}
