/*
 * Handles side contacts between a car's left trigger and another car's right trigger or body. Each
 * enter, stay and exit call finds the other car and applies at most one impact per cooldown: a
 * spark, counts, thief logic, armour or damage, sound and camera shock. It then steers the cars
 * apart by turning this car right. isWheelRight, set at once or after a 0.2 second coroutine,
 * makes the next FixedUpdate clear continuousPressWheel on this car.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColliderTriggerL : ColliderTriggerParent
{

    /// <summary>
    /// Consumed and reset by FixedUpdate after one step.
    /// </summary>
    private bool isWheelRight;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        CountDownOnlyColTime();
        if(isWheelRight)
        {
            myControl.continuousPressWheel = false;
            isWheelRight = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Logic(other);
    }

    void OnTriggerStay(Collider other)
    {
        Logic(other);
    }

    void OnTriggerExit(Collider other)
    {
        Logic(other);
    }

    void Logic(Collider other)
    {
        if (StaticInfo.IsPauseGame)
            return;
        // Cleared first, so a collider that is neither a right trigger nor a body leaves the call
        // with nothing to do.
        otherControl = null;
        if (other.name.Equals("ColliderTriggerR"))
        {
            otherControl = other.gameObject.GetComponent<ColliderTriggerR>().myControl;
        }
        else if (other.name.Equals("BodyCollider"))
        {
            // A body contact is resolved to the same car through its ColliderTriggerR, so both
            // contact kinds share the handling below.
            otherControl = other.transform.parent.GetComponent<CarControl>().colliderTriggerR.myControl;
        }
        if (otherControl != null)
        {
            if (myControl.isInQTE
                || otherControl.isInQTE) return;
            if (other.name.Equals("BodyCollider"))
            {
                if (ArmsColliderDispose(CarControl.DieStateDir.Right))
                    return;
                if (WheelDispose(CarControl.DieStateDir.Right))
                    return;
            }
            if (CheckBossNpc()) return;
            if (SpecialStatus()) return;
            // Everything inside this block waits on the inherited cooldown, while the steering
            // further down does not.
            if (onlyColliderTime <= 0)
            {   
                CreateSparkEffect(other);
                CareerMissionCount(other);
                CountNpcColliderCount();
                NpcThiefLogic(other);
                if (!myControl.isInQTE)
                {
                    //判断是否装甲，
                    if (ArmouredCollider(other, CarControl.DieStateDir.Left))
                        ;
                    else
                        Hurt(CarControl.DieStateDir.Left);
                }
                //声音;
                if (StaticInfo.GamingMusicSource != null)
                {
                    if (myControl.carType == CarControl.CarType.Player
                        || otherControl.carType == CarControl.CarType.Player)
                    {
                        // Sound plays only when the player is one of the two cars.
                        StaticInfo.GamingMusicSource.PlayEffect(43);
                    }
                }
                //摄像机动画;
                if (myControl.cFollow != null)
                {
                    myControl.cFollow.OpenHitShock();
                }
                ResetOnlyColTime();
            }
            //改变自身方向与碰撞车同 ;
            if (myControl.carHp > 0)
            {
                //特殊判断两侧
                if (myControl.IsTurnL() && otherControl.IsTurnR())
                {
                    // For a live car this runs on every call, not only on a cooldown hit. When
                    // this car turns left into one turning right, this car is marked broadside and
                    // steered right at once.
                    myControl.isBroadsideCollide = true;
                    myControl.ControlWheelRight();
                    isWheelRight = true;
                }
                else if ((otherControl.IsTurnR() && !myControl.IsTurnL())
                    || (myControl.IsTurnR() && otherControl.IsTurnR())) 
                {
                    //碰撞对方车 ;
                    OtherControlThrow();
                    // Reached when the other car turns right while this one is not turning left,
                    // or when both turn right. Here the other car is marked broadside, and this
                    // one waits 0.2 seconds before the wheel flag is set.
                    otherControl.isBroadsideCollide = true;
                    myControl.ControlWheelRight();
                    StartCoroutine(IOpenWheelRight());
                    // When wheelID is at or past the length of wheelPosX, the car loses 40 percent
                    // of its speed: 100 becomes 60.
                    if (myControl.wheelID >= myControl.wheelPosX.Length)
                    {
                        myControl.speed *= 0.6f;
                    }

                }
            }

            otherControl = null;
        }
    }

    IEnumerator IOpenWheelRight()
    {
        // The delay gives the right turn started in Logic 0.2 seconds before FixedUpdate clears
        // continuousPressWheel.
        yield return new WaitForSeconds(0.2f);
        isWheelRight = true;
    }
    void OtherControlThrow()
    {
        // Only a live player car plays the throw animation; NPC opponents are just marked
        // broadside.
        if (otherControl.carType == CarControl.CarType.Player
            && otherControl.carHp > 0)
        {
            otherControl.carAnimator.PlayCarRightThrow();
        }
    }
}
