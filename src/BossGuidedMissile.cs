/*
 * A boss missile that steers at a target each fixed step and moves fireTargetMoveSpeed per step,
 * while its model spirals around the path. It waits while the game is paused or useModel is unset.
 * It destroys itself when it falls more than 200 units of z behind useModel, or when it hits the
 * road, a shield or a car's laser-gun target.
 */
using UnityEngine;

public class BossGuidedMissile : MonoBehaviour {
    private Vector3 targetPos;
    public GameObject GMModel;
    /// <summary>
    /// Spin angle in degrees, applied to the model's z rotation.
    /// </summary>
    private float angelZ;
    private float radius;
    /// <summary>
    /// The radius grows first, then shrinks; this flag flips only once.
    /// </summary>
    private bool isAngelOutside = true;

    public float atk { get; set; }
    public GameObject target { get; set; }
    public float fireTargetMoveSpeed { get; set; }
    public int angelType { get; set; }

    public GameObject useModel { get; set; }

	void Start () {
	
	}
	
	void FixedUpdate () {
        if (StaticInfo.IsPauseGame) {
            return;
        }
        if (useModel == null) {
            return;
        }
		// Type 0 spins +15 degrees per step and type 1 spins -15; type 2 holds the angle at 0, and
		// other values leave it unchanged.
		switch(angelType){
			case 0:
				angelZ += 15;
				break;
			case 1:
                angelZ -= 15;
				break;
			case 2:
                angelZ = 0;
				break;
		}
		if(isAngelOutside){
            // At frameAdjustValue 1, the radius reaches 1 after 20 steps, then shrinks 0.02 per
            // step to a floor of 0.2 after 40 more.
            radius += 0.05f * StaticInfo.frameAdjustValue;
			if(radius >= 1f){
				isAngelOutside = false;
			}
		}else{
            radius -= 0.02f * StaticInfo.frameAdjustValue;
			if(radius <= 0.2f){
                radius = 0.2f;
			}
		}
		GMModel.transform.rotation = Quaternion.Euler(
            new Vector3(
                GMModel.transform.eulerAngles.x,
                GMModel.transform.eulerAngles.y,
                angelZ));
		// Rotating (0, radius, 0) by the spin angle places the model on a circle around the
		// missile, so spin plus changing radius draws a spiral.
		GMModel.transform.localPosition = GMModel.transform.rotation * 
            new Vector3 (0.0f, radius, 0.0f);
        if (target != null) {
            targetPos = target.transform.position;
            GMModel.transform.LookAt(targetPos);
            transform.LookAt(targetPos);
        } else {
            GMModel.transform.LookAt(targetPos);
            transform.LookAt(targetPos);
        }
		transform.Translate (Vector3.forward * fireTargetMoveSpeed);
        // With useModel at z 500, the missile is destroyed once it is below z 300.
        if (useModel.transform.position.z - transform.position.z > 200f) {
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider other) {
        HandleTrigger(other);
    }

    void OnTriggerStay(Collider other) {
        HandleTrigger(other);
    }

    private void HandleTrigger(Collider other) {
        if (other.name.Equals("RoadCollider")) {
			Vector3 CPOB = other.ClosestPointOnBounds (transform.position);
            StaticInfo.brain.CreateBigBombEffect(CPOB, Vector3.one, null);
            Destroy(gameObject);
		} else if (other.name.Equals("ArmouredCollider")) {
			Armoured armoured = other.transform.parent.GetComponent<Armoured>();
            // Immune cars are skipped without destroying the missile, so it can go on to hit
            // something else.
            if (armoured.carControl.IsCarGhost || armoured.carControl.IsCarSuper) {
                return;
            }
			Vector3 CPOB = other.ClosestPointOnBounds (transform.position);
			armoured.Injured(CPOB);
            armoured.WithstandAtk(atk);
			Destroy(gameObject);
		} else if (other.name.Equals("ByLaserGunAtkPos")) {
			Transform myTransform = other.transform.parent;
			CarControl cc = myTransform.parent.GetComponent<CarControl>();
            if (cc.IsCarGhost || cc.IsCarSuper) {
                return;
            }
			// The boss-hit statistic is counted before hp is taken.
			cc.carDataStatistics.AddHurtByBossCount();
            cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack);
            if (cc.carType == CarControl.CarType.Player) {
                cc.cFollow.OpenHitShock();
				StaticInfo.GamingMusicSource.PlayEffect (30, false);
			}
			if (cc.carHp <= 0) {
				if(cc.tag.Equals("NPC")){
                    NpcControl npcControl = (NpcControl)cc;					
					npcControl.ChangeDieState(CarControl.DieStateDir.Tail);
				}
				if(cc.tag.Equals("Player")){
					cc.ChangeDieState(CarControl.DieStateDir.Tail);
				}	
				StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3 (0, 0, 2f), Vector3.one, null);
			} else {
                // A surviving car gets a local bomb effect instead of the large explosion.
                cc.carEffect.OpenBombEffect();
			}
			Destroy(gameObject);
		}
    }
}
