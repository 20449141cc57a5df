using System;
using UnityEngine;

/// <summary>
/// Matches a road item GameObject by exact name for the given index. Equals compares against a
/// GameObject, not another OnRoadItemType, so use it as item.Equals(gameObject).
/// </summary>
public class OnRoadItemType
{
	private int index;

	public OnRoadItemType(int itemIndex)
	{
		this.index = itemIndex;
	}

	public override bool Equals(object obj)
	{
		GameObject gameObject = obj as GameObject;
		if (gameObject == null)
		{
			return false;
		}
		int num = this.index;
		switch (num)
		{
		case 1:
			return gameObject.name.Equals("NitrogenbottleProp");
		case 2:
			return gameObject.name.Equals("HpProp");
		case 3:
			return gameObject.name.Equals("MoneyProp");
		case 4:
			return gameObject.name.Equals("GoldHeapProp");
		case 5:
			return gameObject.name.Equals("BigNitrogenbottleProp");
		case 6:
			return gameObject.name.Equals("GemBlueProp");
		case 7:
			return gameObject.name.Equals("DebrisProp");
		case 8:
			return gameObject.name.Equals("WreckageProp");
		case 9:
			return gameObject.name.Equals("GemRedProp");
		case 10:
			return gameObject.name.Equals("WeaponProp");
		case 11:
			return gameObject.name.Equals("SuperProp");
		case 12:
			return gameObject.name.Equals("RoadKingProp");
		case 13:
			return gameObject.name.Equals("GhostProp");
		case 14:
			return gameObject.name.Equals("AirplaneProp");
		case 15:
			return gameObject.name.Equals("RuneBig");
		case 16:
			return gameObject.name.Equals("RuneSmall");
		case 17:
			return gameObject.name.Equals("RecoverRuneProp");
		default:
			return false;
		}
	}

	/// <summary>
	/// Index alone is the hash, so two instances with the same index hash alike even though Equals
	/// never returns true between them.
	/// </summary>
	public override int GetHashCode()
	{
		return this.index;
	}
}
