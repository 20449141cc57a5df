/*
 * Holds a UserBaseInfo, an HResult, currentStrength, a task id list, itemids and value arrays, a
 * Rank list with one Rank, a float addition and a verify string.
 */
using System.Collections.Generic;

public class ChallengeRespone
{
	public UserBaseInfo baseInfo;
	
	public HResult result {
		get;
		set;
	}
	
	public int currentStrength {
		get;
		set;
	}
	
	public List<string> taskIds {
		get;
		set;
	}
	
	public string[] itemids{
		get;
		set;
	}

	public int [] value{
		get;
		set;
	}
	
	public List<Rank> ranks {
		get;
		set;
	}
	
	public float addition;
	
	public Rank rank;
	
	public string verify;
}
