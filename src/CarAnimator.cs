/*
 * Drives the car's Animator. Each Play method either writes a code into the integer parameter
 * ChangeStatus or sets a bool, and the controller's transitions pick the state. Drift clips run on
 * layer 1, whose weight is raised to 1 when a drift or resurgence starts and dropped to 0 by
 * AnimatorUpdate once a drift clip finishes. AnimatorUpdate only notices a clip's end at the
 * moment it runs, so its owner must call it repeatedly. It also returns ChangeStatus to 0 after
 * A_P_10 or A_P_11 ends.
 */
using UnityEngine;

public class CarAnimator : MonoBehaviour
{
    public enum CarStatus
    {
        CarVibrate,//车震动
        CarRxplode,//中弹
        CarStabilize,//车稳定
    }

    public int curStatus { get; set; }



    /// <summary>
    /// Set when a drift starts and cleared by AnimatorUpdate when the matching drift clip ends, so
    /// they tell whether a drift animation is still running on layer 1.
    /// </summary>
    public bool isDriftingRight { get; set; }
    public bool isDriftingLeft { get; set; }

    public Animator animator;
    // Use this for initialization
    void Start()
    {
        isDriftingRight = false;
        isDriftingLeft = false;
    }

    void FixedUpdate()
    {
    }
    public void AnimatorUpdate()
    {

        // A finished drift clip hides layer 1 and clears its flag. The lost-airflow clips A_PY_05
        // and A_PY_06 also reset their open and lost bools, because Animator bools keep their
        // value until set again.
        if (IsPlayEnd(1, "Drifting Layer", "A_PY_04"))
        {
            animator.SetLayerWeight(1, 0);
            isDriftingRight = false;
        }
        if (IsPlayEnd(1, "Drifting Layer", "A_PY_02"))
        {
            animator.SetLayerWeight(1, 0);
            isDriftingLeft = false;
        }
        if (IsPlayEnd(1, "Drifting Layer", "A_PY_05"))
        {
            PlayCloseDriftingLeft();
            animator.SetLayerWeight(1, 0);
            animator.SetBool("DriftingLostL", false);
            isDriftingLeft = false;
        }
        if (IsPlayEnd(1, "Drifting Layer", "A_PY_06"))
        {
            animator.SetLayerWeight(1, 0);
            PlayCloseDriftingRight();
            animator.SetBool("DriftingLostR", false);
            isDriftingRight = false;
        }
        // After these base-layer clips finish, ChangeStatus goes back to the stabilize code 0.
        if (IsPlayEnd("A_P_10"))
        {
            PlayCarStabilize();
        }
        if (IsPlayEnd("A_P_11"))
        {
            PlayCarStabilize();
        }
    }
    //设置车牌切换动画为播放
    public void PlayChallageChangeCar()
    {
        // Each ChangeStatus code below must match a transition condition in the Animator
        // Controller; changing a number here changes which transition fires.
        animator.SetInteger("ChangeStatus", 50);
    }
    //设置开始右甩(播放)
    public void PlayCarRightThrow()
    {
        animator.SetInteger("ChangeStatus", 100);
    }
    //设置开始左甩(播放)
    public void PlayCarLeftThrow()
    {
        animator.SetInteger("ChangeStatus", -100);
    }
    //设置开始稳定(播放)
    public void PlayCarStabilize()
    {
        animator.SetInteger("ChangeStatus", 0);
    }
    //设置开始震动(播放)
    public void PlayCarVibrate()
    {
        animator.SetInteger("ChangeStatus", 5);
    }
    //设置开始左晃动(播放)
    public void PlayCarReboundLeft()
    {
        animator.SetInteger("ChangeStatus", 9);
    }
    //设置开始右晃动(播放)
    public void PlayCarReboundRight()
    {
        animator.SetInteger("ChangeStatus", -9);
    }
    //设置开加速到max(播放)
    public void PlayOpenCarLid()
    {
        animator.SetBool("OpenAcceleration", true);
    }
    //设置开加速到0(播放)
    public void PlayCloseCarLid()
    {
        animator.SetBool("OpenAcceleration", false);
    }
    // 启动漂移效果(左边气流)
    public void PlayOpenDriftingRight()
    {
        // Layer 1 must be at full weight for the drift clip to show; AnimatorUpdate lowers it
        // again once the clip ends.
        animator.SetLayerWeight(1, 1);
        isDriftingRight = true;
        animator.SetBool("OpenDriftingRight", true);
    }
    // 关闭漂移效果(左边气流)
    public void PlayCloseDriftingRight()
    {
        animator.SetBool("OpenDriftingRight", false);
    }
    // 漏掉左边气流
    public void PlayDriftingLostRight()
    {
        animator.SetLayerWeight(1, 1);
        animator.SetBool("DriftingLostR", true);
    }
    // 启动漂移效果(右边气流)
    public void PlayOpenDriftingLeft()
    {
        animator.SetLayerWeight(1, 1);
        isDriftingLeft = true;
        animator.SetBool("OpenDriftingLeft", true);
    }
    //关闭漂移效果(右边气流)
    public void PlayCloseDriftingLeft()
    {
        animator.SetBool("OpenDriftingLeft", false);
    }
    // 漏掉左边气流
    public void PlayDriftingLostLeft()
    {
        animator.SetLayerWeight(1, 1);
        animator.SetBool("DriftingLostL", true);
    }
    //设置开始左碰撞(播放)
    public void PlayLeftCollide()
    {
        animator.SetInteger("ChangeStatus", -11);
    }
    //设置开始右碰撞(播放)
    public void PlayRightCollide()
    {
        animator.SetInteger("ChangeStatus", 11);
    }
    //设置左转打开
    public void PlayLeftTurnOpen()
    {
        animator.SetInteger("ChangeStatus", -1);
    }
    //设置左转关闭
    public void PlayLeftTurnClose()
    {
        animator.SetInteger("ChangeStatus", -2);
    }
    //设置右转打开
    public void PlayRightTurnOpen()
    {
        animator.SetInteger("ChangeStatus", 1);
    }
    //设置右转关闭
    public void PlayRightTurnClose()
    {
        animator.SetInteger("ChangeStatus", 2);
    }
    // 设置起复
    public void PlayCarResurgence(bool b)
    {
        // Resurgence also raises layer 1 to full weight, but AnimatorUpdate lowers it only when
        // one of the four drift clips ends.
        animator.SetLayerWeight(1, 1);
        animator.SetBool("Resurgence", b);
    }
    //设置右病(播放)
    public void PlayRightInjured()
    {
        animator.SetInteger("ChangeStatus", 10);
    }
    //设置左病(播放)
    public void PlayLeftInjured()
    {
        animator.SetInteger("ChangeStatus", -10);
    }

