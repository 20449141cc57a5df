/*
 * A boss laser beam that aims its parent at atkPos on Start and destroys the parent after showTime
 * seconds. Damage is dealt only while isTrigger is on, a window from firstTriggerTime to
 * lastTriggerTime seconds. Each car is hit at most once per beam through the injuryTimeObj list.
 * Boss2 beams add a long box trigger, open the window at 0 and live 2 seconds; other beams live
 * 0.7 seconds. On Start the beam also requests the hit prefab with an empty callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossLaserGunEffect : MonoBehaviour {
    public GameObject parent;
    public float atk { get; set; }
    public float showTime = 1f;
    private float showCount;
    /// <summary>
    /// The default damage window runs from 0.3 to 0.7 seconds after the beam appears.
    /// </summary>
    private float firstTriggerTime = 0.3f;
    private float lastTriggerTime = 0.7f;
    private List<GameObject> injuryTimeObj;
    private bool isTrigger;
    public GameObject atkTarget { get; set; }
    public Vector3 atkPos { get; set; }
    public BossControl.BossType curBossType;
	
	void Start () {
        parent.transform.LookAt(atkPos);
        if (curBossType == BossControl.BossType.Boss2) {
			BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
			// 2.5 wide, 2 high and 240 long along local z.
			boxCollider.size = new Vector3 (2.5f, 2f, 240f);
			boxCollider.isTrigger = true;
            firstTriggerTime = 0f;
            lastTriggerTime = 0.3f;
			showTime = 2f;
        } else {
            showTime = 0.7f;
        }
        injuryTimeObj = new List<GameObject>();
        isTrigger = false;
        PreloadLaserGun();
	}
	
	void FixedUpdate () {
        showCount += Time.deltaTime;
        // The later bound is checked first, so once showCount passes lastTriggerTime the window
        // stays shut: with defaults it is on at 0.5 and off at 0.8 seconds.
        if (showCount >= lastTriggerTime) {
            isTrigger = false;
        } else if (showCount >= firstTriggerTime) {
            isTrigger = true;
        }
        if (showCount >= showTime) {
            // Destroying the parent removes this beam along with it.
            Destroy(transform.parent.gameObject);
        }
	}

    void OnTriggerEnter(Collider other) {
        HandleTrigger(other);
    }

    void OnTriggerStay(Collider other) {
        HandleTrigger(other);
    }

    private void HandleTrigger(Collider other) {
        if (isTrigger) {
            if (other.name.Equals("ArmouredCollider")) {
                Armoured armoured = other.transform.parent.GetComponent<Armoured>();
                if (armoured.carControl.IsCarGhost || armoured.carControl.IsCarSuper) {
                    return;
                }
                // Entries are car GameObjects, so a shield hit also blocks a later body hit on the
                // same car during this beam.
                foreach (GameObject itog in injuryTimeObj) {
                    if (itog.Equals(armoured.carControl.gameObject)) {
                        return;
                    }
                }
                Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
                armoured.Injured(CPOB);
                armoured.WithstandAtk(atk);
                injuryTimeObj.Add(armoured.carControl.gameObject);   
            } else if (other.name.Equals("ByLaserGunAtkPos")) {
                Transform myTransform = other.transform.parent;
                CarControl cc = myTransform.parent.GetComponent<CarControl>();
                if (cc.IsCarGhost || cc.IsCarSuper) {
                    return;
                }
                // A dodging car is recorded as already hit, so it escapes the rest of this beam.
                if (cc.isOpenBossDodge) {
                    injuryTimeObj.Add(cc.gameObject);
                    return;
                }
                foreach (GameObject itog in injuryTimeObj) {
                    if (itog.Equals(cc.gameObject)) {
                        return;
                    }
                }
                cc.carDataStatistics.AddHurtByBossCount();
                cc.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack);
                if (cc.carType == CarControl.CarType.Player) {
                    cc.cFollow.OpenHitShock();
				    StaticInfo.GamingMusicSource.PlayEffect (29, false);
                }
                if (cc.carHp <= 0) {
                    if (cc.tag.Equals("NPC")) {
                        NpcControl npcControl = (NpcControl)cc;
                        npcControl.ChangeDieState(CarControl.DieStateDir.Tail);
                    }
                    if (cc.tag.Equals("Player")) {
                        cc.ChangeDieState(CarControl.DieStateDir.Tail);
                    }
                    StaticInfo.brain.CreateBigBombEffect(cc.transform.position + new Vector3(0, 0, 2f), Vector3.one, null);
                } else {
                    Vector3 CPOB = other.ClosestPointOnBounds(transform.position);
                    // CPOB is captured before the load; when the prefab is ready, the hit effect
                    // is placed there and parented to the car, so it moves with it.
                    GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun_01" }, GamePrefabsLoad.LoadPrefabsType.Boss, new GamePrefabsLoad.LoadCallBack(() => {
                        Transform tran = cc.transform;
                        GameObject createObj = Instantiate(GamePrefabsLoad.bossList["BossLaserGun_01"]) as GameObject;
                        createObj.transform.position = CPOB;
                        createObj.transform.parent = tran; 
                    }));                    
                }
                // The car is recorded whether it died or survived.
                injuryTimeObj.Add(cc.gameObject);
            }
        }
    }

    private void PreloadLaserGun() {
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "BossLaserGun_01" }, GamePrefabsLoad.LoadPrefabsType.Boss, new GamePrefabsLoad.LoadCallBack(() => {

        }));
    }
}
