/*
 * Holds the result-screen back button and the road-challenge props. BarrierControl checks its hp
 * each physics step, and once hp reaches 0 it explodes, chaining to linked border barriers, or
 * collapses, or is knocked away by physics. A collapse detaches a child that RollControl rolls
 * forward until it leaves a new concrete barrier. In endurance and fire challenges, a break caused
 * by the player scores. FlyObjContorl places itself around the player car by its type and moves
 * relative to it. GiantBombControl travels forward and damages or kills cars it touches, and
 * WeedOutBtn leaves for the underground scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WeedOutBtn : MonoBehaviour
{
    
   
    /// <summary>
    /// Clears the shared RankingAccountManager.isAccount flag before the scene change, the same
    /// step GotoIndex performs after its 5-second wait.
    /// </summary>
    public void Back()
    {

        RankingAccountManager.isAccount = false;
        UISkipScript.SkipSceneChange(UISkipScript.Type.Underground, UISkipScript.SkipSceneType.GoOnLoad);
    }
}
/// <summary>
/// 公路挑战，障碍物逻辑
/// </summary>
public class BarrierControl : MonoBehaviour
{


    /// <summary>
    /// Set by SetIsBangalore; it makes the barrier explode instead of collapsing or being pushed.
    /// </summary>
    private bool isBangalore = false;
    private List<BarrierControl> borderBarrier;
    private bool isExplode = false;
    public bool isCollapse = false;


    public bool isPlayerAtk { get; set; }
    public float hp { get; set; }
    public float atk { get; set; }

    void FixedUpdate()
    {
        if (rigidbody == null)
        {
            return;
        }
        // The break reaction fires when hp is 0 or less while gravity is still off. Each branch
        // either schedules destruction or turns gravity on.
        if (!rigidbody.useGravity && hp <= 0)
        {
            // Priority order: an explosive barrier explodes, a collapsible one collapses, and any
            // other gets gravity plus a forward shove of 4500 with a random sideways part from
            // -1000 to 999.
            if (isBangalore)
            {

                PlayExplode();
            }
            else if (isCollapse)
            {
                PlayCollapse();
            }
            else
            {
                rigidbody.useGravity = true;
                rigidbody.isKinematic = false;
                float randomX = Random.Range(-1000, 1000);

                float forceZ = 4500;
                rigidbody.AddForce(randomX, 0, forceZ);
            }

            // In endurance and fire challenges, a player-caused break adds barrier score, and also
            // energy unless the player car is in its die sprint. gamePattern must then be a
            // ChallengePattern.
            if (isPlayerAtk)
            {
                if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge
                    || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
                {
                    CarControl carControl = StaticInfo.brain.carContorl;
                    if (carControl.isInDieSprint == false)
                    { ((ChallengePattern)StaticInfo.brain.gamePattern).energyManager.AddEnergyAccordingKillType(ChallengeMassacreManager.KillType.Organ); }
                    carControl.challengeData.AddScore(CarChallengeData.ScoreType.Barrier, this.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Null is ignored. The same neighbour may be added twice, because PlayExplode checks
    /// isExplode.
    /// </summary>
    public void SetBorderBarrier(BarrierControl ctrl)
    {
        if (ctrl == null)
        {
            return;
        }
        if (borderBarrier == null)
        {
            borderBarrier = new List<BarrierControl>();
        }
        borderBarrier.Add(ctrl);
    }


    public void PlayExplode()
    {
        if (!isExplode)
        {
            // The flag is set before the neighbours are detonated, so a pair linked to each other
            // stops after one round: A marks itself and explodes B, and B skips A.
            isExplode = true;
            ExplodeEffect();
            // Destroy takes effect at the end of the frame, so the chain to the neighbours still
            // runs after ExplodeEffect.
            DetonateBorderBarrier();

        }
    }
    void ExplodeEffect()
    {
        StaticInfo.brain.CreateBigBombEffect(transform.position + new Vector3(0, 0, 0), Vector3.one, null);
        Destroy(gameObject);
    }
    public void DetonateBorderBarrier()
    {
        if (borderBarrier == null)
        {
            return;
        }
        for (int i = 0; i < borderBarrier.Count; i++)
        {
            if (borderBarrier[i] != null && !borderBarrier[i].GetIsExplode())
            {
                borderBarrier[i].PlayExplode();

            }
        }
    }
    public bool GetIsExplode()
    {
        return isExplode;
    }
    public void SetIsBangalore()
    {


        isBangalore = true;
    }
    public void PlayCollapse()
    {
        // Needs the child path M_I_CJ2_02/M_I_CJ2_02_01. That child is detached and, if it has a
        // RollControl, rolls at a speed derived from the player car's current speed. The barrier
        // itself is thrown like the default break and turned 90 degrees about its up axis.
        GameObject gm = transform.FindChild("M_I_CJ2_02").FindChild("M_I_CJ2_02_01").gameObject;
        gm.transform.parent = null;

        RollControl rc = gm.GetComponentInChildren<RollControl>();
        if (rc)
        {
            rc.SetRollSpeed(StaticInfo.brain.carContorl.speed);
            rc.SetIsRoll(true);
        }

        float forceX = UnityEngine.Random.Range(-1000, 1000);
        float forceZ = 4500;
        rigidbody.useGravity = true;
        rigidbody.AddForce(forceX, 0, forceZ);
        rigidbody.isKinematic = false;
        transform.Rotate(transform.up, 90);



    }

    /// <summary>
    /// Waits one frame, then applies the throw with an extra downward push of 900 and hands the
    /// body to physics.
    /// </summary>
    IEnumerator DelalyPhysical()
    {
        yield return 0;
        float forceX = UnityEngine.Random.Range(-1000, 1000);

        float forceZ = 4500;
        rigidbody.AddForce(forceX, -900, forceZ);

        rigidbody.useGravity = true;
        rigidbody.isKinematic = false;
    }
    public void SetIsCollapse()
    {
        isCollapse = true;
    }
    IEnumerator DelayDestroyObject(GameObject obj, float time)
    {
        // Exits without destroying anything for a null object or a negative delay.
        if (obj == null)
        { yield break; }


        if (time < 0)
        {
            yield break;
        }

        yield return new WaitForSeconds(time);

        MonoBehaviour.Destroy(obj);
    }
}
/// <summary>
/// 飞行物体逻辑
/// </summary>
public class FlyObjContorl : MonoBehaviour
{

    /// <summary>
    /// An offset that grows each physics step; types 0, 2 and 3 use it to move along z relative to
    /// the player car.
    /// </summary>
    private float speed;
    private float speed1;
    private CarControl carControl;
    public int type { get; set; }//0--右；1--前；2--后；3--左

    /// <summary>
    /// Init waits for the first FixedUpdate that has a brain and a player car, so the spawn
    /// position is taken from where the car is at that moment.
    /// </summary>
    private bool isInit = true;

    void Start()
    {
    }

    /// <summary>
    /// Spawns relative to the player car. Types 0 and 3 start 300 ahead at x -100 or 100, facing
    /// across the road. Type 1 starts 320 ahead at a random x from -20 to 19, facing back toward
    /// the car, and type 2 starts 50 behind, facing forward. Any other type keeps its position.
    /// </summary>
    public void Init()
    {
        speed = 0.3f;
        carControl = StaticInfo.brain.carContorl;
        float val = 0;
        switch (type)
        {
            //右边
            case 0:
                transform.eulerAngles = new Vector3(0, 90, 0);
                transform.position = new Vector3(-100, 14, carControl.transform.position.z + 300);
                break;
            //正前
            case 1:
                transform.eulerAngles = new Vector3(0, 180, 0);
                val = Random.Range(-20, 20);
                transform.position = new Vector3(val, 18, carControl.transform.position.z + 320);
                break;
            //正后
            case 2:
                transform.eulerAngles = new Vector3(0, 0, 0);
                val = Random.Range(-20, 20);
                transform.position = new Vector3(val, 20, carControl.transform.position.z - 50);
                break;
            //左边
            case 3:
                transform.eulerAngles = new Vector3(0, 270, 0);
                transform.position = new Vector3(100, 14, carControl.transform.position.z + 300);
                break;
            default: break;
        }

    }



    void FixedUpdate()
    {
        if (StaticInfo.brain == null)
        {
            return;
        }
        if (StaticInfo.brain.carContorl == null)
        {
            return;
        }

        // Paused steps return before any movement, so speed stops growing during a pause.
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        if (isInit)
        {
            Init();
            isInit = false;
        }

        switch (type)
        {
            //右边

            case 0:
                // Types 0 and 3 are pinned to car z + 280 - speed, so each step they slide 0.2
                // back toward the car while moving 0.3 sideways along their facing. After 100
                // steps speed is 20.3 and the object sits 259.7 ahead. It is removed once 10
                // behind the car or past x 130 for type 0 and -130 for type 3.
                speed1 = 0.3f;
                speed += 0.2f;
                transform.position = new Vector3(transform.position.x, 14, carControl.transform.position.z + 280 - speed);
                transform.Translate(Vector3.forward * speed1);
                if (carControl.transform.position.z - transform.position.z > 10)
                {
                    Destroy(gameObject);
                }
                if (transform.position.x >= 130)
                {
                    Destroy(gameObject);
                }
                break;
            //正前
            case 1:
                // Type 1 moves 0.4 per step along its facing, toward and past the car, and is
                // removed once 10 behind it.
                speed1 = 0.4f;
                transform.Translate(Vector3.forward * speed1);

                if (carControl.transform.position.z - transform.position.z > 10)
                {//超出摄像头消失
                    Destroy(gameObject);
                }
                break;
            //正后
            case 2:
                // Type 2 starts 50 behind and gains 0.4 per step on the car, so it is removed
                // after about 1000 steps, once more than 350 ahead.
                speed += 0.4f;
                transform.position = new Vector3(transform.position.x, 20, carControl.transform.position.z - 50 + speed);
                if ((transform.position.z - carControl.transform.position.z) > 350)
                {
                    Destroy(gameObject);
                }
                break;
            //左边
            case 3:
                speed1 = 0.3f;
                speed += 0.2f;
                transform.position = new Vector3(transform.position.x, 14, carControl.transform.position.z + 280 - speed);
                transform.Translate(Vector3.forward * speed1);
                if (carControl.transform.position.z - transform.position.z > 10)
                {
                    Destroy(gameObject);
                }
                if (transform.position.x <= -130)
                {
                    Destroy(gameObject);
                }
                break;
            default: break;

        }



    }

}
/// <summary>
/// 大炸弹
/// </summary>
public class GiantBombControl : MonoBehaviour
{

    public float atk { get; set; }
    public float speed { get; set; }


    void Start()
    {
        // Start overwrites any speed set before it, so the bomb begins at 3 units per physics step
        // along its forward axis.
        speed = 3f;
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        transform.Translate(Vector3.forward * speed);


    }

    void OnTriggerEnter(Collider other)
    {
        // Reacts only to a collider named BodyCollider whose parent carries a CarControl.
        if (other.name.Equals("BodyCollider"))
        {
            CarControl carContorl = other.transform.parent.GetComponent<CarControl>();

            if (carContorl.carType == CarControl.CarType.Player)
            {
                // Ghost or super player cars pass through untouched, and the bomb keeps going.
                if (carContorl.IsCarGhost || carContorl.IsCarSuper)
                {
                    return;
                }
                carContorl.speed = 0;
                if (carContorl.carType == CarControl.CarType.Player)
                {
                    carContorl.cFollow.OpenHitShock();
                }
                // An atk of 1 or less is a fraction of max hp, and above 1 it is an absolute
                // amount. For example, atk 0.25 on a 400 hp car removes 100, while atk 150 removes
                // 150.
                if (atk <= 1)
                {
                    carContorl.SubCarHp(CarControl.SubCarType.Collider, carContorl.carMaxHp * atk, CarControl.SubCarLogType.Other);
                }
                else
                {
                    carContorl.SubCarHp(CarControl.SubCarType.Collider, atk, CarControl.SubCarLogType.Other);
                }
                if (carContorl.carHp <= 0)
                {
                    carContorl.ChangeDieState(CarControl.DieStateDir.Tail);
                }

                StaticInfo.brain.CreateBigBombEffect(transform.position + new Vector3(0, 0, 1), Vector3.one, null);

                Destroy(gameObject);
            }
            else
            {
                //for npc
                NpcControl npcCarContorl = carContorl as NpcControl;

                // Any non-player car is expected to be an NpcControl: it shows the bomb effect and
                // dies front-first. The bomb is not destroyed, so it can still hit further cars.
                npcCarContorl.carEffect.OpenBombEffect();


                npcCarContorl.ChangeDieState(CarControl.DieStateDir.Front);
            }
        }
    }

    /// <summary>
    /// After 0.2 s, re-enables the given car's buttons and clears its continuous wheel press.
    /// </summary>
    IEnumerator ICloseLockBtn(CarControl carContorl)
    {
        yield return new WaitForSeconds(0.2f);
        carContorl.continuousPressWheel = false;
        carContorl.isLockBtn = false;
        carContorl = null;
    }

    void OnTriggerStay(Collider other)
    {

    }
    void OnTriggerExit(Collider other)
    {

    }
}
/// <summary>
/// 推倒障碍物
/// </summary>
public class RollControl : MonoBehaviour
{
    private bool isRoll = false;
    private float accelerationOfGravity = 9.8f;
    private float rollTime = 0f;
    /// <summary>
    /// Forward speed in units per second, set by SetRollSpeed and reduced by retardance every frame
    /// until it reaches 0.
    /// </summary>
    public float rollSpace = 0;
    private float retardance = 1;
    private bool isCreate = false;
    /// <summary>
    /// The parent's local y at or below which the falling stops.
    /// </summary>
    public float groundHeight = -2.52f;
    void Update()
    {
        if (isRoll)
        {
            rollTime += Time.deltaTime;
            // retardance is taken off per frame rather than per second, so the roll's length
            // depends on frame rate: starting from 40, the roll ends on the 40th frame.
            rollSpace -= retardance;
          
            if (rollSpace <= 0)
            {
                SetIsRoll(false);

                // When the roll ends, a concrete barrier is spawned at this x and z with hp and
                // atk both set to 1.
                BarrierControl bc = StaticInfo.brain.CreateConcreteBarrier(transform.position.x, transform.position.z);
                if (bc != null)
                {
                    bc.hp = 1;
                    bc.atk = 1;
                }
                return;
            }
            // While the parent is above groundHeight, it drops each frame by half of g times
            // rollTime squared. At or below groundHeight, val is 0, so only the forward travel of
            // rollSpace per second remains.
            int val=  (transform.parent.localPosition.y> groundHeight)?-1:0;
            if (val == 0 && !isCreate)
            {
                
                isCreate = true;  
                
                
                
            }
            transform.parent.Translate(0, rollTime * rollTime * accelerationOfGravity * 0.5f *val, rollSpace * Time.deltaTime, Space.World);

            transform.parent.Rotate(transform.parent.localEulerAngles += new Vector3(rollSpace * 0.2f, 0, 0));

        }
    }
    public void SetIsRoll(bool roll)
    {
        isRoll = roll;
        if (isRoll)
        {
            // Starting a roll resets the parent's rotation and places this object at a fixed
            // offset and angle relative to it.
            transform.parent.localEulerAngles = Vector3.zero;
            transform.localPosition = new Vector3(-2.54f, -2.35f, 0f);
            transform.localEulerAngles = new Vector3(-63, 90, -180);
        }
        else
        { 

        }
    }
    public void SetRollSpeed(float carSpeed)
    {
        // Speeds under 100 are raised to 100, so rollSpace is at least 40: a car at 60 gives 40,
        // and one at 250 gives 100.
        if (carSpeed < 100)
        {
            carSpeed = 100;
        }
        rollSpace = carSpeed * 0.4f;
    }
}
