/*
 * A missile that first slides sideways at 0.5 units per step until it reaches goToPosX, then
 * speeds up toward maxSpeed. While sliding, it keeps pace with its shooter's speed. Forward
 * missiles travel ahead and backward ones are turned to yaw 180. The missile is destroyed more
 * than 250 units from its shooter or 200 units from useObj. HandleTrigger branches on the
 * collider's name, deals damage, spawns an E_PZ_Bomb effect at the hit point for most targets and
 * destroys the missile.
 */
using UnityEngine;

//PC角色用的制导导弹
public class GuidedMissile : MonoBehaviour {
	public GameObject useObj { get; set; }
	public CarControl useControl { get; set; }
	public bool isForward { get; set; }
	public GameObject curModel;
	public float speed;

	private Vector3 usePos;
	private CarControl otherControl;
	private bool isGoToPoint { get; set; }
	public float goToPosX { get; set; }
	public bool isRotRight { get; set; }//向右转而去
	public int goToOrderID { get; set; }

	/// <summary>
	/// Value 0 means no direction has been chosen yet. Value 1 means the missile starts right of
	/// goToPosX and moves toward lower x, and value 2 means it starts left and moves toward higher
	/// x. If x equals goToPosX exactly, it stays 0 and the missile keeps following the shooter's
	/// speed.
	/// </summary>
	private int gotoTempType = 0;//临时行为
	private float curSpeed;
	private float curChangeSpeed = 0.002f;
	private float maxSpeed = 3;
	public float atk { get; set; }
	//当速度比较慢时，如果突然有玩家遇到与无人车使用的导弹碰撞时，可能会造成导弹不可见，
	//可能会没有产生碰撞效果
	private bool isFollowUsePlaySpeed = true;

	public void SetMaxSpeed(float s) {
		maxSpeed = s;
	}

	void Start () {
		// The inspector speed is used only as the starting speed.
		curSpeed = speed;
		isGoToPoint = false;
	}
	
