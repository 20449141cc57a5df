/// <summary>
/// Data holder with two string properties, a uid and an achievement id.
/// </summary>
public class AchievementRequest
{
	public AchievementRequest ()
	{
	}
	
	public string uid
	{
		get;
		set;
	}
	
	public string achievementId
	{
		get;
		set;
	}
}
