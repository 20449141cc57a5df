/*
 * Handles contacts between a car's ColliderTriggerH volume and other cars' ColliderTriggerT
 * objects. Each enter or stay call reads the other car into the inherited otherControl. The
 * inherited boss, special status and cooldown checks then decide whether anything happens. When
 * onlyColliderTime has run down, one tail impact is applied: a spark, mission and NPC counts,
 * armour or damage, and camera shocks for a player. otherControl is cleared afterwards, so the
 * parent helpers see it only during this call.
 */
using UnityEngine;

public class ColliderTriggerH : ColliderTriggerParent
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Runs on every physics step, so the cooldown tracked by onlyColliderTime keeps elapsing
        // between contacts.
        CountDownOnlyColTime();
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

    }

    void Logic(Collider other)
    {
        if (StaticInfo.IsPauseGame)
            return;
        if (other.name.Equals("ColliderTriggerT"))
        {
            otherControl = other.gameObject.GetComponent<ColliderTriggerT>().myControl;
            //如果是碰撞到body;
            if (other.name.Equals("BodyCollider"))
            {
                if (ArmsColliderDispose(CarControl.DieStateDir.Tail))
                    return;
                if (WheelDispose(CarControl.DieStateDir.Tail))
                    return;
            }
            if (otherControl != null)
            {
                //正在QTE不检测；
                if (myControl.isInQTE
                    || otherControl.isInQTE) return;
                if(CheckBossNpc()) return;
                if (SpecialStatus()) return;
                // A hit is applied only at or below zero, and ResetOnlyColTime follows it, so a
                // car resting in the trigger is not damaged on every step.
                if (onlyColliderTime <= 0)
                {
                    CreateSparkEffect(other);
                    CareerMissionCount(other);
                    CountNpcColliderCount();
                    if (!myControl.isInQTE)
                    {
                        //判断是否装甲，
                        if (ArmouredCollider(other, CarControl.DieStateDir.Tail))
                            ;
                        else
                            Hurt(CarControl.DieStateDir.Tail);
                    }
                    if (myControl.carType == CarControl.CarType.Player
                        && myControl.cFollow != null)
                    {
                        myControl.cFollow.OpenHitShock();
                        myControl.cFollow.ResetTriggerAcceleration();

                        myControl.cFollow.OpenCollideShockTail();
                    }
                    ResetOnlyColTime();
                }
            }
            otherControl = null;
        }
    }
}
