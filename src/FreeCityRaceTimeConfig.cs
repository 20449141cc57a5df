/// <summary>
/// Holds the integers day and opened and a StringPair called time.
/// </summary>
public class FreeCityRaceTimeConfig
{
	public FreeCityRaceTimeConfig ()
	{
	}
	
	public int day {
		get;
		set;
	}
	
	public int opened {
		get;
		set;
	}
	
	public StringPair time{
		get;
		set;
	}
}
