/*
 * Holds a loginDays count and two string arrays, award and specialAward.
 */
using UnityEngine;

public class EverydayLoginAwardConfig
{
	public EverydayLoginAwardConfig ()
	{
	}
	
	public int loginDays {
		get;
		set;
	}
	
	public string[] award {
		get;
		set;
	}
	
	public string[] specialAward{
		get;
		set;	
	}
}
