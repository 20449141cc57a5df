/// <summary>
/// Holds the current and max revive counts as fields, and diamod, gold, feeReviveCount, a long
/// cdTime and an HResult as properties.
/// </summary>
public class ReviveInfo
{
	public int currentReviveCount;
	public int maxReviveCount;
	
	public ReviveInfo ()
	{
	}
	
	public int diamod {
		get;
		set;
	}
	
	public long cdTime {
		get;
		set;
	}
	
	public int gold {
		get;
		set;	
	}
	
	public int feeReviveCount {
		get;
		set;	
	}
	
	public HResult result {
		get;
		set;
	}
}
