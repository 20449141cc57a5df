/*
 * Sets public state enums that control when an NPC car acts on other cars, and adjusts its max
 * speed. FixedUpdate first changes max speed relative to the player: slower when far ahead, faster
 * when far behind, restored in between. It then advances the lane change, N2O, attack and
 * detection timers. When the detection timer expires, DetectionAll scans brain.carLists by z
 * distance. Detectionimpact and AIstatehandle choose a Target and an impact side, DetectionN2o
 * decides on a boost, and DetectionAttack picks an AttackTarget. Player positions come from
 * StaticInfo.brain, while candidates come from the brain field.
 */
using UnityEngine;
using System.Collections.Generic;
using SmoothMoves;
using System;

public class NPC_Detector : MonoBehaviour
{
    public enum CarBehavior_level
    {
        Idle,
        RAC,
        Dexterous,
        Impact
    }
    public enum stateCar_impact
    {
        Idle,
        leftimpact,
        rightimpact,
        straightimpact,
        stop
    }
    public enum stateCar_Attack
    {
        Idle,
        Attack_front,
        Attack_Buttom,
        CD,
        stop
    }
    public enum DetectorStates
    {
        Idle,
        CD,
        Enter,
        Holding,
    }
    public enum stateCar_Overtake
    {
        Idle,
        overtake,
        CD,
        stop,
    }
    public enum ChangeRoad
    {
        Idel,
        changeRoad,
        stop,
        CD
    }
    public enum stateCar_N2O
    {
        Idle,
        N2O,
        CD,
        stop,
    }
    public enum stateCar_Dodge
    {
        Idle,
        DodgeLeft,
        DodgeRight,
        stop,
    }
    public enum stateCar_impact_s
    {
        idle,
        stopLeftandright,
        stopstraightimpact,
    }

    public enum stateCar_Attack_s
    {
        Idle,
        stopAttack_front,
        stopAttack_Buttom,
    }

    /// <summary>
    /// Chosen by Detectionimpact. A scan with no candidates leaves it unchanged, and while it is
    /// non-null DetectionAll moves ds to Holding instead of back to CD.
    /// </summary>
    public GameObject Target;
    /// <summary>
    /// Chosen by DetectionAttack from cars beeline to AttackArea units ahead or behind. Like
    /// Target, it keeps its value between scans.
    /// </summary>
    public GameObject AttackTarget;
    public stateCar_impact sc;
    public stateCar_impact_s ssc;
    public stateCar_N2O sn;
    public stateCar_Dodge sd;
    public stateCar_Attack sa;
    public stateCar_Attack_s ssa;
    public Brain brain;
    public CarBehavior_level cbl;
    public float CDTime;
    public DetectorStates ds;
    public float AttackCDTime;
    public ChangeRoad cr;
    public float AttackArea = 100;//攻击范围
    public float impact = 20;//碰撞范围
    public float N2OArea = 100;
    public float CDTime_Setting = 3;
    /// <summary>
    /// wheelID of the current Target, copied by AIstatehandle. It stays -1 until a target has been
    /// classified.
    /// </summary>
    public int wheelID = -1;
    public float AttackCD_settingTime = 10;
    private float changeRoad_CDTime;
    private float changeRoad_CDSettingTiem = 5f;
    private List<GameObject> Car_attackfront = new List<GameObject>();
    private List<GameObject> Car_attackbuttom = new List<GameObject>();
    /// <summary>
    /// Minimum z gap for an attack candidate; cars closer than this in either direction are
    /// skipped.
    /// </summary>
    public float beeline = 3;
    private List<GameObject> Cars = new List<GameObject>();
    private List<GameObject> Cars_100 = new List<GameObject>();
    public float N2OCD_settingTime = 30;
    public float N2Odistancefront = 200;
    public float N2OdistanceButtom = 200;
    /// <summary>
    /// With other cars ahead within N2OArea, a 0..99 roll above this value grants N2O, which is 49
    /// in 100 at 50.
    /// </summary>
    private float N2O_enter = 50;
    public stateCar_Overtake so;
    public float N2OCDTime;
    /// <summary>
    /// Max speed saved before FixedUpdate overrides it. 0 means nothing is saved, so it serves both
    /// as the stored value and as the flag for which branch may run.
    /// </summary>
    private float Maxspeed_temporary;

