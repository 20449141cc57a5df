/// <summary>
/// Handles hits on the rear of an NPC car: rear-end contacts from the player and from other NPCs,
/// the Boss head, and ghost or super player states. OnTriggerEnter and OnTriggerStay do nothing
/// until FixedUpdate has fetched carControl. They keep only BodyCollider contacts and route them to
/// SpecialStatus, ColliderLogic or NpcColliderLogic. Those count the hit, apply inherited damage,
/// choose a random injury pair, and push this NPC forward at 1.15 times the faster speed while
/// slowing the car that hit it. onlyColliderTime allows one counted hit per 0.2 s.
/// </summary>
public class NpcTriggerTail : NpcTriggerParent {
    public NpcControl myNpcControl;
    private UnityEngine.GameObject curEffectSpark;

    void Start() {

    }

    /// <summary>
    /// Refreshes the player reference every physics step; the trigger handlers depend on it being
    /// non-null.
    /// </summary>
    void FixedUpdate() {
        carControl = StaticInfo.brain.carContorl;

        //碰撞后的计时器时间
        if (onlyColliderTime > 0) {
            onlyColliderTime -= UnityEngine.Time.deltaTime;
            if (onlyColliderTime <= 0) {
                onlyColliderTime = 0;
            }
        }
    }

    void OnTriggerEnter(UnityEngine.Collider other) {
        if (carControl == null) {
            return;
        }

        if (other.transform.parent != null) {
            ColliderBoss(other);
            if (!other.transform.name.Equals("BodyCollider")) {
                return;
            }

            //碰撞到玩家
            if (other.transform.parent != null) {
                UnityEngine.Transform ot_parent = other.transform.parent;
                if (ot_parent.name.Equals("PlayerControl")) {
                    if (CheckBossNpc(myNpcControl)) return;
                    //车魂幽灵，索超车特殊状态
                    if (SpecialStatus(carControl)) return;

                    // Same explode conditions as the side trigger, but the NPC dies toward the
                    // tail and no sound window is set.
                    if (carControl.isWheelL || carControl.isWheelR || carControl.isInSWheel || carControl.curJumpStatus != CarControl.JumpStatus.Common || carControl.isInQTE || carControl.isInTortuous) {
                        myNpcControl.carEffect.OpenBombEffect();
                        myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
                    } else {
                        //碰撞逻辑
                        ColliderLogic(other);
                    }
                }

                //碰撞到NPC
                if (ot_parent.tag.Equals("NPC")) {
                    otherNpcControl = ot_parent.GetComponent<NpcControl>();
                    // Sparks come before the distance test, so they appear whether this NPC is
                    // ahead or behind.
                    if (otherNpcControl.isWheelL || otherNpcControl.isWheelR || otherNpcControl.isInSWheel) {
                        CreateSparkEffect(otherNpcControl, other);
                        float distanceZ = myNpcControl.transform.position.z - otherNpcControl.transform.position.z;
                        if (distanceZ > 0) {
                            myNpcControl.speed = otherNpcControl.speed * 1.1f;
                            NpcColliderLogic(other);
                        } else {
                            myNpcControl.DisposeCollide(0.6f);
                        }
                    } else if (otherNpcControl.transform.position.y > otherNpcControl.groundHigh && otherNpcControl.carType == CarControl.CarType.AINPC) {
                        myNpcControl.carEffect.OpenBombEffect();
                        myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
                    } else {
                        NpcColliderLogic(other);
                    }
                }
            }
        }
    }

    void OnTriggerStay(UnityEngine.Collider other) {
        if (carControl == null) {
            return;
        }

        if (other.transform.parent != null) {
            ColliderBoss(other);
            if (!other.transform.name.Equals("BodyCollider")) {
                return;
            }

            //碰撞到玩家
            if (other.transform.parent != null) {
                UnityEngine.Transform ot_parent = other.transform.parent;
                if (ot_parent.name.Equals("PlayerControl")) {
                    //车魂幽灵，索超车特殊状态
                    if (SpecialStatus(carControl)) return;

                    // While the player is turning or in the S wheel, no hit logic runs. The NPC
                    // matches 1.1 times the player's speed if ahead, or calls DisposeCollide(0.6f)
                    // if behind.
                    if (carControl.isWheelL || carControl.isWheelR || carControl.isInSWheel) {
                        float distanceZ = myNpcControl.transform.position.z - carControl.transform.position.z;
                        if (distanceZ > 0) {
                            myNpcControl.speed = carControl.speed * 1.1f;
                        } else {
                            myNpcControl.DisposeCollide(0.6f);
                        }
                    } else {
                        //碰撞逻辑
                        ColliderLogic(other);
                    }

                    //碰撞到NPC
                    if (ot_parent.tag.Equals("NPC")) {
                        otherNpcControl = ot_parent.GetComponent<NpcControl>();
                        NpcColliderLogic(other);
                    }
                }
            }
        }
    }

