/*
 * Data holder that carries an HResult, a uid and a list of AchieveMementItem entries.
 */
using System.Collections.Generic;

public class AchievementInfo
{
	public AchievementInfo ()
	{
	}
	
	public HResult result{
		get;
		set;
	}
	
	public string uid {
		get;
		set;
	}
	
	public List<AchieveMementItem> list {
		get;
		set;
	}
}
