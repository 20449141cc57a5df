/*
 * Tail trigger that handles rear-end contacts. A TriggerHead contact kills a non-player owner at
 * once. A ColliderTriggerH contact runs the parent's checks in order and, when the cooldown
 * allows, the ordinary hit with Tail as the death direction. After a hit, a non-player owner picks
 * a random rear-end reaction for the player's car. When both cars survive, their speeds are
 * redistributed: this car is pushed ahead and the car behind is slowed. isWheel makes the next
 * FixedUpdate clear continuousPressWheel.
 */
using UnityEngine;
using SmoothMoves;

/// <summary>
/// Car control trigger t.
/// 實驗新的塌車方式 C20根本A
/// </summary>
public class ColliderTriggerT : ColliderTriggerParent
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        CountDownOnlyColTime();
        // Consumes isWheel once on the next physics step.
        if (isWheel)
        {
            myControl.continuousPressWheel = false;
            isWheel = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        OnTrigger(other);
    }

    void OnTriggerStay(Collider other)
    {
        OnTrigger(other);
    }

    /// <summary>
    /// Unlike ColliderTriggerR, leaving contact does nothing here.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

    }

    private bool isWheel;

    void OnTrigger(Collider other)
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        // A TriggerHead contact returns immediately in every case. Only a non-player owner is
        // killed, front-first; a player owner is unaffected.
        if (other.name.Equals("TriggerHead"))
        {
            //狗骨頭或兩傍設置Trigger會造成相互撞擊
            if (myControl.carType != CarControl.CarType.Player)
            {
                if (StaticInfo.GamingMusicSource != null)
                {
                    StaticInfo.GamingMusicSource.PlayEffect(27);
                }
                myControl.ChangeDieState(CarControl.DieStateDir.Front);
            }

            return;
        }
        else if (other.name.Equals("ColliderTriggerH"))
        {

            // Only another car's head trigger leads to the full rear-end handling below.
            otherControl = other.gameObject.GetComponent<ColliderTriggerH>().myControl;
            if (otherControl != null)
            {
                if (myControl.carStatus.curStatus == (int)CarStatus.status.Die ||
                    otherControl.carStatus.curStatus == (int)CarStatus.status.Die)
                {
                    return;
                }

                //撞到手臂
                if (other.name.Equals("BodyCollider"))
                {
                    if (ArmsColliderDispose(CarControl.DieStateDir.Front))
                    {
                        return;
                    }
                }

                //車輪
                if (other.name.Equals("BodyCollider"))
                {
                    if (WheelDispose(CarControl.DieStateDir.Front))
                    {
                        return;
                    }
                }

                if (CheckBossNpc())
                {
                    return;
                }

                //特別注意事件
                if (SpecialStatus())
                {
                    return;
                }

                //普通
                if (onlyColliderTime <= 0)
                {
                    // Runs once per cooldown window. The QTE check skips only the HP logic, not
                    // the sound, reactions or speed exchange below.
                    CreateSparkEffect(other);
                    CareerMissionCount(other);

                    CountNpcColliderCount();

                    if (!myControl.isInQTE)
                    {
                        //碰到防彈車
                        if (ArmouredCollider(other, CarControl.DieStateDir.Tail))
                        {
                        }
                        else
                        {
                            //正常撞
                            Hurt(CarControl.DieStateDir.Tail);
                        }
                    }



                    if (StaticInfo.GamingMusicSource != null)
                    {
                        // Effect 42 only plays when the player is one of the two cars.
                        if (myControl.carType == CarControl.CarType.Player ||
                            otherControl.carType == CarControl.CarType.Player)
                        {
                            StaticInfo.GamingMusicSource.PlayEffect(42);
                        }
                    }

                    //車輪狀態
                    if (myControl.carType != CarControl.CarType.Player &&
                        myControl.carHp > 0)
                    {
                        // Assumes any non-player owner is an NpcControl.
                        NpcControl me = (NpcControl)myControl;

                        //防跟拍事件：彼方若不是帥氣事件，驚嚇顫抖事件出現
                        if (otherControl.cFollow != null && !otherControl.isOpenAcceleration)
                        {
                            // The camera zoom flag is set only when the other car has a follow
                            // camera and is not accelerating.
                            otherControl.isZoomCamera = true;
                        }

                        // RandWheelType picks the reaction. Results 0 and 1 give a player's car
                        // the left or right rear-end state and set isWheel. Any other value gives
                        // the plain rear-end state and leaves isWheel alone. Non-player other cars
                        // get no status change.
                        int value = me.RandWheelType();
                        switch (value)
                        {
                            case 0:
                                if (otherControl.carType == CarControl.CarType.Player)
                                {
                                    otherControl.carStatus.SetLeftRearEnd();
                                }
                                isWheel = true;
                                break;
                            case 1:
                                if (otherControl.carType == CarControl.CarType.Player)
                                {
                                    otherControl.carStatus.SetRightRearEnd();
                                }
                                isWheel = true;
                                break;
                            default:
                                if (otherControl.carType == CarControl.CarType.Player)
                                {
                                    otherControl.carStatus.SetRearEnd();
                                }
                                break;
                        }


                    }

                    if (myControl.carHp > 0 && otherControl.carHp > 0)
                    {
                        // Speed exchange when both cars survive. With speeds 100 and 80 the
                        // maximum is 100, so this car goes to 110 and the other to 100 × (0.3 +
                        // card loss + challenge loss). That is 30 if both extra terms return 0.
                        float maxCarSpeed = myControl.speed > otherControl.speed ? myControl.speed : otherControl.speed;
                        myControl.speed = maxCarSpeed * 1.1f;
                        otherControl.speed = maxCarSpeed * (0.3f + myControl.CardCarValue(CarCardProperty.CardsType.SpeedLoss, 0.3f) + myControl.GetChallengeFunSpeedLoss(0.3f));
                    }

                    // The cooldown restarts after the whole hit, including the speed exchange.
                    ResetOnlyColTime();
                }

                otherControl = null;
            }
        }

    }
}
