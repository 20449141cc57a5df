/*
 * Flies a plane in over the player's car, has it drop guided missiles in timed salvos, then flies
 * it off and destroys it. Start places the plane behind the car, and FixedUpdate moves it through
 * In, Common and Out. In player-fire mode it stays at the car's z plus planeZ; otherwise it tracks
 * its own absolute moveZ, advanced by the car's moveSpeedS each step. Fire sends either one
 * missile at a set target, after InitFireTarget, or four missiles at four distinct lanes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaneContorl : MonoBehaviour {
	private enum Status {
        In,
        Out,
        Common,
    }
    public bool isPlayerFire
    {
        get;set;
    }
    private Status curStatus;
    public Animator animator;
    private CarControl carControl;
    public GameObject[] fierMountPoints;
    private float planeY;
    private float planeZ;
    private float moveZ;
    private List<int> lastRoadID;
    private float fireTime;
    private float fireIntervalTime = 0.5f;
    private int fireCount;
    private int fireMaxCount = 12;
    public bool isNotDie
    {
        get;
        set;
    }
	public GameObject npcGuidedMissileModel
    {
        get;set;
    }

    public GameObject playerGuidedMissileModel
    {
        get;set;
    }

    public GameObject targetGuidedMissileModel
    {
        get;set;
    }

	public float GMatk
	{
		get;
		set;
	}
    
    void Start () {
        lastRoadID = new List<int>();
        planeY = 4;
        transform.position = new Vector3(0,planeY,-10);
        fireCount = 0;
        // Each salvo waits a random 0.3 to 0.6 seconds.
        fireIntervalTime = UnityEngine.Random.Range(0.3f, 0.6f);
        curStatus = Status.In;
        StaticInfo.GamingMusicSource.PlayEffect( 39);
	}
    
    public void SetfireMaxCount (int count) {
        fireMaxCount = count;
    }

    /// <summary>
    /// Switches Fire to a single missile at the target per salvo and sets the salvo count.
    /// </summary>
    public void InitFireTarget (GameObject target, int fireCount) {
        isFireTarget = true;
        fireTargetObj = target;
        fireMaxCount = fireCount;
    }
    
    void FixedUpdate () {
        
        if(StaticInfo.IsPauseGame) {
            // Pause freezes the animator; speed goes back to 1 only from 0, so other speeds are
            // left alone.
            animator.speed = 0;
            return;
        }else{
            if(animator.speed == 0){
                animator.speed = 1;
            }
        }

        if (!StaticInfo.IsBeginOperationStatus || !StaticInfo.brain.isOperationGame) {
            return;
        }
        
        // 获取 CarControl.
        carControl = StaticInfo.brain.carContorl;
        
        if (carControl == null) {
            return;
        }
        
        Vector3 carPos = carControl.transform.position;
        
        switch (curStatus) {
            // 进入画面.
            case Status.In:
                // 垂直坐标.
                planeY += 0.06f;
                if (planeY >= 10) {
                    planeY = 10;
                }
                // 平滑排出画面
                if (planeZ < 105) {
                    // 105 steps of 1 bring the plane to 105 ahead of the car; on arrival moveZ
                    // stores that absolute z.
                    planeZ += 1f;
                } else {
                    curStatus = Status.Common;
                    moveZ = carPos.z + planeZ;
                }
                transform.position = new Vector3(0,planeY,carPos.z + planeZ);
                break;
            // 退出画面.
            case Status.Out:
                // Player-fire mode backs off 0.5 per step until 50 behind the car; otherwise moveZ
                // falls 0.5 per step, and the plane is destroyed once it is 10 or more behind the
                // car.
                if (isPlayerFire) {
                    planeZ -= 0.5f;
                    if (planeZ <= -50) {
                        Destroy(gameObject);
                    }
                    transform.position = new Vector3(0,planeY,carPos.z + planeZ);
                } else {
                    if (moveZ <= carPos.z - 10) {
                        Destroy(gameObject);
                    }
                    moveZ -= 0.5f;
                    transform.position = new Vector3(0,planeY,moveZ);
                }
                break;
            // 攻击画面.
            case Status.Common:
                    fireTime += Time.deltaTime;
                    // fireTime was reset at the last salvo, so the plane leaves 2 seconds after
                    // it.
                    if (fireCount >= fireMaxCount) {
                        // 攻击结束.
                        if (fireTime >= 2f) {
                            curStatus = Status.Out;
                            ChangeAniOut();
                        }
                    } else if (fireTime >= fireIntervalTime) {
                        Fire();
                        fireTime = 0;
                        fireCount ++;
                        fireIntervalTime = UnityEngine.Random.Range(0.3f, 0.6f);
                    }
                if (isPlayerFire) {
                    transform.position = new Vector3(0,planeY,carPos.z + planeZ);
                } else {
                    // Advancing by the car's step speed keeps pace with the car without following
                    // its position.
                    moveZ += carControl.moveSpeedS;
                    transform.position = new Vector3(0,planeY,moveZ);
                }
                break;
        }
	}
    
    // ani 改变.
    public void ChangeAniOut () {
        animator.SetBool("IsOut", true);
    }
    
    
    /////////////云攻击 分割////////////////
    private bool isFireTarget;
    private GameObject fireTargetObj;

    public void Fire () {
        // 定向开火.
        if (isFireTarget) {
            GameObject guidedMissile = Instantiate(targetGuidedMissileModel) as GameObject;
            int index = Random.Range(0, fierMountPoints.Length);
            guidedMissile.transform.position = fierMountPoints[index].transform.position;
            guidedMissile.transform.eulerAngles = transform.eulerAngles;
            GuidedMissileFireTarget gmft = guidedMissile.GetComponent<GuidedMissileFireTarget>();
            gmft.targetObj = fireTargetObj;
            StaticInfo.brain.PlaneGuidedMissileSound();
        } else {
            RestLastRoadID();
            // Four missiles, one per mount point 0 to 3, each taking a lane drawn without
            // replacement from 0 to 4, so one lane stays clear.
            for (int i = 0; i < 4; i++) {
                int randIndex = Random.Range(0, lastRoadID.Count);
                int randNum = lastRoadID[randIndex];
                
                GameObject guidedMissile = null;
                if (isPlayerFire) {
                    guidedMissile = Instantiate(playerGuidedMissileModel) as GameObject;
                } else {
                    guidedMissile = Instantiate(npcGuidedMissileModel) as GameObject;
                }
                guidedMissile.transform.position = fierMountPoints[i].transform.position;
                guidedMissile.transform.eulerAngles = transform.eulerAngles;
                PlaneGuidedMissile pgm = guidedMissile.GetComponent<PlaneGuidedMissile>();
                pgm.carControl = carControl;
                pgm.atk = GMatk;
                pgm.angelType = UnityEngine.Random.Range(0, 3);
                pgm.planeContorl = this;
                pgm.isPlayerFire = isPlayerFire;
                // Int Range gives an offset of 10 to 89 ahead.
                float offectZ = UnityEngine.Random.Range(10,90);
                float posZ = 0;
                if (isPlayerFire) {
                    posZ = carControl.transform.position.z + offectZ;
                } else {
                    // moveZ minus planeZ removes the plane's lead; moveZ 1105, planeZ 105 and
                    // offset 30 give 1030.
                    posZ = moveZ - planeZ + offectZ;
                }
                // Targets sit at y -5 on the lane's wheel x.
                Vector3 targetPos = new Vector3(carControl.wheelPosX[randNum], -5, posZ);
                pgm.targetPos = targetPos;
                StaticInfo.brain.PlaneGuidedMissileSound();
            
                lastRoadID.RemoveAt(randIndex);
            }
        }
    }
    
    public void Behavior () {
    }

    // 重置上个路线.
    void RestLastRoadID () {
        lastRoadID.Clear();
        for (int i = 0; i < 5; i++) {
            lastRoadID.Add(i);
        }
    }
}
