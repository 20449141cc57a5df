/*
 * Keeps a car's movement state as an int holding a status value and plays the matching CarAnimator
 * clips. The Set methods switch state and start an animation, but they ignore a new hit while the
 * car is dying or already injured. StatusUpdate returns the car to Run once the current clip ends,
 * and a rebound also times out after 1.5 seconds. The timeout depends on StatusUpdate being called
 * each frame. SeriousInjury, Explode and Die have no way back to Run in the code shown here.
 */
using UnityEngine;

public class CarStatus : MonoBehaviour
{
    public enum status
    {
        Run,
        SpeedUp,
        RearEnd,
        Rebound,
        Injured,
        LeftInjured,
        RightInjured,
        LeftReboundInjured,
        RightReboundInjured,
        LeftSeriousInjury,
        RightSeriousInjury,
        Explode,
        Die,
    }

    /// <summary>
    /// Stored as an int and always compared against a cast of the status values.
    /// </summary>
    public int curStatus { get; set; }

    public CarAnimator carAnimator;
    /// <summary>
    /// Reset on entering Rebound and advanced only inside StatusUpdate, so a rebound lasts at most
    /// about 1.5 seconds of update calls.
    /// </summary>
    private float reboundCDTime = 0f;

    /// <summary>
    /// 0 means a left rebound and 1 a right one; it picks which clip StatusUpdate polls for the
    /// end.
    /// </summary>
    private int randRebound;
    /// <summary>
    /// 0 or 1, picked by SetInjured; it chooses the side of the injured clip to poll.
    /// </summary>
    private int randInjured;
	
    void Start()
    {

    }

    void FixedUpdate()
    {

    }

    public void StatusUpdate()
    {
        switch (curStatus)
        {
            case (int)status.Run:
                break;
            // RearEnd lasts a single update and turns back into Run.
            case (int)status.RearEnd:
                SetStatusRun();
                break;
            case (int)status.Rebound:
                // Returns to Run when the side's clip ends or when the 1.5 second timer runs out,
                // whichever comes first.
                if (randRebound == 0)
                {
                    if (carAnimator.IsPlayEnd("A_P_08"))
                    {
                        SetStatusRun();
                        carAnimator.PlayCarStabilize();
                    }
                }
                else if (randRebound == 1)
                {
                    if (carAnimator.IsPlayEnd("A_P_07"))
                    {
                        SetStatusRun();
                        carAnimator.PlayCarStabilize();
                    }
                }

                reboundCDTime += Time.deltaTime;
                if (reboundCDTime >= 1.5f)
                {
                    SetStatusRun();
                    carAnimator.PlayCarStabilize();
                }
                break;
            case (int)status.Injured:
                if (randInjured == 0)
                {
                    if (carAnimator.IsPlayEnd("A_P_04"))
                    {
                        SetStatusRun();
                        carAnimator.PlayCarStabilize();
                    }
                }
                else if (randInjured == 1)
                {
                    if (carAnimator.IsPlayEnd("A_P_03"))
                    {
                        SetStatusRun();
                        carAnimator.PlayCarStabilize();
                    }
                }
                else
                {
                    SetStatusRun();
                    carAnimator.PlayCarStabilize();
                }
                break;
            case (int)status.LeftInjured:
                if (carAnimator.IsPlayEnd("A_P_04"))
                {
                    SetStatusRun();
                    carAnimator.PlayCarStabilize();
                }
                break;
            case (int)status.RightInjured:
                if (carAnimator.IsPlayEnd("A_P_03"))
                {
                    SetStatusRun();
                    carAnimator.PlayCarStabilize();
                }
                break;
            case (int)status.LeftSeriousInjury:
                break;
            case (int)status.RightSeriousInjury:
                break;
            case (int)status.LeftReboundInjured:
                if (carAnimator.IsPlayEnd("A_BZ_01"))
                {
                    SetStatusRun();
                    carAnimator.PlayCarStabilize();
                }
                break;
            case (int)status.RightReboundInjured:
                if (carAnimator.IsPlayEnd("A_BZ_02"))
                {
                    SetStatusRun();
                    carAnimator.PlayCarStabilize();
                }
                break;
            case (int)status.Explode:
                break;
            default:
                break;
        }
    }

    public void SetStatusRun()
    {
        if (curStatus != (int)status.Run)
        {
            curStatus = (int)status.Run;
        }
    }

    public void SetRearEnd()
    {
    }

    /// <summary>
    /// Plays a collision animation without changing curStatus.
    /// </summary>
    public void SetLeftRearEnd()
    {
        carAnimator.PlayLeftCollide();
    }

    public void SetRightRearEnd()
    {
        carAnimator.PlayRightCollide();
    }

    /// <summary>
    /// Rebounds start only from Run, so a second hit during a rebound or an injury is ignored. The
    /// right-side version works the same way, with randRebound set to 1.
    /// </summary>
    public void SetReboundLeft()
    {
        if (curStatus == (int)status.Run)
        {
            reboundCDTime = 0f;
            curStatus = (int)status.Rebound;
            carAnimator.PlayCarReboundLeft();
            randRebound = 0;
        }
    }

    public void SetReboundRight()
    {
        if (curStatus == (int)status.Run)
        {
            reboundCDTime = 0f;
            curStatus = (int)status.Rebound;
            carAnimator.PlayCarReboundRight();
            randRebound = 1;
        }
    }

    public void SetInjured()
    {
        if (IsReturnState())
        {
            return;
        }
        curStatus = (int)status.Injured;
        // The integer Range excludes its upper bound, so the result is 0 for the left side or 1
        // for the right.
        randInjured = UnityEngine.Random.Range(0, 2);
        if (randInjured == 0)
        {
            carAnimator.PlayLeftInjured();
        }
        else
        {
            carAnimator.PlayRightInjured();
        }
    }

    public void SetLeftInjured()
    {
        if (IsReturnState())
        {
            return;
        }
        curStatus = (int)status.LeftInjured;
        carAnimator.PlayLeftInjured();
    }

    public void SetRightInjured()
    {
        if (IsReturnState())
        {
            return;
        }
        curStatus = (int)status.RightInjured;
        carAnimator.PlayRightInjured();
    }

    public void SetRightReboundInjured()
    {
        if (IsReturnState())
        {
            return;
        }
        curStatus = (int)status.RightReboundInjured;
        carAnimator.PlayReboundRightInjured();
    }

    public void SetLeftReboundInjured()
    {
        if (IsReturnState())
        {
            return;
        }
        curStatus = (int)status.LeftReboundInjured;
        carAnimator.PlayReboundLeftInjured();
    }

    /// <summary>
    /// Die can be entered from any state, and StatusUpdate never leaves it.
    /// </summary>
    public void SetDie()
    {
        if (curStatus != (int)status.Die)
        {
            curStatus = (int)status.Die;
        }
    }

    /// <summary>
    /// True for Die and for every injured state, so a new injury cannot restart a running one. Run,
    /// Rebound, RearEnd, Explode and the serious injuries return false.
    /// </summary>
    bool IsReturnState()
    {
        if (curStatus == (int)status.Die
                || curStatus == (int)status.LeftReboundInjured
                || curStatus == (int)status.RightReboundInjured
                || curStatus == (int)status.RightInjured
                || curStatus == (int)status.LeftInjured
                || curStatus == (int)status.Injured)
        {
            return true;
        }
        return false;
    }
}
