/*
 * Holds maxLogin, startDate and endDate as DateTime values and a weekendAward string. A date that
 * is never set stays at DateTime.MinValue.
 */
using UnityEngine;
using System;

public class EverydayLoginBaseConfig
{
	public EverydayLoginBaseConfig ()
	{
	}
	
	public int maxLogin {
		get;
		set;
	}
	
	public DateTime startDate {
		get;
		set;
	}
	
	public DateTime endDate {
		get;
		set;
	}
	
	public string weekendAward {
		get;
		set;
	}
}
