/*
 * Fires an NPC car's gatling gun in bursts. OpenFire starts a burst, FixedUpdate fires one shot
 * every 0.15 s while the game runs, and CloseFire ends it after 20 shots or on demand. Shot
 * effects come from a list read from and written back to useControl.brain. Inactive entries are
 * reused, and the list grows when all are in use. Each shot carries atk, isForward and the owning
 * car.
 */
using System.Collections.Generic;
using UnityEngine;

public class NpcAttackGatling : MonoBehaviour {
    public CarControl useControl { get; set; }
    public bool isForward { get; set; }
    public float atk { get; set; }

    public Animator GGAnimator;
    public GameObject sparkEffect;
    public GameObject effectMountPoint1;

    private bool isFire;
    private float fireTime;
    private float fireCount;

    List<GameObject> gatlingGunEffectList;

	// Use this for initialization
	void Start () {
		fireCount = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}

    void FixedUpdate()
    {
        // Nothing happens while paused, before operation begins, or without an owning car.
        if (StaticInfo.IsPauseGame)
            return;

        if (!StaticInfo.IsBeginOperationStatus) return;
        if (!StaticInfo.brain.isOperationGame) return;

        if (useControl == null) return;
        // A dead owner stops sound 69 and ends the burst, so no further shots fire.
        if (useControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            StaticInfo.GamingMusicSource.StopEffect(69);
            isFire = false;
        }

        if (isFire)
        {
            fireTime += Time.deltaTime;
            // Sound 69 restarts with each shot; 20 shots at 0.15 s make a burst of about 3 s.
            if (fireTime >= 0.15f) //0.15f
            {
                StaticInfo.GamingMusicSource.StopEffect(69);
                StaticInfo.GamingMusicSource.PlayEffect(69, true);
                fireTime = 0;
                Vector3 tempAngle = useControl.transform.localEulerAngles;
                // The shot angle is the car's own angles plus a fixed 0.7 on x and the z tilt of
                // the car model's first child on y.
                Vector3 zValue = useControl.carModel.transform.GetChild(0).localEulerAngles;
                if (isForward)
                {
                    CreateEffect(effectMountPoint1, tempAngle + new Vector3(0.7f, zValue.z, 0));
                }
                else
                {
                    CreateEffect(effectMountPoint1, tempAngle + new Vector3(0.7f, zValue.z, 0));
                }
                fireCount += 1;
            }

            // fireCount is reset only in OpenFire, so each burst is capped at 20 shots.
            if (fireCount >= 20)
            {
                CloseFire();
            }
        }
    }
    
    public void OpenFire()
    {
        GGAnimator.SetBool("IsFire", true);
        if (sparkEffect != null)
        {
            sparkEffect.SetActive(true);
        }
        // Clearing both counters makes the first shot come 0.15 s after OpenFire.
        fireTime = 0;
        fireCount = 0;
        isFire = true;
    }

    public void CloseFire()
    {
        GGAnimator.SetBool("IsFire", false);
        if (sparkEffect != null)
        {
            sparkEffect.SetActive(false);
        }
        isFire = false;
        StaticInfo.GamingMusicSource.StopEffect(69);
    }

    private void CreateEffect(GameObject mountPoint, Vector3 angle)
    {
        // The list is fetched from the brain once and then reused.
        if (gatlingGunEffectList == null)
        {
            gatlingGunEffectList = useControl.brain.gatlingGunEffectList;
        }
        GameObject gatlingGunEffegct = null;
        for (int i = 0; i < gatlingGunEffectList.Count; i++)
        {
            // Takes the first inactive effect; a new GatlingGunEffect instance is made and added
            // only when every entry is active.
            if (!gatlingGunEffectList[i].activeInHierarchy)
            {
                gatlingGunEffegct = gatlingGunEffectList[i];
                gatlingGunEffegct.SetActive(true);
                break;
            }
        }
        if (gatlingGunEffegct == null)
        {
            gatlingGunEffegct = GameObject.Instantiate(GamePrefabsLoad.effectList["GatlingGunEffect"]) as GameObject;
            gatlingGunEffectList.Add(gatlingGunEffegct);
        }

        gatlingGunEffegct.transform.position = mountPoint.transform.position;
        gatlingGunEffegct.transform.localEulerAngles = angle;
        // Reparented under the brain's mount point after being placed.
        gatlingGunEffegct.transform.parent = useControl.brain.gatlingGunEffectMountPoint.transform;
        
        GatlingGunEffect gatlingGun = gatlingGunEffegct.GetComponent<GatlingGunEffect>();
        gatlingGun.atk = atk;
        gatlingGun.isForward = isForward;
        gatlingGun.useControl = useControl;
        useControl.brain.gatlingGunEffectList = gatlingGunEffectList;
	}
}
