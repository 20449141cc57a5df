/*
 * Makes an NPC drift between nearby lanes at 80% of the player's top speed. InitNpcAI must run
 * before Start, which sets that speed and then makes switch_road_count_ lane-change attempts, each
 * after a 1–1.5 s pause.
 */
using System.Collections;
using UnityEngine;
using System;

public class NpcAI_Normal : MonoBehaviour {

    private CarControl car_ctrler_;
    private NpcControl npc_ctrler_;
    private NpcControlExt npc_ctrler_ext_;

    public int switch_road_count_ = 3;

    public bool InitNpcAI(CarControl car_ctrler, NpcControl npc_ctrler)
    {
        if (null == npc_ctrler || null == car_ctrler)
            return false;
        car_ctrler_ = car_ctrler;
        npc_ctrler_ = npc_ctrler;
        npc_ctrler_ext_ = gameObject.AddComponent<NpcControlExt>();
        npc_ctrler_ext_.Init_NpcControlExt(npc_ctrler, car_ctrler);
        return true;
    }

    IEnumerator Start()
    {
        npc_ctrler_.maxSpeed = car_ctrler_.maxSpeed * 0.8f;
        for (int i = 0; i < switch_road_count_; ++i)
        {
            float time_wait = UnityEngine.Random.Range(1f, 1.5f);
            yield return new WaitForSeconds(time_wait);
            
            // A target more than one lane away skips that attempt, which still counts: from lane
            // 2, lane 4 is skipped.
            int road_ID = UnityEngine.Random.Range(0, GameInfoExt.roadCount);
            //目标赛道和自己赛道距离超过1
            if (Mathf.Abs(npc_ctrler_.wheelID - road_ID) > 1)
                continue;

            yield return StartCoroutine(npc_ctrler_ext_.WheelToRoad(road_ID));
        }
    }

}
