/*
 * Holds an HResult, a draws count, a drawItemid field, and two lists, itemid and value, whose
 * lengths nothing here ties together.
 */
using System.Collections.Generic;

public class ChallengeItemInfo
{
	public ChallengeItemInfo ()
	{
	}
	
	public HResult result {
		get;
		set;
	}
	
	public string drawItemid;
	
	public List<string> itemid {
		get;
		set;
	}
	
	public List<int> value {
		get;
		set;
	}
	
	public int draws {
		get;
		set;
	}
}