    /// <summary>
    /// Set only when N2OCD grants N2O because the car is more than N2OdistanceButtom behind; this
    /// class never clears it.
    /// </summary>
    public bool N2OFirst = false;
    void Start()
    {
        cbl = CarBehavior_level.Idle;
        so = stateCar_Overtake.Idle;
        ssc = stateCar_impact_s.idle;
        ssa = stateCar_Attack_s.Idle;
        
    }
    /// <summary>
    /// Speed adjustment comes first and the scans come last. Timer transitions made in this step,
    /// such as CD to Enter or an attack cooldown ending, therefore take effect in the same step.
    /// </summary>
    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame) { return; }

        // Slow-down: when the car is more than 100 ahead with nothing saved, its max speed is
        // stored and replaced by a fraction of the player's.
        if (Maxspeed_temporary == 0)  //原cd速度变化
        {
            if (this.gameObject.transform.position.z > StaticInfo.brain.carContorl.transform.position.z)
            {
                if (this.gameObject.transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 100)
                {
                    Maxspeed_temporary = this.GetComponent<NpcControl>().maxSpeed;       
                    // Range(1, 3) yields 1 or 2, so with player max 20 the car gets 16 or 14.
                    int o = UnityEngine.Random.Range(1, 3);
                    switch (o)
                    {
                        case 1:
                            this.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * 0.8f;   //交给思考！
                            break;
                        case 2:
                            this.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * 0.7f;
                            break;
                        case 3:
                            this.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * 0.5f;
                            break;
                    }
                    if (this.GetComponent<NpcControl>().maxSpeed > StaticInfo.brain.carContorl.maxSpeed)   //确定比基础速度低！
                    {
                        this.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.2f;
                    }
                }
            }
        }
        // Restore: a car with a saved speed that falls more than 20 behind gets it back and the
        // saved value is cleared. This lets the speed-up check below run in the same step.
        if (this.gameObject.transform.position.z <= StaticInfo.brain.carContorl.transform.position.z && Maxspeed_temporary != 0)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.transform.position.z > 20)
            {
                this.GetComponent<NpcControl>().maxSpeed = Maxspeed_temporary;
                Maxspeed_temporary = 0;
            }
        }


        // Speed-up: more than 100 behind, the car gets 1.3 times the larger of its own and the
        // player's max. With player max 20, an own max of 15 gives 26 and 25 gives 32.5.
        if ( this.gameObject.transform.position.z <= StaticInfo.brain.carContorl.transform.position.z && Maxspeed_temporary == 0)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.transform.position.z > 100)
            {
                 Maxspeed_temporary = this.GetComponent<NpcControl>().maxSpeed;
                 if (this.GetComponent<NpcControl>().maxSpeed < StaticInfo.brain.carContorl.maxSpeed)
                    {
                        this.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * 1.3f;
                    }
                    else
                    {
                        this.GetComponent<NpcControl>().maxSpeed = (this.GetComponent<NpcControl>().maxSpeed) * 1.3f;
                    }
                }
        }
        else if (this.gameObject.transform.position.z > StaticInfo.brain.carContorl.transform.position.z && Maxspeed_temporary != 0)
        {
            // Restores the own speed of a sped-up car once more than 50 ahead, but keeps the saved
            // value nonzero, so the slow-down above cannot fire again until the car falls back
            // behind.
            if (this.gameObject.transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 50 && this.GetComponent<NpcControl>().maxSpeed > StaticInfo.brain.carContorl.maxSpeed)
            {
                this.GetComponent<NpcControl>().maxSpeed = Maxspeed_temporary;
            }
        }
        



        // Idel only passes through to CD, and this class never moves cr out of changeRoad once it
        // is granted.
        if (cr == ChangeRoad.Idel)
        {
            cr = ChangeRoad.CD;
        }
        if (cr == ChangeRoad.CD)
        {
            changeRoadCDTime();
        }
        // Runs in every state except N2O, including Idle, so the N2O timer keeps counting while
        // the car waits for a scan.
        if (sn != stateCar_N2O.N2O)
        {
            N2OCD();
        }
        if (sa == stateCar_Attack.CD)
        {
            AttackCD();
        }
        // ds goes from Idle to CD, and from CD to Enter after CDTime_Setting seconds. DetectionAll
        // then moves it back to CD or on to Holding, and this class never leaves Holding.
        if (ds == DetectorStates.Idle)
        {
            ds = DetectorStates.CD;
        }
        if (ds == DetectorStates.CD)
        {
            CD();

        }
        // Overtake is flagged as soon as CheckAIExist returns true, and this class never resets it
        // to Idle.
        if (so == stateCar_Overtake.Idle)
        {
            DetectionoverTrack();
        }
        if (ds == DetectorStates.Enter)
        {
            DetectionAll();
        }

    }

    /// <summary>
    /// Each scan is gated by its own state, so one Enter step may run any mix of the three. Only
    /// the impact branch changes ds, so while sc is not Idle, ds stays Enter and this runs every
    /// step.
    /// </summary>
    private void DetectionAll()
    {

        if (sc == stateCar_impact.Idle)//碰撞检测
        {
            Detectionimpact(impact);
            AIstatehandle();
            if (this.Target == null)
            {
                ds = DetectorStates.CD;
            }
            else
            {

                ds = DetectorStates.Holding;

            }


        }
        if (sn == stateCar_N2O.Idle)
        {

            DetectionN2o(N2OArea);

        }
        if (sa == stateCar_Attack.Idle)
        {
            DetectionAttack(AttackArea);

        }
    }
    /// <summary>
    /// 检测攻击目标
    /// </summary>
    /// <param name="distance">攻击距离</param>
    private void DetectionAttack(float distance)
    {
        // Without a common weapon the attack goes straight to its AttackCD_settingTime cooldown
        // and is retried afterwards.
        if (this.gameObject.GetComponent<NpcControl>().commonWeapon == null)
        {
            sa = stateCar_Attack.CD;
            return;
        }
        if (brain.carLists == null) { return; }
        foreach (CarControl car in brain.carLists)
        {
            if (car != null)
            {
                if (car.gameObject.transform.position.z - this.transform.position.z <= distance)//前攻击
                {

                    if ((car.gameObject.transform.position.z - this.transform.position.z) >= beeline)
                    {

                        if ((car.gameObject.transform.position.z - this.transform.position.z) >= 0)
                        {
                            // Front candidates are taken while ssa is Idle or stopAttack_front,
                            // and rear ones below while it is Idle or stopAttack_Buttom.
                            if (ssa == stateCar_Attack_s.stopAttack_front || ssa == stateCar_Attack_s.Idle)
                            {
                                NpcControl tempNpc = this.GetComponent<NpcControl>();
                                if (car != tempNpc)
                                {
                                    Car_attackfront.Add(car.gameObject);
                                }
                            }
                        }
                    }
                }
                if (this.transform.position.z - car.gameObject.transform.position.z <= distance)//后攻击
                {
                    if ((this.transform.position.z - car.gameObject.transform.position.z) >= beeline)
                    {
                        if ((this.transform.position.z - car.gameObject.transform.position.z) >= 0)
                        {
                            if (ssa == stateCar_Attack_s.stopAttack_Buttom || ssa == stateCar_Attack_s.Idle)
                            {
                                NpcControl tempNpc = this.GetComponent<NpcControl>();
                                if (car != tempNpc)
                                {
                                    Car_attackbuttom.Add(car.gameObject);
                                }
                            }

                        }
                    }
                }

            }

        }

        // With no candidate sa stays Idle, so the scan repeats on the next Enter step.
        if (Car_attackfront.Count == 0 && Car_attackbuttom.Count == 0) { return; }

        // Range(1, 2) only returns 1, so any front candidate wins and rear candidates are used
        // only when none is ahead.
        int temp5 = UnityEngine.Random.Range(1, 2);
        if (temp5 == 1 && Car_attackfront.Count > 0)
        {
            int temp6 = 0;
            if (Car_attackfront.Count >1)
            {
            
                // The exclusive upper bound gives 0..Count-2, so with 3 candidates the index is 0
                // or 1.
                temp6 = UnityEngine.Random.Range(0, Car_attackfront.Count-1);
                AttackTarget = Car_attackfront[temp6];
            }
            else
            {
                AttackTarget = Car_attackfront[temp6];
            
            }

            sa = stateCar_Attack.Attack_front;
        }
        else if (Car_attackbuttom.Count > 0)
        {

            int temp7 = 0;
            if (Car_attackbuttom.Count > 1)
            {

                temp7 = UnityEngine.Random.Range(0, Car_attackbuttom.Count - 1);
                AttackTarget = Car_attackbuttom[temp7];
                
            }
            else
            {
                AttackTarget = Car_attackbuttom[temp7];
            }

            sa = stateCar_Attack.Attack_Buttom;
        }

        // Both lists are fields reused by every scan, so they are emptied before the next one.
        if (Car_attackfront.Count != 0)
        {
            Car_attackfront.Clear();

        }
        if (Car_attackbuttom.Count != 0)
        {
            Car_attackbuttom.Clear();
        }

        // An unset or destroyed AttackTarget tests false through Unity's object check and sends
        // the attack to cooldown.
        if (!AttackTarget)
        {
            sa = stateCar_Attack.CD;
            return;
        }
    }
    /// <summary>
    /// Counts AttackCD_settingTime seconds, then makes the attack scan available again.
    /// </summary>
    private void AttackCD()
    {
        AttackCDTime += Time.deltaTime;
        if (AttackCDTime >= AttackCD_settingTime)
        {
            sa = stateCar_Attack.Idle;
            AttackCDTime = 0;
        }
    }
    /// <summary>
    /// Collects cars 0 to distance ahead in any lane, plus cars 0 to 5 behind in another lane,
    /// subject to the ssc blocks, then picks one as Target.
    /// </summary>
    private void Detectionimpact(float distance)
    {
        if (brain == null) { return; }
        if (brain.carLists  == null) { return; }
        foreach (CarControl car in brain.carLists)
        {
            // A null entry ends the method before any target is chosen.
            if (car == null)
            {
                return;
            }
            if (car.gameObject.transform.position.z - this.transform.position.z <= distance)
            {
                if ((car.gameObject.transform.position.z - this.transform.position.z) >= 0)
                {
                    NpcControl tempNpc = this.GetComponent<NpcControl>();
                    if (car != tempNpc)
                    {
                        if (car.wheelID == tempNpc.wheelID)
                        {
                            // stopstraightimpact blocks same-lane candidates, while
                            // stopLeftandright blocks other-lane ones both ahead and behind.
                            if (ssc != stateCar_impact_s.stopstraightimpact)
                            {
                                Cars.Add(car.gameObject);
                            }

                        }
                        else if (car.wheelID > tempNpc.wheelID)
                        {
                            if (car.wheelID - tempNpc.wheelID >= 1)
                            {
                                if (ssc != stateCar_impact_s.stopLeftandright)
                                {
                                    Cars.Add(car.gameObject);
                                }
                            }
                        }
                        else if (car.wheelID < tempNpc.wheelID)
                        {
                            if (tempNpc.wheelID - car.wheelID >= 1)
                            {
                                if (ssc != stateCar_impact_s.stopLeftandright)
                                {
                                    Cars.Add(car.gameObject);                                  
                                }
                            }
                        }
                    }
                    // Any car in the ahead range skips the behind check, including this car at gap
                    // 0, so a car level with this one is judged as ahead.
                    continue;
                }
            }

            if (this.transform.position.z - car.gameObject.transform.position.z <= 5)
            {
                if ((this.transform.position.z - car.gameObject.transform.position.z) >= 0)
                {
                    NpcControl tempNpc = this.GetComponent<NpcControl>();
                    if (car.wheelID > tempNpc.wheelID)
                    {
                        if (car.wheelID - tempNpc.wheelID >= 1)
                        {
                            if (ssc != stateCar_impact_s.stopLeftandright)
                            {
                                Cars.Add(car.gameObject);
                            }

                        }
                    }
                    else if (car.wheelID < tempNpc.wheelID)
                    {
                        if (tempNpc.wheelID - car.wheelID >= 1)
                        {
                            if (ssc != stateCar_impact_s.stopLeftandright)
                            {
                                Cars.Add(car.gameObject);
                            }
                        }
                    }
                }
            }

        }
        
        // Without candidates Target keeps its previous value.
        if (Cars.Count == 0)
        {
            return;
        }

        int temp = 0;
        // One or two candidates pick the first listed. More use Range(0, Count-1), so 4 candidates
        // give index 0..2.
        if (Cars.Count >2)
        {
            
            temp = UnityEngine.Random.Range(0, Cars.Count-1);
            Target = Cars[temp];
            
            
        }
        else {
            Target = Cars[temp];
            
        }
        
        Cars.Clear();

    }
    /// <summary>
    /// An empty road within distance ahead always grants N2O; otherwise a roll chooses between N2O
    /// and CD.
    /// </summary>
    private void DetectionN2o(float distance)
    {
        if (sn == stateCar_N2O.CD) { return; }
        if (brain == null) { return; }
        if (brain.carLists == null) { return; }
        foreach (CarControl car in brain.carLists)
        {
            // A null entry stops the scan but keeps the cars already collected.
            if (car == null)
            {
                break;
            }
            if (car.gameObject.transform.position.z - this.transform.position.z <= distance)
            {
                if ((car.gameObject.transform.position.z - this.transform.position.z) >= 0 && car != this.GetComponent<NpcControl>())
                {

                    Cars_100.Add(car.gameObject);
                }


            }
        }
        if (Cars_100.Count == 0)
        {
            
            sn = stateCar_N2O.N2O;
            return;

        }
       else if (Cars_100.Count != 0)
        {
            // A roll of 51..99 grants N2O, while 0..50 sets CD and N2OCD later brings the state
            // back.
            int temp = UnityEngine.Random.Range(0, 100);
            if (temp > N2O_enter)
            {
                sn = stateCar_N2O.N2O;

            }
            else 
            {
                sn = stateCar_N2O.CD;
                Cars_100.Clear();
            }

        }

    }
    /// <summary>
    /// More than N2Odistancefront ahead resets to Idle without counting, and more than
    /// N2OdistanceButtom behind grants N2O at once. In between, the timer grants it after
    /// N2OCD_settingTime seconds; with defaults, 250 behind gives N2O immediately.
    /// </summary>
    private void N2OCD()
    {
    
        if (this.gameObject.transform.position.z > StaticInfo.brain.carContorl.transform.position.z)
        {
            if (this.gameObject.transform.position.z - StaticInfo.brain.carContorl.transform.position.z > N2Odistancefront)
            {
                sn = stateCar_N2O.Idle;
                return;
            }
        }
        if (this.gameObject.transform.position.z < StaticInfo.brain.carContorl.transform.position.z)
        {
            if (StaticInfo.brain.carContorl.transform.position.z - this.gameObject.transform.position.z > N2OdistanceButtom)
            {
                sn = stateCar_N2O.N2O;
                N2OFirst = true;
                return;
            }

        }
        N2OCDTime += Time.deltaTime;
        if (N2OCDTime >= N2OCD_settingTime)
        {
            sn = stateCar_N2O.N2O;
            N2OCDTime = 0;
        }
        

    }
    private void DetectionoverTrack()
    {
        if (this.gameObject.GetComponent<NpcControl>().CheckAIExist())
        {
            so = stateCar_Overtake.overtake;
        }
    }
    private void Circumstances_Special()
    {
        

    }
    /// <summary>
    /// After CDTime_Setting seconds, 3 by default, ds becomes Enter and FixedUpdate runs
    /// DetectionAll in the same step.
    /// </summary>
    private void CD()
    {
        CDTime += Time.deltaTime;
        if (CDTime >= CDTime_Setting)
        {
            ds = DetectorStates.Enter;
            CDTime = 0;

        }
    }
    /// <summary>
    /// Classifies Target by lane: an equal wheelID is straightimpact, a higher one rightimpact and
    /// a lower one leftimpact, so own 2 and target 3 gives rightimpact. NpcControl is preferred,
    /// and the target is expected to carry it or CarControl.
    /// </summary>
    private void AIstatehandle()
    {
        if (this.Target == null)
        {
            sc = stateCar_impact.Idle;
            return;
        }
        if (this.Target.GetComponent<NpcControl>() != null)
        {
            NpcControl car = this.Target.GetComponent<NpcControl>();
            wheelID = car.wheelID;

            if (car.wheelID == this.GetComponent<NpcControl>().wheelID)
            {
                sc = stateCar_impact.straightimpact;
            }
            else if (car.wheelID > this.GetComponent<NpcControl>().wheelID)
            {
                sc = stateCar_impact.rightimpact;
            }
            else if (car.wheelID < this.GetComponent<NpcControl>().wheelID)
            {
                sc = stateCar_impact.leftimpact;
            }
        }
        else
        {
            CarControl car = this.Target.GetComponent<CarControl>();
            wheelID = car.wheelID;

            if (car.wheelID == this.GetComponent<NpcControl>().wheelID)
            {
                sc = stateCar_impact.straightimpact;
            }
            else if (car.wheelID > this.GetComponent<NpcControl>().wheelID)
            {
                sc = stateCar_impact.rightimpact;
            }
            else if (car.wheelID < this.GetComponent<NpcControl>().wheelID)
            {
                sc = stateCar_impact.leftimpact;
            }
        }
    }
    /// <summary>
    /// After changeRoad_CDSettingTiem seconds the timer restarts either way. Permission is granted
    /// only when not overtaking; otherwise the check repeats every period.
    /// </summary>
    private void changeRoadCDTime()
    {
        if (changeRoad_CDTime < changeRoad_CDSettingTiem)
        {
            changeRoad_CDTime += Time.deltaTime;
        }
        else
        {
            if (so != stateCar_Overtake.overtake)
            {
                changeRoad_CDTime = 0;
                cr = ChangeRoad.changeRoad;
            }
            else
            {
                changeRoad_CDTime = 0;

            }
            
        }
    }

}