	void FixedUpdate() {
		if (StaticInfo.IsPauseGame) {
			return;
		}
		//前方with后方发射的导弹
		if (isForward) {
			if (!isGoToPoint) {
				if (gotoTempType == 0) {
					if (this.transform.position.x > goToPosX) {
						gotoTempType = 1;
					} else if (this.transform.position.x < goToPosX) {
						gotoTempType = 2;
					}
				} else if (gotoTempType == 1) {
					this.transform.Translate(Vector3.right * -0.5f);
					if (this.transform.position.x <= goToPosX) {
						isGoToPoint = true;
						isFollowUsePlaySpeed = false;
					}
				} else if (gotoTempType == 2) {
					this.transform.Translate(Vector3.right * 0.5f);
					if (this.transform.position.x >= goToPosX) {
						isGoToPoint = true;
						isFollowUsePlaySpeed = false;
					}
				}
			}
			if (isFollowUsePlaySpeed) {//与玩家控制车保持速度
				if (useControl != null) {
					curSpeed = useControl.moveSpeedS + 0.1f * StaticInfo.frameAdjustValue;
				}
			} else {
				// The increment itself grows by 0.015 each step. Starting from 0.002, the speed
				// gains 0.017, then 0.032, then 0.047, until the cap stops it.
				curChangeSpeed += 0.015f;//导弹看不见就加快速度
				curSpeed += curChangeSpeed;
			}
			// Only an upper bound is applied, at 3 unless SetMaxSpeed changed it.
			if (curSpeed >= maxSpeed) {
				curSpeed = maxSpeed;
			}
			this.transform.Translate(Vector3.forward * curSpeed);
		} else {
			//后方
			this.transform.eulerAngles = new Vector3(0, 180.0f, 0);
			if (!isGoToPoint) {
				if (gotoTempType == 0) {
					if (this.transform.position.x > goToPosX) {
						gotoTempType = 1;
					} else if (this.transform.position.x < goToPosX) {
						gotoTempType = 2;
					}
				} else if (gotoTempType == 1) {
					this.transform.Translate(Vector3.right * 0.5f);
					if (this.transform.position.x <= goToPosX) {
						isGoToPoint = true;
						isFollowUsePlaySpeed = false;
					}
				} else if (gotoTempType == 2) {
					this.transform.Translate(Vector3.right * -0.5f);
					if (this.transform.position.x >= goToPosX) {
						isGoToPoint = true;
						isFollowUsePlaySpeed = false;
					}
				}
			}
			float posz = 0f;
			if (useControl != null) {
				// After the 180 turn, a negative forward step moves the missile toward world +z.
				// That is the direction of a moving shooter's speed, reduced by 0.05 times
				// frameAdjustValue.
				posz = -useControl.moveSpeedS + 0.05f * StaticInfo.frameAdjustValue;
			} else {
				posz = 1.5f;
			}
			if (isFollowUsePlaySpeed) {
				curSpeed = posz;
			} else {
				// After arrival, the missile gains 0.05 times frameAdjustValue squared per step.
				// For example, a value of 1 adds 0.05 each step.
				curChangeSpeed = 0.05f * StaticInfo.frameAdjustValue;
				curSpeed += curChangeSpeed * StaticInfo.frameAdjustValue;
			}
			if (curSpeed >= maxSpeed) {
				curSpeed = maxSpeed;
			}
			this.transform.Translate(Vector3.forward * curSpeed);
		}

		if (useControl != null) {
			usePos = useControl.transform.position;
			// The two distance checks are separate, so either the shooter's car or useObj can
			// trigger removal.
			if (Vector3.Distance(this.transform.position, usePos) > 250) {//在有效距离之外销毁
				Destroy(this.gameObject);
			}
		}

		if (useObj != null && Vector3.Distance(this.transform.position, useObj.transform.position) > 200) {//在有效距离之外销毁
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider other) {
		HandleTrigger(other);
	}
	
	void OnTriggerStay(Collider other) {
		HandleTrigger(other);
	}

	void HandleTrigger(Collider other) {
		if (other.name.Equals("ArmouredCollider")) {
			Armoured ar = other.transform.parent.GetComponent<Armoured>();
            if (ar.carControl.IsCarGhost || ar.carControl.IsCarSuper || ar.carControl.IsCarRoadKing) {
                return;
            }
			if (ar.carControl.Equals(useControl)) {
				return;
			}
            Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
            ar.Injured(CPOB);//行为,目前只是创建特效
            ar.WithstandAtk(atk);//一定强度的承受击打
            Destroy(this.gameObject);
		} else if (other.name.Equals("InjureCollider")) {
			BossControl bc = other.transform.parent.GetComponent<BossControl>();
            // Boss damage here passes no weapon type.
            bc.SubHp(atk);
			Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			GameObject clone = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb"]) as GameObject;
			clone.transform.position = CPOB;
			clone.transform.parent = bc.transform;
			Destroy(this.gameObject);
		} else if (other.name.Equals("BarrierCollider")) {
            GameObject boxPar = other.transform.parent.gameObject;
            // A barrier that is the firing object itself is skipped.
            if (boxPar != null && useObj != null && useObj.Equals(boxPar)) {
                return;
            }
            BarrierControl bc = boxPar.GetComponent<BarrierControl>();
            bc.hp -= atk;
            if (useControl.carType == CarControl.CarType.Player) {
                bc.isPlayerAtk = true;
            } else {
                bc.isPlayerAtk = false;
            }
            Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
            GameObject clone = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb"]) as GameObject;
			clone.transform.position = CPOB;
			clone.transform.parent = other.transform;
			Destroy(this.gameObject);
		} else if (other.name.Equals("RoadCollider")) {
			Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
			GameObject clone = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb"]) as GameObject;
			clone.transform.position = CPOB;
			clone.transform.parent = other.transform;
			Destroy(this.gameObject);
		} else if (other.name.Equals("ByLaserGunAtkPos")) {
			Transform pt = other.transform.parent;
			CarControl cc = pt.parent.GetComponent<CarControl>();
            // When teammates are protected, cars on the shooter's team are ignored.
            if (StaticInfo.brain.IsNotDamageBetweenTeammater && cc.carTeamType == useControl.carTeamType) {//PVP战队内没有造成伤害
                return;
            }
            if (cc.IsCarGhost || cc.IsCarSuper || cc.IsCarRoadKing) {//超级车身、隐身
                return;
            }
            if (cc.Equals(useControl)) {//不能伤害自己使用的技能
                return;
            }

            // HP is taken only when the car is in none of these four states. Sound, camera shake
            // and kill checks still run.
            if (!cc.isWheelL && !cc.isWheelR && !cc.isInSWheel && !cc.isInTortuous) {//摩托车左右摇晃时不被攻击，S沟会有垂直的平行弯道
                cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, useControl);
            }
			if (cc.carType == CarControl.CarType.Player) {
				StaticInfo.GamingMusicSource.PlayEffect(30, false);
                cc.cFollow.OpenHitShock();
            }
            // The shooter's camera shakes on every car hit, as well as the target's.
            if (useControl != null && useControl.cFollow != null) {
                useControl.cFollow.OpenHitShock();
            }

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
                    if (cc.brain.IsDieChallengeUseFriend()) {
                        // Returning here skips the blast and the shooter's callback.
                        Destroy(this.gameObject);
                        return;
                    }
                    // When this hook takes over the player's death, the missile is removed here,
                    // because the return skips the destroy at the end.
                    if (cc.ChallengeFunDieSprint()) {
                        Destroy(this.gameObject);
                        return;
                    }
                    cc.ChangeDieState(CarControl.DieStateDir.Tail);
                }
                if (useControl != null) {
                    useControl.KillEmergencyToReturnBlood(cc);
                }
                StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3(0, 0, 2.0f), Vector3.one, null);
            } else {
                // A car that survives is slowed to 30% of its speed. For example, 10 becomes 3.
                cc.speed *= 0.3f;
                Vector3 CPOB = other.ClosestPointOnBounds(this.transform.position);
                GameObject clone = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb"]) as GameObject;
                clone.transform.position = CPOB;
                clone.transform.parent = other.transform;
            }
            Destroy(this.gameObject);
		}
	}
}
