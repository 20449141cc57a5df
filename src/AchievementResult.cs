/// <summary>
/// Data holder with an HResult, one AchieveMementItem and the id of its parent achievement.
/// </summary>
public class AchievementResult
{
	public AchievementResult ()
	{
	}
	
	public HResult result {
		get;
		set;
	}
	
	public string parentAchievementId {
		get;
		set;
	}
	
	public AchieveMementItem achievementItem {
		get;
		set;
	}
}
