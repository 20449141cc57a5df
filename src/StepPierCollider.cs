/*
 * Stops a car that hits the pier: speed drops to zero, the player gets a camera shock, and the car
 * is turned away. Its buttons are then locked for 0.2 seconds by a coroutine.
 */
using UnityEngine;
using System.Collections;

public class StepPierCollider : MonoBehaviour {
	/// <summary>
	/// Only the most recent car is stored; each reset coroutine keeps its own copy when it starts.
	/// </summary>
	private CarControl tempCarControl;

	private void Start () {
	
	}

	private void FixedUpdate () {

	}

	private void OnTriggerEnter(Collider other) 
	{
		if (other.name.Equals ("BodyCollider")) 
		{
			CarControl carContorl = other.transform.parent.GetComponent<CarControl>();
			if (carContorl.carType == CarControl.CarType.AINPC || carContorl.carType == CarControl.CarType.Player)
			{
				// Set just before StartCoroutine, which runs IResetLock synchronously up to its
				// first yield, so the coroutine copies this car.
				tempCarControl = carContorl;
				carContorl.speed = 0;
				if (carContorl.carType == CarControl.CarType.Player)
				{
					carContorl.cFollow.OpenHitShock();
				}
				// A turn already in progress is continued; otherwise left or right is picked at
				// random, as Random.Range(0, 2) returns 0 or 1.
				if (carContorl.isTurnL) {
					carContorl.WheelLeft ();
				} else if (carContorl.isTurnR) {
					carContorl.WheelRight ();
				} else {
					int randomF = Random.Range ( 0, 2 );
					if ( randomF == 0 ) {
						carContorl.WheelRight ();
					} else {
						carContorl.WheelLeft ();
					}
				}
				carContorl.isLockBtn = true;
				StartCoroutine(IResetLock());
			}
			else
			{
				NpcControl nc = carContorl as NpcControl;
				nc.ChangeDieState(CarControl.DieStateDir.Front);
			}
		}
	}

	IEnumerator IResetLock()
	{
		CarControl lockedCar = tempCarControl;
		yield return new WaitForSeconds(0.2f); 
		lockedCar.isLockBtn = false;
		// Clearing continuousPressWheel as well stops a held turn from resuming when the lock
		// lifts.
		lockedCar.continuousPressWheel = false;
	}

	private void OnTriggerStay(Collider other)
	{

	}

	private void OnTriggerExit(Collider other) 
	{

	}
}
