/*
 * Holds the strings messageId, dungeonId and messageBody and a long created value.
 */
using UnityEngine;

public class NET_BOSSNOTICE { 
	public NET_BOSSNOTICE(){}
	
	public string messageId
	{
		get;
		set;
	}
	
	public string dungeonId {
		get;
		set;
	}
	
	public string messageBody {
		get;
		set;	
	}
	
	public long created {
		get;
		set;
	}
}
