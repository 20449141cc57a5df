/*
 * Bottom entry of the listener's stack. Enter does nothing, and when it is the only entry left its
 * Exit sets the listener to Idle, which ends a run of queued actions.
 */
using UnityEngine;
 public class NPC_Behavior_Init : NPC_AI_Base
    {
        public override void Init()
        {
           
        }
    /// <summary>
    /// 初始
    /// </summary>
    /// <param name="behavior"></param>
        public override void Enter(NPC_Behavior behavior)
        {
            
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
