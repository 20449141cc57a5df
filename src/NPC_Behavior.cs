/*
 * Carries out the NPC actions that the listener's states start, and ends each one by reopening the
 * matching latch on NPC_AIListeners and setting the NPC_Detector state back to idle. Attack, N2O,
 * overtake, dodge and lane change act inside the call made from their state's Enter. Impact only
 * sets impactBehavior, and Update then drives impactCat frame by frame until an abort check, a
 * lost target or the 3 second limit ends it. The first N2O also continues in Update as a timed
 * sequence. A QTE flag on CarControl, isInQTE or isQTEOperationTrue, cancels or skips most
 * actions.
 */
using UnityEngine;

public class NPC_Behavior : MonoBehaviour
    {
    /// <summary>
    /// Timer and step count for the first-N2O sequence that Update runs.
    /// </summary>
    private float N2OFirstTime = 0;
    private int N2OFirstNum = 0;
    /// <summary>
    /// 检测器
    /// </summary>
    public NPC_Detector nd;

    /// <summary>
    /// Set by N2o when the detector's N2OFirst is on, so that Update gives two more boosts.
    /// </summary>
    private bool turnonN2OFirst = false;
    /// <summary>
    /// 撞击时间
    /// </summary>
    public float impact_time=0;
    /// <summary>
    /// 撞击行为的开关
    /// </summary>
    public bool impactBehavior=false;
    /// <summary>
    /// 状态机
    /// </summary>
    public NPC_AIListeners nl;



    void Update()
    {

        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        // First-N2O sequence: N2o has already boosted once, a second boost comes once the timer
        // passes 0.5 s, and a third once it passes 1 s, giving three boosts in about one second.
        // Only then are the N2O latch, detector state and markers reset, so no other N2O roll
        // happens during the sequence.
        if (turnonN2OFirst)
        {
            N2OFirstTime += Time.deltaTime;
            if (N2OFirstTime > 0.5 && N2OFirstNum == 0)
            {
                GetComponent<NpcControl>().OpenAcceleration();
                N2OFirstNum++;
            }
            else if (N2OFirstTime > 1 && N2OFirstNum == 1)
            {
                GetComponent<NpcControl>().OpenAcceleration();
                N2OFirstNum = 0;
                turnonN2OFirst = false;

                nl.N2O_turnOn = true;

                nd.sn = NPC_Detector.stateCar_N2O.Idle;
                nl.init_allEvent_n();

            }


        }
        // impactCat runs only while no QTE is active; on every QTE frame the block below cancels
        // the impact and reopens its latch.
        if (impactBehavior&&!GetComponent<CarControl>().isInQTE)
        {
            impactCat();
        }
        if (GetComponent<CarControl>().isInQTE)
        {
            nd.sc = NPC_Detector.stateCar_impact.Idle;
            GetComponent<NpcControl>().continuousPressWheel = false;
            impact_time = 0;
            nd.Target = null;
            impactBehavior = false;
            nd.ds = NPC_Detector.DetectorStates.Idle;
            nl.impact_turnOn = true;
        }

    }

    /// <summary>
    /// One frame of an impact. Abort checks run in order: a lane change in progress,
    /// NpcControl.isOnlyOneCol off, a clashing action on a RAC or Dexterous car, an active dodge,
    /// the 3 second limit, and a side impact that has reached the detector's wheelID. Each abort
    /// clears the target, detector states and impactBehavior and reopens impact_turnOn. Only the
    /// limit and wheelID checks, and the lost-target exits below, also call init_allEvent_n.
    /// </summary>
    public void impactCat()//执行撞击行为的报告
    {
        if(nl.changeRoad_n == 1)
        {
            nd.sc = NPC_Detector.stateCar_impact.Idle;
            GetComponent<NpcControl>().continuousPressWheel = false;
            impact_time = 0;
            nd.Target = null;
            impactBehavior = false;
            nd.ds = NPC_Detector.DetectorStates.Idle;

            nl.impact_turnOn = true;
            return;
        }
        if (!gameObject.GetComponent<NpcControl>().isOnlyOneCol)
        {
            nd.sc = NPC_Detector.stateCar_impact.Idle;
            GetComponent<NpcControl>().continuousPressWheel = false;
            impact_time = 0;
            nd.Target = null;
            impactBehavior = false;
            nd.ds = NPC_Detector.DetectorStates.Idle;

            nl.impact_turnOn = true;
            return;
        }
        if (nl.N2O_n == 1 || nl.Dodge_n == 1 || nl.Attack_n == 1)
        {
            if (nd.cbl == NPC_Detector.CarBehavior_level.RAC || nd.cbl == NPC_Detector.CarBehavior_level.Dexterous)
            {
                nd.sc = NPC_Detector.stateCar_impact.Idle;
                GetComponent<NpcControl>().continuousPressWheel = false;
                impact_time = 0;
                nd.Target = null;
                impactBehavior = false;
                nd.ds = NPC_Detector.DetectorStates.Idle;

                nl.impact_turnOn = true;
                return;
            }
            
        }
        if(GetComponent<NPC_Detector>().sd != NPC_Detector.stateCar_Dodge.Idle)
        {
            nd.sc = NPC_Detector.stateCar_impact.Idle;
            GetComponent<NpcControl>().continuousPressWheel = false;
            impact_time = 0;
            nd.Target = null;
            impactBehavior = false;
            nd.ds = NPC_Detector.DetectorStates.Idle;

            nl.impact_turnOn = true;
            return;
        }
        impact_time += Time.deltaTime;
        if (impact_time > 3)
        {
            nl.init_allEvent_n();
            nd.sc = NPC_Detector.stateCar_impact.Idle;
            GetComponent<NpcControl>().continuousPressWheel = false;
            impact_time = 0;
            nd.Target = null;
            impactBehavior = false;
            nd.ds = NPC_Detector.DetectorStates.Idle;

            nl.impact_turnOn = true;
            return;
        }
        // A side impact ends when this car's wheelID equals the detector's wheelID; a straight
        // impact skips this check.
        if (nd.sc != NPC_Detector.stateCar_impact.straightimpact)
        {
            if (GetComponent<NpcControl>().wheelID == nd.wheelID)
            {
                nl.init_allEvent_n();
                nd.sc = NPC_Detector.stateCar_impact.Idle;
                GetComponent<NpcControl>().continuousPressWheel = false;
                impact_time = 0;
                nd.Target = null;
                impactBehavior = false;
                nd.ds = NPC_Detector.DetectorStates.Idle;

                nl.impact_turnOn = true;
                return;
            }
            
        }
        if (nd.sc == NPC_Detector.stateCar_impact.leftimpact)
        {
            // Steering is applied before the target check, so it also happens on the frame the
            // target is found missing.
            GetComponent<NpcControl>().ControlWheelLeft();//控制撞击的轮胎
            if (GetComponent<NPC_Detector>().Target == null)
            {
                nl.init_allEvent_n();
                nd.sc = NPC_Detector.stateCar_impact.Idle;
                GetComponent<NpcControl>().continuousPressWheel = false;
                impact_time = 0;
                nd.Target = null;
                impactBehavior = false;
                nd.ds = NPC_Detector.DetectorStates.Idle;


                nl.impact_turnOn = true;

                return;
            }
            // An NPC target is told to dodge left through its own detector, which that car's
            // DodgeEvent picks up; a target without NpcControl is left alone.
            if (GetComponent<NPC_Detector>().Target.GetComponent<NpcControl>() != null)//如果目标是npc值
            {
                NPC_Detector detector = GetComponent<NPC_Detector>().Target.GetComponent<NPC_Detector>();
                if (detector)
                {
                    detector.sd = NPC_Detector.stateCar_Dodge.DodgeLeft;//告诉目标 躲避
                }
            }
            else
            {
            }
        }
        else if (nd.sc == NPC_Detector.stateCar_impact.rightimpact)
        {

            GetComponent<NpcControl>().ControlWheelRight();//撞击轮胎
            if (GetComponent<NPC_Detector>().Target == null)
            {
                nl.init_allEvent_n();
                nd.sc = NPC_Detector.stateCar_impact.Idle;
                GetComponent<NpcControl>().continuousPressWheel = false;
                impact_time = 0;
                nd.Target = null;
                impactBehavior = false;
                nd.ds = NPC_Detector.DetectorStates.Idle;

                nl.impact_turnOn = true;
                return;
            }
            if (GetComponent<NPC_Detector>().Target != null)
            {
                if (GetComponent<NPC_Detector>().Target.GetComponent<NpcControl>() != null)
                {
                    NPC_Detector detector = GetComponent<NPC_Detector>().Target.GetComponent<NPC_Detector>();
                    if (detector)
                    {
                        detector.sd = NPC_Detector.stateCar_Dodge.DodgeRight;
                    }
                }
                else
                {

                }
            }
            

            
        }
        else if (nd.sc == NPC_Detector.stateCar_impact.straightimpact)
        {
            if (GetComponent<NPC_Detector>().Target == null)
            {
                nl.init_allEvent_n();
                nd.sc = NPC_Detector.stateCar_impact.Idle;
                GetComponent<NpcControl>().continuousPressWheel = false;
                impact_time = 0;
                nd.Target = null;
                impactBehavior = false;
                nd.ds = NPC_Detector.DetectorStates.Idle;

                nl.impact_turnOn = true;

                return;
            }
            // A straight impact acts only once. impact_time is set to 3 either way, so next frame
            // adds deltaTime, passes the limit and ends the impact with a full reset.
            if (calculate_intersect(gameObject, GetComponent<NPC_Detector>().Target))
            {
                GetComponent<NpcControl>().OpenAcceleration();
                impact_time = 3;
            }
            else
            {
                impact_time = 3;
            }
        }

    }

    /// <summary>
    /// 执行攻击行为
    /// </summary>
    public void attackCar()
    {
        // Both paths put the attack into CD; under a QTE the weapon is not fired.
        if (GetComponent<CarControl>().isQTEOperationTrue)//如果收到qte影响
        {
            nd.sa = NPC_Detector.stateCar_Attack.CD;
        }
        else
        {
            if (GetComponent<CarControl>().commonWeapon != null)
            {
                 GetComponent<CarControl>().FireCommonWeapon();
            }
            nd.sa = NPC_Detector.stateCar_Attack.CD;
        }

    }

    /// <summary>
    /// 执行增加动力
    /// </summary>
    public void N2o()
    {
           // Under a QTE no boost is given, and the N2O request is dropped with its latch
           // reopened.
           if(GetComponent<CarControl>().isQTEOperationTrue)
        {
            nl.N2O_turnOn = true;

            nd.sn = NPC_Detector.stateCar_N2O.Idle;
            nl.init_allEvent_n();
            return;
        }
        // The first N2O starts the timed sequence in Update and keeps the latch closed until that
        // sequence ends; later ones boost once and release at once.
        if (nd.N2OFirst)
        {
            GetComponent<NpcControl>().OpenAcceleration();

            turnonN2OFirst = true;
            nd.N2OFirst = false;
        }
        else
        {
            GetComponent<NpcControl>().OpenAcceleration();
            nl.N2O_turnOn = true;

            nd.sn = NPC_Detector.stateCar_N2O.Idle;
            nl.init_allEvent_n();
        }



    }

    /// <summary>
    /// 超车
    /// </summary>
    public void overTrack()
    {
        // Under a QTE only the detector's overtake state is cleared; otherwise OpenDodge is called
        // and the latch is reopened.
        if (GetComponent<CarControl>().isQTEOperationTrue)
        {
            nd.so = NPC_Detector.stateCar_Overtake.Idle;
            
        }
        else
        {
            GetComponent<NpcControl>().OpenDodge();
            nd.so = NPC_Detector.stateCar_Overtake.Idle;
            nl.overtake_turnOn = true;
             
        }
        

    }

    /// <summary>
    /// 仅仅是在躲避
    /// </summary>
    public void Dodge()
    {

        // Abort checks. CarControl.isOnlyOneCol off or an active QTE reopens the latch and resets
        // the markers. An impact marker on an Impact-level car, or a lane change in progress,
        // reopens the latch but leaves the markers set.
        if (!GetComponent<CarControl>().isOnlyOneCol)
        {
            nl.Dodge_turnOn = true;
            nd.sd = NPC_Detector.stateCar_Dodge.Idle;
            nl.init_allEvent_n();
            return;
        }
        if (GetComponent<CarControl>().isInQTE)
        {
            nl.Dodge_turnOn = true;
            nd.sd = NPC_Detector.stateCar_Dodge.Idle;
            nl.init_allEvent_n();
            return;
        }
        if (nl.impact_n == 1 && nd.cbl == NPC_Detector.CarBehavior_level.Impact)
        {
            nl.Dodge_turnOn = true;
            nd.sd = NPC_Detector.stateCar_Dodge.Idle;

            return;
        }
        if (nl.changeRoad_n == 1)
        {
            nl.Dodge_turnOn = true;
            nd.sd = NPC_Detector.stateCar_Dodge.Idle;

            return;
        }

        
        // Never moves past the ends: DodgeLeft is skipped at wheelID 0 and DodgeRight at wheelID
        // 4.
        if (nd.sd == NPC_Detector.stateCar_Dodge.DodgeLeft)
        {
            if(GetComponent<NpcControl>().wheelID != 0)
            {
                GetComponent<NpcControl>().CollideWheelLeft();
            }
        }
        if (nd.sd == NPC_Detector.stateCar_Dodge.DodgeRight)
        {
            if (GetComponent<NpcControl>().wheelID != 4)
            {
                GetComponent<NpcControl>().CollideWheelRight();
            }
        }
        nl.Dodge_turnOn = true;
        nd.sd = NPC_Detector.stateCar_Dodge.Idle;
        nl.init_allEvent_n();



    }

    /// <summary>
    /// 判断谁快
    /// </summary>
    /// <param name="self"></param>
    /// <param name="tagert"></param>
    /// <returns></returns>
    bool calculate_intersect(GameObject self, GameObject tagert)
    {
        // Returns false under a QTE or with no target, and true for any NPC target. For other
        // targets it returns true only if this car is behind and has the lower maxSpeed; for
        // example, own z 10 and maxSpeed 30 against target z 15 and maxSpeed 40 gives true.
        if (GetComponent<CarControl>().isQTEOperationTrue)
        {
            return false;
        }
        if (tagert != null)
        {
            if (tagert.GetComponent<NpcControl>() != null)
            {
                return true;
            }
            else
            {
                if (self.transform.position.z < tagert.transform.position.z && self.GetComponent<CarControl>().maxSpeed < tagert.GetComponent<CarControl>().maxSpeed)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    public void changeRoad()
    {
        // Skipped while a dodge or impact marker is set, or during a QTE.
        if (nl.Dodge_n == 1 || nl.impact_n == 1)
        {
            nl.changRoad_turnOn = true;
            nd.cr = NPC_Detector.ChangeRoad.Idel;
            
            return;
        }
        if (GetComponent<CarControl>().isInQTE)
        {
            nl.changRoad_turnOn = true;
            nd.cr = NPC_Detector.ChangeRoad.Idel;

            return;
        }
        // Random.Range(1, 3) returns 1 or 2, so each direction is picked about half the time. 1
        // prefers left and 2 prefers right, but at wheelID 0 or 4 the move goes the other way.
        int i = Random.Range(1, 3);
        if (i == 1)
        {
            nl.changeRoad_n = 1;
            if (GetComponent<NpcControl>().wheelID == 0)
            {
                GetComponent<NpcControl>().CollideWheelRight();
            }
            else
            {
                GetComponent<NpcControl>().CollideWheelLeft();
            }
            
            
        }
        else
        {
            nl.changeRoad_n = 1;
            if (GetComponent<NpcControl>().wheelID == 4)
            {
                GetComponent<NpcControl>().CollideWheelLeft();
            }
            else
            {
                GetComponent<NpcControl>().CollideWheelRight();
            }
        }
        // changeRoad_n is 1 only while this method runs, and it is cleared before returning.
        nl.changRoad_turnOn = true;
        nd.cr = NPC_Detector.ChangeRoad.Idel;
        nl.changeRoad_n = 0;

    }
}
