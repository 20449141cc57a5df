/*
 * Pairs a uid with an integer step.
 */
using UnityEngine;

public class TutorLevel
{
	public TutorLevel ()
	{
	}
	
	public string uid{
		get;set;
	}
	
	public int step{
		get;set;
	}
}
