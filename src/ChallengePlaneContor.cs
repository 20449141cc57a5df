/*
 * Drives a boss plane that tracks the player's car along z and drops guided missiles onto lanes
 * ahead of it. FixedUpdate runs a state machine: In climbs and pulls ahead, optionally striking
 * scene NPCs; Warn waits three seconds; Common fires volleys as the car passes trigger distances.
 * After that the plane either retreats in Out or, with a pattern, waits in Animation for SubHP to
 * drop it into Die. Volleys place tip effects at car z + 180, and each tip launches a missile once
 * it is within 80 of the car; ChangePlaneModel runs each state's entry actions.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengePlaneContor : MonoBehaviour {
    public enum PlaneModel {
        In,
        Warn,
		Die,
		Out,
        Common,
		Animation,
    }
    public Animator animator;
    private CarControl carControl;
    private float planeSpeed = 1;
	private float planeHP;
    /// <summary>
    /// True while a volley waits at openFireDis; cleared when it fires and set again when the next
    /// trigger distance is scheduled.
    /// </summary>
    private bool isFirstFire = true;
    /// <summary>
    /// Guards the one-time NPC strike during In.
    /// </summary>
    private bool isInitFireNpc = true;
    public GameObject[] fierMountPoints;
	public GameObject planeBody;
   /// <summary>
   /// Runs in parallel by index with sureFireList; a true entry means that tip has not yet launched
   /// its missile.
   /// </summary>
   private List<GameObject> fireTipEffectList;
    private List<bool> sureFireList;
    private float planeX;
    private float planeY;
    private float planeDis;
    private float commonTimeCount;
    private float openFireDis;
    /// <summary>
    /// Lane indices from 0 to 4 still free in the current volley.
    /// </summary>
    private List<int> firePosList;
    private float curIntervalFireDis;
    private int curIntervalFireCount;
    private int intervalFireCount;
    private bool isIntervalFire;
    /// <summary>
    /// Volley size bounds, kept so that interval repeats use the same range.
    /// </summary>
    private int fireRandNum;
    private int fireRandMaxNum;
    private int fireCount;
    private int nextFireCount;
    public Brain brain
    {
		get;set;
    }

    public ChallengePattern pattern
    {
        get;
        set;
    }

    public PlaneModel curPlaneModel
    {
        get;
        private set;
    }

    public bool isNotFireAllNpc
    {
        get;
        set;
    }

    public float intervalFireDis
    {
        get;
        set;
    }

    public float GGAtk
    {
        get;
        set;
    }

    public float nextTriggerDis
    {
        get;
        set;
    }

    public int fireMaxCount
    {
        get;
        set;
    }

    void Start () {
        firePosList = new List<int>();
        fireTipEffectList = new List<GameObject>();
        sureFireList = new List<bool>();
        ChangePlaneModel(PlaneModel.In);
        // Starts at height 4 and 5 units behind the car (planeDis -5), with 5 HP.
        planeY = 4;
        transform.position = new Vector3(planeX,planeY,-10);
        planeHP = 5;
        planeDis = -5;
        StaticInfo.GamingMusicSource.PlayEffect( 39);
	}
	
    void Update () {
      
    }

    void FixedUpdate () {
        // Refreshed every step from brain, so brain must be assigned before the first FixedUpdate.
        carControl = brain.carContorl;
        // switchs.
        switch (curPlaneModel) {
            // in.
            case PlaneModel.In:
                // planeDis grows by 1 per step from -5, so the NPC strike comes on the step it
                // passes 10; isNotFireAllNpc suppresses the strike but the flag is still cleared.
                if (isInitFireNpc && planeDis > 10) {
                    if (!isNotFireAllNpc) {
                        FireSceneNpc();
                    }
                    isInitFireNpc = false;
                }
                planeY += 0.06f;
                if (planeY >= 10) {
                    planeY = 10;
                }
                planeSpeed = 1;
                // 110 steps take the plane from -5 to 105, then the warning starts.
                if (planeDis < 105) {
                    planeDis += planeSpeed;
                } else {
                    ChangePlaneModel(PlaneModel.Warn);
                }
                break;
            // warn.
            case PlaneModel.Warn:
                commonTimeCount += Time.deltaTime;
                // Three seconds of warning; the counter is reset when Warn is entered.
                if (commonTimeCount >= 3) {
                    ChangePlaneModel(PlaneModel.Common);
                }
                break;
            // common.
            case PlaneModel.Common:
                if (isFirstFire && fireCount < fireMaxCount) {
                    // openFireDis starts at 0, so the first volley fires as soon as car z is
                    // non-negative.
                    if(carControl.transform.position.z >= openFireDis){
                        // nextFireCount picks the volley shape: two tips, then two plus one
                        // repeat, then two or three plus two repeats, then three plus two repeats,
                        // and three or four plus two repeats from the fifth volley on.
                        switch (nextFireCount) {
                            // 0.
                            case 0:
                                fireRandNum = 2;
                                fireRandMaxNum = 0;
                                Fire(fireRandNum, fireRandMaxNum);
                                break;
                            // 1.
                            case 1:
                                fireRandNum = 2;
                                fireRandMaxNum = 0;
                                Fire(fireRandNum, fireRandMaxNum);
                                OpenIntervalFire(1);
                                break;
                            // 2.
                            case 2:
                                fireRandNum = 2;
                                fireRandMaxNum = 3;
                                Fire(fireRandNum, fireRandMaxNum);
                                OpenIntervalFire(2);
                                break;
                            // 3.
                            case 3:
                                fireRandNum = 3;
                                fireRandMaxNum = 0;
                                Fire(fireRandNum, fireRandMaxNum);
                                OpenIntervalFire(2);
                                break;
                            default:
                                fireRandNum = 3;
                                fireRandMaxNum = 4;
                                Fire(fireRandNum, fireRandMaxNum);
                                OpenIntervalFire(2);
                                break;
                        }
                        fireCount++;
                        nextFireCount++;
                        isFirstFire = false;
                    }
                }
                // 间隔开火判断.
                if (isIntervalFire) {
                    // Each repeat fires when the car passes the next interval mark, counts toward
                    // fireCount and moves the mark intervalFireDis past the car.
                    if (carControl.transform.position.z >= curIntervalFireDis) {
                        fireCount ++;
                        Fire(fireRandNum, fireRandMaxNum);
                        curIntervalFireCount ++;
                        curIntervalFireDis = carControl.transform.position.z + intervalFireDis;
                        if (curIntervalFireCount >= intervalFireCount) {
                            curIntervalFireCount = 0;
                            intervalFireCount = 0;
                            isIntervalFire = false;
                        }
                    }
                }
                // 下次开火距离.
                if (!isFirstFire && !isIntervalFire) {
                    // Scheduled in the same step as a volley without repeats, or once the repeats
                    // finish; a first volley at car z 50 with nextTriggerDis 200 gives 250, then
                    // 450 and 650.
                    if (openFireDis == 0) {
                        openFireDis += carControl.transform.position.z + nextTriggerDis;
                    } else {
                        openFireDis += nextTriggerDis;
                    }
                    isFirstFire = true;
                }
                // 开火完毕.
                if (fireCount >= fireMaxCount && fireTipEffectList.Count <= 0) {
                    if (pattern == null) {
                        ChangePlaneModel(PlaneModel.Out);
                    } else {
                        // With a pattern, challenge weapons 0 to 4 are created 180 ahead of the
                        // car, and the plane idles in Animation until SubHP brings it down.
                        for (int i = 0; i < 5; i++) {
                            brain.CreateChallengeWeapon(i, brain.carContorl.transform.position.z + 180);
                        }
                        ChangePlaneModel(PlaneModel.Animation);
                    }
                }
                break;
            case PlaneModel.Animation:
                break;
            // out.
            case PlaneModel.Out:
                // Retreats 0.5 per step until it is 5 behind the car, then returns the pattern to
                // Wait and destroys itself.
                planeSpeed = 0.5f;
                planeDis -= planeSpeed;
                if (planeDis <= -5) {
                    if (pattern != null) {
                        pattern.ChangeRandomEventType(ChallengePattern.RandomEventType.Wait);
                    }
                    Destroy(gameObject);
                }
                break;
            // die.
            case PlaneModel.Die:
                // Falls 0.15 per step; on reaching the ground it sets the pattern to Wait, plays
                // the explosion and a camera shock, and destroys itself.
                planeDis -= 0.2f;
                planeX -= 0.1f;
                planeY -= 0.15f;
                if (planeY <= 0) {
                    planeY = 0;
                    if (pattern != null) {
                        pattern.ChangeRandomEventType(ChallengePattern.RandomEventType.Wait);
                    }
                    StaticInfo.GamingMusicSource.PlayEffect( 40);
					GameObject go = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb2"] )as GameObject;
                    go.transform.position = planeBody.transform.position;
                    brain.carContorl.cFollow.OpenHitShock();
                    Destroy(gameObject);
                }
                break;
        }
        // The position is always relative to the car's z, so the states move the plane only
        // through planeDis, planeX and planeY.
        Vector3 carPos = carControl.transform.position;
        // 位置, 角度.
        transform.position = new Vector3(planeX,planeY,carPos.z + planeDis);
        // fireTipEffect 判断.
        for (int i = 0; i < fireTipEffectList.Count; i++) {
            if (fireTipEffectList[i] != null) {
                if (sureFireList[i]) {
                    // A tip launches once it is less than 80 ahead of the car.
                    float offectZ = 80;
                    if (fireTipEffectList[i].transform.position.z < carPos.z + offectZ) {
                        brain.PlaneGuidedMissileSound();
                        GuidedMissileFireTarget gmft = CreateGuidedMissile(fireTipEffectList[i], GuidedMissileFireTarget.FireType.FirePlayer, GGAtk);
                        gmft.isFirePlayerAccelerated = false;
                       // With moveSpeedS 2, gmftSpeed is 40; a distance of 120 gives 3, and 8
                       // percent less passes 2.76 to InitFirePlayer.
                       float gmftSpeed = offectZ / carControl.moveSpeedS;
                        float dis = Vector3.Distance(gmft.transform.position, fireTipEffectList[i].transform.position);
                        gmft.InitFirePlayer(dis / gmftSpeed - ((dis / gmftSpeed) * 0.08f));
                        sureFireList[i] = false;
                    }
                }
                // Tips more than 50 behind the car are destroyed and dropped from both lists.
                if (fireTipEffectList[i].transform.position.z < carPos.z - 50) {
                    Destroy(fireTipEffectList[i]);
                    sureFireList.RemoveAt(i);
                    fireTipEffectList.Remove(fireTipEffectList[i]);
                }
            }
        }
	}
    
    // 直接开火.
	void Fire (int count, float z, int maxCount = 0) {
	    int newCount = count;
        if (maxCount != 0) {
            newCount = Random.Range(count, maxCount + 1);
        }
        ResetFirePosList();
        for (int i = 0; i < newCount; i++) {
            int randNum = Random.Range(0, firePosList.Count);
            CreateFireTipEffect(firePosList[randNum], z);
            firePosList.Remove(firePosList[randNum]);
        }
    }

    // 跟随玩家开火.
    void Fire (int count, int maxCount = 0) {
        int newCount = count;
        if (maxCount != 0) {
            // Int Random.Range excludes the upper bound, so adding 1 makes maxCount reachable: (2,
            // 3) yields 2 or 3, and maxCount 0 keeps exactly count.
            newCount = Random.Range(count, maxCount + 1);
        }
        bool isFirstFire = true;
        ResetFirePosList();
        for (int i = 0; i < newCount; i++) {
            int randNum = Random.Range(0, firePosList.Count);
            if (isFirstFire) {
                // The first tip always lands on the player's lane; firePosList has just been reset
                // to 0..4, so wheelID indexes its own lane.
                randNum = carControl.wheelID;
                isFirstFire = false;
            }
            CreateFireTipEffect(firePosList[randNum], carControl.transform.position.z + 180);
            // Removing the used lane keeps the tips of one volley on distinct lanes.
            firePosList.RemoveAt(randNum);
        }
    }

    // 开启间隔开火.
    void OpenIntervalFire (int fireCount) {
        // Puts the first repeat one intervalFireDis past the car.
        curIntervalFireDis = carControl.transform.position.z + intervalFireDis;
        curIntervalFireCount = 0;
        intervalFireCount = fireCount;
        isIntervalFire = true;
    }
    
    public GameObject guidedMissileObj
    {
        get;set;
    }

    // 创建追踪导弹.
    GuidedMissileFireTarget CreateGuidedMissile (GameObject targetObj, GuidedMissileFireTarget.FireType type, float atk, GameObject atkTargetObj = null) {
        // 随机获取 5 个炮口.
        int index = Random.Range(0, fierMountPoints.Length);
        // The missile starts at a random mount point; guidedMissileObj must be set first.
        GameObject guidedMissile = Instantiate(guidedMissileObj) as GameObject;
        guidedMissile.transform.position = fierMountPoints[index].transform.position;
        GuidedMissileFireTarget gmft = guidedMissile.GetComponent<GuidedMissileFireTarget>();
        gmft.useControl = gameObject;
        gmft.targetObj = targetObj;
        // Int Range excludes 3, so angelType is 0, 1 or 2.
        int angleType = UnityEngine.Random.Range(0, 3);
        gmft.angelType = angleType;
        gmft.carControl = carControl;
        gmft.curFireType = type;
        gmft.atk = atk;
        gmft.atkTargetObj = atkTargetObj;
        return gmft;
    }
    
    // 创建开火提示特效.
	void CreateFireTipEffect (int wheel, float z) {
        string[] resourcesPaths = new string[] {"GuidedMissileFireTipEffect"};
        // The tip is created and registered in both lists and in brain.fireTipEffectLists inside
        // the load callback.
        GamePrefabsLoad.LoadAllPrefabs(this, resourcesPaths, GamePrefabsLoad.LoadPrefabsType.Weapon, ()=>{
        GameObject go = Instantiate(GamePrefabsLoad.weaponList["GuidedMissileFireTipEffect"]) as GameObject;
        // x comes from the lane's wheel position, at ground height.
        go.transform.position = new Vector3(carControl.wheelPosX[wheel],0,z);
        fireTipEffectList.Add(go);
        sureFireList.Add(true);
        brain.fireTipEffectLists.Add(go);
      });
    }

    void ClearSureFireList () {
        for (int i = 0; i < fireTipEffectList.Count; i++) {
            // Destroys the remaining tips so that no pending missile launches after Die or Out.
            Destroy(fireTipEffectList[i]);
        }
        fireTipEffectList.Clear();
        sureFireList.Clear();
    }

    // 重置开火位置.
    void ResetFirePosList(){
        firePosList.Clear();
        // Five lanes, matching the indices into carControl.wheelPosX.
        for (int i = 0; i < 5; i++) {
            firePosList.Add(i);
        }
    }
    
    // 场景 NPC 开火.
    void FireSceneNpc () {
        for (int i = 0; i < brain.carLists.Count; i++) {
            // Each active non-player car gets a missile with 10000 attack, aimed 1.2 above it.
            if (brain.carLists[i].carType != CarControl.CarType.Player && brain.carLists[i].gameObject.activeInHierarchy) {
                GuidedMissileFireTarget gmft = CreateGuidedMissile(brain.carLists[i].gameObject, GuidedMissileFireTarget.FireType.RelativeSpeed, 10000, brain.carLists[i].gameObject);
                gmft.offectPos = new Vector3(0, 1.2f, 0);
            }
        }
    }
    
    // 受到攻击.
    public void SubHP (float hp) {
        planeHP -= hp;
        // HP clamps at zero, and only Animation turns a kill into Die; earlier hits still count,
        // so once HP is zero any later hit during Animation brings the plane down.
        if (planeHP <= 0) {
            planeHP = 0;
            if(curPlaneModel == PlaneModel.Animation){
            	ChangePlaneModel(PlaneModel.Die);
            }
        }
    }

    void ChangePlaneModel (PlaneModel model) {
        curPlaneModel = model;
        // Entry actions: Die and Out clear the tips, Out also plays the exit animation, Warn
        // resets its timer and opens warning "2", and Common closes the warning.
        switch (curPlaneModel) {
            case PlaneModel.In:
                break;
            case PlaneModel.Die:
                ClearSureFireList();
                break;
            case PlaneModel.Out:
                ClearSureFireList();
                animator.SetBool("IsOut", true);
                break;
            case PlaneModel.Common:
                if (pattern != null) {
                    pattern.CloseWarn();
                }
                break;
            case PlaneModel.Warn:
                commonTimeCount = 0;
                if (pattern != null) {
                    pattern.OpenWarn("2");
                }
                break;
        }
    }
	
}
