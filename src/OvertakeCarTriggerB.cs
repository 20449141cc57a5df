/*
 * Sizes a trigger box from its owner car and reports overtakes. When another car leaves the box at
 * least as fast as the owner, in a different lane and steering, that car is told to play its
 * overtake. The box length is computed once in Start from the owner's speed, a challenge setting
 * and the guide state.
 */
using UnityEngine;

public class OvertakeCarTriggerB : MonoBehaviour {
	private BoxCollider boxCol;
	private float lastAddSize;

	public CarControl carControl { get; set; }

	private float colliderSize = 5;

	private void Start () {
		if (carControl == null) {
			return;
		}
		// Length along z is 4 at speed 280 or less, else 5, plus 0.6 when the challenge overtake
		// value is nonzero. The guide 15 check overrides this with 15, and the guide level check
		// runs last and sets 10.
		if (carControl.speed <= 280) {
			colliderSize = 4;
		} else {
			colliderSize = 5;
		}
		if (StaticInfo.brain.carContorl.GetChallengeFunOvertake() != 0) 
		{
			colliderSize += 0.6f;
		}
		if (NewbieTool.IsOpenGameGuide(15)) {
			colliderSize = 15;
		}
		if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex) {
			colliderSize = 10;
		}
		transform.localScale = new Vector3 (2, 1, colliderSize);
	}

	private void FixedUpdate()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	private void OnTriggerExit(Collider other) {
		if (carControl == null) {
			return;
		}
		// No overtakes are reported while the owner is itself auto-steering or in the S-wheel
		// state.
		if (carControl.autoWheelL || carControl.autoWheelR || carControl.isInSWheel) {
			return;
		}
		if (other.gameObject.name.Equals("BodyCollider")) {
			CarControl carContorl = other.transform.parent.GetComponent<CarControl>();
			if (carContorl == null) {
				return;
			}
			if (carContorl.carType == CarControl.CarType.AINPC || (carContorl.carType == CarControl.CarType.Player && !carContorl.IsCarGhost))
			{
				if (carContorl.speed >= carControl.speed)
				{
					// Differing wheelID values mean the two cars are in different lanes.
					if (carContorl.wheelID > carControl.wheelID || carContorl.wheelID < carControl.wheelID)
					{
						if (carContorl.isTurnL || carContorl.isTurnR)
						{
							carContorl.OpenOvertakeCar ();
						}
					}
				}
			}
		}
	}
}
