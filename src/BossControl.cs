/*
 * Runs a boss vehicle that stays ahead of the player's car, shifts between lanes indexed into
 * wheelPosX (index 2 is treated as the center), fires a randomly chosen weapon on a cooldown, and
 * runs a charge sequence and an anger-triggered ramming sequence. Hit points live either locally
 * in carHp (AloneBoss) or in the server-fed StaticInfo.worldBossCallBackHp (NetBoss). Start
 * registers with the socket network and subscribes to the global QTE crit event, then
 * InitAloneBossData or InitBossData must load stats from the StaticInfo tables. FixedUpdate drives
 * each step: it resets state on death, runs the death sequence, ticks the shake, HP bar, anger,
 * execute-phase, warning and cooldown timers, and dispatches on curBeginType and curType before
 * lane and speed movement. Damage enters through the SubHp overloads, which either subtract
 * defense locally or count hits and report them with HitBOSS, with the server's replies handled in
 * Process.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Boss控制器
/// </summary>
public class BossControl : MonoBehaviour, INetworkProcessor {

    /// <summary>
    /// Boss类型
    /// </summary>
    public enum Type {
        /// <summary>
        /// Picks the movement routine while curBeginType is Common: Common keeps the boss within
        /// the distance window, Charge runs ChargeLogic, and SpecialSpeedcollision runs the ramming
        /// QTE routine.
        /// </summary>
        Common,
        Charge,
        SpecialSpeedcollision
    }

    /// <summary>
    /// Chooses the HP source and reporting path. NetBoss reads HP from
    /// StaticInfo.worldBossCallBackHp and reports hits to the server. AloneBoss keeps HP in carHp
    /// and subtracts damage locally. InitBossData and InitAloneBossData set it.
    /// </summary>
    public enum BossModel {
        NetBoss,
        AloneBoss
    }

    /// <summary>
    /// 进入类型
    /// </summary>
    public enum BeginType {
        /// <summary>
        /// In plays the entry with effects and camera, NotIn waits on a 2.5 s timer, Wait holds
        /// distance until the enter animation reports its end, and Common is the fighting state
        /// that fires weapons.
        /// </summary>
        In,
        NotIn,
        Common,
        Wait
    }

    /// <summary>
    /// boss类型
    /// </summary>
    public enum BossType {
        /// <summary>
        /// Selects the stat table read by the Init methods, the components fetched in Start, the
        /// charge stop offsets and the weapon pool built in FireRandAttack.
        /// </summary>
        Boss,
        Boss2,
        Boss3
    }


    /// <summary>
    /// 冲锋状态
    /// </summary>
    public enum BossChargeStatus {
        /// <summary>
        /// The charge normally runs MoveRoad, CDTime, Charge, then either Return back to MoveRoad
        /// for another run, or OpenShockWave followed by EndReturn after the last run. ColliderTurn
        /// waits 0.5 s and then branches the same way Charge does.
        /// </summary>
        MoveRoad,
        CDTime,
        Charge,
        ColliderTurn,
        Return,
        EndReturn,
        OpenShockWave,
    }

    /// <summary>
    /// 特技撞击状态
    /// </summary>
    public enum BossSpecialStatus {
        /// <summary>
        /// The ramming routine moves Wait to Near, Rebound back to Near after 1 s, and Hold to
        /// Return after 8 s or when HP runs out. Return then finishes the whole sequence.
        /// </summary>
        Wait,
        Near,
        Hold,
        Return,
        Rebound
    }

    /// <summary>
    /// Click waits out stageInAngerStatTime and then centers the boss. Start opens the ramming
    /// sequence on the next step. Wait is idle and is the only value that IsFinishFire accepts.
    /// </summary>
    private enum AngerType {
        Click,
        Wait,
        Start,
        Ing
    }

    /// <summary>
    /// Built at the end of Start. FixedUpdate calls its Update on every step, and both the death
    /// check and IsFinishFire wait on IsOverExexuteSkillAction.
    /// </summary>
    public BossExecuteManager executeManager; //skill

    /// <summary>
    /// Boss类型
    /// </summary>
    public BossType curBossType;

    /// <summary>
    /// 小脑
    /// </summary>
    [HideInInspector]
    public Brain brain { get; set; }

    /// <summary>
    /// When true, FixedUpdate returns before doing any work, so the boss neither moves nor runs
    /// timers.
    /// </summary>
    [HideInInspector]
    public bool isStaticBoss {get;set;}

    /// <summary>
    /// Boss类型管理
    /// </summary>
    public BossPattern pattern;

    /// <summary>
    /// boss进入类型
    /// </summary>
    [HideInInspector]
    public BeginType curBeginType { get; set; }
    /// <summary>
    /// Switched to Charge by ChangeCharge and to SpecialSpeedcollision by
    /// OpenSpecialSpeedcollision. ResetState and ResetChargeState return Charge to Common.
    /// </summary>
    [HideInInspector]
    public Type curType { get; set; }

    /// <summary>
    /// 是否开启AI
    /// </summary>
    [HideInInspector]
    public bool isOpenAI { get; set; }

    

    /// <summary>
    /// For NetBoss, BossHpShowLogic overwrites this every step with the server value. For
    /// AloneBoss, only SubHp lowers it, and it is clamped at 0.
    /// </summary>
    [HideInInspector]
    public double carHp { get; set; }

    [HideInInspector]
    public double carMaxHp { get; set; }

    /// <summary>
    /// Subtracted from incoming attack in the AloneBoss branch of SubHp and in CalculateOtherSubHp.
    /// </summary>
    [HideInInspector]
    public float carDef { get; set; }

    /// <summary>
    /// The state logic rewrites this each step relative to carContorl.speed, and CarSpeedChange
    /// then integrates it. During a charge it is set negative so the boss moves backward toward the
    /// car.
    /// </summary>
    [HideInInspector]
    public float speed { get; set; }

    /// <summary>
    /// Forward distance that CarSpeedChange translates the boss by on each FixedUpdate.
    /// </summary>
    [HideInInspector]
    private float moveSpeedS { get; set; }

    /// <summary>
    /// Limits the acceleration curve in CarSpeedChange. Entry sets it to 2.5 times the car's
    /// maximum so the boss can overtake, and distance keeping drops it to 0.2 times when the boss
    /// is too far ahead.
    /// </summary>
    [HideInInspector]
    public float maxSpeed { get; set; }

    /// <summary>
    /// Start sets this to three times the car's acceleration.
    /// </summary>
    [HideInInspector]
    public float acceleration { get; set; }

    /// <summary>
    /// Start sets this to 50. In Common mode the boss slows once it is more than this far ahead of
    /// the car in z.
    /// </summary>
    public float keepMaxDistance { get; set; }

    /// <summary>
    /// Start sets this to 45. In Common mode the boss speeds up once it is closer than this in z,
    /// so it settles 45 to 50 units ahead.
    /// </summary>
    public float keepMinDistance { get; set; }

    /// <summary>
    /// 主车对象
    /// </summary>
    public CarControl carContorl;

    /// <summary>
    /// BOSS变形
    /// </summary>
    public BossVariant bossVariant;

    /// <summary>
    /// boss模式
    /// </summary>
    private BossModel curBossModel;

    #region -------------------------BOSS消失进场--------------------------
    /// <summary>
    /// Countdown for the NotIn entry. When it expires, the boss and the car are snapped to lane 2
    /// and the state becomes Common.
    /// </summary>
    private float notInCDTime;
    /// <summary>
    /// Ensures the enter animation and enter effect start only once, after the first 2 s of game
    /// time.
    /// </summary>
    private bool isInitEnter = true;
    #endregion

    #region --------------------------BOSS动画--------------------------
    public BossAnimator bossAnim;
    #endregion

    #region ---------------------------BOSS武器---------------------------
    public BossWeapon bossWeapon;
    #endregion

    /// <summary>
    /// Active only while the entry state is In.
    /// </summary>
    public GameObject haedTigger;

    public GameObject[] colliderTiggers;

    /// <summary>
    /// Every element is toggled together by SuperEffect. They are on during entry and off when a
    /// charge ends or is cancelled.
    /// </summary>
    public GameObject[] superEffect;

    /// <summary>
    /// Shown while held QTE damage is landing, and hidden when the ramming sequence returns.
    /// </summary>
    public GameObject tailgateEffect;

    /// <summary>
    /// boss特殊组件
    /// </summary>
    public BossEnterAction bossEnterAction;
    public BossJumpHitAction bossJumpHitAction;
    public BossReleasePlasmaAction bossReleasePlasmaAction;

    /// <summary>
    /// Fetched in Start only for Boss2. GetIsFinishEruptionAction reads it, so a Boss2 without the
    /// component cannot pass the fire checks.
    /// </summary>
    public BossEruptionAction bossEruptionAction;

    #region ------------------------导弹轮位置------------------------
    /// <summary>
    /// 轮子位置
    /// </summary>
    public float[] wheelPosX { get; set; }
    /// <summary>
    /// Lateral speed a lane change starts from. It is 0.05 by default until an Init method or
    /// SetWheelDefaultValue replaces it.
    /// </summary>
    private float DefaultWheelSpeed;
    /// <summary>
    /// Current lateral step. It grows by addWheelSpeed per step up to wheelSpeed and resets to the
    /// default on arrival.
    /// </summary>
    private float curWheelSpeed;
    private float addWheelSpeed;
    /// <summary>
    /// 是否向右
    /// </summary>
    private bool isTurnR;
    /// <summary>
    /// 是否向左
    /// </summary>
    private bool isTurnL;

    /// <summary>
    /// 预警
    /// </summary>
    private bool isBossWarn;
    /// <summary>
    /// Seconds left before BossWarnLogic hides the warning sprite.
    /// </summary>
    private float bossWarnTime;
    #endregion


    /// <summary>
    /// Seconds of death effects. Start sets it to 2, and when it runs out FixedUpdate returns the
    /// play state to common on every step.
    /// </summary>
    [HideInInspector]
    public float bossDiebombShowTime { get; set; }
    /// <summary>
    /// When true, AngerDispose exits before reading anger.
    /// </summary>
    [HideInInspector]
    public bool isStopAnger { get; set; }
    [HideInInspector]
    public bool isStopFire { get; set; }

    /// <summary>
    /// Created in Start at a per-type screen offset. SubHpOtherAction returns early while it is
    /// null, so no number or anger is produced before Start.
    /// </summary>
    private HurtNumController hurtNumController { get; set; }

    #region ----------------------死亡----------------------
    /// <summary>
    /// Each object is activated by DieEffect during the death window.
    /// </summary>
    public GameObject[] dieBombEffect;
    [HideInInspector]
    public bool isBossDie { get; set; }
    #endregion

    #region ----------------------boss真实伤害----------------------
    /// <summary>
    /// Start fills its bar to 1.
    /// </summary>
    public OtherHpItem bossHpItem;
    #endregion

    #region --------------------------武器攻击--------------------------
    /// <summary>
    /// Seconds between random weapon picks, loaded by the Init methods.
    /// </summary>
    [HideInInspector]
    public float bossAtkCDTime { get; set; }
    /// <summary>
    /// Countdown toward the next pick. It only decreases while IsFinishFire is true, so time spent
    /// inside an attack does not count.
    /// </summary>
    private float curbossAtkCDTime;
    //武器使用状态
    [HideInInspector]
    public bool isAllowLaser { get; set; }
    [HideInInspector]
    public bool isAllowGuidedMissile { get; set; }
    [HideInInspector]
    public bool isAllowMine { get; set; }
    [HideInInspector]
    public bool isAllowBossNpc { get; set; }
    [HideInInspector]
    public bool isAllowCharge { get; set; }

    [HideInInspector]
    public bool isAllowEruption { get; set; }
    [HideInInspector]
    public bool isAllowPlasma { get; set; }
    [HideInInspector]
    public bool isAllowJumpHit { get; set; }
    [HideInInspector]
    public bool isAllowGaltingGun { get; set; }
    #endregion

    #region --------------------------boss特殊震屏--------------------------
    /// <summary>
    /// Set on each death step. ShockCameraLogic consumes it to restart the 3 s shake.
    /// </summary>
    private bool isOpenDieShock;
    /// <summary>
    /// Remaining shake time. While it is above 0, shake on X and Y is applied each step.
    /// </summary>
    private float shockCameraTime;
    #endregion

    #region -------------------------怒气----------------------------
    /// <summary>
    /// Local copy of the play state's anger, clamped to 100 for display.
    /// </summary>
    private float curAnger;
    /// <summary>
    /// Remaining anger-skill cooldown. CallCDSpecialAngerStart starts it and AngerCDTimeLogic
    /// counts it down.
    /// </summary>
    private float curQTEAngerCDTime;
    private AngerType curAngerType = AngerType.Wait;
    /// <summary>
    /// Delay before a Click proceeds. It starts at 1 s and is only decremented, never restored
    /// here.
    /// </summary>
    private float stageInAngerStatTime = 1f;
    private bool isAngerGuideTip = true;
    #endregion

    #region -------------------------追车--------------------------
    private float curSpeed;
    private float curAcceleration;
    private float moveSpeed;
    /// <summary>
    /// Random 1 to 4 s timer for lane drifting, reset by InitCarRandWheel.
    /// </summary>
    private float carRandWheelTime;
    /// <summary>
    /// Lane index that MoveWheelToPlayerCar steps toward while isMoveToPlayer is set.
    /// </summary>
    private int targerWheelId;
    /// <summary>
    /// Stays true while FixedUpdate's call to MoveWheelToPlayerCar reports a lane change in
    /// progress.
    /// </summary>
    public bool isMoveToPlayer;


    #endregion

    #region-------------------------武器AI--------------------------
    /// <summary>
    /// Built once, on the first FireRandAttack, from the allow flags and the boss type. Later
    /// changes to the flags do not alter it.
    /// </summary>
    private List<int> fireAtkList;
    #endregion

    #region -------------------------冲锋--------------------------
    //冲锋数
    private int curChargeCount;
    //冲锋加速
    private float curChargeTime;
    //判断结束时状态回调
    private bool isBossInitReturn = true;
    /// <summary>
    /// Loaded per boss. For Boss1 network data, chargeLastAttack is copied from it.
    /// </summary>
    public float chargeAttack { get; set; }
    /// <summary>
    /// Number of charge runs. ChangeCharge starts the counter at 1, so a value of 3 gives three
    /// runs before the shockwave.
    /// </summary>
    public int chargeCount { get; set; }
    /// <summary>
    /// Seconds the boss waits in its lane (CDTime) before each run.
    /// </summary>
    public float chargeWaitTime { get; set; }
    /// <summary>
    /// Damage dealt to the car once by the final shockwave.
    /// </summary>
    public float chargeLastAttack { get; set; }
    /// <summary>
    /// False from the moment a charge is chosen until EndReturn or a reset completes it. Every fire
    /// check requires it to be true.
    /// </summary>
    private bool isFinishCharge;
    /// <summary>
    /// Only advanced by ChargeLogic, which runs while curType is Charge.
    /// </summary>
    public BossChargeStatus curBossChargeStatus { get; set; }
    //冲锋持续时间(代替碰撞时间持续问题)
    private float bossColliderFalseCDTime;
    //冲锋持续时间代替碰撞时间持续问题)
    private float bossColliderTrueCDTime;
    //冲锋震动效果
    private float shockWaveTime;
    /// <summary>
    /// Makes the shockwave hit the car only once per charge.
    /// </summary>
    private bool isOnlyShockWaveSubHp;
    //冲锋在车轮检测
    private bool isOnlyCheckCarWheelID;
    /// <summary>
    /// Car lane captured once at the start of each MoveRoad pass, so the boss targets where the car
    /// was, not where it moves to.
    /// </summary>
    private int checkCarWheelID;
    /// <summary>
    /// Loaded asynchronously by CreateShockWave. It stays null until the load callback runs, which
    /// is why AloneShockWaveLoigc and OpenShockWaveEffect check it.
    /// </summary>
    private GameObject curShockWaveEffect;
    #endregion

    #region -------------------------speedcollisionQTE--------------------------
    public int speedcollisionHurtLevel { get; set; }

    /// <summary>
    /// Base damage of each held QTE tick, truncated to an integer when loaded.
    /// </summary>
    public int speedcollisionAtk1 { get; set; }
    /// <summary>
    /// Crit chance as a fraction. LongClickQTETimeLogic multiplies it by 100 to compare with a 0 to
    /// 99 roll.
    /// </summary>
    public float speedcollisionAtk2 { get; set; }
    /// <summary>
    /// Multiplier applied to the base tick damage on a crit.
    /// </summary>
    public float speedcollisionAtk3 { get; set; }
    /// <summary>
    /// Flat damage of a single QTE click, applied through the plain SubHp.
    /// </summary>
    public int speedcollisionAtk4 { get; set; }

    private GameObject speedcollisionQTE;
    /// <summary>
    /// Accumulates held time. Every 0.3 s it produces one damage tick and resets to 0.
    /// </summary>
    private float clickQTETime;
    /// <summary>
    /// A value of 0 means not yet computed. LongClickQTETimeLogic fills it on first use, and
    /// CalculateAngerSubHp reads it as is.
    /// </summary>
    private float QTECriticalStrikeOdds;
    /// <summary>
    /// One-second transition in the Wait phase of ramming, before the camera switches.
    /// </summary>
    private float speedcollisionExcessiveTime;
    /// <summary>
    /// Set by OpenSpecialSpeedcollision so the boss lane is forced to center once at the start of
    /// ramming.
    /// </summary>
    private bool isBossMoveSpeedcollision;

    public BossSpecialStatus curBossSpecialStatus { get; set; }
    public int specialReboundCount { get; set; }
    /// <summary>
    /// Time spent in Rebound. It returns to Near after 1 s.
    /// </summary>
    private float specialReboundCDTime;
    /// <summary>
    /// Time spent in Hold. Hold ends at 8 s.
    /// </summary>
    private float specialHoldCDTime;
    /// <summary>
    /// Z offset ahead of the car at which Hold pins the boss.
    /// </summary>
    public float specialHoldDis { get; set; }

    #endregion

    #region -------------------------攻击力增加--------------------------
    /// <summary>
    /// Accumulates FixedUpdate time and triggers the attack-increase hooks every 20 s.
    /// </summary>
    private float addWeaponAtkTime;
    private float addHurt;
    #endregion


    #region -------------------网络数据更新-----------------
    //已经上传的Hp
    private int totalSubHP;
    /// <summary>
    /// QTE hit count for NetBoss. It is sent as a type 2 batch on reaching 6 or when ramming ends,
    /// while totalSubHP above does the same for gatling hits in batches of 5.
    /// </summary>
    private int tatalQTEHp;
    /// <summary>
    /// Set when a gatling batch is sent and cleared by UploadingTotalSubHpCallBack on the server's
    /// reply.
    /// </summary>
    private bool isUploadingTotalSubHp;
    private bool isUploadingQTETotalSubHp;
    /// <summary>
    /// Fixed per-hit display values for NetBoss taken from StaticInfo by SetAllWeaponAtk, with a
    /// fallback of 1 when not positive.
    /// </summary>
    private float commAtk;
    private float qteAtk;
    /// <summary>
    /// Damage shown for the first tail hit. Alone init loads it from the boss table, and
    /// SetAllWeaponAtk overrides it for network bosses.
    /// </summary>
    private float firstQTEAtk;
    private float qteCrit;
    #endregion

    #region -------------------执行者
    /// <summary>
    /// Once on, CalculateOtherSubHp adds 20 percent of the attack.
    /// </summary>
    private bool isExecutePhaseModel;
    /// <summary>
    /// Delay after entering Common or Wait before the execute phase may be checked.
    /// </summary>
    private float cansExecutePhaseTime;
    /// <summary>
    /// Execute threshold, computed as 30 percent of carMaxHp.
    /// </summary>
    private double executePhaseHp;
    /// <summary>
    /// Lets the execute phase trigger only once per boss.
    /// </summary>
    private bool isCreateExecutePhase = true;
    #endregion
    

    /// <summary>
    /// 死亡减怒气
    /// </summary>
    public float secondSubAnger { get; set; }
    /// <summary>
    /// Accumulates time while the car is dead. Anger drops once per full second.
    /// </summary>
    private float dieSubAngerTime;

    /// <summary>
    /// Must run after brain and carContorl are assigned. Start calls it last, after the per-type
    /// components are fetched.
    /// </summary>
    void CreateExecuteManager()
    {
        executeManager = new BossExecuteManager(brain, this,carContorl);
    }
    #region 复写接口+初始数据+特效/主待机+死亡动画特效+摄像机摇晃
    /// <summary>
    /// Maximum lateral step per FixedUpdate during a lane change. The Init methods for Boss2 and
    /// Boss3 load it from their tables.
    /// </summary>
    private float wheelSpeed = 0.1f;

    /// <summary>
    /// 轮子
    /// </summary>
    [HideInInspector]
    public int wheelID { get; set; }

	/// <summary>
	/// Keeps nudging the car out of the boss lane on death until the car sits in a different lane.
	/// </summary>
	private bool isDieMovePlayer = true;
    /// <summary>
    /// Always reports enabled, so the network dispatcher keeps routing messages here. Assignments
    /// are ignored.
    /// </summary>
    public bool Enabled {
        get{
            return true;
        }
        set{
        }
    }

    /// <summary>
    /// Network dispatcher entry point. It returns true for the three boss commands and false
    /// otherwise. The end flow chains here: UploadingEndBoss sends COPYDEAD, the COPYDEAD reply
    /// sends EndBOSS with the brain's log, and the ENDBOSS reply clears the upload flags, closes
    /// the wait overlay and leaves the scene.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd){
        case CMD.CMD_ENDBOSS:
            UploadingTotalSubHpCallBack();
            NetworkMono.CloseWait();
            UISkipScript.SkipSceneChange(UISkipScript.Type.Boss, UISkipScript.SkipSceneType.ExitGame);
            return true;
        // A reply to any hit report clears both pending-upload flags and, if a QTE upload was
        // pending, the QTE counter.
        case CMD.CMD_HITBOSS:
            UploadingTotalSubHpCallBack();
            return true;
        case CMD.CMD_COPYDEAD:  
            EndBOSS(StaticInfo.Setting.Uid,brain.P2Log());
            return true;
        default:
            return false;
        }
    }

    /// <summary>
    /// 上传Boss数据
    /// </summary>
    public void UploadingEndBoss()
    {
        // Starts the end-of-fight chain described at Process by sending COPYDEAD.
        CopyDead(StaticInfo.Setting.Uid);
    }

    /// <summary>
    /// Ignores hurt and sends attack type 0 with count 0. It sends only when the game model is
    /// Boss.
    /// </summary>
    public void UploadingHit(float hurt)
    {
        if (StaticInfo.GameModel == StaticInfo.ModelType.Boss)
        {
            HitBOSS(StaticInfo.Setting.Uid, 0, 0);
        }
    }


    /// <summary>
    /// Sends without waiting and always returns true. The reply arrives later in Process.
    /// </summary>
    public bool HitBOSS(string uid, int attackType, int atkCount)
    {
        NET_HITBOSS request = new NET_HITBOSS();
        request.uid = uid;
        request.attackType = attackType;
        request.count = atkCount;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_HITBOSS, request);
        return true;
    }

    /// <summary>
    /// The race type is taken from entry 3 of UriUtil.RACE_TYPE, and bossPlay carries the
    /// serialized play log.
    /// </summary>
    public bool EndBOSS(string uid, string play)
    {
        UnityEngine.Debug.LogError("@@@@@@@@@@@@@EndBOSS");
        NET_ENDBOSS request = new NET_ENDBOSS();
        request.uid = uid;
        request.bossPlay = play;
        request.racetype = UriUtil.RACE_TYPE[3];
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_ENDBOSS, request);
        return true;
    }

    /// <summary>
    /// Sends only the uid. The reply triggers EndBOSS.
    /// </summary>
    public bool CopyDead(string uid)
    {
        UnityEngine.Debug.LogError("@@@@@@@@@@@@@CopyDead");
        NET_RACEREQ request = new NET_RACEREQ();
        request.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_COPYDEAD, request);
        return true;
    }

    /// <summary>
    /// Reports atkCount hits as attack type 1.
    /// </summary>
    public void UploadingCommHit(int atkCount) {
        UploadingHit(1,atkCount);
    }

    /// <summary>
    /// For NetBoss, adds the passed atk to the play log's boss damage, reports one type 3 hit and
    /// shows firstQTEAtk. For AloneBoss, it subtracts firstQTEAtk through SubHp, so the passed atk
    /// is not used there.
    /// </summary>
    public void UploadingFirstTailHit(float atk) {
        if (curBossModel == BossModel.NetBoss) {
            ((BossPlay)brain.carContorl.gamelog).boss_damage += (int )atk;
            UploadingHit(3,1);
            SubHpOtherAction(firstQTEAtk);
        }else{
            SubHp(firstQTEAtk);
        }
    }

    /// <summary>
    /// Clears the counter before sending, so QTE hits landing during the send start a new batch.
    /// </summary>
    public void UploadingQTEHit() {
        if (tatalQTEHp > 0) {
            int totalHp = tatalQTEHp;
            tatalQTEHp = 0;
            UploadingHit(2,totalHp);
        }       
    }

    /// <summary>
    /// Sends only in the Boss game model, so other modes never report.
    /// </summary>
    void UploadingHit(int atkType,int atkCount) {
        if (StaticInfo.GameModel == StaticInfo.ModelType.Boss)
        {
            HitBOSS(StaticInfo.Setting.Uid, atkType, atkCount);
        }
    }

    /// <summary>
    /// Reply handler in the TheNet callback style. NetState.ConnectionSuccess means success. On failure, a retry
    /// frame re-sends the matching request through ResetUpdate2 or ResetUpdate3.
    /// </summary>
    private void CallBack(short cmd, NetState code, object data)
    {
        // On success this mirrors Process, except that a COPYDEAD reply sends EndBOSS through
        // TheNet with this method as the callback.
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_ENDBOSS:
                    UnityEngine.Debug.LogError("CMD_ENDBOSS " + CMD.CMD_ENDBOSS);
                    UploadingTotalSubHpCallBack();
                    NetworkMono.CloseWait();
                    UISkipScript.SkipSceneChange(UISkipScript.Type.Boss, UISkipScript.SkipSceneType.ExitGame);
                    break;
                case CMD.CMD_HITBOSS:
                    UploadingTotalSubHpCallBack();
                    break;
                case CMD.CMD_COPYDEAD:
                    TheNet.CreateTheNet(CallBack).EndBOSS(StaticInfo.Setting.Uid, brain.P2Log());
                    break;
            }
        }
        else
        {
            // On failure, a retry frame is shown for each command. The frame for ENDBOSS and
            // COPYDEAD re-sends the request through the socket path.
            switch (cmd)
            {
                case CMD.CMD_HITBOSS:
                    NetworkMonoTip.ShowFrame(code, ResetUpdate);
                    break;
                case CMD.CMD_ENDBOSS:
                    NetworkMonoTip.ShowFrame(code, ResetUpdate2);
                    break;
                case CMD.CMD_COPYDEAD:
                    NetworkMonoTip.ShowFrame(code, ResetUpdate3);
                    break;
            }
        }
    }

    private void ResetUpdate()
    {

    }

    /// <summary>
    /// Re-sends the end request with a fresh copy of the brain's log.
    /// </summary>
    private void ResetUpdate2()
    {
        EndBOSS(StaticInfo.Setting.Uid,brain.P2Log());
    }

    /// <summary>
    /// Re-sends COPYDEAD, restarting the end chain.
    /// </summary>
    private void ResetUpdate3()
    {
        CopyDead(StaticInfo.Setting.Uid);
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    void Start()
    {
        //网络

		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);

        // Distance window for Common mode. The boss aims to sit 45 to 50 units ahead of the car.
        keepMaxDistance = 50f;
        keepMinDistance = 45f;
        curType = Type.Common;
        // Placeholder lateral start speed, which Init or SetWheelDefaultValue replaces for each
        // boss.
        DefaultWheelSpeed = 0.05f;
        curBossChargeStatus = BossChargeStatus.MoveRoad;
        curBossSpecialStatus = BossSpecialStatus.Wait;
        isFinishCharge = true;
        bossDiebombShowTime = 2f;
        isStopAnger = false;
        isStopFire = false;
        // Resets the HP bar to full before any damage arrives.
        bossHpItem.setXueValue(1f);
        // Screen offset for floating damage numbers. Boss and Boss3 use (-300, 10, 0), Boss2 uses
        // (-100, 0, 0).
        Vector3 hurtShowPos = Vector3.one;
        switch (curBossType)
        {
            case BossType.Boss:
                hurtShowPos = new Vector3(-300f, 10f, 0f);
                break;
            case BossType.Boss2:
                hurtShowPos = new Vector3(-100, 0, 0);
                break;
            case BossType.Boss3:
                hurtShowPos = new Vector3(-300f, 10f, 0f);
                break;
        }
        hurtNumController = new HurtNumController(bossHpItem.gameObject, hurtShowPos);
        isBossDie = false;
        // Triple the car's acceleration, so the boss can close gaps faster than the car opens
        // them.
        acceleration = carContorl.acceleration * 3;
        // Rolls the first lane-drift delay.
        InitCarRandWheel();
        // The shockwave prefab loads asynchronously, so curShockWaveEffect is null until the
        // callback runs.
        CreateShockWave();
        // Passes UploadingTotalSubHp to the car's weapon creator, so pending gatling hit counts
        // can be flushed from there.
        StaticInfo.brain.carContorl.createWeapon.AddFinishWeapon(UploadingTotalSubHp);
        // Paired with the unsubscribe in OnDestroy. Without it a destroyed boss would keep
        // receiving crit events.
        CallBackGrobal.DoBossQTECrit += DoQTECrit;
        // Boss2 and Boss3 fetch their skill components here. Boss3 adds the plasma component
        // instead of fetching it, so it is always present for Boss3.
        if (curBossType == BossType.Boss2) {
            bossEruptionAction = GetComponent<BossEruptionAction>();
            bossEnterAction = GetComponent<BossEnterAction>();
        }else if (curBossType == BossType.Boss3) {
            bossEnterAction = GetComponent<BossEnterAction>();
            bossVariant = GetComponent<BossVariant>();
            bossJumpHitAction = gameObject.GetComponent<BossJumpHitAction>();
            bossReleasePlasmaAction = gameObject.AddComponent<BossReleasePlasmaAction>();
        }
        // Last, so the manager is built after brain, carContorl and the components are ready.
        CreateExecuteManager();
    }
    #endregion

    #region boss数据初始化
    /// <summary>
    /// Marks the boss as local, records the execute threshold and loads the per-type table for
    /// bossID.
    /// </summary>
    public void InitAloneBossData(int bossID) {
        curBossModel = BossModel.AloneBoss;
        executePhaseHp = carMaxHp * 0.3;
        switch (curBossType) {
            case BossType.Boss:
                InitAloneBoss1Data(bossID);
            break;
            case BossType.Boss2:
                InitAloneBoss2Data(bossID);
            break;
            case BossType.Boss3:
                InitAloneBoss3Data(bossID);
            break;
        }
    }       

    /// <summary>
    /// Loads Boss1 values from StaticInfo.ModelAloneBoss. HP starts full, at carMaxHp.
    /// </summary>
    private void InitAloneBoss1Data(int bossID) {
        ModelAloneBoss boss = StaticInfo.ModelAloneBoss[bossID];
        carMaxHp = boss.BossMaxHp;
        carHp = carMaxHp;
        carDef = boss.BossDef;
        secondSubAnger = boss.DieSubAnger;

        carContorl.bossPlay.maxHurtAnger = boss.MaxHurtAnger;
        //武器CD时间
        bossAtkCDTime = boss.BossAtkCD;
        curbossAtkCDTime = bossAtkCDTime;
        // The anger-strike attack is truncated to an integer before being stored as a float.
        firstQTEAtk = (int )boss.AngerStrikeAtk;
        //QTE部分
        speedcollisionAtk1 = (int)boss.SpeedcollisionAtk1;
        speedcollisionAtk2 = boss.SpeedcollisionAtk2;
        speedcollisionAtk3 = boss.SpeedcollisionAtk3;
        speedcollisionAtk4 = (int)boss.SpeedcollisionAtk4;
        //热线
        bossWeapon.laserCount = boss.LaserCount;
        bossWeapon.laserAtk = boss.LaserAtk;
        bossWeapon.laserFireTime1 = boss.LaserFireTime1;
        bossWeapon.laserFireTime2 = boss.LaserFireTime2;

        //制导(Boss1)
        bossWeapon.guidedMissileAtk = boss.GuidedMissileAtk;
        bossWeapon.guidedMissileCount = boss.GuidedMissileCount;
        bossWeapon.guidedMissileDis = boss.GuidedMissileDis;
        bossWeapon.guidedMissileInterval = boss.GuidedMissileInterval;
        //地雷
        bossWeapon.mineAtk = boss.MineAtk;
        bossWeapon.mineCount = boss.MineCount;
        bossWeapon.mineDis = boss.MineDis;
        //子NPC
        bossWeapon.childnpc_count_ = boss.BossNpcCount;
        bossWeapon.time_length_ = boss.BossNpcTime;
        bossWeapon.npcBombAtk = boss.NpcBombAtk;
        bossWeapon.npcGatlingAtk = boss.NpcGatlingAtk;
        bossWeapon.npcGuidedMissileAtk = boss.NpcGuidedMissileAtk;
        bossWeapon.npcLaserAtk = boss.NpcLaserAtk;
        //能量冲击
        chargeAttack = boss.ChargeAttack;
        chargeCount = boss.ChargeCount;
        chargeWaitTime = boss.ChargeWaitTime;

        QTEAngerCDTime = boss.QTEAngerCDTime;

        // Each AllowBossWeapon entry enables its weapon only when it is 0. For Boss1 the order is
        // laser, guided missile, mine, child NPC, charge. For example {0,1,0,0,0} enables
        // everything except guided missiles. Indices past 4 are ignored, and a shorter array
        // leaves the remaining flags untouched.
        for (int i = 0; i < boss.AllowBossWeapon.Length; i++) {
            switch (i) {
                case 0:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowLaser = true;
                    }else {
                        isAllowLaser = false;
                    }
                    break;
                case 1:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowGuidedMissile = true;
                    }else {
                        isAllowGuidedMissile = false;
                    }
                    break;
                case 2:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowMine = true;
                    }else {
                        isAllowMine = false;
                    }
                    break;
                case 3:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowBossNpc = true;
                    }else {
                        isAllowBossNpc = false;
                    }
                    break;
                case 4:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowCharge = true;
                    }else {
                        isAllowCharge = false;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Loads Boss2 values from StaticInfo.ModelAloneBoss2, including lane speeds, eruption and the
    /// charge.
    /// </summary>
    private void InitAloneBoss2Data(int bossID) {
        ModelAloneBoss2 boss = StaticInfo.ModelAloneBoss2[bossID];

        carMaxHp = boss.BossMaxHp;
        carHp = carMaxHp;
        carDef = boss.BossDef;
        secondSubAnger = boss.DieSubAnger;

        carContorl.bossPlay.maxHurtAnger = boss.MaxHurtAnger;
        //武器CD时间
        bossAtkCDTime = boss.BossAtkCD;
        curbossAtkCDTime = bossAtkCDTime;
        firstQTEAtk = (int )boss.AngerStrikeAtk;
        //QTE部分
        speedcollisionAtk1 = (int)boss.SpeedcollisionAtk1;
        speedcollisionAtk2 = boss.SpeedcollisionAtk2;
        speedcollisionAtk3 = boss.SpeedcollisionAtk3;
        speedcollisionAtk4 = (int)boss.SpeedcollisionAtk4;
        QTEAngerCDTime = boss.QTEAngerCDTime;

        // The boss starts in the center lane.
        wheelID = 2;
        wheelSpeed = boss.BossWheelSpeed;
        addWheelSpeed = boss.BossAddWheelSpeed;
        DefaultWheelSpeed = boss.BossWheelDefaultSpeed;
        //热线
        bossWeapon.laserCount = UnityEngine.Random.Range(boss.LaserCountField[0],boss.LaserCountField[1]+1);
        bossWeapon.laserAtk = boss.LaserAtk;
        bossWeapon.laserFireTime1 = boss.LaserFireTime1;
        bossWeapon.laserFireTime2 = boss.LaserFireTime2;
        
        //熔浆喷射
        eruptionReleaseInterval = boss.EruptionInterval;
        // The maximum is stored as an exclusive bound (+1), matching how the integer Random.Range
        // is used.
        eruptionMinReleaseCount = boss.EruptionCountField[0];
        eruptionMaxReleaseCount = boss.EruptionCountField[1]+1;
        carContorl.carInEruptionLogic.SetSecondHurt(boss.EruptionAtk);
        //能量冲击
        chargeAttack = boss.AssaultAtk;
        // The charge count is rolled once per init, not per charge.
        chargeCount = UnityEngine.Random.Range(boss.AssaultCountField[0],boss.AssaultCountField[1]+1);
        chargeWaitTime = boss.AssaultInterval;
        chargeLastAttack = boss.AssaultLastAtk;


        // For Boss2 the flag order is laser, charge, eruption. A value of 0 means allowed.
        for (int i = 0; i < boss.AllowBossWeapon.Length; i++) {
            switch (i) {
                case 0:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowLaser = true;
                    }else {
                        isAllowLaser = false;
                    }
                    break;
                case 1:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowCharge = true;
                    }else {
                        isAllowCharge = false;
                    }
                    break;
                case 2:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowEruption = true;
                    }else {
                        isAllowEruption = false;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Loads Boss3 values from StaticInfo.ModelAloneBoss3, including jump hit, plasma and gatling
    /// data.
    /// </summary>
    private void InitAloneBoss3Data(int bossID) {
        ModelAloneBoss3 boss = StaticInfo.ModelAloneBoss3[bossID];

        carMaxHp = boss.BossMaxHp;
        carHp = carMaxHp;
        carDef = boss.BossDef;
        secondSubAnger = boss.DieSubAnger;

        carContorl.bossPlay.maxHurtAnger = boss.MaxHurtAnger;
        //武器CD时间
        bossAtkCDTime = boss.BossAtkCD;
        curbossAtkCDTime = bossAtkCDTime;
        firstQTEAtk = (int )boss.AngerStrikeAtk;
        //QTE部分
        speedcollisionAtk1 = (int)boss.SpeedcollisionAtk1;
        speedcollisionAtk2 = boss.SpeedcollisionAtk2;
        speedcollisionAtk3 = boss.SpeedcollisionAtk3;
        speedcollisionAtk4 = (int)boss.SpeedcollisionAtk4;
        QTEAngerCDTime = boss.QTEAngerCDTime;

        wheelID = 2;
        wheelSpeed = boss.BossWheelSpeed;
        addWheelSpeed = boss.BossAddWheelSpeed;
        DefaultWheelSpeed = boss.BossWheelDefaultSpeed;

        //制导(Boss1)
        bossWeapon.guidedMissileAtk = boss.GuidedMissileAtk;
        bossWeapon.guidedMissileCount = boss.GuidedMissileCount;
        bossWeapon.guidedMissileDis = boss.GuidedMissileDis;
        bossWeapon.guidedMissileInterval = boss.GuidedMissileInterval;

        //闪现攻击
        minJumpHitCount = boss.JumpHitCount[0];
        maxJumpHitCount = boss.JumpHitCount[1]+1;
        jumpHitInterval = boss.JumpHitCD;
        JumpHitBackTime = boss.JumpHitBackTime;
        flashTime = boss.FlashTime;
        JumpHitLastAtk = boss.JumpHitLastAtk;
        JumpHitAtk = boss.JumpHitAtk;  

        //等离子
        minPlasmaCount = boss.PlasmaCountField[0];
        maxPlasmaCount = boss.PlasmaCountField[1]+1;
        plasmaInterval = boss.PlasmaInterval;
        plasmaAtk = boss.PlasmaAtk;
        plasmaKeepSpeed = boss.PlasmaKeepSpeed;
        plasmaThinkTime = boss.PlasmaThinkTime;

        //机炮
        bossWeapon.minGatlingGunTime = boss.GatlingGunTimeField[0];
        bossWeapon.maxGatlingGunTime = boss.GatlingGunTimeField[1];
        bossWeapon.gatlingGunFireInterval = boss.GatlingGunInterval;
        carContorl.carInGatlingGunLogic.SetSecondHurt(boss.GatlingGunAtk);
        carContorl.carInGatlingGunLogic.SetHurtTime(boss.GatlingGunHurtTime);
        carContorl.SetShowGatlingGunEffectInterval(boss.GatlingGunHurtTime);



        // For Boss3 the flag order is guided missile, jump hit, plasma, gatling. A value of 0
        // means allowed.
        for (int i = 0; i < boss.AllowBossWeapon.Length; i++) {
            switch (i) {
                case 0:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowGuidedMissile = true;
                    }else {
                        isAllowGuidedMissile = false;
                    }
                    break;
                case 1:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowJumpHit = true;
                    }else {
                        isAllowJumpHit = false;
                    }
                    break;
                case 2:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowPlasma = true;
                    }else {
                        isAllowPlasma = false;
                    }
                    break;
                case 3:
                    if (boss.AllowBossWeapon[i] == 0) {
                        isAllowGaltingGun = true;
                    }else {
                        isAllowGaltingGun = false;
                    }
                    break;
            }
        }
    }
    #endregion
    #region -------------------网络boss数据初始化---------------------
    /// <summary>
    /// Marks the boss as networked. HP and defense come from the world-boss values in StaticInfo,
    /// and weapon stats come from difficulty-keyed tables.
    /// </summary>
    public void InitBossData() {
        curBossModel = BossModel.NetBoss;
        carMaxHp = StaticInfo.worldBossHp;
        carDef = StaticInfo.worldBossDef;
        carHp = StaticInfo.worldBossCurHp;
        // Seeds the value FixedUpdate reads, so the first step shows the current server HP.
        StaticInfo.worldBossCallBackHp = StaticInfo.worldBossCurHp;
        executePhaseHp = carMaxHp * 0.3;

        // Defaults the difficulty key used to index the weapon tables when none was set.
        if (StaticInfo.worldBossLevelDifficulty == null) {
            StaticInfo.worldBossLevelDifficulty = "1";
        }
        // Runs before the per-type data so that commAtk, qteAtk, firstQTEAtk and qteCrit are in
        // place.
        SetAllWeaponAtk();
        switch (curBossType)
        {
            case BossType.Boss:
                InitBoss1Data();
                break;
            case BossType.Boss2:
                InitBoss2Data();
                break;
            case BossType.Boss3:
                InitBoss3Data();
                break;
        }
    }

    /// <summary>
    /// boss3专属数据
    /// </summary>
    private void InitBoss3Data() {
        // Same fields as the alone Boss3 init, read from the difficulty-keyed table, and every
        // weapon is then allowed.
        ModelBoss3Weapon b3Data = StaticInfo.ModelBoss3Weapon[StaticInfo.worldBossLevelDifficulty];
        secondSubAnger = b3Data.DieSubAnger;

        carContorl.bossPlay.maxHurtAnger = b3Data.MaxHurtAnger;
        //武器CD时间
        bossAtkCDTime = b3Data.BossAtkCD;
        curbossAtkCDTime = bossAtkCDTime;
        QTEAngerCDTime = b3Data.QTEAngerCDTime;
        //qte部分
        speedcollisionAtk1 = (int)b3Data.SpeedcollisionAtk1;
        speedcollisionAtk2 = b3Data.SpeedcollisionAtk2;
        speedcollisionAtk3 = b3Data.SpeedcollisionAtk3;
        speedcollisionAtk4 = (int)b3Data.SpeedcollisionAtk4;
 
        wheelID = 2;
        wheelSpeed = b3Data.BossWheelSpeed;
        addWheelSpeed = b3Data.BossAddWheelSpeed;
        DefaultWheelSpeed = b3Data.BossWheelDefaultSpeed;
        //制导(Boss1)
        bossWeapon.guidedMissileAtk = b3Data.GuidedMissileAtk;
        bossWeapon.guidedMissileCount = b3Data.GuidedMissileCount;
        bossWeapon.guidedMissileDis = b3Data.GuidedMissileDis;
        bossWeapon.guidedMissileInterval = b3Data.GuidedMissileInterval;

        //闪现攻击
        minJumpHitCount = b3Data.JumpHitCount[0];
        maxJumpHitCount = b3Data.JumpHitCount[1]+1;
        jumpHitInterval = b3Data.JumpHitCD;
        JumpHitBackTime = b3Data.JumpHitBackTime;
        JumpHitLastAtk = b3Data.JumpHitLastAtk;
        JumpHitAtk = b3Data.JumpHitAtk;  
        flashTime = b3Data.FlashTime;
        //等离子
        minPlasmaCount = b3Data.PlasmaCountField[0];
        maxPlasmaCount = b3Data.PlasmaCountField[1]+1;
        plasmaInterval = b3Data.PlasmaInterval;
        plasmaAtk = b3Data.PlasmaAtk;
        plasmaKeepSpeed = b3Data.PlasmaKeepSpeed;
        plasmaThinkTime = b3Data.PlasmaThinkTime;

        //机炮
        bossWeapon.minGatlingGunTime = b3Data.GatlingGunTimeField[0];
        bossWeapon.maxGatlingGunTime = b3Data.GatlingGunTimeField[1];
        bossWeapon.gatlingGunFireInterval = b3Data.GatlingGunInterval;
        carContorl.carInGatlingGunLogic.SetSecondHurt(b3Data.GatlingGunAtk);
        carContorl.carInGatlingGunLogic.SetHurtTime(b3Data.GatlingGunHurtTime);
        carContorl.SetShowGatlingGunEffectInterval(b3Data.GatlingGunHurtTime);
        //可用武器
        NetBossAllowWeapon();
    }

    /// <summary>
    /// boss2专属数据
    /// </summary>
    private void InitBoss2Data() {
        ModelBoss2Weapon b2Data = StaticInfo.ModelBoss2Weapon[StaticInfo.worldBossLevelDifficulty];
        secondSubAnger = b2Data.DieSubAnger;

        carContorl.bossPlay.maxHurtAnger = b2Data.MaxHurtAnger;
        //武器CD时间
        bossAtkCDTime = b2Data.BossAtkCD;
        curbossAtkCDTime = bossAtkCDTime;
        QTEAngerCDTime = b2Data.QTEAngerCDTime;
        //qte部分
        speedcollisionAtk1 = (int)b2Data.SpeedcollisionAtk1;
        speedcollisionAtk2 = b2Data.SpeedcollisionAtk2;
        speedcollisionAtk3 = b2Data.SpeedcollisionAtk3;
        speedcollisionAtk4 = (int)b2Data.SpeedcollisionAtk4;
 
        wheelID = 2;
        wheelSpeed = b2Data.BossWheelSpeed;
        addWheelSpeed = b2Data.BossAddWheelSpeed;
        DefaultWheelSpeed = b2Data.BossWheelDefaultSpeed;
        //热线
        bossWeapon.laserCount = UnityEngine.Random.Range(b2Data.LaserCountField[0],b2Data.LaserCountField[1]+1);
        bossWeapon.laserAtk = b2Data.LaserAtk;
        bossWeapon.laserFireTime1 = b2Data.LaserFireTime1;
        bossWeapon.laserFireTime2 = b2Data.LaserFireTime2;
        //熔浆喷射
        eruptionReleaseInterval = b2Data.EruptionInterval;
        eruptionMinReleaseCount = b2Data.EruptionCountField[0];
        eruptionMaxReleaseCount = b2Data.EruptionCountField[1]+1;
        carContorl.carInEruptionLogic.SetSecondHurt(b2Data.EruptionAtk);
        //能量冲击
        chargeAttack = b2Data.AssaultAtk;
        chargeCount = UnityEngine.Random.Range(b2Data.AssaultCountField[0],b2Data.AssaultCountField[1]+1);
        chargeWaitTime = b2Data.AssaultInterval;
        chargeLastAttack = b2Data.AssaultLastAtk;

        //可用武器
        NetBossAllowWeapon();
    }

    /// <summary>
    /// boss1专属数据
    /// </summary>
    private void InitBoss1Data() {
        //历史数据
        ModelBossWeapon weaponData = StaticInfo.ModelBossWeapon[StaticInfo.worldBossLevelDifficulty];
        secondSubAnger = weaponData.DieSubAnger;

        carContorl.bossPlay.maxHurtAnger = weaponData.MaxHurtAnger;
        //武器CD时间
        bossAtkCDTime = weaponData.BossAtkCD;
        curbossAtkCDTime = bossAtkCDTime;
        //qte部分
        speedcollisionAtk1 = (int)weaponData.SpeedcollisionAtk1;
        speedcollisionAtk2 = weaponData.SpeedcollisionAtk2;
        speedcollisionAtk3 = weaponData.SpeedcollisionAtk3;
        speedcollisionAtk4 = (int)weaponData.SpeedcollisionAtk4;
        //热线
        bossWeapon.laserCount = weaponData.LaserCount;
        bossWeapon.laserAtk = weaponData.LaserAtk;
        bossWeapon.laserFireTime1 = weaponData.LaserFireTime1;
        bossWeapon.laserFireTime2 = weaponData.LaserFireTime2;

        //制导(Boss1)
        bossWeapon.guidedMissileAtk = weaponData.GuidedMissileAtk;
        bossWeapon.guidedMissileCount = weaponData.GuidedMissileCount;
        bossWeapon.guidedMissileDis = weaponData.GuidedMissileDis;
        bossWeapon.guidedMissileInterval = weaponData.GuidedMissileInterval;

        //地雷
        bossWeapon.mineAtk = weaponData.MineAtk;
        bossWeapon.mineCount = weaponData.MineCount;
        bossWeapon.mineDis = weaponData.MineDis;

        //子NPC
        bossWeapon.childnpc_count_ = weaponData.BossNpcCount;
        bossWeapon.time_length_ = weaponData.BossNpcTime;
        bossWeapon.npcBombAtk = weaponData.NpcBombAtk;
        bossWeapon.npcGatlingAtk = weaponData.NpcGatlingAtk;
        bossWeapon.npcGuidedMissileAtk = weaponData.NpcGuidedMissileAtk;
        bossWeapon.npcLaserAtk = weaponData.NpcLaserAtk;

        //能量冲击
        chargeAttack = weaponData.ChargeAttack;
        chargeCount = weaponData.ChargeCount;
        chargeWaitTime = weaponData.ChargeWaitTime;
        // For Boss1 the final shockwave hits as hard as each charge run.
        chargeLastAttack = chargeAttack;

        QTEAngerCDTime = weaponData.QTEAngerCDTime;

        //开启所有武器
        NetBossAllowWeapon();
    }

    /// <summary>
    /// Turns on every flag for every type. FireRandAttack later uses only the flags that belong to
    /// the current boss type.
    /// </summary>
    private void NetBossAllowWeapon() {
        isAllowLaser = true;
        isAllowGuidedMissile = true;
        isAllowMine = true;
        isAllowBossNpc = true;
        isAllowCharge = true;
        //第二个
        isAllowEruption = true;
        //第三个
        isAllowPlasma = true;
        isAllowJumpHit = true;
        isAllowGaltingGun = true;

    }

    #endregion

    #region------------------boss进来状态---------------------

    /// <summary>
    /// 改变进入类型
    /// </summary>
    /// <param name="beginType"></param>
	public void ChangeBeginType(BeginType beginType)
	{
        // Stores the new entry state and applies its effects, camera and button state at once.
        // FixedUpdate then acts on the state each step.
        curBeginType = beginType;
        switch (curBeginType)
        {
            case BeginType.In:
                // Boss2 enters without the speed streak effect.
                if(curBossType != BossType.Boss2){
                    SuperEffect(true);
                }
                
                haedTigger.SetActive(true);
                // A cap of 2.5 times the car's maximum lets the boss pass the car during entry.
                maxSpeed = carContorl.maxSpeed * 2.5f;

                //新镜头
                carContorl.SetStrengthenTarget(transform);
                // Switches the camera to look at the boss while it enters.
                carContorl.curCameraType = CarControl.CameraType.OpenLookBoss;
                carContorl.cFollow.isBoosLooking = true;
                carContorl.isBossComeOnNotClickBtn = true;

                // The entry warning lasts 5 s in alone mode and 7 s otherwise.
                if (StaticInfo.GameModel == StaticInfo.ModelType.AloneBoss)
                {
                    OpenBossWarn(5f, "1");
                }
                else {
                    OpenBossWarn(7f, "1");
                }
                break;
            case BeginType.NotIn:
                // Gives the NotIn entry 2.5 s before it switches to Common.
                notInCDTime = 2.5f;

                SuperEffect(false);
                haedTigger.SetActive(false);
                carContorl.cFollow.isBoosLooking = false;
                carContorl.isBossComeOnNotClickBtn = true;
                break;
            case BeginType.Common:
            case BeginType.Wait:
                SuperEffect(false);
                haedTigger.SetActive(false);
                carContorl.cFollow.isBoosLooking = false;
                carContorl.isBossComeOnNotClickBtn = false;

                // Restarts the execute-phase delay each time Common or Wait is entered.
                cansExecutePhaseTime = 3f;
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// Keyboard keys trigger actions directly: C starts a charge if the fire checks pass, X sets
    /// anger to 100, O zeroes carHp, F1 fires guided missiles, F12 jump-hits, F9/F11/F10 prepare
    /// fire indices 0/1/2, F8 moves toward the car's lane and F7 calls bossVariant.Variant.
    /// </summary>
    void Update() {

        if (Input.GetKeyDown(KeyCode.C)) {
            FireCharge();
        }

        if (Input.GetKeyDown(KeyCode.X)) {
            carContorl.bossPlay.anger = 100;
        }

        if (Input.GetKeyDown(KeyCode.O)) {
            carHp = 0;
        }

        if (Input.GetKeyDown(KeyCode.F1)) {
            FireGuided();
        }

        if (Input.GetKeyDown(KeyCode.F12)) {
            CreateJumpHit();
        }

        if (Input.GetKeyDown(KeyCode.F11)) {
            bossAnim.PrepareFire(1);
        }

        if (Input.GetKeyDown(KeyCode.F10)) {
            bossAnim.PrepareFire(2);
        }

        if (Input.GetKeyDown(KeyCode.F9)) {
            bossAnim.PrepareFire(0);
        }

        if (Input.GetKeyDown(KeyCode.F8)) {
            SetTargerWheelId();
        }

        if (Input.GetKeyDown(KeyCode.F7)) {
            bossVariant.Variant();
        }

        if (Input.GetKeyDown(KeyCode.F6)) {

        }
        
    }


    /// <summary>
    /// 脚本销毁
    /// </summary>
    void OnDestroy() {
        // Unregisters from the network so replies stop reaching a destroyed object.
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        CallBackGrobal.DoBossQTECrit -= DoQTECrit;
        // The damage buff is reset to 1 here.
        hurtBuff = 1f;
        // Returns the car's play status to common and clears its QTE and boss-arrival flags.
        if (carContorl != null) {
            if (carContorl.bossPlay != null) {
                carContorl.bossPlay.curStatus = BossPlayingMethod.Status.Common;
            }
            carContorl.isInQTE = false;
            carContorl.isBossComeOnNotClickBtn = false;
        }
        // Gives the skill manager a chance to clean up its own state.
        if (executeManager != null)
        {
            executeManager.OnDestroy();
        }
    }

    /// <summary>
    /// 死亡动画
    /// </summary>
    public void DieAnimation()
    {
        // Plays the death animation if an animator is assigned.
        if (bossAnim != null) {
            bossAnim.PlayDieAnimation();
        }
        
    }

    /// <summary>
    /// BossDie
    /// </summary>
    public void DieEffect()
    {
        // FixedUpdate calls this on every step of the death window, activating each explosion
        // object and scheduling DestroyBoss.
        if (dieBombEffect != null)
        {
            for (int i = 0; i < dieBombEffect.Length; i++)
            {
                dieBombEffect[i].SetActive(true);
            }
        }

        StartCoroutine(DestroyBoss());
    }

    /// <summary>
    /// 销毁摇摆
    /// </summary>
    public IEnumerator DestroyBoss() {
        // Delay before the model is hidden: 1.1 s for Boss and Boss3, 1.15 s for Boss2, 1 s
        // otherwise.
        float destroyTime = 1f;
        switch (curBossType) {
            case BossType.Boss:
                destroyTime = 1.1f;
                break;
            case BossType.Boss2:
                destroyTime = 1.15f;
                break;
            case BossType.Boss3:
                destroyTime = 1.1f;
                break;
        }
        yield return new WaitForSeconds(destroyTime);

        // Hides the animator's object. The boss GameObject itself stays alive.
        bossAnim.animator.gameObject.SetActive(false);
    }

    #region -------------boss声音播放---------------
    /// <summary>
    /// Makes the explosion sound play once even though death runs for many steps.
    /// </summary>
    private bool isOnlyPlayBossBomb = true;
    /// <summary>
    /// boss爆炸
    /// </summary>
    private void PlayBossBombSound() {
        if (isOnlyPlayBossBomb) {
            StaticInfo.GamingMusicSource.PlayEffect(JYMusicClip.EffectType.secneBossBomb,false);
            isOnlyPlayBossBomb = false;
        }
    }
    #endregion

    #region boss复活
    /// <summary>
    /// Applies the resurgence death state to the car only once.
    /// </summary>
    private bool isInitResurgence = true;
    #endregion

    #region -------------boss血条---------------
    /// <summary>
    /// Starts at -1 so the first comparison differs and the HP bar is set on the first step.
    /// </summary>
    private double lastHp = -1;
    #endregion

    #region -------------fixedupdate---------------
    /// <summary>
    /// Per-physics-step driver. It skips everything while static, paused, at game end or without a
    /// car. It then resets, handles death, ticks all timers, applies entry and combat state logic,
    /// and finally moves laterally and forward unless movement is stopped.
    /// </summary>
    void FixedUpdate() {

        if (isStaticBoss)
        {
            return;
        }
        if (StaticInfo.IsPauseGame)  {
            return;
        }

        if (brain.isGameEnd)  {
            return;
        }

        if (carContorl == null) {
            return;
        }
        // Runs first, so weapons and skills are cleared as soon as the car dies or HP reaches 0.
        ResetState();

        // When the world boss is in resurgence mode, the car is put into the front death state
        // once.
        if (StaticInfo.worldBossResurgence && isInitResurgence)  {
            carContorl.ChangeDieState(CarControl.DieStateDir.Front);
            isInitResurgence = false;
        }
        // NetBoss reads the server value and AloneBoss reads carHp, the same rule used in
        // GetBossHp.
        double curHp = 0;
        switch (curBossModel) {
            case BossModel.NetBoss:
                curHp = StaticInfo.worldBossCallBackHp;
                break;
            case BossModel.AloneBoss:
                curHp = carHp;
                break;
        }

        // Ticked before the death check, so a finishing skill can let the death start in the same
        // step.
        executeManager.Update();

        // Death runs only in Common type and after the skill manager is done, so an active ramming
        // sequence delays it.
        if ((curHp <= 0) && curType == Type.Common && executeManager.IsOverExexuteSkillAction()) {
            isBossDie = true;
            isOpenDieShock = true;
            //第一次死亡
            if (isDieMovePlayer) {
                //在车的边上
                if (carContorl.wheelID == wheelID) {
                    //让车离开Boss
                    if (carContorl.wheelID < 2) {
                        // A car in the boss lane is pushed away: lane indices below 2 turn right,
                        // all others turn left.
                        carContorl.OnlyTurnRight();
                    }else {
                        carContorl.OnlyTurnLeft();
                    }
                }
                //不在旁边
                if (carContorl.wheelID != wheelID) {
                    // Once the car is in a different lane, the nudging stops for good.
                    isDieMovePlayer = false;
                    
                }
                // Locks the car's buttons while the death nudge is active.
                carContorl.isLockBtn = true;
            }

            // Counts the death window down from bossDiebombShowTime. After it ends, this block
            // returns to the common play status every step and skips the effects below.
            bossDiebombShowTime -= Time.deltaTime;
            //时间一到退出游戏
            if (bossDiebombShowTime <= 0) {
                carContorl.bossPlay.ReplyStatusCommon();
                return;
            }

            // ResetState runs again so nothing restarts during the death effects.
            PlayBossBombSound();
            ResetState();
            DieAnimation();
            DieEffect();
        }
        
        // These run every step, including during death, so shake, HP bar, warnings and cooldowns
        // stay current.
        ShockCameraLogic();
        BossHpShowLogic();
        AngerStarLogic();
        ExecutePhaseLogic();

        BossWeaponAtkLogic();

        

        BossWarnLogic();

        AngerCDTimeLogic();

        DieSubAnger();

        // One lane step per call. The flag drops when MoveWheelToPlayerCar reports that no lane
        // change remains.
        if (isMoveToPlayer)
        {
            isMoveToPlayer = MoveWheelToPlayerCar(targerWheelId);
        }

        switch (curBeginType)
        {
            case BeginType.In:
                // For the first 2 s of game time the boss only matches the car's speed, and the
                // return skips lane and speed movement.
                if (StaticInfo.GameTime < 2f) {
                    speed = carContorl.speed;
                    return;
                }
                // The enter animation and effect start once, on the first step after those 2 s.
                if (isInitEnter) {
                    bossAnim.EnterAnim();
                    if (bossEnterAction != null) {
                        bossEnterAction.OpenAndColseEnterEffect(true);
                    }
                    isInitEnter = false;
                }
                // Once the boss is more than 50 units ahead, Boss1 switches to fixed lane speeds
                // and the state becomes Wait.
                if (transform.position.z - carContorl.transform.position.z > 50) {  
                    if (curBossType == BossType.Boss)
                    {
                        SetWheelDefaultValue();
                    }
                    ChangeBeginType(BeginType.Wait);
                    if (bossEnterAction != null) {
                        bossEnterAction.OpenAndColseEnterEffect(false);
                    }
                }
                break;
            case BeginType.NotIn:
                // Keeps a 45 to 50 unit gap. When too close, only 0.3 is added to the car speed.
                if (transform.position.z - carContorl.transform.position.z > 50)  {
                    maxSpeed = carContorl.maxSpeed * 0.2f;
                }
                else if (transform.position.z - carContorl.transform.position.z < 45) {
                    speed = carContorl.speed + 0.3f;
                }else {
                    speed = carContorl.speed;
                }

                notInCDTime -= Time.deltaTime;
                // When the NotIn timer ends, the boss and the car are both placed in lane 2 and
                // fighting starts.
                if (notInCDTime <= 0) {
                    bossAnim.isEndEnter = true;
                    wheelID = 2;
                    brain.carContorl.wheelID = 2;
                    ChangeBeginType(BeginType.Common);
                }
                break;
            case BeginType.Common:
                //发射
                FireWeaponLogic();
                //变形
                carContorl.isBossComeOnNotClickBtn = false;

                switch (curType)
                {
                    case Type.Common:
                    default:
                        // Distance keeping. With the car at z=100, a boss at 160 (gap 60 > 50)
                        // lowers maxSpeed to 0.2 times the car's maximum so the curve slows it. At
                        // 140 (gap 40 < 45) its speed becomes the car speed plus 0.2 times the car
                        // maximum. At 147 it simply matches the car speed.
                        if (transform.position.z - carContorl.transform.position.z > keepMaxDistance) {
                            maxSpeed = carContorl.maxSpeed * 0.2f;
                        }
                        else if (transform.position.z - carContorl.transform.position.z < keepMinDistance) {
                            speed = carContorl.speed + carContorl.maxSpeed * 0.2f;
                        }else {
                            speed = carContorl.speed;
                        }
                        break;
                    case Type.Charge:
                        ChargeLogic();
                        // Restores normal time scale each step the charge runs.
                        Time.timeScale = 1;
                        break;
                    case Type.SpecialSpeedcollision:
                        SpecialSpeedcollision();
                        Time.timeScale = 1;
                        break;

                }
                break;
            case BeginType.Wait:
                if (transform.position.z - carContorl.transform.position.z > 50)
                {
                    maxSpeed = carContorl.maxSpeed * 0.2f;
                }
                else if (transform.position.z - carContorl.transform.position.z < 45)
                {
                    speed = carContorl.speed + carContorl.maxSpeed * 0.2f;
                }
                else {
                    speed = carContorl.speed;
                }
                // Wait lasts until the animator reports that the enter animation has ended.
                if(bossAnim.isEndEnter){
                    ChangeBeginType(BeginType.Common);
                }
                break;
        }

        // Set through SetIsStopMove. It skips only lane and forward movement, and all logic above
        // has already run this step.
        if (isStopMove) {
            return;
        }

        DisposeWheel();

        CarSpeedChange();
    }
    #endregion

    /// <summary>
    /// Keeps carHp and the HP bar in step with the HP source. The UI is only touched when the value
    /// changes, and it shows the integer part.
    /// </summary>
    public void BossHpShowLogic() {
        switch (curBossModel) {
            case BossModel.NetBoss:
                carHp = StaticInfo.worldBossCallBackHp;
                if (lastHp != StaticInfo.worldBossCallBackHp) {
                    brain.uiLogic.infoUIManage.BossHp.SetBossHp((int)StaticInfo.worldBossCallBackHp);
                    lastHp = StaticInfo.worldBossCallBackHp;
                }
                break;
            case BossModel.AloneBoss:
                if (lastHp != carHp) {
                    brain.uiLogic.infoUIManage.BossHp.SetBossHp((int)carHp);
                    lastHp = carHp;
                }
                break;
        }
         
    }
    #region ------------------震屏-----------------
    /// <summary>
    /// Each new death shake restarts a 3 s sharp shake with fresh parameters. X and Y shake stay on
    /// each step until the time runs out, then both are switched off.
    /// </summary>
    private void ShockCameraLogic() {
        CameraFollow cFollow = brain.carContorl.cFollow;
        if (isOpenDieShock) {
            //消除上一次特效
            shockCameraTime = 3f;
            cFollow.SetSharplyShockValue(0.1f,0.12f,0.05f,0.08f);
            isOpenDieShock = false;
        }

        if (shockCameraTime > 0) {
            cFollow.isOpenShockX = true;
            cFollow.isOpenShockY = true;
            cFollow.SharplyShockXY();
            shockCameraTime -= Time.deltaTime;
            if (shockCameraTime <= 0) {
                cFollow.isOpenShockX = false;
                cFollow.isOpenShockY = false;
            }
        }
    }
    #endregion

    #region --------------------怒气--------------------
    /// <summary>
    /// Copies anger from the play state into the UI. At 100 or more, it clamps the local copy and
    /// shows the QTE start button.
    /// </summary>
    private void AngerDispose() {
        if (isStopAnger) {
            return;
        }

        curAnger = carContorl.bossPlay.anger;

        brain.uiLogic.BossAnger(curAnger);

        if (curAnger >= 100) {
            if(isAngerGuideTip){
                isAngerGuideTip = false;
            }
            curAnger = 100;
            brain.uiLogic.infoUIEffect.ActiveQTEBtnStart(true);
        }
    }
    /// <summary>
    /// Cooldown in seconds after an anger skill, loaded by the Init methods.
    /// </summary>
    public float QTEAngerCDTime { get; set; }

    /// <summary>
    /// 当前Boss血量
    /// </summary>
    public double GetBossHp() {
        // Same HP source rule as FixedUpdate: server value for NetBoss, carHp for AloneBoss.
        double curHp = 0;
        switch (curBossModel) {
            case BossModel.NetBoss:
                curHp = StaticInfo.worldBossCallBackHp;
                break;
            case BossModel.AloneBoss:
                curHp = carHp;
                break;
        }
        return curHp;
    }

    /// <summary>
    /// Passes the skill-button press to the skill manager only while the boss still has HP.
    /// </summary>
    public void StartSpecialStageInAngerStat() {
        if (GetBossHp() > 0) {
            executeManager.ClickSkillButton();
        }
    }

    /// <summary>
    /// Only acts during a charge. It leaves the status at EndReturn, and ChangeCharge sets MoveRoad
    /// again before the next charge.
    /// </summary>
    public void ResetChargeState() {
        if (curType == Type.Charge) {
            curType = Type.Common;
            curBossChargeStatus = BossChargeStatus.EndReturn;
            isFinishCharge = true;
            SuperEffect(false);
            isBossInitReturn = true;
            bossAnim.FinishFire();
        }
    }
    #endregion

    #region------------------怒气技------------------
    /// <summary>
    /// Anger skill state machine, advanced once per FixedUpdate.
    /// </summary>
    private void AngerStarLogic() {
        switch (curAngerType)
        {
            case AngerType.Wait:
                break;
            case AngerType.Click:
                // The remaining delay holds the Click state without other work.
                stageInAngerStatTime -= Time.deltaTime;
                if (stageInAngerStatTime > 0) return;
                double curHp = 0;
                switch (curBossModel) {
                    case BossModel.NetBoss:
                        curHp = StaticInfo.worldBossCallBackHp;
                        break;
                    case BossModel.AloneBoss:
                        curHp = carHp;
                        break;
                }
                // If the boss is dead, busy, or fewer than 38 units ahead, skills are reset and a
                // running charge is cancelled. The state stays Click, so the check repeats on the
                // next step.
                if (curHp <= 0 || !CheckAngerFinishFire() || transform.position.z - carContorl.transform.position.z < 38) {
                    ResetAllState();
                    if (curType == Type.Charge) {
                        curType = Type.Common;
                        isFinishCharge = true;
                        SuperEffect(false);
                        isBossInitReturn = true;
                        bossAnim.FinishFire();
                    }
                    return;
                }

                // Waits while a jump hit keeps the boss off the ground.
                if (GetBossIsNotInGround()) {
                    return;
                }

                // Requests the center lane each step. The switch to Start happens only once
                // wheelID is 2.
                MoveBossToCenter();
                if (wheelID != 2) {
                    return;
                }
                // Disables the operation buttons before the ramming sequence opens.
                brain.uiLogic.SetShielDoperationBtn(false);
                curAngerType = AngerType.Start;
                break;
            // Opens ramming one step after centering and returns to Wait.
            case AngerType.Start:
                OpenSpecialSpeedcollision();
                curAngerType = AngerType.Wait;
                break;
        }
    }

    /// <summary>
    /// 状态Boss状态重置
    /// </summary>
    private void ResetState() {
        // If the car is dead or the boss HP is 0 or below, all weapons and skills are ended and a
        // running charge is cancelled. The ramming type is left alone.
        double curHp = 0;
        switch (curBossModel) {
            case BossModel.NetBoss:
                curHp = StaticInfo.worldBossCallBackHp;
                break;
            case BossModel.AloneBoss:
                curHp = carHp;
                break;
        }
        
        if (carContorl.carStatus.curStatus == (int)CarStatus.status.Die || curHp <= 0) {
            ResetAllState();
            if (curType == Type.Charge) {
                curType = Type.Common;
                isFinishCharge = true;
                SuperEffect(false);
                isBossInitReturn = true;
                bossAnim.FinishFire();
            }
        }
    }

    /// <summary>
    /// True when the boss is at least 38 units ahead in z. For example, a gap of 37.9 returns
    /// false.
    /// </summary>
    public bool KeepDistance() {
        if(transform.position.z - carContorl.transform.position.z < 38)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Spends the anger: the meter is zeroed, the cooldown starts from QTEAngerCDTime, the button
    /// timer starts and its start effect is hidden.
    /// </summary>
    public void CallCDSpecialAngerStart() {
        brain.uiControl.ResetBtn();
        carContorl.bossPlay.anger = 0;
        curQTEAngerCDTime = QTEAngerCDTime;
        brain.uiLogic.infoUIManage.QTEBtnStart.Timing();
        brain.uiLogic.infoUIEffect.ActiveQTEBtnStart(false);
        curAngerType = AngerType.Wait;
    }

    /// <summary>
    /// Runs every step. Once the cooldown reaches 0, it writes AngerType.Wait each step and keeps
    /// the timer at 0.
    /// </summary>
    private void AngerCDTimeLogic() {
        curQTEAngerCDTime -= Time.deltaTime;
        if (curQTEAngerCDTime <= 0) {
            curAngerType = AngerType.Wait;
            curQTEAngerCDTime = 0;
        }
    }
    #endregion

    #region ------------------赛车加减速-----------------
    /// <summary>
    /// Integrates speed and moves the boss forward, unless the car is dead.
    /// </summary>
    public void CarSpeedChange()
    {
        if (carContorl.carStatus.curStatus == (int)CarStatus.status.Die) {
            return;
        }

        // Below 75 percent of maxSpeed the boss accelerates at the full rate. Above it, the rate
        // is 3·a·(max/speed − 1), which falls to 0 at maxSpeed and turns negative beyond it. For
        // example, with max 200, speed 180 and a 30: 90·(1.111 − 1) = 10.
        if (speed <= maxSpeed * 0.75f)
        {
            curAcceleration = acceleration;
        }
        if (speed > maxSpeed * 0.75f)
        {
            curAcceleration = 3f * acceleration * (maxSpeed / speed - 1);
        }

        // For example, speed 100 and acceleration 30 give (100/30 + 30/1800)/3.6 ≈ 0.93 units this
        // step, and speed becomes 101. A negative speed from a charge moves the boss backward.
        moveSpeedS = (speed / 30 + curAcceleration / 1800) / 3.6f;
        float curSpeed = speed + curAcceleration / 30;

        speed = curSpeed;
        transform.Translate(Vector3.forward * moveSpeedS);
    }
    #endregion

    #region -------------------摇摆赛车位置-------------------
    /// <summary>
    /// Float Random.Range includes both ends, so the delay is 1 to 4 s.
    /// </summary>
    private void InitCarRandWheel() {
        carRandWheelTime = UnityEngine.Random.Range(1f, 4f);
    }

    /// <summary>
    /// Boss1 never drifts. Boss2 and Boss3 move one or two lanes when the timer expires, away from
    /// the edge when on one, and randomly left or right from the middle.
    /// </summary>
    private void CarRandWheelLogic() {

        if (carHp <= 0) {
            return;
        }

        switch (curBossType) {
            case BossType.Boss:
                break;
            case BossType.Boss2:
            case BossType.Boss3:
                carRandWheelTime -= Time.deltaTime;
                if (carRandWheelTime <= 0) {
                    if (wheelID <= 1) {  
                        // The loop bound is re-rolled on each iteration: i=0 always passes, and
                        // i=1 passes only when the roll is 2, so one or two steps happen with
                        // equal chance.
                        for (int i = 0; i < UnityEngine.Random.Range(1, 3); i++) {
                            WheelRight();
                        }
                    }else if (wheelID >= 3) {
                        for (int i = 0; i < UnityEngine.Random.Range(1, 3); i++) {
                            WheelLeft();
                        }
                    }else {
                        if (UnityEngine.Random.Range(0, 2) == 0) {
                            WheelRight();
                        }else {
                            WheelLeft();
                        }
                    }

                    InitCarRandWheel();
                }
                break;
        }
    }
    #endregion

    #region-------------------左右摇摆-------------------
    /// <summary>
    /// Always returns true after requesting a lane change to the right.
    /// </summary>
    public bool CollideWheelRight() {
        WheelRight();
        return true;
    }

    public bool CollideWheelLeft() {
        WheelLeft();
        return true;
    }

    /// <summary>
    /// Moves the lane target one index right and starts the movement. At the last index it clamps
    /// and returns without starting a move. For example, with five positions and wheelID 4, it
    /// stays at 4.
    /// </summary>
    private void WheelRight() {
        //boss在左边
        wheelID++;
        if (wheelID > wheelPosX.Length - 1) {
            wheelID = wheelPosX.Length - 1;
            return;
        }
        curWheelSpeed = DefaultWheelSpeed;
        isTurnR = true;
        isTurnL = false;
    }

    /// <summary>
    /// Mirror of WheelRight: the index goes down by one and is clamped at 0 without starting a
    /// move.
    /// </summary>
    private void WheelLeft() {
        //boss在右边
        wheelID--;
        if (wheelID < 0) {
            wheelID = 0;
            return;
        }
        curWheelSpeed = DefaultWheelSpeed;
        isTurnR = false;
        isTurnL = true;
    }

    /// <summary>
    /// Moves toward wheelPosX[wheelID] with a lateral step that ramps from the default up to
    /// wheelSpeed. Arrival is checked against the position from before this step's Translate, and
    /// the boss then snaps exactly onto the lane x. For example, with target 3, x 2.9 and step 0.2,
    /// the boss moves to 3.1 and snaps on the next step.
    /// </summary>
    private void DisposeWheel() {
        Vector3 curPos = transform.position;
        if (isTurnR) {
            curWheelSpeed += addWheelSpeed;
            if (curWheelSpeed >= wheelSpeed) {
                curWheelSpeed = wheelSpeed;
            }
            transform.Translate(Vector3.right * curWheelSpeed);
            // Uses the position captured before this step's Translate, so overshoot is corrected
            // on the following step.
            if (curPos.x >= wheelPosX[wheelID]) {
                transform.position = new Vector3(wheelPosX[wheelID], curPos.y, curPos.z);
                isTurnR = false;
                curWheelSpeed = DefaultWheelSpeed;
            }
        }

        if (isTurnL) {
            
            curWheelSpeed += addWheelSpeed;
            if (curWheelSpeed >= wheelSpeed) {
                curWheelSpeed = wheelSpeed;
            }
            transform.Translate(Vector3.right * -curWheelSpeed);

            if (curPos.x <= wheelPosX[wheelID]) {
                transform.position = new Vector3(wheelPosX[wheelID], curPos.y, curPos.z);
                isTurnL = false;
                curWheelSpeed = DefaultWheelSpeed;
            }
        }
    }

    /// <summary>
    /// Fixed lane values for Boss1 after entry: center lane, maximum 1.5, start 1 and growth 0.07
    /// per step.
    /// </summary>
    private void SetWheelDefaultValue() {
        wheelID = 2;
        wheelSpeed = 1.5f;
        DefaultWheelSpeed = 1f;
        addWheelSpeed = 0.07f;
    }



    /// <summary>
    /// Starts moving toward the car's lane and returns the direction relative to it: 0 for the same
    /// lane, 1 when the boss index is higher, and -1 when it is lower.
    /// </summary>
    public int SetTurnWheelId() {
        targerWheelId = carContorl.wheelID;
        isMoveToPlayer = true;
        if (wheelID == carContorl.wheelID) {
            return 0;
        }else if (wheelID > carContorl.wheelID) {
            return 1;
        }else {
            return -1;
        }
    }

    /// <summary>
    /// Starts moving toward the car's current lane without reporting a direction.
    /// </summary>
    public void SetTargerWheelId() {
        targerWheelId = carContorl.wheelID;
        isMoveToPlayer = true;
    }

    /// <summary>
    /// 移动车轮到中间
    /// </summary>
    public void MoveBossToCenter() {
        // Targets lane 2. AngerStarLogic waits until wheelID reaches 2.
        targerWheelId = 2;
        isMoveToPlayer = true;
    }

    /// <summary>
    /// Tests only the lane index, not whether the lateral movement has finished.
    /// </summary>
    public bool BossIsInCenter() {
        if (wheelID == 2) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called every step while isMoveToPlayer is set, and each call shifts the index one lane. For
    /// example, from lane 1 toward 3, the first step sets index 2 and the second sets index 3. It
    /// keeps returning true while the boss is still sliding, and returns false once it arrives.
    /// </summary>
    public bool MoveWheelToPlayerCar(int id) {
        if (wheelID < id) {
            CollideWheelRight();
        }else if (wheelID > id) {
            CollideWheelLeft();
        }

        if (isTurnL || isTurnR) {
            return true;
        }else {
            return false;
        }
    }
    #endregion

    #region---------------------开火---------------------


    /// <summary>
    /// The cooldown only runs while the boss is free to fire. When it expires, one random attack
    /// starts and the cooldown restarts from bossAtkCDTime.
    /// </summary>
    private void FireWeaponLogic()
    {
        if (!IsFinishFire())
        {
            return;
        }
        // Time.deltaTime inside FixedUpdate is the fixed step, so this counts physics time.
        curbossAtkCDTime -= Time.deltaTime;
        if (curbossAtkCDTime <= 0) {
            FireRandAttack();
            curbossAtkCDTime = bossAtkCDTime;
        }
    }

    /// <summary>
    /// 检测怒气施放条件
    /// </summary>
    public bool CheckAngerFinishFire() {
        // Same checks as IsFinishFire without the anger state, entry end and skill manager checks,
        // so a Click can proceed while those are pending.
        if ((curType == Type.Common) && bossAnim.isFinishAni && isFinishCharge && bossWeapon.isFinishGuidedMissile && bossWeapon.isFinishLaserGun && bossWeapon.isFinishNpc 
        && bossWeapon.isFinishMine && bossWeapon.isFinishGatlingGun && GetIsFinishJumpHit() && GetIsFinishPlasmaAction() && GetIsFinishEruptionAction() && carContorl.carStatus.curStatus != (int)CarStatus.status.Die ) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 开火
    /// </summary>
    /// <returns></returns>
    public bool IsFinishFire() {
        // True only when the boss is in Common type, no animation, charge, weapon or skill is
        // running, the car is alive, anger is idle, entry has ended and the skill manager is done.
        if ((curType == Type.Common) && bossAnim.isFinishAni && isFinishCharge && bossWeapon.isFinishGuidedMissile && bossWeapon.isFinishLaserGun && bossWeapon.isFinishNpc 
        && bossWeapon.isFinishMine && bossWeapon.isFinishGatlingGun && GetIsFinishJumpHit() && GetIsFinishPlasmaAction() && GetIsFinishEruptionAction() && carContorl.carStatus.curStatus != (int)CarStatus.status.Die 
        && curAngerType == AngerType.Wait && bossAnim.isEndEnter && executeManager.IsOverExexuteSkillAction())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only Boss3 consults the jump hit component. Other types always count as finished.
    /// </summary>
    private bool GetIsFinishJumpHit() {
        if (curBossType == BossType.Boss3) {
            return bossJumpHitAction.isFinishJumpHit;
        }
        return true;
    }

    private bool GetIsFinishPlasmaAction() {
        if (curBossType == BossType.Boss3) {
            return bossReleasePlasmaAction.isFinishReleasePlasma;
        }else {
            return true;
        }
    }

    /// <summary>
    /// Only Boss2 consults the eruption component. Other types always count as finished.
    /// </summary>
    private bool GetIsFinishEruptionAction() {
        if (curBossType == BossType.Boss2) {
            return bossEruptionAction.isFinishEruption;
        }else {
            return true;
        }
        
    }

    /// <summary>
    /// 发射随机武器
    /// </summary>
    private void FireRandAttack() {
        // Fires one attack picked uniformly from the codes allowed for this boss type.
        if (!IsFinishFire()) {
            return;
        }

        if (carHp <= 0) {
            return;
        }

        // Codes: 0 laser, 1 mine, 2 guided missile, 3 charge, 4 child NPC, 5 gatling, 6 jump hit,
        // 7 plasma, 8 eruption. Boss uses 0, 1, 3 and 4, Boss2 uses 0, 3 and 8, and Boss3 uses 2,
        // 5, 6 and 7.
        if (fireAtkList == null) {
            fireAtkList = new List<int>();
            switch (curBossType) {
                case BossType.Boss:
                    if (isAllowLaser) {
                        fireAtkList.Add(0);
                    }
                    if (isAllowMine) {
                        fireAtkList.Add(1);
                    }
                    if (isAllowCharge) {
                        fireAtkList.Add(3);
                    }
                    if (isAllowBossNpc) {
                        fireAtkList.Add(4);
                    }
                    break;
                case BossType.Boss2:
                    if (isAllowLaser) {
                        fireAtkList.Add(0);
                    }
                    if (isAllowCharge) {
                        fireAtkList.Add(3);
                    }
                    if (isAllowEruption) {
                        fireAtkList.Add(8);
                    }
                    break;
                case BossType.Boss3:
                    if (isAllowGuidedMissile) {
                        fireAtkList.Add(2);
                    }
                    if (isAllowGaltingGun) {
                        fireAtkList.Add(5);
                    }
                    if (isAllowJumpHit) {
                        fireAtkList.Add(6);
                    }
                    if (isAllowPlasma) {  
                        fireAtkList.Add(7);
                    }
                    break;
            }
            
        }

        // Integer Random.Range excludes the maximum, so every index is equally likely. For
        // example, Boss2 with all weapons allowed has {0,3,8}, each with a 1/3 chance.
        int curFireId = UnityEngine.Random.Range(0, fireAtkList.Count);
        // Codes 3 and 5 both play fire index 2, which Boss1 and Boss2 use for the charge and Boss3
        // uses for the gatling gun.
        switch (fireAtkList[curFireId]) {
            case 0:
                bossAnim.PrepareFire(0);
                break;
            case 1:
                bossWeapon.CreateMine();
                break;
            case 2:
                bossAnim.PrepareFire(1);
                break;
            // Marking the charge unfinished here blocks further fire until the charge completes.
            case 3:
                isFinishCharge = false;
                bossAnim.PrepareFire(2);
                break;
            case 4:
                bossWeapon.CreateBossChildNPC(wheelID);
                break;
            // Boss3's gatling gun goes through the same fire index that the other types use for
            // charging.
            case 5:
                bossAnim.PrepareFire(2);
                break;
            case 6:
                bossAnim.PrepareFire(3);
                break;
            case 7:
                bossAnim.PrepareFire(4);
                break;
            case 8:
                bossAnim.PrepareFire(5);
                break;
        }
    }

    /// <summary>
    /// 发射热线炮
    /// </summary>
    public void FireLaserGun() {
        // Each Fire method refuses to fire when carHp is 0 or below or when another action is
        // still running.
        if (carHp <= 0 || !IsFinishFire()) {
            return;
        }
        bossAnim.PrepareFire(0);
    }

    /// <summary>
    /// 发射地雷
    /// </summary>
    public void FireMine() {
        if (carHp <= 0 || !IsFinishFire()) {
            return;
        }
        bossWeapon.CreateMine();
    }

    /// <summary>
    /// 发射制导导弹
    /// </summary>
    public void FireGuidedMissile() {
        if (carHp <= 0 || !IsFinishFire()) {
            return;
        }
        bossAnim.PrepareFire(1);
    }
    /// <summary>
    /// 发射导弹
    /// </summary>
    public void FireNPC() {

    }

    private void FireBossChildNPC() {
        if (carHp <= 0 || !IsFinishFire()) {
            return;
        }
        bossWeapon.CreateBossChildNPC(wheelID);
    }

    /// <summary>
    /// boss冲锋
    /// </summary>
    public void FireCharge() {
        // Marks the charge unfinished before the animation starts.
        if (carHp <= 0 || !IsFinishFire()) {
            return;
        }
        isFinishCharge = false;
        bossAnim.PrepareFire(2);
    }

    /// <summary>
    /// After the prefab loads, it is instantiated at the boss, parented to it so it follows, and
    /// hidden until a shockwave needs it.
    /// </summary>
    private void CreateShockWave() {
        GamePrefabsLoad.LoadAllPrefabs(this,new string[]{"BossShockWave"},GamePrefabsLoad.LoadPrefabsType.Boss,delegate {
            curShockWaveEffect = Instantiate(GamePrefabsLoad.bossList["BossShockWave"]) as GameObject;
            curShockWaveEffect.transform.position = transform.position;
            curShockWaveEffect.transform.parent = transform;
            curShockWaveEffect.SetActive(false);
        });
    }

    /// <summary>
    /// 冲锋状态
    /// </summary>
    public void ChangeCharge() { 
        // Starts a charge. The run counter starts at 1, so with chargeCount 2 there is one Return
        // loop before the shockwave. The timers are cleared and the lane snapshot will be retaken.
        curChargeCount = 1;
        bossColliderFalseCDTime = 0;
        bossColliderTrueCDTime = 0;
        curType = Type.Charge;
        curChargeTime = 0;
        isFinishCharge = false;
        curBossChargeStatus = BossChargeStatus.MoveRoad;
        shockWaveTime = 2;
        isOnlyShockWaveSubHp = true;
        isOnlyCheckCarWheelID = true;
    }

    /// <summary>
    /// Charge state machine, run each Common step while curType is Charge.
    /// </summary>
    private void ChargeLogic() {
        Vector3 curPos = transform.position;
        Vector3 curCarPos = carContorl.transform.position;
        // Forces the lateral step to its maximum, so lane alignment during a charge happens at
        // full speed.
        curWheelSpeed = wheelSpeed;
        switch (curBossChargeStatus) {
            case BossChargeStatus.MoveRoad:
                speed = carContorl.speed;
                // The car lane is read once per MoveRoad pass. The index then moves one lane per
                // step toward it until they match, and the wait begins.
                if (isOnlyCheckCarWheelID) {
                    checkCarWheelID = carContorl.wheelID;
                    isOnlyCheckCarWheelID = false;
                }

                if (wheelID > checkCarWheelID) {
                    WheelLeft();
                }

                if (wheelID < checkCarWheelID) {
                    WheelRight();
                }

                if (wheelID == checkCarWheelID) {
                    curBossChargeStatus = BossChargeStatus.CDTime;
                    isOnlyCheckCarWheelID = true;
                    curChargeTime = 0;
                }
                break;
            case BossChargeStatus.CDTime:
                speed = carContorl.speed;
                curChargeTime += Time.deltaTime;
                // After chargeWaitTime seconds in lane the run begins and the charge sound plays.
                if (curChargeTime >= chargeWaitTime) {  
                    curBossChargeStatus = BossChargeStatus.Charge;
                    //boss冲锋声音
                    StaticInfo.GamingMusicSource.PlayEffect(JYMusicClip.EffectType.bossthrust,false);
                }
                break;
            case BossChargeStatus.Charge:
                // A negative speed sends the boss backward past the car. For example, with car
                // speed 200 it becomes -400.
                speed = -(600 - carContorl.speed);
                // Stop line in z: 0.5 behind the car for Boss, 9.5 ahead for Boss2. Boss3 leaves
                // it at 0.
                float carPosZ = 0; 
                switch (curBossType) {
                    case BossType.Boss:
                        carPosZ = curCarPos.z - 0.5f;
                        break;
                    case BossType.Boss2:
                        carPosZ = curCarPos.z + 9.5f;
                        break;
                    case BossType.Boss3:
                        break;
                }
                // At the stop line the boss is pinned for 0.3 s, then either returns for another
                // run or starts the shockwave. With chargeCount 2, the first stop has a count of 1
                // < 2 and loops, and the second has 2 < 2 false and goes to the shockwave.
                if (curPos.z <= carPosZ)
                {
                    transform.position = new Vector3(curPos.x, curPos.y, carPosZ);
                    bossColliderFalseCDTime += Time.deltaTime;
                    if (bossColliderFalseCDTime >= 0.3f) {
                        if (curChargeCount < chargeCount) {
                            curBossChargeStatus = BossChargeStatus.Return;
                            bossColliderFalseCDTime = 0;
                            curChargeCount++;
                        }else {
                            curBossChargeStatus = BossChargeStatus.OpenShockWave;
                            curShockWaveEffect.SetActive(true);
                        }
                    }
                }
                break;
            // Holds the boss at car speed for 0.5 s, then applies the same next-run or shockwave
            // branch.
            case BossChargeStatus.ColliderTurn:
                speed = carContorl.speed;
                bossColliderTrueCDTime += Time.deltaTime;
                if (bossColliderTrueCDTime >= 0.5f) {
                    if (curChargeCount < chargeCount) {
                        curBossChargeStatus = BossChargeStatus.Return;
                        bossColliderFalseCDTime = 0;
                        curChargeCount++;
                    }else {
                        curBossChargeStatus = BossChargeStatus.OpenShockWave;
                        curShockWaveEffect.SetActive(true);
                    }
                }
                break;
            case BossChargeStatus.Return:
                //匀速返回
                if (curPos.z - curCarPos.z < 45) {
                    speed = carContorl.speed + carContorl.maxSpeed * 0.5f;
                }else {
                    curChargeTime = 0;
                    curBossChargeStatus = BossChargeStatus.MoveRoad;
                }
                break;
            case BossChargeStatus.OpenShockWave:
                // Pins the boss at a fixed z offset from the car for each step of the 2 s
                // shockwave.
                switch (curBossType) {
                    case BossType.Boss:
                        transform.position = new Vector3(curPos.x, curPos.y, curCarPos.z - 1);
                        break;
                    case BossType.Boss2:
                        transform.position = new Vector3(curPos.x, curPos.y, curCarPos.z + 9);
                        break;
                    case BossType.Boss3:
                        break;
                }

                shockWaveTime -= Time.deltaTime;
                // The hit lands once, when 1 s of the 2 s remains. It shakes the camera, counts a
                // boss hit, deals chargeLastAttack to the car, and puts the car into the front
                // death state if its HP is gone.
                if (isOnlyShockWaveSubHp && shockWaveTime <= 1) {
                    carContorl.cFollow.OpenHitShock();
                    carContorl.carDataStatistics.AddHurtByBossCount();
                    carContorl.SubCarHp(CarControl.SubCarType.Common,chargeLastAttack,CarControl.SubCarLogType.Attack,null);
                    if (carContorl.carHp <= 0) {
                        carContorl.ChangeDieState(CarControl.DieStateDir.Front);
                    }
                    isOnlyShockWaveSubHp = false;
                }

                // After the full 2 s the boss heads back.
                if (shockWaveTime <= 0) {
                    curBossChargeStatus = BossChargeStatus.EndReturn;
                }
                break;
            case BossChargeStatus.EndReturn:
                // On the first EndReturn step the lane target becomes 2 and the direction comes
                // from the sign of x. At exactly x = 0 the direction flags are left as they are.
                if (isBossInitReturn) {
                    if (curPos.x > 0) {
                        wheelID = 2;
                        isTurnR = false;
                        isTurnL = true;
                    }else if (curPos.x < 0) {
                        wheelID = 2;
                        isTurnR = true;
                        isTurnL = false;
                    }
                    curWheelSpeed = DefaultWheelSpeed;
                    isBossInitReturn = false;
                }
                
                // Restores the normal form on every step once the boss is more than 10 units
                // ahead.
                if (curPos.z - curCarPos.z > 10) {
                    //变回原样子
                    bossAnim.FinishFire();
                }

                // Drives at car speed plus 0.3 times the car's maximum until 45 ahead, then ends
                // the charge and allows fire again.
                if (curPos.z - curCarPos.z < 45) {
                    speed = carContorl.speed + carContorl.maxSpeed * 0.3f;
                }else {
                    curType = Type.Common;
                    isFinishCharge = true;
                    SuperEffect(false);
                    isBossInitReturn = true;
                }
                break;
        }
    }

    /// <summary>
    /// Guards the single hit in AloneShockWaveLoigc.
    /// </summary>
    private bool isAloneShockWaveBomb = true;
    private bool initAloneShockWave = true;
    /// <summary>
    /// Step-driven shockwave for callers outside the charge. It returns 0 while running, 1 on the
    /// one step the hit lands (when 1 s of 2 s remains, and that step does not tick the timer), and
    /// 2 when it ends, after resetting itself for reuse.
    /// </summary>
    public int AloneShockWaveLoigc() {
        if (initAloneShockWave) {
            if (curShockWaveEffect != null) {
                curShockWaveEffect.SetActive(true);
            }
            shockWaveTime = 2;
            initAloneShockWave = false;
        }


        // The impact is reported before the timer ticks, so it fires at most once per cycle.
        if (isAloneShockWaveBomb && shockWaveTime <= 1) {
            carContorl.cFollow.OpenHitShock();
            isAloneShockWaveBomb = false;
            return 1;
        }

        shockWaveTime -= Time.deltaTime;

        if (shockWaveTime <= 0) {
            initAloneShockWave = true;
            isAloneShockWaveBomb = true;
            if (curShockWaveEffect != null) {
                curShockWaveEffect.SetActive(false);
            }
            return 2;
        }
        return 0;
    }
    #endregion

    #region----------------------------speedcollisionQTE------------------------------
    /// <summary>
    /// Shows the anger click button and disables the operation buttons. CloseSpeedcollisionQTE
    /// reverses both.
    /// </summary>
    public void CreateSpeedcollisionQTE() {
        brain.uiLogic.ShowClickAngerBtn(true);
        brain.uiLogic.SetShielDoperationBtn(false);
    }

    public void CloseSpeedcollisionQTE() {
        brain.uiLogic.ShowClickAngerBtn(false);
        brain.uiLogic.SetShielDoperationBtn(true);
    }

    /// <summary>
    /// 与车子撞击
    /// </summary>
    public void LongClickQTETimeLogic() {
        // The crit chance is filled on first use. For example, Atk2 of 0.25 gives 25, and the
        // integer roll 0 to 99 then crits 25 percent of the time. If Atk2 is 0 the value stays 0,
        // so it is recomputed each call and never crits.
        if (QTECriticalStrikeOdds == 0) {
            QTECriticalStrikeOdds = speedcollisionAtk2 * 100;
        }

        
        // Held time produces one tick every 0.3 s of accumulated time.
        clickQTETime += Time.deltaTime;
        if (clickQTETime >= 0.3f) {
            float subHp = speedcollisionAtk1;
            int num = UnityEngine.Random.Range(0, 100);
            // A crit multiplies the base tick. For example, Atk1 100 with Atk3 2 deals 200. For
            // NetBoss the QTE path counts the hit and shows qteAtk instead of this value.
            if (num < QTECriticalStrikeOdds) {
                subHp = subHp * speedcollisionAtk3;
            }
            OpenOrCloseTailgateEffect(true);
            SubHp(subHp, AtkWeaponType.QTE);
            clickQTETime = 0;

            //震屏
            carContorl.cFollow.isOpenShockX = true;
            carContorl.cFollow.isOpenShockY = true;
            carContorl.cFollow.SetSharplyShockValue(0.1f,0.08f,0.03f,0.02f);
            carContorl.cFollow.SharplyShockXY();
        }
    }

    /// <summary>
    /// 撞击使用技能或加速
    /// </summary>
    public void ClickQTETimeLogic() {
        // One tap deals the flat Atk4 through the plain SubHp, which also reports a type 1 hit.
        SubHp(speedcollisionAtk4);
    }
    #endregion

    #region ------------------SpecialSpeedcollision-----------------

    /// <summary>
    /// 开启特殊撞击状态模式
    /// </summary>
    private void OpenSpecialSpeedcollision() {
        //停止怪物生成
        //开启撞击Boss
        brain.createObj.isCreateBossObj = false;
        // Boss object spawning is turned off until the Return phase turns it back on. The type
        // switch makes FixedUpdate run the ramming routine.
        curBossSpecialStatus = BossSpecialStatus.Wait;
        curType = Type.SpecialSpeedcollision;
        speedcollisionExcessiveTime = 1f;
        isBossMoveSpeedcollision = true;

    }
    private bool isSpecialSurePos = true;
    private bool isSpecialReturnInit = true;
    /// <summary>
    /// Ramming state machine, run each Common step while curType is SpecialSpeedcollision. It moves
    /// the boss and the car into the same lane and then lets other code advance the status.
    /// </summary>
    private void SpecialSpeedcollision() {
        Vector3 curPos = transform.position;
        Vector3 curCarPos = carContorl.transform.position;
        switch (curBossSpecialStatus) {
            case BossSpecialStatus.Wait:
                speed = carContorl.speed;
                //回到正中间
                if (isBossMoveSpeedcollision) {
                    // Only the lane index and direction flags change inside this loop, so the
                    // index reaches 2 within this step while DisposeWheel slides the boss over on
                    // later steps.
                    while (true) {
                        if (wheelID > 2) {
                            WheelLeft();
                        }else if (wheelID < 2) {
                            WheelRight();
                        }

                        if (wheelID == 2) {
                            isBossMoveSpeedcollision = false;
                            break;
                        }
                    }
                }
                
                //boss在中间等待
                //的过渡时间
                //变大
                if (speedcollisionExcessiveTime > 0) {
                    // The 1 s transition runs first. When it ends, the play state opens ramming
                    // and the special camera starts at x = 0.
                    speedcollisionExcessiveTime -= Time.deltaTime;
                    if (speedcollisionExcessiveTime <= 0 && carContorl.bossPlay != null) {
                        carContorl.bossPlay.OpenSpecialSpeedcollision();
                        //开启新镜头
                        carContorl.curCameraType = CarControl.CameraType.OpenBossSpeedcollision;
                        carContorl.cFollow.isbossSpecialStar = true;
                        carContorl.cFollow.bossSpecialFollowPosX = 0;
                    }
                    return;
                }

                //镜头树立完成
                if (isSpecialSurePos) {
                    // Restores normal time scale once after the camera is set.
                    Time.timeScale = 1;
                    isSpecialSurePos = false;
                }
                //选择Boss来的位置
                while (true) {
                    // The loop exits only once OnlyTurnRight or OnlyTurnLeft has brought the car's
                    // lane index to the boss lane.
                    if (carContorl.wheelID < wheelID) {
                        carContorl.OnlyTurnRight();
                    }else if (carContorl.wheelID > wheelID) {
                        carContorl.OnlyTurnLeft();
                    }

                    if (carContorl.wheelID == wheelID) {
                        break;
                    }
                }
                speed = carContorl.speed;
                if (carContorl.wheelID == wheelID) {
                    curBossSpecialStatus = BossSpecialStatus.Near;
                    isSpecialSurePos = true;
                }
                break;
            case BossSpecialStatus.Near:
                // Half the car speed lets the car catch up to the boss in the same lane.
                speed = carContorl.speed * 0.5f;

                while (true) {
                    if (carContorl.wheelID < wheelID) {
                        carContorl.OnlyTurnRight();
                    }else if (carContorl.wheelID > wheelID) {
                        carContorl.OnlyTurnLeft();
                    } 
                    if (carContorl.wheelID == wheelID) {
                        break;
                    } 
                }
                
                break;
            case BossSpecialStatus.Rebound:
                // Pushes the boss ahead at 0.7 times the car's maximum for 1 s before it
                // approaches again.
                speed = carContorl.maxSpeed * 0.7f;
                specialReboundCDTime += Time.deltaTime;
                if (specialReboundCDTime >= 1) {
                    specialReboundCDTime = 0;
                    curBossSpecialStatus = BossSpecialStatus.Near;
                }
                break;
            // Keeps the boss pinned specialHoldDis ahead of the car while held damage lands.
            case BossSpecialStatus.Hold:
                double curHp = 0;
                switch (curBossModel) {
                    case BossModel.NetBoss:
                        curHp = StaticInfo.worldBossCallBackHp;
                        break;
                    case BossModel.AloneBoss:
                        curHp = carHp;
                        break;
                }
                transform.position = new Vector3(curPos.x, curPos.y, curCarPos.z + specialHoldDis);
                specialHoldCDTime += Time.deltaTime;
                // Hold ends after 8 s or when HP runs out, closing both the click and long-press
                // QTE controls.
                if (specialHoldCDTime >= 8 || curHp <= 0) {
                    specialHoldCDTime = 0;
                    curBossSpecialStatus = BossSpecialStatus.Return;
                    CloseSpeedcollisionQTE();
                    brain.uiLogic.CloseBossLongClick();
                }
                break;
            case BossSpecialStatus.Return:
                // Once more than 10 units ahead, the special camera flag is cleared once.
                if (isSpecialReturnInit) {
                    if (curPos.z - curCarPos.z > 10) {
                        if (carContorl.bossPlay != null) {
                            carContorl.cFollow.isbossSpecialStar = false;
                        }
                        isSpecialReturnInit = false;
                    }
                }
                //变回原样子
                if (curPos.z - curCarPos.z < 50) {
                    // Pulls ahead at 1.3 times the car speed until 50 units ahead, then matches
                    // the car speed.
                    speed = carContorl.speed * 1.3f;
                }else {
                    speed = carContorl.speed;
                }

                // Finishing waits until the car's camera leaves the ramming type. It then flushes
                // QTE hits, hides the tail effect, restarts the anger cooldown, restores common
                // status and spawning, and clears all ramming timers and flags.
                if (carContorl.curCameraType != CarControl.CameraType.OpenBossSpeedcollision) {
                    UploadingQTEHit();
                    OpenOrCloseTailgateEffect(false);
                    bossAnim.CloseTailTriggerAmimation();
                    CallCDSpecialAngerStart();
                    //操作场景触发条件
                    carContorl.bossPlay.ReplyStatusCommon();

                    curType = Type.Common;
                    curBossSpecialStatus = BossSpecialStatus.Wait;
                    brain.createObj.isCreateBossObj = true;
                    isSpecialReturnInit = true;
                    isSpecialSurePos = true;
                    specialReboundCount = 0;
                    specialReboundCDTime = 0;
                    specialHoldCDTime = 0;
                }
                break;
        }
    }
    #endregion

    #region ------------------------------增加Boss武器攻击力-------------------------------
    /// <summary>
    /// Every 20 s of accumulated step time the attack and frequency hooks are called and the timer
    /// restarts.
    /// </summary>
    private void BossWeaponAtkLogic() {
        addWeaponAtkTime += Time.deltaTime;
        //添加武器攻击力
        if (addWeaponAtkTime >= 20) {
            AddWeaponAtk();
            AddWeaponFrequency();
            addWeaponAtkTime = 0;
        }
    }

    /// <summary>
    /// 添加伤害频率
    /// </summary>
    private void AddWeaponFrequency() {

    }

    private void AddWeaponAtk() {

    }
    #endregion

    #region -------------------超级加速流光特效------------------------------
    /// <summary>
    /// Sets every streak object to the same active state.
    /// </summary>
    public void SuperEffect(bool isOpen) {
        if (isOpen) {
            for(int i = 0;i < superEffect.Length;i++){
                superEffect[i].SetActive(true);
            }
        }else {
            for(int i = 0;i < superEffect.Length;i++){
                superEffect[i].SetActive(false);
            }
        }
    }

    #endregion

    #region BOSS受伤接口


    /// <summary>
    /// 获取主车
    /// </summary>
    /// <returns></returns>
    public CarControl GetCarControl()
    {
        // Returns the player's car controller that this boss was wired to.
        return carContorl;
    }

    public float GetAddHurt()
    {
        return addHurt;
    }

    /// <summary>
    /// Multiplier applied in SubHpOtherAction to displayed damage and to the anger it adds.
    /// OnDestroy resets it to 1.
    /// </summary>
    private float hurtBuff = 1;
    /// <summary>
    /// Positive values only. A normal buff stacks, so 1 with +0.2 and then +0.3 gives 1.5, while
    /// isAllBuff replaces it with 1 + buff, so 0.5 gives 1.5 regardless.
    /// </summary>
    public void AddHurtBuff(float buff, bool isAllBuff = false) {
        if (buff > 0) {
            if (isAllBuff) {
                hurtBuff = 1 + buff;
            }else {
                hurtBuff += buff;
            }
        }
    }

    public float GetHurtBuff() {
        return hurtBuff;
    }
    
    /// <summary>
    /// boss碰撞伤害,只针对与boss判断
    /// </summary>
    /// <param name="damageValue"></param>
    public void SubHp(float atk)
    {
        // Every call first reports one type 1 hit. That report is sent only in the Boss game
        // model.
        UploadingCommHit(1);
        switch (curBossModel) {
            case BossModel.NetBoss:
                Debug.LogError("boss:" + atk);
                // NetBoss leaves HP to the server and shows the fixed commAtk. The play log
                // records the raw atk only when it is a boss play.
                SubHpOtherAction(commAtk);
                if (brain.carContorl.gamelog.isBossPlay()) {
                    ((BossPlay)brain.carContorl.gamelog).boss_damage += (int)atk;
                }
                break;
            case BossModel.AloneBoss:
                //实际伤害
                float damage = atk - carDef;
                //摸的伤害
                float hpDef = atk*0.05f;
                // Damage is attack minus defense with a floor of 5 percent of attack. For example,
                // atk 100 and def 80 give 20, and def 98 gives 2, which rises to 5.
                atk = damage > hpDef ? damage : hpDef;
                //伤害可能小于0
                if (atk <= 0) {
                    atk = hpDef;
                }
                // carHp is a double, so fractional damage accumulates.
                carHp -= atk;
                
                // A killing blow clamps HP to 0 and shows no number and adds no anger.
                if (carHp <= 0)
                {
                    carHp = 0;
                    return;
                }
                SubHpOtherAction(atk);
                break;
        }
        
    }

    /// <summary>
    /// Copies the per-hit values from StaticInfo, replacing non-positive ones with 1. For common
    /// damage, the 1 is also written back to StaticInfo.
    /// </summary>
    public void SetAllWeaponAtk()
    {
        if (StaticInfo.commDamage <= 0) {
            commAtk = 1;
            StaticInfo.commDamage = 1;
        }else {
            commAtk = StaticInfo.commDamage;
        }
        if (StaticInfo.qte <= 0) {
            qteAtk = 1;
        }else {
            qteAtk = StaticInfo.qte;
        }

        if (StaticInfo.commQTE <= 0) {
            firstQTEAtk = 1;
        }else {
            firstQTEAtk = StaticInfo.commQTE;
        }

        if (StaticInfo.qteCrit <= 0) {
            qteCrit = 1;
        }else {
            qteCrit = StaticInfo.qteCrit;
        }

    }

    /// <summary>
    /// 刷新血条并显示对应伤害
    /// </summary>
    /// <param name="atk"></param>
    private void SubHpOtherAction(float atk)
    {
        // Shows a damage number and, outside ramming, adds anger. Non-positive values do nothing.
        // After the buff, for example, 40 with buff 1.5 shows 60 and adds 60 anger.
        if (hurtNumController == null)
        {
            return;
        }
        if (atk <= 0)
        {
            return;
        }
        // The buff is applied after the zero check, so a buff cannot turn zero damage visible.
        atk *= hurtBuff;
        // Ramming damage adds no anger, so the meter cannot refill during the anger sequence.
        if (curType != Type.SpecialSpeedcollision && carContorl.bossPlay != null) {
            carContorl.bossPlay.AddHurtAnger(atk);
        }
        hurtNumController.Create((int)atk);
    }


    /// <summary>
    /// Selects how a NetBoss hit is counted: Comm and Tailgate go through the plain SubHp,
    /// GatlingGun counts in batches of 5, and QTE counts in batches of 6.
    /// </summary>
    public enum AtkWeaponType {
        Comm,
        GatlingGun,
        QTE,
        Tailgate
    }

    /// <summary>
    /// boss碰撞伤害,判断的类型伤害
    /// </summary>
    /// <param name="damageValue"></param>
    public void SubHp(float atk, AtkWeaponType atkWeaponType)
    {
        // AloneBoss ignores the type. For NetBoss, gatling and QTE hits show fixed per-hit values
        // and add them to the play log instead of using atk.
        switch (curBossModel) {
            case BossModel.AloneBoss:
                //不需要判断类型
                SubHp(atk);
                break;
            case BossModel.NetBoss:
                switch (atkWeaponType) {
                    case AtkWeaponType.Comm:
                        SubHp(atk);
                        break;
                    case AtkWeaponType.GatlingGun:
                        //增加Hit
                        totalSubHP += 1;
                        // The count is compared for equality with 5. UploadingTotalSubHp resets it
                        // to 0, so a batch goes out every fifth hit.
                        if (totalSubHP == 5) {
                            UploadingTotalSubHp();
                        }
                        //boss_damage
                        SubHpOtherAction(commAtk);
                        ((BossPlay)brain.carContorl.gamelog).boss_damage += (int)commAtk;
                        break;
                    case AtkWeaponType.QTE:
                        // A batch goes out when the count reaches 6, and UploadingQTEHit resets
                        // it, so each batch holds six hits unless ramming ends sooner.
                        tatalQTEHp += 1;
                        if (tatalQTEHp == 6) {
                            UploadingQTEHit();
                        }
                        //boss_damage
                        SubHpOtherAction(qteAtk);
                        
                        ((BossPlay)brain.carContorl.gamelog).boss_damage += (int)qteAtk;
                        break;
                    case AtkWeaponType.Tailgate:
                        SubHp(atk);
                        break;
                }
                break;
        }
        
    }



    #endregion

    #region-------------提交数据---------------

    /// <summary>
    /// Clears the counter before sending, so hits landing during the send start a new batch.
    /// </summary>
    public void UploadingTotalSubHp() {
        if (totalSubHP > 0) {
            int total = totalSubHP;
            totalSubHP = 0;
            isUploadingTotalSubHp = true;
            UploadingHit(1,total);
        }
    }

    /// <summary>
    /// Marks a QTE upload as pending, so the next server reply clears tatalQTEHp.
    /// </summary>
    private void UploadingQTETotalSubHp() {
        if (tatalQTEHp > 0) {
            isUploadingQTETotalSubHp = true;
            Debug.LogError("UploadingQTETotalSubHp " + tatalQTEHp);
            UploadingHit(tatalQTEHp);
        }
    }

    /// <summary>
    /// Handler for the global crit event subscribed in Start. It shows the crit count times
    /// qteCrit. For example, 3 crits with qteCrit 50 show 150.
    /// </summary>
    private void DoQTECrit(float qteCritCount) {
        SubHpOtherAction(qteCritCount * qteCrit);
    }
    

    /// <summary>
    /// Clears the gatling pending flag. The QTE counter is zeroed only when a QTE upload was
    /// pending.
    /// </summary>
    public void UploadingTotalSubHpCallBack() {
        if (isUploadingTotalSubHp) {
            isUploadingTotalSubHp = false;
        }

        if (isUploadingQTETotalSubHp) {
            tatalQTEHp = 0;
            isUploadingQTETotalSubHp = false;     
        }
    }
    #endregion

    #region ------------------执行者-----------------

    /// <summary>
    /// 执行者附加伤害
    /// </summary>
    private float CalculateOtherSubHp(float atk)
    {
        // Adds a title bonus computed on the original attack, plus 20 percent during the execute
        // phase, then subtracts defense with a floor of 1. For example, atk 100, title bonus 10,
        // execute on and def 50 give 100 + 10 + 20 − 50 = 80.
        float isExecutePhaseAddHurt = 0;
        if (isExecutePhaseModel) {
            float addHurtValue = 0.2f;
            isExecutePhaseAddHurt = atk * addHurtValue;
        }
        atk += carContorl.GetTitleValue(CarTitleProperty.TitleType.WPSW, atk) + isExecutePhaseAddHurt;
        atk -= carDef;
        // Any result of 1 or less, including negative ones, becomes 1.
        if (atk <= 1) {
            atk = 1;
        }
        return atk;
    }

    #endregion

    #region-------------------预警-------------------
    /// <summary>
    /// Shows the warning sprite named by sp and starts a countdown, after which BossWarnLogic hides
    /// it.
    /// </summary>
    private void OpenBossWarn(float time, string sp) {
        brain.uiLogic.infoUIManage.setWarnSp(true, sp);
        SetBossWarn(true, time);
    }

    private void SetBossWarn(bool b, float time) {
        isBossWarn = b;
        bossWarnTime = time;
    }

    /// <summary>
    /// Hides the warning sprite once the time runs out, then stays idle until the next warning.
    /// </summary>
    private void BossWarnLogic() {
        if (isBossWarn) {
            bossWarnTime -= Time.deltaTime;
            if (bossWarnTime <= 0) {
                brain.uiLogic.infoUIManage.setWarnSp(false, string.Empty);
                isBossWarn = false;
            }
        }
    }
    #endregion

    #region ---------------执行者-----------------

    /// <summary>
    /// 执行者
    /// </summary>  
    private void ExecutePhaseLogic() {
        // After the entry delay, a network boss in Common state enters the execute phase once its
        // HP falls to the threshold. For example, with max HP 1,000,000 that happens at 300,000 or
        // less.
        if (isCreateExecutePhase) {
            if (cansExecutePhaseTime > 0) {
                cansExecutePhaseTime -= Time.deltaTime;
                return;
            }

            // Only network bosses in Common state are checked. AloneBoss never enters the execute
            // phase here.
            if ((curBeginType == BeginType.Common) && curBossModel == BossModel.NetBoss) {

                double curHp = 0;
                switch (curBossModel) {
                    case BossModel.NetBoss:
                        curHp = StaticInfo.worldBossCallBackHp;
                        break;
                    case BossModel.AloneBoss:
                        curHp = carHp;
                        break;
                }
                // Triggers once: a 3 s warning is shown and the extra damage in
                // CalculateOtherSubHp is switched on.
                if (!isExecutePhaseModel && curHp <= executePhaseHp) {
                    OpenBossWarn(3, "3");
                    isExecutePhaseModel = true;
                    isCreateExecutePhase = false;
                }
            }
        }
    }

    /// <summary>
    /// 死亡减去怒气
    /// </summary>
    private void DieSubAnger() {
        // While the car is dead, each full second removes secondSubAnger from the meter, clamped
        // at 0. For example, 50 anger with 20 per second goes 30, 10, 0.
        if (brain.carContorl.carStatus.curStatus == (int)CarStatus.status.Die) {
            dieSubAngerTime += Time.deltaTime;
            if (dieSubAngerTime >= 1) {
                brain.carContorl.bossPlay.anger -= secondSubAnger;
                if (brain.carContorl.bossPlay.anger <= 0) {
                    brain.carContorl.bossPlay.anger = 0;
                }
                dieSubAngerTime = 0;
            }
        }
    }

    public void ResetRageModel() {

    }

    public void ResetBossPos() {
        // Places the boss at x 0, y 0, 70 units ahead of the car.
        transform.position = new Vector3(0, 0, carContorl.transform.position.z + 70);
    }
    #endregion

    /// <summary>
    /// 发射导弹敏感指定
    /// </summary>
    public void FireGuided() {
        // Prepares guided missile fire with no HP or busy check, unlike FireGuidedMissile.
        bossAnim.PrepareFire(1);
    }

    #region -------------------------BossSkill-------------------------

    #region ---------------Boss2----------------

    /// <summary>
    /// Shows the shockwave effect if it has finished loading.
    /// </summary>
    public void OpenShockWaveEffect() {
        if (curShockWaveEffect != null) {
            curShockWaveEffect.SetActive(true);
        }
    }

    #endregion

    #region --------------Boss3------------------
    #region ---------------闪现攻击---------------
    /// <summary>
    /// Jump hit settings filled by the Boss3 Init methods. The maximum count is stored as an
    /// exclusive bound (+1). The defaults apply until an Init method runs.
    /// </summary>
    [HideInInspector]
    public float JumpHitLastAtk;
    public float JumpHitAtk;
    [HideInInspector]
    public int minJumpHitCount = 1;
    [HideInInspector]
    public int maxJumpHitCount = 2;
    [HideInInspector]
    public float jumpHitInterval = 2f;
    [HideInInspector]
    public float JumpHitBackTime = 0.5f;
    [HideInInspector]
    public float flashTime = 1f;

    public void CreateJumpHit() {
        if (bossJumpHitAction != null) {
            bossJumpHitAction.CreateJumpHit();
        }
    }

    public void EndJumpHit() {
        if (bossJumpHitAction != null) {
            bossJumpHitAction.EndJumpHit();
        }
    }

    /// <summary>
    /// False when there is no jump hit component, so non-Boss3 bosses never hold up the anger
    /// Click.
    /// </summary>
    public bool GetBossIsNotInGround() {
        if (bossJumpHitAction != null) {
            return bossJumpHitAction.GetAutoEndJumpHit();
        }
        return false;
    }
    #endregion

    #region ---------------释放等离子---------------
    /// <summary>
    /// Plasma settings filled by the Boss3 Init methods. maxPlasmaCount is stored exclusive (+1).
    /// </summary>
    [HideInInspector]
    public float plasmaAtk;
    [HideInInspector]
    public float plasmaKeepSpeed;
    [HideInInspector]
    public float plasmaThinkTime;
    [HideInInspector]
    public int minPlasmaCount = 1;
    [HideInInspector]
    public int maxPlasmaCount = 2;
    [HideInInspector]
    public float plasmaInterval = 2f;
    /// <summary>
    /// 释放等离子
    /// </summary>
    public void CreateReleasePlasma() {
        if (bossReleasePlasmaAction != null) {
            bossReleasePlasmaAction.CreateReleasePlasma();
        }
    }
    
    public void EndReleasePlasma() {
        if (bossReleasePlasmaAction != null) {
            bossReleasePlasmaAction.EndPlasma();
            bossReleasePlasmaAction.RemoveAllPlasma();
        }
    }
    #endregion
    #endregion
    #region ---------------熔浆喷射-------------------
    /// <summary>
    /// Eruption settings filled by the Boss2 Init methods. The maximum is stored exclusive (+1).
    /// </summary>
    [HideInInspector]
    public float eruptionReleaseInterval = 4f;
    [HideInInspector]
    public int eruptionMinReleaseCount = 1;
    [HideInInspector]
    public int eruptionMaxReleaseCount = 2;

    //释放方式
    //随机指定防将
    //随机时间
    //释放时发射类型不能改变
    /// <summary>
    /// 释放熔浆喷射
    /// </summary>
    public void CreateEruption() {
        if (bossEruptionAction != null) {
            bossEruptionAction.CreateEruption();
        }
    }

    /// <summary>
    /// Clears the car's eruption flag before ending the eruption and removing its paths.
    /// </summary>
    private void EndEruptionAction() {
        if (carContorl != null && carContorl.carInEruptionLogic != null) {
            carContorl.carInEruptionLogic.SetIsEnterSeaFire(false);
        }

        if (bossEruptionAction != null) {
            bossEruptionAction.EndEruption();
            bossEruptionAction.RemoveAllEruptionPath();
        }
    }
    #endregion



    #endregion


    //-----------------重置所有状态--------------------
    public void ResetAllState() {
        // Ends every weapon and skill. Each End method does nothing when its component is absent,
        // so one call covers every boss type.
        if (carContorl != null && carContorl.carInSeaFireLogic != null) {
            carContorl.carInSeaFireLogic.SetIsEnterSeaFire(false);
        }
        //真实Boss
        bossWeapon.ResetAllState();
        EndJumpHit();
        EndEruptionAction();
        EndReleasePlasma();
    }

    /// <summary>
    /// 设置尾气特效
    /// </summary>
    /// <param name="isOpen"></param>
    public void OpenOrCloseTailgateEffect(bool isOpen) {
        // Does nothing when no tail effect is assigned.
        if (tailgateEffect != null) {
            tailgateEffect.SetActive(isOpen);
        }
    }

    /// <summary>
    /// enter时关闭移动
    /// </summary>
    /// <param name="isStop"></param>
    public void SetIsStopMove(bool isStop) {
        // Lets other code pause lane and forward movement while FixedUpdate's other logic keeps
        // running.
        isStopMove = isStop;
    }

    private bool isStopMove;



    /// <summary>
    /// 计算其他QTE的伤害
    /// </summary>
    /// <returns></returns>
    public float CalculateAngerSubHp() {
        // One QTE tick with the same crit roll as LongClickQTETimeLogic. It uses
        // QTECriticalStrikeOdds as stored, which is 0 and so never crits until that method has
        // run.
        float subHp = speedcollisionAtk1;
        int num = UnityEngine.Random.Range(0, 100);
        if (num < QTECriticalStrikeOdds) {
            subHp = subHp * speedcollisionAtk3;
        }
        return subHp;
    }


    /// <summary>
    /// 计算所有QTE伤害
    /// </summary>
    /// <returns></returns>
    public float CalculateAngerAllHp() {
        // Total for a full anger strike: firstQTEAtk plus six ticks that share one roll. For
        // example, first 500, Atk1 100 and crit ×2 give 1100 without a crit and 1700 with one.
        float atk = 0;
        atk += firstQTEAtk;
        atk += CalculateAngerSubHp() * 6;
        return atk;
    }

    public float GetFirstQTEAtk() {
        return firstQTEAtk;
    }
}
