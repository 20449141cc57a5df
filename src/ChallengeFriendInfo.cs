/*
 * Holds a double score, an integer position and a list of ChallengeFriendItem entries.
 */
using System.Collections.Generic;

public class ChallengeFriendInfo
{
	public ChallengeFriendInfo ()
	{
	}
	
	public double score {
		get;
		set;
	}
	
	public int position {
		get;
		set;
	}
	
	public List<ChallengeFriendItem> list{
		get;
		set;
	} 
}
