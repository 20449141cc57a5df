/*
 * Lets an AI car overtake. HaveAdvise stores the first car between its own z and 20 units ahead
 * that shares its wheelID. GiveAdvise needs that stored target and returns LeaveLane only when the
 * percent roll succeeds; otherwise it returns an empty Judgement.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeputyTakeOver : Deputy{
	private CarControl own;
	private CarControl target;
	private Probability probability;

	public DeputyTakeOver (CarControl own, int percent) {
		this.own = own;
		this.probability = new Probability(percent);
	}

	public override bool HaveAdvise () {
		List<CarControl> cars;
		cars = AIEnviroment.CarsInRange(own.transform.position.z, own.transform.position.z+20);

		if (cars.Count == 0)
			return false;

		foreach (var car in cars) {
			if (car.wheelID != own.wheelID)
				continue;
			target = car;
			return true;
		}

		return false;
	}

	public override Judgement GiveAdvise () {
		return probability.Next ? new LeaveLane(own, target) : new Judgement();
	}
}
