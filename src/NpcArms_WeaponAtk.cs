/*
 * Runs an NPC car's twin-gun attack. Start loads the gun prefab and two car effects
 * asynchronously, and OpenArmsFire switches the effects and sets isFire. FixedUpdate then calls
 * ArmsWeaponLoigc each physics step. That method spawns a pair of guns on a timer and prunes ones
 * that are far from the player car. The tracked guns live in armsWeaponList, which
 * DestoryArmsWeapon empties. OpenArmsFire depends on the effect loader callback having run first,
 * because it dereferences both effect objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class NpcArms_WeaponAtk : MonoBehaviour {
	public NpcControl npcControl;

	public bool isFire { get; set; }

	public GameObject armsEffectPoint;
	public GameObject[] effectMountPoint;
	public PropHangEffect[] flickerEffect;
	/// <summary>
	/// The index wraps back to 0 after the last mount point in CreateLaser. With three mounts,
	/// successive lasers use mounts 0, 1, 2, 0 and so on.
	/// </summary>
	private int mPointID; /// 下一个要发射子弹的坐标点id
	public GameObject[] triggerObj; /// 碰撞体开启
	public ArmsCheckJump armsCheckObj; 

	void Start() {
		// The value is fixed at 1 here, so case 1 in FixedUpdate is the branch that runs.
		weaponRandCount = 1;
		isCanCreate = false;

		// Until this callback sets isCanCreate, FixedUpdate spawns nothing even if isFire is
		// already true.
		GamePrefabsLoad.LoadAllPrefabs(this,
		                               new string[] { "ArmsWeaponGun", },
		                               GamePrefabsLoad.LoadPrefabsType.Weapon,
		                               () => {
			isCanCreate = true;
		});

		GamePrefabsLoad.LoadAllPrefabs(this,
		                               new string[] {
			"CarArmsEffect",
			"CarArmsEffect2",
		},
		                               GamePrefabsLoad.LoadPrefabsType.Effect,
		                               () => {
			// The offset is added in world axes to the mount's position before the effect starts
			// hidden. OpenArmsFire shows it later.
			carArmsEffect = Instantiate(GamePrefabsLoad.effectList["CarArmsEffect"]) as GameObject;
			carArmsEffect.transform.parent = armsEffectPoint.transform;
			carArmsEffect.transform.position = armsEffectPoint.transform.position + new Vector3(0f, 1.5f, -1.65f);
			carArmsEffect.transform.eulerAngles = Vector3.zero;
			carArmsEffect.SetActive(false);

			carArmsEffect2 = Instantiate(GamePrefabsLoad.effectList["CarArmsEffect2"]) as GameObject;
			carArmsEffect2.transform.parent = armsEffectPoint.transform;
			// This effect is left active from load until OpenArmsFire hides it.
			carArmsEffect2.transform.position = armsEffectPoint.transform.position + new Vector3(0f, 0.7f, 8f);
			carArmsEffect2.transform.eulerAngles = new Vector3(270f, 0f, 0f);
		});
	}

	private int weaponRandCount;
	private bool isCanCreate;

	private GameObject carArmsEffect;
	private GameObject carArmsEffect2;

	void FixedUpdate() {
		if (StaticInfo.IsPauseGame) {
			return;
		}
		// A dead NPC has its trigger colliders disabled on every step. The method does not return
		// here, so the steps below still run.
		if (npcControl.carStatus.curStatus == (int)CarStatus.status.Die) {
			if (triggerObj != null) {
				for (int i = 0; i < triggerObj.Length; i++) {
					triggerObj[i].SetActive(false);
				}
			}
		}
		// Firing measures distances from the player car, so nothing proceeds without one.
		CarControl carCtrol = StaticInfo.brain.carContorl;
		if (carCtrol == null)
			return;

		if (isFire) {
			switch (weaponRandCount) {
			case 0:
				break;
			case 1:
				if (isCanCreate) {
					ArmsWeaponLoigc();
					OpenFlickerEffect(true);
				}
				break;
			}
		}
	}

	/// <summary>
	/// carArmsEffect and carArmsEffect2 are assigned only in the effect load callback. Calling this
	/// earlier dereferences null.
	/// </summary>
	public void OpenArmsFire() {
		carArmsEffect.SetActive(true);
		carArmsEffect2.SetActive(false);
		isFire = true;
	}

	private float fireArmsWeaponTime;
	private List<GameObject> armsWeaponList;

	/// <summary>
	/// 释放一个武器
	/// </summary>
	private void ArmsWeaponLoigc() {
		if (armsWeaponList == null) {
			armsWeaponList = new List<GameObject>();
		}

		// fireArmsWeaponTime starts at 0, so the first call fires at once. After that a pair of
		// guns spawns every 0.3 s. FixedUpdate's Time.deltaTime is the fixed timestep.
		fireArmsWeaponTime -= Time.deltaTime;
		if (fireArmsWeaponTime <= 0f) {
			CreateArmsWeapon();
			fireArmsWeaponTime = 0.3f;
		}

		// 销毁无用对象
		for (int i = 0; i < armsWeaponList.Count; i++) {
			if (armsWeaponList[i] != null) {
				CarControl carCtrol = StaticInfo.brain.carContorl;
				if (Vector3.Distance(carCtrol.transform.position, armsWeaponList[i].transform.position) >= 180f) {
					Destroy(armsWeaponList[i]);
					armsWeaponList[i] = null;
					armsWeaponList.RemoveAt(i);
				}
			} else {
				armsWeaponList.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// 释放两个武器
	/// </summary>
	private void CreateArmsWeapon() {
		// Two guns spawn from effectMountPoint[0] and [1], so the array needs at least two
		// entries. Each gun is offset 1 down and 5 along world z, and the sound plays once per
		// pair.
		for (int i = 0; i < 2; i++) {
			GameObject createObj = Instantiate(GamePrefabsLoad.weaponList["ArmsWeaponGun"]) as GameObject; ///加载对象
			createObj.transform.position = effectMountPoint[i].transform.position + new Vector3(0f, -1f, 5f);
			createObj.transform.eulerAngles = Vector3.zero;

			ArmsWeaponGun effects = createObj.GetComponent<ArmsWeaponGun>();
			effects.isForward = true;
			armsWeaponList.Add(createObj);
			if (i == 0) {
				StaticInfo.GamingMusicSource.PlayEffect(68, false);
			}
			// Parenting happens after placement. Assigning Transform.parent keeps the world
			// position already set.
			createObj.transform.parent = StaticInfo.brain.createObjParent.transform;
		}
	}

	private void OpenFlickerEffect(bool b) {
		for (int i = 0; i < flickerEffect.Length; i++) {
			flickerEffect[i].createObj.SetActive(b);
		}
	}

	/// <summary>
	/// This does nothing if no gun was ever fired, because the list is then still null.
	/// </summary>
	public void DestoryArmsWeapon() {
		if (armsWeaponList != null) {
			for (int i = 0; i < armsWeaponList.Count; i++) {
				Destroy(armsWeaponList[i]);
				armsWeaponList[i] = null;
			}
			armsWeaponList.Clear();
		}
	}

	private float fireLaserTime;

	private void LaserLogic() {
		// This is a countdown like the gun timer: one laser every 0.6 s, the first one immediate.
		fireLaserTime -= Time.deltaTime;
		if (fireLaserTime <= 0f) {
			CreateLaser();
			fireLaserTime = 0.6f;
		}
	}

	private void CreateLaser() {
		GameObject laserGunObj = Instantiate(GamePrefabsLoad.effectList["LaserGunEffect"]) as GameObject; ///加载对象
		laserGunObj.transform.parent = effectMountPoint[mPointID].transform;
		laserGunObj.transform.position = effectMountPoint[mPointID].transform.position;
		// The laser takes the mount's rotation tilted 90 degrees about x. It records this NPC as
		// its user and carries an atk of 10000.
		laserGunObj.transform.eulerAngles = effectMountPoint[mPointID].transform.eulerAngles + new Vector3(90f, 0f, 0f);
		LaserGunEffect laserGunEffect = laserGunObj.GetComponent<LaserGunEffect>();
		laserGunEffect.useControl = npcControl;
		laserGunEffect.atk = 10000f;
		StaticInfo.GamingMusicSource.PlayEffect(24, false);

		mPointID++;
		if (mPointID >= effectMountPoint.Length) {
			mPointID = 0;
		}
	}

	public void InitArmsCheckObj(CarControl carControl) {
		// This enables the jump-check object and hands it the player car to test against.
		armsCheckObj.gameObject.SetActive(true);
		armsCheckObj.carContorl = carControl;
	}
}
