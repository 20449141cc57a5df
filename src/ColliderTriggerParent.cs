/*
 * Shared collision logic for the car's side, head and tail trigger subclasses. Each subclass
 * resolves the touching car into otherControl and calls these helpers in a fixed order. The boss,
 * arm, wheel and special-status checks return true to end the contact early. Ordinary hits are
 * gated by a per-trigger cooldown, onlyColliderTime, which subclasses tick down in FixedUpdate and
 * reset after each handled hit, so one contact is not counted on every physics step. Those hits go
 * through ArmouredCollider or Hurt, which subtract HP and pass each car to ColliderDieCar; for a
 * car with no HP left, that switches it into the die state and clears the cooldown on the owner's
 * four triggers.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;
/// <summary>
/// 碰撞器觸發遊戲物件 只有碰撞事件
/// </summary>
public class ColliderTriggerParent : MonoBehaviour
{
    #region 不能兩次觸碰的計時器
    /// <summary>
    /// 只有碰撞事件的時間
    /// </summary>
    protected float onlyColliderTime;

    /// <summary>
    /// 只有碰撞事件的時間倒數
    /// </summary>
    protected void CountDownOnlyColTime()
    {
        // The value may undershoot slightly below zero; callers only test <= 0, so any negative
        // value just means the trigger is ready.
        if (onlyColliderTime > 0)
        {
            onlyColliderTime -= Time.deltaTime;
        }

    }

    /// <summary>
    /// 只有碰撞事件的時間歸零
    /// </summary>
    public void ZeroOnlyColTime()
    {
        // ColliderDieCar calls this on all of the owner's triggers when a car dies, so the next
        // contact is handled at once instead of waiting out the cooldown.
        onlyColliderTime = 0;
    }

    /// <summary>
    /// 只有碰撞事件的時間重設0.4
    /// </summary>
    protected void ResetOnlyColTime()
    {
        // Default cooldown of 0.4 seconds. With a fixed step of 0.02 s that is about 20
        // FixedUpdate ticks before this trigger handles another ordinary hit.
        onlyColliderTime = 0.4f;
    }

    /// <summary>
    /// NPC將碰撞事件重設為一次
    /// </summary>
    /// <param name="b">If set to <c>true</c> b.</param>
    protected void SetNpcOnlyOneCollider(bool b)
    {
        // Any non-player owner is cast to NpcControl, so every non-player CarControl reaching this
        // must be an NpcControl or the cast throws InvalidCastException.
        if (myControl.carType != CarControl.CarType.Player)
        {
            NpcControl npc = (NpcControl)myControl;
            npc.isOnlyOneCol = b;
        }
    }

    /// <summary>
    /// 只有碰撞事件的時間重設
    /// </summary>
    protected void ResetOnlyColTime(float time)
    {
        // Same gate as the parameterless overload, but with a caller-chosen duration in seconds.
        onlyColliderTime = time;
    }
    #endregion

    /// <summary>
    /// The car that owns this trigger. The subclasses and the helpers here read it without null
    /// checks, so it must be assigned before any trigger callback runs.
    /// </summary>
    public CarControl myControl
    {
        get;
        set;
    }

    /// <summary>
    /// The car on the other side of the current contact. Subclasses set it when they recognise the
    /// collider. Most helpers below dereference it directly; only WheelDispose and
    /// ArmsColliderDispose test it for null.
    /// </summary>
    protected CarControl otherControl
    {
        get;
        set;
    }

    #region 塌車的小遊戲
    /// <summary>
    /// 車輪把車子撞塌
    /// </summary>
    protected bool WheelDispose(CarControl.DieStateDir dieDir)
    {
        // Only the player knocks a car over this way, and only while in a wheel or QTE state or
        // any non-waiting jump state. The other car dies outright with no HP calculation, and true
        // tells the caller to stop processing the contact.
        if (myControl.carType == CarControl.CarType.Player && otherControl != null)
        {
            //玩家車子的車輪狀態下撞到彼方
            if (myControl.isWheelL || myControl.isWheelR || myControl.isInQTE || myControl.curJumpStatus != CarControl.JumpStatus.Common || myControl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait || myControl.curJumpDynamiteType != CarControl.JumpDynamiteType.Wait)
            {
                StaticInfo.GamingMusicSource.PlayEffect(27);

                if (otherControl.carEffect != null)
                {
                    otherControl.carEffect.OpenBombEffect();
                }

                otherControl.ChangeDieState(myControl, dieDir, CarControl.AccountType.Collider, 0);
                return true;
            }
        }
        return false;
    }
    #endregion

    #region Arms塌車的小遊戲
    protected bool ArmsColliderDispose(CarControl.DieStateDir dieDir)
    {
        // Applies when this trigger's owner is an arms NPC and the player's car reports IsCarArms.
        // The other car is put into the die state exactly as in WheelDispose.
        if (myControl.carType == CarControl.CarType.ArmsNpc && otherControl != null && StaticInfo.brain.carContorl.IsCarArms)
        {
            StaticInfo.GamingMusicSource.PlayEffect(27);

            if (otherControl.carEffect != null)
            {
                otherControl.carEffect.OpenBombEffect();
            }

            otherControl.ChangeDieState(myControl, dieDir, CarControl.AccountType.Collider, 0);
            return true;
        }
        return false;
    }

    #endregion

    #region 減少HP
    protected void Hurt(CarControl.DieStateDir dir)
    {
        // ReceiveCollider runs on every hit, before the speed comparison decides whether HP is
        // lost.
        myControl.ReceiveCollider();
        // A 10% margin decides who deals damage. At most 1.1 times the other car's speed, neither
        // car loses HP and both only reset their collider sub-type. For example, 100 against 95
        // (limit 104.5) is a soft bump.
        if (myControl.speed <= otherControl.speed * 1.1f)
        {
            otherControl.ResetSubCarTypeCollider();
            myControl.ResetSubCarTypeCollider();
        }
        else if (myControl.speed > otherControl.speed * 1.1f)
        {

            //我的速度大於彼方的速度
            float otherHp = (myControl.speed - otherControl.speed) / 100f * myControl.carHp * 0.02f;
            float myHp = (myControl.speed - otherControl.speed) / 100f * otherControl.carHp * 0.016f;

            // Each car is checked for death right after its own HP drops, the other car first.
            otherControl.SubCarHp(CarControl.SubCarType.Collider, otherHp, CarControl.SubCarLogType.AmpactCar);
            ColliderDieCar(otherControl, dir);

            myControl.SubCarHp(CarControl.SubCarType.Collider, myHp, CarControl.SubCarLogType.AmpactCar);
            ColliderDieCar(myControl, dir);
        }
    }
    #endregion

    /// <summary>
    /// Armoured component of the owner's armour object. It is fetched on the first fast armoured
    /// hit and then reused.
    /// </summary>
    private Armoured armoured;

    #region 防彈車事件
    protected bool ArmouredCollider(Collider other, CarControl.DieStateDir dir)
    {
        // Uses the same 1.1 speed margin as Hurt. When not faster, nothing happens and false is
        // returned, so the caller falls through to Hurt.
        if (myControl.speed <= otherControl.speed * 1.1f)
        {
            //彼方的速度大於我：玩家撞上防彈車，我不會掛掉
        }
        else if (myControl.speed > otherControl.speed * 1.1f && myControl.curArmouredObj != null)
        {
            //我的速度大於彼方：雙方都會掛掉，並且防彈車會有防彈狀態發生
            if (armoured == null)
            {
                armoured = myControl.curArmouredObj.GetComponent<Armoured>();
            }
            // In the super or road-king state this returns false before any armour effect, so the
            // caller applies ordinary Hurt instead.
            if (myControl.IsCarSuper || myControl.IsCarRoadKing)
            {
                return false;
            }
            Vector3 injurePoint = other.ClosestPointOnBounds(transform.position);
            armoured.Injured(injurePoint);

            // The armour absorbs 4% of the other car's HP while the other car loses 5% of mine;
            // for example, with owner HP 600 the other car loses 30. The owner loses no HP here,
            // and true makes the caller skip Hurt.
            armoured.WithstandAtk(otherControl.carHp * 0.04f);

            float otherHp = myControl.carHp * 0.05f;
            otherControl.SubCarHp(CarControl.SubCarType.Collider, otherHp, CarControl.SubCarLogType.AmpactCar);
            ColliderDieCar(otherControl, dir);

            return true;
        }
        return false;
    }
    #endregion

    protected void NpcThiefLogic(Collider other)
    {
        // Only a thief NPC touching the player triggers this. SubSecuricarCoin is called with this
        // thief's thiefCount, and a thief effect is placed on the player's car.
        if (myControl.carType == CarControl.CarType.Thief && otherControl.carType == CarControl.CarType.Player)
        {
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.SubSecuricarCoin(((NpcControl)myControl).thiefCount);
            }
            Vector3 hitPoint = other.ClosestPointOnBounds(otherControl.transform.position);
            otherControl.carEffect.CreateThiefEffect(hitPoint);
        }
    }

    protected void CountNpcColliderCount()
    {
        // colliderCount grows by one per handled hit for NPC owners, at most once per cooldown
        // window of this trigger.
        if (myControl.carType != CarControl.CarType.Player)
        {
            NpcControl npc = (NpcControl)myControl;
            npc.colliderCount++;
        }
    }

    #region 各個Trigger呼叫大量重複使用的程式碼
    /// <summary>
    /// 特別注意事件
    /// </summary>
    protected bool SpecialStatus()
    {
        // Returns true to stop the contact whenever the player, on either side, is ghost, super or
        // road-king. If the player is the other car, nothing else happens. If the player owns this
        // trigger and is super or road-king, the NPC is destroyed.
        if (otherControl.carType == CarControl.CarType.Player)
        {
            if (otherControl.IsCarGhost)
            {
                //鬼魅射擊
                return true;
            }
            else if (otherControl.IsCarSuper || otherControl.IsCarRoadKing)
            {
                //衝刺射擊 社交獎勵猛爆車
                return true;
            }
        }
        else if (myControl.carType == CarControl.CarType.Player)
        {
            if (myControl.IsCarGhost)
            {
                //鬼魅射擊
                return true;
            }
            else if (myControl.IsCarSuper || myControl.IsCarRoadKing)
            {
                //衝刺射擊 社交獎勵猛爆車
                NpcControl otherNpc = (NpcControl)otherControl;
                // isBySuperCarAtk makes the kill, nitrogen bonus and effects happen once per NPC,
                // even though Stay fires every physics step while overlapping; later contacts
                // still return true.
                if (!otherNpc.isBySuperCarAtk)
                {
                    StaticInfo.GamingMusicSource.PlayEffect(27);

                    // The 10% nitrogen bonus only goes to a player with HP left.
                    if (myControl.carHp > 0)
                    {
                        myControl.carNitrogen.AddPercentageNitrogen(10f);
                    }

                    if (otherNpc.carEffect != null)
                    {
                        otherNpc.carEffect.OpenBombEffect();
                    }

                    otherNpc.ChangeDieState(myControl, CarControl.DieStateDir.Super, CarControl.AccountType.Collider);
                    otherNpc.isBySuperCarAtk = true;
                    myControl.KillEmergencyToReturnBlood(otherNpc);
                }

                return true;
            }
        }
        return false;
    }

    protected void CreateSparkEffect(Collider other)
    {
        if (myControl.carEffect == null)
        {
            return;
        }
        GameObject spark = myControl.carEffect.CreateSpark();
        if (spark != null)
        {
            // The spark sits on the touched collider's bounds, at the point nearest the other
            // car's origin.
            Vector3 hitPoint = other.ClosestPointOnBounds(otherControl.transform.position);
            spark.transform.position = hitPoint;
        }
    }

    protected void CareerMissionCount(Collider other)
    {
        // Player-on-NPC hits only. One limited collision is counted for the career mission. Then,
        // in each active end-prop or time-prop phase, a successful Sub call shows a thief effect
        // on the player. Both phases can fire on the same hit.
        if (myControl.carType == CarControl.CarType.Player && otherControl.carType == CarControl.CarType.NPC)
        {

            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddAstrictColliderCount(1);

                //防裝甲車任務取得末道具數
                NpcControl colNpc = (NpcControl)otherControl;
                // Short-circuit: SubPickEndPropCount is only called while isBeginPickEndProp is
                // set.
                if (careerMission.isBeginPickEndProp && careerMission.SubPickEndPropCount(myControl, colNpc))
                {
                    CreateThiefEffect(myControl, colNpc, other);
                }
                //防裝甲車任務取得時間道具數
                if (careerMission.isBeginPickTimeProp && careerMission.SubPickTimePropCount(colNpc))
                {
                    CreateThiefEffect(myControl, colNpc, other);
                }
            }

        }
    }

    private void CreateThiefEffect(CarControl carControl, CarControl byColCar, Collider other)
    {
        Vector3 hitPoint = other.ClosestPointOnBounds(byColCar.transform.position);
        carControl.carEffect.CreateThiefEffect(hitPoint);
    }
    #endregion
    /// <summary>
    /// Runs after each HP subtraction and acts only when dieControl has HP at or below zero and is
    /// not yet in the Die state, so repeated contacts during a death do not replay it. The
    /// cooldowns cleared belong to this trigger's owner, even when dieControl is the other car.
    /// </summary>
    private void ColliderDieCar(CarControl dieControl, CarControl.DieStateDir dir)
    {
        //車子死掉
        if (dieControl.carStatus.curStatus != (int)CarStatus.status.Die && dieControl.carHp <= 0)
        {
            CheckPlayBombSound();

            if (myControl.colliderTriggerH != null)
            {
                myControl.colliderTriggerH.ZeroOnlyColTime();
            }
            if (myControl.colliderTriggerT != null)
            {
                myControl.colliderTriggerT.ZeroOnlyColTime();
            }
            if (myControl.colliderTriggerR != null)
            {
                myControl.colliderTriggerR.ZeroOnlyColTime();
            }
            if (myControl.colliderTriggerL != null)
            {
                myControl.colliderTriggerL.ZeroOnlyColTime();
            }

            // For the player, IsDieChallengeUseFriend is tried first and ChallengeFunDieSprint
            // second; the die state is entered only if both return false.
            if (dieControl.carType == CarControl.CarType.Player)
            {
                //轉到死掉的狀態
                if (!dieControl.brain.IsDieChallengeUseFriend())
                {
                    if (!dieControl.ChallengeFunDieSprint())
                    {
                        dieControl.ChangeDieState(dir);
                    }
                }

            }
            else
            {
                // All of the NPC's triggers, its shadow and its body collider are switched off so
                // no further contacts register. OpenNpcBody turns the body collider back on 0.05 s
                // later, and it runs on StaticInfo.brain, so it does not depend on this component
                // staying active.
                NpcControl npcControl = (NpcControl)dieControl;
                CarControl playerControl = StaticInfo.brain.carContorl;

                if (npcControl.triggerParent != null)
                {
                    npcControl.triggerParent.SetActive(false);
                }
                if (npcControl.weaponTrigger != null)
                {
                    npcControl.weaponTrigger.SetActive(false);
                }
                npcControl.carShadow.SetActive(false);
                if (npcControl.overtakeTrigger != null)
                {
                    npcControl.overtakeTrigger.SetActive(false);
                }
                if (npcControl.bodyCollider != null)
                {
                    npcControl.bodyCollider.SetActive(false);
                }
                StaticInfo.brain.StartCoroutine(OpenNpcBody(npcControl));

                // The player gets the 10% nitrogen reward and a UI message for every NPC killed by
                // collision, whichever side caused it. The returned amount is truncated to int for
                // the message.
                float value = playerControl.carNitrogen.AddPercentageNitrogen(10f);
                playerControl.brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.DanQiAdd, (int)value);

                //動態成就：星際殺手
                TitleAchieveCondition.Dispose(5, 1);

                if (npcControl.carType == CarControl.CarType.Special)
                {
                    npcControl.npcSpecial.CreateDieEffect();
                }

                // The NPC's death is credited to the player's car, not to myControl.
                npcControl.ChangeDieState(playerControl, dir, CarControl.AccountType.Collider);
                StaticInfo.brain.CreateBigBombEffect(npcControl.transform.position + new Vector3(0, 0, 2), Vector3.one);
            }
        }
    }

    private IEnumerator OpenNpcBody(NpcControl npc)
    {
        yield return new WaitForSeconds(0.05f);
        // The NPC may have been destroyed during the delay; Unity's overloaded null check catches
        // that.
        if (npc != null)
        {
            npc.bodyCollider.SetActive(true);
        }
    }

    /// <summary>
    /// Boss bomb damage, read from the boss weapon on first use. A value of 0 means it has not been
    /// read yet, so a configured 0 is re-read on each call.
    /// </summary>
    private float bossNpcbombAtk;
    protected bool CheckBossNpc()
    {
        // A boss NPC owner explodes on any contact. The other car takes the bomb damage as a
        // Common hit, and the boss NPC itself dies tail-first. True ends the contact before any
        // cooldown logic.
        if (myControl.carType == CarControl.CarType.BossNpc)
        {
            if (bossNpcbombAtk == 0)
            {
                bossNpcbombAtk = StaticInfo.brain.bossControl.bossWeapon.npcBombAtk;
            }
            otherControl.SubCarHp(CarControl.SubCarType.Common, bossNpcbombAtk ,CarControl.SubCarLogType.AmpactCar);
            myControl.carEffect.OpenBombEffect();
            myControl.ChangeDieState(CarControl.DieStateDir.Tail);
            StaticInfo.brain.CreateBigBombEffect(myControl.transform.position + new Vector3(0, 0, 2), Vector3.one);
            return true;
        }
        return false;
    }

    private void CheckPlayBombSound()
    {
        // The bomb sound plays only when this trigger's owner is the player.
        if (myControl.carType == CarControl.CarType.Player)
        {
            StaticInfo.GamingMusicSource.PlayEffect(27);
        }
    }
}
