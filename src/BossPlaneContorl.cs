/*
 * Flies a boss aircraft that follows the player's car along z and fires guided missiles at the
 * boss game object before it leaves. On each tick, FixedUpdate re-reads the car from
 * StaticInfo.brain and places the plane at x 0, using planeY and planeZ as offsets from the car.
 * It then steps a three-state cycle: In slides the plane ahead of the car, Common launches one
 * missile per second, and Out slides it further ahead and destroys it. bossControl must be set by
 * whoever spawns the plane, because each missile takes its game object as target.
 */
using UnityEngine;

public class BossPlaneContorl : MonoBehaviour
{
    private enum FireStatus
    {
        GuidedMissile,
        GatlingGun,
        Wait,
    }
    /// <summary>
    /// Defaults to In, the first enum member, so a new plane starts by flying in.
    /// </summary>
    private Status curStatus;
    private enum Status
    {
        In,
        Out,
        Common,
    }
    private CarControl carControl;

    public BossControl bossControl { get; set; }
    public Animator animator;
    public GameObject guidedMissileModel;
    public GameObject gatlingGunModel;

    public GameObject[] guidedMissileMountPoints;
    public GameObject[] gatlingGunMountPoints;
    public float GMatk
    {
        get;
        set;
    }
    public float GGatk
    {
        get;
        set;
    }
    private float planeY;
    private float planeZ;
    private float fireCDTime;
    private float fireGuidedMissileCount;
    private float GGIntervalCDTime;


    void Start()
    {
        GMatk = 1.0f;
        GGatk = 5.0f;
        
        // Starts 5 behind the car and 3 up. FixedUpdate then raises planeY toward 5 and moves
        // planeZ forward.
        planeZ = -5;
        planeY = 3;
        StaticInfo.GamingMusicSource.PlayEffect(39, false);
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
            return;

        carControl = StaticInfo.brain.carContorl;
        Vector3 carPos = carControl.transform.position;
        //盘旋坐标
        transform.position = new Vector3(0, planeY ,carPos.z+planeZ);

        // Climbs 0.06 per tick, so from 3 it passes 5 after 34 ticks and stops near 5.04.
        if (planeY < 5)
        {
            planeY += 0.06f;
        }

        switch (curStatus)
        {
            case Status.In:
                // Moves 1 unit ahead per tick. From -5 it reaches 20 after 25 ticks, and the next
                // tick switches to Common.
                if (planeZ < 20)
                    planeZ++;
                else
                    curStatus = Status.Common;
                break;
            case Status.Out:
                planeZ += 0.5f;
                // Starting from 20 at 0.5 per tick, the plane is destroyed 20 ticks after entering
                // Out.
                if (planeZ >= 30)
                {
                    Destroy(gameObject);
                }
                break;
            case Status.Common:
                // Time.deltaTime inside FixedUpdate gives the fixed step, so this sums seconds
                // between shots.
                fireCDTime += Time.deltaTime;
                if (fireCDTime >= 1)
                {
                    CreateGuidedMissile();
                    fireCDTime = 0;
                    fireGuidedMissileCount++;
                    // Checked after the increment, so the 11th missile ends the attack phase.
                    if (fireGuidedMissileCount > 10)
                    {
                        curStatus = Status.Out;
                        ChangeAniOut();
                    }
                }
                break;
        }
    }

    private void ChangeAniOut()
    {
        animator.SetBool("IsOut",true);
    }

    /// <summary>
    /// Every 0.2 s of summed time spawns one round at each of the first two mount points, so
    /// gatlingGunMountPoints needs at least two entries.
    /// </summary>
    private void CreateGatlingGun()
    {
        GGIntervalCDTime += Time.deltaTime;
        if (GGIntervalCDTime >= 0.2f)
        {
            for (int i = 0; i < 2; i++)
            {
                GameObject model = Instantiate(gatlingGunModel) as GameObject;
                model.transform.position = gatlingGunMountPoints[i].transform.position;
                BossPlaneGatlingGun GGControl = model.GetComponent<BossPlaneGatlingGun>();
                GGControl.atk = this.GMatk;
                GGControl.carControl = carControl;
            }
            GGIntervalCDTime = 0;
        }
    }
	
    private void CreateGuidedMissile()
    {
        GameObject model =  Instantiate(guidedMissileModel) as GameObject;
        // Integer Random.Range excludes the upper bound, so any mount point can be picked. The
        // array must not be empty.
        int num = Random.Range(0, guidedMissileMountPoints.Length);
        model.transform.position = guidedMissileMountPoints[num].transform.position;
        GuidedMissileFireTarget control = model.GetComponent<GuidedMissileFireTarget>();
		control.useControl = this.gameObject;
        control.targetObj = bossControl.gameObject;
        // angelType gets 0, 1 or 2.
        int angelNum = Random.Range(0, 3);
        control.angelType = angelNum;
        control.carControl = carControl;
        control.curFireType = GuidedMissileFireTarget.FireType.BySpeed;
        control.atk = GGatk;
        control.offectPos = new Vector3(0, 1f,0);
    }
}
