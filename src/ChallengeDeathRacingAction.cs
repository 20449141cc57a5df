/*
 * Runs one death-racing interlude inside a challenge run. Construction loads three effect prefabs,
 * and the load callback plays the begin effects and a jump. Its landing clears roads, cars and
 * props and switches the map to a straight road strewn with runes from a configured queue. While
 * the map is switched, Update spawns that reward section; otherwise it defers to
 * ChallengePattern.CreateRoadLogic. InitEndChangeMap plays the closing jump, clears the
 * interlude's objects again, restores normal generation and sets isFinishDeathRacing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChallengeDeathRacingAction
{
    private Brain brain;
    private CarControl carControl;
    private ChallengePattern challengePattern;
    private bool isChangeMap = false;
    public bool isFinishDeathRacing { get; private set; }
    private GameObject endCameraEffect;
    private GameObject beginCameraEffect;

    public ChallengeDeathRacingAction(Brain b, ChallengePattern cp)
    {
        brain = b;
        carControl = b.carContorl;
        isChangeMap = false;
        challengePattern = cp;

        // The effects and both coroutines start inside the load callback, so their 0.5 s and 1.2 s
        // delays count from when that callback runs. InitDeathRacing runs in the constructor
        // itself.
        GamePrefabsLoad.LoadAllPrefabs(brain, new string[] { "DeathRacingBeginCameraEffect", "DeathRacingBeginEffect", "DeathRacingEndCameraEffect" },
            GamePrefabsLoad.LoadPrefabsType.Effect, delegate()
            {
                CreateBeginEffect();
                brain.StartCoroutine(IBeginJumpUp());
                brain.StartCoroutine(IBeginJumpDown());
            });
        InitDeathRacing();
        isFinishDeathRacing = false;
    }

    private IEnumerator IBeginJumpUp()
    {
        yield return new WaitForSeconds(0.5f);
        carControl.SetJumpDeathRacingUp(335);
    }

    private IEnumerator IBeginJumpDown()
    {
        yield return new WaitForSeconds(1.2f);
        carControl.ChangeJumpAirplane(CarControl.JumpAirplaneType.GoDown);
        carControl.AsynchronizationShadow();
        // The map switch is tied to the landing and only happens here, after the 1.2 s delay.
        InitChangeMap();
    }

    private void CreateBeginEffect()
    {
        GameObject go = GameObject.Instantiate(GamePrefabsLoad.effectList["DeathRacingBeginEffect"]) as GameObject;
        go.transform.parent = carControl.transform;
        go.transform.position = carControl.transform.position;
        go.AddComponent<DestroyEffect>().destroyTime = 3.5f;

        beginCameraEffect = GameObject.Instantiate(GamePrefabsLoad.effectList["DeathRacingBeginCameraEffect"]) as GameObject;
        beginCameraEffect.transform.parent = carControl.cFollow.transform;
        beginCameraEffect.transform.position = carControl.cFollow.transform.position + new Vector3(0, 0, 0.1f);
        beginCameraEffect.AddComponent<DestroyEffect>().destroyTime = 3.5f;
    }

    private void CreateEndEffect()
    {
        endCameraEffect = GameObject.Instantiate(GamePrefabsLoad.effectList["DeathRacingEndCameraEffect"]) as GameObject;
        endCameraEffect.transform.parent = carControl.cFollow.transform;
        endCameraEffect.transform.position = carControl.cFollow.transform.position + new Vector3(0, 0, 0.5f);
        endCameraEffect.AddComponent<DestroyEffect>().destroyTime = 3.5f;
    }

    private void InitChangeMap()
    {
        // Stops normal scene object creation while the map is switched; EndDeathRacing turns it
        // back on.
        brain.createObj.isCreateSceneObj = false;

        // Records the position of the first non-null road piece as roadEndPos before every road is
        // destroyed, because the pieces are gone afterwards.
        for (int i = 0; i < brain.createRoad.roadObjs.Count; i++)
        {
            if (brain.createRoad.roadObjs[i] != null)
            {
                brain.createRoad.roadEndPos = brain.createRoad.roadObjs[i].transform.position;
                break;
            }
        }
        brain.createRoad.DestroyAllRoad();
        DestroyAllProp();
        isChangeMap = true;
    }

    private void DestroyAllProp()
    {
        for (int i = 0; i < brain.carLists.Count; i++)
        {
            CarControl car = brain.carLists[i];
            // The player's car is not queued for destruction, but the Clear that follows still
            // empties the whole list, player entry included.
            if (car.carType != CarControl.CarType.Player)
            {
                brain.NeedDestroyObj(brain.carLists[i].gameObject);
                brain.carLists[i] = null;
            }
        }
        brain.carLists.Clear();

        for (int i = 0; i < brain.propLists.Count; i++)
        {
            brain.NeedDestroyObj(brain.propLists[i]);
            brain.propLists[i] = null;
        }
        brain.propLists.Clear();

        for (int i = 0; i < brain.robPropLists.Count; i++)
        {
            brain.NeedDestroyObj(brain.robPropLists[i]);
            brain.robPropLists[i] = null;
        }
        brain.robPropLists.Clear();

        for (int i = 0; i < brain.barrierLists.Count; i++)
        {
            brain.NeedDestroyObj(brain.barrierLists[i]);
            brain.barrierLists[i] = null;
        }
        brain.barrierLists.Clear();

        // These last three lists are queued and cleared without nulling each slot first.
        for (int i = 0; i < brain.seaFireList.Count; i++)
        {
            brain.NeedDestroyObj(brain.seaFireList[i]);
        }
        brain.seaFireList.Clear();

        for (int i = 0; i < brain.planeLists.Count; i++)
        {
            brain.NeedDestroyObj(brain.planeLists[i]);
        }
        brain.planeLists.Clear();

        for (int i = 0; i < brain.fireTipEffectLists.Count; i++)
        {
            brain.NeedDestroyObj(brain.fireTipEffectLists[i]);
        }
        brain.fireTipEffectLists.Clear();
    }

    /// <summary>
    /// Guards InitEndChangeMap so that the closing sequence runs only once per instance, however
    /// often it is called.
    /// </summary>
    private bool isInitEndChangeMap = true;

    public void InitEndChangeMap()
    {
        if (isInitEndChangeMap)
        {
            EndJumpUp();
            // Ending timeline: the jump up happens now, the end camera effect at 0.2 s, and
            // landing and cleanup at 0.4 s, after which isFinishDeathRacing becomes true.
            brain.StartCoroutine(IEndCreateEffect());
            isInitEndChangeMap = false;
        }
    }

    private void EndJumpUp()
    {
        carControl.SetJumpDeathRacingUp(335);
    }

    private IEnumerator IEndCreateEffect()
    {
        yield return new WaitForSeconds(0.2f);
        CreateEndEffect();
        brain.StartCoroutine(IEndJumpDown());
    }

    private IEnumerator IEndJumpDown()
    {
        yield return new WaitForSeconds(0.2f);
        EndDeathRacing();
        carControl.ChangeJumpAirplane(CarControl.JumpAirplaneType.GoDown);
        carControl.AsynchronizationShadow();
        isFinishDeathRacing = true;
    }

    private void EndDeathRacing()
    {
        // Clearing isChangeMap makes Update fall back to challengePattern.CreateRoadLogic and
        // stops rune spawning.
        isChangeMap = false;
        brain.carContorl.CloseSpecialSpeed();
        brain.carContorl.ForceCloseBuff(4);
        brain.DestoryRuneObj();
        brain.createObj.isCreateSceneObj = true;
        for (int i = 0; i < brain.createRoad.roadObjs.Count; i++)
        {
            if (brain.createRoad.roadObjs[i] != null)
            {
                brain.createRoad.roadEndPos = brain.createRoad.roadObjs[i].transform.position;
                break;
            }
        }
        brain.createRoad.DestroyAllRoad();
        DestroyAllProp();
    }

    public void Update()
    {
        if (isChangeMap)
        {
            RewardSectionLogic();
            // While switched, the reward logic and CreateForeverStraightRoad with M_S_029 both run
            // on every Update.
            brain.createRoad.CreateForeverStraightRoad("M_S_029");
        }
        else
        {
            challengePattern.CreateRoadLogic();
        }
    }

    public bool IsChangeMap()
    {
        return isChangeMap;
    }

    private int deathRacingID;
    /// <summary>
    /// Rune pattern rows parsed from the config queue; each row is one spawn wave, and an entry's
    /// index within the row is the lane passed to CreateRune.
    /// </summary>
    private List<string[]> deathRacingPos;

    /// <summary>
    /// curDeathRacingDis is the distance accumulated while switched; curRdeathRacingCreateDis is
    /// the next spawn threshold and grows by deathRacingCreateDis after each wave.
    /// </summary>
    private float curDeathRacingDis;
    private float deathRacingCreateDis;
    private float curRdeathRacingCreateDis;
    private void InitDeathRacing()
    {
        if (deathRacingPos == null)
        {
            deathRacingPos = new List<string[]>();
        }
        else
        {
            deathRacingPos.Clear();
        }
        // Always reads the first death racing score entry.
        ModelDeathRacingScore challengeDataConfig = StaticInfo.ModelDeathRacingScore[0];
        // The queue splits on '-' into waves and each wave on ',' into lane entries, so
        // "1,0,2-0,1,0" gives two waves of three lanes.
        string[] deathRacing = challengeDataConfig.Queue.Split('-');
        for (int i = 0; i < deathRacing.Length; i++)
        {
            string[] deathRacings = deathRacing[i].Split(',');
            deathRacingPos.Add(deathRacings);
        }
        deathRacingID = 0;
        curDeathRacingDis = 0;
        deathRacingCreateDis = challengeDataConfig.SpaceDis;
        // The first wave is due once the accumulated distance reaches one SpaceDis.
        curRdeathRacingCreateDis = deathRacingCreateDis;
    }

    private void RewardSectionLogic()
    {
        // Adds moveSpeedS on each call, so the spacing is measured in summed per-frame speed, not
        // in time.
        curDeathRacingDis += brain.carContorl.moveSpeedS;
        if (curDeathRacingDis >= curRdeathRacingCreateDis)
        {
            // Example: the wave ["1","0","2"] calls CreateRune with 0 for lane 0 and with 1 for
            // lane 2, both 180 units ahead of the player's z. Any other entry leaves its lane
            // empty.
            for (int i = 0; i < deathRacingPos[deathRacingID].Length; i++)
            {
                string type = deathRacingPos[deathRacingID][i];
                if (type.Equals("1"))
                {
                    brain.CreateRune(0, i, brain.carContorl.transform.position.z + 180, false);
                }
                else if (type.Equals("2"))
                {
                    brain.CreateRune(1, i, brain.carContorl.transform.position.z + 180, false);
                }
            }
            deathRacingID++;
            // Waves wrap around, so the pattern repeats for as long as the map stays switched.
            if (deathRacingID >= deathRacingPos.Count)
            {
                deathRacingID = 0;
            }
            // The threshold moves by a fixed SpaceDis, so with 50 the waves come at 50, 100 and
            // 150. Only one wave spawns per call, even if the speed carries past several
            // thresholds.
            curRdeathRacingCreateDis += deathRacingCreateDis;
        }
    }
}
