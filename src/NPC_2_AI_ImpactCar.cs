/*
 * Controls a car that chases the player from behind, passes, stays beside the player and then
 * randomly swerves toward the player's lane, with np_2 holding the phase. In impact_butoom it
 * copies the player's acceleration, takes 1.6 times the player's max speed and calls the lane
 * methods by comparing wheelIDs. In moving it overtakes, drops below the player's max speed and,
 * once caught up, alternates between hitcd, where fellowPlayer keeps it level, and
 * impact_LeftandRtightl, where a roll decides the swerve. After Time_Lift_setting seconds it
 * speeds off and the state is held at stop.
 */
using UnityEngine;
//撞击型小车
public class NPC_2_AI_ImpactCar : MonoBehaviour
{
    public enum NPC2state
    { 
        idle,
        impact_butoom,
        impact_LeftandRtightl,
        moving,
        stop,
        hitcd,
        holding,
        leving,    //逃离
        cd,
        doingbehavied,
    }
    public enum speedchangenow
    {
        slow,
        accelerate,
        idle
    }

    public NPC2state np_2;
    public double detector_distance = 20;
    /// <summary>
    /// Gap behind the player at which a car that has already passed (isfinish 1) is destroyed.
    /// Update checks this in every state, stop included.
    /// </summary>
    public double distance_player = 300;
    /// <summary>
    /// Seconds alive. liftTimemath stops adding once this passes Time_Lift_setting, and from then
    /// on forces stop on every frame.
    /// </summary>
    public double Time_Lift = 0;
    public double Time_Lift_setting = 30;
    /// <summary>
    /// Swerve chance in percent: a 0..99 roll must exceed 100 - hitRate, so 100 gives 99 in 100 and
    /// 30 gives 29 in 100.
    /// </summary>
    public double hitRate = 100;
    public float speechange = 1.4f;
    public float speedchange_slow = 0.6f;
    public float speedchange_accelerate = 1.6f;
    public float hitCD_setting_Time = 3;
    public float setting_behaviorCD = 1;
    /// <summary>
    /// 0 until the moving car first reaches the player's z, then 1. The value 1 enables the
    /// catch-up switch to hitcd and the removal behind the player.
    /// </summary>
    public int isfinish;
    /// <summary>
    /// Set once the leaving speed has been applied, so it is applied only once and the removal 300
    /// ahead is armed.
    /// </summary>
    public bool turnmax;
    public float hitCD_Time;
    public speedchangenow spn;
    /// <summary>
    /// One-shot flag for the -0.05 set in fellowPlayer. This class never clears it, so that set
    /// happens at most once per car.
    /// </summary>
    int changfb;
    public float Now_behaviorCD = 0;
    // Use this for initialization
    void Start()
    {
        np_2 = NPC2state.impact_butoom;
        spn = speedchangenow.idle;
    }

