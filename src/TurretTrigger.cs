/*
 * Handles turret hits. A player car stops, gets a camera shock, is pushed to a neighbouring lane
 * and has its buttons locked for 0.2 seconds. Any other car is cast to NpcControl, shows the bomb
 * effect and dies.
 */
using UnityEngine;
using System.Collections;

public class TurretTrigger : MonoBehaviour {

	private void Start () {
	
	}

	private void Update () {
		
	}

	private void OnTriggerEnter(Collider other) {
		if (other.name.Equals("BodyCollider"))
		{
			Transform bodyTra = other.transform.parent;
			CarControl carContorl = bodyTra.GetComponent<CarControl>();
			if (carContorl.carType == CarControl.CarType.Player)
			{
				carContorl.speed = 0;
				if (carContorl.carType == CarControl.CarType.Player)
				{
					carContorl.cFollow.OpenHitShock();
				}
			// Edge lanes fix the direction: wheelID 0 or below goes right, and the last index of
			// wheelPosX or beyond goes left. Between them the current turn is kept, or a random
			// side is chosen.
			if (carContorl.wheelID <= 0) {
					carContorl.ControlWheelRight ();
				} else if (carContorl.wheelID >= carContorl.wheelPosX.Length - 1) {
					carContorl.ControlWheelLeft ();
				} else if (carContorl.isTurnL) {
					carContorl.ControlWheelLeft ();
				} else if (carContorl.isTurnR) {
					carContorl.ControlWheelRight ();
				} else {
					int randomF = Random.Range ( 0, 2 );
					if ( randomF == 0 ) {
						carContorl.ControlWheelRight ();
					} else {
						carContorl.ControlWheelLeft ();
					}
				}
				carContorl.isLockBtn = true;
				StartCoroutine(ICloseLockBtn(carContorl));
			}
			else
			{
				NpcControl nCcarControl = carContorl as NpcControl;
				nCcarControl.carEffect.OpenBombEffect();
				nCcarControl.ChangeDieState(CarControl.DieStateDir.Front);
			}

		}
	}

	/// <summary>
	/// The car is passed in as a parameter, so overlapping hits each release their own car after
	/// the delay.
	/// </summary>
	IEnumerator ICloseLockBtn(CarControl carContorl)
	{
		yield return new WaitForSeconds(0.2f);
		carContorl.continuousPressWheel = false;
		carContorl.isLockBtn = false;
		carContorl = null;
	}

	private void OnTriggerStay(Collider other) 
	{
	}

	private void OnTriggerExit(Collider other) 
	{

	}
}
