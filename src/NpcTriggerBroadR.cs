/// <summary>
/// Decides what happens when something touches one side of an NPC car: the player car, another NPC
/// car, or the Boss head. OnTriggerEnter and OnTriggerStay first run the Boss-head check and then
/// keep only colliders named BodyCollider. Player contacts go through CheckBossNpc, SpecialStatus
/// and ColliderLogic, and NPC contacts go through NpcColliderLogic; these use the inherited Hurt
/// and ArmouredCollider, and CarAndNpcDie or NpcAndNpcDie then settle deaths and kill tips.
/// FixedUpdate refreshes carControl from StaticInfo.brain every physics step and counts down
/// colliderSoundTime and the inherited onlyColliderTime. onlyColliderTime limits counted hits to
/// one per 0.2 s.
/// </summary>
public class NpcTriggerBroadR : NpcTriggerParent {
    public NpcControl myNpcControl;
    /// <summary>
    /// Random collision-effect index drawn for each counted player hit in the first turning case;
    /// an integer Random.Range excludes its upper bound, so the value is 0 to 8.
    /// </summary>
    private int randColEffect;
    /// <summary>
    /// Holds the last spark returned by CreateSparkEffect, only so it can be positioned.
    /// </summary>
    private UnityEngine.GameObject curEffectSpark;
    /// <summary>
    /// Set when the player is nudged right during the cooldown; the next FixedUpdate clears
    /// carControl.continuousPressWheel and then this flag.
    /// </summary>
    private bool isSkipPressTurn = false;
    /// <summary>
    /// Same one-step flag as isSkipPressTurn, but for otherNpcControl after NpcColliderLogic nudges
    /// it right.
    /// </summary>
    private bool isSkipPressTurnNpc = false;
    /// <summary>
    /// Every setter raises this to 0.6 only once it has reached zero, so a burst of hits keeps the
    /// first window rather than extending it.
    /// </summary>
    private float colliderSoundTime = 0; // (秒)对撞的声音播报时间

    // Start is called before the first frame update
    void Start() {

    }

    void FixedUpdate() {
        // Flags raised in the previous step are consumed here, one physics step after
        // ControlWheelRight was called.
        if (isSkipPressTurn) {
            carControl.continuousPressWheel = false;//重置连续压弯状态
            isSkipPressTurn = false;
        }

        if (isSkipPressTurnNpc) {
            otherNpcControl.continuousPressWheel = false;//重置连续压弯状态
            isSkipPressTurnNpc = false;
        }

        // Re-read every step; the flag clearing above therefore acts on the reference from the
        // previous step.
        carControl = StaticInfo.brain.carContorl;

        if (colliderSoundTime > 0) {
            colliderSoundTime -= UnityEngine.Time.deltaTime;
        }

        //碰撞后的计时器时间
        if (onlyColliderTime > 0) {
            // Inside FixedUpdate deltaTime is the fixed step, so at 0.02 s a 0.2 s cooldown ends
            // after 10 steps; clamping to 0 keeps the <= 0 checks exact.
            onlyColliderTime -= UnityEngine.Time.deltaTime;
            if (onlyColliderTime <= 0) {
                onlyColliderTime = 0;
            }
        }
    }

