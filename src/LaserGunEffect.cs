/*
 * Runs one laser beam's life and damage. For the first 0.3 seconds its trigger damages what it
 * touches; at 2 seconds it sets isFinish, which LaserGunAnimator watches; at 2.5 seconds it
 * destroys itself. Trigger enter and stay share one handler that chooses a reaction by collider
 * name and skips protected cars and the shooter. injuryTimeObj records each car or boss already
 * hit, so each takes damage at most once per beam, while barriers are not recorded. Car kills
 * trigger kill tips, death states and the shooter's blood return.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaserGunEffect : MonoBehaviour
{
    /// <summary>
    /// GameObjects already damaged by this beam, checked before any armour, boss or car damage and
    /// added to after it.
    /// </summary>
    private List<GameObject> injuryTimeObj;
    private float showTime = 2f;//激光持续时间
    private float showCount;
    private bool isTrigger;
    public bool isUseBossLG{get;set;}//boss发射的激光
    public CarControl useControl{get;set;}
    public bool isForward{get;set;}//是不是前进
    public bool isFinish{get;set;}//发射结束
    public float atk{get;set;}
    // Use this for initialization
    void Start()
    {
        injuryTimeObj = new List<GameObject>();
        isFinish = false;
        isTrigger = false;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate Time.deltaTime gives the fixed step, so with a 0.02-second step the
        // damage window lasts about 15 steps.
        showCount += Time.deltaTime;
        if (showCount >= 0.3f)
        {
            isTrigger = false;
        }
        else if(showCount >= 0)
        {
            isTrigger = true;
        }

        // LaserGunAnimator usually destroys the beam when it sees isFinish; the self-destroy half
        // a second later covers the case where it does not.
        if (showCount >= showTime)
        {
            isFinish = true;
        }

        if (showCount >= showTime + 0.5f)
        {
            Destroy(this.gameObject);
        }
    }

    //进入 碰撞检测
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
        // Outside the damage window every trigger is ignored.
        if (isTrigger)
        {
            switch (other.name)
            {
                case "ArmouredCollider":
                    {
                        Armoured arm = other.transform.parent.GetComponent<Armoured>();
                        if(arm.carControl.IsCarGhost)//幽灵状态
                        {
                            return;
                        }
                        if(arm.carControl.IsCarSuper)//超神状态
                        {
                            return;
                        }
                        if(arm.carControl.IsCarRoadKing)//路霸状态
                        {
                            return;
                        }
                        if (useControl != null)
                        {
                            if (arm.carControl.Equals(useControl))//如果是自己发射的
                            {
                                return;
                            }
                        }

                        // Armour hits are recorded under the car's GameObject, the same key the
                        // car-body branch checks, so for the same car a hit on one blocks the
                        // other for this beam.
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
                case "InjureCollider":
                    // A boss is damaged once per beam, with no owner check.
                    BossControl boss = other.transform.parent.GetComponent<BossControl>();
                    foreach (GameObject obj in injuryTimeObj)
                    {
                        if (obj.Equals(boss.gameObject))
                        {
                            return;
                        }
                    }
                    boss.SubHp(atk);
                    injuryTimeObj.Add(boss.gameObject);
                    break;
                case "BarrierCollider":
                    BarrierControl barrier = other.transform.parent.GetComponent<BarrierControl>();
                    // Barriers lose atk on every trigger call inside the window, because they are
                    // not recorded; isPlayerAtk is true only when a shooter exists and is a Player
                    // car.
                    barrier.hp -= atk;
                    if (useControl != null && useControl.carType == CarControl.CarType.Player)
                    {
                        barrier.isPlayerAtk = true;
                    }
                    else
                    {
                        barrier.isPlayerAtk = false;
                    }
                    break;
                case "ByLaserGunAtkPos":
                                      
                    Transform bodyTransform = other.transform.parent;
                    // The hit collider sits on a child of the car body, so CarControl is two
                    // parents up.
                    CarControl car = bodyTransform.parent.GetComponent<CarControl>();

                    // When teammates are set not to hurt each other, a car on the shooter's team
                    // is skipped; a beam with no shooting car skips this team check.
                    if (StaticInfo.brain.IsNotDamageBetweenTeammater && useControl != null && (car.carTeamType == useControl.carTeamType))
                    {
                        return;
                    }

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

                    if (useControl != null)
                    {
                        if (car.Equals(useControl))//如果是自己发射的
                        {
                            return;
                        }
                    }
                    foreach (GameObject obj in injuryTimeObj)
                    {
                        if (obj.Equals(car.gameObject))
                        {
                            return;
                        }

                    }
                    // Damage is held back while the car is in any of the four wheel or track
                    // states, but the car is still recorded below, so this beam will not damage it
                    // later either.
                    if (!car.isWheelL && !car.isWheelR && !car.isInSWheel && !car.isInTortuous)
                    {
                        car.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, useControl);
                    }                                              

                    // A player shooting an NPC gets a screen shake; a player hit by an NPC gets a
                    // sound and a shake.
                    if (useControl != null)
                    {
                        if (car.tag.Equals("NPC") && useControl.tag.Equals("Player"))
                        {
                            if (useControl.cFollow != null)
                            {
                                useControl.cFollow.OpenHitShock();
                            }
                        }

                        if (car.tag.Equals("Player") && useControl.tag.Equals("NPC"))
                        {
                            StaticInfo.GamingMusicSource.PlayEffect(29, false);
                            if (car.cFollow != null)
                            {
                                car.cFollow.OpenHitShock();
                            }
                        }
                    }

                    // The hp check runs even when damage was held back above.
                    if (car.carHp <= 0)//死了
                    {
                        if (useControl != null)
                        {
                            StaticInfo.brain.uiLogic.SetKillTip(useControl, car);
                        }

                        if (car.tag.Equals("NPC"))
                        {
                            NpcControl np = car as NpcControl;

                            // An NPC brought to zero hp by a beam with no shooter is not sent to
                            // ChangeDieState here.
                            if (useControl != null)
                            {
                                if (useControl.carType == CarControl.CarType.Player)
                                {
                                    StaticInfo.GamingMusicSource.PlayEffect(26, false);
                                    if (car.carType == CarControl.CarType.Special)
                                    {
                                        np.npcSpecial.CreateDieEffect();
                                    }
                                }
                                np.ChangeDieState(this.useControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Weapon, 1);
                            }
                        }

                        if (car.tag.Equals("Player"))
                        {
                            // If a revive succeeds, break skips the explosion, the shooter's blood
                            // return and the record below, so the revived car can be hit again
                            // while the window is open.
                            if (car.brain.IsDieChallengeUseFriend()) //复活一次（生存)
                            {
                                break;
                            }

                            if (car.ChallengeFunDieSprint())//欢乐竞速复活
                            {
                                break;
                            }
                            car.ChangeDieState(CarControl.DieStateDir.Tail);
                        }
                        if (useControl != null)
                        {
                            // The shooter is passed the victim after every kill that reaches here,
                            // NPC or player.
                            useControl.KillEmergencyToReturnBlood(car);
                        }
                        StaticInfo.brain.CreateBigBombEffect(car.transform.position + new Vector3(0, 0, 2), Vector3.one);
                    }
                    injuryTimeObj.Add(car.gameObject);
                    
                    break;
            }
        }
    }
}
