/*
 * Advises leaving its own lane with a set percent chance whenever the car's sub-type is Attack. A
 * failed roll yields a plain Judgement.
 */
using UnityEngine;

public class DeputyDodgeAttack : Deputy
{
	private CarControl own;

	private Probability probability;

	public DeputyDodgeAttack(CarControl own, int percent)
	{
		this.own = own;
		this.probability = new Probability(percent);
	}

	public override bool HaveAdvise()
	{
		return this.own.curSubCarType == CarControl.SubCarType.Attack;
	}

	public override Judgement GiveAdvise()
	{
		if (this.probability.Next)
		{
			return new LeaveLane(this.own, this.own);
		}
		return new Judgement();
	}
}