    void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.transform.parent != null) {
            // Runs for any parented collider before the BodyCollider filter, so a TriggerHead
            // contact can destroy this NPC even though the method then returns.
            ColliderBoss(other);
            if (!other.transform.name.Equals("BodyCollider")) {
                return;
            }

            //碰撞到玩家
            if (other.transform.parent != null) {
                UnityEngine.Transform ot_parent = other.transform.parent;
                if (ot_parent.name.Equals("PlayerControl")) {
                    // A BossNpc is handled entirely by CheckBossNpc, which damages the player and
                    // destroys the NPC, before any ghost or super state is considered.
                    if (CheckBossNpc(myNpcControl)) return;
                    //车魂幽灵，索超车特殊状态
                    if (SpecialStatus(carControl)) return;

                    // If the player is in any of these states (wheel left or right, S wheel, a
                    // jump other than Common, QTE, tortuous), the NPC explodes at once and
                    // side-collision logic is skipped.
                    if (carControl.isWheelL || carControl.isWheelR || carControl.isInSWheel || carControl.curJumpStatus != CarControl.JumpStatus.Common || carControl.isInQTE || carControl.isInTortuous) {
                        //被碰撞的NPC车辆没插队，但是自己却插队了的情况
                        //玩家偷袭，读条中，连续压弯插队导致炸车的时间等于0.3s【0.6s】
                        if (colliderSoundTime <= 0) {
                            colliderSoundTime = 0.6f;
                        }
                        myNpcControl.carEffect.OpenBombEffect();
                        myNpcControl.ChangeDieState(CarControl.DieStateDir.Left);
                    } else {
                        //碰撞逻辑
                        ColliderLogic(other);
                    }
                }

                //碰撞到NPC
                if (ot_parent.tag.Equals("NPC")) {
                    // The other NPC is marked as broadside-collided before any branch is taken, so
                    // the mark is set even when this NPC explodes.
                    otherNpcControl = ot_parent.GetComponent<NpcControl>();
                    otherNpcControl.isBroadsideCollide = true;
                    if (otherNpcControl.isWheelL || otherNpcControl.isWheelR || otherNpcControl.isInSWheel) {
                        // A positive value means this NPC is ahead in z. It is then pushed to 1.1
                        // times the other car's speed (other at 20 gives 22) and normal NPC logic
                        // runs. Otherwise it only calls DisposeCollide(0.6f). Sparks appear in
                        // both cases.
                        float distanceZ = myNpcControl.transform.position.z - otherNpcControl.transform.position.z;
                        if (distanceZ > 0) {
                            myNpcControl.speed = otherNpcControl.speed * 1.1f;
                            NpcColliderLogic(other);
                            CreateSparkEffect(otherNpcControl, other);
                        } else {
                            myNpcControl.DisposeCollide(0.6f);
                            CreateSparkEffect(otherNpcControl, other);
                        }
                    } else if (otherNpcControl.curJumpStatus != CarControl.JumpStatus.Common && otherNpcControl.carType == CarControl.CarType.AINPC) {
                        myNpcControl.carEffect.OpenBombEffect();
                        myNpcControl.ChangeDieState(CarControl.DieStateDir.Left);
                    } else {
                        NpcColliderLogic(other);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs on every physics step while the overlap lasts. Unlike OnTriggerEnter it has no BossNpc
    /// check and no explode-on-state branch, so sustained contact goes through the cooldown-gated
    /// logic.
    /// </summary>
    void OnTriggerStay(UnityEngine.Collider other) {
        if (other.transform.parent != null) {
            ColliderBoss(other);
            if (!other.transform.name.Equals("BodyCollider")) {
                return;
            }

            UnityEngine.Transform ot_parent = other.transform.parent;
            if (ot_parent.name.Equals("PlayerControl")) {
                //车魂幽灵，索超车特殊状态
                if (SpecialStatus(carControl)) return;

                // While the player is in the S wheel state, contact has no effect here.
                if (carControl.isInSWheel) {
                    //无相碰撞
                } else if (carControl.isWheelL || carControl.isWheelR) {
                    // Same ahead-or-behind rule as for NPC contacts, measured against the player's
                    // z.
                    float distanceZ = myNpcControl.transform.position.z - carControl.transform.position.z;
                    if (distanceZ > 0) {
                        myNpcControl.speed = carControl.speed * 1.1f;
                        CreateSparkEffect(carControl, other);
                    } else {
                        myNpcControl.DisposeCollide(0.6f);
                        CreateSparkEffect(carControl, other);
                    }
                } else {
                    //碰撞逻辑
                    ColliderLogic(other);
                }
            }

            // For NPC contacts, Stay skips the wheel and jump checks of OnTriggerEnter and goes
            // straight to NpcColliderLogic.
            if (ot_parent.tag.Equals("NPC")) {
                otherNpcControl = ot_parent.GetComponent<NpcControl>();
                otherNpcControl.isBroadsideCollide = true;
                //碰撞逻辑
                NpcColliderLogic(other);

            }
        }
    }

    void OnTriggerExit(UnityEngine.Collider other) {
    }

    //撞到Boss最后一个车头【炸弹员工生成】
    private void ColliderBoss(UnityEngine.Collider other) {
        // Only a collider named TriggerHead whose direct parent is tagged Boss counts; the NPC
        // then dies toward the tail and explodes.
        if (other.transform.parent.tag.Equals("Boss") && other.transform.name.Equals("TriggerHead")) {
            myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
            myNpcControl.carEffect.OpenBombEffect();
        }
    }

    //碰撞车辆为【车魂幽灵车，或者索超车】
    private bool SpecialStatus(CarControl carControl) {
        // Returns true when the contact is fully handled, so the caller stops: a ghost player
        // passes through this NPC, and a super player destroys it.
        if (carControl.IsCarGhost) {//幽灵碰撞
            carControl.OpenGhostOvertakeCar(myNpcControl.gameObject);
            return true;
        }

        if (carControl.IsCarSuper) {
            //超级车对撞炸弹不爆炸
            if (!myNpcControl.isBySuperCarAtk) {
                StaticInfo.brain.uiLogic.SetKillTip(carControl, myNpcControl);
                if (colliderSoundTime <= 0) {
                    colliderSoundTime = 0.6f;
                }
                // Nitrogen is only granted while the player is alive.
                if (carControl.carHp > 0) {
                    carControl.carNitrogen.AddPercentageNitrogen(10f);
                }
                myNpcControl.carEffect.OpenBombEffect();
                myNpcControl.ChangeDieState(carControl, CarControl.DieStateDir.Super, CarControl.AccountType.Collider, 1);
                myNpcControl.isBySuperCarAtk = true;

                //根据属性概率开启（生存专家与土豪——否则不可。魔法师与金属——必然可以）
                carControl.KillEmergencyToReturnBlood(myNpcControl);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks one of three cases from the turning states: player turning left while the NPC is not
    /// turning right, NPC turning right while the player is not turning left, or both turning. If
    /// none applies, nothing happens. In each case counting, damage and death checks run only after
    /// the cooldown has expired, and each counted hit restarts the 0.2 s cooldown.
    /// </summary>
    private void ColliderLogic(UnityEngine.Collider other) {
        if (carControl.IsTurnL() && !myNpcControl.IsTurnR()) {
            carControl.isBroadsideCollide = true;
            //碰撞到
            CreateSparkEffect(carControl, other);
            // Everything inside runs at most once per cooldown window; later contacts in the
            // window take the else branch.
            if (onlyColliderTime <= 0) {
                //NPC碰撞累计加1
                myNpcControl.colliderCount += 1;
                //生涯模式：碰撞数量加1
                CareerMission careerMission = StaticInfo.brain.careerMission;
                if (careerMission != null) {
                    careerMission.AddAstrictColliderCount(1);
                }

                randColEffect = UnityEngine.Random.Range(0, 9);//碰撞的效果
                if (carControl.accelerationLevel >= 2 && randColEffect == 0) {
                    //在二挡及以上状态，第一种碰撞效果【震屏太强烈，引起反感】
                    randColEffect = 1;
                }

                // During a QTE no damage is applied, but the hit is still counted and the death
                // check still runs.
                if (!carControl.isInQTE) {
                    //【装甲车碰撞战斗逻辑】
                    if (ArmouredCollider(myNpcControl, carControl, other)) {
                        //碰撞到装甲车
                    } else {
                        // The NPC is the car being hit and the player the attacker. Damage lands
                        // only if the player is more than 1.1 times the NPC's speed: NPC at 20
                        // needs the player above 22.
                        Hurt(myNpcControl, carControl);
                    }
                }



                // A Thief NPC spawns the thief effect on every counted hit and, in career mode,
                // subtracts its thiefCount from the mission coins.
                if (myNpcControl.carType == CarControl.CarType.Thief) {
                    CreateThiefEffect(carControl, myNpcControl, other);
                    if (careerMission != null) {
                        careerMission.SubSecuricarCoin(myNpcControl.thiefCount);
                    }
                }

                //显示UI，加载检测，对撞后加载检测
                if (!CarAndNpcDie()) {
                    // Reached only when the NPC survived; CarAndNpcDie returns true only on the
                    // NPC's death, so a dead player alone still lets these reactions play.
                    if (carControl.playerAS != null && colliderSoundTime <= 0) {
                        colliderSoundTime = 0.6f;
                    }
                    int wheelType = randColEffect;
                    // The result of CollideWheelLeft selects the NPC's injury: left injured when
                    // true, right rebound otherwise.
                    bool isRightWheel = myNpcControl.CollideWheelLeft();//调用使其它车辆——车身右边轮胎——碰撞API
                                                                        //主角轮胎震动特效
                    if (carControl.carHp > 0) {
                        carControl.carAnimator.PlayCarLeftThrow();
                    }
                    carControl.cFollow.OpenHitShock();
                    if (isRightWheel) {
                        myNpcControl.carStatus.SetLeftInjured();
                    } else {
                        myNpcControl.carStatus.SetRightReboundInjured();
                    }
                }
                // Restarts the cooldown that FixedUpdate counts down.
                onlyColliderTime = 0.2f;
            } else {
                //主角轮胎震动特效
                if (carControl.carHp > 0) {
                    // Within the cooldown only the player's left-throw animation replays, with no
                    // counting or damage.
                    carControl.carAnimator.PlayCarLeftThrow();
                }
            }
        } else if (!carControl.IsTurnL() && myNpcControl.IsTurnR()) {
            // In this case the NPC, not the player, is marked broadside-collided.
            myNpcControl.isBroadsideCollide = true;

            // Runs on every contact, outside the cooldown, for players with wheelID 4 or above.
            if (carControl.wheelID >= 4) {
                //0.6为特殊【三轮车Boss开启】
                carControl.DisposeCollide(false, 0.6f);
            }
            //碰撞到
            CreateSparkEffect(carControl, other);
            // Same cooldown gate and counting as the first case.
            if (onlyColliderTime <= 0) {
                //NPC碰撞累计加1
                myNpcControl.colliderCount += 1;
                //生涯模式：碰撞数量加1
                CareerMission careerMission = StaticInfo.brain.careerMission;
                if (careerMission != null) {
                    careerMission.AddAstrictColliderCount(1);
                }
                if (!carControl.isInQTE) {
                    //【装甲车碰撞战斗逻辑】
                    if (ArmouredCollider(myNpcControl, carControl, other)) {
                        //碰撞到装甲车

                    } else {
                        // Roles are swapped: the player is the one hit, so damage lands only when
                        // the NPC is more than 1.1 times the player's speed. ArmouredCollider
                        // above still receives the NPC as the car being hit.
                        Hurt(carControl, myNpcControl);
                    }
                }
                if (myNpcControl.carType == CarControl.CarType.Thief) {
                    CreateThiefEffect(carControl, myNpcControl, other);
                    if (careerMission != null) {
                        careerMission.SubSecuricarCoin(myNpcControl.thiefCount);
                    }
                }

                //显示UI，加载检测，对撞后加载检测
                if (!CarAndNpcDie()) {
                    if (colliderSoundTime <= 0) {
                        colliderSoundTime = 0.6f;
                    }
                    // The player is steered right and shaken from the left, and the NPC shows a
                    // right rebound injury.
                    carControl.OnlyTurnRight();
                    carControl.cFollow.OpenCollideShockLeft();
                    myNpcControl.carStatus.SetRightReboundInjured();
                }

                onlyColliderTime = 0.2f;
            } else {
                // During the cooldown the player is steered right on each contact; the flag makes
                // the next FixedUpdate clear continuousPressWheel.
                isSkipPressTurn = true;
                carControl.ControlWheelRight();
            }
        } else if (carControl.IsTurnL() && myNpcControl.IsTurnR()) {
            //双方同时转向
            carControl.isBroadsideCollide = true;
            //主角逻辑处理
            if (onlyColliderTime <= 0) {
                //NPC碰撞累计加1
                myNpcControl.colliderCount += 1;
                //生涯模式：碰撞数量加1
                CareerMission careerMission = StaticInfo.brain.careerMission;
                if (careerMission != null) {
                    careerMission.AddAstrictColliderCount(1);
                }
                // When both are turning, no sparks are created, and Hurt again treats the NPC as
                // the attacker.
                if (!carControl.isInQTE) {
                    //【装甲车碰撞战斗逻辑】
                    if (ArmouredCollider(myNpcControl, carControl, other)) {
                        //碰撞到装甲车

                    } else {
                        Hurt(carControl, myNpcControl);
                    }
                }
                if (myNpcControl.carType == CarControl.CarType.Thief) {
                    CreateThiefEffect(carControl, myNpcControl, other);
                    if (careerMission != null) {
                        careerMission.SubSecuricarCoin(myNpcControl.thiefCount);
                    }
                }

                //显示UI，加载检测，对撞后加载检测
                if (!CarAndNpcDie()) {
                    if (colliderSoundTime <= 0) {
                        colliderSoundTime = 0.6f;
                    }
                    // Same reaction as the first case: the wheel-collision result chooses the
                    // NPC's injury side.
                    bool isRightWheel = myNpcControl.CollideWheelLeft();
                    //主角轮胎震动特效
                    if (carControl.carHp > 0) {
                        carControl.carAnimator.PlayCarLeftThrow();
                    }
                    carControl.cFollow.OpenHitShock();
                    if (isRightWheel) {
                        myNpcControl.carStatus.SetLeftInjured();
                    } else {
                        myNpcControl.carStatus.SetRightReboundInjured();
                    }
                }

                onlyColliderTime = 0.2f;
            } else {
                // During the cooldown the NPC still runs CollideWheelLeft, and the live player
                // replays the left-throw animation, on each contact.
                bool isRightWheel = myNpcControl.CollideWheelLeft();
                //主角轮胎震动特效
                if (carControl.carHp > 0) {
                    carControl.carAnimator.PlayCarLeftThrow();
                }
            }
        }
    }

    /// <summary>
    /// Same three turning cases as ColliderLogic, but between this NPC and otherNpcControl, with no
    /// career, armour or thief handling. The caller must set otherNpcControl first.
    /// </summary>
    private void NpcColliderLogic(UnityEngine.Collider other) {
        if (carControl != null && myNpcControl != null) {
            // Positive means the NPC is behind the player. For example, player z 100 and NPC z 65
            // give 35, so the contact is ignored.
            float distanceZ = carControl.transform.position.z - myNpcControl.transform.position.z;
            if (distanceZ > 30) {
                return;
            }
        }
        // The other NPC turning left while this one is not turning right.
        if (otherNpcControl.IsTurnL() && !myNpcControl.IsTurnR()) {
            otherNpcControl.isBroadsideCollide = true;

            if (onlyColliderTime <= 0) {
                //NPC碰撞累计加1
                myNpcControl.colliderCount += 1;
                otherNpcControl.colliderCount += 1;
                // Here the other NPC is the car being hit, so damage needs this NPC to be more
                // than 1.1 times its speed.
                Hurt(myNpcControl, otherNpcControl);

                // Reactions play only when this NPC survives; NpcAndNpcDie has already handled any
                // death.
                if (!NpcAndNpcDie()) {
                    bool isRightWheel = myNpcControl.CollideWheelLeft();//调用使其它车辆——车身右边轮胎——碰撞API
                    if (isRightWheel) {
                        myNpcControl.carStatus.SetLeftInjured();
                    } else {
                        //0.3为特殊
                        myNpcControl.DisposeCollide(0.3f);
                    }
                }
                // Restarts this trigger's shared cooldown, which also gates player hits.
                onlyColliderTime = 0.2f;
            }
        } else if (!otherNpcControl.IsTurnL() && myNpcControl.IsTurnR()) {
            // The other NPC calls DisposeCollide(0.6f) on every contact in this case, cooldown or
            // not.
            myNpcControl.isBroadsideCollide = true;
            //0.6为特殊
            otherNpcControl.DisposeCollide(0.6f);

            if (onlyColliderTime <= 0) {
                //NPC碰撞累计加1
                myNpcControl.colliderCount += 1;
                otherNpcControl.colliderCount += 1;
                // Roles are swapped: this NPC is hit, and damage needs the other NPC to be more
                // than 1.1 times its speed.
                Hurt(otherNpcControl, myNpcControl);

                if (!NpcAndNpcDie()) {
                    otherNpcControl.CollideWheelRight();//调用使其它车辆——车身左边轮胎——碰撞API
                    otherNpcControl.carStatus.SetRightInjured();
                    myNpcControl.carStatus.SetRightReboundInjured();
                }
                onlyColliderTime = 0.2f;
            } else {
                // The cooldown nudge for NPCs; isSkipPressTurnNpc clears the other NPC's
                // continuousPressWheel on the next step.
                isSkipPressTurnNpc = true;
                otherNpcControl.ControlWheelRight();
            }
        } else if (otherNpcControl.IsTurnL() && myNpcControl.IsTurnR()) {
            otherNpcControl.isBroadsideCollide = true;

            if (onlyColliderTime <= 0) {
                //NPC碰撞累计加1
                myNpcControl.colliderCount += 1;
                otherNpcControl.colliderCount += 1;
                Hurt(otherNpcControl, myNpcControl);

                // When both are turning, the wheel-collision calls run whether or not a car died;
                // only the injury states depend on survival.
                if (!NpcAndNpcDie()) {
                    myNpcControl.CollideWheelLeft();//调用使其它车辆——车身右边轮胎——碰撞API
                    myNpcControl.carStatus.SetLeftInjured();
                    otherNpcControl.CollideWheelRight();//调用使其它车辆——车身左边轮胎——碰撞API
                    otherNpcControl.carStatus.SetRightInjured();
                } else {
                    myNpcControl.CollideWheelLeft();//调用使其它车辆——车身右边轮胎——碰撞API
                    otherNpcControl.CollideWheelRight();//调用使其它车辆——车身左边轮胎——碰撞API
                }
                onlyColliderTime = 0.2f;
            }
        }
    }

    //玩家车和AI车的显示UI，加载检测，对撞后加载检测
    private bool CarAndNpcDie() {
        // A dead player is first offered to IsDieChallengeUseFriend and then to
        // ChallengeFunDieSprint. Only when both return false does it die to the right with a kill
        // tip.
        if (carControl.carHp <= 0) {
            //这里需要知道如何结束撞击，采用2顿
            if (carControl.brain.IsDieChallengeUseFriend()) {

            } else if (carControl.ChallengeFunDieSprint()) {

            } else {
                carControl.ChangeDieState(CarControl.DieStateDir.Right);
                //设置杀人提示信息（右）
                StaticInfo.brain.uiLogic.SetKillTip(myNpcControl, carControl);
            }
        }

        // Only this NPC's death makes the method return true, which tells callers to skip the
        // reaction effects.
        if (myNpcControl.carHp <= 0) {
            if (colliderSoundTime <= 0) {
                colliderSoundTime = 0.6f;
            }
            //主角击杀加氦气
            if (carControl.carHp > 0) {
                // The gain is cast to int for the message, so 10.7 shows as 10.
                float add = carControl.carNitrogen.AddPercentageNitrogen(10f);
                carControl.brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.DanQiAdd, (int)add);
            }
            //碰撞成就，混世魔王
            TitleAchieveCondition.Dispose(5, 1f);
            if (myNpcControl.carType == CarControl.CarType.Special) {
                myNpcControl.npcSpecial.CreateDieEffect();
            }
            // The death is credited to the player as a Collider kill.
            myNpcControl.ChangeDieState(carControl, CarControl.DieStateDir.Left, CarControl.AccountType.Collider, 1);
            //设置杀人提示信息（左）
            StaticInfo.brain.uiLogic.SetKillTip(carControl, myNpcControl);
            return true;
        }
        return false;
    }

    //处理两辆NPC碰撞的显示UI，加载检测，对撞后加载检测
    private bool NpcAndNpcDie() {
        // Both deaths are checked independently; the other NPC dying does not stop the check on
        // this one.
        if (otherNpcControl.carHp <= 0) {
            otherNpcControl.ChangeDieState(CarControl.DieStateDir.Right);
            //设置杀人提示信息（左）
            StaticInfo.brain.uiLogic.SetKillTip(myNpcControl, otherNpcControl);
        }
        if (myNpcControl.carHp <= 0) {
            if (otherNpcControl.carHp > 0 && otherNpcControl.carNitrogen != null) {
                otherNpcControl.carNitrogen.AddPercentageNitrogen(10f);
            }
            // The other NPC's kill counter rises whenever promotionData exists, even if that NPC
            // has also died.
            if (otherNpcControl.promotionData != null) {
                //生涯模式：杀敌数量加1
                otherNpcControl.promotionData.killerNumCount++;
            }
            myNpcControl.ChangeDieState(CarControl.DieStateDir.Left);
            //设置杀人提示信息（左）
            StaticInfo.brain.uiLogic.SetKillTip(otherNpcControl, myNpcControl);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gets a spark from the given car's effects. When one is returned, it is placed at the point
    /// on the contact collider's bounds closest to this NPC, raised by 0.5 and shifted in x by -0.1
    /// for wheelID above 3, otherwise by +0.2. A closest point (1, 0, 5) with wheelID 2 becomes
    /// (1.2, 0.5, 5).
    /// </summary>
    private void CreateSparkEffect(CarControl carControl, UnityEngine.Collider other) {
        curEffectSpark = carControl.carEffect.CreateSpark();
        if (curEffectSpark != null) {
            UnityEngine.Vector3 point = other.ClosestPointOnBounds(myNpcControl.transform.position);
            if (carControl.wheelID > 3) {
                curEffectSpark.transform.position = point + new UnityEngine.Vector3(-0.1f, 0.5f, 0f);
            } else {
                curEffectSpark.transform.position = point + new UnityEngine.Vector3(0.2f, 0.5f, 0f);
            }
        }
    }
}
