/*
 * A gun bullet that moves along its own forward axis each physics step and, when it touches a
 * named collider, deals damage and is deactivated rather than destroyed. FixedUpdate does nothing
 * while the game is paused. It destroys the bullet once the player car is gone and deactivates it
 * when it is more than 200 units from its shooter, or from the player car if there is no shooter.
 * Both trigger callbacks pass to HandleTrigger, which branches on the collider's name.
 * CreateEffect spawns a spark only when a player car is involved in the hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class GatlingGunEffect : MonoBehaviour {
	public CarControl useControl { get; set; }
	public GameObject uesObj { get; set; }
	public bool isForward { get; set; }
	public float atk { get; set; }

	private Vector3 usePos;
	private List<GameObject> gatlingGunSparkList;

	void Start () {

	}

	void FixedUpdate () {
		if (StaticInfo.IsPauseGame) {
			return;
		}
		if (StaticInfo.brain.carContorl == null) {
            Destroy(this.gameObject);
			return;
		}
		float posy = 0f;
		if (useControl != null) {
			usePos = useControl.transform.position;
			// The step is 3.1 plus the shooter's speed, so the bullet keeps ahead of the car that
			// fired it. For example, moveSpeedS 2 gives 5.1 units per step.
			posy = 3.1f + useControl.moveSpeedS;
			if (Vector3.Distance(this.transform.position, usePos) > 200) {
				this.gameObject.SetActive(false);
			}
		} else {
			posy = 1.0f;
			if (Vector3.Distance(this.transform.position, StaticInfo.brain.carContorl.transform.position) > 200) {
				this.gameObject.SetActive(false);
			}
		}
		if (isForward) {
		} else {
			// When the bullet is not forward-facing, its yaw is forced to 180 every step.
			// Translate works in local space, so Vector3.forward then moves it backward in world
			// space.
			Vector3 oldAngle = this.transform.eulerAngles;
			this.transform.eulerAngles = new Vector3(oldAngle.x, 180.0f, oldAngle.z);
		}
		this.transform.Translate(Vector3.forward * posy);
	}

	void OnTriggerEnter(Collider other) {
		HandleTrigger(other);
	}
	
	/// <summary>
	/// Stay is handled as well as Enter. A bullet that was ignored, such as one hitting a ghost or
	/// super car, is checked again on each step while it overlaps.
	/// </summary>
	void OnTriggerStay(Collider other) {
		HandleTrigger(other);
	}

	void HandleTrigger(Collider other) {
		// The branches match exact collider names, so renaming a collider in a prefab silently
		// stops hits on it.
		if (other.name.Equals("ArmouredCollider")) {
			Armoured ar = other.transform.parent.GetComponent<Armoured>();
            if (ar.carControl.IsCarGhost || ar.carControl.IsCarSuper || ar.carControl.IsCarRoadKing) {
                return;
            }
			// A bullet never damages the armour of the car that fired it.
			if (ar.carControl.Equals(useControl)) {
				return;
			}
            // ClosestPointOnBounds gives the point on the collider's bounding box nearest the
            // bullet, and that point is used as the hit location.
            Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
            ar.Injured(CPOB);//行为,目前只是创建特效
            ar.WithstandAtk(atk);//一定强度的承受击打
            this.gameObject.SetActive(false);
		} else if (other.name.Equals("InjureCollider")) {
			BossControl bc = other.transform.parent.GetComponent<BossControl>();
            bc.SubHp(atk, BossControl.AtkWeaponType.GatlingGun);
			Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			// The spark position is jittered: x by up to ±0.2, y by between 0 and -0.5, and z
			// pushed 0.3 forward. For example, offX 0.1 and offY -0.3 move the point by (0.1,
			// -0.3, 0.3).
			float offX = Random.Range(-0.2f, 0.2f);
			float offY = Random.Range(-0.0f, -0.5f);
			CPOB += new Vector3(offX, offY, 0.3f);
			CreateEffect(CPOB, bc.transform);
			this.gameObject.SetActive(false);
		} else if (other.name.Equals("BarrierCollider")) {
			GameObject barrierParent = other.transform.parent.gameObject;
			// A barrier that is itself the firing object is skipped.
			if (barrierParent != null && uesObj != null && uesObj.Equals(barrierParent)) {
				return;
			}
			BarrierControl bc = barrierParent.GetComponent<BarrierControl>();
			bc.hp -= atk;
            // isPlayerAtk records on the barrier whether this damage came from the player's car.
            if (useControl.carType == CarControl.CarType.Player) {
                bc.isPlayerAtk = true;
            } else {
                bc.isPlayerAtk = false;
            }
            Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			float offX = Random.Range(-0.2f, 0.2f);
			float offY = Random.Range(-0.0f, -0.5f);
			CPOB += new Vector3(offX, offY, 0.3f);
			CreateEffect(CPOB, other.transform);
			this.gameObject.SetActive(false);
		} else if (other.name.Equals("RoadCollider")) {
			Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			float offX = Random.Range(-0.2f, 0.2f);
			float offY = Random.Range(-0.0f, -0.5f);
			CPOB += new Vector3(offX, offY, 0.3f);
			// A road hit only stops the bullet. The jittered point is computed but no spark is
			// spawned.
			this.gameObject.SetActive(false);
		} else if (other.name.Equals("ByLaserGunAtkPos")) {
			Transform pt = other.transform.parent;
			// The hit-point collider sits two levels below the car, so the CarControl is read from
			// its grandparent.
			CarControl cc = pt.parent.GetComponent<CarControl>();
            if (StaticInfo.brain.IsNotDamageBetweenTeammater && useControl != null && cc.carTeamType == useControl.carTeamType) {//PVP战队内没有造成伤害
                return;
            }
			if (cc == null) {
				return;
			}
            if (cc.IsCarGhost || cc.IsCarSuper || cc.IsCarRoadKing) {//超级车身、隐身
                return;
            }
            // Dead cars are not hit, and the round carries on.
            if (cc.carStatus.curStatus == (int)CarStatus.status.Die) {
                return;
            }
			if (cc.Equals(useControl)) {//不能伤害自己
				return;
			}

			// HP is taken only when the car is in none of these four states. The sound and kill
			// checks below still run either way.
			if (!cc.isWheelL && !cc.isWheelR && !cc.isInSWheel && !cc.isInTortuous) {//摩托车左右摇晃时不被攻击，S沟会有垂直的平行弯道
                cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, useControl);
            }
			if (cc.carType == CarControl.CarType.Player) {
				StaticInfo.GamingMusicSource.PlayEffect(28, false);
			}

			// On a kill, the kill tip is shown and the NPC or player death is started. The
			// shooter's KillEmergencyToReturnBlood is called and a large blast is placed 2 units
			// ahead of the car on z.
			if (cc.carHp <= 0) {
				if (useControl != null) {
					StaticInfo.brain.uiLogic.SetKillTip(useControl, cc);
				}
				if (cc.tag.Equals("NPC")) {
					NpcControl bc = (NpcControl)cc;
					if (useControl != null && useControl.carType == CarControl.CarType.Player) {
						StaticInfo.GamingMusicSource.PlayEffect(26, false);
                        if (cc.carType == CarControl.CarType.Special) {
                            bc.npcSpecial.CreateDieEffect();
                        }
					}
                    bc.ChangeDieState(useControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Weapon, 1);
				}
				if (cc.tag.Equals("Player")) {
                    // Either challenge hook can take over the player's death. Returning then
                    // leaves the bullet active and skips the blast.
                    if (cc.brain.IsDieChallengeUseFriend()) {
                        return;
                    }
                    if (cc.ChallengeFunDieSprint()) {
                        return;
                    }
					cc.ChangeDieState(CarControl.DieStateDir.Tail);
				}
                if (useControl != null) {
                    useControl.KillEmergencyToReturnBlood(cc);
                }
				StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3(0, 0, 2.0f), Vector3.one, null);
			} else {
				Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
				float offX = Random.Range(-0.2f, 0.2f);
				float offY = Random.Range(-0.0f, -0.5f);
				CPOB += new Vector3(offX, offY, 0.3f);
				CreateEffect(CPOB, cc.transform, cc);
			}
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Without a target car, any shooter that is not the player suppresses the spark. With a target
	/// car, the spark is skipped only when neither side is the player. A null shooter always gets a
	/// spark.
	/// </summary>
	void CreateEffect(Vector3 CPOB, Transform tran, CarControl byAtkCar = null) {
        if (byAtkCar != null) {
            if (useControl != null && useControl.carType != CarControl.CarType.Player && byAtkCar.carType != CarControl.CarType.Player) {//检验，上下配套
                return;
            }
        } else if (useControl != null && useControl.carType != CarControl.CarType.Player) {
            return;
        }
		GameObject clone = Instantiate(GamePrefabsLoad.effectList["GatlingGunEffect_01"]) as GameObject;
		clone.transform.position = CPOB;
		// Parenting the spark to the hit object makes it move with that object.
		clone.transform.parent = tran;
	}
}
