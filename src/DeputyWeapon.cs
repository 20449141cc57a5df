/*
 * Aims and uses a weapon on another car within 300 units along z. HaveAdvise needs a weapon and at
 * least one such car. GiveAdvise prefers the nearest player or AI NPC, falls back to the nearest
 * NPC, and returns an empty Judgement if neither exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeputyWeapon : Deputy{
	private CarControl own;
	private float carZ { get { return own.transform.position.z; } }

	public DeputyWeapon (CarControl own) { this.own = own; }

	public override bool HaveAdvise () {
		if (own.commonWeapon == null)
			return false;

		List<CarControl> carsInRange;
		carsInRange = AIEnviroment.CarsInRange(carZ - 300, carZ + 300);
		// The car's own entry, if present, is dropped so it is never counted or targeted.
		carsInRange.Remove(own);
		return carsInRange.Count > 0;
	}

	public override Judgement GiveAdvise () {
		List<CarControl> carsInRange;
		carsInRange = AIEnviroment.CarsInRange(carZ - 300, carZ + 300);
		// The range query is repeated here rather than reused from HaveAdvise, so targets reflect
		// positions at the moment of this call.
		carsInRange.Remove(own);

		List<CarControl> carTogonged;
		carTogonged = carsInRange.FindAll(findPlayerOrAINpc);

		if (carTogonged.Count > 0)
			return useWeaponProcess(nearestCar(carTogonged));

		List<CarControl> carNPCs;
		carNPCs = carsInRange.FindAll(findNPC);

		if (carNPCs.Count > 0)
			return useWeaponProcess(nearestCar(carNPCs));

		return new Judgement();
	}

	static bool findPlayerOrAINpc (CarControl car) {
		return car.IsPlayer || car.IsAINPC;
	}

	static bool findNPC (CarControl car) {
		return car.IsNPC;
	}

	CarControl nearestCar (List<CarControl> list) {
		CarControl nearest = list[0];

		for (int i = 1; i < list.Count; i++) {
			// Distance is the absolute z difference, and a tie keeps the earlier car. For example,
			// a car at z 500 with others at 650 and 420 gives distances 150 and 80, so 420 wins.
			if (Mathf.Abs(carZ-list[i].transform.position.z) < Mathf.Abs(carZ - nearest.transform.position.z))
				nearest = list[i];
		}

		return nearest;
	}

	Judgement useWeaponProcess (CarControl target) {
		JudgementChain chain = new JudgementChain();
		// The flag is true when the target's z is greater, that is, when it is ahead. The chain
		// points the weapon, moves into the target's lane, then uses the weapon.
		chain.Chain(new PointWeapon(own, target.transform.position.z-own.transform.position.z>0))
			 .Chain(new MoveToLane(own, target))
			 .Chain(new UseWeapon(own, target));
		return chain;
	}
}
