/*
 * Advises moving toward a car found in the 20 z-units up to this car's own position, with a set
 * percent chance. HaveAdvise must run first, because it picks the target that GiveAdvise uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeputyBlock : Deputy
{
	private CarControl own;

	private CarControl target;

	private Probability probability;

	public DeputyBlock(CarControl own, int percent)
	{
		this.own = own;
		this.probability = new Probability(percent);
	}

	public override bool HaveAdvise()
	{
		List<CarControl> list = AIEnviroment.CarsInRange(this.own.transform.position.z - 20f, this.own.transform.position.z);
		if (list.Count == 0)
		{
			return false;
		}
		// Takes the last car of the returned list. An empty list gives no advice and leaves any
		// earlier target in place.
		this.target = list[list.Count - 1];
		return true;
	}

	public override Judgement GiveAdvise()
	{
		if (this.probability.Next)
		{
			return new MoveToLane(this.own, this.target);
		}
		return new Judgement();
	}
}
