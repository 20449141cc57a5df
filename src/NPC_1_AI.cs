/*
 * Periodically lets the car attempt a move of one wheel position. It waits SettingCDTime seconds
 * in cd, makes one random change_road attempt and then returns to cd. The sibling NpcControl
 * performs the actual move.
 */
using UnityEngine;
using System;

public class NPC_1_AI : MonoBehaviour
{

    enum NPC1State
    { 
        idle,
        change_road,
        cd,
    }
    /// <summary>
    /// Start sets cd and nothing here sets idle, so the loop only alternates between cd and
    /// change_road.
    /// </summary>
    NPC1State np1;

    public int rate;
    float CDTime;
    public float SettingCDTime;
    // Use this for initialization
    void Start()
    {
        np1 = NPC1State.cd;
    }

    // Update is called once per frame
    void Update()
    {
        if (np1 == NPC1State.cd)
        {
            calculate_CDTime();
        }
        else if (np1 == NPC1State.change_road)
        {
            chamge_Road();
        }
    }

    /// <summary>
    /// Adds frame time to CDTime. In the frame where it has reached SettingCDTime, it resets to
    /// zero and switches state, so the attempt runs on the next frame.
    /// </summary>
    void calculate_CDTime()
    {
        if (CDTime < SettingCDTime)
        {
            
            CDTime += Time.deltaTime;
        }
        else
        {
            
            CDTime = 0f;
            np1 = NPC1State.change_road;
        }
    }
    void chamge_Road()
    {
        // Integer Random.Range excludes its upper bound, so temp is 1..99 and temp0 is 1 or 2.
        // With rate 70 only temp 71..99 passes, about 29 attempts in 99.
        int temp = UnityEngine.Random.Range(1, 100);
        int temp0 = UnityEngine.Random.Range(1, 3);
        if (temp > rate)
        {
            if (temp0 == 1)
            {
                // At wheelID 4 the right choice becomes a left call, and at wheelID 0 (below) the
                // left choice becomes a right call.
                if (this.GetComponent<NpcControl>().wheelID == 4)
                {
                    this.GetComponent<NpcControl>().CollideWheelLeft();
                }
                else
                {
                    this.GetComponent<NpcControl>().ControlWheelRight();
                }
            }
            else if (temp0 == 2)
            {

                if (this.GetComponent<NpcControl>().wheelID == 0)
                {
                    this.GetComponent<NpcControl>().ControlWheelRight();
                }
                else
                {
                    this.GetComponent<NpcControl>().CollideWheelLeft();
                }
            }
            np1 = NPC1State.cd;
        }
        else
        {
            np1 = NPC1State.cd;
        }
    }
}
