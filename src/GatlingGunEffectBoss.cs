/*
 * A boss's gun shot that flies along its local back axis and is destroyed after moving 200 units
 * along world z from where it started. Touching a road, barrier, armour or car hit point deals
 * damage and destroys the shot. Sparks come from a pool shared through
 * StaticInfo.brain.gatlingGunSparkList, which holds at most two new instances.
 */
using UnityEngine;
using System.Collections.Generic;
//BOSS机器人的加特林效果
public class GatlingGunEffectBoss : MonoBehaviour {
	public float atk { get; set; }
	public float speed { get; set; }
	public GameObject injuredEffect;

	private float originPositionZ;
	private float destroyDistance = 200;
	private List<GameObject> gatlingGunSparkList;

	void Start () {
		originPositionZ = this.transform.position.z;
		// Start overwrites speed with 2, so any speed assigned before Start has no effect.
		speed = 2;
	}
	
	void FixedUpdate() {
		this.transform.Translate(Vector3.back * speed);
		// Only the z distance from the spawn point counts, so sideways drift never triggers
		// removal.
		if (Mathf.Abs(this.transform.position.z - originPositionZ) > destroyDistance) {
			Destroy(this.gameObject);
			return;
		}
	}

	void OnTriggerEnter(Collider other) {
		Trigger(other);
	}
	
	void OnTriggerStay(Collider other) {
		Trigger(other);
	}

	void Trigger(Collider other) {
		if (other.name.Equals("RoadCollider")) {
			Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			CreateEffect(CPOB, other.transform);
			Destroy(this.gameObject);
		} else if (other.name.Equals("BarrierCollider")) {
			BarrierControl bc = other.transform.parent.GetComponent<BarrierControl>();
			bc.hp -= atk;
			Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			float offX = Random.Range(-0.2f, 0.2f);
			float offY = Random.Range(-0.0f, -0.5f);
			CPOB += new Vector3(offX, offY, 0.3f);

			CreateEffect(CPOB, other.transform);

			this.gameObject.SetActive(false);
			Destroy(this.gameObject);
			
		} else if (other.name.Equals("ArmouredCollider")) {
			Armoured ar = other.transform.parent.GetComponent<Armoured>();
            if (ar.carControl.IsCarGhost || ar.carControl.IsCarSuper || ar.carControl.IsCarRoadKing) {
                return;
            }
            Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
            ar.Injured(CPOB);//行为,目前只是创建特效
            ar.WithstandAtk(atk);//一定强度的承受击打
            Destroy(this.gameObject);
		} else if (other.name.Equals("ByLaserGunAtkPos")) {
			Transform pt = other.transform.parent;
			CarControl cc = pt.parent.GetComponent<CarControl>();
            if (cc.IsCarGhost || cc.IsCarSuper || cc.IsCarRoadKing) {//超级车身、隐身
                return;
            }
            // The attacker is passed as null, so the damage is tied to no attacking car.
            cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, null);
            if (cc.tag.Equals("Player")) {
                // Only the player's car shakes its follow camera on a hit.
                cc.cFollow.OpenHitShock();
            }
			if (cc.carHp <= 0) {
                if (cc.tag.Equals("NPC")) {
                    NpcControl npcc = (NpcControl)cc;
                    npcc.ChangeDieState(CarControl.DieStateDir.Tail);
                }
                if (cc.tag.Equals("Player")) {
					cc.ChangeDieState(CarControl.DieStateDir.Tail);
				}
				StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3(0, 0, 2.0f), Vector3.one, null);
			} else {
				Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
				float offX = Random.Range(-0.2f, 0.2f);
				float offY = Random.Range(-0.0f, -0.5f);
				CPOB += new Vector3(offX, offY, 0.3f);
				CreateEffect(CPOB, other.transform);
			}
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// The method reuses a pooled spark when it can. Destroyed entries are removed and the first
	/// inactive spark has its timer reset and is reactivated. A new one is instantiated only when
	/// the list holds fewer than two and none was reused.
	/// </summary>
	void CreateEffect(Vector3 CPOB, Transform tran) {
		if (gatlingGunSparkList == null) {
			gatlingGunSparkList = StaticInfo.brain.gatlingGunSparkList;
		}
		GameObject clone = null;
		for (int m = 0; m < gatlingGunSparkList.Count; m++) {
			if (gatlingGunSparkList[m] == null) {
				gatlingGunSparkList.Remove(gatlingGunSparkList[m]);
			} else if (!gatlingGunSparkList[m].activeSelf) {
				clone = gatlingGunSparkList[m];
				clone.GetComponent<ActiveGatlingGunEffect>().ResetTime();
				clone.SetActive(true);
				break;
			}
		}
		// When both pooled sparks are active, clone stays null and no spark is shown for this hit.
		if (gatlingGunSparkList.Count < 2 && clone == null) {
			clone = Instantiate(injuredEffect) as GameObject;
			gatlingGunSparkList.Add(clone);
		}
		
		if (clone != null) {
			clone.transform.position = CPOB;
			clone.transform.parent = tran;
		}

		// The list is written back to the shared field, which also covers the case where it was
		// first read from there.
		StaticInfo.brain.gatlingGunSparkList = gatlingGunSparkList;
	}
}
