/*
 * Three holders. SnatchRequest carries a uid with an integer type and count. SnatchInfo carries an
 * HResult, a cdTime, a gift list, three cost arrays and rank strings. SnatchRespone carries an
 * HResult, gifts and a cdTime.
 */
using System.Collections.Generic;


public class SnatchRequest
{
	public SnatchRequest ()
	{
	}
	
	public string uid{
		get;
		set;	
	}
	
	public int type{
		get;
		set;
	}
	
	public int count {
		get;
		set;
	}
}


public class SnatchInfo
{
	public SnatchInfo ()
	{
	}
	
	public HResult result {
		get;
		set;	
	}
	
	public long cdTime {
		get;
		set;
	}
	
	public List<Gift> gifts{
		get;
		set;
	}
	
	/// <summary>
	/// cost, moreCost and flushCost are string arrays, and nothing here parses them or ties their
	/// lengths together.
	/// </summary>
	public string[] cost {
		get;
		set;
	}
	
	public string[] moreCost {
		get;
		set;
	}
	
	public string[] flushCost {
		get;
		set;
	}
	
	public List<string> rankInfo{
		get;
		set;
	}
}

public class SnatchRespone
{
	public SnatchRespone ()
	{
	}
	
	public HResult result {
		get;
		set;
	}
	
	public List<Gift> gifts{
		get;
		set;
	}
	
	public long cdTime {
		get;
		set;
	}
}
