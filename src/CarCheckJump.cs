/*
 * Turns the player car's trigger contacts into gameplay: collecting props, launching off ramps and
 * rails, switching road branches, taking obstacle damage, opening wheel QTEs and tracking hazard
 * zones. OnTriggerEnter, OnTriggerStay and OnTriggerExit each pass the collider to a fixed list of
 * handlers. Each handler matches the collider by name or tag and acts on the CarControl held in
 * carContorl, so a collider that no handler matches has no effect. Work that spans several events
 * is finished in FixedUpdate: GetUpDownRoad arms isUpSpiralSlope and upGroudHight for a climb,
 * GetSlopeEnter sets curSlopeObj which SlopeDown clears, and GetGatlingGun, ShowEffectLogic and
 * ExitGatlingGunLogic share the gatling timer and collider. The trigger callbacks and FixedUpdate
 * do nothing while the game is paused.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Needs carContorl assigned before it can act: all three trigger callbacks return early while it
/// is null, and FixedUpdate uses it directly once a spiral climb is armed.
/// </summary>
public class CarCheckJump : MonoBehaviour
{
    public CarControl carContorl;   // 主角车

    /// <summary>当前坡道是否是上游盘旋坡</summary>
    protected bool isUpSpiralSlope;
    /// <summary>盘旋上坡高度</summary>
    protected float upGroudHight = 8.7f;
    /// <summary>当前坡道的Obj</summary>
    protected GameObject curSlopeObj;
    /// <summary>大象香蕉减速比例</summary>
    private float bangaloreDecelerateRatio;

    /// <summary>
    /// Ground height for descending roads. It starts at -9 and is replaced by the y position of a
    /// SureDownCollider under DownRoadCollider, which GetUpDownRoad then copies straight into the
    /// car's groundHigh.
    /// </summary>
    protected float downGroudHight = -9;   

	/// <summary>交通路障减速比例</summary>
	private float hurdleDecelerateRatio = 0.3f;
	/// <summary>水泥墙障碍减速比例</summary>
	private float ConcreteWallDecelerateRatio = 0.2f;

    private float curShowTime;                      // 当前计算时间
    /// <summary>
    /// Seconds between repeated gatling sparks in ShowEffectLogic. Only
    /// SetShowGatlingGunEffectInterval changes it, and that method ignores values of zero or less.
    /// </summary>
    private float showInterval = 1;                 // 每1妙计时
    /// <summary>
    /// Set on every gatling contact and cleared only by ExitGatlingGunLogic; while it is true,
    /// ShowEffectLogic keeps accumulating time.
    /// </summary>
    private bool isInGatlingGun;                    // 当前是否在碰撞中
    /// <summary>
    /// Stored on the first contact so ShowEffectLogic can place later sparks; ExitGatlingGunLogic
    /// leaves it unchanged.
    /// </summary>
    private Collider gatlingGunCollider;            // 碰撞体

	private void Start ()
    {
	
	}
	
	/// <summary>
	/// Runs once per physics step and finishes work that a single trigger event cannot: completing
	/// a spiral climb, forcing the descent when a slope disappears, and timing the gatling sparks.
	/// Pausing freezes all three, including the gatling timer.
	/// </summary>
	private void FixedUpdate ()
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

            // GetUpDownRoad sets this flag together with a target height, and the car's ground is
            // raised only once its y passes that height. Example: an UpCollider at y 8.7 makes
            // groundHigh 8.7 on the first step where the car is above 8.7, and clearing the flag
            // makes this happen once.
            if (isUpSpiralSlope)
            {
                if (carContorl.transform.position.y > upGroudHight)
                {
                    carContorl.groundHigh = upGroudHight;
                    isUpSpiralSlope = false;
                }
            }

            // If a slope is deactivated while the car is still on it, curSlopeObj would stay set
            // with no exit handling. SlopeDown starts the descent and clears the reference, so
            // this runs once per slope.
            if (curSlopeObj != null && !curSlopeObj.activeInHierarchy)
            {
                SlopeDown();
            }

            // Called on every unpaused step; it does nothing until a gatling contact sets
            // isInGatlingGun.
            ShowEffectLogic();
	}

    /// <summary>
    /// Passes each entering collider to every handler in turn. Because each handler returns without
    /// effect when the name or tag does not match, the order matters only when one collider matches
    /// more than one handler.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // All three trigger callbacks share these guards: nothing is handled while paused, after
        // the game has ended, or before carContorl is assigned.
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        if (StaticInfo.brain.isGameEnd)
        {
            return;
        }

        if (carContorl == null)
        {
            return;
        }

        // Ramps and rail triggers. Inside GetSlopeEnter the early returns for airplane mode end
        // only that call, so the pickups below are still checked for the same collider.
        GetSlopeEnter(other);

        GetRune(other);
        GetGemBlue(other);
        GetGemRed(other);
        GetMoney(other);
        GetAcceleratingRibbon(other);
        GetNitrogenbottle(other);
        GetBigNitrogenbottle(other);
        GetHP(other);
        GetUpDownRoad(other);
        GetIsLockTurn(other, true);
        GetWeapon(other);
        GetAirplaneProp(other);
        GetCarksSuper(other);
        GetCarksGhost(other);
        GetCarksRoadKing(other);
        // Sits outside the guarded block below because it acts only while the car is in ghost
        // state, and that block excludes ghost state.
        GhostOvetaks(other);
        GetBranch(other);

        // Traffic hurdles are handled even in ghost or super state: the hurdle's hp is still
        // zeroed, and the damage step inside the handler skips those states itself.
        GetHurdleBarrier(other);

        // 无敌状态下，野生的碰撞器不计算
        if (!carContorl.IsCarGhost && !carContorl.IsCarSuper)
        {
            // Skipped entirely in ghost or super state, so these obstacles neither damage the car
            // nor get knocked away then. Road king is not excluded here; each handler decides
            // whether road king avoids its damage.
            GetBigForklift(other);
            GetBarrier(other);
            GetBoxBarrier(other);
            GetDecelerationStrip(other);
            GetSeaFire(other);
            GetBangaloreBarrier(other);
            GetConcreteWallBarrier(other);
            GetConcreteBarrier(other);
            GetEruption(other);
            GetGatlingGun(other);
        }

        // 轮子碰撞盒
        if (other.transform.parent != null)
        {
            // The wheel handlers read other.transform.parent.name, so they are only reached for
            // colliders that have a parent.
            GetWheelQTE(other);
            GetWheel(other);
        }
    }

    /// <summary>
    /// Mirrors the enter path for handlers that keep state while the car is inside a zone: slope
    /// descent, sea fire, concrete slowdown, eruption, gatling, and the turn lock, which is
    /// released by passing false. There is no ghost or super check here, so zone flags set before
    /// invulnerability began are still cleared on leaving.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        if (StaticInfo.brain.isGameEnd)
        {
            return;
        }

        if (carContorl == null)
        {
            return;
        }

        GetSlopeExit(other);
        ExitSeaFire(other);
        ExitConcreteBarrier(other);
        ExitEruption(other);
        ExitGatlingGun(other);
        // A weapon pickup whose contact ends while it still exists is processed here as well, with
        // the same name checks as on enter.
        GetWeapon(other);

        GetIsLockTurn(other, false);

        if (other.transform.parent != null)
        {
            // Only GetWheel runs on exit; the QTE opener runs on enter alone.
            GetWheel(other);
        }
    }

    /// <summary>
    /// 碰到坡顶了
    /// </summary>
    void SlopeDown()
    {
        // Puts the car into its falling phase; called when a Slope collider is left and from
        // FixedUpdate. Clearing curSlopeObj last stops FixedUpdate from calling this again for the
        // same slope.
        carContorl.isGoDown = true;
        carContorl.curJumpStatus = CarControl.JumpStatus.Donw;
        carContorl.AsynchronizationShadow();
        curSlopeObj = null;
    }

    /// <summary>
    /// Called for colliders the car remains inside. Debris, wreckage and the S-wheel handler run
    /// only here and not on enter. Sea fire and concrete run here without the ghost or super check
    /// used on enter, and their own entry flags turn repeated calls into no-ops.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        if (StaticInfo.brain.isGameEnd)
        {
            return;
        }

        if (carContorl == null)
        {
            return;
        }

        GetGemRed(other);
        GetRune(other);
        GetMoney(other);
        GetSWheel(other);
        GetNitrogenbottle(other);
        GetBigNitrogenbottle(other);
        GetHP(other);
        GetDebris(other);
        GetWreckage(other);
        GetIsLockTurn(other, true);
        GetWeapon(other);
        GetCarksSuper(other);
        GetCarksGhost(other);
        GetCarksRoadKing(other);
        GetSeaFire(other);
        GetConcreteBarrier(other);

        if (other.transform.parent != null)
        {
            GetWheel(other);
        }
    }
        
    /// <summary>
    /// 进入坡道
    /// </summary>
    /// <param name="other"></param>
    void GetSlopeEnter(Collider other)
    {
        // The checks are separate ifs rather than else-ifs. A Slope collider records curSlopeObj
        // for FixedUpdate and passes the ramp's x Euler angle to SetJumpStatusUp.
        if (other.name.Equals("Slope"))
        {
            curSlopeObj = other.gameObject;
            carContorl.SetJumpStatusUp(other.transform.eulerAngles.x);      // 获取Z轴角度，判断所对应的斜坡

            // First-time fly tutorial. It plays once per profile because isInsFly is set and
            // saved, and newbie mode never plays it. isFirstOver is cleared first, so the other
            // first-time prompts in this class stay skipped while it remains false.
            if (!StaticInfo.Setting.isInsFly
                && StaticInfo.GamingMusicSource.isFirstOver
                && StaticInfo.GameModel != StaticInfo.ModelType.NewBie)     // 如果没玩过，NewBie例外
            {
                StaticInfo.GamingMusicSource.isFirstOver = false;
                StaticInfo.GamingMusicSource.PlayFirstTime("Fly_Instruction");
                StaticInfo.Setting.isInsFly = true;
                FileOperation.SaveProfile();
            }
        }

        if (other.name.Equals("SlopeRotation"))
        {
            carContorl.SetJumpDynamiteUp(other.transform.eulerAngles.x);
        }
        if (other.name.Equals("SlopeRotationTrigger"))
        {
            // 如果当前是飞机状态
            if (carContorl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait)
            {
                // Returning ends the whole GetSlopeEnter call, which skips the later checks; they
                // test other names, so this collider would not have matched them.
                return;
            }

            // 触发触发器
            carContorl.ChangeJumpDynamite(CarControl.JumpDynamiteType.Rotation);
        }

        // The airplane ramp starts the climb from the collider's x angle, and its trigger moves
        // the airplane state to GoFly. Leaving Wait then blocks the rotation, rail and
        // deceleration handlers that require Wait.
        if (other.name.Equals("SlopeAirplane"))
        {
            carContorl.SetJumpAirplaneUp(other.transform.eulerAngles.x);
        }
        if (other.name.Equals("SlopeAirplaneTrigger"))
        {
            carContorl.ChangeJumpAirplane(CarControl.JumpAirplaneType.GoFly);
        }

        // Rail ramp, taken only from the Wait airplane state. Buttons are locked during the climb
        // and ForceCloseBuff(4) is called; the matching exit in GetSlopeExit unlocks the buttons
        // again.
        if (other.name.Equals("FitSlope"))              // 轨道车
        {
            // 轨道中强制关闭部分BUFF
            if (carContorl.curJumpAirplaneType == CarControl.JumpAirplaneType.Wait)
            {
                carContorl.isLockBtn = true;
                carContorl.SetJumpStatusUp(other.transform.eulerAngles.x);
                carContorl.ForceCloseBuff(4);
            }
        }
        if (other.name.Equals("FitTrigger"))
        {
            // 如果当前是飞机状态
            if (carContorl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait)
            {
                return;
            }

            // Mounting the rail car: held input is reset, the car's scale returns to one, its
            // ground height becomes the trigger's y, and it is parented to the trigger so it moves
            // along with it.
            carContorl.continuousPressWheel = false;
            carContorl.brain.uiControl.ResetBtn();

            carContorl.transform.localScale = Vector3.one;
            carContorl.groundHigh = other.transform.transform.position.y;
            carContorl.transform.parent = other.transform;

            // The trigger's parent must carry both NpcControl and NpcArms_WeaponAtk. npcBase is
            // used without a null check, so a missing component throws a NullReferenceException
            // here.
            var npcCtrl = other.transform.parent.GetComponent<NpcControl>();
            carContorl.isLockBtn = false;

            var npcBase = other.transform.parent.GetComponent<NpcArms_WeaponAtk>();
            npcBase.InitArmsCheckObj(carContorl);
            carContorl.ChangeCarArms(true, npcCtrl, other.gameObject);

            // The host NPC stops moving, gets an HP of 1000000 and takes the car's wheelSpeed.
            npcCtrl.maxSpeed = 0;
            npcCtrl.acceleration = 0;
            npcCtrl.carMaxHp = 1000000;
            npcCtrl.wheelSpeed = carContorl.wheelSpeed;
        }
    }

    /// <summary>
    /// 退出坡道
    /// </summary>
    /// <param name="other"></param>
    void GetSlopeExit(Collider other)
    {
        // Leaving a ramp: SlopeDown starts the fall, the challenge adds an in-air score, and sound
        // effect 20 plays. The rotation and airplane triggers instead move their own state
        // machines to GoDown.
        if (other.name.Equals("Slope"))
        {
            SlopeDown();

            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddInSkyScore();

            StaticInfo.GamingMusicSource.PlayEffect(20, false);
        }

        if (other.name.Equals("SlopeRotationTrigger"))
        {
            StaticInfo.GamingMusicSource.PlayEffect(20, false);
            carContorl.ChangeJumpRotation(CarControl.JumpRotationType.GoDown);
        }

        if (other.name.Equals("SlopeAirplaneTrigger"))
        {
            StaticInfo.GamingMusicSource.PlayEffect(20, false);
            carContorl.ChangeJumpFlyType(CarControl.JumpFlyType.GoDown);
        }

        // Rail exit undoes the button lock set in the FitSlope enter branch and starts the fall,
        // without touching curSlopeObj.
        if (other.name.Equals("FitSlope"))
        {
            carContorl.isLockBtn = false;
            carContorl.curJumpStatus = CarControl.JumpStatus.Donw;
            carContorl.AsynchronizationShadow();
        }
    }

    /// <summary>
    /// 获得金币
    /// </summary>
    /// <param name="other"></param>
    void GetMoney(Collider other)
    {
        // Two coin kinds share the same bookkeeping, and only MoneyProp adds voice lines. The gold
        // added is addValue truncated to an int, so 12.9 adds 12.
        if (other.name.Equals("MoneyProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            // 欧,第一次捡钻石
            if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie)
            {
                // Outside newbie mode the first coin plays a tutorial once per profile. After
                // that, or while isFirstOver is false, one of two voice lines is picked at random.
                if (!StaticInfo.Setting.isInsGold
                    && StaticInfo.GamingMusicSource.isFirstOver)     // 如果没玩过
                {
                    StaticInfo.GamingMusicSource.isFirstOver = false;
                    StaticInfo.GamingMusicSource.PlayFirstTime("Gold_Instrution");
                    StaticInfo.Setting.isInsGold = true;
                    FileOperation.SaveProfile();
                }
                else
                {
                    // Random.Range with int bounds excludes the upper bound, so pri is 0 or 1 and
                    // each voice line has an even chance.
                    int pri = UnityEngine.Random.Range(0, 2);
                    if (pri == 1)
                    {
                        StaticInfo.GamingMusicSource.PlayVoice("Gold_Eat", VoiceType.Common);
                    }
                    else
                    {
                        StaticInfo.GamingMusicSource.PlayVoice("Gold_Eat_2", VoiceType.Common);
                    }
                }
            }
            StaticInfo.GamingMusicSource.PlayEffect(5, false);

            // The prop's values are read before Destroy. Unity destroys objects at the end of the
            // frame, so propControl is still readable in the career mission calls below.
            PropControl propControl = other.GetComponent<PropControl>();
            int goldCount = (int)propControl.addValue;
            carContorl.brain.curLevelGold += goldCount;
            carContorl.carEffect.CreateCoinFlicker();
            // Removed from brain.propLists before destruction, so that list does not keep a
            // reference to the destroyed object.
            carContorl.brain.propLists.Remove(other.gameObject);
            Destroy(other.gameObject);

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            // Career mission bookkeeping runs only when the brain has a careerMission. The same
            // four calls follow every collectable that counts toward it.
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl,propControl.propSignID);
            }
        }
        else if (other.name.Equals("GoldHeapProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            StaticInfo.GamingMusicSource.PlayEffect(6, false);
            PropControl propControl = other.GetComponent<PropControl>();
            int goldCount = (int)propControl.addValue;
            carContorl.brain.curLevelGold += goldCount;
            carContorl.carEffect.CreateCoinFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            Destroy(other.gameObject);

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    /// <summary>
    /// 获得氮气
    /// </summary>
    /// <param name="other"></param>
    void GetNitrogenbottle(Collider other)
    {
        // The pickup amount gets a bonus from girlUpdateProperty that is computed from the base
        // amount, and AddPercentageNitrogen applies the total. Its return value, cast to int, is
        // the number shown in the UI message.
        if (other.name.Equals("NitrogenbottleProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            StaticInfo.GamingMusicSource.PlayEffect(4, false);

            PropControl propControl = other.GetComponent<PropControl>();
            float addValue = propControl.addValue;
            addValue += carContorl.girlUpdateProperty.GetNitrogenAddition(addValue);
            var dcCount = carContorl.carNitrogen.AddPercentageNitrogen(addValue);
            carContorl.brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.DanQiAdd, (int)dcCount);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupNitrogenEffect();
            carContorl.carEffect.CreateNitrogenFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            Destroy(other.gameObject);

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    /// <summary>
    /// 获得大氮气
    /// </summary>
    /// <param name="other"></param>
    void GetBigNitrogenbottle(Collider other)
    {
        // Same flow as the small bottle; only the collider name differs, and the pickup UI effect
        // is opened last.
        if (other.name.Equals("BigNitrogenbottleProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            StaticInfo.GamingMusicSource.PlayEffect(4, false);

            PropControl propControl = other.GetComponent<PropControl>();
            float addValue = propControl.addValue;
            addValue += carContorl.girlUpdateProperty.GetNitrogenAddition(addValue);
            var dcCount = carContorl.carNitrogen.AddPercentageNitrogen(addValue);
            carContorl.brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.DanQiAdd, (int)dcCount);
            carContorl.carEffect.CreateNitrogenFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            Destroy(other.gameObject);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupNitrogenEffect();

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    /// <summary>
    /// 获得符文
    /// </summary>
    /// <param name="other"></param>
    void GetRune(Collider other)
    {
        // Both rune sizes play the same sound; only the challenge score type differs, with
        // RuneSmall giving PropScore1 and RuneBig PropScore2. Runes touch neither propLists nor
        // the career mission.
        if (other.name.Equals("RuneBig") || other.name.Equals("RuneSmall"))
        {
            StaticInfo.GamingMusicSource.PlayEffect(10, false);
            carContorl.carEffect.CreateBoxFlicker();

            CarChallengeData.ScoreType type = CarChallengeData.ScoreType.PropScore1;
            if (other.name.Equals("RuneBig"))
            {
                type = CarChallengeData.ScoreType.PropScore2;
            }

            if (carContorl.challengeData != null)
                carContorl.challengeData.AddScore(type, other.gameObject);

            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获得HP包
    /// </summary>
    /// <param name="other"></param>
    void GetHP(Collider other)
    {
        if (other.name.Equals("HpProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            StaticInfo.GamingMusicSource.PlayEffect(2, false);

            // 第一次捡血包
            if (!StaticInfo.Setting.isInsBlo
                && StaticInfo.GamingMusicSource.isFirstOver
                && StaticInfo.GameModel != StaticInfo.ModelType.NewBie)     // 如果没玩过
            {
                StaticInfo.GamingMusicSource.isFirstOver = false;
                StaticInfo.GamingMusicSource.PlayFirstTime("BloodVial_Instruction");
                StaticInfo.Setting.isInsBlo = true;
                FileOperation.SaveProfile();
            }

            PropControl propControl = other.GetComponent<PropControl>();
            // addValue is a percentage of max HP: with addValue 20 and carMaxHp 500 the base heal
            // is 20 / 100 * 500 = 100, and GetHpAddition(100) is then added on top.
            float addValue = propControl.addValue / 100 * carContorl.carMaxHp;
            addValue += carContorl.girlUpdateProperty.GetHpAddition(addValue);
            carContorl.AddCarHp(addValue);
            carContorl.carEffect.CreateHpFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupHpEffect();
            Destroy(other.gameObject);

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
        else if (other.name.Equals("RecoverRuneProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            // Recover runes heal with the same formula but skip the tutorial and the career
            // mission.
            StaticInfo.GamingMusicSource.PlayEffect(2, false);

            PropControl propControl = other.GetComponent<PropControl>();
            float addValue = propControl.addValue / 100 * carContorl.carMaxHp;
            addValue += carContorl.girlUpdateProperty.GetHpAddition(addValue);
            carContorl.AddCarHp(addValue);
            carContorl.carEffect.CreateHpFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupHpEffect();
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获得物块 
    /// </summary>
    /// <param name="other"></param>
    void GetDebris(Collider other)
    {
        // Debris raises the level's debris count. This handler is called only from OnTriggerStay.
        if (other.name.Equals("DebrisProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            carContorl.carEffect.CreateBoxFlicker();
            carContorl.brain.curLevelDebris++;
            Destroy(other.gameObject);

            // 生涯任务
            PropControl propControl = other.GetComponent<PropControl>();
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    /// <summary>
    /// 获得残骸
    /// </summary>
    /// <param name="other"></param>
    void GetWreckage(Collider other)
    {
        // Like debris but without a level counter; it is also called only from OnTriggerStay.
        if (other.name.Equals("WreckageProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            carContorl.carEffect.CreateBoxFlicker();
            Destroy(other.gameObject);

            // 生涯任务
            PropControl propControl = other.GetComponent<PropControl>();
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    /// <summary>
    /// 碰到箱子障碍物
    /// </summary>
    /// <param name="other"></param>
    void GetBoxBarrier(Collider other)
    {
        // Damage applies only while the box's rigidbody still has gravity off. Turning gravity on
        // below marks the box as already hit, so later contacts only push it again.
        if (other.name.Equals("BoxBarrier"))
        {
            if (!other.rigidbody.useGravity && !carContorl.IsCarSuper)      // 如果的确开启了物理引擎
            {
                carContorl.SubCarHp(CarControl.SubCarType.FixedDamage, other.GetComponent<BarrierControl>().atk, CarControl.SubCarLogType.AmpactBarrier);
                if (carContorl.carHp <= 0)
                {
                    // On death the handler returns before the box is knocked away and before the
                    // career count.
                    carContorl.ChangeDieState(CarControl.DieStateDir.Front);
                    return;
                }
                carContorl.cFollow.OpenCollideShockTail();
                // A hit the car survives also slows it through the same routine that a
                // deceleration strip uses.
                carContorl.OpenInDecelerationStrip();
            }

            Rigidbody rigidbody = other.GetComponent<Rigidbody>();

            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;

            // Knock-away force: sideways is a random int from -1000 to 999, forward is moveSpeedS
            // times 4000 (0.5 gives 2000), and there is no vertical push.
            float GKMoveSpeed = Random.Range(-1000, 1000);
            float GKMoveHigh = carContorl.moveSpeedS * 4000;
            rigidbody.AddForce(GKMoveSpeed, 0, GKMoveHigh);

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddLimitBarCount(1);
            }
        }
    }

    void GetMissionTime(Collider other)
    {
    }

    /// <summary>
    /// 创造挑战赛
    /// </summary>
    /// <param name="angelType">出现方向枚举</param>
    void CreateChallengeGM(int angelType)
    {
        // Spawns one homing missile 0.5 above the car, aimed at the challenge plane's body. The
        // cast requires brain.gamePattern to be a ChallengePattern, so this only works in that
        // mode; angelType picks the side the missile appears from.
        StaticInfo.GamingMusicSource.PlayEffect(23, false);
        GameObject autoGM = Instantiate(GamePrefabsLoad.challengeList["FirePlaneChallengeGuidedMissile"]) as GameObject;
        autoGM.transform.position = carContorl.transform.position + new Vector3(0, 0.5f, 0);
        GuidedMissileFireTarget gmfInfo = autoGM.GetComponent<GuidedMissileFireTarget>();
        gmfInfo.useControl = carContorl.gameObject;
        ChallengePattern gamePattern = (ChallengePattern)carContorl.brain.gamePattern;
        gmfInfo.targetObj = gamePattern.planeContor.planeBody;
        gmfInfo.carControl = carContorl;

        gmfInfo.curFireType = GuidedMissileFireTarget.FireType.BySpeed;
        gmfInfo.angelType = angelType;
        gmfInfo.atk = 1;

        StaticInfo.GamingMusicSource.PlayEffect(24, false);
    }

    /// <summary>
    /// 创造挑战赛导弹
    /// </summary>
    /// <returns></returns>
    IEnumerator ICreateChallengeGM()
    {
        // Spawns four more missiles at 0.3 second intervals with angelType 0, 1, 0, 1. Together
        // with the one GetWeapon fires at once that makes five, the last about 1.2 seconds after
        // pickup.
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.3f);

            CreateChallengeGM(i%2);
        }
    }

    /// <summary>
    /// 获得武器
    /// </summary>
    /// <param name="other"></param>
    void GetWeapon(Collider other)
    {
        // The challenge missile pickup fires missiles instead of granting a weapon. The coroutine
        // runs on this component, so it stops if this object is deactivated or destroyed.
        if (other.gameObject.name.Equals("ChallengeGuideMissile"))
        {
            StaticInfo.GamingMusicSource.PlayEffect(1, false);

            // 立刻来一个导弹
            CreateChallengeGM(1);
            StartCoroutine(ICreateChallengeGM());
            

            Destroy(other.gameObject);
			// weapon_gain is logged only for the player's car.
			if(carContorl.carType == CarControl.CarType.Player){
				carContorl.gamelog.weapon_gain += 1;
			}
        }
        else if (other.gameObject.name.Equals("PropWeapon"))
        {
			if(carContorl.carType == CarControl.CarType.Player){
				carContorl.gamelog.weapon_gain += 1;
			}
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            StaticInfo.GamingMusicSource.PlayEffect(1, false);
            carContorl.carEffect.CreateBoxFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            Destroy(other.gameObject);

            // Which weapon the pickup gives depends on the car's curShowType, not on the prop.
            // Each case adds a reserve through ReserveWeapon and pulls the weapon out only when
            // the car holds no commonWeapon yet; any other show type adds nothing.
            switch (carContorl.carWeaponProperty.curShowType)
            {
                case CarWeaponProperty.ShowType.GatlingGun:
                    ReserveWeapon(PropsName.geLinJiQiang);
                    if (carContorl.commonWeapon == null)
                    {
                        carContorl.createWeapon.PullGatlingGun();
                        carContorl.GirlAmmoPickCount();
                    }

                    break;
                case CarWeaponProperty.ShowType.GuidedMissile:
                    ReserveWeapon(PropsName.daodan);
                    if (carContorl.commonWeapon == null)
                    {
                        carContorl.createWeapon.PullGuidedMissile();
                        carContorl.GirlAmmoPickCount();
                    }

                    break;
                case CarWeaponProperty.ShowType.LaserGun:
                    ReserveWeapon(PropsName.jiGuangQiang);
                    if (carContorl.commonWeapon == null)
                    {
                        carContorl.createWeapon.PullLaserGun();
                        carContorl.GirlAmmoPickCount();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Calls setDaoJuSp1 with true and the weapon type, then adds one reserve to the car.
    /// </summary>
    void ReserveWeapon(PropsName type)
    {
        carContorl.brain.uiLogic.infoUIManage.setDaoJuSp1(true, type);
        carContorl.AddWeaponReserve();
    }

    // ---------------------------------以下是轮子相关---------------------------------
    /// <summary>
    /// 获得轮子QTE
    /// </summary>
    /// <param name="other"></param>
    void GetWheelQTE(Collider other)
    {
        // 可以触发轮子变化了
        if (!carContorl.isInQTE
            && other.transform.name.Equals("QTECollider"))
        {
            // Opens a wheel QTE on first contact with a QTECollider: the right wheel calls
            // OpenQTE(0, 0) and the left OpenQTE(1, 1). While guide 16 is active, opening is
            // deferred into the callback of the tip that NewbieTool creates.
            if (other.transform.parent.name.Equals("WheelR"))
            {
                if (!NewbieTool.IsOpenGameGuide(16))
                {
                    carContorl.OpenQTE(0, 0);
                }
                else
                {
                    NewbieTool.CreatePlayingMethodTipFactory(16, delegate()
                    {
                        carContorl.OpenQTE(0, 0);
                    });
                }
            }
            else if (other.transform.parent.name.Equals("WheelL"))
            {
                if (!NewbieTool.IsOpenGameGuide(16))
                {
                    carContorl.OpenQTE(1, 1);
                }
                else
                {
                    NewbieTool.CreatePlayingMethodTipFactory(16, delegate()
                    {
                        carContorl.OpenQTE(1, 1);
                    });
                }
            }
        }
    }

    /// <summary>
    /// 获得轮子
    /// </summary>
    /// <param name="other"></param>
    void GetWheel(Collider other)
    {
        // Called on enter, stay and exit. Every call is ignored while carStatus is null or the
        // animator reports a left drift.
        if (carContorl == null)
        {
            return;
        }

        if (carContorl.carStatus == null)
        {
            return;
        }

        if (carContorl.carAnimator.isDriftingLeft)
        {
            return;
        }

        // A PrepareCollider during a QTE only plays the right drift animation, wheel sparks and
        // the shadow turn. The !isWheelR check stops this once the car is already on the right
        // wheel.
        if (carContorl.isInQTE
            && !carContorl.isWheelR                                                 // 右侧轨道已经QTE结束
            && other.transform.parent.name.Equals("WheelR")
            && other.transform.name.Equals("PrepareCollider")
            )
        {
            carContorl.carAnimator.PlayOpenDriftingRight();
            carContorl.carEffect.OpenWheelSpark();

            // 阴影右转
            carContorl.SynchronizationShadow();
        }
        // A CarWheelCollider attaches the car to the right wheel once, with isWheelR guarding
        // against repeats from stay calls. The wheel's AutoWheelR starts turning, and any left
        // wheel reference is dropped, so only one wheel drives the car.
        if (!carContorl.isWheelR
            && other.transform.parent.name.Equals("WheelR")
            && other.transform.name.Equals("CarWheelCollider"))
        {
            carContorl.isWheelR = true;
            AutoWheelR autoWheel = other.transform.parent.GetComponent<AutoWheelR>();
            autoWheel.isBeginTurn = true;
            carContorl.autoWheelR = autoWheel;
            carContorl.autoWheelL = null;
            carContorl.carAnimator.PlayOpenDriftingRight();
        }
        if (carContorl.isInQTE
            && !carContorl.isWheelL                                             // 左侧轨道已经QTE结束
            && other.transform.parent.name.Equals("WheelL")
            && other.transform.name.Equals("PrepareCollider")
            )
        {
            carContorl.carAnimator.PlayOpenDriftingLeft();
            carContorl.carEffect.OpenWheelSpark();
            carContorl.SynchronizationShadow();
        }
        // Same attachment for the left wheel: isWheelL guards repeats, AutoWheelL starts turning,
        // and the right wheel reference is dropped.
        if (!carContorl.isWheelL
            && other.transform.parent.name.Equals("WheelL")
            && other.transform.name.Equals("CarWheelCollider"))
        {
            carContorl.isWheelL = true;
            AutoWheelL autoWheel = other.transform.parent.GetComponent<AutoWheelL>();
            autoWheel.isBeginTurn = true;
            carContorl.autoWheelL = autoWheel;
            carContorl.autoWheelR = null;
            carContorl.carAnimator.PlayOpenDriftingLeft();
        }
    }

    /// <summary>
    /// 如果能开启S弯轨道QTE
    /// </summary>
    /// <param name="other"></param>
    void GetSWheelQTE(Collider other)
    {
        // 可以触发轮子变化了
        if (other.transform.name.Equals("QTECollider")
            && other.transform.parent.tag.Equals("SWheel")
            && !carContorl.IsCarSuper
            )
        {
            // S-bend QTE, blocked in super state. While a QTE is running it reopens with
            // OpenQTE(2, 0) only when QTETimeScaleCount is not 1; with no QTE running it opens
            // with OpenQTE(2, 1). Both paths set isSheelQTE.
            if (carContorl.isInQTE)
            {
                if (carContorl.QTETimeScaleCount != 1)
                {
                    carContorl.isSheelQTE = true;

                    // 触发器触发
                    carContorl.OpenQTE(2, 0);
                }
            }
            else if (!carContorl.isInQTE)
            {
                carContorl.isSheelQTE = true;

                // 触发器触发
                carContorl.OpenQTE(2, 1);
            }
        }
    }

    /// <summary>
    /// 获得S弯道角度
    /// </summary>
    /// <param name="other"></param>
    void GetSWheel(Collider other)
    {
    }

    /// <summary>
    /// 是否在S弯轨道的固定区域
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool InSWheelPoints(Collider other)
    {
        // True only when the collider's parent is named SWheelPoints0 through SWheelPoints4; the
        // collider must have a parent.
        if (other.transform.parent.name.Equals("SWheelPoints0")
            || other.transform.parent.name.Equals("SWheelPoints1")
            || other.transform.parent.name.Equals("SWheelPoints2")
            || other.transform.parent.name.Equals("SWheelPoints3")
            || other.transform.parent.name.Equals("SWheelPoints4"))
            return true;
        return false;
    }

    /// <summary>
    /// 获取上下坡的高度
    /// </summary>
    /// <param name="other"></param>
    void GetUpDownRoad(Collider other)
    {
        // UpCollider arms the spiral climb. Under UpRoadCollider the target is the collider's own
        // y, which also seeds the step objects; under DownRoadCollider the target is 0 and the
        // step objects are removed. FixedUpdate completes the climb.
        if (other.transform.name.Equals("UpCollider"))
        {
            if (other.transform.parent.name.Equals("UpRoadCollider"))
            {
                float hight = other.transform.position.y;
                carContorl.brain.createObj.InitStepCreateObj(hight);

                upGroudHight = hight;
                isUpSpiralSlope = true;
            }
            else if (other.transform.parent.name.Equals("DownRoadCollider"))
            {
                carContorl.brain.createObj.OutStepCreateObj();

                isUpSpiralSlope = true;
                upGroudHight = 0;
            }
        }
        else if (other.transform.name.Equals("UpDownCollider"))
        {
            if (other.transform.parent.name.Equals("UpRoadCollider"))
            {
                // Cars in the outermost lanes ignore this collider: with three lanes only wheelID
                // 1 gets past this check.
                if (carContorl.wheelID >= carContorl.wheelPosX.Length - 1 || carContorl.wheelID <= 0)
                {
                    return;
                }
                // 碰到坡顶了
                if (carContorl.groundHigh == upGroudHight)
                {
                    // Ground already raised to the climb height means the car has reached the top,
                    // so it drops to ground 0 with the common jump camera.
                    carContorl.curCameraType = CarControl.CameraType.OpenJump;
                    carContorl.curJumpCameraType = CarControl.JumpCameraType.Common;

                    carContorl.groundHigh = 0;
                    carContorl.isGoDown = true;
                    carContorl.curJumpStatus = CarControl.JumpStatus.Donw;
                    carContorl.AsynchronizationShadow();
                }
                else
                {
                    // Otherwise the climb is re-armed only when the ramp's x exactly equals the
                    // car's lane x; this float comparison needs the two values to match exactly.
                    if (other.transform.parent.position.x == carContorl.wheelPosX[carContorl.wheelID])
                    {
                        isUpSpiralSlope = true;
                    }
                }
            }
        }
        else if (other.transform.name.Equals("SureDownCollider"))
        {
            if (other.transform.parent.name.Equals("UpRoadCollider"))
            {
                // SureDownCollider always ends the climb. On an up road the car falls to ground 0
                // and AddCheckSlopeCount is called; on a down road its ground becomes the
                // collider's y instead.
                carContorl.AddCheckSlopeCount();
                carContorl.curCameraType = CarControl.CameraType.OpenJump;
                carContorl.curJumpCameraType = CarControl.JumpCameraType.Common;

                carContorl.groundHigh = 0;
                carContorl.isGoDown = true;
                carContorl.curJumpStatus = CarControl.JumpStatus.Donw;
                carContorl.AsynchronizationShadow();
            }
            else if (other.transform.parent.name.Equals("DownRoadCollider"))
            {
                downGroudHight = other.transform.position.y;
                carContorl.groundHigh = downGroudHight;
                carContorl.curCameraType = CarControl.CameraType.OpenJump;
                carContorl.curJumpCameraType = CarControl.JumpCameraType.Common;

                carContorl.isGoDown = true;
                carContorl.curJumpStatus = CarControl.JumpStatus.Donw;
                carContorl.AsynchronizationShadow();
            }
        }
    }

    void GetSpecialDownSlope(Collider other)
    {

    }

    /// <summary>
    /// 碰到障碍物
    /// </summary>
    /// <param name="other"></param>
    void GetBarrier(Collider other)
    {
        // Tagged barriers damage the car only when it is not super or road king and the rigidbody
        // still has gravity off. The knock-away always follows, with a forward force of speed
        // times 4000; the box handler uses moveSpeedS.
        if (other.transform.tag.Equals("Barrier"))
        {
            if (!other.rigidbody.useGravity && !carContorl.IsCarSuper && !carContorl.IsCarRoadKing)        // 如果的确开启了物理引擎
            {
                carContorl.SubCarHp(CarControl.SubCarType.FixedDamage, other.GetComponent<BarrierControl>().atk, CarControl.SubCarLogType.AmpactBarrier);
                if (carContorl.carHp <= 0)
                {
                    carContorl.ChangeDieState(CarControl.DieStateDir.Front);
                    return;
                }
                carContorl.cFollow.OpenCollideShockTail();
            }

            Rigidbody rigidbody = other.GetComponent<Rigidbody>();

            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;

            float GKMoveSpeed = Random.Range(-1000, 1000);
            float GKMoveHigh = carContorl.speed * 4000;
            rigidbody.AddForce(GKMoveSpeed, 0, GKMoveHigh);

            // 生涯任务
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddLimitBarCount(1);
            }
        }
    }

    /// <summary>
    /// 获得加速带
    /// </summary>
    /// <param name="other"></param>
    void GetAcceleratingRibbon(Collider other)
    {
        // Matched by tag. Outside newbie mode it plays the tutorial once per profile, otherwise
        // the normal voice. The boost itself, OpenInAcceleratingRibbon with 2.0, applies in every
        // mode.
        if (other.transform.tag.Equals("AcceleratingRibbon"))
        {
            if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie)
            {
                if (!StaticInfo.Setting.isInsAcc
                    && StaticInfo.GamingMusicSource.isFirstOver)     // 如果没玩过
                {
                    StaticInfo.GamingMusicSource.isFirstOver = false;
                    StaticInfo.GamingMusicSource.PlayFirstTime("AccelerationZone_Instrction");
                    StaticInfo.Setting.isInsAcc = true;
                    FileOperation.SaveProfile();
                }
                else
                {
                    StaticInfo.GamingMusicSource.PlayVoice("AccelerationZone_Nomal", VoiceType.Common);
                }
            }
            StaticInfo.GamingMusicSource.PlayEffect(19, false);

            carContorl.OpenInAcceleratingRibbon(2.0F, other.gameObject);
        }
    }

    /// <summary>
    /// 获得减速带
    /// </summary>
    /// <param name="other"></param>
    void GetDecelerationStrip(Collider other)
    {
        if (other.name.Equals("DecelerationStripCollider"))
        {
            // Strips act only on a car that is on the road: not flying, not jumping, and not on
            // the rotation ramp. The sound plays only after all three checks pass.
            if (carContorl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait)
            {
                return;
            }

            if (carContorl.curJumpStatus != CarControl.JumpStatus.Common)
            {
                return;
            }

            if (carContorl.curJumpDynamiteType != CarControl.JumpDynamiteType.Wait)
            {
                return;
            }
            else
            {
                StaticInfo.GamingMusicSource.PlayEffect(18, false);
            }

            if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie)
            {
                if (!StaticInfo.Setting.isInsDeacc
                    && StaticInfo.GamingMusicSource.isFirstOver)
                {
                    StaticInfo.GamingMusicSource.isFirstOver = false;
                    StaticInfo.GamingMusicSource.PlayFirstTime("Deceleratio_Instrction");
                    StaticInfo.Setting.isInsDeacc = true;
                    FileOperation.SaveProfile();
                }
                else
                {
                    StaticInfo.GamingMusicSource.PlayVoice("Deceleratio_Nomal", VoiceType.Common);
                }
            }

            carContorl.OpenInDecelerationStrip();
            // Counted in carDataStatistics each time the car is slowed by a strip.
            carContorl.carDataStatistics.AddEnterDecelerationCount();
        }
    }

    /// <summary>
    /// 碰到大叉车的叉子
    /// </summary>
    /// <param name="other"></param>
    void GetBigForklift(Collider other)
    {
        // atk is a fraction of max HP, so atk 0.3 with carMaxHp 800 removes 240. The car is
        // stopped dead, and the camera shakes only for the player.
        if (other.transform.name.Equals("BigForklift"))
        {
            // 碰到中间第一层立马扣血
            BarrierControl barrierControl = other.transform.parent.GetComponent<BarrierControl>();
            float hpTemp = barrierControl.atk * carContorl.carMaxHp;
            carContorl.SubCarHp(CarControl.SubCarType.Common, hpTemp, CarControl.SubCarLogType.AmpactBarrier);
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddLimitBarCount(1);
            }
            carContorl.speed = 0;
            if (carContorl.carType == CarControl.CarType.Player)
            {
                carContorl.cFollow.OpenHitShock();
            }

            // 靠左转
            if (carContorl.wheelID <= 0)
            {
                // Steering away: the leftmost lane always turns right and the rightmost always
                // turns left. In between, the car follows its current turn, or flips a coin when
                // it is not turning.
                carContorl.ControlWheelRight();
            }
            else if (carContorl.wheelID >= carContorl.wheelPosX.Length-1)
            {
                carContorl.ControlWheelLeft();
            }
            else if (carContorl.isTurnL)
            {
                carContorl.ControlWheelLeft();
            }
            else if (carContorl.isTurnR)
            {
                carContorl.ControlWheelRight();
            }
            else if (Random.Range(0, 2) == 0)
            {
                carContorl.ControlWheelRight();
            }
            else
            {
                carContorl.ControlWheelLeft();
            }

            // Buttons are locked so the player cannot override the forced turn; ICloseLockBtn
            // unlocks them 0.2 seconds later.
            carContorl.isLockBtn = true;
            StartCoroutine(ICloseLockBtn(carContorl));
        }
    }

    /// <summary>
    /// 稍微屏蔽玩家操作
    /// </summary>
    /// <returns></returns>
    IEnumerator ICloseLockBtn(CarControl carContorl)
    {
        // The car arrives as a parameter, so the unlock applies to the car that was hit. Setting
        // it to null at the end clears only this coroutine's parameter, not the carContorl field.
        yield return new WaitForSeconds(0.2F);
        carContorl.continuousPressWheel = false;
        carContorl.isLockBtn = false;
        carContorl = null;
    }

    /// <summary>
    /// 碰到喷气飞机启动
    /// </summary>
    /// <param name="other"></param>
    void GetAirplaneProp(Collider other)
    {
        if (other.transform.name.Equals("AirplaneProp"))
        {
            // The prop is deactivated rather than destroyed, and it is not removed from propLists.
            carContorl.carEffect.CreateBoxFlicker();
            other.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获得武神甲
    /// </summary>
    /// <param name="other"></param>
    void GetCarksSuper(Collider other)
    {
        // SuperProp counts for the challenge score and the challenge mission. SuperProp1 grants
        // the same OpenSuperStatus(true, 0, 2) without any scoring.
        if (other.transform.name.Equals("SuperProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            if (carContorl.brain.challengeMission != null)
            {
                carContorl.brain.challengeMission.AddCardSuperCount();
            }

            StaticInfo.GamingMusicSource.PlayEffect(9, false);
            carContorl.carEffect.CreateBoxFlicker();
            carContorl.OpenSuperStatus(true, 0, 2);
            Destroy(other.gameObject);
        }

        if (other.transform.name.Equals("SuperProp1"))
        {
            StaticInfo.GamingMusicSource.PlayEffect(9, false);
            carContorl.carEffect.CreateBoxFlicker();
            carContorl.OpenSuperStatus(true, 0, 2);
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获得幽灵卡
    /// </summary>
    /// <param name="other"></param>
    void GetCarksGhost(Collider other)
    {
        // GhostProp scores for the challenge and its mission. GhostProp1 grants the same ghost
        // status with no scoring.
        if (other.transform.name.Equals("GhostProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            if (carContorl.brain.challengeMission != null)
            {
                carContorl.brain.challengeMission.AddCardGhostCount();
            }

            StaticInfo.GamingMusicSource.PlayEffect(8, false);
            carContorl.carEffect.CreateBoxFlicker();
            carContorl.OpenGhostStatus(true, 0);
            Destroy(other.gameObject);
        }

        if (other.transform.name.Equals("GhostProp1"))
        {
            StaticInfo.GamingMusicSource.PlayEffect(8, false);
            carContorl.carEffect.CreateBoxFlicker();
            carContorl.OpenGhostStatus(true, 0);
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获得狂笑牛
    /// </summary>
    /// <param name="other"></param>
    void GetCarksRoadKing(Collider other)
    {
        // Road king has a single prop name, and it always scores when a challenge or challenge
        // mission exists.
        if (other.transform.name.Equals("RoadKingProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            if (carContorl.brain.challengeMission != null)
            {
                carContorl.brain.challengeMission.AddCardRoadKingCount();
            }

            StaticInfo.GamingMusicSource.PlayEffect(7, false);
            carContorl.carEffect.CreateBoxFlicker();
            carContorl.OpenRoadKingStatus(true, 0);
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// 获得红宝石，终极目标=_=
    /// </summary>
    /// <param name="other"></param>
    void GetGemRed(Collider other)
    {
        // Red gems score through AddRedGemScore and count for the career mission, but change no
        // level counter.
        if (other.transform.name.Equals("GemRedProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddRedGemScore();

            StaticInfo.GamingMusicSource.PlayEffect(10, false);
            carContorl.carEffect.CreateBoxFlicker();
            Destroy(other.gameObject);

            // 生涯任务
            PropControl propControl = other.GetComponent<PropControl>();
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    /// <summary>
    /// 获得蓝宝石
    /// </summary>
    /// <param name="other"></param>
    void GetGemBlue(Collider other)
    {
        // Blue gems raise curLevelDiamond and report to TitleAchieveCondition with 9 and 1; unlike
        // most pickups, no sound plays.
        if (other.transform.name.Equals("GemBlueProp"))
        {
            // 挑战赛
            if (carContorl.challengeData != null)
                carContorl.challengeData.AddPickupScore();

            carContorl.brain.curLevelDiamond++;
            TitleAchieveCondition.Dispose(9, 1);
            carContorl.carEffect.CreateBoxFlicker();
            Destroy(other.gameObject);

            // 生涯任务
            PropControl propControl = other.GetComponent<PropControl>();
            CareerMission careerMission = StaticInfo.brain.careerMission;
            if (careerMission != null)
            {
                careerMission.AddScore(careerMission.addPutScore);
                careerMission.AddGatherCount(propControl.propSignID);
                careerMission.AddPickEndPropCount(carContorl);
                careerMission.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    void GetBranch(Collider other)
    {
        // BranchColliderR ends a branch only when one is active. BranchColliderL toggles
        // isInBranch and calls InBranch on both transitions.
        if (other.transform.name.Equals("BranchColliderR"))
        {
            if (carContorl.brain.createRoad.isInBranch)
            {
                carContorl.brain.createRoad.InBranch();
                carContorl.brain.createRoad.isInBranch = false;
            }

            carContorl.carEffect.SetSpeedLinesPos(CarEffect.ChangeSpeedLinesType.MoveLeft);
            carContorl.curBranchType = CarControl.BranchType.Right;
            // Each branch collider carries its own lane x positions, which replace wheelPosX.
            // wheelID then indexes the new array, so its length has to cover the car's current
            // wheelID.
            carContorl.wheelPosX = other.GetComponent<BranchCollider>().wheelPosX;
        }

        if (other.transform.name.Equals("BranchColliderL"))
        {
            if (carContorl.brain.createRoad.isInBranch)
            {
                carContorl.brain.createRoad.isInBranch = false;
            }
            else
            {
                carContorl.brain.createRoad.isInBranch = true;
            }
            carContorl.brain.createRoad.InBranch();

            carContorl.carEffect.SetSpeedLinesPos(CarEffect.ChangeSpeedLinesType.MoveRight);
            carContorl.curBranchType = CarControl.BranchType.Left;
            carContorl.wheelPosX = other.GetComponent<BranchCollider>().wheelPosX;
        }

        if (other.transform.name.Equals("BranchColliderEnd"))
        {
            carContorl.carEffect.SetSpeedLinesPos(CarEffect.ChangeSpeedLinesType.Middle);
            carContorl.curBranchType = CarControl.BranchType.Noting;
            carContorl.wheelPosX = other.GetComponent<BranchCollider>().wheelPosX;
        }
    }

    protected void GetIsLockTurn(Collider other,bool b)
    {
        // Enter and stay pass true and exit passes false, so the buttons stay locked while the car
        // overlaps a LockTurnCollider.
        if (other.transform.name.Equals("LockTurnCollider"))
        {
            carContorl.isLockBtn = b;
        }
    }

	/// <summary>
	/// 海上火焰
	/// </summary>
	/// <param name="other"></param>
	protected virtual void GetSeaFire(Collider other){
		// The damage rate is read from BarrierControl.atk only on first entry; without a
		// BarrierControl the car is never marked as inside. Exit clears the flag, so entering
		// again reads the rate again.
		if (other.transform.tag.Equals("SeaFire")) {
			if(carContorl != null){
				if(!carContorl.carInSeaFireLogic.GetIsEnterSeaFire()){
					BarrierControl barrierControl = other.GetComponent<BarrierControl>();
					if(barrierControl !=null){
						carContorl.carInSeaFireLogic.SetSecondHurtRatet(barrierControl.atk);
						carContorl.carInSeaFireLogic.SetIsEnterSeaFire(true);
					}
				}
			}
		}
	}
	/// <summary>
	/// 退出海上火焰
	/// </summary>
	/// <param name="other"></param>
	protected virtual void ExitSeaFire(Collider other){
		if(other.transform.tag.Equals("SeaFire")){
			if(carContorl != null){
				carContorl.carInSeaFireLogic.SetIsEnterSeaFire(false);
			}
		}
	}


	/// <summary>碰到交通路障</summary>
	protected virtual void GetHurdleBarrier(Collider other)
	{
		// Requires a rigidbody. This handler never turns gravity on, and it zeroes the hurdle's hp
		// on every matching contact, even in ghost or super state.
		if (other.name.Equals("HurdleBarrier") && !other.rigidbody.useGravity)
		{
			BarrierControl barrierInfo = other.GetComponent<BarrierControl>();
			if (barrierInfo != null)
			{
				barrierInfo.hp = 0;
			}

			if (carContorl != null)
			{
				if (!carContorl.IsCarSuper && !carContorl.IsCarGhost  && !carContorl.IsCarRoadKing) 
				{
					carContorl.SubCarHp(CarControl.SubCarType.FixedDamage, other.GetComponent<BarrierControl>().atk, CarControl.SubCarLogType.AmpactBarrier);

					// When CheckCarHP returns true, handling ends before any slowdown. Otherwise a
					// 0.5 second slowdown at ratio 0.3 starts, unless one is already running.
					if(carContorl.CheckCarHP()){ return; }

					if (!carContorl.carCalfRound.GetIsCalfRound())
					{
						carContorl.carCalfRound.SetRoundTime(0.5F, hurdleDecelerateRatio);
					}
				}
			}
		}
	}
	/// <summary>碰到大象香蕉</summary>
	protected virtual void GetBangaloreBarrier(Collider other)
	{
		if (other.transform.name.Equals("BangaloreBarrier"))
		{
			Rigidbody body = other.rigidbody;
			if (body != null && !body.useGravity)		// 如果的确开启了物理引擎
			{
				body.useGravity = true;
				body.isKinematic = false;

				BarrierControl barrierInfo = other.GetComponent<BarrierControl>();
				if (barrierInfo != null)
				{
					barrierInfo.PlayExplode();
				}

				if (carContorl != null)
				{
					if (!carContorl.IsCarSuper && !carContorl.IsCarGhost  && !carContorl.IsCarRoadKing) 
					{
						// Without a BarrierControl the damage is 500. An atk strictly between 0
						// and 1 is a fraction of max HP, so 0.2 with carMaxHp 1000 deals 200; an
						// atk of 1 or more is flat damage.
						float atk = barrierInfo == null ? 500 : barrierInfo.atk;
						if (atk > 0 && atk < 1)
						{
							atk *= carContorl.carMaxHp;
						}

						carContorl.SubCarHp(CarControl.SubCarType.FixedDamage, atk, CarControl.SubCarLogType.AmpactBarrier);

						if(carContorl.CheckCarHP()){ return; }
						// No slowdown while jumping, but the damage above has already been
						// applied.
						if(carContorl.IsInJumpState()){ return; }

						if (!carContorl.carCalfRound.GetIsCalfRound())
						{
							carContorl.carCalfRound.SetRoundTime(1, bangaloreDecelerateRatio);
						}
					}
				}
			}
		}
	}

	/// <summary>碰到水泥墙障碍</summary>
	protected virtual void GetConcreteWallBarrier(Collider other)
	{
		if (other.transform.name.Equals("ConcreteWallBarrier"))
		{
			Rigidbody body = other.rigidbody;
			if (body != null && !body.useGravity)		// 如果的确开启了物理引擎
			{
				body.useGravity = true;
				body.isKinematic = false;

				BarrierControl barrierInfo = other.GetComponent<BarrierControl>();
				// Flat damage from atk, or 100 without a BarrierControl. The collapse animation
				// plays before the damage is applied.
				float atk = barrierInfo == null ? 100 : barrierInfo.atk;

				if (barrierInfo != null)
				{
					barrierInfo.PlayCollapse();
				}

				if (carContorl != null)
				{
					if (!carContorl.IsCarSuper && !carContorl.IsCarGhost  && !carContorl.IsCarRoadKing) 
					{
						carContorl.SubCarHp(CarControl.SubCarType.FixedDamage, atk, CarControl.SubCarLogType.AmpactBarrier);

						if(carContorl.CheckCarHP()){ return; }

						if (!carContorl.carCalfRound.GetIsCalfRound())
						{
							carContorl.carCalfRound.SetRoundTime(0.5F, ConcreteWallDecelerateRatio);
						}
					}
				}
			}
		}
	}

	/// <summary>碰到水泥墙</summary>
	protected virtual void GetConcreteBarrier(Collider other)
	{
		if (other.transform.name.Equals("ConcreteBarrier"))
		{
			if (carContorl != null)
			{
				// Sets the flag and a decelerate time of 2 once. Repeats from OnTriggerStay do
				// nothing until exit clears the flag and sets the time back to 0.
				if (!carContorl.carConcreteLogic.GetIsEnterConcrete())
				{
					carContorl.carConcreteLogic.SetIsEnterConcrete(true);
					carContorl.carConcreteLogic.SetDecelerateTime(2);
				}
			}
		}
	}
	protected virtual void ExitConcreteBarrier(Collider other)
	{
		if (other.name.Equals("ConcreteBarrier"))
		{
			if (carContorl != null)
			{
				carContorl.carConcreteLogic.SetIsEnterConcrete(false);
				carContorl.carConcreteLogic.SetDecelerateTime(0);
			}
		}
	}

	/// <summary>碰到火山爆发</summary>
	protected virtual void GetEruption(Collider other)
	{
		if (other.transform.name.Equals("EruptionCollider"))
		{
			if (carContorl != null)
			{
				// Only the entry flag on carInEruptionLogic is set here, once; ExitEruption clears
				// it.
				if (!carContorl.carInEruptionLogic.GetIsEnterSeaFire())
				{
					carContorl.carInEruptionLogic.SetIsEnterSeaFire(true);
				}
			}
		}
	}
	/// <summary>退出火山爆发</summary>
	protected virtual void ExitEruption(Collider other)
	{
		if (other.name.Equals("EruptionCollider"))
		{
			if (carContorl != null)
			{
				carContorl.carInEruptionLogic.SetIsEnterSeaFire(false);
			}
		}
	}

	/// <summary>碰到加特林炮弹</summary>
	protected virtual void GetGatlingGun(Collider other)
	{
		// isInGatlingGun is set on every contact. The collider is stored and the first spark shown
		// only when the car's gatling logic is not already marked as inside.
		if (other.transform.name.Equals("GatlingGunCollider"))
		{
			if (carContorl != null)
			{
				isInGatlingGun = true;
				if (!carContorl.carInGatlingGunLogic.GetIsEnterGatlingGun())
				{
					gatlingGunCollider = other;
					carContorl.carInGatlingGunLogic.SetIsEnterGatlingGun(true);

					// 小车受伤了
					Vector3 cpob = other.ClosestPointOnBounds(carContorl.transform.position);
					CreateHurtEffect(cpob);
				}
			}
		}
	}

	/// <summary>退出加特林炮弹</summary>
	protected virtual void ExitGatlingGun(Collider other)
	{
		if (other.transform.name.Equals("GatlingGunCollider"))
		{
			ExitGatlingGunLogic();
		}
	}

	/// <summary>
	/// 设置脱离加特林炮弹
	/// </summary>
	public void ExitGatlingGunLogic()
	{
        // Public so other code can also end the hit state. The timer is reset so the next contact
        // starts a fresh interval, while gatlingGunCollider keeps its previous value.
        if (carContorl != null)
        {
            carContorl.carInGatlingGunLogic.SetIsEnterGatlingGun(false);
            isInGatlingGun = false;
            curShowTime = 0;
        }

	}

	/// <summary>
	/// 加特林碰撞计算
	/// </summary>
	private void ShowEffectLogic()
	{
		if (isInGatlingGun)
		{
			// FixedUpdate calls this, so Time.deltaTime here is the fixed timestep: with 0.02 and
			// showInterval 1, a spark appears every 50 steps while the car stays in contact.
			curShowTime += Time.deltaTime;
			if (curShowTime >= showInterval)
			{
				curShowTime = 0;
				if (gatlingGunCollider != null)
				{
					Vector3 cpob = gatlingGunCollider.ClosestPointOnBounds(carContorl.transform.position);
					CreateHurtEffect(cpob);
				}
			}
		}
	}

	/// <summary>
	/// 创造特效
	/// </summary>
	protected void CreateHurtEffect(Vector3 cpob)
	{
		// Positions the spark from CreateSpark at a random offset around cpob, with x within ±0.5
		// and y from 0.8 to 1, and parents it to the car so it moves with it. A null spark is
		// skipped.
		GameObject sparkObj = carContorl.carEffect.CreateSpark();
		for (int i = 0; i < 4; i++ )
		{
            if (sparkObj != null)
            {
                float x = UnityEngine.Random.Range(-0.5F, 0.5F);
                float y = UnityEngine.Random.Range(0.8F, 1);

                sparkObj.transform.position = cpob + new Vector3(x, y, 0);
                sparkObj.transform.parent = carContorl.transform;
            }
		}
	}

	/// <summary>
	/// 设置间隔时间
	/// </summary>
	public void SetShowGatlingGunEffectInterval(float time)
	{
		// Zero or negative times are ignored, leaving the previous interval in place.
		if (time > 0)
		{
			showInterval = time;
		}
	}


	/// <summary>
	/// 判断是无尽模式否
	/// </summary>
	/// <returns></returns>
	private bool IsEndlessModel()
	{
		// 无尽模式和火线冲刺模式
		if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge 
            || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
		{
			return true;
		}
		return false;
	}


    /// <summary>
    /// 幽灵卡碰撞超车对象
    /// </summary>
    /// <param name="other"></param>
    void GhostOvetaks(Collider other)
    {
        // A BodyCollider whose parent has NpcControl starts an overtake only while the car is in
        // ghost state; the collider must have a parent.
        if (other.transform.name.Equals("BodyCollider"))
        {
            NpcControl npcControl = other.transform.parent.GetComponent<NpcControl>();
            if (npcControl != null && carContorl.IsCarGhost)
            {
                carContorl.OpenGhostOvertakeCar(npcControl.gameObject);
            }
        }
    }
}
