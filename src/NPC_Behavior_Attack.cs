/*
 * State that fires the NPC's weapon. Enter calls NPC_Behavior.attackCar, Process sets the listener
 * back to Enter so this state runs once it becomes the front entry, and Exit sets the listener to
 * Idle.
 */
using UnityEngine;

public class NPC_Behavior_Attack : NPC_AI_Base
    {
        public override void Init()
        {
          
        }
        /// <summary>
        /// 攻击
        /// </summary>
        /// <param name="behavior"></param>
        public override void Enter(NPC_Behavior behavior)
        {
            behavior.attackCar();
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
