/*
 * Resolves side contacts reported by a trigger collider on an NPC car, whether the player car or
 * another NPC touches it. OnTriggerEnter and OnTriggerStay filter colliders by name, parent name
 * and tag, then hand player contacts to ColliderLogic and NPC contacts to NpcColliderLogic. Those
 * methods choose a branch from which car is turning, apply damage, and call CarAndNpcDie or
 * NpcAndNpcDie to settle deaths. The inherited onlyColliderTime cooldown of 0.2 seconds, counted
 * down in FixedUpdate, limits damage and counters to one hit per window; repeat contacts inside it
 * only replay steering or animation. colliderSoundTime and the two skip flags are also set during
 * contact and decayed or cleared in a later FixedUpdate.
 */
using UnityEngine;

public class NpcTriggerBroadL : NpcTriggerParent
{
    /// <summary>
    /// The NPC car that owns this trigger. Nearly every path reads or changes it, so it must be
    /// assigned before any contact happens.
    /// </summary>
    public NpcControl myNpcControl;

    /// <summary>
    /// Drawn with Random.Range(0, 9), so it holds 0 through 8. ColliderLogic turns a 0 into 1 when
    /// the player's accelerationLevel is 2 or more.
    /// </summary>
    private int randColEffect;
    /// <summary>
    /// Holds the spark object returned by CreateSpark so that CreateSparkEffect can position it.
    /// </summary>
    private GameObject curEffectSpark;

    /// <summary>
    /// Set when a repeat contact inside the cooldown forces the player's wheel left. The next
    /// FixedUpdate clears carControl.continuousPressWheel and resets this flag, so the forced steer
    /// lasts about one physics step.
    /// </summary>
    private bool isSkipPressTurn = false;
    /// <summary>
    /// Same one-step mechanism as isSkipPressTurn, but it acts on otherNpcControl after
    /// NpcColliderLogic forces that NPC left.
    /// </summary>
    private bool isSkipPressTurnNpc = false;
    /// <summary>
    /// Throttles collision sounds. It is set to 0.6 only once it has run out, and FixedUpdate
    /// counts it down, so a new value is stamped at most once per 0.6 seconds.
    /// </summary>
    private float colliderSoundTime = 0f;

    void Start()
    {
    }

