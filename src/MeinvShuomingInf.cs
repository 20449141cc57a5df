/*
 * Holds description strings; the getter returns that same list instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeinvShuomingInf
{
	public List<string> MeinvShuoming_Str;

	public  List<string> GetMeinvShuomingStr()
	{
		return MeinvShuoming_Str;

	}



}
