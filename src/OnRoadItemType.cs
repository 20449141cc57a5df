/*
 * Wraps an item number 1-17 and matches it against a GameObject by exact name, which is how
 * DeputyItem finds its items.
 */
using System;
using UnityEngine;

public class OnRoadItemType
{
	private int index;

	public OnRoadItemType(int itemIndex)
	{
		this.index = itemIndex;
	}

	/// <summary>
	/// Compares by name only: a null or non-GameObject argument, or a number outside 1-17, never
	/// matches. Because it compares against a GameObject rather than another OnRoadItemType,
	/// a.Equals(b) and b.Equals(a) give different results.
	/// </summary>
	public override bool Equals(object obj)
	{
		GameObject target = obj as GameObject;
		if (target == null)
		{
			return false;
		}
		switch (this.index)
		{
		case 1:
			return target.name.Equals("NitrogenbottleProp");
		case 2:
			return target.name.Equals("HpProp");
		case 3:
			return target.name.Equals("MoneyProp");
		case 4:
			return target.name.Equals("GoldHeapProp");
		case 5:
			return target.name.Equals("BigNitrogenbottleProp");
		case 6:
			return target.name.Equals("GemBlueProp");
		case 7:
			return target.name.Equals("DebrisProp");
		case 8:
			return target.name.Equals("WreckageProp");
		case 9:
			return target.name.Equals("GemRedProp");
		case 10:
			return target.name.Equals("WeaponProp");
		case 11:
			return target.name.Equals("SuperProp");
		case 12:
			return target.name.Equals("RoadKingProp");
		case 13:
			return target.name.Equals("GhostProp");
		case 14:
			return target.name.Equals("AirplaneProp");
		case 15:
			return target.name.Equals("RuneBig");
		case 16:
			return target.name.Equals("RuneSmall");
		case 17:
			return target.name.Equals("RecoverRuneProp");
		default:
			return false;
		}
	}

	/// <summary>
	/// The hash is just the stored number.
	/// </summary>
	public override int GetHashCode()
	{
		return this.index;
	}
}
