/// <summary>
/// Plain holder for an achievement id with an integer progress and an integer status.
/// </summary>
public class AchieveMementItem
{
	public AchieveMementItem ()
	{
	}
	
	public string achievementId {
		get;
		set;
	}
	
	public int currentProgress {
		get;
		set;
	}
	
	public int status {
		get;
		set;
	}
}