    //设置右病反弹(播放)
    public void PlayReboundRightInjured()
    {
        animator.SetInteger("ChangeStatus", -13);
    }
    //设置左病反弹(播放)
    public void PlayReboundLeftInjured()
    {
        animator.SetInteger("ChangeStatus", 13);
    }

    public void ReplyCommonStatus()
    {
    }

    public bool IsPlaying(string aniName)
    {
        // Checks layer 0 only, so clips on the drifting layer never count as playing here.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + aniName))
        {
            return true;
        }

        return false;
    }

    public bool IsPlayEnd(string aniName)
    {
        // True only when the named base-layer state is current, has reached its end
        // (normalizedTime at least 1) and does not loop. A looping clip keeps counting past 1 and
        // never counts as ended.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + aniName))
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                if (!animator.GetCurrentAnimatorStateInfo(0).loop)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same test on a given layer index. layerName must be that layer's name, since IsName compares
    /// the full "Layer.State" path.
    /// </summary>
    public bool IsPlayEnd(int layerID, string layerName, string aniName)
    {
        if (animator.GetCurrentAnimatorStateInfo(layerID).IsName(layerName + "." + aniName))
        {
            if (animator.GetCurrentAnimatorStateInfo(layerID).normalizedTime >= 1)
            {
                if (!animator.GetCurrentAnimatorStateInfo(layerID).loop)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
