/*
 * Pairs a loginDays count with an award string array.
 */
using UnityEngine;


public class EverydayAccumulativeConfig
{
	public EverydayAccumulativeConfig ()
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
}
