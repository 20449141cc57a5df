/// <summary>
/// Holds an index, a startIndex and endIndex pair, a bagId string and a costStrength integer.
/// </summary>
public class ChallengeRankAward
{
	public ChallengeRankAward ()
	{
	}
	
	public int index {
		get;
		set;
	}
	
	public int startIndex {
		get;
		set;
	}
	
	public int endIndex {
		get;
		set;
	}
	
	public string bagId {
		get;
		set;
	}
	
	public int costStrength {
		get;
		set;	
	}
}
