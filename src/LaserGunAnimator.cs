/*
 * Runs a laser gun prop through a small state machine. Wait moves to CanFire on the next step, and
 * CanFire shows the charge effect until SetFire(true) and then spawns the beam. End waits for
 * animator clips to finish and removes the beam, and Finish does nothing here. SetChange and
 * SetFire drive the animator bools IsChange and IsFire, and IsPlayEnd decides when a clip is done.
 * CloseLaserGun forces a shutdown and ResetValue prepares the gun for reuse.
 */
using UnityEngine;

public class LaserGunAnimator : MonoBehaviour
{
    public Animator animator;
    private GameObject curEffect;//当前特效
    public GameObject effectMountPoint;//特效摆放点
    private LaserGunEffect LGEffect;
    private bool isFire;//是否可以发射
    private bool isConstraintDestroy;//强制销毁

    private PropHangEffect propHangEffect;

    public CarControl useControl{get;set;}
    public State curState{get;set;}
    public bool isForward{get;set;} //是否正前方
    public GameObject gatherEffect{get;set;}
    public float atk{get;set;}
    public enum State
    {
        Wait,//等待
        CanFire,//可以发射
        End,//播放结束
        Finish//销毁激光枪
    }
    // Use this for initialization
    void Start()
    {
        isFire = false;
        curState = State.Wait;
        propHangEffect = this.GetComponent<PropHangEffect>();
    }

    void FixedUpdate()
    {
        // The charge effect comes from PropHangEffect.createObj; until it exists each step returns
        // here, so the state machine does not advance.
        if (gatherEffect == null)
        {
            gatherEffect = propHangEffect.createObj;
            return;
        }
        // During a forced shutdown the only thing watched is the end of the "A_BX_02" clip, which
        // sets Finish.
        if (isConstraintDestroy)
        {
            if (IsPlayEnd("A_BX_02"))
            {
                curState = State.Finish;
            }
            return;
        }
        
        //保持激光特效不动 一直在汽车前
        if (curEffect != null)
        {
            // The beam is parented to the mount point, but its position and world rotation are
            // reset every step; it faces 180 degrees in Y when not forward.
            curEffect.transform.position = effectMountPoint.transform.position;
            if (!isForward)
            {
                curEffect.transform.eulerAngles = new Vector3(0,180,0);
            }
            else
            {
                curEffect.transform.eulerAngles = new Vector3(0,0,0);
            }
        }

        //激光枪动作
        switch (curState)
        {
            case State.Wait:
                curState = State.CanFire;
                break;
            case State.CanFire:
                if (isFire)
                {
                    //激光特效
                    CreateEffect();

                    //关闭充能特效
                    if (gatherEffect != null)
                    {
                        gatherEffect.SetActive(false);
                    }
                    curState = State.End;
                }
                else
                {
                    if (gatherEffect != null)
                    {
                        gatherEffect.SetActive(true);
                    }
                }
                break;
            case State.End:
                // After "A_BX_03" ends, the beam is destroyed once LaserGunEffect reports
                // isFinish; if no beam component exists, IsChange is cleared instead.
                if (IsPlayEnd("A_BX_03"))
                {
                    if (LGEffect != null)
                    {
                        if (LGEffect.isFinish)
                        {
                            DestroyEffect();
                        }
                    }
                    else
                    {
                        SetChange(false);
                    }
                }
                
                // This check is independent of the one above, so the end of "A_BX_02" moves to
                // Finish even if the beam is still alive.
                if(IsPlayEnd("A_BX_02"))
                {
                    curState = State.Finish;
                }
                break;
            default:
                break;
        }
    }

    public void CloseLaserGun()
    {
        isConstraintDestroy = true;
        SetChange(false);
        DestroyEffect();
    }

    void CreateEffect()
    {
        if (curEffect == null)
        {
            // The effect prefab is looked up by key; atk, owner and direction are copied once at
            // creation, so later changes here do not reach a beam that already exists.
            curEffect = Instantiate(GamePrefabsLoad.effectList["LaserGunEffect"]) as GameObject;
            curEffect.transform.position = effectMountPoint.transform.position;
            curEffect.transform.parent = effectMountPoint.transform;
            LGEffect = curEffect.GetComponent<LaserGunEffect>();
            LGEffect.useControl = this.useControl;
            LGEffect.atk = this.atk;
            LGEffect.isForward = this.isForward;
        }
    }

    void DestroyEffect()
    {
        if (curEffect != null)
        {
            Destroy(curEffect);
        }
    }

    public void SetChange(bool b)
    {
        animator.SetBool("IsChange", b);
    }

    public void SetFire(bool b)
    {
        animator.SetBool("IsFire", b);
        isFire = b;
    }

    /// <summary>
    /// Restores the starting state for reuse: back to Wait, beam reference dropped, IsChange true
    /// and IsFire false.
    /// </summary>
    public void ResetValue()
    {
        curState = State.Wait;
        isFire = false;
        LGEffect = null;
        SetChange(true);
        isConstraintDestroy = false;
        SetFire(false);
    }

    /// <summary>
    /// True only when base layer 0 is in the named state, at least 90% through its normalized time,
    /// and that state does not loop.
    /// </summary>
    public bool IsPlayEnd(string aniName)
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + aniName))
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f)
            {
                if (!animator.GetCurrentAnimatorStateInfo(0).loop)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
