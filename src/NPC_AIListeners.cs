/*
 * Decides when an NPC car starts one of its actions and runs those actions through a small
 * stack-based state machine. Each frame, Update first advances ProcessEvent, then reads the
 * NPC_Detector states and, for raised requests, rolls against shuffled 100-entry tables that Rate
 * builds once in Start. A successful roll pushes the matching NPC_AI_Base object onto the front of
 * NPCState_List and sets the machine to Enter. ProcessEvent then calls that object's Enter, which
 * forwards to NPC_Behavior, and pops entries until only the Init entry is left. The *_turnOn flags
 * are latches shared with NPC_Behavior, which reopens them when an action finishes or is
 * abandoned.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// One state of the machine. Enter receives the NPC_Behavior that does the actual work. Process and
/// Exit receive the listener so they can set its Npcstate_now. The shown states keep no fields, so
/// NPCState_List can hold the same instance more than once.
/// </summary>
public abstract class NPC_AI_Base
    {
    /// <summary>
    /// 初始化
    /// </summary>
        public abstract void Init();
        /// <summary>
        /// 进入状态事件
        /// </summary>
        /// <param name="behavior"></param>
        public abstract void Enter(NPC_Behavior behavior);
    /// <summary>
    /// 离开事件
    /// </summary>
    /// <param name="Listener"></param>
        public abstract void Exit(NPC_AIListeners Listener);
    /// <summary>
    /// 状态处理
    /// </summary>
    /// <param name="Listener"></param>
        public abstract void Process(NPC_AIListeners Listener);
    }

/// <summary>
/// 状态机
/// </summary>
  [RequireComponent(typeof(NPC_Detector))]
    [RequireComponent(typeof(NPC_Behavior))]
    public class NPC_AIListeners : MonoBehaviour
    {
        /// <summary>
        /// Stack of pending states, with the front at index 0. Start puts the Init state in as the
        /// bottom entry, and ProcessEvent relies on it staying there, since Init's Exit is what
        /// sets the machine back to Idle.
        /// </summary>
        public List<NPC_AI_Base> NPCState_List;
    private NPC_Behavior_impact npc_impact;
        private NPC_Behavior_Init npc_init;
        private NPC_Behavior_Attack npc_attack;
        private NPC_behavior_N2o npc_n2o;
        private NPC_Behavior_Dodge npc_dodge;
        private NPC_Behavior_changRoad npc_changeroad;
        private NPC_Behavior_OverTake npc_overcheck;
    /// <summary>
    /// Maps each UnitState to the single instance created in Start; the *Even methods insert these
    /// shared instances into NPCState_List.
    /// </summary>
    public Dictionary<UnitState, NPC_AI_Base> stateDic { get; set; }

    /// <summary>
    /// Phase of ProcessEvent. Idle does nothing, Enter runs the front state's Enter, Switch chooses
    /// between the next queued state and leaving, and Exit pops the finished state.
    /// </summary>
    public enum NPC_AIState
        {
            Idle,
            Enter,
            Switch,
            Exit
        }

        public NPC_AIState Npcstate_now { get; set; }

        public enum UnitState
        {
            Idle,
            Attack,
            OverTake,
            Impact,
            N2o,
            Dodge,
            changRoad,
    }

    public NPC_Behavior behavior;
    public NPC_Detector nd;
    /// <summary>
    /// Percent chances out of 100 that Start passes to Rate. For example, impact_Rate 20 gives an
    /// impact table with 20 ones and 80 zeros. The tables are built only once, so changing these
    /// after Start has no effect.
    /// </summary>
    public int impact_Rate = 20;
    public int attack_Rate = 50;
    public int N2o_Rate = 50;
    /// <summary>
    /// These two have no initializer, so they are 0 unless set on the component, and with 0 every
    /// roll on their table fails.
    /// </summary>
    public int Dodge_impactRate;
    public int changeRoad_rate;
    public int overtake_rate = 50;
    /// <summary>
    /// Latches. An event method closes its latch before rolling and reopens it on a failed roll;
    /// after a success NPC_Behavior reopens it when the action ends, so one detector signal does
    /// not queue the same action on every frame.
    /// </summary>
    public bool Dodge_turnOn;
    public bool impact_turnOn = true;

    public bool N2O_turnOn = true;

    public bool Attack_turnOn = true;

    public bool changRoad_turnOn = true;

    public bool overtake_turnOn = true;

    /// <summary>
    /// Action markers: set to 1 when the matching action is queued and cleared by init_allEvent_n.
    /// NPC_Behavior reads them to drop clashing actions; for example, impactCat abandons an impact
    /// on a RAC or Dexterous car while N2O_n, Dodge_n or Attack_n is 1.
    /// </summary>
    public int impact_n=0;

    public int N2O_n=0;

    public int Dodge_n=0;

    public int Attack_n=0;

    /// <summary>
    /// Not cleared by init_allEvent_n; NPC_Behavior.changeRoad sets it and clears it itself.
    /// </summary>
    public int changeRoad_n=0;
    /// <summary>
    /// Scratch list that Rate uses to build each table; with rates of at most 100 it is empty again
    /// after each table is drawn.
    /// </summary>
    public System.Collections.ArrayList temporary_List = new System.Collections.ArrayList();
    /// <summary>
    /// The six roll tables each hold 100 boxed ints, 1 or 0, in shuffled order, which is why the
    /// event methods can cast their entries to int.
    /// </summary>
    public System.Collections.ArrayList impact_Rate_arraylist = new System.Collections.ArrayList();
    public System.Collections.ArrayList attack_Rate_arraylist = new System.Collections.ArrayList();
    public System.Collections.ArrayList N2o_Rate_arraylist = new System.Collections.ArrayList();
    public System.Collections.ArrayList Dodge_impactTate_arraylist = new System.Collections.ArrayList();
    public System.Collections.ArrayList chageRoad_rate_arraylist = new System.Collections.ArrayList();
    public System.Collections.ArrayList overtak_rate_arraylist = new System.Collections.ArrayList(); 
    private void Start()
        {
        
        
        // Dodge_turnOn has no initializer, unlike the other latches, so Start opens it here.
        Dodge_turnOn = true;
      
 
        npc_init = new NPC_Behavior_Init();
            npc_impact = new NPC_Behavior_impact();
            npc_attack = new NPC_Behavior_Attack();
            npc_n2o = new NPC_behavior_N2o();
        npc_dodge = new NPC_Behavior_Dodge();
        npc_changeroad = new NPC_Behavior_changRoad();
        npc_overcheck = new NPC_Behavior_OverTake();
        // The list starts with only the Init state, which stays at the bottom of the stack.
        NPCState_List = new List<NPC_AI_Base>();
            stateDic = new Dictionary<UnitState, NPC_AI_Base>();
            NPCState_List.Add(npc_init);
            stateDic[UnitState.Idle] = npc_init;
            stateDic[UnitState.Impact] = npc_impact;
            stateDic[UnitState.Attack] = npc_attack;
            stateDic[UnitState.N2o] = npc_n2o;
        stateDic[UnitState.Dodge] = npc_dodge;
        stateDic[UnitState.changRoad] = npc_changeroad;
        stateDic[UnitState.OverTake] = npc_overcheck;

        // Runs after the fields are read, so the tables use whatever rates the component holds at
        // Start.
        Rate(impact_Rate,attack_Rate,N2o_Rate,Dodge_impactRate,changeRoad_rate,overtake_rate);
        }

    /// <summary>
    /// Advances the machine by one phase per call. Trace for one attack: the list is [Init], and
    /// attackEven makes it [Attack, Init] with phase Enter. Next frame, Attack.Enter fires and sets
    /// Switch. The frame after, Count is 2, so the phase becomes Exit. Then Attack is removed, only
    /// Init is left, and its Exit sets Idle.
    /// </summary>
    public void ProcessEvent()
    {
        switch (Npcstate_now)
        {
            case NPC_AIState.Idle:
                break;
            case NPC_AIState.Enter:
                NPCState_List[0].Enter(behavior);
                Npcstate_now = NPC_AIState.Switch;
                break;
            case NPC_AIState.Switch:
                // Three or more entries means another queued state sits under the finished one.
                // The finished state is dropped and the next one's Process sets Enter, so it runs
                // on the following call. For example, [Dodge, Attack, Init] becomes [Attack, Init]
                // and Attack is entered next, so the most recently queued state runs first.
                if (NPCState_List.Count >= 3)
                {
                    NPCState_List.RemoveAt(0);
                    NPCState_List[0].Process(this);
                }
                else
                {
                    Npcstate_now = NPC_AIState.Exit;
                }
                break;
            // Pops the finished state; when only Init is left, its Exit returns the machine to
            // Idle.
            case NPC_AIState.Exit:
                NPCState_List.RemoveAt(0);
                if(NPCState_List.Count > 1)
                {

                }
                else
                {
                    NPCState_List[0].Exit(this);
                }
               
                break;
            default:
                break;
        }

    }



    /// <summary>
    /// ProcessEvent runs before the detector checks, so a state queued in this frame is entered on
    /// the next frame. An active overtake signal blocks every other check, and impact and N2O are
    /// considered only while no dodge is signalled. The checks are separate ifs, so several actions
    /// can be queued in one frame and then run newest first.
    /// </summary>
    private void Update()
        {

        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        ProcessEvent();
        if(nd.so == NPC_Detector.stateCar_Overtake.overtake)
        {
            overtake();
        }
        if(nd.sa == NPC_Detector.stateCar_Attack.Attack_front && nd.so !=NPC_Detector.stateCar_Overtake.overtake)
        {
            AttackEvent();
        }
        // Any dodge state other than Idle or stop counts as a dodge request.
        if(nd.sd != NPC_Detector.stateCar_Dodge.Idle && nd.sd != NPC_Detector.stateCar_Dodge.stop && nd.so != NPC_Detector.stateCar_Overtake.overtake)
        {
            DodgeEvent();
        }
        if(nd.sd == NPC_Detector.stateCar_Dodge.Idle && nd.so != NPC_Detector.stateCar_Overtake.overtake)
        {
            if(nd.sc != NPC_Detector.stateCar_impact.Idle && impact_turnOn)
            {
                impactEvent();
            }

            if(nd.sn == NPC_Detector.stateCar_N2O.N2O)
            {
                N2OEvent();
            }

        }
        if(nd.cr == NPC_Detector.ChangeRoad.changeRoad && nd.so != NPC_Detector.stateCar_Overtake.overtake)
        {
            changeRoadEvent();
        }

        }


    /// <summary>
    /// Each *Even method pushes its shared state to the front of the stack and restarts the machine
    /// at Enter, whatever phase it was in.
    /// </summary>
    void impactEven()
        {
            Npcstate_now = NPC_AIState.Enter;
            NPCState_List.Insert(0, stateDic[UnitState.Impact]);
        }
    void attackEven()
    {
        Npcstate_now = NPC_AIState.Enter;
        NPCState_List.Insert(0, stateDic[UnitState.Attack]);
    }
    void N2oEven()
    {
        Npcstate_now = NPC_AIState.Enter;
        NPCState_List.Insert(0, stateDic[UnitState.N2o]);
    }
    void overTrackEven()
    {
        Npcstate_now = NPC_AIState.Enter;
        NPCState_List.Insert(0, stateDic[UnitState.OverTake]);
    }

    void DodgeEven()
    {
        Npcstate_now = NPC_AIState.Enter;
        NPCState_List.Insert(0, stateDic[UnitState.Dodge]);
    }
    void changreRoadEven()
    {
        Npcstate_now = NPC_AIState.Enter;
        NPCState_List.Insert(0, stateDic[UnitState.changRoad]);
    }
    /// <summary>
    /// 撞击事件如果满足撞击条件就发生该策略
    /// </summary>
    void impactEvent()
    {
        if (impact_turnOn)
        {
            impact_turnOn = false;
            // The int overload of Random.Range excludes the upper bound, so the index runs from 0
            // to 98. With impact_Rate 20, about one roll in five hits a 1.
            int i = UnityEngine.Random.Range(0, 99);
            if ((int)impact_Rate_arraylist[i] == 1)
            {
                impactEven();
                impact_n = 1;

            }
            else
            {

                // Failed roll: reopens the latch and clears the detector's impact state, target
                // and detector state, so a new request can be raised.
                impact_turnOn = true;
                nd.sc = NPC_Detector.stateCar_impact.Idle;
                nd.Target = null;
                nd.ds = NPC_Detector.DetectorStates.Idle;
            }
        }
        }

    void N2OEvent()
    {
        if (N2O_turnOn)
        {
            // The first N2O request is queued without a roll, and NPC_Behavior.N2o then starts its
            // timed three-boost sequence.
            if (nd.N2OFirst)
            {
                N2oEven();
                N2O_n = 1;
                N2O_turnOn = false;
            }
            else
            {
                // Closed before rolling; after a successful roll it stays closed until
                // NPC_Behavior.N2o reopens it.
                N2O_turnOn = false;
                int i = UnityEngine.Random.Range(0, 99);
                if ((int)N2o_Rate_arraylist[i] == 1)
                {
                    if (nd.sd == NPC_Detector.stateCar_Dodge.Idle)
                    {
                        N2oEven();
                        N2O_n = 1;

                    }
                    else
                    {
                        N2O_turnOn = true;
                        nd.sn = NPC_Detector.stateCar_N2O.Idle;
                    }

                }
                else
                {
                    N2O_turnOn = true;
                    nd.sn = NPC_Detector.stateCar_N2O.Idle;
                }

            }


        }
        }


    /// <summary>
    /// Lets a caller ask this NPC to dodge a player car. s is "left" or "right", wheelID_Player is
    /// the other car's wheelID, and ponitz is its z position. Nothing happens while dodging is
    /// stopped or a dodge is already set; otherwise it rolls on the dodge table. Unlike DodgeEvent,
    /// it ignores Dodge_turnOn and writes the dodge direction into the detector itself before
    /// queuing.
    /// </summary>
    public void Dodgeplayer(string s,int wheelID_Player,float ponitz)
    {
        if (nd.sd == NPC_Detector.stateCar_Dodge.stop)
        {

        }
        else
        {
            if (nd.sd == NPC_Detector.stateCar_Dodge.DodgeLeft || nd.sd == NPC_Detector.stateCar_Dodge.DodgeRight)
            {

            }
            else
            {
                int i = UnityEngine.Random.Range(0, 99);
                if ((int)Dodge_impactTate_arraylist[i] == 1)
                {
                    // The z gap must be strictly between 0 and 5 in either direction. For example,
                    // own z 12 with ponitz 9 passes with a gap of 3, while equal z or a gap of
                    // exactly 5 fails.
                    if ((gameObject.transform.position.z > ponitz && gameObject.transform.position.z - ponitz < 5 && gameObject.transform.position.z - ponitz >0)||(ponitz > gameObject.transform.position.z && ponitz-gameObject.transform.position.z <5 && ponitz - gameObject.transform.position.z >0))
                    {
                        // wheelID 0 and 4 are excluded; NPC_Behavior treats these two values as
                        // the ends, turning the other way or skipping the move there.
                        if (gameObject.GetComponent<NpcControl>().wheelID != 0 && gameObject.GetComponent<NpcControl>().wheelID != 4)
                        {
                            switch (s)
                            {
                                case "left":
                                    // Dodges left only when the player's wheelID is one higher,
                                    // for example own 2 and player 3. Any other string matches no
                                    // case and does nothing.
                                    if (gameObject.GetComponent<NpcControl>().wheelID + 1 == wheelID_Player)
                                    {
                                        nd.sd = NPC_Detector.stateCar_Dodge.DodgeLeft;
                                        DodgeEven();
                                        Dodge_n = 1;
                                    }
                                    break;
                                case "right":
                                    // Dodges right when its own wheelID is one higher than the
                                    // player's, for example own 3 and player 2.
                                    if (gameObject.GetComponent<NpcControl>().wheelID == wheelID_Player + 1)
                                    {
                                        nd.sd = NPC_Detector.stateCar_Dodge.DodgeRight;
                                        DodgeEven();
                                        Dodge_n = 1;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Handles a dodge requested through the detector, including one written into this car's
    /// detector by another NPC's impactCat. A failed roll clears the dodge state back to Idle.
    /// </summary>
    void DodgeEvent()
    {
        if (Dodge_turnOn)
        {
            Dodge_turnOn = false;
            int i = UnityEngine.Random.Range(0, 99);
            if ((int)Dodge_impactTate_arraylist[i] == 1)
            {
                DodgeEven();
                Dodge_n = 1;

            }
            else
            {

                Dodge_turnOn = true;
                nd.sd = NPC_Detector.stateCar_Dodge.Idle;
            }
        }
       
    }

    /// <summary>
    /// On a failed roll the attack state goes to CD rather than Idle, the same value
    /// NPC_Behavior.attackCar sets after firing.
    /// </summary>
    void AttackEvent()
    {
        if (Attack_turnOn)
        {
            Attack_turnOn = false;
            int i = UnityEngine.Random.Range(0, 99);
            if ((int)attack_Rate_arraylist[i] == 1)
            {
                attackEven();
                Attack_n = 1;

            }
            else
            {

                Attack_turnOn = true;
                nd.sa = NPC_Detector.stateCar_Attack.CD;

            }
        }
    }

    /// <summary>
    /// A failed roll resets cr to Idel; a success leaves the latch closed until
    /// NPC_Behavior.changeRoad reopens it.
    /// </summary>
    void changeRoadEvent()
    {
        if (changRoad_turnOn)
        {
            changRoad_turnOn = false;
            int i = UnityEngine.Random.Range(0, 99);
            if ((int)chageRoad_rate_arraylist[i] == 1)
            {
                changreRoadEven();
            }
            else
            {
                changRoad_turnOn = true;
                nd.cr = NPC_Detector.ChangeRoad.Idel;
            }
        }
    }

    /// <summary>
    /// The other checks in Update do not block a queued overtake; instead an active overtake blocks
    /// them.
    /// </summary>
    void overtake()
    {
        if (overtake_turnOn)
        {
            overtake_turnOn = false;
            int i = UnityEngine.Random.Range(0, 99);
            if ((int)overtak_rate_arraylist[i] == 1)
            {
                overTrackEven();
            }
            else
            {
                overtake_turnOn = true;
                nd.so = NPC_Detector.stateCar_Overtake.Idle;
            }
        }

    }
    /// <summary>
    /// Clears the markers NPC_Behavior uses to detect clashing actions; changeRoad_n is left alone.
    /// </summary>
    public void init_allEvent_n()
    {
        impact_n = 0;
        N2O_n = 0;
        Dodge_n = 0;
        Attack_n = 0;
    }
    /// <summary>
    /// Builds the six roll tables in argument order. For each table it adds that many ones to
    /// temporary_List, pads with zeros up to 100, then draws 100 entries at random without
    /// replacement, which shuffles them into the table. For example, attack_Rate 50 gives 50 ones
    /// and 50 zeros in random order. A rate of 0 or less gives all zeros; a rate above 100 skips
    /// the padding, fills the table with ones and leaves the extra ones in temporary_List for the
    /// next table.
    /// </summary>
    public void Rate(int impact_Rate, int attack_Rate, int N2o_Rate, int Dodge_impactTate, int chageRoad_rate, int overtakeRoad_rate)
    {
        for(int j=0;j<impact_Rate;j++)
        {
            temporary_List.Add(1);

        }
        if (temporary_List.Count < 100)
        {
            int n = (100 - temporary_List.Count);
            for (int j = 0; j < n; j++)
            {
                temporary_List.Add(0);
            }
        }

        for(int j=0;j<100;j++)
        {
            // Picks any remaining entry, since the int overload of Random.Range excludes Count.
            int i = UnityEngine.Random.Range(0, temporary_List.Count);
            impact_Rate_arraylist.Add(temporary_List[i]);
            temporary_List.RemoveAt(i);
        }

        for (int j = 0; j < attack_Rate; j++)
        {
            temporary_List.Add(1);

        }
        if (temporary_List.Count < 100)
        {
            int n = (100 - temporary_List.Count);
            for (int j = 0; j < n; j++)
            {
                temporary_List.Add(0);
            }
        }

        for (int j = 0; j < 100; j++)
        {
            int i = UnityEngine.Random.Range(0, temporary_List.Count);
            attack_Rate_arraylist.Add(temporary_List[i]);
            temporary_List.RemoveAt(i);
        }
        for (int j = 0; j < N2o_Rate; j++)
        {
            temporary_List.Add(1);

        }
        if (temporary_List.Count < 100)
        {
            int n = (100 - temporary_List.Count);
            for (int j = 0; j < n; j++)
            {
                temporary_List.Add(0);
            }
        }

        for (int j = 0; j < 100; j++)
        {
            int i = UnityEngine.Random.Range(0, temporary_List.Count);
            N2o_Rate_arraylist.Add(temporary_List[i]);
            temporary_List.RemoveAt(i);
        }
        for (int j = 0; j < Dodge_impactTate; j++)
        {
            temporary_List.Add(1);

        }
        if (temporary_List.Count < 100)
        {
            int n = (100 - temporary_List.Count);
            for (int j = 0; j < n; j++)
            {
                temporary_List.Add(0);
            }
        }

        for (int j = 0; j < 100; j++)
        {
            int i = UnityEngine.Random.Range(0, temporary_List.Count);
            Dodge_impactTate_arraylist.Add(temporary_List[i]);
            temporary_List.RemoveAt(i);
        }
        for (int j = 0; j < chageRoad_rate; j++)
        {
            temporary_List.Add(1);

        }
        if (temporary_List.Count < 100)
        {
            int n = (100 - temporary_List.Count);
            for (int j = 0; j < n; j++)
            {
                temporary_List.Add(0);
            }
        }

        for (int j = 0; j < 100; j++)
        {
            int i = UnityEngine.Random.Range(0, temporary_List.Count);
            chageRoad_rate_arraylist.Add(temporary_List[i]);
            temporary_List.RemoveAt(i);
        }
        for (int j = 0; j < overtakeRoad_rate; j++)
        {
            temporary_List.Add(1);

        }
        if (temporary_List.Count < 100)
        {
            int n = (100 - temporary_List.Count);
            for (int j = 0; j < n; j++)
            {
                temporary_List.Add(0);
            }
        }

        for (int j = 0; j < 100; j++)
        {
            int i = UnityEngine.Random.Range(0, temporary_List.Count);
            overtak_rate_arraylist.Add(temporary_List[i]);
            temporary_List.RemoveAt(i);
        }

    }
    }
