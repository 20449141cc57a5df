/*
 * Wraps a trap number 1-19 and matches it against a GameObject by exact object name, in the same
 * way as OnRoadItemType.
 */
using System;
using UnityEngine;

public class OnRoadTrapType
{
	private int index;

	/// <summary>
	/// Returns a new instance with number 18 on each call. Numbers 18 and 10 both match
	/// SeaFireBarrier, so they recognise the same objects.
	/// </summary>
	public static OnRoadTrapType FireTrap
	{
		get
		{
			return new OnRoadTrapType(18);
		}
	}

	public OnRoadTrapType(int trapIndex)
	{
		this.index = trapIndex;
	}

	/// <summary>
	/// Null or non-GameObject arguments and numbers outside 1-19 never match. Names must match
	/// exactly, including case.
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
			return target.name.Equals("AcceleratingRibbon");
		case 2:
			return target.name.Equals("DecelerationStrip");
		case 3:
			return target.name.Equals("SlopeBarrier");
		case 4:
			return target.name.Equals("SlopeBarrier2");
		case 5:
			return target.name.Equals("SpiralSlopeR");
		case 6:
			return target.name.Equals("BigForklift");
		case 7:
			return target.name.Equals("Barrier4");
		case 8:
			return target.name.Equals("Barrier3");
		case 9:
			return target.name.Equals("BoxBarrier");
		case 10:
			return target.name.Equals("SeaFireBarrier");
		case 11:
			return target.name.Equals("HurdleBarrier");
		case 12:
			return target.name.Equals("BangaloreBarrier");
		case 13:
			return target.name.Equals("ConcreteWallBarrier");
		case 14:
			return target.name.Equals("ConcreteBarrier");
		case 15:
			return target.name.Equals("TurretBarrier");
		case 16:
			return target.name.Equals("GiantBomb");
		case 17:
			return target.name.Equals("GiantTruck");
		case 18:
			return target.name.Equals("SeaFireBarrier");
		case 19:
			return target.name.Equals("SlopeBarrierRotation");
		default:
			return false;
		}
	}

	/// <summary>
	/// The hash is the number, so FireTrap and number 10 hash differently even though they match
	/// the same name.
	/// </summary>
	public override int GetHashCode()
	{
		return this.index;
	}
}
