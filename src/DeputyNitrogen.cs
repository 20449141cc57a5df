/*
 * Decides whether an AI car should fire nitrogen. HaveAdvise is true when any of three checks
 * passes: a fire trap lies less than 300 units behind, the nearest car ahead is at least 180 units
 * away, or the tank is full. GiveAdvise then always returns UseNitrogen, whichever check passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeputyNitrogen : Deputy {
	private CarControl own;
	private OnRoadTrapType fireTrap;
	private float carZ { get { return own.transform.position.z; } }

	public DeputyNitrogen (CarControl own) {
		this.own = own;
		this.fireTrap = OnRoadTrapType.FireTrap;
	}

	public override bool HaveAdvise () {
		return inFireTrap() || tooSlow() || nitrogenMax();
	}

	public override Judgement GiveAdvise () {
		return new UseNitrogen(own);
	}

	bool inFireTrap () {
		if (!AIEnviroment.HaveTrapInBack(carZ))
			return false;

		List<GameObject> traps = AIEnviroment.TrapsInBack(carZ);
		foreach (var trap in traps) {
			if (!fireTrap.Equals(trap))
				continue;

			// Only the first fire trap in list order is measured. For example, a car at z 1000 and
			// a trap at 800 give 200, which is under 300, so this returns true.
			return carZ - trap.transform.position.z < 300;
		}

		return false;
	}

	bool tooSlow () {
		if (!AIEnviroment.HaveCarInFront(carZ))
			return false;

		CarControl front = AIEnviroment.NearestCarInFront(carZ);
		// For example, a car at z 1000 with the nearest car ahead at 1200 gives a gap of 200,
		// which is 180 or more, so this returns true.
		return front.transform.position.z - carZ >= 180;
	}

	bool nitrogenMax () {
		return own.carNitrogen.curNitrogen >= own.carNitrogen.maxNitrogen;
	}
}
