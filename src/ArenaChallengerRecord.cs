/*
 * Public fields for one challenge entry: the two names, a success flag, rankChange, ranking, a
 * long challengeTime and taid.
 */
using UnityEngine;

public class ArenaChallengerRecord
{
	public string challengeName;
	
	public string challengedName;
	
	public bool success;
	
	public int rankChange;
	
	public int ranking;
	
	public long challengeTime;
	
	public string taid;
}
