/*
 * Turns a wheel object to the left and releases the NPCs riding on it. While isBeginTurn is set,
 * each fixed step adds the player car's moveSpeedS to the Y angle up to maxAngle, rotates this
 * transform and pushes its parent forward. Once the turn is done, it checks each listed NPC that
 * has used up its waypoints and is still parented to an object named "WheelL": that NPC is
 * detached, placed at its lane X and ground height, and dropped from the list. Nothing runs while
 * the game is paused or before StaticInfo.brain and its car exist.
 */
using UnityEngine;
using System.Collections.Generic;

//自动转向脚本
public class AutoWheelL : MonoBehaviour
{

    public float maxAngle;
    public List<NpcControl> npcControls { get; set; }
    public float angle { get; set; }
    public bool isBeginTurn { get; set; }

    /// <summary>
    /// Cached from StaticInfo.brain on the first step where the car exists.
    /// </summary>
    private CarControl carControl;

    // Use this for initialization
    void Start()
    {
        isBeginTurn = false;
        angle = 0;
        npcControls = new List<NpcControl>();
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        if (StaticInfo.brain == null)
        {
            return;
        }
        if (StaticInfo.brain.carContorl == null)
        {
            return;
        }
        if (carControl == null)
        {
            carControl = StaticInfo.brain.carContorl;
        }
        if (isBeginTurn)
        {
            // The step size follows car speed. With maxAngle 90 and moveSpeedS 3, the turn
            // finishes after 30 fixed steps, and the last value is clamped to exactly maxAngle.
            angle += carControl.moveSpeedS;
            if (angle >= maxAngle)
            {
                angle = maxAngle;
                isBeginTurn = false;
            }
            transform.localEulerAngles = new Vector3(0,angle,0);
            // Moves the parent forward at 0.8 of the car's per-step speed while turning.
            transform.parent.Translate(Vector3.forward * carControl.moveSpeedS * 0.8f);
        }
        if (IsFinish())
        {
            for (int i = 0; i < npcControls.Count; i++)
            {
                NpcControl control = npcControls[i];
                if (control != null)
                {
                    if (control.transform.parent != null)
                    {
                        if (control.curWayPointID >= control.wayPoints.Count)
                        {
                            if (control.transform.parent.name.Equals("WheelL"))
                            {
                                control.transform.parent = null;
                                // Puts the NPC back in its lane at wheelPosX[wheelID] and
                                // groundHigh, keeps its Z, and clears its rotation.
                                control.transform.position = new Vector3(control.wheelPosX[control.wheelID], control.groundHigh, control.transform.position.z);
                                control.transform.eulerAngles = Vector3.zero;
                                npcControls.RemoveAt(i);
                            }
                        }                        
                    }
                }
                else
                {
                    npcControls.RemoveAt(i);
                }
            }
        }
    }
    /// <summary>
    /// Points each listed NPC at its wayPointSP sequence and reorients it through
    /// WheelRAndLLookPoint.
    /// </summary>
    void NpcSS()
    {
        for (int i = 0; i < npcControls.Count; i++)
        {
            NpcControl control = npcControls[i];
            if (control != null)
            {
                control.wayPoints = control.wayPointSP.sequence;
                control.WheelRAndLLookPoint();
            }
        }
    }

    //是否转完
    public bool IsFinish()
    {
        // Stays true once the angle is clamped, so the release loop in FixedUpdate keeps running
        // on every later step.
        if (angle >= maxAngle)
        {
            return true;
        }
        return false;
    }
}
