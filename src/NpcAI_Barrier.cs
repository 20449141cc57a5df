/*
 * Makes an NPC truck close in on the player, move into the player's lane and swing sideways across
 * it. Start enters Common. Each physics tick, once the brain is cached and the player's car
 * exists, AILogic moves Common to MoveRoad when the NPC is less than 125 ahead. It then moves
 * MoveRoad to Barrier once the NPC shares the player's lane and is less than 100 ahead, stopping
 * it dead.
 */
using UnityEngine;

public class NpcAI_Barrier : MonoBehaviour {
    private CarControl carControl; 
    public NpcControl npcControl;
    public GameObject barrierTruckTrigger;
   
    private Brain brain;
    private AIType curAIType;
    private int barrierDir;
    private float rotateY;
    public float atk {
        get;
        set;
    }

    void Start() {
        ChangeAIType(AIType.Common);
    }

    void FixedUpdate() {
        // The first tick only caches the brain and returns, so the AI starts acting one tick
        // later.
        if (brain == null) {
            brain = StaticInfo.brain;
            return;
        }
        if (StaticInfo.IsPauseGame)
            return;
        carControl = StaticInfo.brain.carContorl;
        if (carControl == null) {
            return;
        }
        AILogic();
    }
    private void ChangeAIType(AIType aiType) {
        curAIType = aiType;
        switch (aiType) {
            case AIType.Common:
                barrierTruckTrigger.SetActive(false);
                break;
            case AIType.MoveRoad:
                break;
            case AIType.Barrier:
                // Barrier swaps the NPC's normal triggers for the truck trigger; Common only turns
                // the truck trigger off.
                npcControl.overtakeTrigger.SetActive(false);
                npcControl.triggerParent.SetActive(false);
                barrierTruckTrigger.SetActive(true);
                break;
            default:
                break;
        }
    }
    private void AILogic() {
        switch (curAIType) {
            case AIType.Common:
                if ((npcControl.transform.position.z - carControl.transform.position.z) < 125f) {
                    ChangeAIType(AIType.MoveRoad);
                }
                break;
            case AIType.MoveRoad:
                // barrierDir records the last steering direction: 0 after steering left, 1 after
                // steering right. If the lanes already match, it keeps its default of 0, so the
                // swing goes negative.
                if (npcControl.wheelID > carControl.wheelID) {
                    npcControl.ControlWheelLeft();
                    barrierDir = 0;
                }
                else if (npcControl.wheelID < carControl.wheelID) {
                    npcControl.ControlWheelRight();
                    barrierDir = 1;
                }
                else {
                    npcControl.continuousPressWheel = false;
                    if ((npcControl.transform.position.z - carControl.transform.position.z) < 100f) {
                        ChangeAIType(AIType.Barrier);
                        //减速，拉开距离
                        npcControl.acceleration = 0f;
                        npcControl.maxSpeed = 0f;
                        npcControl.speed = 0f;
                    }
                }
                break;
            case AIType.Barrier:
                if (barrierDir == 0) {
                    // Turns 4 degrees per physics tick and clamps at ±65. Starting from 0 it
                    // reaches -65 on the 17th tick, where -68 is clamped.
                    rotateY -= 4f;
                    if (rotateY <= -65) {
                        rotateY = -65f;
                    }
                }
                else {
                    rotateY += 4f;
                    if (rotateY >= 65) {
                        rotateY = 65f;
                    }
                }
                // Sets absolute angles, so any X or Z tilt is cleared each tick.
                npcControl.gameObject.transform.eulerAngles = new Vector3(0f, rotateY, 0f);
                break;
            default:
                break;
        }
    }

    private enum AIType
    {
        Common = 0,     //寻找可以进行阻拦的区间
        MoveRoad,       //切换至与车辆相同的区间
        Barrier,        //执行封路动作
    }
}
