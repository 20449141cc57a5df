/*
 * Runs a boss's plasma-shot attack as a state machine ticked from FixedUpdate. CreateReleasePlasma
 * arms it with a random shot count and the Variant state. The boss then takes its People form,
 * idles for a think time and steers sideways through the track-change states. Alongside these
 * states, a release timer runs on every tick and forces a Release state each time the interval
 * elapses. Each shot reuses or creates an object in plasmaList and lowers the count. The attack
 * ends through EndPlasma when no shots remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossReleasePlasmaAction : MonoBehaviour {

    public BossControl bossControl;
    public BossVariant bossVariant;
    BossAnimator bossAnim;
    float releaseInterval = 2F;

    GameObject plasmaCareEffect;

    /// <summary>
    /// True while no attack is running; CreateReleasePlasma clears it and EndPlasma sets it again.
    /// </summary>
    public bool isFinishReleasePlasma= true;
    int releaseCount;
    int minReleaseCount;
    int maxReleaseCount;
    float curReleaseTime;
    float plasmaAtk;
    float plasmaKeepSpeed;
    float plasmaThinkTime;
    float curThinkTime;

    /// <summary>
    /// Pool of plasma objects; an inactive entry counts as free and the list only grows.
    /// </summary>
    List<GameObject> plasmaList = new List<GameObject>();

    public ReleasePlasmaState curState;

    /// <summary>
    /// Varianting is a waiting state with no handler: the coroutine started by Variant moves it on
    /// to Idle.
    /// </summary>
    public enum ReleasePlasmaState
    {
        Variant,
        Varianting,
        Idle,
        ChangeTrack,
        ChangeTrackOver,
        Release
    }


    // Use this for initialization
    void Start () {
        bossVariant = GetComponent<BossVariant>();
        bossAnim = GetComponent<BossAnimator>();
        bossControl = GetComponent<BossControl>();
        // InitData runs before both prefab loads because their callbacks copy plasmaAtk and
        // plasmaKeepSpeed into the new plasma objects.
        InitData();
        CreatePlasmaCareEffect();
        PreLaodPlasmaEffect();
	}

    void FixedUpdate () {
        if (bossControl.isStaticBoss == true) {return;}
        if (StaticInfo.IsPauseGame == true) { return; }
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so all timers here advance by
        // that step per call.
        ReleasePlasmaLogic();
    }

    void OnDestroy()
    {
        // Plasma objects are instantiated without a parent, so they are not destroyed along with
        // the boss and must be destroyed here.
        for (int i = 0; i < plasmaList.Count; i++)
        {
             Destroy(plasmaList[i]);
            plasmaList[i] = null;
        }

        if (plasmaCareEffect != null)
        {
            Destroy(plasmaCareEffect);
            plasmaCareEffect = null;
        }
    }

    void InitData()
    {
        minReleaseCount = bossControl.minPlasmaCount;
        maxReleaseCount = bossControl.maxPlasmaCount;
        releaseInterval = bossControl.plasmaInterval;

        plasmaAtk = bossControl.plasmaAtk;
        plasmaKeepSpeed = bossControl.plasmaKeepSpeed;
        plasmaThinkTime = bossControl.plasmaThinkTime;
    }

    public void CreateReleasePlasma()
    {
        isFinishReleasePlasma = false;
        RandHitCount();
        curState = BossReleasePlasmaAction.ReleasePlasmaState.Variant;
    }

    void ReleasePlasmaLogic()
    {
        if (isFinishReleasePlasma == false)
        {
            // Checked before the state switch, so the tick that fires the last shot still runs its
            // timer, and the next tick ends the attack.
            if (releaseCount <= 0)
            {
                EndPlasma();
                return;
            }

            switch (curState)
            {
                case ReleasePlasmaState.Variant:
                    Variant();
                    break;
                case ReleasePlasmaState.Varianting:
                    break;
                case ReleasePlasmaState.Idle:
                    Idle();
                    break;
                case ReleasePlasmaState.ChangeTrack:
                    ChangeTrack();
                    break;
                case ReleasePlasmaState.ChangeTrackOver:
                    ChangeTrackOver();
                    break;
                case ReleasePlasmaState.Release:
                    Release();
                    break;    
                default:
                    break;
            }
            // Runs after the state handler on every active tick, whatever the current state, so a
            // shot can be scheduled during any phase.
            DoReleasePlasmaLogic();
        }
    }

    public void EndPlasma()
    {
        // Guarded so that repeated calls reset the timers and call FinishFire only once per
        // attack.
        if (isFinishReleasePlasma == false)
        {
            releaseCount = 0;
            isFinishReleasePlasma = true;
            curReleaseTime = 0;
            bossAnim.FinishFire();
        }
    }

    public void RemoveAllPlasma()
    {
        // Deactivating a plasma returns it to the pool for FindOrCreatePlasma.
        for (int i = 0; i < plasmaList.Count; i++)
        {
            if (plasmaList[i].activeInHierarchy)
            {
                plasmaList[i].SetActive(false);
            }
        }
    }

    void Variant()
    {
        curState = ReleasePlasmaState.Varianting;
        // A change of form waits 2 seconds for the swap to show; if the boss is already in People
        // form, Variant returns false and Idle follows without delay.
        if (bossVariant.Variant(BossVariant.VariantType.People))
        {
            StartCoroutine(YieldChangeToIdle(2f));
        }
        else
        {
            StartCoroutine(YieldChangeToIdle(0f));
        }
    }

    IEnumerator YieldChangeToIdle(float time)
    {
        yield return new WaitForSeconds(time);
        curState = ReleasePlasmaState.Idle;
    }

    void Idle()
    {
        // Think time carries over only within one wait; it resets when the boss starts a track
        // change.
        curThinkTime += Time.deltaTime;
        if (curThinkTime >= plasmaThinkTime)
        {
            curThinkTime = 0;
            StartChangeTarck();
            curState = ReleasePlasmaState.ChangeTrack;
        }
    }

    float orgionPositionX;
  
    public bool isTurn;
    public bool isTurnLeft;
    public bool isTurnRight;

    void StartChangeTarck()
    {
        // Stores the starting x position so that DoReleasePlasmaLogic can measure how far the boss
        // has moved sideways.
        orgionPositionX = bossControl.transform.position.x;

        int wheelInt = bossControl.SetTurnWheelId();

        // 0 means no turn, 1 means a right turn and -1 means a left turn; any other value sets no
        // flag.
        if (wheelInt == 0)
        {
            isTurn = true;
        }
        else if (wheelInt == 1)
        {
            isTurn = false;
            isTurnRight = true;
            bossAnim.OpenTurnRightAnimator();
        }
        else if (wheelInt == -1)
        {
            isTurn = false;
            isTurnLeft = true;

            bossAnim.OpenTurnLeftAnimator();
        }
    }

    void DoReleasePlasmaLogic()
    {
        curReleaseTime += Time.deltaTime;
        if (curReleaseTime >= releaseInterval)
        {
            // During a track change, a due shot waits until the boss has moved 3.7 units. Example:
            // origin 0, boss at x 4.1 gives a distance of 4.1, so the shot fires and the origin
            // becomes 3.7. At x -2 nothing fires, and the timer keeps running past the interval
            // until the distance is reached.
            if (curState == ReleasePlasmaState.ChangeTrack)
            {
                float trackDistanceX = bossControl.transform.position.x - orgionPositionX;

                if (Mathf.Abs(trackDistanceX) >= 3.7f)
                {
                    // Moves the origin by exactly one 3.7 step toward the boss rather than to the
                    // boss's x, so a later shot in the same turn is measured from that step.
                    orgionPositionX =orgionPositionX + Mathf.Sign(trackDistanceX)*3.7f;
                    curReleaseTime = 0;
                    plasmaCareEffect.SetActive(false);
                    curState = ReleasePlasmaState.Release;
                }
            }
            else
            {
                curReleaseTime = 0;
                plasmaCareEffect.SetActive(false);
                curState = ReleasePlasmaState.Release;
            }
        }
    }

    void ChangeTrack()
    {
        // With no turn there is nothing to steer, so the next tick goes straight to
        // ChangeTrackOver.
        if (isTurn)
        {
            isTurn = false;
            curState = ReleasePlasmaState.ChangeTrackOver;
        }

        if (isTurnRight)
        {
            // The turn lasts only as long as bossControl.isMoveToPlayer stays true; the animator
            // is reopened on every tick until that flag drops.
            isTurnRight = bossControl.isMoveToPlayer;
            if (isTurnRight == false)
            {
                curState = ReleasePlasmaState.ChangeTrackOver;
                return;
            }

            bossAnim.OpenTurnRightAnimator();
        }
        else if (isTurnLeft)
        {
            isTurnLeft = bossControl.isMoveToPlayer;
            if (isTurnLeft == false)
            {
                curState = ReleasePlasmaState.ChangeTrackOver;
                return;
            }

            bossAnim.OpenTurnLeftAnimator();
        }
    }

    void ChangeTrackOver()
    {
        // Resets the animator to state 0 and returns to Idle, so the think-and-turn cycle repeats
        // until the shots run out.
        bossAnim.OpenTargetState(0);
        curState = ReleasePlasmaState.Idle;
    }

    IEnumerator YieldOpenTargetState(int state,float time)
    {
        yield return new WaitForSeconds(time);
        bossAnim.OpenTargetState(state);
    }

    void Release()
    {
        plasmaCareEffect.SetActive(true);
        GameObject plasma = FindOrCreatePlasma();

        // Spawns the plasma 1.5 units above the boss and ahead of it in proportion to its speed;
        // at speed 50 the plasma starts 0.5 units forward.
        plasma.transform.position = bossControl.transform.position + Vector3.forward * bossControl.speed*0.01f + Vector3.up * 1.5f;
        plasma.SetActive(true);

        releaseCount--;
        curState = ReleasePlasmaState.Idle;
    }

    /// <summary>
    /// Same as Release, but uses the given x instead of the boss's x and moves to the given state
    /// instead of Idle.
    /// </summary>
    void Release(float targerPosition,ReleasePlasmaState state)
    {
        plasmaCareEffect.SetActive(true);
        GameObject plasma = FindOrCreatePlasma();

        plasma.transform.position = new Vector3(targerPosition, bossControl.transform.position.y, bossControl.transform.position.z) + Vector3.forward * bossControl.speed * 0.01f + Vector3.up * 1.5f;
        plasma.SetActive(true);

        releaseCount--;
        curState = state;
    }

    GameObject FindOrCreatePlasma()
    {
        // Returns the first inactive pooled plasma. Reused plasmas keep the atk and speedRatio set
        // when they were created.
        for (int i = 0; i < plasmaList.Count; i++)
        {
            if (plasmaList[i].activeInHierarchy == false)
            {
                return plasmaList[i];
            }
        }

        GameObject newPlasma = CreatePlasmaEffect();
        BossPlasma plasmaThis = newPlasma.GetComponent<BossPlasma>();
        plasmaThis.atk = plasmaAtk;
        plasmaThis.speedRatio = plasmaKeepSpeed;

        plasmaList.Add(newPlasma);

        return newPlasma;
    }

    void PreLaodPlasmaEffect()
    {
        // The load callback adds one plasma to the pool and deactivates it, so the first shot can
        // reuse it.
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss3PlasmaEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate
        {
            GameObject newPlasma = Instantiate(GamePrefabsLoad.bossList["Boss3PlasmaEffect"]) as GameObject;
            BossPlasma plasmaThis = newPlasma.GetComponent<BossPlasma>();
            plasmaThis.atk = plasmaAtk;
            plasmaThis.speedRatio = plasmaKeepSpeed;
            plasmaList.Add(newPlasma);

            newPlasma.SetActive(false);
        });
    }

    GameObject CreatePlasmaEffect()
    {
        GameObject newPlasma = Instantiate(GamePrefabsLoad.bossList["Boss3PlasmaEffect"]) as GameObject;
        newPlasma.transform.position = transform.position;
        return newPlasma;
    }

    void CreatePlasmaCareEffect()
    {
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss3PlasmaCareEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate
        {
            plasmaCareEffect = Instantiate(GamePrefabsLoad.bossList["Boss3PlasmaCareEffect"]) as GameObject;
            plasmaCareEffect.transform.parent = transform;
            plasmaCareEffect.transform.localPosition = Vector3.zero;
            plasmaCareEffect.SetActive(false);
        });
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum: min 2 and max 5 give 2, 3 or 4 shots,
    /// and equal values give that value.
    /// </summary>
    public void RandHitCount()
    {
        releaseCount = Random.Range(minReleaseCount, maxReleaseCount);
    }
}
