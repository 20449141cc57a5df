/*
 * Groups an attachid with arrays of Girl, Car and Card and a list of SimpleAwardItem, and any of
 * these stays null until set.
 */
using System.Collections.Generic;

public class Attachment
{
	public Attachment ()
	{
	}
	
	public string attachid {
		get;
		set;
	}
	
	public Girl[] girls {
		get;
		set;
	}
	
	public Car[] pcars{
		get;
		set;
	}
	
	public Card[] cards{
		get;
		set;
	}
	
	public List<SimpleAwardItem> list{
		get;
		set;
	}
}