    //撞到Boss最后一个车头【炸弹员工生成】
    private void ColliderBoss(UnityEngine.Collider other) {
        // Applies only in Boss mode. The Boss tag is looked up three parents above the collider,
        // so each level is null-checked first.
        if (StaticInfo.GameModel == StaticInfo.ModelType.Boss) {
            if (other.transform.parent != null && other.transform.parent.parent != null && other.transform.parent.parent.parent != null) {
                if (other.transform.parent.parent.parent.tag.Equals("Boss") && other.transform.name.Equals("TriggerHead")) {
                    myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
                    myNpcControl.carEffect.OpenBombEffect();
                }
            }
        }
    }

    //车魂幽灵车，或者索超车
    private bool SpecialStatus(CarControl carControl) {
        //碰撞车辆为【车魂幽灵车，或者索超车】
        if (carControl.IsCarGhost) {//幽灵碰撞
            carControl.OpenGhostOvertakeCar(myNpcControl.gameObject);
            return true;
        }

        if (carControl.IsCarSuper) {//超级车对撞炸弹不爆炸
            // Unlike the side trigger, no kill tip and no sound window are set here.
            if (!myNpcControl.isBySuperCarAtk) {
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
    /// Runs whatever the turning state, gated only by the cooldown. Nothing in the body, including
    /// the speed change and camera effects, runs while onlyColliderTime is above zero.
    /// </summary>
    private void ColliderLogic(UnityEngine.Collider other) {
        //主角逻辑处理
        if (onlyColliderTime <= 0) {
            //NPC碰撞累计加1
            myNpcControl.colliderCount += 1;
            //生涯模式：碰撞数量加1
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null) {
                careerMission.AddAstrictColliderCount(1);
                // Short-circuit evaluation means the deduction runs only once that pickup phase
                // has begun; each successful deduction shows the thief effect.
                if (careerMission.isBeginPickEndProp && careerMission.SubPickEndPropCount(carControl, myNpcControl)) {
                    //拾荒&&扣除财富值
                    CreateThiefEffect(carControl, myNpcControl, other);
                }
                if (careerMission.isBeginPickTimeProp && careerMission.SubPickTimePropCount(myNpcControl)) {
                    //拾荒&&扣除财富值
                    CreateThiefEffect(carControl, myNpcControl, other);
                }
            }

            if (!carControl.isInQTE) {
                //【装甲车碰撞战斗逻辑】
                if (ArmouredCollider(myNpcControl, carControl, other)) {
                    //碰撞到装甲车

                } else {
                    // The player is the attacker, so damage needs the player to be more than 1.1
                    // times the NPC's speed.
                    Hurt(myNpcControl, carControl);
                }
            }

            //显示UI，加载检测，对撞后加载检测
            if (!CarAndNpcDie()) {
                // A result of 0 pairs left injury with left rear-end, 1 pairs right with right,
                // and any other value gives the plain injury and rear-end.
                int wheelType = myNpcControl.RandWheelType();
                switch (wheelType) {
                    case 0:
                        myNpcControl.carStatus.SetLeftInjured();
                        carControl.carStatus.SetLeftRearEnd();
                        break;
                    case 1:
                        myNpcControl.carStatus.SetRightInjured();
                        carControl.carStatus.SetRightRearEnd();
                        break;
                    default:
                        myNpcControl.carStatus.SetInjured();
                        carControl.carStatus.SetRearEnd();
                        break;
                }
            }
            // The bounce applies whenever the NPC survived, even if the player died.
            if (myNpcControl.carHp > 0) {
                //NPC被碰的反弹

                float maxSpeed = carControl.speed > myNpcControl.speed ? carControl.speed : myNpcControl.speed;
                // Player at 30 and NPC at 20 leave the NPC at 34.5.
                myNpcControl.speed = maxSpeed * 1.15f;
                // With both extra loss terms at 0, the player keeps half of the faster speed: 30
                // becomes 15.
                carControl.speed = maxSpeed * (0.5f + carControl.CardCarValue(CarCardProperty.CardsType.SpeedLoss, 0.5f) + carControl.GetChallengeFunSpeedLoss(0.5f));//碰撞减速【加偷袭碰撞后的自身减速，专精效果默认加0.5f】
                carControl.isZoomCamera = true;
            }

            //主角被碰的撞击抖动效果
            carControl.cFollow.ResetTriggerAcceleration();
            // The camera reset and shake run on every counted hit, even when a car died.
            carControl.cFollow.OpenCollideShockTail();
            onlyColliderTime = 0.2f;

        }

    }

    /// <summary>
    /// Same 30-unit cut-off behind the player as the side trigger.
    /// </summary>
    private void NpcColliderLogic(UnityEngine.Collider other) {
        if (carControl != null && myNpcControl != null) {
            float distanceZ = carControl.transform.position.z - myNpcControl.transform.position.z;
            if (distanceZ > 30) {
                return;
            }
        }
        // Sparks appear on every call; damage and bounce wait for the cooldown.
        CreateSparkEffect(otherNpcControl, other);
        if (onlyColliderTime <= 0) {
            //NPC碰撞累计加1
            myNpcControl.colliderCount += 1;
            otherNpcControl.colliderCount += 1;
            Hurt(myNpcControl, otherNpcControl);

            //显示UI，加载检测，对撞后加载检测
            if (!NpcAndNpcDie()) {
                int wheelType = myNpcControl.RandWheelType();

                // Any wheelType other than 1 gives the left injury.
                switch (wheelType) {
                    case 0:
                        myNpcControl.carStatus.SetLeftInjured();
                        break;
                    case 1:
                        myNpcControl.carStatus.SetRightInjured();
                        break;
                    default:
                        myNpcControl.carStatus.SetLeftInjured();
                        break;
                }
            }
            if (myNpcControl.carHp > 0) {
                //NPC被碰的反弹
                float maxSpeed = otherNpcControl.speed > myNpcControl.speed ? otherNpcControl.speed : myNpcControl.speed;
                // Speeds of 20 and 24 leave this NPC at 27.6 and the other at 12.
                myNpcControl.speed = maxSpeed * 1.15f;
                otherNpcControl.speed = maxSpeed * 0.5f;
            }
            onlyColliderTime = 0.2f;
        }
    }


    //玩家车和AI车的显示UI，加载检测，对撞后加载检测
    private bool CarAndNpcDie() {
        // Unlike the side trigger, the player dies toward the front, and the kill tip is set
        // whenever the player's hp is 0 or below, including the friend and sprint cases.
        if (carControl.carHp <= 0) {
            //这里需要知道如何结束撞击，采用2顿
            if (carControl.brain.IsDieChallengeUseFriend()) {
                //跑友后车
            } else if (carControl.ChallengeFunDieSprint()) {
            } else {
                carControl.ChangeDieState(CarControl.DieStateDir.Front);
            }
            //设置杀人提示信息（右）
            StaticInfo.brain.uiLogic.SetKillTip(myNpcControl, carControl);
        }

        if (myNpcControl.carHp <= 0) {
            //主角击杀加氦气
            if (carControl.carHp > 0) {
                // The gain is cast to int for the message.
                float add = carControl.carNitrogen.AddPercentageNitrogen(10f);
                carControl.brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.DanQiAdd, (int)add);
            }
            //碰撞成就，混世魔王
            TitleAchieveCondition.Dispose(5, 1f);
            if (myNpcControl.carType == CarControl.CarType.Special) {
                myNpcControl.npcSpecial.CreateDieEffect();
            }
            myNpcControl.ChangeDieState(carControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Collider, 1);
            //设置杀人提示信息（左）
            StaticInfo.brain.uiLogic.SetKillTip(carControl, myNpcControl);
            return true;
        }
        return false;
    }

    //处理两辆NPC碰撞的显示UI，加载检测，对撞后加载检测
    private bool NpcAndNpcDie() {
        // The other NPC dies toward the front, and this NPC gets the kill tip.
        if (otherNpcControl.carHp <= 0) {
            otherNpcControl.ChangeDieState(CarControl.DieStateDir.Front);
            //设置杀人提示信息（左）
            StaticInfo.brain.uiLogic.SetKillTip(myNpcControl, otherNpcControl);
        }
        if (myNpcControl.carHp <= 0) {
            // The surviving other NPC gets 10% nitrogen only if it has a nitrogen component.
            if (otherNpcControl.carHp > 0 && otherNpcControl.carNitrogen != null) {
                otherNpcControl.carNitrogen.AddPercentageNitrogen(10f);
            }
            if (otherNpcControl.promotionData != null) {
                //生涯模式：杀敌数量加1
                otherNpcControl.promotionData.killerNumCount++;
            }
            myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
            //设置杀人提示信息（左）
            StaticInfo.brain.uiLogic.SetKillTip(otherNpcControl, myNpcControl);
            return true;
        }
        return false;
    }

    private void CreateSparkEffect(CarControl carControl, UnityEngine.Collider other) {
        curEffectSpark = carControl.carEffect.CreateSpark();
        if (curEffectSpark != null) {
            UnityEngine.Vector3 point = other.ClosestPointOnBounds(myNpcControl.transform.position);
            // Sparks are raised by 0.5 and shifted in x by +0.1 for wheelID below 1, otherwise by
            // -0.2.
            if (carControl.wheelID < 1) {
                curEffectSpark.transform.position = point + new UnityEngine.Vector3(0.1f, 0.5f, 0f);
            } else {
                curEffectSpark.transform.position = point + new UnityEngine.Vector3(-0.2f, 0.5f, 0f);
            }
        }
    }
}
