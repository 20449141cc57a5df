/*
 * Advises steering toward a road item ahead when a configured condition holds. AddCondition
 * registers rules in order, and HaveAdvise checks them in that order. It keeps the first item that
 * matches a qualifying rule as the target, which GiveAdvise turns into a MoveToLane, so HaveAdvise
 * must return true before GiveAdvise is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DeputyItem : Deputy
{
	private class ConditionItem
	{
		private int condition;

		private OnRoadItemType item;

		private int para;

		private CarControl own;

		/// <summary>
		/// Condition codes: 1 means the player is at least para ahead in z, and 2 means this car is
		/// at least para ahead of the player. 3 means the car has a common weapon, 4 means it has
		/// none, and 5 means its HP percent is below para. Any other code never qualifies.
		/// </summary>
		public bool Qualified
		{
			get
			{
				switch (this.condition)
				{
				case 1:
					return AIEnviroment.Player.transform.position.z - this.own.transform.position.z >= this.para;
				case 2:
					return this.own.transform.position.z - AIEnviroment.Player.transform.position.z >= this.para;
				case 3:
					return this.own.commonWeapon != null;
				case 4:
					return this.own.commonWeapon == null;
				case 5:
					return this.own.carHpPercent < this.para;
				default:
					return false;
				}
			}
		}

		public ConditionItem(CarControl own, int condition, int item, int parameter)
		{
			this.own = own;
			this.condition = condition;
			this.item = new OnRoadItemType(item);
			this.para = parameter;
		}

		/// <summary>
		/// Returns the first object whose name matches this item type through
		/// OnRoadItemType.Equals, or null if none does.
		/// </summary>
		public GameObject SearchItem(List<GameObject> items)
		{
			foreach (GameObject current in items)
			{
				if (this.item.Equals(current))
				{
					return current;
				}
			}
			return null;
		}
	}

	private CarControl own;

	private List<DeputyItem.ConditionItem> conditions;

	private GameObject target;

	public DeputyItem(CarControl own)
	{
		this.own = own;
		this.conditions = new List<DeputyItem.ConditionItem>();
	}

	public void AddCondition(int condition, int item, int param = 0)
	{
		this.conditions.Add(new DeputyItem.ConditionItem(this.own, condition, item, param));
	}

	public override bool HaveAdvise()
	{
		Vector3 position = this.own.transform.position;
		if (!AIEnviroment.HaveItemInFront(position.z))
		{
			return false;
		}
		Vector3 position2 = this.own.transform.position;
		List<GameObject> list = AIEnviroment.ItemsInFront(position2.z);
		foreach (DeputyItem.ConditionItem current in this.conditions)
		{
			if (current.Qualified)
			{
				this.target = current.SearchItem(list);
				if (this.target != null)
				{
					return true;
				}
			}
		}
		return false;
	}

	public override Judgement GiveAdvise()
	{
		return new MoveToLane(this.own, this.target);
	}
}
