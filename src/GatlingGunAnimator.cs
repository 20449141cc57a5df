/*
 * Drives one gatling gun through Wait, CanFire, End and Finish, in step with the Animator's
 * IsChange, IsFire and IsEnd flags. Wait moves straight to CanFire. While SetFire(true) holds, a
 * bullet effect fires every 0.15 seconds until 20 have gone, and then End turns the spark off and
 * stops at Finish. ResetValue rearms the gun, and CloseGatlingGun holds it at Finish until that
 * happens. Bullet effects come from a pool kept on the owner's brain.
 */
using UnityEngine;
using System.Collections.Generic;

public class GatlingGunAnimator : MonoBehaviour
{
    public enum State
    {
        Wait,
        CanFire,
        End,
        Finish
    }
    public CarControl useControl { get; set; }
    public Animator animator;

    public State curState { get; set; }

    public bool isForward { get; set; }

    public float atk { get; set; }

    private bool isFire;
    public GameObject sparkEffect;//砂的特效
    private float fireTimeCount;
    private float fireCount;
    public GameObject effectMountPoint1;//存放粒子的地方



    /// <summary>
    /// While this is set, every tick holds the state at Finish, and only ResetValue clears it.
    /// </summary>
    private bool isConstraintDestroy;//如果不是挂载到Constraint上就销毁

    //粒子的集合池
    private List<GameObject> gatlingGunEffectList;

    // Use this for initialization
    void Start()
    {
        curState = State.Wait;
    }

    void FixedUpdate()
    {
        if (isConstraintDestroy)
        {
            curState = State.Finish;
            return;
        }
        if (useControl != null)
        {
            // If the owning car dies in the middle of a burst, the gun ends at once.
            if (useControl.carStatus.curStatus == (int)CarStatus.status.Die)
            {
                if (curState == State.CanFire && isFire)
                {
                    isFire = false;
                    curState = State.End;
                    SetEnd(true);
                }
            }
        }
        switch (curState)
        {
            case State.Wait:
                curState = State.CanFire;
                SetChange(false);
                break;
            case State.CanFire:
                if (isFire)
                {
                    if (sparkEffect != null)
                    {
                        sparkEffect.SetActive(true);
                    }
                    fireTimeCount += Time.deltaTime;
                    // Twenty shots at one per 0.15 seconds make a burst of about 3 seconds. The
                    // sound is stopped before it is played, so each shot restarts it.
                    if (fireTimeCount >= 0.15f)
                    {
                        StaticInfo.GamingMusicSource.StopEffect(22);
                        StaticInfo.GamingMusicSource.PlayEffect(22, false);
                        fireTimeCount = 0;
                        var carAngle = useControl.transform.localEulerAngles;
                        var body = useControl.carEffect.carBody;
                        var bodyAngle = body.transform.localEulerAngles;
                        // The shot angle is the car's local angles plus 0.3 on x and the body's z
                        // angle on y.
                        CreateEffect(effectMountPoint1, carAngle + new Vector3(0.3f, bodyAngle.z, 0));
                        fireCount++;
                    }
                    if (fireCount >= 20)
                    {
                        isFire = false;
                        curState = State.End;
                        SetEnd(true);
                    }
                }
                else
                {
                    if (sparkEffect != null)
                    {
                        sparkEffect.SetActive(false);
                    }
                }
                break;
            case State.End:
                if (sparkEffect != null)
                {
                    sparkEffect.SetActive(false);
                }
                curState = State.Finish;
                break;

        }

    }
    public void CloseGatlingGun()
    {
        isConstraintDestroy = true;
        if (sparkEffect != null)
        {
            sparkEffect.SetActive(false);
        }
        SetEnd(true);
        isFire = false;
        SetChange(false);
    }

    private void CreateEffect(GameObject mountPoint, Vector3 angle)
    {
        if (gatlingGunEffectList == null)
        {
            // The pool lives on useControl.brain, so every gun of that brain shares it. Inactive
            // objects are reused before any new one is created and appended.
            gatlingGunEffectList = useControl.brain.gatlingGunEffectList;
        }
        GameObject obj = null;
        for (int i = 0; i < gatlingGunEffectList.Count; i++)
        {
            if (!gatlingGunEffectList[i].activeInHierarchy)
            {
                obj = gatlingGunEffectList[i];
                obj.SetActive(true);
                break;
            }
        }
        if (obj == null)
        {
            obj = Instantiate(GamePrefabsLoad.effectList["GatlingGunEffect"]) as GameObject;
            gatlingGunEffectList.Add(obj);
        }
        obj.transform.position = mountPoint.transform.position;
        obj.transform.localEulerAngles = angle;
        obj.transform.parent = useControl.brain.gatlingGunEffectMountPoint.transform;
        var effect = obj.GetComponent<GatlingGunEffect>();
        // Each effect takes on this gun's atk, isForward and owner.
        effect.atk = atk;
        effect.isForward = isForward;
        effect.useControl = useControl;
        useControl.brain.gatlingGunEffectList = gatlingGunEffectList;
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
    public void SetEnd(bool b)
    {
        animator.SetBool("IsEnd", b);
    }

    public void ResetValue()
    {
        fireCount = 0;
        fireTimeCount = 0;
        curState = State.Wait;
        // ResetValue sets IsChange to true, and the Wait state clears it again on its first tick.
        SetChange(true);
        SetFire(false);
        SetEnd(false);
        isConstraintDestroy = false;
    }

    public bool IsPlayEnd(string aniName)
    {
        // Returns true only when the base layer is in aniName, has reached normalizedTime 1 and
        // does not loop, so a looping clip never counts as ended.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + aniName))
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                if (!animator.GetCurrentAnimatorStateInfo(0).loop)
                { return true; }
            }
        }
        return false;
    }
}
