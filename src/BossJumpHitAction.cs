/*
 * Runs the boss's repeated flash strike against the player's car as a state machine that advances
 * every physics step. CreateJumpHit arms a sequence with a random strike count. The boss changes
 * form and waits in Idle. It then vanishes and reappears ahead of the car (Jump), holds there for
 * a set time (Hit), and vanishes again to return to its earlier gap from the car (Back), one
 * strike per cycle. Only the last strike deals damage. EndJumpHit, which also runs when strikes
 * run out, stops the sequence and, through the autoEndJumpHit flag, snaps the boss back to its
 * pre-flash gap on the next step.
 */
using UnityEngine;
using System.Collections;

public class BossJumpHitAction : MonoBehaviour
{
    public GameObject bossModel;
    public GameObject flashBeforeEffect;
    public GameObject flashAfterEffect;


    /// <summary>
    /// True while no sequence is running; CreateJumpHit clears it and EndJumpHit sets it again.
    /// </summary>
    public bool isFinishJumpHit = true;
    private BossControl bossControl;
    private BossVariant bossVariant;
    private BossAnimator bossAnim;
    private CarControl carContorl;

    private JumpHitState curJumpHitState = JumpHitState.Variant;

    /// <summary>
    /// These defaults are replaced in InitData by the boss controller's settings.
    /// </summary>
    private int minJumpHitCount = 1;
    private int maxJumpHitCount = 2;
    /// <summary>
    /// Strikes still to come; decremented when each Back flash completes.
    /// </summary>
    private int hitCount;


    private float hitInterval = 2f;
    private float curHitInterval;

    private float hitTime = 2f;
    private float curHitTime;

    private float flashTime = 0.5f;
    private float jumpSpeed = 6;
    private float curJumpSpeed = 6;
    private float JumpHitLastAtk = 0f;
    private float jumpHeight = 10;
    private float jumpAcceleratedSpeed = 3;
    private float hitDistance = 3;

    //自动结束跃击
    private bool autoEndJumpHit = false;
    private float startJumpTime;
    private float jumpTime;
    private bool isAtLeft;

    private Vector3 jumpOriginPosition;

    //闪现时间
    private float iFlashTime;
    //原始位置
    private Vector3 flashOrgionPosition;
    //闪现后的位置
    private Vector3 flashTargetPosition;
    //原始位置与玩家的距离
    private float flashDistanceZ;
    //浮空自动结束，与原始的距离
    private float floatAutoEndDistanceZ;


    private GameObject curArcEffect;

    //添加停下位置特效
    private GameObject curInGroundEffect;

    private float distanceZ;
    private float distanceX;
    private float groundPosition;

    private Vector3 targerPosition;

    // Use this for initialization
    void Start()
    {
        bossVariant = this.GetComponent<BossVariant>();
        bossAnim = this.GetComponent<BossAnimator>();
        bossControl = this.GetComponent<BossControl>();
        carContorl = bossControl.carContorl;
        InitData();
    }

    /// <summary>
    /// The deltaTime counters stop here, but coroutines that have already started keep running.
    /// </summary>
    void FixedUpdate()
    {
        if (bossControl.isStaticBoss)
        {
            return;
        }
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        JumpHitLogic();
    }

    void OnDestroy()
    {
        if (curArcEffect != null)
        {
            Destroy(curArcEffect);
            curArcEffect = null;
        }
        if (curInGroundEffect != null)
        {
            Destroy(curInGroundEffect);
            curInGroundEffect = null;
        }
    }

    /// <summary>
    /// Copied once in Start, so later changes on BossControl do not reach this component.
    /// </summary>
    void InitData()
    {
        minJumpHitCount = bossControl.minJumpHitCount;
        maxJumpHitCount = bossControl.maxJumpHitCount;
        hitInterval = bossControl.jumpHitInterval;
        hitTime = bossControl.JumpHitBackTime;
        JumpHitLastAtk = bossControl.JumpHitLastAtk;
        flashTime = bossControl.flashTime;
    }

    private void CreateArcEffect()
    {
        curArcEffect = Instantiate(GamePrefabsLoad.bossList["Boss3ArcEffect"]) as GameObject;
        curArcEffect.transform.position = this.transform.position;
        curArcEffect.transform.parent = this.transform;
        curArcEffect.SetActive(false);
    }

