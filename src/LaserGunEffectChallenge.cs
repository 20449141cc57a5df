/*
 * Runs a simpler laser beam with no shooter. It damages for the first 0.5 seconds and destroys
 * itself at 3 seconds. Armour and car bodies are each hit at most once, tracked in injuryTimeObj.
 * Each car hit adds to the challenge pattern's hurt counter and spawns an explosion if the car
 * dies, or a hit effect attached to it if it lives.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaserGunEffectChallenge : MonoBehaviour {
    private List<GameObject> injuryTimeObj;
    private bool isTrigger;
    private float showCount;

    public float atk { get; set; }
	// Use this for initialization
	void Start () {
        injuryTimeObj = new List<GameObject>();
        isTrigger = false;
	}
	
	void FixedUpdate () {
        // Time.deltaTime inside FixedUpdate is the fixed step, so with 0.02 seconds the damage
        // window is about 25 steps.
        showCount += Time.deltaTime;
        if (showCount >= 0.5f)
        {
            isTrigger = false;
        }
        else if (showCount >= 0)
        {
            isTrigger = true;
        }
        if (showCount >= 3f)
        {
            Destroy(this.gameObject);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        HandleTrigger(other);
    }


    void OnTriggerStay(Collider other)
    {
        HandleTrigger(other);
    }

    private void HandleTrigger(Collider other)
    {
        if (isTrigger)
        {
            switch (other.name)
            {
                case "ArmouredCollider":
                    {
                        Armoured arm = other.transform.parent.GetComponent<Armoured>();
                        if (arm.carControl.IsCarGhost)//幽灵状态
                        {
                            return;
                        }
                        if (arm.carControl.IsCarSuper)//超神状态
                        {
                            return;
                        }
                        if (arm.carControl.IsCarRoadKing)//路霸状态
                        {
                            return;
                        }

                        // With no shooter, only the protection states and the once-per-beam rule
                        // can spare the armour.
                        foreach (GameObject obj in injuryTimeObj)
                        {
                            if (obj.Equals(arm.carControl.gameObject))
                            {
                                return;
                            }
                        }
                        Vector3 hitPoint = other.ClosestPointOnBounds(this.transform.position);
                        arm.Injured(hitPoint);
                        arm.WithstandAtk(atk);
                        injuryTimeObj.Add(arm.carControl.gameObject);
                    }
                    break;
                case "ByLaserGunAtkPos":

                    Transform bodyTransform = other.transform.parent;
                    // The hit collider sits on a child of the car body, so CarControl is two
                    // parents up.
                    CarControl car = bodyTransform.parent.GetComponent<CarControl>();
                    if (car.IsCarGhost)//幽灵状态
                    {
                        return;
                    }

                    if (car.IsCarSuper)//超神状态
                    {
                        return;
                    }

                    if (car.IsCarRoadKing)//路霸状态
                    {
                        return;
                    }

                    foreach (GameObject obj in injuryTimeObj)
                    {
                        if (obj.Equals(car.gameObject))
                        {
                            return;
                        }
                    }

                    if (car.cFollow != null)
                    {
                        car.cFollow.OpenHitShock();
                    }

                    // No attacker is passed, and every car hit, player or NPC, adds to
                    // randEventHurtCount on the game pattern cast to ChallengePattern.
                    car.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack);
                    (StaticInfo.brain.gamePattern as ChallengePattern).randEventHurtCount++;
                    if (car.carHp <= 0)//死了
                    {
                        if (car.tag.Equals("NPC"))
                        {
                            NpcControl np = car as NpcControl;
                            np.ChangeDieState(CarControl.DieStateDir.Tail);
                        }
                        if (car.tag.Equals("Player"))
                        {
                            car.ChangeDieState(CarControl.DieStateDir.Tail);

                        }

                        //碰撞特效
                        GameObject bombObj = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb2"]) as GameObject;
                        // The death explosion is placed 2 units ahead in z and is not parented, so
                        // it stays where the car died.
                        bombObj.transform.position = car.transform.position + new Vector3(0, 0, 2);
                    }
                    else//没死
                    {
                        //effect
                        Vector3 hitPoint = other.ClosestPointOnBounds(this.transform.position);
                        // A surviving car gets the hit effect at the impact point, parented to the
                        // car so it moves with it.
                        GameObject canonEffObj = Instantiate(GamePrefabsLoad.effectList["LaserGunEffect_01"]) as GameObject;
                        canonEffObj.transform.position = hitPoint;
                        canonEffObj.transform.parent = car.transform;
                    }
                    // Every car is recorded whether it died or not, so this beam will not hit it
                    // again.
                    injuryTimeObj.Add(car.gameObject);

                    break;
            }
        }
    }
}
