/*
 * Runs an attacking NPC car that follows, shadows and swerves at the player's car through the
 * state machine in sa. birthpoint picks the speed profile (1 for a car spawned ahead, 2 for one
 * spawned behind), and it is cleared to 0 when the lifetime runs out. Each frame Update advances
 * the lifetime, skips everything while the NPC is more than 40 units ahead, then hands behaviour
 * to detector. detector reads and writes sa, spn and the timers, using the live state of
 * StaticInfo.brain.carContorl. The main path for a front spawn is idle, attack, moving, holding,
 * impactcart, holidingCD, seconedbehavior, then back to holding. Once the attack phase has
 * finished, the car destroys itself when it is distance_player away from the player.
 */
using UnityEngine;

public class NPC_BOSS_AttackCar : MonoBehaviour 
{
	
	public enum state_attack
	{
		idle,
		attack,
		moving,
		stop, 
		impactcart, // 衝撞
		holding,		// 巡航
		holidingCD,
		seconedbehavior,
	}

    public int birthpoint;
    public state_attack sa;
    public double hitRate;			// 衝車機率
    /// <summary>
    /// Set to 1 only by attackCD; until then the self-destroy distance checks in Update stay off.
    /// </summary>
    private int isfinish;			// 檢查有沒有過
    /// <summary>
    /// Lane snapshot of the player taken at Start and refreshed in holidingCD; the idle approach of
    /// a front spawn steers toward this snapshot, not toward the player's live lane.
    /// </summary>
    private int playerCarWheelID;
    public float attackCDTime;		// 攻擊時間
    public float attackCDTime_setting = 5;	// 攻擊時間上限

    /// <summary>
    /// Multipliers on the player's maxSpeed applied once at spawn; e.g. a player maxSpeed of 100
    /// gives 60 for a front spawn and 140 for a back spawn.
    /// </summary>
    public float speed_front = 0.6f;
    public float speed_buttom = 1.4f;

    public float distance_front = 20;
    /// <summary>
    /// Used as 1 - 0.4 = 0.6 and 1 + 0.4 = 1.4 of the player's maxSpeed in fellowPlayer and
    /// attackCD, and as 0.4 of the player's current speed when the lifetime ends.
    /// </summary>
    public float speed_change = 0.4f;		// 加減速度
    /// <summary>
    /// One-shot flag, so the spawn acceleration and speed cap are written only on the first frame
    /// that reaches them.
    /// </summary>
    private bool setting = true;

    public float distance_player = 300;		// 離玩家多遠停止行爲
    public enum speedchangenow
    {
        slow,
        accelerate,
        idle,
    }

    public speedchangenow spn;
    /// <summary>
    /// Once set to 1, fellowPlayer does not apply its 0.05-below-player cap again.
    /// </summary>
    private int changfb;				// 反跑

    private bool fire = true;

    public double hitCD_Time;		// 衝車時間
    public double hitCD_setting_Time = 3;	// 衝車上限
    /// <summary>
    /// Seconds alive, advanced by liftTimemath; reaching Time_Lift_setting ends the behaviour.
    /// </summary>
    public double Time_Lift = 0;	// 產生時間
    public double Time_Lift_setting = 40;	//產生時間上限

    void Start()
    {
        // Overrides any inspector value, so every instance starts as a front spawn.
        birthpoint = 1;					//1:產生在前2:產生在後
        sa = state_attack.idle;
        playerCarWheelID = StaticInfo.brain.carContorl.wheelID;
    }