    // Update is called once per frame
    void Update()
    {
        if (StaticInfo.IsPauseGame) { return; }
        // The checks run in sequence on the same state field. A state set earlier in the frame,
        // such as hitcd from detector, is acted on later in that same frame.
        if (np_2 == NPC2state.doingbehavied)
        {
            behaviorCD();
        }
        if (np_2 != NPC2state.stop)
        {
            detector(detector_distance, detector_distance);
            
        }
        if (np_2 == NPC2state.hitcd)
        {
            hitCD();
        }
        if (isfinish == 1)
        {
            if (gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z)
            {
                if (StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player)
                {
                    Destroy(gameObject);
                }
            }
        }
        // After Time_Lift_setting seconds the car leaves once, at 1.4 times the player's current
        // speed. The 300-ahead removal is checked on every step after that.
        if (Time_Lift >= Time_Lift_setting && !turnmax)
        {
            gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed * speechange;
            gameObject.GetComponent<NpcControl>().speed = gameObject.GetComponent<NpcControl>().maxSpeed;
            // liftTimemath, in this frame or the next, replaces leving with stop. That ends the
            // detector and hitCD calls, so the car keeps the speed set here.
            np_2 = NPC2state.leving;
            turnmax = true;
        }
        if (turnmax && gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z >= 300)
        {
            Destroy(gameObject);
        }
        liftTimemath();
    }
    /// <summary>
    /// Example with a setting of 30: the timer grows while it is at most 30 and ends slightly above
    /// 30. Because this runs last in Update, each later call then overrides any earlier state with
    /// stop.
    /// </summary>
    void liftTimemath()
    {
        if (Time_Lift <= Time_Lift_setting)
        {
            Time_Lift += Time.deltaTime;
        }
        else
        { 
            np_2 = NPC2state.stop;
        }

    }
    void detector(double distance_buttom,double distance_leftandright)
    {
        // Chase phase, re-evaluated every frame while the car is behind the player. The lane calls
        // repeat each frame until the wheelIDs match and the state becomes holding.
        if (gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z && np_2 == NPC2state.impact_butoom)
        {
            gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
            gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speedchange_accelerate;  //speedchange_accelerate初始设置为1.6f，使得两车在碰撞前相距差距不太大
            if (this.gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID)   //碰撞车所在车道较玩家车辆车道序列较大
            { this.gameObject.GetComponent<NpcControl>().CollideWheelLeft();}
            else if (this.gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID) //碰撞车所在车道较玩家车辆车道序列较小
            { this.gameObject.GetComponent<NpcControl>().CollideWheelRight();}
            else if (this.gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID)  //碰撞车所在车道较玩家车辆车道序列一致
            {
                np_2 = NPC2state.holding; }
        }
        else
        {
            // Any state other than impact_butoom lands here. holding therefore turns into moving
            // on the next frame even while the car is still behind, and it keeps the 1.6 times max
            // speed from the chase.
            if (np_2 == NPC2state.holding)
            {

                np_2 = NPC2state.moving;
            }
            // Once the moving car reaches the player's z, it is marked finished and given 0.5
            // below the player's max speed so the player draws level again; player max 20 gives
            // 19.5.
            if (gameObject.GetComponent<NpcControl>().transform.position.z >= StaticInfo.brain.carContorl.transform.position.z && np_2 == NPC2state.moving && isfinish == 0)
            {
                isfinish = 1;
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.5f;
            }
            // When the player is level or ahead again, the car matches the player's max speed and
            // begins the hitcd wait.
            if (gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z && np_2 == NPC2state.moving && isfinish == 1)
            {
                gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
                np_2 = NPC2state.hitcd;

            }

            // A difference of at most 2.5 includes every position behind the player, so only being
            // more than 2.5 ahead skips the swerve.
            if (np_2 ==  NPC2state.impact_LeftandRtightl)
            { 
                if (gameObject.GetComponent<NpcControl>().transform.position.z ==  StaticInfo.brain.carContorl.transform.position.z || (gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z) <= 2.5f)
                {
                    // temp is 0..99. Equal wheelIDs choose neither branch and leave the state
                    // unchanged, so the roll repeats on the next frame.
                    int temp = UnityEngine.Random.Range(0, 100);
                    if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID)
                    {
                        if (temp > 100 - hitRate)
                        {
                            this.GetComponent<NpcControl>().CollideWheelLeft();

                            np_2 = NPC2state.doingbehavied;
                        }
                        else
                        {

                            np_2 = NPC2state.hitcd;
                        }
                    }
                    else if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID)

                    {
                        if (temp > 100 - hitRate)
                        {
                            this.GetComponent<NpcControl>().CollideWheelRight();

                            np_2 = NPC2state.doingbehavied;
                        }
                        else
                        {
                            np_2 = NPC2state.hitcd;
                        }
                    }



                }
                else
                {
                    np_2 = NPC2state.hitcd;
                }


            }
        }
    }

    void detector_leftandright()
    {

    }
    /// <summary>
    /// Counts hitCD_setting_Time seconds, then requests a swerve check and resets. fellowPlayer
    /// runs on every hitcd frame, including the one that switches.
    /// </summary>
    void hitCD()
    {
        hitCD_Time += Time.deltaTime;
        if (hitCD_Time >= hitCD_setting_Time)
        {
            np_2 = NPC2state.impact_LeftandRtightl;
            hitCD_Time = 0;
        }
        fellowPlayer();
    }

    /// <summary>
    /// A gap over 10 sets a slow (0.6) or fast (1.6) multiple. That multiple clears once the z
    /// values come within 2.5. In idle the max speed is nudged by 0.01 to hold the car within
    /// 2.5 of the player.
    /// </summary>
    public void fellowPlayer()
    {
        // With player max 20, more than 10 ahead sets 12, and more than 10 behind (below) sets 32.
        if (gameObject.GetComponent<NpcControl>().transform.position.z >
            StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle)
        {
            if (gameObject.GetComponent<NpcControl>().transform.position.z -
                StaticInfo.brain.carContorl.transform.position.z > 10)
            {
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speedchange_slow;
                spn = speedchangenow.slow;
            }
        }
        if (gameObject.GetComponent<NpcControl>().transform.position.z <
            StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle)
        {
            if (StaticInfo.brain.carContorl.transform.position.z -
                gameObject.GetComponent<NpcControl>().transform.position.z > 10)
            {
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speedchange_accelerate;
                spn = speedchangenow.accelerate;
            }
        }
        // When this resets the multiple to idle, it also snaps speed to the player's max, and the
        // idle block below runs in the same call.
        if (spn != speedchangenow.idle)
        {
            if (Mathf.Abs(gameObject.GetComponent<NpcControl>().transform.position.z -
                           StaticInfo.brain.carContorl.transform.position.z) <= 2.5f)
            {
                gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
                spn = speedchangenow.idle;
            }
        }
        if (spn == speedchangenow.idle)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z > 2.5f)
            {
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed + 0.01f;
            }
            if (gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 2.5f)
            {
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.01f;
            }
            // Runs after the two nudges, so in the call where speed first reaches the player's
            // max, this 0.05 reduction overrides them.
            if (gameObject.GetComponent<NpcControl>().speed >= StaticInfo.brain.carContorl.maxSpeed && changfb == 0)
            {
                gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.05f;
                changfb = 1;
            }

        }

    }
    /// <summary>
    /// Gives the swerve setting_behaviorCD seconds before returning to moving, where the catch-up
    /// check can send the car back to hitcd.
    /// </summary>
    public void behaviorCD()
    {
        if (Now_behaviorCD < setting_behaviorCD)
        {
            Now_behaviorCD += Time.deltaTime;
        }
        else
        {
            np_2 = NPC2state.moving;
            
        }
    }
}
