/*
 * A Unity component that runs one boss attack at a time (laser, guided missiles, mines, child NPC
 * spawning or gatling gun), started by the public Create* methods, which set curType and reset
 * that attack's counters. Each FixedUpdate first advances the laser and missile warning markers,
 * then runs the per-step logic for curType; when that logic returns true, curType goes back to
 * Noting. Lasers and missiles work in two phases: a warning marker is placed on a lane ahead, and
 * the real shot is fired once the player's car comes within a set z distance of it. Missile and
 * mine volleys draw lanes from the shared createWheelPos pool, so no lane is used twice in one
 * volley. ResetAllState cancels whichever attack is running and removes its pending objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossWeapon : MonoBehaviour
{
	/// <summary>
	/// Attack being run; Noting means idle, and FixedUpdate does nothing attack-specific for it.
	/// </summary>
	enum Type
	{
		LaserGun = 0,
		GuidedMissile = 1,
		Mine = 2,
		BossChildNPC=3,
		Noting = 4,
		GatlingGun=5,
    }

	/// <summary>
	/// Written by every Create* method, read by FixedUpdate and ResetAllState, and cleared to
	/// Noting when an attack's logic reports it is done.
	/// </summary>
	Type curType ;
	/// <summary>
	/// Lane count, lanes 0 to 4, also used as a distance scale: markers spawn road_count_*2 = 10
	/// units ahead of the boss, mines land 25 ahead, missile markers are dropped 20 behind the car,
	/// and the mine keep distances are 100 and 95.
	/// </summary>
	const int road_count_ = 5;
	/// <summary>
	/// Shift that RandomRoadID applies to move a spawn lane off the boss's own lane and its two
	/// neighbours.
	/// </summary>
	const int boss_occupy_roadcount_=3;
	public BossControl bossControl ;
	/// <summary>
	/// Filled lazily from StaticInfo.brain in FixedUpdate when not assigned in the scene.
	/// </summary>
	public CarControl carControl ;
	public BossVariant bossVariant ;
	public Animator animator;

	public GameObject LaserGunPoint;
	public GameObject[] GuidedMissilePoint;
	public GameObject GatlingGunPoint;
	public GameObject FlameSeaPoint;
	public bool isFlameSea{get;set;}
	#region laserGun
	/// <summary>
	/// Countdown to the next laser marker; reloaded with laserFireTime1 or laserFireTime2 after
	/// each marker.
	/// </summary>
	float curLaserFireTime = 0;
	/// <summary>
	/// 1-based number of the next marker; markers keep coming while it is at most laserCount.
	/// </summary>
	int curLaserCount = 0;
	/// <summary>
	/// Grace time after the last marker before the laser attack reports finished, so late markers
	/// can still fire.
	/// </summary>
	float checkLaserTime = 0;
	List<GameObject> laserTipEffect = null;
	List<GameObject> doubleLaserTipEffect = null;
	/// <summary>
	/// Added to the car's height when a Boss2 beam is aimed; read when the beam fires, not when its
	/// marker is placed.
	/// </summary>
	float targetOffset = 1.5f;
	/// <summary>
	/// Ensures the Boss2 animation state for the double laser is opened only once per attack.
	/// </summary>
	bool isDoubleLaser = false;
	
	/// <summary>
	/// Number of laser markers in one attack; 0 means none, and the attack ends after the grace
	/// time.
	/// </summary>
	public int laserCount{get;set;}
	public float laserAtk{get;set;}
	/// <summary>
	/// Interval for the early markers; laserFireTime2 takes over once curLaserCount reaches 10.
	/// </summary>
	public float laserFireTime1{get;set;}
	public float laserFireTime2{get;set;}
	
	public bool isFinishLaserGun{get;set;}
	
	/// <summary>
	/// Every finish flag starts true so code reading them sees an idle boss; isFinishGatlingGun
	/// gets true from its field initializer.
	/// </summary>
	void Start()
	{
        curType=Type.Noting;
		isFinishLaserGun = true;
		isFinishGuidedMissile = true;
		isFinishMine = true;
        isFinishNpc = true;
		CreateEffects();
	}
	void FixedUpdate()
	{
        // Returning before any timer moves freezes all countdowns and distance counters while
        // paused.
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        // Without a car no distance or marker check can run, so the whole step is skipped until
        // the brain supplies one.
        if(carControl==null)
        {
            carControl=StaticInfo.brain.carContorl; 
        }
		if(carControl==null)return;
		// Markers are processed regardless of curType, so markers still pending after an attack
		// returns to Noting still fire.
		GuidedMissileTipListLogic();
		LaserTipListLogic();
		bool isFinish = false;
		switch(curType)
		{
		case Type.LaserGun:
			isFinish = LaserGunLogic();
			break;
		case Type.GuidedMissile:
			isFinish = GuidedMissleLogic();
			break;
		case Type.Mine:
			isFinish = MineLogic();
			break;
        // Completion here is driven by the ToCreateBossChildNPC coroutine setting isFinishNpc, not
        // by a per-step method.
        case Type.BossChildNPC:
                if (isFinishNpc)
                {
                    isFinish = true;
                }
		        break;
        // isFinish stays false here; once EndGatlingGun sets isFinishGatlingGun, GatlingGunLogic
        // returns at once, and curType changes only through another Create* call, ResetAllState or
        // EndFireGatlingGun.
        case Type.GatlingGun:
			    GatlingGunLogic();
			    break;
		case Type.Noting:
			break;
		}
		if(isFinish)
		{
			curType = Type.Noting;
		}
	}
	/// <summary>
	/// Requests every prefab that the attacks read later; ShowGuideMissile reads bossList directly
	/// without loading, so it depends on PreloadGuidedMissile having completed.
	/// </summary>
	void CreateEffects()
	{
        
		PreloadShowLaserTipEffect();
		PreloadLaserEffect();
		PreloadLaser2Effect();
		PreloadGMFireTipEffect();
		PreloadGuidedMissile();
		PreloadMine();
		PreloadMineEffect();
	}
    //预加载激光警告
	void PreloadShowLaserTipEffect()
	{
		{
            // The empty callback makes this a load-only request; nothing is instantiated.
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "LaserFireTipEffect" }, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate ()
                {
                });
		}
	}
    //预加载激光攻击boss1
	void PreloadLaserEffect()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
            {
            });
	}
    //预加载激光攻击boss2
	void PreloadLaser2Effect()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun2" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
            {
            });
	}
    //预加载导弹警告
	void PreloadGMFireTipEffect()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "GuidedMissileFireTipEffect" }, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate ()
            {
            });
	}
    //预加载导弹
	void PreloadGuidedMissile()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossGuidedMissile" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
            {
            });
	}
    //预加载地雷
	void PreloadMine()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossMine" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
            {
            });
	}
    //预加载地雷效果
	void PreloadMineEffect()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossMineEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
            {
            });
	}
    void PreloadBoss3GatlingGunEffect()
    {
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss3GatlingGunEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
        {
        });
    }
    //取消当前攻击
	public void ResetAllState()
	{
		switch(curType)
		{
		case Type.LaserGun:
			RemoveLaser();
			isFinishLaserGun = true;
			bossControl.bossAnim.FinishFire();
			break;
		case Type.GuidedMissile:
			RemoveGuidedMissile();
			isFinishGuidedMissile = true;
			bossControl.bossAnim.FinishFire();
			break;
		case Type.Mine:
			// Also restores the boss keep distances that CreateMine saved before overriding them.
			curMineCount = mineCount;
			isFinishMine = true;
			AdjustKeepDistance(defaultKeepMaxDistance, defaultkeepMinDistance);
			RemoveMine();
			bossControl.bossAnim.FinishFire();
			break;
        case Type.BossChildNPC:
            StopCreateBossChildNPC();
            isFinishNpc = true;
            bossControl.bossAnim.FinishFire();
            break;
        // EndGatlingGun does its own cleanup and calls FinishFire itself.
        case Type.GatlingGun:
            EndGatlingGun();
            break;
        }
        
		curType = Type.Noting;
	}
	/// <summary>
	/// The first marker appears laserFireTime1 after this call; the single-marker list is created
	/// once and reused, while the Boss2 double list is recreated for each attack.
	/// </summary>
	public void CreateLaserGun()
	{
		curLaserFireTime = laserFireTime1;
		curLaserCount = 1;
		checkLaserTime = 3f;
		curType = Type.LaserGun;
		isFinishLaserGun = false;
		if(laserTipEffect == null)
		{
			laserTipEffect = new List<GameObject>();
		}

		if(bossControl.curBossType == BossControl.BossType.Boss2)
		{
			doubleLaserTipEffect = new List<GameObject>();
			isDoubleLaser = false;
		}
	}
	/// <summary>
	/// Marks the lane the car is in when the marker is placed.
	/// </summary>
	void ShowLaserTipEffect()
	{
		BaseShowLaserTipEffect(carControl.wheelID, false);
	}
	/// <summary>
	/// Boss2's second marker, on a random lane other than the car's.
	/// </summary>
	void RandShowLaserTipEffect()
	{
		int wheelId = RandWheelIdButNotCarCurrentWheel();
		BaseShowLaserTipEffect(wheelId, true);
	}
	/// <summary>
	/// Loading is asynchronous, so the marker is created and listed only when the callback runs. It
	/// lies on the chosen lane at ground height, 10 units ahead of the boss, and is also registered
	/// in the brain's fireTipEffectLists.
	/// </summary>
	void BaseShowLaserTipEffect(int wheelId, bool isDouble)
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "LaserFireTipEffect" }, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate ()
            {
                GameObject go = Instantiate(GamePrefabsLoad.weaponList["LaserFireTipEffect"]) as GameObject;
                go.transform.position = new Vector3(carControl.wheelPosX[wheelId], 0, bossControl.transform.position.z + road_count_ * 2);
                if (isDouble)
                {
                    doubleLaserTipEffect.Add(go);
                }
                else
                {
                    laserTipEffect.Add(go);
                }

                StaticInfo.brain.fireTipEffectLists.Add(go);
            });
	}
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so draws are 0 to 4; a draw equal to the
	/// car's lane is retried by recursion, taking 1.25 draws on average with five lanes.
	/// </summary>
	int RandWheelIdButNotCarCurrentWheel()
	{
		int wheelId = UnityEngine.Random.Range(0, 5);
		if(wheelId == carControl.wheelID)
		{
			wheelId = RandWheelIdButNotCarCurrentWheel();
		}
		return wheelId;
	}
	//显示激光
	void ShowLaserGun(GameObject target)
	{
		GameObject go = null;
		// The position is a Vector3 struct copied here, so the load callback never touches the
		// marker, which LaserTipListLogic destroys right after this call.
		Vector3 targetPos = target.transform.position;
		switch(bossControl.curBossType)
		{
		// Boss aims at the marker's x and z at the gun's own height.
		case BossControl.BossType.Boss:
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
                {
                    go = Instantiate(GamePrefabsLoad.bossList["BossLaserGun"]) as GameObject;
                    targetPos = new Vector3(targetPos.x, LaserGunPoint.transform.position.y, targetPos.z);
                    InitLaserEffect(go, targetPos);
                });
                
			break;
		// Boss2 aims at the car's height plus targetOffset, 1.5 or 2.5 depending on the phase when
		// the beam fires.
		case BossControl.BossType.Boss2:
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun2" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
                {
                    go = Instantiate(GamePrefabsLoad.bossList["BossLaserGun2"]) as GameObject;
                    targetPos = new Vector3(targetPos.x, carControl.transform.position.y + targetOffset, targetPos.z);
                    InitLaserEffect(go, targetPos);
                });
			break;
		// Boss3 reuses the Boss prefab but aims 1.5 above the car and one unit nearer in z.
		case BossControl.BossType.Boss3:
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
                {
                    go = Instantiate(GamePrefabsLoad.bossList["BossLaserGun"]) as GameObject;
                    targetPos = new Vector3(targetPos.x, carControl.transform.position.y + 1.5f, targetPos.z - 1);
                    InitLaserEffect(go, targetPos);
                });
			break;
        }
		
	}
	void InitLaserEffect(GameObject obj, Vector3 targetPos)
	{
		if(obj == null) return;
		// Parenting to LaserGunPoint makes the beam start at, and move with, the gun.
		obj.transform.parent = LaserGunPoint.transform;
		obj.transform.position = LaserGunPoint.transform.position;
		BossLaserGunEffect bossLaserGunEffect = obj.GetComponentInChildren<BossLaserGunEffect>();
			bossLaserGunEffect.curBossType = bossControl.curBossType;
		bossLaserGunEffect.atkPos = targetPos;
		bossLaserGunEffect.atk = laserAtk;
		StaticInfo.GamingMusicSource.PlayEffect(24, false);
	}
	/// <summary>
	/// Trace with laserCount 12: markers 1 to 8 come laserFireTime1 apart; showing marker 9 raises
	/// the count to 10, which switches the next intervals to laserFireTime2 and, for Boss2, adds a
	/// random-lane marker with each one from then on. After marker 12 the count is 13, the first
	/// branch stops, and the attack ends checkLaserTime (3 s) later.
	/// </summary>
	bool LaserGunLogic()
	{
		if (curLaserCount <= laserCount)
		{
			curLaserFireTime -= Time.deltaTime;
			if (curLaserFireTime <= 0)
			{
				ShowLaserTipEffect();
				curLaserCount++;
				//大于10是鞭炮式发射
				if (curLaserCount >= 10)
				{
					// From this point the timing and aim height change for all later beams, even
					// ones whose markers are already placed.
					targetOffset = 2.5f;
					curLaserFireTime = laserFireTime2;
					if(
						bossControl.curBossType == BossControl.BossType.Boss2)
					{
						RandShowLaserTipEffect();
						if(!isDoubleLaser)
						{
							isDoubleLaser = true;
							bossControl.bossAnim.OpenTargetState(3);
						}
					}
				}
				else
				{
					targetOffset = 1.5f;
					curLaserFireTime = laserFireTime1;
				}
			}
		}
		else
		{
			// Countdown runs only after all markers are out; it reports true exactly once, and
			// FixedUpdate then sets curType to Noting.
			checkLaserTime -= Time.deltaTime;
			if (checkLaserTime <= 0)
			{
				isFinishLaserGun = true;
				bossControl.bossAnim.FinishFire();
				return true;
			}
		}
		return false;
	}
	IEnumerator YieldDestroyLaserTipEffect(GameObject tipObj)
	{
		yield return 0;
		Destroy(tipObj);
	}
	/// <summary>
	/// Called every step by FixedUpdate; a marker fires its beam once the car gets close to it in
	/// z. Entries that Unity already destroyed compare equal to null and are dropped from the list.
	/// </summary>
	void LaserTipListLogic()
	{
		if(laserTipEffect != null)
		{
			for(int i = 0; i < laserTipEffect.Count; i++)
			{
				if(laserTipEffect[i] == null)
				{
					Destroy(laserTipEffect[i]);
					laserTipEffect.RemoveAt(i);
				}
				else
				{
					// Example: a marker at z 110 and the car at z 103 give 7, under 8, so the beam
					// fires; the i-- keeps the loop on the element that moved into slot i.
					Vector3 carPos = carControl.transform.position;
					// A fired marker is destroyed and removed from the list at once. The laser is
					// therefore triggered only once.
					if((laserTipEffect[i].transform.position.z - carPos.z) < 8f)
					{
						ShowLaserGun(laserTipEffect[i]);
						Destroy(laserTipEffect[i]);
						laserTipEffect.RemoveAt(i);
						i--;
					}
				}
			}
		}
		if(doubleLaserTipEffect != null)
		{
			for(int i = 0; i < doubleLaserTipEffect.Count; i++)
			{
				if(doubleLaserTipEffect[i] == null)
				{
					Destroy(doubleLaserTipEffect[i]);
					doubleLaserTipEffect.RemoveAt(i);
				}
				else
				{
					Vector3 carPos = carControl.transform.position;
					if((doubleLaserTipEffect[i].transform.position.z - carPos.z) < 8f)
					{
						ShowLaserGun(doubleLaserTipEffect[i]);
						Destroy(doubleLaserTipEffect[i]);
						doubleLaserTipEffect.RemoveAt(i);
						i--;
					}
				}
			}
		}
	}
	/// <summary>
	/// Destroys only the pending markers; beams already fired stay, parented to LaserGunPoint.
	/// </summary>
	void RemoveLaser()
	{
		if(laserTipEffect != null)
		{
			while(laserTipEffect.Count > 0)
			{
				Destroy(laserTipEffect[0]);
				laserTipEffect.RemoveAt(0);
			}
		}
		if(doubleLaserTipEffect != null)
		{
			while(doubleLaserTipEffect.Count > 0)
			{
				Destroy(doubleLaserTipEffect[0]);
				doubleLaserTipEffect.RemoveAt(0);
			}
		}
	}
	#endregion
	#region guidedMissile
	/// <summary>
	/// Parallel lists: IsGMFire[i] stays true until a missile is launched at marker i, and every
	/// add or remove must touch both lists to keep their indexes aligned.
	/// </summary>
	List<GameObject> GMFireTipEffect = null;
	List<bool> IsGMFire = null;
	
	public float guidedMissileAtk{get;set;}
	/// <summary>
	/// guidedMissileCount is the number of volleys; guidedMissileInterval is the car travel between
	/// volleys of one group, and guidedMissileDis the travel before a new group.
	/// </summary>
	public int guidedMissileCount{get;set;}
	public float guidedMissileDis{get;set;}
	public float guidedMissileInterval{get;set;}
	
	/// <summary>
	/// curGuidedMissileDis is the travel threshold for the next volley, compared against
	/// checkGMDis, the car travel summed since the attack began.
	/// </summary>
	int curGuidedMissileCount = 0;
	float curGuidedMissileDis= 0;
	/// <summary>
	/// Volleys left in the current group; isGMIntrvalFire is true when the next volley starts a new
	/// group and may set this count.
	/// </summary>
	int GMIntervalFireCount;
	bool isGMIntrvalFire = false;
	public bool isFinishGuidedMissile{get;set;}
	float finishGMTime;
	float checkGMDis = 0;
	/// <summary>
	/// Both lists survive between attacks; the first threshold is 0, so the first volley is placed
	/// on the first logic step.
	/// </summary>
	public void CreateGuideMissile()
	{
		curType = Type.GuidedMissile;
		isFinishGuidedMissile = false;
		checkGMDis = 0;
		if(GMFireTipEffect == null)
		{
			GMFireTipEffect = new List<GameObject>();
			IsGMFire = new List<bool>();
		}
		curGuidedMissileCount = 1;
		curGuidedMissileDis = 0;
		isGMIntrvalFire = true;
		finishGMTime = 2;
	}
	BossGuidedMissile ShowGuideMissile(GameObject target)
	{
        // Launches from a random one of GuidedMissilePoint, which must not be empty, and aims at
        // the marker object itself.
        GameObject obj = Instantiate(GamePrefabsLoad.bossList["BossGuidedMissile"]) as GameObject;
		int index = UnityEngine.Random.Range(0, GuidedMissilePoint.Length);
		obj.transform.position = GuidedMissilePoint[index].transform.position;
		BossGuidedMissile bossGuidedMissile = obj.GetComponent<BossGuidedMissile>();
		bossGuidedMissile.useModel = gameObject;
		bossGuidedMissile.atk = guidedMissileAtk;
		bossGuidedMissile.target = target;
		bossControl.brain.PlaneGuidedMissileSound();
		return bossGuidedMissile;
	}
	void ShowGuidedMissileTarget(int count)
	{
		for(int i = 0; i < count; i++)
		{
			CreateGMFireTipEffect();
		}
	}
	/// <summary>
	/// The lane is drawn and removed from createWheelPos inside the load callback, so the pool must
	/// hold at least as many lanes as markers requested; the final volley's 5 uses all five lanes.
	/// Markers sit just ahead of the boss, scaled by its speed.
	/// </summary>
	void CreateGMFireTipEffect()
	{
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "GuidedMissileFireTipEffect" }, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate ()
            {
                GameObject go = Instantiate(GamePrefabsLoad.weaponList["GuidedMissileFireTipEffect"]) as GameObject;
                int wheelID = UnityEngine.Random.Range(0, createWheelPos.Count);
                go.transform.position = new Vector3(bossControl.wheelPosX[createWheelPos[wheelID]], 0, bossControl.transform.position.z + bossControl.speed * 0.1f);
                createWheelPos.RemoveAt(wheelID);
                GMFireTipEffect.Add(go);
                IsGMFire.Add(true);
                StaticInfo.brain.fireTipEffectLists.Add(go);
            });
	}
	//导弹
	bool GuidedMissleLogic()
	{
		if (curGuidedMissileCount <= guidedMissileCount)
		{
			// Spacing is by distance driven, not time: moveSpeedS is added every step, so a faster
			// car reaches the next volley sooner.
			checkGMDis += carControl.moveSpeedS;
			if (checkGMDis >= curGuidedMissileDis)
			{
				int count = 0;
				// The first volley of each group sets the group size: groups run {1}, {2,3},
				// {4,5}, {6,7,8}, {9,10,11}, {12,13,14}, then threes. Markers per volley are 2 up
				// to volley 4, 2 or 3 for 5 to 8, 3 for 9 to 13 and 3 or 4 after that.
				switch(curGuidedMissileCount)
				{
				case 1:
					if(isGMIntrvalFire)
					{
						GMIntervalFireCount = 1;

					}
					count = 2;
					break;
				case 2:
				case 3:
				case 4:
					if(isGMIntrvalFire)
					{
						GMIntervalFireCount = 2;
					}
					count = 2;
					break;
				case 5:
				case 6:
				case 7:
				case 8:
					if(isGMIntrvalFire)
					{
						GMIntervalFireCount = 3;
					}
					count = UnityEngine.Random.Range(2, 4);
					break;
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    if (isGMIntrvalFire)
                    {
                        GMIntervalFireCount = 3;
                    }
                    count = 3;
					break;
				default:
					if(isGMIntrvalFire)
					{
						GMIntervalFireCount = 3;
					}
					count = UnityEngine.Random.Range(3, 5);
					break;
				}

				// The last volley always places 5 markers, one per lane.
				if(curGuidedMissileCount == guidedMissileCount)
				{
					count = 5;
				}
				ResetWheelPos();
				ShowGuidedMissileTarget(count);
				// Trace of volleys 2 and 3: volley 2 sets the count to 2 and leaves 1, so volley 3
				// follows after guidedMissileInterval; volley 3 leaves 0, so volley 4 waits
				// guidedMissileDis and begins a new group.
				isGMIntrvalFire = false;
				GMIntervalFireCount--;
				curGuidedMissileCount++;
				if(GMIntervalFireCount > 0)
				{
					curGuidedMissileDis += guidedMissileInterval;
				}
				else
				{
					
					isGMIntrvalFire = true;
					curGuidedMissileDis += guidedMissileDis;
				}
			}
		}
		else
		{
			// After the last volley the attack waits finishGMTime (2 s) before reporting done;
			// markers already placed keep being handled.
			finishGMTime -= Time.deltaTime;
			if (finishGMTime <= 0)
			{
				bossControl.bossAnim.FinishFire();
				isFinishGuidedMissile = true;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Launches one missile per marker when the car is within 30 units behind it, and drops the
	/// marker once the car is 20 units past it.
	/// </summary>
	public void GuidedMissileTipListLogic()
	{
		if(GMFireTipEffect != null)
		{
			for(int i = 0; i < GMFireTipEffect.Count; i++)
			{
				if(GMFireTipEffect[i] == null)
				{
					GMFireTipEffect.RemoveAt(i);
					IsGMFire.RemoveAt(i);
				}
				else
				{
					Vector3 carPos = carControl.transform.position;
					
					if(IsGMFire[i])
					{
						float offset = 30f;
						if((GMFireTipEffect[i].transform.position.z - carPos.z) < offset)
						{
							BossGuidedMissile missiles = ShowGuideMissile(GMFireTipEffect[i]);
							missiles.angelType = UnityEngine.Random.Range(0, 2);
							//导弹应该在drawTimeCount的时间飞到target目标上
							float drawTimeCount = offset / carControl.moveSpeedS;
							// The missile speed is set so it covers its distance in the time the
							// car needs for 30 units: moveSpeedS 0.5 gives drawTimeCount 60, and a
							// missile 45 units away gets a speed of 0.75.
							float distance = Vector3.Distance(missiles.transform.position, GMFireTipEffect[i].transform.position);
							missiles.fireTargetMoveSpeed = distance / drawTimeCount;
							IsGMFire[i] = false;
						}
					}
					// 导弹显示的时间已到，摧毁目标提示
					if((carPos.z - GMFireTipEffect[i].transform.position.z) > road_count_*4)
					{
					    // Markers are destroyed here whether or not their missile was launched.
					    Destroy(GMFireTipEffect[i]);
						GMFireTipEffect.RemoveAt(i);
						IsGMFire.RemoveAt(i);
					}
				}
			}
		}
	}
	/// <summary>
	/// Clears pending markers only; missiles already in flight are untouched.
	/// </summary>
	public void RemoveGuidedMissile()
	{
		if(GMFireTipEffect != null)
		{
			while(GMFireTipEffect.Count > 0)
			{
				Destroy(GMFireTipEffect[0]);
				GMFireTipEffect.RemoveAt(0);
			}
			IsGMFire.Clear();
		}
	}
	#endregion
	#region mine
	/// <summary>
	/// Recreated by every CreateMine, so RemoveMine affects only the current attack's mines.
	/// </summary>
	List<GameObject> mineList = null;
	
	public float mineAtk{get;set;}
	public int mineCount{get;set;}
	public float mineDis{get;set;}
	/// <summary>
	/// Keep distances forced on the boss during the mine attack, 100 and 95 units.
	/// </summary>
	float doMineKeepMaxDistance = road_count_ * 20f;
	float doMineKeepMinDistance = road_count_ * 19f;
	int curMineCount = 0;
	float curMineDis = 0;
	float checkMineDis = 0;
	public bool isFinishMine{get;set;}
	float finishMineTime;
	/// <summary>
	/// The boss's keep distances saved by CreateMine and restored when the mine attack ends or is
	/// reset.
	/// </summary>
	float defaultKeepMaxDistance;
	float defaultkeepMinDistance;

	public void CreateMine()
	{
		curType = Type.Mine;
		isFinishMine = false;
		mineList = new List<GameObject>();
		curMineCount = 1;
		curMineDis = 0;
		checkMineDis = 0;
		finishMineTime = 2f;
		// The defaults must be saved before AdjustKeepDistance overwrites them below.
		defaultKeepMaxDistance = bossControl.keepMaxDistance;
		defaultkeepMinDistance = bossControl.keepMinDistance;
		AdjustKeepDistance(doMineKeepMaxDistance, doMineKeepMinDistance);
	}
	/// <summary>
	/// Lanes are removed from the pool synchronously, so count may be at most 5. posX is declared
	/// inside the loop, so each load callback captures its own lane.
	/// </summary>
	void InitMine(int count)
	{
		ResetWheelPos();
		for (int i = 0; i < count; i++)
		{
			int wheelID = UnityEngine.Random.Range(0, createWheelPos.Count);
			float posX = bossControl.wheelPosX[createWheelPos[wheelID]];
			createWheelPos.RemoveAt(wheelID);
            // Nested loads ensure both the mine and its hit effect prefab are available before the
            // mine is built.
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossMine" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
                {
                    GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossMineEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate ()
                    {
                        GameObject go = Instantiate(GamePrefabsLoad.bossList["BossMine"]) as GameObject;
                        // The mine starts at the boss and moves to its lane 25 units ahead.
                        go.transform.position = transform.position;
                        MineAnimator mine = go.GetComponent<MineAnimator>();
                        mine.injuredEffect = GamePrefabsLoad.bossList["BossMineEffect"];
                        mine.useObj = gameObject;
                        mine.atk = mineAtk;
                        mine.MoveTarget(new Vector3(posX, 0, transform.position.z + road_count_*5));
                        mineList.Add(go);
                    });
                });
		}
	}
	/// <summary>
	/// 负责调整主角和boss的保持距离
	/// </summary>
	/// <param name="max">Max.</param>
	/// <param name="min">Minimum.</param>
	void AdjustKeepDistance(float max, float min)
	{
		if(bossControl != null)
		{
			bossControl.keepMaxDistance = max;
			bossControl.keepMinDistance = min;
		}
	}
	/// <summary>
	/// 计算boss和主角的距离
	/// </summary>
	/// <returns>boss和主角的距离.</returns>
	float CalculateBossAndPlayerDistance()
	{
		return bossControl.transform.position.z - carControl.transform.position.z;
	}
	bool MineLogic()
	{
		float bossToCarDis = CalculateBossAndPlayerDistance();
		// While the boss is within 95 units of the car, neither new drops nor the finish countdown
		// advance.
		if(bossToCarDis > doMineKeepMinDistance)
		{
			checkMineDis += carControl.moveSpeedS;
			if (curMineCount <= mineCount)
			{
				if (checkMineDis >= curMineDis)
				{
					int count = 0;
					// Cases 1 to 4 fall through to 2 or 3 mines; 5 to 9 give 3; later drops give 3
					// or 4.
					switch(curMineCount)
					{
					case 1:
						
					case 2:
						
					case 3:
						
					case 4:
						count = UnityEngine.Random.Range(2, 4);
						break;
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
						count = 3;
						break;
					default:
						count = UnityEngine.Random.Range(3, 5);
						break;
					}
					
					if(curMineCount == mineCount)
					{
						count = 5;
					}
					
					// The first drop comes on the first step past the distance gate; each later
					// one needs mineDis more car travel.
					InitMine(count);
					curMineCount++;
					curMineDis += mineDis;
				}
			}
			else
			{
				// After the last drop the attack waits 2 s, then restores the boss keep distances.
				finishMineTime -= Time.deltaTime;
				if (finishMineTime <= 0)
				{
					isFinishMine = true;
					AdjustKeepDistance(defaultKeepMaxDistance, defaultkeepMinDistance);
					return true;
				}
			}
		}
		return false;
	}
	void RemoveMine()
	{
		if(mineList != null)
		{
			while(mineList.Count > 0)
			{
				Destroy(mineList[0]);
				mineList.RemoveAt(0);
			}
		}
	}
	#endregion
	#region boss产出npc

    /// <summary>
    /// Polled by ToCreateBossChildNPC before each spawn.
    /// </summary>
    bool stop_create_child_npc_ ;
    /// <summary>
    /// NPCs are spawned one after another, never together.
    /// </summary>
    public int childnpc_count_{get;set;}
    public float time_length_{get;set;}
    public float npcBombAtk { get; set; }
    public float npcGatlingAtk { get; set; }
    public float npcGuidedMissileAtk { get; set; }
    public float npcLaserAtk { get; set; }
    /// <summary>
    /// Shared lane pool, refilled with 0 to 4 by ResetWheelPos and used by both missile markers and
    /// mines.
    /// </summary>
    List<int> createWheelPos ;
    /// <summary>
    /// Draws a lane and moves it off the boss's lane and its neighbours. With the boss in lane 1,
    /// draws 0, 1, 2 become 3, 4, 4 after clamping; with the boss in lane 3, draws 2, 3, 4 become
    /// 0, 0, 1.
    /// </summary>
    int RandomRoadID( int boss_roadID )
    {
        int ret = Random.Range(0, road_count_);
        if (ret >= (boss_roadID - 1) && ret <= (boss_roadID + 1))
        {
            if (boss_roadID < 2)
            {
                ret += boss_occupy_roadcount_;
                if (ret >= road_count_)
                {
                    ret = road_count_ - 1;
                }
            }
            else
            {
                ret -= boss_occupy_roadcount_;
                if (ret < 0)
                {
                    ret = 0;
                }
            }
        }
        return ret;
    }
    float speed_to_player_ = 0.98f;
	public bool isFinishNpc{get;set;}

    /// <summary>
    /// Spawns each NPC 10 units ahead of the boss and waits until its BossChildNpcCtrler reports
    /// finishWork_ or is destroyed before spawning the next.
    /// </summary>
    IEnumerator ToCreateBossChildNPC(int boss_roadID)
    {
        for (int i = 0; i < childnpc_count_; i++ )
        {
            // A stop requested while waiting on an NPC takes effect only after that NPC finishes.
            if (stop_create_child_npc_)
            {
                isFinishNpc = true;
                yield break;
            }
            int npc_roadID = RandomRoadID(boss_roadID);
            // A null result skips straight to the next NPC.
            NpcControl npc_ctrler = StaticInfo.brain.CreateBossNpc( npc_roadID, bossControl.transform.position.z + road_count_ * 2, npcGatlingAtk,npcGuidedMissileAtk,npcLaserAtk );
            if (npc_ctrler != null)
            {
                BossChildNpcCtrler boss_child_npc_ctrler = npc_ctrler.gameObject.AddComponent<BossChildNpcCtrler>();
                boss_child_npc_ctrler.npc_ctrler_ = npc_ctrler;
                boss_child_npc_ctrler.boss_ctrler_ = bossControl;
                boss_child_npc_ctrler.speed_to_player_ = speed_to_player_;
                boss_child_npc_ctrler.time_length_ = time_length_;
                while (boss_child_npc_ctrler != null && boss_child_npc_ctrler.finishWork_ == false)
                {
                    yield return null;
                }
            }
       }
        

        isFinishNpc = true;
        yield break;

    }
    public bool CreateBossChildNPC(int boss_roadID)
    {
        stop_create_child_npc_ = false;
        // A lane outside 0 to 4 is rejected with false, and curType is left unchanged.
        if (boss_roadID >= road_count_ || boss_roadID < 0)
        {
            return false;
        }
        isFinishNpc = false;
        curType = Type.BossChildNPC;
        StartCoroutine(ToCreateBossChildNPC(boss_roadID));
        return true;
    }

    /// <summary>
    /// Only sets the flag; the coroutine then marks the attack finished.
    /// </summary>
    public void StopCreateBossChildNPC()
    {
        stop_create_child_npc_ = true;
    }
	#endregion

    /// <summary>
    /// Reuses the list when present and fills it with 0 to 4 in order.
    /// </summary>
    void ResetWheelPos()
    {
        if(createWheelPos == null)
        {
            createWheelPos = new List<int>();
        }
        else
        {
            createWheelPos.Clear();
        }

        for (int i = 0; i < road_count_; i++)
        {
            createWheelPos.Add(i);
        }
    }

    #region 机枪
    /// <summary>
    /// 机枪的间隔时间
    /// </summary>
    public float gatlingGunFireInterval = 4;
    /// <summary>
    /// Starts true, so GatlingGunLogic does nothing until CreateGatlingGun clears it.
    /// </summary>
    public bool isFinishGatlingGun = true;
    /// <summary>
    /// Bounds for the random total forward-fire time drawn by RandFileTotle.
    /// </summary>
    public float minGatlingGunTime;
    public float maxGatlingGunTime;

    /// <summary>
    /// Shot interval used only by GatlingGunFireLogic.
    /// </summary>
    float rate = 0.2f;
	/// <summary>
	/// totalTime is the drawn duration; curTotalTime sums forward-phase time, and curFireTime is
	/// the time since the last turn.
	/// </summary>
	float totalTime;
	float curTotalTime;
	float curFireTime;
	/// <summary>
	/// Guards Fire so it runs once; only EndGatlingGun clears it, so within one attack only the
	/// first turn to end shows the effect.
	/// </summary>
	bool isPlayAnimator;
    /// <summary>
    /// Single effect object shown and hidden by Fire, destroyed by EndGatlingGun.
    /// </summary>
    GameObject gatlingGunBullet;
	/// <summary>
	/// At most one of these turn flags is set, choosing which phase GatlingGunLogic runs.
	/// </summary>
	bool isTurn;
	bool isTurnLeft;
	bool isTurnRight;

    public void CreateGatlingGun()
    {
        LoadGatlingGunBullet();
        RandFileTotle();
        isFinishGatlingGun = false;
        curType = Type.GatlingGun;
    }
    /// <summary>
    /// The effect is built hidden under GatlingGunPoint; after EndGatlingGun destroys it, Unity
    /// compares it equal to null, so the next attack builds a new one.
    /// </summary>
    void LoadGatlingGunBullet()
    {
        if (gatlingGunBullet == null)
        {
            GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "Boss3GatlingGunEffect" }, GamePrefabsLoad.LoadPrefabsType.Boss, delegate()
                {
                    gatlingGunBullet = Instantiate(GamePrefabsLoad.bossList["Boss3GatlingGunEffect"]) as GameObject;
                    gatlingGunBullet.transform.parent = GatlingGunPoint.transform;
                    gatlingGunBullet.transform.localScale = Vector3.one;
                    gatlingGunBullet.transform.localRotation = Quaternion.Euler(new Vector3(56.87147f, 135.599f, 113.6619f));
                    gatlingGunBullet.transform.localPosition = new Vector3(-1.333743f, -1.6f, 1.241104f);
                    gatlingGunBullet.SetActive(false);
                });
           
        }
        
    }
    /// <summary>
    /// Turn phases last while bossControl.isMoveToPlayer is true. Forward phases last
    /// gatlingGunFireInterval each and only they add to curTotalTime. With interval 4 and totalTime
    /// 10, turns start at totals 4, 8 and 12, and the step after the third turn ends the attack.
    /// </summary>
    void GatlingGunLogic()
    {
        if (isFinishGatlingGun)
            return;
        if (isTurn)
        {
            isTurn = bossControl.isMoveToPlayer;
            if (!isTurn && !isPlayAnimator)
            {
                isPlayAnimator = true;
                Fire();
            }
        }
        else if (isTurnRight)
        {
            //右转向
            isTurnRight = bossControl.isMoveToPlayer;
            animator.SetInteger("State", 6);
            if (!isTurnRight && !isPlayAnimator)
            {
                isPlayAnimator = true;
                Fire();
            }
        }
        else if (isTurnLeft)
        {
            isTurnLeft = bossControl.isMoveToPlayer;
            animator.SetInteger("State", 8);
            if (!isTurnLeft && !isPlayAnimator)
            {
                isPlayAnimator = true;
                Fire();
            }
        }
        else
        {
            //前向射击
            curFireTime += Time.deltaTime;
            // Ending here also resets curFireTime, so the interval check below cannot start
            // another turn in the same step.
            if (curTotalTime >= totalTime)
            {
                EndGatlingGun();
            }

            if (curFireTime >= gatlingGunFireInterval)
            {
                curTotalTime += curFireTime;
                curFireTime = 0;
                // 0 starts the centre turn (State 2), 1 the right turn (State 5) and any other
                // result the left turn (State 7).
                int wheelId = bossControl.SetTurnWheelId();
                if (wheelId == 0)
                {
                    isTurn = true;
                    bossVariant.Variant(BossVariant.VariantType.People);
                    animator.SetInteger("State", 2);
                }
                else if (wheelId == 1)
                {
                    isTurnRight = true;
                    bossVariant.Variant(BossVariant.VariantType.People);
                    animator.SetInteger("State", 5);
                }
                else
                {
                    //向左
                    isTurnLeft = true;
                    bossVariant.Variant(BossVariant.VariantType.People);
                    animator.SetInteger("State", 7);
                }
            }
        }
    }
    void FireGatlingGunAniamtor()
    {
        bossVariant.Variant(BossVariant.VariantType.People);
        animator.SetInteger("State", 2);
        Fire();
    }
    /// <summary>
    /// Float Random.Range includes both bounds.
    /// </summary>
    void RandFileTotle()
    {
        totalTime = Random.Range(minGatlingGunTime, maxGatlingGunTime);
    }
    /// <summary>
    /// The early return makes repeated calls from ResetAllState and GatlingGunLogic harmless.
    /// </summary>
    void EndGatlingGun()
    {
        if (isFinishGatlingGun)
        {
            return;
        }
        isTurn = false;
        isTurnLeft = false;
        isTurnRight = false;
        isFinishGatlingGun = true;
        isPlayAnimator = false;
        totalTime = 0;
        curFireTime = 0;
        curTotalTime = 0;
        Destroy(gatlingGunBullet);
        // Tells the car's jump checker that the gatling attack is over.
        bossControl.carContorl.carCheckJump.ExitGatlingGunLogic();
        Fire(false);
        bossControl.bossAnim.FinishFire();
    }
   void GatlingGunFire()
    {
		StartCoroutine(YieldGatlingGunFire());
    }
	/// <summary>
	/// Shows the effect 1.7 s plus Fire's own 1.1 s delay after the call.
	/// </summary>
	IEnumerator YieldGatlingGunFire()
    {
		yield return new WaitForSeconds(1.7f);
		Fire();
    }
	/// <summary>
	/// Returns the component to idle without running EndGatlingGun's cleanup.
	/// </summary>
	public void EndFireGatlingGun()
    {
		curType=Type.Noting ;
        fireTotleTime = 0;
        bossControl.bossAnim.FinishFire();
    }
    float fireTotleTime = 0 ;
    /// <summary>
    /// With rate 0.2, a shot fires each time 0.2 s have built up; after seven shots fireTotleTime
    /// is about 1.4, and the next call ends the firing.
    /// </summary>
    void GatlingGunFireLogic()
    {
        if (rate * 7 <= fireTotleTime)
        {
            EndFireGatlingGun();
        }
        curTime += Time.deltaTime;
        if (curTime >= rate)
        {
            fireTotleTime += curTime;
            curTime = 0;
            Fire();
        }
    }
    float curTime;
    /// <summary>
    /// true shows the effect after a 1.1 s delay; false hides it at once.
    /// </summary>
    void Fire(bool isFire = true)
    {
        if (isFire)
        {
            StartCoroutine(YieldActiveFire());
        }
        else
        {
            if (gatlingGunBullet != null)
                gatlingGunBullet.SetActive(false);
        }
    }
	IEnumerator YieldActiveFire()
	{
		yield return new WaitForSeconds(1.1f);
        // Covers the effect having been destroyed by EndGatlingGun during the delay.
        if (gatlingGunBullet != null)
            gatlingGunBullet.SetActive(true);
	}
    /// <summary>
    /// Loads the bullet from Resources on each call; count picks the spot around GatlingGunPoint.
    /// </summary>
    void CreateBullet(int count)
    {
        GameObject go = Instantiate(Resources.Load("Game/Weapon/GatlingGunEffect_Boss")) as GameObject;
        go.transform.rotation = GatlingGunPoint.transform.rotation;
        float offX = 0.3f;
        // 0 is the centre and 1 to 3 are three diagonal corners 0.3 units away; any other value
        // takes the fourth corner.
        if (count == 0)
        {
            go.transform.position = GatlingGunPoint.transform.position;
        }
        else if (count == 1)
        {
            go.transform.position = GatlingGunPoint.transform.position + new Vector3(offX, 0, offX);
        }
        else if (count == 2)
        {
            go.transform.position = GatlingGunPoint.transform.position + new Vector3(offX, 0, -offX);
        }
        else if (count == 3)
        {
            go.transform.position = GatlingGunPoint.transform.position + new Vector3(-offX, 0, -offX);
        }
        else
        {
            go.transform.position = GatlingGunPoint.transform.position + new Vector3(-offX, 0, offX);
        }
    }

    #endregion
    /// <summary>
    /// Only writes a debug log message.
    /// </summary>
    public void CreateJumpPoint()
    {
        Debug.Log("显示跳跃提示!");
    }
}