    void Update()
    {
        if (StaticInfo.IsPauseGame) return;
        // The lifetime keeps running even on frames where the distance check below returns early.
        liftTimemath();
        if (this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 40) return;
        // When the lifetime ends, the state goes to stop and birthpoint to 0, so none of the
        // birthpoint-gated blocks run again. maxSpeed drops to 0.4 of the player's current speed,
        // e.g. 100 gives 40; a front spawn also has its speed set to that value at once.
        if (Time_Lift >= Time_Lift_setting)
        {
            if (birthpoint == 1)
            {
                sa = state_attack.stop;
                birthpoint = 0;
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed * speed_change;
                this.gameObject.GetComponent<NpcControl>().speed = this.gameObject.GetComponent<NpcControl>().maxSpeed;
            }
            if (birthpoint == 2)
            {
                sa = state_attack.stop;
                birthpoint = 0;
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed * speed_change;
            }

        }

        // Both checks apply the same rule on either side of the player: after the attack phase, a
        // gap of distance_player or more destroys this object.
        if (isfinish == 1)
        {
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z)
            {
                if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player)
                {
                    Destroy(this.gameObject);
                }
            }
        }

        if (isfinish == 1)
        {
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z)
            {
                if (this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z >= distance_player)
                {
                    Destroy(this.gameObject);
                }
            }
        }


        // A front spawn copies the player's acceleration; a back spawn gets three times it so it
        // can catch up from behind.
        if (birthpoint == 1)
        {
            if (setting == true)
            {
                this.gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speed_front;
                setting = false;
            }
            detector(distance_front);
        }

        if (birthpoint == 2)
        {
            if (setting == true)
            {
                this.gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration * 3;
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speed_buttom;
                setting = false;
            }
            detector(distance_front);
        }

        // Runs after detector, so a swerve that set holidingCD this frame already starts its
        // one-second pause.
        if (sa == state_attack.holidingCD)
        {
            holidingCD();
        }
    }

    /// <summary>
    /// The sections below run in order within one call, so a state set early can be acted on later
    /// in the same frame; e.g. idle switching to attack makes the attack block match speed on that
    /// same frame.
    /// </summary>
    private void detector(float distance)
    {
        if (sa == state_attack.seconedbehavior)
        {
            // Returning toward the player: within 2 units ahead, or anywhere behind, the car
            // switches to holding at the player's current speed.
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z + 2f)
            {
                sa = state_attack.holding;
                this.gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.speed;
            }
            // Moves one lane toward the player only when more than one lane apart; e.g. NPC lane 3
            // and player lane 1 moves left, NPC lane 2 and player lane 1 stays. Sharing a lane
            // makes it step aside at random.
            if (this.gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID && this.gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1)
            {
                this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
            }
            if (this.gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID && StaticInfo.brain.carContorl.wheelID - this.gameObject.GetComponent<NpcControl>().wheelID > 1)
            {
                this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
            }
            if (this.gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID)
            {
                int a = Random.Range(1, 3);
                if (a == 1)
                {
                    this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
                }
                else
                {
                    this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
                }
            }
            fellowPlayer();
        }
        // A front spawn that is still idle and at least distance_front ahead lines up with the
        // snapshot lane; the move is skipped while it is above the player's groundHigh.
        if (this.gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z &&
            this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z >= distance_front &&
            sa == state_attack.idle && this.birthpoint == 1)
        {
            if (this.transform.position.y > StaticInfo.brain.carContorl.groundHigh)
            {
                return;
            }
            if (this.gameObject.GetComponent<NpcControl>().wheelID > playerCarWheelID)
            {
                this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
            }
            else if (this.gameObject.GetComponent<NpcControl>().wheelID < playerCarWheelID)
            {
                this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
            }
        }
        else if (this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z <= distance_front && sa == state_attack.idle && this.birthpoint == 1)
        {
            sa = state_attack.attack;
        }

        // A back spawn that is idle and more than distance_front behind lines up with the player's
        // live lane, also only when not airborne.
        if (this.gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.GetComponent<NpcControl>().transform.position.z > distance_front)
            {
                if (sa == state_attack.idle)
                {
                    if (this.birthpoint == 2)
                    {
                        if (this.transform.position.y > StaticInfo.brain.carContorl.groundHigh)
                        {
                            return;
                        }

                        if (this.gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID)
                        {
                            this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
                        }
                        else if (this.gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID)
                        {
                            this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
                        }
                    }
                }
            }
        }

        if (sa == state_attack.attack)
        {
            if (fire)
            {
                fire = false;
            }
            // During attack the NPC is given the player's current speed every frame while attackCD
            // counts down.
            this.gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.speed;
            attackCD();
        }

        if (sa == state_attack.holding)
        {
            hitCD();
        }

        // A front spawn in impactcart rolls only when within 2.5 units of the player on z. If the
        // roll 0 to 99 exceeds hitRate it swerves into the player's side and pauses; with hitRate
        // 70, rolls 71 to 99 swerve. When the lanes match, neither branch runs and the state stays
        // impactcart, so the check repeats next frame.
        if (sa == state_attack.impactcart && this.birthpoint == 1)
        {
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z == StaticInfo.brain.carContorl.transform.position.z ||
                this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z <= 2.5f &&
                StaticInfo.brain.carContorl.transform.position.z - this.gameObject.GetComponent<NpcControl>().transform.position.z <= 2.5f)
            {
                int randomNum = Random.Range(0, 100);
                if (this.gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID)
                {
                    if (randomNum > hitRate)
                    {
                        if (this.transform.position.y > StaticInfo.brain.carContorl.groundHigh)
                        {
                            return;
                        }
                        this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
                        sa = state_attack.holidingCD;
                    }
                    else
                    {
                        sa = state_attack.moving;
                    }
                }
                else if (this.gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID)
                {
                    if (randomNum > hitRate)
                    {
                        if (this.transform.position.y > StaticInfo.brain.carContorl.groundHigh)
                        {
                            return;
                        }
                        this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
                        sa = state_attack.holidingCD;
                    }
                    else
                    {
                        sa = state_attack.moving;
                    }
                }
            }
            else
            {
                sa = state_attack.moving;
            }
        }

        // Same lane-closing and hand-off to holding as seconedbehavior, but without fellowPlayer
        // and with the airborne check first.
        if (this.birthpoint == 1)
        {
            if (sa == state_attack.moving)
            {
				if(this.transform.position.y > StaticInfo.brain.carContorl.groundHigh){
					return;
				}
                if (this.gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z + 2f)
                {
                    sa = state_attack.holding;
                    this.gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.speed;
                }
                if (this.gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID && this.gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1)
                {
                    this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
                }
                if (this.gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID && StaticInfo.brain.carContorl.wheelID - this.gameObject.GetComponent<NpcControl>().wheelID > 1)
                {
                    this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
                }
                if (this.gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID)
                {
                    int pa = Random.Range(1, 3);
                    if (pa == 1)
                    {
                        this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();
                    }
                    else
                    {
                        this.gameObject.GetComponent<NpcControl>().CollideWheelRight();
                    }
                }
            }
        }
    }

    private void attackCD()
    {
        // After attackCDTime_setting seconds (default 5) the timer resets, the car goes to moving
        // with maxSpeed 0.6 of the player's maxSpeed, and isfinish turns on self-destroy.
        if (attackCDTime < attackCDTime_setting)
        {
            attackCDTime += Time.deltaTime;
        }
        else
        {
            attackCDTime = 0;
            sa = state_attack.moving;
            this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * (1 - speed_change);
            isfinish = 1;
        }
    }

    /// <summary>
    /// spn latches a speed mode. From idle, more than 5 units ahead sets a 0.6× cap (slow), and
    /// more than 5 units behind sets a 1.4× cap (accelerate). Either mode returns to idle once the
    /// NPC's z is not past the player's, setting speed to the player's maxSpeed.
    /// </summary>
    public void fellowPlayer()
    {
        if (this.gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle)
        {
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 5)
            {
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * (1 - speed_change);
                spn = speedchangenow.slow;
            }
        }
        if (this.gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.GetComponent<NpcControl>().transform.position.z > 5)
            {
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * (1 + speed_change);
                spn = speedchangenow.accelerate;
            }
        }
        if (spn == speedchangenow.slow)
        {
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z)
            {
                this.gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
                spn = speedchangenow.idle;
            }
        }
        if (spn == speedchangenow.accelerate)
        {
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z)
            {
                this.gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
                spn = speedchangenow.idle;
            }
        }
        // In idle, gaps over 2.5 units nudge the cap 0.01 above or below the player's maxSpeed.
        // The first time the NPC's speed reaches the player's maxSpeed, the cap drops to 0.05
        // below it, and only that once.
        if (spn == speedchangenow.idle)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.GetComponent<NpcControl>().transform.position.z > 2.5f)
            {
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed + 0.01f;
            }
            if (this.gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 2.5f)
            {
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.01f;
            }

            if (this.gameObject.GetComponent<NpcControl>().speed >= StaticInfo.brain.carContorl.maxSpeed && changfb == 0)
            {
                this.gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.05f;
                changfb = 1;
            }
        }
    }

    /// <summary>
    /// A front spawn waits hitCD_setting_Time seconds (default 3) while following before trying to
    /// ram; a back spawn switches to impactcart on the first frame.
    /// </summary>
    private void hitCD()
    {
        if (this.birthpoint == 1)
        {
            hitCD_Time += Time.deltaTime;
            if (hitCD_Time >= hitCD_setting_Time)
            {
                sa = state_attack.impactcart;
                hitCD_Time = 0;
            }
            fellowPlayer();
        }
        if (this.birthpoint == 2)
        {
            sa = state_attack.impactcart;
        }
    }

    private void liftTimemath()
    {
        // After Time_Lift passes Time_Lift_setting, or once sa is stop, this sets stop again on
        // every frame.
        if (Time_Lift <= Time_Lift_setting && sa != state_attack.stop)
        {
            Time_Lift += Time.deltaTime;
        }
        else
        {
            sa = state_attack.stop;
        }
    }

    /// <summary>
    /// Length in seconds of the pause after a swerve before seconedbehavior starts.
    /// </summary>
    private float h_ssetting = 1;
    private float h_cd;

    private void holidingCD()
    {
        h_cd += Time.deltaTime;
        if (h_cd >= h_ssetting)
        {
            sa = state_attack.seconedbehavior;
            h_cd = 0;
            // Refreshes the lane snapshot so later idle steering uses the player's lane at the end
            // of the pause.
            playerCarWheelID = StaticInfo.brain.carContorl.wheelID;
        }
    }
}
