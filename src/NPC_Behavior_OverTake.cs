/*
 * State for an overtake. Enter runs NPC_Behavior.overTrack, Process sets the listener to Enter
 * when this state reaches the front, and Exit returns it to Idle.
 */
using UnityEngine;

public class NPC_Behavior_OverTake : NPC_AI_Base
{
    public override void Init()
    {
      
    }
    /// <summary>
    /// 超车
    /// </summary>
    /// <param name="behavior"></param>
    public override void Enter(NPC_Behavior behavior)
    {
            behavior.overTrack();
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
