/*
 * Right-side collision trigger. On every enter, stay and exit it resolves a touching left trigger
 * or body collider to the other car. It then runs the parent's arm, wheel, boss and special-status
 * checks in that order, stopping at the first that handles the contact. Otherwise, once the
 * cooldown has run out, it applies spark, mission, thief and damage logic with Right as the death
 * direction. After that it handles sideways wheel contact on every call. isWheelLeft, set directly
 * or after 0.2 s, makes the next FixedUpdate clear continuousPressWheel once.
 */
using UnityEngine;
using System.Collections;

public class ColliderTriggerR : ColliderTriggerParent
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // The cooldown is ticked on the same physics step as the trigger callbacks.
        CountDownOnlyColTime();

        // Consumes the flag set in OnTrigger or by IOpenWheelLeft, so continuousPressWheel is
        // cleared on the next physics step and the flag is then dropped.
        if (isWheelLeft)
        {
            myControl.continuousPressWheel = false;
            isWheelLeft = false;
        }
    }

    private bool isWheelLeft;

    void OnTriggerEnter(Collider other)
    {
        OnTrigger(other);
    }

    void OnTriggerStay(Collider other)
    {
        OnTrigger(other);
    }

    void OnTriggerExit(Collider other)
    {
        // Exit also runs the full handler, so leaving contact can still count as a hit if the
        // cooldown has expired.
        OnTrigger(other);
    }

    void OnTrigger(Collider other)
    {

        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        // Only these collider names set otherControl. Any other name leaves it null, because it is
        // reset before each contact, so nothing happens.
        otherControl = null;
        if (other.name.Equals("ColliderTriggerL"))
        {
            otherControl = other.gameObject.GetComponent<ColliderTriggerL>().myControl;
        }
        else if (other.name.Equals("BodyCollider"))
        {
            // For a body collider, the car is found on the parent and reached through its left
            // trigger's myControl.
            otherControl = other.transform.parent.GetComponent<CarControl>().colliderTriggerL.myControl;
        }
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
                // The arm and wheel knock-overs are only tried for body-collider contacts.
                if (ArmsColliderDispose(CarControl.DieStateDir.Left))
                {
                    return;
                }
            }

            //車輪
            if (other.name.Equals("BodyCollider"))
            {
                if (WheelDispose(CarControl.DieStateDir.Left))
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

            // Ordinary hit handling runs at most once per cooldown window. In a QTE the HP logic
            // is skipped, but sparks, mission counts and camera shake still happen.
            if (onlyColliderTime <= 0)
            {
                CreateSparkEffect(other);
                CareerMissionCount(other);

                CountNpcColliderCount();

                NpcThiefLogic(other);

                if (!myControl.isInQTE)
                {
                    //碰到防彈車
                    if (ArmouredCollider(other, CarControl.DieStateDir.Right))
                    {
                    }
                    else
                    {
                        //正常撞
                        Hurt(CarControl.DieStateDir.Right);
                    }
                }


                if (myControl.cFollow != null)
                {
                    myControl.cFollow.OpenHitShock();
                }

                ResetOnlyColTime();
            }


            //輪子
            if (myControl.carHp > 0)
            {
                if (myControl.IsTurnR())
                {
                    if (otherControl.IsTurnL())
                    {
                        //對撞
                        myControl.isBroadsideCollide = true;

                        myControl.ControlWheelLeft();
                        isWheelLeft = true;
                    }
                    else
                    {
                        //自走
                    }
                }
                else
                {
                    if (otherControl.IsTurnL() ||
                        myControl.IsTurnL() && otherControl.IsTurnL())
                    {
                        //彼方甩尾 撞過來
                        OtherControlThrow();
                        otherControl.isBroadsideCollide = true;
                        myControl.ControlWheelLeft();
                        StartCoroutine(IOpenWheelLeft());
                        if (myControl.wheelID <= 0)
                        {
                            myControl.speed *= 0.6f;
                        }
                    }
                }
            }

            // Cleared so the next callback starts without a stale car.
            otherControl = null;
        }

    }

    IEnumerator IOpenWheelLeft()
    {
        yield return new WaitForSeconds(0.2f);
        isWheelLeft = true;
    }

    /// <summary>
    /// 處理彼方甩尾
    /// </summary>
    void OtherControlThrow()
    {
        // Only the player's car plays the throw animation, and only while it has HP.
        if (otherControl.carType == CarControl.CarType.Player)
        {
            if (otherControl.carHp > 0)
            {
                otherControl.carAnimator.PlayCarLeftThrow();
            }
        }
    }
}
