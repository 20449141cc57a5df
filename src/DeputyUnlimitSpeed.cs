/*
 * Keeps an AI car within a band around the player. When the car is further ahead than
 * frontDistanceLimit, it returns UseUnlimitedSpeed.Slower; when it is further behind than
 * backDistanceLimit, it returns Faster. Both limits widen as the level gap between the two cars
 * grows.
 */
using UnityEngine;
using System;

public class DeputyUnlimitSpeed : Deputy {
	private CarControl own;
	private CarPerformanceLevel performanceLevel;
	private CarPerformanceLevel playerPerformanceLevel;

	private CarPerformanceLevel playerCarLevel {
		get {
			// Built from the player's carLevel on first use, then reused.
			if (playerPerformanceLevel == null)
				playerPerformanceLevel = new CarPerformanceLevel(AIEnviroment.Player.carLevel);
			return playerPerformanceLevel;
		}
	}

	public DeputyUnlimitSpeed (CarControl own) {
		this.own = own;
		performanceLevel = new CarPerformanceLevel(own.carLevel);
	}

	public override bool HaveAdvise () {
		return own.transform.position.z - AIEnviroment.Player.transform.position.z > frontDistanceLimit() ||
			   AIEnviroment.Player.transform.position.z - own.transform.position.z > backDistanceLimit();
	}

	public override Judgement GiveAdvise () {
		// The limits are positive and the two distances are opposites, so at most one branch
		// holds. The throw happens only when neither holds, so call this after HaveAdvise returns
		// true.
		if (own.transform.position.z - AIEnviroment.Player.transform.position.z > frontDistanceLimit())
			return UseUnlimitedSpeed.Slower(own);
		else if (AIEnviroment.Player.transform.position.z - own.transform.position.z > backDistanceLimit())
			return UseUnlimitedSpeed.Faster(own);
		else
			throw new InvalidOperationException("Car is not in unlimit change speed area.");
	}

	private int frontDistanceLimit () {
		// For example, an own level 3 above the player gives 200, so Slower applies once the car
		// is more than 200 units ahead. A gap that is zero, negative or above 6 gives 150.
		switch (performanceLevel - playerCarLevel) {
			case 1:
				return 170;
			case 2:
				return 190;
			case 3:
				return 200;
			case 4:
				return 220;
			case 5:
			case 6:
				return 250;
			default:
				return 150;
		}
	}

	private int backDistanceLimit () {
		// Mirrors the front case using the player's level minus the car's own. A 2-level gap
		// allows 110 units behind; a gap outside 1 to 6 allows 80.
		switch (playerCarLevel - performanceLevel) {
			case 1:
				return 100;
			case 2:
				return 110;
			case 3:
				return 120;
			case 4:
				return 130;
			case 5:
			case 6:
				return 150;
			default:
				return 80;
		}
	}
}
