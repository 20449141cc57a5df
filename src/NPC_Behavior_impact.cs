/*
 * State for an impact. Enter only sets impactBehavior, after which NPC_Behavior.Update runs
 * impactCat every frame until the impact ends; Process and Exit set the listener to Enter and
 * Idle.
 */
using UnityEngine;

public class NPC_Behavior_impact : NPC_AI_Base
    {
        public override void Init()
        {
        }
        /// <summary>
        /// 撞击
        /// </summary>
        /// <param name="behavior"></param>
        public override void Enter(NPC_Behavior behavior)
        {
            behavior.impactBehavior = true;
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
