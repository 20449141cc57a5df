/// <summary>
/// Holds reviveCount, maxReviveCount and a cost string array as public fields.
/// </summary>
public class ChallengeRevive
{
	public int reviveCount;
	
	public string[] cost;
	
	public int maxReviveCount;
	
	public ChallengeRevive ()
	{
		
	}
}
