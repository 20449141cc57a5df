/*
 * A projectile that moves along its local forward or backward axis each fixed step and destroys
 * itself once the brain has no car. On touch, it sets any barrier's hp to zero. Cars hit at their
 * laser-gun target that are neither Player nor AINPC are put into a tail death credited to the
 * brain's car, with a large explosion.
 */
using UnityEngine;

public class ArmsWeaponGun : MonoBehaviour {
    public bool isForward { get; set; }
	private CarControl carControl;

	void Start () {

	}

	void FixedUpdate () {
		// The car is read again every step, so the speed tracks the car's current moveSpeedS.
		carControl = StaticInfo.brain.carContorl;
		if(carControl == null){
			Destroy(gameObject);
			return;
		}
		if(isForward){
			// There is no deltaTime here, so this is distance per fixed step: moveSpeedS 2 moves 5
			// units each step.
			transform.Translate(Vector3.forward * (carControl.moveSpeedS + 3f));
		}else{
			transform.Translate(Vector3.forward * -(carControl.moveSpeedS + 3f));
		}
	}

    void OnTriggerEnter(Collider other) {
        HandleTrigger(other);
    }

    void OnTriggerStay(Collider other) {
        HandleTrigger(other);
    }

    private void HandleTrigger(Collider other){
        // Armour and injury colliders are matched only so that they have no effect and skip the
        // later checks.
        if (other.name.Equals("ArmouredCollider")) {
		} else if (other.name.Equals("InjureCollider")) {
		} else if (other.name.Equals("BarrierCollider")) {
			if(other.transform.parent != null){
				BarrierControl barrierControl = other.transform.parent.GetComponent<BarrierControl>();
				if(barrierControl != null){
					barrierControl.hp = 0f;
				}
			}
		} else if (other.name.Equals ("ByLaserGunAtkPos")) {
			Transform myTransform = other.transform.parent;
			if(myTransform.parent != null){
				CarControl ncc = myTransform.parent.GetComponent<CarControl>();
				if(ncc.carType != CarControl.CarType.Player && ncc.carType != CarControl.CarType.AINPC){
					NpcControl npcControl = (NpcControl)ncc;
					npcControl.ChangeDieState(StaticInfo.brain.carContorl , CarControl.DieStateDir.Tail , CarControl.AccountType.Weapon);
					StaticInfo.brain.CreateBigBombEffect(npcControl.transform.position + new Vector3 (0, 0, 1f), Vector3.one, null);
				}
			}
		}
    }



}
