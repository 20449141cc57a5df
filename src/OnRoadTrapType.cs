using System;
using UnityEngine;

/// <summary>
/// Matches a road trap GameObject by exact name for the given index, compared against a GameObject
/// rather than another OnRoadTrapType.
/// </summary>
public class OnRoadTrapType
{
	private int index;

	public static OnRoadTrapType FireTrap
	{
		get
		{
			// Returns a new instance each call, so comparing two FireTrap values by reference is
			// false.
			return new OnRoadTrapType(18);
		}
	}

	public OnRoadTrapType(int trapIndex)
	{
		this.index = trapIndex;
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
			return gameObject.name.Equals("AcceleratingRibbon");
		case 2:
			return gameObject.name.Equals("DecelerationStrip");
		case 3:
			return gameObject.name.Equals("SlopeBarrier");
		case 4:
			return gameObject.name.Equals("SlopeBarrier2");
		case 5:
			return gameObject.name.Equals("SpiralSlopeR");
		case 6:
			return gameObject.name.Equals("BigForklift");
		case 7:
			return gameObject.name.Equals("Barrier4");
		case 8:
			return gameObject.name.Equals("Barrier3");
		case 9:
			return gameObject.name.Equals("BoxBarrier");
		case 10:
			return gameObject.name.Equals("SeaFireBarrier");
		case 11:
			return gameObject.name.Equals("HurdleBarrier");
		case 12:
			return gameObject.name.Equals("BangaloreBarrier");
		case 13:
			return gameObject.name.Equals("ConcreteWallBarrier");
		case 14:
			return gameObject.name.Equals("ConcreteBarrier");
		case 15:
			return gameObject.name.Equals("TurretBarrier");
		case 16:
			return gameObject.name.Equals("GiantBomb");
		case 17:
			return gameObject.name.Equals("GiantTruck");
		// Indices 10 and 18 both match "SeaFireBarrier".
		case 18:
			return gameObject.name.Equals("SeaFireBarrier");
		case 19:
			return gameObject.name.Equals("SlopeBarrierRotation");
		default:
			return false;
		}
	}

	public override int GetHashCode()
	{
		return this.index;
	}
}
