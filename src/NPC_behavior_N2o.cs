/*
 * State for an N2O boost. Enter runs NPC_Behavior.N2o, Process sets the listener to Enter when
 * this state reaches the front, and Exit returns it to Idle.
 */
using UnityEngine;

public class NPC_behavior_N2o : NPC_AI_Base
{
    public override void Init()
    {
       
    }
    /// <summary>
    /// n2o
    /// </summary>
    /// <param name="behavior"></param>
    public override void Enter(NPC_Behavior behavior)
    {
            behavior.N2o();
    }

    public override void Exit(NPC_AIListeners Listener)
    {
        Listener.Npcstate_now = NPC_AIListeners.NPC_AIState.Idle;
    }

    public override void Process(NPC_AIListeners Listener)
    {
        Listener.Npcstate_now = NPC_AIListeners.NPC_AIState.Enter;
    }
}
