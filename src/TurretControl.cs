/*
 * Runs a turret that attacks at random once its rigidbody stops using gravity. Every 2 s it picks
 * a gatling burst, a laser beam, a guided missile or an idle wait. FixedUpdate counts fireTime
 * down and runs the chosen attack at zero. Each attack ends with ResetRandCount, which picks again
 * and restarts the 2 s wait. Damage values are set in Start.
 */
using UnityEngine;

public class TurretControl : MonoBehaviour {
	public GameObject mountPointObj;
	
	public float colliderHunt { get; set; }	//碰撞 碰撞ID
	public float gatlingGunAtk { get; set; }
	public float laserGunAtk { get; set; }
	public float guidedMissileAtk { get; set; }

	private int randID;
 

	private float fireTime;
	private float fireGatlingTime;
    private int fireGatlingCount;
    private float maxFireTime = 2f;
	
	void Start () {
        ResetRandCount();
		gatlingGunAtk = 150f;
		laserGunAtk = 500f;
		guidedMissileAtk = 500f;
	}

    void FixedUpdate()
	{
		// While gravity is on, the turret does nothing and the countdown doesn't run.
		if (this.rigidbody.useGravity)
			return ;
		
		fireTime -= Time.deltaTime;
		// After the countdown, the gatling choice runs every step until its burst ends, because
		// fireTime stays at or below zero.
		if (fireTime <= 0) {
			switch (randID) {
			case 0:
				FrieGatlingGunLogic();
				break;
			case 1:
				CreateLaserGun();
				break;
			case 2:
				CreateGuidedMissile();
				break;
			// Choice 3 fires nothing and just waits another 2 s.
			case 3:
				ResetRandCount();
				break;
			}
		}
	}
	
	//计算随机数
    private void ResetRandCount()
	{
        fireTime = maxFireTime;
        // Integer Range(0, 4) yields 0 to 3, one value for each choice.
        randID = Random.Range(0, 4);
	}
	
    private void FrieGatlingGunLogic()
	{
		// Fifteen shots 0.2 s apart make a burst of about 3 s, with the first shot coming 0.2 s
		// in.
		fireGatlingTime += Time.deltaTime;
		if (fireGatlingTime >= 0.2f) {
			CreateGatlingGun();
            fireGatlingCount += 1;
			fireGatlingTime = 0;
		}
		
		// The counters are cleared so the next gatling burst starts fresh.
		if (fireGatlingCount >= 15) {
            fireGatlingCount = 0;
			fireGatlingTime = 0;
			ResetRandCount();
		}
	}
	
	//火神炮
    private void CreateGatlingGun()
	{
        // Each shot is a new effect rather than a reused one, sent backward with gatlingGunAtk.
        GameObject gatlingGunEffect = GameObject.Instantiate(GamePrefabsLoad.effectList["GatlingGunEffect"]) as GameObject;
		gatlingGunEffect.transform.position = mountPointObj.transform.position;
		gatlingGunEffect.transform.eulerAngles = mountPointObj.transform.eulerAngles;

		GatlingGunEffect gatlingGun = gatlingGunEffect.GetComponent<GatlingGunEffect>();
        gatlingGun.uesObj = this.gameObject;
		gatlingGun.isForward = false;
		gatlingGun.atk = gatlingGunAtk;
	}
	
	//激光炮
    private void CreateLaserGun()
	{
		GameObject laserEffect = GameObject.Instantiate(GamePrefabsLoad.effectList["LaserGunEffect"]) as GameObject;
		laserEffect.transform.parent = mountPointObj.transform;
		laserEffect.transform.position = mountPointObj.transform.position;
		// Parented to the mount and turned 180° about y from it.
		laserEffect.transform.eulerAngles = mountPointObj.transform.eulerAngles + new Vector3(0, 180, 0);
		LaserGunEffect laserGun = laserEffect.GetComponent<LaserGunEffect>();
		laserGun.isForward = false;
		laserGun.atk = laserGunAtk;
        ResetRandCount();
	}
	
	//追踪导弹
    private void CreateGuidedMissile()
	{
		string[] nameArray = { "TurreGuidedMissile" };
		// The two seconds start again before the load, so the steps until its callback
		// (which picks again) queue no second missile.
		fireTime = maxFireTime;
		// The missile is created in the load's callback, faces 180° on y, and is sent toward the
		// turret's own x.
		GamePrefabsLoad.LoadAllPrefabs(this, nameArray, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate() {
			GameObject guidedMissleObj = GameObject.Instantiate(GamePrefabsLoad.weaponList["TurreGuidedMissile"]) as GameObject;
			guidedMissleObj.transform.position = mountPointObj.transform.position;
			guidedMissleObj.transform.eulerAngles = new Vector3(0, 180, 0);
			GuidedMissile guidedMissile = guidedMissleObj.GetComponent<GuidedMissile>();
			guidedMissile.useObj = this.gameObject;
			guidedMissile.isForward = false;
            guidedMissile.goToPosX = this.transform.position.x;
			guidedMissile.atk = guidedMissileAtk;
            // The next attack is picked only once the missile exists.
            ResetRandCount();
		});
	}
}
