/*
 * Runs the tail contact sequence of a boss of the SpecialSpeedcollision type. The player's first
 * touch knocks the car back and puts the boss in Rebound. A later touch pins the car into Hold and
 * starts a QTE through BossControl. While the car stays in contact during Hold, each physics step
 * makes a spark. FixedUpdate runs a random cooldown, and each time it elapses OnTriggerStay may
 * place an explosion. The hurt level read in OnTriggerStay turns explosions off or sets the range
 * the next cooldown is drawn from. OnTriggerExit moves specialReboundCount to 1, so the next entry
 * takes the Hold path.
 */
using UnityEngine;

public class BossTailTrigger : MonoBehaviour
{
    public BossControl bossControl;
    /// <summary>
    /// Set by FixedUpdate when the cooldown runs out and cleared by OnTriggerStay once an explosion
    /// is placed.
    /// </summary>
    private bool isOpenBomb;
    private float openBombCDTime;
    private float openBombMaxCDTime;
    private bool isCreateBombEffect = true;
    /// <summary>
    /// The range, in seconds, for the random cooldown between explosions; OnTriggerStay replaces it
    /// based on the hurt level.
    /// </summary>
    private float bombEffectMinTime = 1.0f;
    private float bombEffectMaxTime = 3.0f;
    // Use this for initialization
    void Start()
    {
       
    }

    void FixedUpdate()
    {
        if (bossControl.curBossSpecialStatus == BossControl.BossSpecialStatus.Hold 
            && isCreateBombEffect)
        { 
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the counter adds one
            // physics step per call. It stops counting outside Hold or while explosions are off.
            openBombCDTime += Time.deltaTime;
            if (openBombCDTime >= openBombMaxCDTime)
            {
                openBombCDTime = 0;
                isOpenBomb = true;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (bossControl.curType == BossControl.Type.SpecialSpeedcollision)
        {
            if (!other.transform.name.Equals("BodyCollider"))
                return;
            Transform otherBody = other.transform.parent;
            if (otherBody != null)
            {
                if (otherBody.name.Equals("PlayerControl"))
                {
                    CarControl cc = otherBody.GetComponent<CarControl>();
                    // A specialReboundCount of 0 marks the first contact; it is raised here so any
                    // later entry falls to the Hold branch.
                    if (bossControl.specialReboundCount == 0)
                    {
                        bossControl.specialReboundCount++;
                        cc.DisposeCollide(false, 0.2f);
                        cc.cFollow.OpenCollideShockTail();
                        bossControl.bossAnim.OpenTailTriggerAmimation();
                        bossControl.UploadingFirstTailHit(Random.Range(200f, 250f));
                        bossControl.curBossSpecialStatus = BossControl.BossSpecialStatus.Rebound;
                    }
                    else
                    {
                        // The distance the boss keeps ahead of the car during Hold: a boss at z 50
                        // and a car at z 45 gives 4.
                        bossControl.specialHoldDis = bossControl.transform.position.z 
                            - cc.transform.position.z - 1;
                        bossControl.curBossSpecialStatus = BossControl.BossSpecialStatus.Hold;
                        bossControl.CreateSpeedcollisionQTE();

                        // Draws the first cooldown from the current range, which is 1 to 3 seconds
                        // until the hurt level changes it.
                        openBombMaxCDTime = Random.Range(bombEffectMinTime, bombEffectMaxTime);
                    }
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (bossControl.curType == BossControl.Type.SpecialSpeedcollision)
        {
            if (!other.transform.name.Equals("BodyCollider"))
                return;
            Transform otherBody = other.transform.parent;
            if (otherBody != null)
            {
                if (otherBody.name.Equals("PlayerControl"))
                {
                    CarControl cc = otherBody.GetComponent<CarControl>();
                    Vector3 pos = other.ClosestPointOnBounds(cc.transform.position);
                    if (bossControl.specialReboundCount != 0
                        && bossControl.curBossSpecialStatus == BossControl.BossSpecialStatus.Hold)
                    {
                        // Levels 1 and 2 stop explosions and freeze the cooldown counter. Level 3
                        // uses a 1 to 3 second range and level 4 a faster 0.5 to 1.5 second range.
                        // Other values keep the previous settings.
                        switch (bossControl.speedcollisionHurtLevel)
                        {
                            case 1:
                                isCreateBombEffect = false;
                                break;
                            case 2:
                                isCreateBombEffect = false;
                                break;
                            case 3:
                                isCreateBombEffect = true;
                                bombEffectMinTime = 1.0f;
                                bombEffectMaxTime = 3.0f;
                                break;
                            case 4:
                                isCreateBombEffect = true;
                                bombEffectMinTime = 0.5f;
                                bombEffectMaxTime = 1.5f;
                                break;
                            default:
                                break;
                        }
                        GameObject fire;
                        // A spark is made on every stay call in Hold. It is scattered up to 1.2
                        // units to either side and up to 1 unit above the contact point, and
                        // parented to the car.
                        fire = cc.carEffect.CreateSpark();
                        if (fire != null)
                        {
                            float x = Random.Range(-1.2f, 1.2f);
                            float y = Random.Range(0, 1.0f);
                            fire.transform.position = pos + new Vector3(x, y, 0);
                            fire.transform.parent = cc.transform;
                        }

                        // The cooldown flag gates explosions, so at level 4 one is placed at most
                        // every 0.5 to 1.5 seconds while contact lasts.
                        if(isCreateBombEffect && isOpenBomb )
                        {
                            GameObject effect = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb"]) as GameObject;
                            effect.transform.position = pos + new Vector3(0, 1, 0);
                            effect.transform.parent = bossControl.transform;

                            openBombMaxCDTime = Random.Range(bombEffectMinTime, bombEffectMaxTime);
                            isOpenBomb = false; 
                        }
                    }
                }
            }
        }
    }

    //重置;
    void OnTriggerExit(Collider other)
    {
        // Only a player leaving before any rebound was counted sets the count to 1, so its next
        // entry pins the car instead of bouncing it.
        if (other.transform.parent != null)
        {
            if (!other.transform.parent.name.Equals("BodyCollider"))
                return;
            CarControl cc = other.transform.parent.GetComponent<CarControl>();
            if (cc != null)
            {
                //自己碰撞boss;
                if (cc.carType == CarControl.CarType.Player
                    && bossControl.specialReboundCount == 0)
                {
                    bossControl.specialReboundCount = 1;
                }
            }
        }
    }
}
