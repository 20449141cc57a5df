/*
 * Mounts weapon models on a car, fires them, and times short-lived status effects, using a
 * CarControl passed to Init for positions, speed and weapon stats. WeaponUpdate is not a Unity
 * message, so its owner must call it. Each call hides the laser or gatling models once their
 * animators reach Finish and advances the killer, traction and flash-bomb timers. Each gun follows
 * the same cycle: a show call builds its models on first use and reuses them after; fire calls
 * hand the car to the animator; NoShow or CloseAni calls only set a flag that WeaponUpdate acts
 * on. The Pull methods build a CarWeapon from the car's stats and ask the car to create its model.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 车生雷器操作，对更改一些参数写成属性；
/// 生雷器动画交给生雷器，车只操作一些大体参数
/// </summary>
public class CarCreateWeapon : MonoBehaviour {
	public enum EquipWeapon {
		GuidedMissile,
		GatlingGun,
		LaserGun
	}

	/// <summary>
	/// Set by Init and dereferenced by nearly every method, so Init must run before any show, fire
	/// or Pull call.
	/// </summary>
	private CarControl carControl;

	public GameObject gatlingGunPoint;		//挂载gatlingGunModel的父物体（关联车的位置）
	/// <summary>
	/// Parallel to GGAnimator: both are filled together in GatlingGunShow, so index i in one
	/// matches index i in the other. Both stay null until the first GatlingGunShow.
	/// </summary>
	private GameObject[] inCarGatlingGunModel;
	private GatlingGunAnimator[] GGAnimator;
	/// <summary>
	/// Shared by the gatling gun and the guided missiles: ChangeGuidedMissileDir toggles it, and
	/// CreateGuidedMissile copies it into each missile.
	/// </summary>
	private bool isGGForward = true;

	/// <summary>
	/// Set by GatlingGunNoShow. While it is true, WeaponUpdate polls the animators, and it clears
	/// the flag once no shown gun is left.
	/// </summary>
	private bool isDestroyGatlingGun = false;	//是否销毁gatlingGunModel
	public bool isDestroyGatlingGunFinish {		//是否完全销毁gatlingGunModel，即销毁动画完成
		get ; set ;
	}

	/// <summary>
	/// When true, GatlingGunShow uses a wider fixed placement and rotation instead of the
	/// direction-based one.
	/// </summary>
	public bool isCoinCar = false;		//是否是金币车
	public GameObject[] guidedMissilePoint;
	private GameObject[] inCarGuidedMissileModel;
	/// <summary>
	/// GuidedMissileShow appends one entry per wheel, and FireGM removes one entry per missile.
	/// Entries left after a salvo stay for the next one.
	/// </summary>
	private List<float> guidedMissilePosX;		//记录各轮子出现的位置；也是车导弹的目标位置

	public GameObject laserGunPoint;		//挂载laserGunModel的父物体
	private GameObject inCarLaserGunModel;
	private LaserGunAnimator LGAnimator;
	private bool isLGForward = true;

	private bool isDestroyLaserGun = false;	//是否销毁laserGunModel
	public bool isDestroyLaserGunFinish {		//是否完全销毁laserGunModel，即销毁动画完成
		get ; set ;
	}

	/// <summary>
	/// Holds only the animator of the most recently dropped mine.
	/// </summary>
	private MineAnimator MEAnimator;
	public GameObject mineModel {
		get; set;
	}


	/// <summary>
	/// Set once by ICreatePlane. While it is non-null, later PlaneFire calls create no new plane.
	/// </summary>
	public GameObject curPlaneModel {		//飞机实例
		get ; private set;
	}

	//牵引器====================================
	private GameObject curTractionModel;
	/// <summary>
	/// TractionFire makes a new instance only when curTractionModel is null, and a destroyed Unity
	/// object compares equal to null.
	/// </summary>
	public GameObject tractionModel {
		get; set;
	}

	//刹车杀手======================================
	private GameObject curKillerModel;
	public GameObject killerModel {
		get; set;	
	}

	//闪光弹======================================
	private GameObject curFlashBombModel;
	public GameObject flashBombModel {
		get; set;
	}

	//烟雾弹======================================
	private GameObject curSmokeBombModel;
	public GameObject smokeBombModel {
		get; set;
	}

	/// <summary>
	/// Each timer adds Time.deltaTime per WeaponUpdate call and returns to 0 when it reaches its
	/// max.
	/// </summary>
	private float killerCDTime = 0;		//杀手计时
	private float tractionCDTime = 0;	//牵引器计时
	private float flashBombCDTime = 0;	//闪光弹计时

//	---------------------------------下面为属性-------------------------------------
	//武器
	public EquipWeapon curEquipWeapon {
		get; set;
	}

	//杀手
	public bool isInjuredKiller {
		get; set;
	}

	public float killerMaxTime {
		get; set;
	} 

	//牵引器
	public bool isOpenTraction {
		get; set;
	}

	public  float tractionMaxTime {
		get; set;
	}

	//闪光弹
	public bool isInjuredFlashBomb {
		get; set;
	}

	public float flashBombMaxTime {
		get; set;
	}


	//---------------------------普通武器------------------------------
	private bool isFirePlayerGMPos = true;
	
	//销毁武器事件
	private Action FinishWeapon;

	void Awake() {
		// Created here so GuidedMissileShow can append to it before any fire.
		guidedMissilePosX = new List<float>();
	}

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// 初始化，传自身
	/// </summary>
	/// <param name="car">Car.</param>
	public void Init(CarControl car) {
		carControl = car;
	}

	void FixedUpdate () {

	}

	void OnDestroy() {
		// Releases the subscribers' references when the component is destroyed.
		FinishWeapon = null;
	}

	/// <summary>
	/// 生雷器动画循环；
	/// 交给generator循环，不要每帧遍历所有车！
	/// </summary>
	public void WeaponUpdate() {
		//激光炮
		if(isDestroyLaserGun) {
			// Acts only once the close animation reports Finish. Until then the model stays
			// visible and the flag stays set.
			if(LGAnimator.curState == LaserGunAnimator.State.Finish)
			{
				DestroyLaserGun();
			}	
		}

		//机炮
		if(isDestroyGatlingGun) {
			// Each gun is hidden and reset when it reaches Finish; the shared destroy flags clear
			// only once no gun is still shown.
			bool allGGFinish = true;
			// A gun in Finish is hidden and reset; a visible gun in any other state holds
			// completion back. Example: gun 0 finished and gun 1 still active → gun 0 is hidden
			// and the flag stays set until a later call sees gun 1 finish.
			for(int i=0; i<GGAnimator.Length; i++) {
				if(GGAnimator[i].curState == GatlingGunAnimator.State.Finish)
				{
					inCarGatlingGunModel[i].SetActive(false);
					GGAnimator[i].ResetValue();
				}
				else if(inCarGatlingGunModel[i].activeSelf)
				{
					allGGFinish = false;
				}
			}	
			if(allGGFinish) {
				isDestroyGatlingGunFinish = true;
				isDestroyGatlingGun = false;
			}
		}
		//杀手
		if(isInjuredKiller){
			// These timers add Time.deltaTime per call, so they track real time only if
			// WeaponUpdate runs once per frame.
			InjuredKillerLogic();
		}
		//牵引器
		if(isOpenTraction) {
			TractionLogic();
		}
		//闪光弹
		if(isInjuredFlashBomb) {
			InjuredFlashBombLogic();
		}
	}

	//---------------------激光炮------------------------
	public void DestroyLaserGun() {
		// Hides the laser at once. It is reached from WeaponUpdate after the close animation, or
		// directly. Resetting the animator readies it for the next LaserGunShow. FinishWeapon is
		// not invoked here.
		inCarLaserGunModel.SetActive(false);
		isDestroyLaserGunFinish = true;
		isDestroyLaserGun = false;
		LGAnimator.ResetValue();
	}

	//---------------------机炮-------------------------
	/// <summary>
	/// 直接销毁机炮
	/// </summary>
	public void DestroyGatlingGun() {
		// The finish callbacks run once, after the loop.
		for(int i=0; i<GGAnimator.Length; i++) {
			inCarGatlingGunModel[i].SetActive(false);
			isDestroyGatlingGunFinish = true;
			isDestroyGatlingGun = false;
			GGAnimator[i].ResetValue();
		}
		// The callbacks run after both guns are hidden; they are added with AddFinishWeapon.
		if(FinishWeapon != null)
		FinishWeapon();
	}

	/// <summary>
	/// 改变车导弹发射方向
	/// </summary>
	public void ChangeGuidedMissileDir() {
		// This toggles the flag the gatling gun also reads. Missiles created afterwards take their
		// isForward from it.
		if(isGGForward)
			isGGForward = false;
		else
			isGGForward = true;

		for(int i=0; i<inCarGuidedMissileModel.Length; i++) {
			if(isGGForward) {
				// Forward is 0° and reverse is 180° around Z.
				inCarGuidedMissileModel[i].transform.localEulerAngles = new Vector3(0, 0, 0);
			} else {
				inCarGuidedMissileModel[i].transform.localEulerAngles = new Vector3(0, 0, 180);
			}
		}
	}
	
	/// <summary>
	/// 在车身上显现导弹，另外导弹生命周期内可能车襟会销毁
	/// </summary>
	public void GuidedMissileShow() {
		if(inCarGuidedMissileModel == null)
		{
			// The number of mount points fixes how many missiles each salvo fires.
			inCarGuidedMissileModel = new GameObject[guidedMissilePoint.Length];
			for(int i=0; i<guidedMissilePoint.Length; i++) {
				GameObject GMObj = Instantiate(GamePrefabsLoad.equipList["PutUpGuidedMissileModel"]) as GameObject;
				GMObj.transform.parent = guidedMissilePoint[i].transform;
				GMObj.transform.localPosition = new Vector3(0, 0, 0);
				inCarGuidedMissileModel[i] = GMObj;
			}
		}

		//发射方向处于向前
		isGGForward = true;

		// isGGForward was just set true, so every model gets rotation 0 here.
		for(int i=0; i<inCarGuidedMissileModel.Length; i++) {
			inCarGuidedMissileModel[i].SetActive(true);
			if(isGGForward) {
				inCarGuidedMissileModel[i].transform.localEulerAngles = new Vector3(0, 0, 0);
			} else {
				inCarGuidedMissileModel[i].transform.localEulerAngles = new Vector3(0, 0, 180);
			}
		}

		//记录轮子的位置
		for (int i = 0; i < carControl.wheelPosX.Length; i++) {
			// This appends rather than replaces, so the pool keeps any positions the last salvo
			// did not use.
			guidedMissilePosX.Add(carControl.wheelPosX[i]);
		}
	}
	
	/// <summary>
	/// 车导弹不显示；导弹生命周期内可能车襟会销毁
	/// </summary>
	public void GuidedMissileNoShow() {
		// Only element 0 is checked. The array itself is null until GuidedMissileShow runs.
		if(inCarGuidedMissileModel[0] != null) {
			for(int i=0; i<inCarGuidedMissileModel.Length; i++) {
				inCarGuidedMissileModel[i].SetActive(false);
			}			
		}
	}

	public void GuidedMissileFire(float atk) {
		StaticInfo.GamingMusicSource.PlayEffect(63);
		FireGM(atk);
	}

	/// <summary>
	/// 激活导弹！
	/// </summary>
	private void FireGM(float atk) {
		//激活导弹
		for (int i = 0; i < inCarGuidedMissileModel.Length; i++) {
			// A random index into the remaining pool. Removing it at the end of each pass stops
			// two missiles in one salvo from drawing the same entry.
			int posID = UnityEngine.Random.Range(0, guidedMissilePosX.Count);	// 导弹目标位置！

			float GMGoToPosX = guidedMissilePosX[posID];
			//第一个导弹命中自身位置！
			if(isFirePlayerGMPos) {
				// The first missile of each salvo uses carControl.wheelID as its target value. The
				// flag is restored after the loop, so every salvo does this.
				GMGoToPosX = carControl.wheelID;
				isFirePlayerGMPos = false;
			} 

			// 检索并获取目标轮对应的order，以此来获取目标轮的位置！
			// 可能有更简洁的方法，但急需略略略！
			int GMGoToOrderID = 0;
			// Maps the target back to a wheel index by exact float equality against up to five
			// wheelPosX entries. With no match, the index stays 0. Example: a target equal to
			// wheelPosX[3] gives 3.
			if(GMGoToPosX == carControl.wheelPosX[0]) GMGoToOrderID = 0;
			else if(GMGoToPosX == carControl.wheelPosX[1]) GMGoToOrderID = 1;
			else if(GMGoToPosX == carControl.wheelPosX[2]) GMGoToOrderID = 2;
			else if(GMGoToPosX == carControl.wheelPosX[3]) GMGoToOrderID = 3;
			else if(GMGoToPosX == carControl.wheelPosX[4]) GMGoToOrderID = 4;

			//导弹
			if(GMGoToPosX == carControl.transform.position.x) {	//若为自身，左右均可
				// A target at or left of the car's X gets rotRight true, and one to the right gets
				// false. Example: car at x=2 and target 5 → false.
				CreateGuidedMissile(inCarGuidedMissileModel[i], true, GMGoToPosX, GMGoToOrderID, atk);
			} else if(GMGoToPosX > carControl.transform.position.x) {
				CreateGuidedMissile(inCarGuidedMissileModel[i], false, GMGoToPosX, GMGoToOrderID, atk);
			} else if(GMGoToPosX < carControl.transform.position.x) {
				CreateGuidedMissile(inCarGuidedMissileModel[i], true, GMGoToPosX, GMGoToOrderID, atk);
			}
		
			// The entry drawn at the top is removed even when the first missile was sent to
			// wheelID instead.
			guidedMissilePosX.RemoveAt(posID);	//用过这个轮子后去除掉（防止多个导弹追踪同一个轮子Orz~）
		}

		//回归属性
		isFirePlayerGMPos = true;
	}
	
	/// <summary>
	/// 创建导弹，ấuえ☆
	/// </summary>
	/// <param name="GMparent">G mparent.</param>
	/// <param name="rotRight">If set to <c>true</c> rot right.</param>
	/// <param name="goToPosX">Go to position x.</param>
	/// <param name="goToOrderID">Go to order I.</param>
	private void CreateGuidedMissile(GameObject GMparent, bool rotRight, float goToPosX, int goToOrderID, float atk) {
		GameObject missileInstan = null;

		// The missile spawns at the mount's world position and starts at the car's moveSpeedS. The
		// value passed to SetMaxSpeed is 1.8 higher, so a speed of 10 gives 11.8.
		missileInstan = Instantiate(GamePrefabsLoad.weaponList["GuidedMissile"]) as GameObject;

		missileInstan.transform.position = GMparent.transform.position;
		GuidedMissile temp = missileInstan.GetComponent<GuidedMissile>();
		temp.atk = atk;
		temp.isRotRight = rotRight;
		temp.goToPosX = goToPosX;
		temp.goToOrderID = goToOrderID;
		temp.useControl = carControl;
		temp.speed = carControl.moveSpeedS;
		temp.isForward = isGGForward;
		temp.SetMaxSpeed(temp.speed + 1.8f);
	}




	/// <summary>
	/// 转换机炮（向左或向后）射击方向
	/// </summary>
	public void ChangeGatlingGunDir() {
		if(isGGForward)
			isGGForward = false;
		else
			isGGForward = true;

		for(int i=0; i<inCarGatlingGunModel.Length; i++) {
			if(isGGForward) {
				// With i = 0 and 1, the guns sit at local X -0.9 and +0.9. Only the Y rotation
				// differs: 180 forward, 0 backward.
				inCarGatlingGunModel[i].transform.localPosition = new Vector3(-0.9f + i*1.8f, 0, 0);
				inCarGatlingGunModel[i].transform.localRotation = Quaternion.Euler(new Vector3(270, 180, 0));
			} else {
				inCarGatlingGunModel[i].transform.localPosition = new Vector3(-0.9f + i*1.8f, 0, 0);
				inCarGatlingGunModel[i].transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
			}
			GGAnimator[i].isForward = isGGForward;
		}
	}

	/// <summary>
	/// 装上机炮模型（准备而已）
	/// </summary>
	public void GatlingGunShow(float atk) {
		if(inCarGatlingGunModel == null)
		{
			// Exactly two guns are created once and reused by later shows.
			inCarGatlingGunModel = new GameObject[2];
			GGAnimator = new GatlingGunAnimator[2];
			for(int i=0; i<2; i++) {
				GameObject gatlingGunModel = Instantiate(GamePrefabsLoad.equipList["PutUpGatlingGunModel"]) as GameObject;
				gatlingGunModel.transform.parent = gatlingGunPoint.transform;
				GGAnimator[i] = gatlingGunModel.GetComponent<GatlingGunAnimator>();
				inCarGatlingGunModel[i] = gatlingGunModel;
			}
		}

		//发射方向处于向前
		isGGForward = true;

		for(int i=0; i<inCarGatlingGunModel.Length; i++) {
			inCarGatlingGunModel[i].SetActive(true);
			// Clearing the flags cancels a pending close, so WeaponUpdate will not hide the guns
			// just shown.
			isDestroyGatlingGun = false;
			isDestroyGatlingGunFinish = false;
			GGAnimator[i].atk = atk;
			GGAnimator[i].SetChange(true);
			GGAnimator[i].isForward = isGGForward;

			if(isCoinCar) {
				// Guns sit at X -1.2 and +1.2, whatever the direction. Their animators are still
				// told forward.
				inCarGatlingGunModel[i].transform.localPosition = new Vector3(-1.2f + i*2.4f, 0, 0);
				inCarGatlingGunModel[i].transform.localRotation = Quaternion.Euler(new Vector3(180, 180, 0));
			}
			else if(isGGForward) {
				// isGGForward was set true above, so non-coin cars take this branch.
				inCarGatlingGunModel[i].transform.localPosition = new Vector3(-0.9f + i*1.8f, 0, 0);
				inCarGatlingGunModel[i].transform.localRotation = Quaternion.Euler(new Vector3(270, 180, 0));
			} else {
				inCarGatlingGunModel[i].transform.localPosition = new Vector3(-0.9f + i*1.8f, 0, 0);
				inCarGatlingGunModel[i].transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
			}
		}
	}

	/// <summary>
	/// 表达机炮床启动销毁动画，实际销毁
	/// </summary>
	public void GatlingGunNoShow() {
		// Only sets the flag; WeaponUpdate does the hiding once the animators reach Finish.
		isDestroyGatlingGun = true;
	}

	/// <summary>
	/// 发射机炮，返回true机炮发射成功！
	/// </summary>
	public bool GatlingGunFire() {
		// Fires every gun in CanFire, but returns true only if the last gun did. Example: gun 0
		// ready and gun 1 not → gun 0 fires and the result is false.
		for(int i=0; i<GGAnimator.Length; i++) {
			if(GGAnimator[i].curState == GatlingGunAnimator.State.CanFire) {
				GGAnimator[i].useControl = carControl;
				GGAnimator[i].SetFire(true);
				if(i >= GGAnimator.Length - 1) {
					return true;
				}
			}
		}
		return false;
	}

	public void GatlingGunCloseAni() {
		// Starts each close animation, then flags the guns so WeaponUpdate hides them when the
		// animations finish.
		for(int i=0; i<inCarGatlingGunModel.Length; i++) {
			GGAnimator[i].CloseGatlingGun();
		}
		GatlingGunNoShow();
	}
	
	/// <summary>
	/// 转换激光炮（向左或向后）射击方向
	/// </summary>
	public void ChangeLaserGunDir() {
		if(isLGForward)
			isLGForward = false;
		else
			isLGForward = true;

		if(isLGForward) {
			// The direction flip uses the same Y=±90 rotations as show.
			inCarLaserGunModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		} else {
			inCarLaserGunModel.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
		}
		// The animator is told so its firing matches the new rotation.
		LGAnimator.isForward = isLGForward;
	}

	/// <summary>
	/// 装上激光炮模型（准备而已）
	/// </summary>
	public void LaserGunShow(float atk) {
		if(inCarLaserGunModel == null)
		{


			// The laser is created once, parented to laserGunPoint and rotated forward, then
			// reused.
			GameObject laserGunModel = Instantiate(GamePrefabsLoad.equipList["PutUpLaserGunModel"]) as GameObject;
			laserGunModel.transform.parent = laserGunPoint.transform;
			LGAnimator = laserGunModel.GetComponent<LaserGunAnimator>();
			
			laserGunModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
			laserGunModel.transform.localPosition = new Vector3(0, 0, 0);
			
			inCarLaserGunModel = laserGunModel;
		}
		//方向朝前
		isLGForward = true;
		LGAnimator.isForward = isLGForward;

		inCarLaserGunModel.SetActive(true);
		// Clearing the flags cancels a pending close from LaserGunNoShow.
		isDestroyLaserGun = false;
		isDestroyLaserGunFinish = false;
		LGAnimator.atk = atk;
		LGAnimator.SetChange(true);
		// Every branch gives Y=90 here, because isLGForward was set true above.
		if(isCoinCar) {
			inCarLaserGunModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		}
		else if(isLGForward) {
			inCarLaserGunModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		} else {
			inCarLaserGunModel.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
		}
	}

	
	/// <summary>
	/// 激活激光炮销毁
	/// </summary>
	public void LaserGunNoShow() {
		isDestroyLaserGun = true;
	}
	
	/// <summary>
	/// 发射激光炮，返回true表示激光炮发射成功！
	/// </summary>
	public bool LaserGunFire() {
		// In any other state, it returns false with no sound and no fire.
		if(LGAnimator.curState == LaserGunAnimator.State.CanFire) {
			StaticInfo.GamingMusicSource.PlayEffect(64);
			LGAnimator.useControl = carControl;
			LGAnimator.SetFire(true);
			return true;
		}
		return false;
	}

	public void LaserGunCloseAni() {
		// Starts the close animation, then flags the laser for WeaponUpdate to hide once the
		// animation reaches Finish.
		LGAnimator.CloseLaserGun();
		LaserGunNoShow();
	}

	/// <summary>
	/// 装上飞机：加载飞机资源后实例化飞机
	/// </summary>
	public void PlaneFire(float atk) {
		string[] laodAssetbundles = new string[2];
		laodAssetbundles[0] = "PlaneContorl";
		laodAssetbundles[1] = "PlaneGuidedMissile";
		// The plane is built in the callback, after GamePrefabsLoad reports the two named prefabs
		// loaded; ICreatePlane's weaponList lookups rely on that.
		GamePrefabsLoad.LoadAllPrefabs(this, laodAssetbundles, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate{
			ICreatePlane(atk);
		});
	} 

	//实例化飞机，设置飞机数据，放入list中监测与更改字段
	private void ICreatePlane(float atk) {
		// While a plane exists, the atk passed by later calls is ignored.
		if(curPlaneModel == null) {
			curPlaneModel = Instantiate(GamePrefabsLoad.weaponList["PlaneContorl"]) as GameObject;
			PlaneContorl PC = curPlaneModel.GetComponent<PlaneContorl>();
			PC.GMatk = atk;
			PC.playerGuidedMissileModel = GamePrefabsLoad.weaponList["PlaneGuidedMissile"];
			PC.isPlayerFire = true;
			StaticInfo.brain.createAtLists.Add(curPlaneModel);
		}
	}

	//------------------------------------地雷-----------------------
	
	/// <summary>
	/// 发射地雷
	/// </summary>
	public void MineFire(float atk) {
		// There is no limit: each call spawns a new mine, raised by groundHigh and 1 unit back on
		// Z from this object.
		GameObject MEObj = Instantiate(mineModel) as GameObject;
		MEObj.transform.position = this.transform.position + new Vector3(0, carControl.groundHigh, -1);
		MEAnimator = MEObj.GetComponent<MineAnimator>();
		MEAnimator.useControl = carControl;
		MEAnimator.atk = atk;
		
	}


	//-------------------------------刹车杀手-----------------------------
	
	/// <summary>
	/// 设置刹车杀手计时
	/// </summary>
	public void OpenInjuredKiller(float maxTime) {
		// Does not reset killerCDTime. Called while the killer is active, the time already counted
		// carries over.
		isInjuredKiller = true;
		killerMaxTime = maxTime;
	}
	
	/// <summary>
	/// 杀手生命周期循环
	/// </summary>
	public void InjuredKillerLogic() {
		killerCDTime += Time.deltaTime;
		// Example: maxTime 3 at 60 calls per second clears the flag after about 180 calls.
		if(killerCDTime >= killerMaxTime) {
			killerCDTime = 0;
			isInjuredKiller = false;
		}
	}
	
	/// <summary>
	/// 发射刹车杀手
	/// </summary>
	public void KillerFire(float continueTime) {
		// Only one killer exists at a time; later calls are ignored while it lives.
		if(curKillerModel == null) {
			curKillerModel = Instantiate(killerModel) as GameObject;
			curKillerModel.transform.position = carControl.transform.position + new Vector3(0, 1, 1);
			curKillerModel.GetComponent<BrakingKiller>().useControl = carControl;
			curKillerModel.GetComponent<BrakingKiller>().continueTime = continueTime;
		}
	}



	//------------------------------牵引器--------------------------
	
	/// <summary>
	/// 设置牵引器计时
	/// </summary>
	public void OpenTraction(bool b, float maxTime) {
		// TractionLogic also calls this with false and 0 to end the effect.
		isOpenTraction = b;
		tractionCDTime = 0;
		//设置计时
		tractionMaxTime = maxTime;
	}
	
	/// <summary>
	/// 牵引器生命周期循环
	/// </summary>
	public void TractionLogic() {
		tractionCDTime += Time.deltaTime;
		if(tractionCDTime >= tractionMaxTime) {
			OpenTraction(false, 0);
		}
	}
	
	/// <summary>
	/// 发射牵引器
	/// </summary>
	public void TractionFire(float continueTime) {
		if(curTractionModel == null) {
			curTractionModel = Instantiate(tractionModel) as GameObject;
			curTractionModel.transform.position = carControl.transform.position + new Vector3(0, 0.5f, 1.5f);
			curTractionModel.GetComponent<ETraction>().useControl = carControl;
			curTractionModel.GetComponent<ETraction>().continueTime = continueTime;
		}
	}


	//------------------------------闪光弹--------------------------
	
	/// <summary>
	/// 设置闪光弹属性作用时间
	/// </summary>
	public void OpenInjuredFlashBomb(float maxTime) {
		isInjuredFlashBomb = true;
		// Calling again while active restarts the count.
		flashBombCDTime = 0;
		flashBombMaxTime = maxTime;
	}
	
	/// <summary>
	/// 闪光弹生命周期循环
	/// </summary>
	public void InjuredFlashBombLogic() {
		flashBombCDTime += Time.deltaTime;
		if(flashBombCDTime >= flashBombMaxTime) {
			flashBombCDTime = 0;
			isInjuredFlashBomb = false;
		}
	}
	
	/// <summary>
	/// 发射闪光弹
	/// </summary>
	public void FlashBombFire(float continueTime) {
		if(curFlashBombModel == null) {
			curFlashBombModel = Instantiate(flashBombModel) as GameObject;
			curFlashBombModel.transform.position = carControl.transform.position + new Vector3(0, 0.5f, 1.5f);
			curFlashBombModel.GetComponent<FlashBomb>().useControl = carControl;
			curFlashBombModel.GetComponent<FlashBomb>().continueTime = continueTime;
		}
	}
	

	//----------------------------烟雾弹----------------------------
	
	/// <summary>
	/// 发射烟雾弹
	/// </summary>
	public void SmokeBombFire() {
		// The smoke bomb has no timer on the car side.
		if(curSmokeBombModel == null) {
			curSmokeBombModel = Instantiate(smokeBombModel) as GameObject;
			curSmokeBombModel.transform.position = carControl.transform.position + new Vector3(0, 0.5f, 1.5f);
			curSmokeBombModel.GetComponent<SmokeBomb>().useControl = carControl;
		}
	}

	public void PullWeapon() {
		// Any other show type does nothing.
		if(carControl.carWeaponProperty.curShowType == CarWeaponProperty.ShowType.GuidedMissile) {
			PullGuidedMissile();
		} else if(carControl.carWeaponProperty.curShowType == CarWeaponProperty.ShowType.GatlingGun) {
			PullGatlingGun();
		} else if(carControl.carWeaponProperty.curShowType == CarWeaponProperty.ShowType.LaserGun) {
			PullLaserGun();
		}
	}

	public void PullGuidedMissile() {
		// Only the missile sets coolingTime (2). Attack is the base value plus the JHKT title
		// bonus computed from that base: base 10 with a bonus of 2 gives 12.
		CarWeapon newWeapon = new CarWeapon();
		newWeapon.weaponName = CarWeapon.WeaponTyep.GuidedMissle;
		newWeapon.coolingTime = 2;
		newWeapon.bulletCount = 1;
		float atk = carControl.carWeaponProperty.guidedMissileAtk;
		newWeapon.weaponAttack = atk + carControl.GetTitleValue(CarTitleProperty.TitleType.JHKT, atk);
		carControl.commonWeapon = newWeapon;
		carControl.CreateWeaponModel();
	}

	public void PullGatlingGun() {
		CarWeapon newWeapon = new CarWeapon();
		newWeapon.weaponName = CarWeapon.WeaponTyep.GatlingGun;
		newWeapon.bulletCount = 1;
		float atk = carControl.carWeaponProperty.gatlingGunAtk;
		newWeapon.weaponAttack = atk + carControl.GetTitleValue(CarTitleProperty.TitleType.JHKT, atk);
		carControl.commonWeapon = newWeapon;
		carControl.CreateWeaponModel();
	}

	public void PullLaserGun() {
		CarWeapon newWeapon = new CarWeapon();
		newWeapon.weaponName = CarWeapon.WeaponTyep.LaserGun;
		newWeapon.bulletCount = 1;
		float atk = carControl.carWeaponProperty.laserGunAtk;
		newWeapon.weaponAttack = atk + carControl.GetTitleValue(CarTitleProperty.TitleType.JHKT, atk);
		carControl.commonWeapon = newWeapon;
		carControl.CreateWeaponModel();
	}

	private void DoFinishWeaponAction() {
		// Runs every subscriber, if there are any.
		if(FinishWeapon != null)
		FinishWeapon();
	}

	public void AddFinishWeapon(Action callBack) {
		// Adding the same callback twice makes it run twice, and it then needs two removes.
		FinishWeapon += callBack;
	}

	public void RemoveFinishWeapon(Action callBack) {
		if(FinishWeapon != null)
		FinishWeapon -= callBack;
	}

}