    void FixedUpdate()
    {
        // Flags set by trigger callbacks in the previous step are undone here, before this step's
        // contacts can set them again.
        if (isSkipPressTurn)
        {
            carControl.continuousPressWheel = false;
            isSkipPressTurn = false;
        }
        if (isSkipPressTurnNpc)
        {
            otherNpcControl.continuousPressWheel = false;
            isSkipPressTurnNpc = false;
        }

        // Refreshed every physics step so the trigger callbacks use the current player car. The
        // flag reset above still acts on the car assigned in the previous step.
        carControl = StaticInfo.brain.carContorl;

        // Time.deltaTime inside FixedUpdate is the fixed step. The value may drop below zero,
        // which is why the checks elsewhere use <= 0.
        if (colliderSoundTime > 0f)
        {
            colliderSoundTime -= Time.deltaTime;
        }
       
        // The hit cooldown is clamped to exactly 0 when it expires. For example, 0.2 with a 0.02
        // step reaches 0 after 10 steps.
        if (onlyColliderTime > 0f)
        {
            onlyColliderTime -= Time.deltaTime;
            if(onlyColliderTime <= 0f)
            {
                onlyColliderTime = 0f;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // ColliderBoss reads the parent's tag, so colliders without a parent are ignored before
        // anything else runs.
        if (other.transform.parent != null)
        {
            // The boss head check runs for every parented collider, before the body-collider
            // filter.
            ColliderBoss(other);

            if (other.transform.name.Equals("BodyCollider"))
            {
                if (other.transform.parent != null)
                {
                    Transform trans = other.transform.parent;
                    if (trans.name.Equals("PlayerControl"))
                    {
                        // On entry, a boss NPC (judged by CheckBossNpc) ignores the player's body
                        // entirely.
                        if (CheckBossNpc(myNpcControl))
                        {
                            return;
                        }

                        // When the player is a ghost or super car, SpecialStatus has already
                        // settled the contact, so nothing more happens.
                        if (SpecialStatus(carControl))
                        {
                            return;
                        }

                        // If the player is in a wheel action, a jump, a QTE or isInTortuous, the
                        // NPC explodes and dies to the right at once. No damage is exchanged and
                        // no collision counter changes.
                        if (carControl.isWheelL || carControl.isWheelR || carControl.isInSWheel ||
                            (carControl.curJumpStatus != CarControl.JumpStatus.Common) || 
                            carControl.isInQTE  || carControl.isInTortuous)
                        {
                            if (colliderSoundTime <= 0f)
                            {
                                colliderSoundTime = 0.6f;
                            }

                            myNpcControl.carEffect.OpenBombEffect();
                            myNpcControl.ChangeDieState(CarControl.DieStateDir.Right);
                        }
                        else
                        {
                            ColliderLogic(other);
                        }
                    }

                    if (trans.tag.Equals("NPC"))
                    {
                        // Stored in the inherited field that NpcColliderLogic, NpcAndNpcDie and
                        // the FixedUpdate flag reset all read.
                        otherNpcControl = trans.GetComponent<NpcControl>();
                        otherNpcControl.isBroadsideCollide = true;

                        if (otherNpcControl.isWheelL || otherNpcControl.isWheelR || otherNpcControl.isInSWheel)
                        {
                            // Decides by position along z. For example, this NPC at z=105 and the
                            // other at 100 gives val=5; this NPC is ahead, so it takes 1.1 times
                            // the other's speed and the normal NPC logic runs. At val <= 0 it only
                            // gets DisposeCollide(0.6).
                            float val = myNpcControl.transform.position.z - otherNpcControl.transform.position.z;
                            if (val > 0)
                            {
                                myNpcControl.speed = otherNpcControl.speed * 1.1f;
                                NpcColliderLogic(other);
                                CreateSparkEffect(otherNpcControl, other);
                            }
                            else
                            {
                                myNpcControl.DisposeCollide(0.6f);
                                CreateSparkEffect(otherNpcControl, other);
                            }
                        }
                        else if (otherNpcControl.curJumpStatus != CarControl.JumpStatus.Common && 
                                 otherNpcControl.carType == CarControl.CarType.AINPC)
                        {
                            // An AI NPC landing from a jump destroys this NPC with no damage
                            // exchange.
                            myNpcControl.carEffect.OpenBombEffect();
                            myNpcControl.ChangeDieState(CarControl.DieStateDir.Right);
                        }
                        else
                        {
                            NpcColliderLogic(other);
                        }

                    }
                }
            }
        }

    }

    void OnTriggerStay(Collider other)
    {
        // Runs every physics step while the colliders overlap. Unlike entry, it has no boss NPC
        // check, and only isWheelL or isWheelR counts as a wheel action. Jump and QTE states are
        // left to ColliderLogic.
        if (other.transform.parent != null)
        {
            ColliderBoss(other);

            if (other.transform.name.Equals("BodyCollider"))
            {
                if (other.transform.parent != null)
                {
                    Transform trans = other.transform.parent;
                    if (trans.name.Equals("PlayerControl"))
                    {
                        if (SpecialStatus(carControl))
                        {
                            return;
                        }

                        if (carControl.isWheelL || carControl.isWheelR)
                        {
                            // Same z rule as on entry for another NPC. If this NPC is ahead, it
                            // matches 1.1 times the player's speed; otherwise it gets
                            // DisposeCollide(0.6). Sparks appear in both cases, but there is no
                            // damage.
                            float val = myNpcControl.transform.position.z - carControl.transform.position.z;
                            if (val > 0)
                            {
                                myNpcControl.speed = carControl.speed * 1.1f;
                                CreateSparkEffect(carControl, other);
                            }
                            else
                            {
                                myNpcControl.DisposeCollide(0.6f);
                                CreateSparkEffect(carControl, other);
                            }
                        }
                        else
                        {
                            ColliderLogic(other);
                        }
                    }

                    if (trans.tag.Equals("NPC"))
                    {
                        // While overlapping another NPC, the normal NPC logic always runs,
                        // whatever wheel or jump state that NPC is in.
                        otherNpcControl = trans.GetComponent<NpcControl>();
                        otherNpcControl.isBroadsideCollide = true;

                        NpcColliderLogic(other);
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
    }

    void ColliderBoss(Collider other)
    {
        // Touching a boss's TriggerHead collider kills this NPC with the Tail direction. Callers
        // have already made sure the parent is not null.
        if (other.transform.parent.tag.Equals("Boss") && other.transform.name.Equals("TriggerHead"))
        {
            myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
            myNpcControl.carEffect.OpenBombEffect();
        }
    }

    /// <summary>
    /// Returns true when the player's state takes over the contact, so callers stop. A ghost car
    /// overtakes through the NPC. A super car kills the NPC on first touch only, because
    /// isBySuperCarAtk makes later calls just return true.
    /// </summary>
    bool SpecialStatus(CarControl carControl)
    {
        if (carControl.IsCarGhost)
        {
            carControl.OpenGhostOvertakeCar(myNpcControl.gameObject);
            return true;
        }

        if (carControl.IsCarSuper)
        {
            if (!myNpcControl.isBySuperCarAtk)
            {
                StaticInfo.brain.uiLogic.SetKillTip(carControl, myNpcControl);

                if (colliderSoundTime <= 0f)
                {
                    colliderSoundTime = 0.6f;
                }

                if (carControl.carHp > 0f)
                {
                    // The player gains 10 percent nitrogen for the kill only while it still has
                    // hp.
                    carControl.carNitrogen.AddPercentageNitrogen(10f);
                }

                myNpcControl.carEffect.OpenBombEffect();
                myNpcControl.ChangeDieState(carControl, CarControl.DieStateDir.Super,CarControl.AccountType.Collider);
                myNpcControl.isBySuperCarAtk = true;
                // Passes the killed NPC to the player car after the NPC has been marked as killed
                // by the super car.
                carControl.KillEmergencyToReturnBlood(myNpcControl);
            }
            return true;
        }

        return false;
    }

    void ColliderLogic(Collider other)
    {
        // There are three cases: the player turns right while the NPC does not turn left; the NPC
        // turns left while the player does not turn right; both turn. When neither turns, nothing
        // happens.
        if (carControl.IsTurnR() && !myNpcControl.IsTurnL())
        {
            carControl.isBroadsideCollide = true;
            CreateSparkEffect(carControl, other);

            // The first contact in a cooldown window counts the collision, updates the career
            // mission, handles thieves, deals damage unless the player is in a QTE, and then
            // settles deaths. Each of the three branches ends by restarting the 0.2 second
            // cooldown.
            if (onlyColliderTime <= 0f)
            {
                myNpcControl.colliderCount++;
                randColEffect = UnityEngine.Random.Range(0, 9);

                CareerMission mission = StaticInfo.brain.careerMission;
                if (mission != null)
                {
                    mission.AddAstrictColliderCount(1);
                }

                // A 0 is never kept at acceleration level 2 or higher; 1 is used instead.
                if(carControl.accelerationLevel >= 2 && randColEffect == 0)
                {
                    randColEffect = 1;
                }

                if (myNpcControl.carType == CarControl.CarType.Thief)
                {
                    CreateThiefEffect(carControl, myNpcControl, other);
                    if (mission != null)
                    {
                        mission.SubSecuricarCoin(myNpcControl.thiefCount);
                    }
                }

                if (!carControl.isInQTE)
                {
                    // When ArmouredCollider returns false, Hurt runs. This branch passes the NPC
                    // first, while the other two branches pass the player car first.
                    if (!ArmouredCollider(myNpcControl, carControl, other))
                    {
                        Hurt(myNpcControl, carControl);
                    }
                }

                // CarAndNpcDie returns true only when the NPC died, so the rebound, shake and
                // injury effects below still play if only the player died.
                if (!CarAndNpcDie())
                {
                    if (colliderSoundTime <= 0f)
                    {
                        colliderSoundTime = 0.6f;
                    }

                    // The bool returned by CollideWheelRight chooses the NPC's injury state: true
                    // gives right-injured, false gives left-rebound.
                    bool result = myNpcControl.CollideWheelRight();
                    if(carControl.carHp > 0f)
                    {
                        carControl.carAnimator.PlayCarRightThrow();
                    }
                    carControl.cFollow.OpenHitShock();
                    if (result)
                    {
                        myNpcControl.carStatus.SetRightInjured();
                    }
                    else
                    {
                        myNpcControl.carStatus.SetLeftReboundInjured();
                    }
                }
                onlyColliderTime = 0.2f;
            }
            else
            {
                // Inside the cooldown, only the throw animation repeats, with no damage or
                // counters.
                if (carControl.carHp > 0f)
                {
                    carControl.carAnimator.PlayCarRightThrow();
                }
            }
        }
        else if (!carControl.IsTurnR() && myNpcControl.IsTurnL())
        {
            myNpcControl.isBroadsideCollide = true;
            // The player's DisposeCollide runs only when its wheelID is 0 or less, and it runs on
            // every contact, not only the first in a window.
            if (carControl.wheelID <= 0)
            {
                carControl.DisposeCollide(false,0.6f);
            }
            
            CreateSparkEffect(carControl, other);
           
            if (onlyColliderTime <= 0f)
            {
                myNpcControl.colliderCount++;

                CareerMission mission = StaticInfo.brain.careerMission;
                if (mission != null)
                {
                    mission.AddAstrictColliderCount(1);
                }

                if (!carControl.isInQTE)
                {
                    if (!ArmouredCollider(myNpcControl, carControl, other))
                    {
                        Hurt(carControl, myNpcControl);
                    }
                }

                if (myNpcControl.carType == CarControl.CarType.Thief)
                {
                    CreateThiefEffect(carControl, myNpcControl, other);
                    if (mission != null)
                    {
                        mission.SubSecuricarCoin(myNpcControl.thiefCount);
                    }
                }

                if (!CarAndNpcDie())
                {
                    if (colliderSoundTime <= 0f)
                    {
                        colliderSoundTime = 0.6f;
                    }

                    // The player is forced to turn left and the camera shakes to the right,
                    // pushing the player away from the NPC that is turning into it.
                    carControl.OnlyTurnLeft();
                    carControl.cFollow.OpenCollideShockRight();
                    myNpcControl.carStatus.SetLeftReboundInjured();
                }
                onlyColliderTime = 0.2f;
            }
            else
            {
                // Inside the cooldown, the player is steered left each contact. The flag makes the
                // next FixedUpdate clear continuousPressWheel.
                isSkipPressTurn = true;
                carControl.ControlWheelLeft();
            }
        }
        else if (carControl.IsTurnR() && myNpcControl.IsTurnL())
        {
            carControl.isBroadsideCollide = true;

            // Both cars are turning into each other. On the first contact the player takes the
            // Hurt call the same way as in the NPC-turns-left branch, and the effects below match
            // the player-turns-right branch.
            if (onlyColliderTime <= 0f)
            {
                myNpcControl.colliderCount++;

                CareerMission mission = StaticInfo.brain.careerMission;
                if (mission != null)
                {
                    mission.AddAstrictColliderCount(1);
                }

                if (!carControl.isInQTE)
                {
                    if (!ArmouredCollider(myNpcControl, carControl, other))
                    {
                        Hurt(carControl, myNpcControl);
                    }
                }

                if (myNpcControl.carType == CarControl.CarType.Thief)
                {
                    CreateThiefEffect(carControl, myNpcControl, other);
                    if (mission != null)
                    {
                        mission.SubSecuricarCoin(myNpcControl.thiefCount);
                    }
                }

                if (!CarAndNpcDie())
                {

                    if (colliderSoundTime <= 0f)
                    {
                        colliderSoundTime = 0.6f;
                    }

                    bool result = myNpcControl.CollideWheelRight();
                    if(carControl.carHp > 0f)
                    {
                        carControl.carAnimator.PlayCarRightThrow();
                    }
                    carControl.cFollow.OpenHitShock();
                    if (result)
                    {
                        myNpcControl.carStatus.SetRightInjured();
                    }
                    else
                    {
                        myNpcControl.carStatus.SetLeftReboundInjured();
                    }
                }
                onlyColliderTime = 0.2f;
            }
            else
            {
                // Inside the cooldown, the NPC keeps being pushed right and the player keeps its
                // throw animation.
                myNpcControl.CollideWheelRight();
                if(carControl.carHp > 0f)
                {
                    carControl.carAnimator.PlayCarRightThrow();
                }
            }
        }
    }

    void NpcColliderLogic(Collider other)
    {
        if(carControl != null && myNpcControl != null)
        {
            // Contacts are skipped when the player is more than 30 units ahead of this NPC on z.
            // For example, player 150 and NPC 110 gives 40 and returns. A negative distance, with
            // the player behind, continues.
            float dist = carControl.transform.position.z - myNpcControl.transform.position.z;
            if(dist>30)
            {
                return;
            }
        }
        // Same three turn cases as ColliderLogic, using the other NPC in place of the player.
        // There is no mission, thief, armour or QTE handling, and nothing happens when neither car
        // turns.
        if(otherNpcControl.IsTurnR() && !myNpcControl.IsTurnL())
        {
            otherNpcControl.isBroadsideCollide = true;

            if (onlyColliderTime <= 0f)
            {
                myNpcControl.colliderCount++;
                otherNpcControl.colliderCount++;

                Hurt(myNpcControl,otherNpcControl);

                if (!NpcAndNpcDie())
                {
                    bool result =myNpcControl.CollideWheelRight();
                    if(result)
                    {
                        myNpcControl.carStatus.SetRightInjured();
                    }
                    else
                    {
                        // When CollideWheelRight returns false, this NPC gets a shorter
                        // DisposeCollide of 0.3 instead of an injury state.
                        myNpcControl.DisposeCollide(0.3f);
                    }
                }
                onlyColliderTime = 0.2f;
            }
        }
        else if(!otherNpcControl.IsTurnR() && myNpcControl.IsTurnL())
        {
            myNpcControl.isBroadsideCollide = true;

            // The other NPC is slowed on every contact in this branch, inside or outside the
            // cooldown.
            otherNpcControl.DisposeCollide(0.6f);

            if (onlyColliderTime <= 0f)
            {
                myNpcControl.colliderCount++;
                otherNpcControl.colliderCount++;

                Hurt(otherNpcControl, myNpcControl);

                if (!NpcAndNpcDie())
                {
                    otherNpcControl.CollideWheelLeft();
                    otherNpcControl.carStatus.SetLeftInjured();
                    myNpcControl.carStatus.SetLeftReboundInjured();
                }
                onlyColliderTime = 0.2f;
            }
            else
            {
                // Same one-step steer as isSkipPressTurn, applied to the other NPC.
                isSkipPressTurnNpc = true;
                otherNpcControl.ControlWheelLeft();
            }
        }
        else if(otherNpcControl.IsTurnR() && myNpcControl.IsTurnL())
        {
            otherNpcControl.isBroadsideCollide = true;

            if (onlyColliderTime <= 0f)
            {
                myNpcControl.colliderCount++;
                otherNpcControl.colliderCount++;

                Hurt(otherNpcControl, myNpcControl);

                if (!NpcAndNpcDie())
                {
                    myNpcControl.CollideWheelRight();
                    myNpcControl.carStatus.SetRightInjured();
                    otherNpcControl.CollideWheelLeft();
                    otherNpcControl.carStatus.SetLeftInjured();
                }
                else
                {
                    // Even when this NPC died, both cars are still pushed apart, but no injury
                    // states are set.
                    myNpcControl.CollideWheelRight();
                    otherNpcControl.CollideWheelLeft();
                }
                onlyColliderTime = 0.2f;
            }
        }
    }

    bool CarAndNpcDie()
    {
        // The player is checked first. Unless IsDieChallengeUseFriend or ChallengeFunDieSprint
        // returns true, the player dies to the left. The kill tip credits this NPC either way.
        if (carControl.carHp <= 0f)
        {
            if (!carControl.brain.IsDieChallengeUseFriend())
            {
                if (!carControl.ChallengeFunDieSprint())
                {
                    carControl.ChangeDieState(CarControl.DieStateDir.Left);
                }
            }
            StaticInfo.brain.uiLogic.SetKillTip(myNpcControl, carControl);
        }

        if (myNpcControl.carHp <= 0f)
        {
            if (colliderSoundTime <= 0f)
            {
                colliderSoundTime = 0.6f;
            }

            if (carControl.carHp > 0f)
            {
                // The amount returned by AddPercentageNitrogen is shown to the player as a
                // whole-number game message.
                float val = carControl.carNitrogen.AddPercentageNitrogen(10f);
				carControl.brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.DanQiAdd, (int)val);
                
            }
            TitleAchieveCondition.Dispose(5, 1f);

            if (myNpcControl.carType == CarControl.CarType.Special)
            {
                myNpcControl.npcSpecial.CreateDieEffect();
            }
            // The NPC dies to the right, with the player car and the Collider account type passed
            // in. Returning true tells the caller to skip its rebound effects.
            myNpcControl.ChangeDieState(carControl,CarControl.DieStateDir.Right, CarControl.AccountType.Collider);
            StaticInfo.brain.uiLogic.SetKillTip(carControl, myNpcControl);
            return true;
        }

        return false;
    }

    bool NpcAndNpcDie()
    {
        // Same shape as CarAndNpcDie, but between two NPCs. The other NPC dies to the left, and
        // the method returns true only when this NPC died.
        if (otherNpcControl.carHp <= 0f)
        {
            otherNpcControl.ChangeDieState(CarControl.DieStateDir.Left);
            StaticInfo.brain.uiLogic.SetKillTip(myNpcControl, otherNpcControl);
        }

        if (myNpcControl.carHp <= 0f)
        {
            if (otherNpcControl.carHp > 0f)
            {
                // Nitrogen is added only when the surviving NPC has a nitrogen component. The
                // killer count is raised only when promotionData exists.
                if (otherNpcControl.carNitrogen != null)
                {
                    otherNpcControl.carNitrogen.AddPercentageNitrogen(10f);
                }
            }

            if(otherNpcControl.promotionData != null)
            {
                otherNpcControl.promotionData.killerNumCount++;
            }
            myNpcControl.ChangeDieState(CarControl.DieStateDir.Right);
            StaticInfo.brain.uiLogic.SetKillTip(otherNpcControl, myNpcControl);

            return true;
        }

        return false;
    }

    void CreateSparkEffect(CarControl carControl, Collider other)
    {
        // The spark comes from whichever car is passed in; callers pass the player or the other
        // NPC. This parameter hides the carControl field.
        curEffectSpark = carControl.carEffect.CreateSpark();
        if (curEffectSpark != null)
        {
            // Uses the point on the touching collider's bounds closest to this NPC, raised by 0.5.
            // It is shifted 0.1 on x when wheelID is below 1, or -0.2 otherwise.
            Vector3 pos = other.ClosestPointOnBounds(myNpcControl.transform.position);

            if (carControl.wheelID < 1)
            {
                curEffectSpark.transform.position = pos + new Vector3(0.1f, 0.5f, 0f);
            }
            else
            {
                curEffectSpark.transform.position = pos + new Vector3(-0.2f, 0.5f, 0f);
            }
        }
    }
}