    private void CreateInGroundEffect()
    {
        curInGroundEffect = Instantiate(GamePrefabsLoad.bossList["Boss3InGroundEffect"]) as GameObject;
        if (curInGroundEffect != null)
        {
            curInGroundEffect.transform.position = this.transform.position;
            curInGroundEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Nothing moves until the next FixedUpdate sees isFinishJumpHit false; calling this
    /// mid-sequence restarts from Variant with a fresh count.
    /// </summary>
    public void CreateJumpHit()
    {
        Debug.Log("创建跃击");

        isFinishJumpHit = false;
        curHitInterval = 0;
        curHitTime = 0;
        this.RandHitCount();
        curJumpHitState = JumpHitState.Variant;
    }

    void JumpHitLogic()
    {
        if (!isFinishJumpHit)
        {
            // Checked before the switch, so a zero count ends the sequence on its first step, and
            // the step after the final Back ends it too.
            if (hitCount <= 0)
            {
                EndJumpHit();
                return;
            }
            // Varianting only waits for YieldChangeToIdle to switch to Idle; Jump and Back share
            // FlashLogic, which branches on the state.
            switch (curJumpHitState)
            {
                case JumpHitState.Variant:
                    Variant();
                    break;
                case JumpHitState.Varianting:
                    break;
                case JumpHitState.Idle:
                    Idle();
                    break;
                case JumpHitState.Jump:
                    FlashLogic();
                    break;
                case JumpHitState.Hit:
                    Hit();
                    break;
                case JumpHitState.Back:
                    FlashLogic();
                    break;
            }
        }
        // Runs even with no active sequence, so any EndJumpHit is completed on the next physics
        // step, including the one reached through the early return above.
        FlashAutoEndUpdate();
    }

    void FlashAutoEndUpdate()
    {
        if (autoEndJumpHit)
        {
            OpenOrCloseFlashAfterEffect(true);
            OpenOrCloseBossModel(true);
            // Restores the pre-flash x and the car's z plus flashDistanceZ. For example, with
            // flashDistanceZ 20, boss z 103 and car z 100 at end time, floatAutoEndDistanceZ is 3
            // and the new z is 103 + 20 - 3 = 120.
            this.transform.position = new Vector3(
                flashOrgionPosition.x,
                this.transform.position.y, this.transform.position.z + flashDistanceZ
                    - floatAutoEndDistanceZ);
            autoEndJumpHit = false;
        }
    }

    void JumpAutoEndUpdate()
    {
        // Glides toward targerPosition by curJumpSpeed per step and snaps to groundPosition once
        // within 1 unit above it. After jumpTime runs out and the boss reaches or passes
        // wheelPosX[2] from its starting side, it is pinned there and the flag clears.
        if (autoEndJumpHit)
        {
            Vector3 MoveVector = Vector3.MoveTowards(this.transform.position, targerPosition, curJumpSpeed);
            this.transform.position = MoveVector;
            jumpTime -= Time.deltaTime;
            if (this.transform.position.y <= groundPosition + 1)
            {
                this.transform.position = new Vector3(
                    bossControl.transform.position.x,
                    groundPosition, this.transform.position.z);
            }
            if (jumpTime <= 0)
            {
                if (this.transform.position.y <= groundPosition)
                {
                    if (isAtLeft)
                    {
                        if (this.transform.position.x >= bossControl.wheelPosX[2])
                        {
                            this.transform.position = new Vector3(
                                bossControl.wheelPosX[2],
                                groundPosition, this.transform.position.z);
                            autoEndJumpHit = false;
                        }
                    }
                    else
                    {
                        if (this.transform.position.x <= bossControl.wheelPosX[2])
                        {
                            this.transform.position = new Vector3(
                                bossControl.wheelPosX[2],
                                groundPosition, this.transform.position.z);
                            autoEndJumpHit = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tells callers whether an end snap is still pending.
    /// </summary>
    public bool GetAutoEndJumpHit()
    {
        return autoEndJumpHit;
    }

    /// <summary>
    /// 跃击结束处理
    /// </summary>
    public void EndJumpHit()
    {
        // A second call, or a call with no sequence running, changes nothing.
        if (!isFinishJumpHit)
        {
            hitCount = 0;
            isFinishJumpHit = true;
            curHitInterval = 0;
            curHitTime = 0;
            bossAnim.FinishFire();
            OpenAndCloseArcEffect(false);
            // curJumpHitState is left untouched above, so FlashAutoEnd still sees which phase was
            // interrupted.
            FlashAutoEnd();
        }
    }

    void FlashAutoEnd()
    {
        //浮空与boss自动结束和外边的区别是，浮空与原始的距离，要小于，设定的这个闪现的距离，才会是Flash自动结束的
        floatAutoEndDistanceZ = this.transform.position.z - carContorl.transform.position.z;
        // Variant and Varianting never snap, since no flash has begun; Jump, Hit and Back always
        // do. Idle snaps only when the boss is now nearer the car than when the last flash began,
        // for example 5 ahead against a recorded 20.
        if (curJumpHitState != JumpHitState.Variant && curJumpHitState != JumpHitState.Varianting
            && (curJumpHitState != JumpHitState.Idle || floatAutoEndDistanceZ < flashDistanceZ))
        {
            curHitTime = 0f;
            bossAnim.CloseJumpHitAnimator();

            autoEndJumpHit = true;
        }
    }

    void JumpAutoEnd()
    {

        // Target z advances by 70% of what BossControl.speed covers over the elapsed jump time;
        // for example, speed 10 for 2 s gives 14. The glide runs at half jumpSpeed.
        if (this.transform.position.y > groundPosition || curJumpHitState != JumpHitState.Idle)
        {
            curHitTime = 0f;
            bossAnim.CloseJumpHitAnimator();

            curJumpSpeed = jumpSpeed;
            curJumpSpeed /= 2;

            targerPosition = new Vector3(bossControl.wheelPosX[2], groundPosition,
                this.transform.position.z + bossControl.speed * (Time.time - this.startJumpTime) * 0.7f);
            jumpTime = Time.time - this.startJumpTime;
            this.startJumpTime = Time.time;
            // Records which side of wheelPosX[2] the glide starts from, so JumpAutoEndUpdate knows
            // which crossing ends it.
            if (this.transform.position.x > bossControl.wheelPosX[2])
            {
                isAtLeft = false;
            }
            else
            {
                isAtLeft = true;
            }
            autoEndJumpHit = true;
        }
    }

    void Variant()
    {
        // Switching to Varianting first keeps this from running again while the coroutine waits; a
        // true result waits two seconds before Idle, a false one a zero wait.
        this.curJumpHitState = JumpHitState.Varianting;
        if (bossVariant.Variant(BossVariant.VariantType.People))
        {
            StartCoroutine(YieldChangeToIdle(2));
        }
        else
        {
            StartCoroutine(YieldChangeToIdle(0));
        }
    }

    IEnumerator YieldChangeToIdle(float time)
    {
        yield return new WaitForSeconds(time);
        curJumpHitState = JumpHitState.Idle;
        // The boss height on entering Idle becomes groundPosition, the floor the landing checks
        // snap to.
        groundPosition = this.transform.position.y;
        this.OpenAndCloseArcEffect(true);
    }

    public void OpenAndCloseArcEffect(bool isOpen)
    {
        if (isOpen)
        {
            if (curArcEffect != null)
            {
                curArcEffect.SetActive(true);
            }
        }
        else
        {
            if (curArcEffect != null)
            {
                curArcEffect.SetActive(false);
            }
        }
    }

    void Idle()
    {
        // Time.deltaTime is the fixed step here; for example, hitInterval 2 with 0.02 s steps
        // fires after about 100 steps.
        curHitInterval += Time.deltaTime;
        if (curHitInterval >= hitInterval)
        {
            curHitInterval = 0;
            FlashToPlayerForword();
        }
    }

    void JumpToPlayerForword()
    {
        // Same preparation as FlashToPlayerForword, but it also starts the jump-hit animation and
        // leaves iFlashTime unchanged.
        flashOrgionPosition = this.transform.position;
        flashDistanceZ = this.transform.position.z - carContorl.transform.position.z; 
        bossAnim.OpenJumpHitAnimator();
        OpenOrCloseFlashBeforeEffect(true);
        StartCoroutine(YieldOpenOrCloseBossModel(false, 0.2f));
        OpenAndCloseArcEffect(false);
        curJumpHitState = JumpHitState.Jump;
    }

    void FlashToPlayerForword()
    {
        // iFlashTime restarts so the vanish lasts flashTime; the recorded x and z gap are what the
        // Back flash and the end snap restore.
        iFlashTime = 0;
        flashOrgionPosition = this.transform.position;
        flashDistanceZ = this.transform.position.z - carContorl.transform.position.z;
        OpenOrCloseFlashBeforeEffect(true);
        StartCoroutine(YieldOpenOrCloseBossModel(false, 0.2f));
        OpenAndCloseArcEffect(false);
        curJumpHitState = JumpHitState.Jump;
    }

    void JumpLogic()
    {
        // Moves at most curJumpSpeed units per step while slowing by jumpAcceleratedSpeed per
        // second. Near jumpHeight it retargets to a point ahead of the car (Jump) or to a ground
        // point half of distanceZ back (Back).
        Vector3 MoveVector = Vector3.MoveTowards(this.transform.position, targerPosition, curJumpSpeed);
        this.transform.position = MoveVector;
        if (this.transform.position.y >= jumpHeight - 1)
        {
            if (curJumpHitState == JumpHitState.Jump)
            {
                targerPosition = this.carContorl.transform.position + Vector3.forward * (hitDistance + carContorl.speed * 0.1f);
            }
            else if (curJumpHitState == JumpHitState.Back)
            {
                targerPosition = new Vector3(jumpOriginPosition.x, groundPosition, this.transform.position.z - distanceZ * 0.5f + carContorl.speed * 0.1f);
            }
        }
        curJumpSpeed -= jumpAcceleratedSpeed * Time.deltaTime;
    }

    /// <summary>
    /// 闪现逻辑处理  
    /// 当前逻辑为闪现到玩家面前时，判断并闪现到玩家后面
    /// 当闪现到玩家后面时，设置为idle事件
    /// </summary>
    void FlashLogic()
    {
        bool isEndFlash = false;
        iFlashTime += Time.deltaTime;
        // The flash ends on the first step where the accumulated time reaches flashTime, and the
        // counter resets, so the Back flash also starts from zero.
        if (iFlashTime >= flashTime)
        {
            iFlashTime = 0;
            isEndFlash = true;
        }
        if (curJumpHitState == JumpHitState.Jump)
        {
            if (isEndFlash)
            {
                // Only this x is used later: Hit pins the boss to it while following the car in z.
                flashTargetPosition = this.carContorl.transform.position;
                OpenOrCloseFlashAfterEffect(true);
                StartCoroutine(YieldOpenOrCloseBossModel(true, 0.1f));
                bossAnim.OpenJumpHitAnimator();
                // hitCount is 1 only on the final strike, so earlier strikes give no damage, shock
                // wave or camera shock.
                if (hitCount == 1)
                {
                    if (bossControl != null)
                    {
                        bossControl.OpenShockWaveEffect();
                    }
                    if (carContorl.cFollow != null)
                    {
                        carContorl.cFollow.OpenHitShock();
                    }

                    //Boss发动奔走攻击时增加被Boss攻击次数统计
                    carContorl.carDataStatistics.AddHurtByBossCount();

                    carContorl.SubCarHp(CarControl.SubCarType.Common, JumpHitLastAtk, CarControl.SubCarLogType.Attack);
                    if (carContorl.carHp <= 0)
                    {
                        carContorl.ChangeDieState(CarControl.DieStateDir.Front);
                    }
                }
                curJumpHitState = JumpHitState.Hit;
            }
        }
        else if (curJumpHitState == JumpHitState.Back)
        {
            if (isEndFlash)
            {
                OpenOrCloseFlashAfterEffect(true);
                StartCoroutine(YieldOpenOrCloseBossModel(true, 0.1f));
                // Returns the boss to its pre-flash x and to its earlier z gap ahead of the car,
                // measured from where the car is now.
                this.transform.position = new Vector3(
                    flashOrgionPosition.x,
                    this.transform.position.y, carContorl.transform.position.z + flashDistanceZ);
                hitCount--;
                curJumpHitState = JumpHitState.Idle;
                // The arc effect comes back only if another strike follows.
                if (hitCount > 0)
                {
                    OpenAndCloseArcEffect(true);
                }
            }
        }
    }

    void CheckBossInGround()
    {
        // Within 1 unit above groundPosition the boss lands. Landing from Jump starts Hit, with
        // last-strike damage when hitCount is 1; landing from any other state ends a strike.
        if (this.transform.position.y <= groundPosition + 1)
        {
            this.transform.position = new Vector3(
                this.transform.position.x,
                groundPosition, this.transform.position.z);
            if (curJumpHitState == JumpHitState.Jump)
            {
                if (hitCount == 1)
                {
                    if (bossControl != null)
                    {
                        bossControl.OpenShockWaveEffect();
                    }
                    if (carContorl.cFollow != null)
                    {
                        carContorl.cFollow.OpenHitShock();
                    }
                    carContorl.SubCarHp(CarControl.SubCarType.Common, JumpHitLastAtk, CarControl.SubCarLogType.Attack);
                    if (carContorl.carHp <= 0)
                    {
                        carContorl.ChangeDieState(CarControl.DieStateDir.Front);
                    }
                }
                curJumpHitState = JumpHitState.Hit;
            }
            else
            {
                hitCount--;
                curJumpHitState = JumpHitState.Idle;
                if (hitCount > 0)
                {
                    OpenAndCloseArcEffect(true);
                }
            }
        }
    }


    void Hit()
    {
        // Each step pins the boss hitDistance ahead of the car's current z at the target x,
        // keeping its height, until hitTime passes.
        this.transform.position = new Vector3(
            flashTargetPosition.x,
            this.transform.position.y, carContorl.transform.position.z + hitDistance);
        curHitTime += Time.deltaTime;
        if (curHitTime > hitTime)
        {
            curHitTime = 0;
            bossAnim.CloseJumpHitAnimator();
            FlashBack();
        }
    }

    void JumpBack()
    {
        curJumpSpeed = jumpSpeed;
        // Aims jumpHeight up and half of distanceX and distanceZ back from the current position,
        // at full jumpSpeed.
        targerPosition = this.transform.position + new Vector3(-distanceX / 2, jumpHeight, -distanceZ / 2);

        if(curInGroundEffect != null)
        {
            curInGroundEffect.SetActive(false);
        }
        curJumpHitState = JumpHitState.Back;
    }

    void FlashBack()
    {
        OpenOrCloseFlashBeforeEffect(true);
        // The model hides at once, unlike the 0.2 s delay on the forward flash; iFlashTime was
        // reset when the Jump flash ended.
        OpenOrCloseBossModel(false);
        if (curInGroundEffect != null)
        {
            curInGroundEffect.SetActive(false);
        }
        curJumpHitState = JumpHitState.Back;
    }

    #region　表现　
    /// <summary>
    /// After 0.4 s, shows the ground effect at the boss position if the effect exists.
    /// </summary>
    public IEnumerator OpenInGroundEffect()
    {
        yield return new WaitForSeconds(0.4f);
        if (curInGroundEffect != null)
        {
            curInGroundEffect.SetActive(true);
            curInGroundEffect.transform.position = this.transform.position;
        }
    }

    IEnumerator YieldCloseInGroundEffect()
    {
        yield return new WaitForSeconds(2);
        if (curInGroundEffect != null)
        {
            curInGroundEffect.SetActive(false);
        }
    }

    IEnumerator CloseJumpHit()
    {
        yield return new WaitForSeconds(2);
        bossAnim.CloseJumpHitAnimator();
    }

    IEnumerator YieldOpenOrCloseBossModel(bool isOpen, float time)
    {
        yield return new WaitForSeconds(time);
        OpenOrCloseBossModel(isOpen);

    }

    void OpenOrCloseBossModel(bool isOpen)
    {
        if (bossModel != null)
        {
            bossModel.SetActive(isOpen);
        }
    }

    IEnumerator YieldOpenOrCloseFlashBeforeEffect(bool isOpen, float time)
    {
        yield return new WaitForSeconds(time);
        OpenOrCloseFlashBeforeEffect(isOpen);
    }

    /// <summary>
    /// Opening schedules a close two seconds later; that close passes false and so schedules
    /// nothing further.
    /// </summary>
    void OpenOrCloseFlashBeforeEffect(bool isOpen)
    {
        if (flashBeforeEffect != null)
        {
            flashBeforeEffect.SetActive(isOpen);
        }
        if (isOpen)
        {
            StartCoroutine(YieldOpenOrCloseFlashBeforeEffect(!isOpen, 2));
        }
    }

    IEnumerator YieldOpenOrCloseFlashAfterEffect(bool isOpen, float time)
    {
        yield return new WaitForSeconds(time);
        OpenOrCloseFlashAfterEffect(isOpen);
    }

    /// <summary>
    /// Same two-second auto-close as the flash-before effect.
    /// </summary>
    void OpenOrCloseFlashAfterEffect(bool isOpen)
    {
        if (flashAfterEffect != null)
        {
            flashAfterEffect.SetActive(isOpen);
        }
        if (isOpen)
        {
            StartCoroutine(YieldOpenOrCloseFlashAfterEffect(!isOpen, 2));
        }
    }
    #endregion

    /// <summary>
    /// 跃击随机数
    /// </summary>
    public void RandHitCount()
    {
        // Unity's integer Random.Range excludes the maximum, so min 1 and max 3 give 1 or 2, and
        // the defaults 1 and 2 always give 1.
        hitCount = Random.Range(minJumpHitCount, maxJumpHitCount);
    }

    /// <summary>
    /// A sequence passes through Variant and Varianting once, then each strike runs Idle, Jump,
    /// Hit, Back and back to Idle.
    /// </summary>
    public enum JumpHitState
    {
        Variant = 0,
        Varianting,
        Idle,
        Jump,
        Hit,
        Back
    }
}
