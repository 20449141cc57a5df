/*
 * Makes an NPC swerve at the player's side atk_count_ times and then leave the screen. InitNpcAI
 * must run before Start, because the coroutine drives the NpcControlExt it adds.
 */
using System.Collections;
using UnityEngine;
using System;

public class NpcAI_CrashBySide : MonoBehaviour
{
    private CarControl car_ctrler_;
    private NpcControlExt npc_ctrler_ext_;

    public int atk_count_ = 3;

    public bool InitNpcAI(CarControl car_ctrler, NpcControl npc_ctrler)
    {
        if (null == npc_ctrler || null == car_ctrler)
            return false;
        car_ctrler_ = car_ctrler;
        npc_ctrler_ext_ = gameObject.AddComponent<NpcControlExt>();
        npc_ctrler_ext_.Init_NpcControlExt(npc_ctrler, car_ctrler);
        return true;
    }

    IEnumerator Start()
    {
        int i = 0;
        while (i < atk_count_)
        {
            // The player's lane is captured before the approach, so the NPC steers back to where
            // the player was, not where they moved.
            int road_ID = car_ctrler_.wheelID;
            yield return StartCoroutine(npc_ctrler_ext_.WheelToClosePlayer());
            yield return StartCoroutine(npc_ctrler_ext_.MoveToArea(5, 12));
            yield return StartCoroutine(npc_ctrler_ext_.WheelToRoad(road_ID));
            yield return new WaitForSeconds(0.2f);
            ++i;
        }
        npc_ctrler_ext_.NpcLeaveScreen();
    }

}
