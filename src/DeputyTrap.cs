/*
 * Picks a reaction to road traps from configured conditions. HaveAdvise tests the conditions in
 * the order AddCondition added them, against the traps ahead or behind, and stores the first that
 * qualifies. GiveAdvise turns that stored condition into a Judgement, so HaveAdvise must have
 * returned true first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeputyTrap : Deputy{
	private CarControl own;
	private List<Condition> conditions;
	Condition qualifyCondition;

	public DeputyTrap (CarControl own) {
		this.own = own;
		this.conditions = new List<Condition>();
	}

	public void AddCondition (bool front, int percentage, int targetID, int behaviourID) {
		conditions.Add(new Condition(own, front, percentage, targetID, behaviourID));
	}

	public override bool HaveAdvise () {
		List<GameObject> trapsFront, trapsBack;
		trapsFront = AIEnviroment.TrapsInFront(own.transform.position.z);
		trapsBack = AIEnviroment.TrapsInBack(own.transform.position.z);

		foreach (var condition in conditions) {
			// Because && binds tighter than ||, each condition is tested once: against the front
			// list when front is true, and against the back list otherwise.
			if (condition.front && condition.Qualified(trapsFront) ||
				!condition.front && condition.Qualified(trapsBack)) {

				qualifyCondition = condition;
				return true;
			}
		}
		return false;
	}

	public override Judgement GiveAdvise () {
		return qualifyCondition.Behaviour();
	}

	private class Condition {
		private CarControl own;
		private OnRoadTrapType trap;
		private Probability probability;
		private int behaviourID;
		private GameObject target;

		public bool front { get; private set; }

		public Condition (CarControl own, bool front, int percentage, int targetID, int behaviourID) {
			this.own = own;
			this.front = front;
			this.probability = new Probability(percentage);
			this.trap = new OnRoadTrapType(targetID);
			this.behaviourID = behaviourID;
		}

		public bool Qualified (List<GameObject> traps) {
			// The probability is rolled on every check, before the trap search, so a condition can
			// fail even when its trap is present. Behaviour 3 also needs a weapon.
			if (!probability.Next ||
				(behaviourID == 3 && own.commonWeapon == null))
				return false;

			List<GameObject> existTarget = traps.FindAll(isTargetTrap);
			if (existTarget.Count == 0)
				return false;

			// A front condition takes the first matching trap and a back condition the last, in
			// the order AIEnviroment lists them.
			if (front)
				target = existTarget[0];
			else
				target = existTarget[existTarget.Count-1];
			return true;
		}

		public Judgement Behaviour () {
			switch (behaviourID) {
				case 1: return new LeaveLane(own, target);
				case 2: return new MoveToLane(own, target);
				case 3: JudgementChain chain = new JudgementChain();
						chain.Chain(new MoveToLane(own, target))
								.Chain(new PointWeapon(own, front))
								.Chain(new FireWeapon(own));
						return chain;
				// Any behaviourID other than 1 to 3 still passes Qualified but throws here.
				default: throw new System.InvalidOperationException(
					"Require Qualified when get Behaviour.");
			}
		}

		bool isTargetTrap (GameObject obj) {
			return trap.Equals(obj);
		}
	}
}
