/*
 * State for a dodge. Enter runs NPC_Behavior.Dodge, Process sets the listener to Enter when this
 * state reaches the front, and Exit returns the listener to Idle.
 */
using UnityEngine;

public class NPC_Behavior_Dodge : NPC_AI_Base
{
    public override void Init()
    {
       
    }
    /// <summary>
    /// 躲避
    /// </summary>
    /// <param name="behavior"></param>
    public override void Enter(NPC_Behavior behavior)
    {
            behavior.Dodge();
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
