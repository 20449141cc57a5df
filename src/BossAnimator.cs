/*
 * Drives a boss's Animator and turns finished animations into attacks. PrepareFire records an
 * attack code and sets Animator parameters for the current boss kind. Each fixed step then checks,
 * per boss kind, whether the matching animation has reached its end, and if so calls BossWeapon or
 * BossControl to launch the attack and clears isPrepareFire. FinishFire resets the Animator
 * parameters and starts a two-second countdown, after which isFinishAni becomes true again. Every
 * Open and Close helper writes the same integer parameter "State", so each call replaces the state
 * set by any other.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 添加新的Boss步骤
/// 1.首先创建相应的BossController letter对象要具有BossController脚本,并命名为BossController
/// 2.首先创建BossTypeName对象
/// 3.替换人型
/// 4.替换动物
/// 5.创建Boss需要使用的武器
/// </summary>

public class BossAnimator : MonoBehaviour
{
    public BossControl bossContorl;
    public BossWeapon bossWeapon;
    public Animator animator;
    /// <summary>
    /// False from PrepareFire until two seconds of unpaused fixed steps after FinishFire.
    /// </summary>
    public bool isFinishAni { get; set; }
    public BossVariant bossVariant;

    /// <summary>
    /// Marks that the entrance animation is over. For Boss, EnterAnim sets it directly; Boss2 and
    /// Boss3 set it when "Enter" ends.
    /// </summary>
    public bool isEndEnter { get; set; }

    /// <summary>
    /// Set by PrepareFire and cleared once the attack for fireType has been launched.
    /// </summary>
    private bool isPrepareFire;
    /// <summary>
    /// The attack code given to PrepareFire; its meaning depends on the boss kind. For example, 2
    /// is a charge for Boss and Boss2 but the gatling gun for Boss3.
    /// </summary>
    private int fireType;

    /// <summary>
    /// Countdown set to 2 by FinishFire; it only ticks down while it is positive and isFinishAni is
    /// false.
    /// </summary>
    private float finishAniTime;

    void Start()
    {
        isFinishAni = true;
        isEndEnter = false;
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
        {
            // Freezes the animation while paused; the early return also halts attack launching and
            // the finish countdown.
            animator.speed = 0;
            return;
        }
        // Any zero speed is restored to 1 here, not only one set by pausing.
        if (animator.speed == 0)
        {
            animator.speed = 1;
        }
        switch (bossContorl.curBossType)
        {
            #region Boss
            case BossControl.BossType.Boss:
                if (isPrepareFire)
                {
                    // Waits until state "B01_SW_01" is at least 95% through before launching.
                    // Until then, isPrepareFire stays set and this check repeats on each step.
                    if (IsPlayEnd("B01_SW_01"))
                    {
                        switch (fireType)
                        {
                            case 0:
                                bossWeapon.CreateLaserGun();
                                break;
                            case 1:
                                bossWeapon.CreateGuideMissile();
                                break;
                            case 2:
                                bossContorl.SuperEffect(true);
                                bossContorl.ChangeCharge();
                                break;
                        }
                        isPrepareFire = false;
                    }
                }
                break;
            #endregion

            #region Boss2
            case BossControl.BossType.Boss2:
                // Leaves the entrance only once: State goes back to 0 on the first step after
                // "Enter" ends.
                if (!isEndEnter && IsPlayEnd("Enter"))
                {
                    isEndEnter = true;
                    animator.SetInteger("State", 0);
                }
                if (isPrepareFire)
                {
                    // Codes other than 0, 2 and 5 match no case here, so isPrepareFire stays true
                    // for them.
                    switch (fireType)
                    {
                        case 0:
                            if (IsPlayEnd("FireLaser_01"))
                            {
                                bossWeapon.CreateLaserGun();
                                isPrepareFire = false;
                            }
                            break;
                        case 2:
                            if (IsPlayEnd("Charge_01"))
                            {
                                bossContorl.SuperEffect(true);
                                bossContorl.ChangeCharge();
                                isPrepareFire = false;
                            }
                            break;
                        // The eruption starts at once, with no animation wait, since PrepareFire
                        // sets no State for code 5 on Boss2.
                        case 5:
                            bossContorl.CreateEruption();
                            isPrepareFire = false;
                            break;
                    }
                }
                break;
            #endregion

            #region Boss3
            case BossControl.BossType.Boss3:
                // Not guarded by isEndEnter, so this sets State to 0 on every step while "Enter"
                // is at 95% or more.
                if (IsPlayEnd("Enter"))
                {
                    isEndEnter = true;
                    animator.SetInteger("State", 0);
                }
                // Boss3 fires on the first unpaused step after PrepareFire without waiting for an
                // animation, and it clears isPrepareFire for any code, including codes with no
                // case.
                if (isPrepareFire)
                {
                    switch (fireType)
                    {
                        case 0:
                            bossWeapon.CreateLaserGun();
                            break;
                        case 1:
                            bossWeapon.CreateGuideMissile();
                            break;
                        case 2:
                            bossWeapon.CreateGatlingGun();
                            break;
                        case 3:
                            bossContorl.CreateJumpHit();
                            bossWeapon.CreateJumpPoint();
                            break;
                        case 4:
                            bossContorl.CreateReleasePlasma();
                            break;
                        case 5:
                            bossContorl.CreateEruption();
                            break;
                        case 6:
                            bossContorl.SuperEffect(true);
                            bossContorl.ChangeCharge();
                            break;
                    }
                    isPrepareFire = false;
                }
                break;
            #endregion
        }
        if (!isFinishAni)
        {
            // With a 0.02 s fixed step, the 2 second countdown takes 100 steps.
            if (finishAniTime > 0)
            {
                finishAniTime -= Time.deltaTime;
                if (finishAniTime <= 0)
                {
                    isFinishAni = true;
                }
            }
        }
    }

    /// <summary>
    /// Always ends by clearing isFinishAni and setting isPrepareFire, even for codes with no
    /// animation case, so FixedUpdate begins trying to launch on its next step.
    /// </summary>
    public void PrepareFire(int type)
    {
        fireType = type;
        switch (bossContorl.curBossType)
        {
            #region Boss
            case BossControl.BossType.Boss:
                switch (fireType)
                {
                    case 0:
                    case 1:
                    case 2:
                        animator.SetInteger("IsChange", 1);
                        break;
                }
                break;
            #endregion

            #region Boss2
            case BossControl.BossType.Boss2:
                switch (fireType)
                {
                    case 0:
                        animator.SetInteger("State", 2);
                        break;
                    case 2:
                        animator.SetInteger("State", 4);
                        break;
                    case 5:
                        break;
                }
                break;
            #endregion

            #region Boss3
            case BossControl.BossType.Boss3:
                switch (fireType)
                {
                    case 0:
                        // Codes 0 and 1 change form through bossContorl.bossVariant, while code 2
                        // uses this component's own bossVariant field.
                        bossContorl.bossVariant.Variant(BossVariant.VariantType.People);
                        break;
                    case 1:
                        bossContorl.bossVariant.Variant(BossVariant.VariantType.Bird);
                        animator.SetInteger("State", 0);
                        break;
                    case 2:
                        bossVariant.Variant(BossVariant.VariantType.People);
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                }
                break;
            #endregion
        }
        isFinishAni = false;
        isPrepareFire = true;
    }

    /// <summary>
    /// Leaves isPrepareFire unchanged; it restores Animator parameters based on the last fireType
    /// and starts the 2 second countdown.
    /// </summary>
    public void FinishFire()
    {
        switch (bossContorl.curBossType)
        {
            #region Boss
            case BossControl.BossType.Boss:
                switch (fireType)
                {
                    case 0:
                    case 1:
                    case 2:
                        animator.SetInteger("IsChange", 2);
                        break;
                }
                break;
            #endregion

            #region Boss2
            case BossControl.BossType.Boss2:
                switch (fireType)
                {
                    case 0:
                        animator.SetInteger("State", 0);
                        break;
                    case 1:
                    case 2:
                        // Boss2 codes 1 and 2 both move to State 5.
                        animator.SetInteger("State", 5);
                        break;
                    case 5:
                        // The Boss2 eruption ends through State 7 rather than 0.
                        CloseEruptionAnimator();
                        break;
                }
                break;
            #endregion

            #region Boss3
            case BossControl.BossType.Boss3:
                switch (fireType)
                {
                    // Boss3 returns to State 0 whatever the code.
                    default:
                        animator.SetInteger("State", 0);
                        break;
                }
                break;
                #endregion
        }
        finishAniTime = 2;
    }

    public void EnterAnim()
    {
        switch (bossContorl.curBossType)
        {
            case BossControl.BossType.Boss:
                isEndEnter = true;
                break;
            case BossControl.BossType.Boss2:
                animator.SetInteger("State", 1);
                break;
            case BossControl.BossType.Boss3:
                animator.SetInteger("State", 1);
                break;
        }
    }

    public bool GetPrepareFire()
    {
        return isPrepareFire;
    }

    /// <summary>
    /// True only when layer 0 is in the named state under "Base Layer." and normalizedTime is at
    /// least 0.95. Because normalizedTime keeps growing past 1 on looping states, a looping state
    /// counts as ended from late in its first pass onward.
    /// </summary>
    public bool IsPlayEnd(string aniName)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.95f)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + aniName))
            {
                return true;
            }
        }
        return false;
    }

    #region OpenState
    public void OpenJumpHitAnimator()
    {
        // The jump hit uses State 1 to open and State 0 to close; the eruption below uses 6 and 7.
        animator.SetInteger("State", 1);
    }
    public void CloseJumpHitAnimator()
    {
        animator.SetInteger("State", 0);
    }

    public void OpenEruptionAnimator()
    {
        animator.SetInteger("State", 6);
    }
    public void CloseEruptionAnimator()
    {
        animator.SetInteger("State", 7);
    }

    #region 右转
    /// <summary>
    /// 打开右转状态
    /// </summary>
    public void OpenTurnRightAnimator()
    {
        // Turning right is State 3.
        animator.SetInteger("State", 3);
    }
    /// <summary>
    /// 关闭右转状态
    /// </summary>
    IEnumerator CloseTurnRightAnimator()
    {
        // Sets State back to 0 two seconds after it is started as a coroutine.
        yield return new WaitForSeconds(2);
        animator.SetInteger("State", 0);
    }
    #endregion

    #region 左转
    /// <summary>
    /// 打开左转状态
    /// </summary>
    public void OpenTurnLeftAnimator()
    {
        // State 4 is also the value Boss2's PrepareFire sets for code 2.
        animator.SetInteger("State", 4);
    }
    /// <summary>
    /// 关闭左转状态
    /// </summary>
    IEnumerator CloseTurnLeftAnimator()
    {
        yield return new WaitForSeconds(2);
        animator.SetInteger("State", 0);
    }
    #endregion

    /// <summary>
    /// 打开目标状态 0，1，2,3 ,4  不要轻易使用5！
    /// </summary>
    /// <param name="state">The state.</param>
    public void OpenTargetState(int state)
    {
        // This helper is null-checked; the others assume animator is assigned.
        if (animator != null)
        {
            animator.SetInteger("State", state);
        }
    }
    //打开翘尾尾巴状态每次检测只关闭和开启使用 避免关闭其他状态
    public void OpenTailTriggerAmimation()
    {
        // The tail state is 9. Closing it writes 0, which replaces whatever State was active at
        // that moment.
        OpenTargetState(9);
    }
    //关闭翘尾状态每次检测只关闭和开启使用 避免关闭其他状态
    public void CloseTailTriggerAmimation()
    {
        OpenTargetState(0);
    }
    //死亡动画
    public void PlayDieAnimation()
    {
        // Only Boss2 has a death state (State 10); Boss and Boss3 do nothing here.
        if (animator != null)
        {
            switch (bossContorl.curBossType)
            {
                case BossControl.BossType.Boss:
                    break;
                case BossControl.BossType.Boss2:
                    animator.SetInteger("State", 10);
                    break;
                case BossControl.BossType.Boss3:
                    break;
            }
        }
    }
    #endregion
}
