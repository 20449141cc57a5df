/// <summary>
/// Wide holder that mixes properties and public fields: uid, taid, range, item and task ids with
/// their values, score, stage, choose, gold, an itmeids array, a start and end pair, secret and
/// endlessPlay.
/// </summary>
public class ChallengeRequest
{
	public ChallengeRequest ()
	{
	}
	
	public string uid
	{
		get;
		set;
	}
	
	public string taid;
	
	public int range
	{
		get;
		set;
	}
	
	public string itemid
	{
		get;
		set;
	}
	
	public int itemValue
	{
		get;
		set;
	}
	
	public string taskid
	{
		get;
		set;
	}
	
	public int taskValue
	{
		get;
		set;
	}
	
	public int score
	{
		get;
		set;
	}
	public int stage
	{
		get;
		set;
	}
	
	public bool choose;
	
	public int gold
	{
		get;
		set;
	}
	
	public string[] itmeids;
	
	public int start;
	
	public int end;
	
	public string secret
	{
		get;
		set;
	}
	
	public string endlessPlay;
}
