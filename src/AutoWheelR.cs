/*
 * Turns a wheel object to the right and releases the NPCs riding on it. While isBeginTurn is set,
 * each fixed step first reorients every listed NPC with WheelRAndLLookPoint. It then lowers the Y
 * angle by the car's moveSpeedS down to -maxAngle and pushes the parent forward. After the turn,
 * each NPC that has finished its waypoints and is still under an object named "WheelR" is
 * detached, set back into its lane and removed from the list. Pausing, or a missing brain or car,
 * skips the whole step.
 */
using UnityEngine;
using System.Collections.Generic;

//自动转向脚本
public class AutoWheelR : MonoBehaviour
{
    public float maxAngle;
    public List<NpcControl> npcControls { get; set; }
    public float angle { get; set; }
    public bool isBeginTurn { get; set; }

    /// <summary>
    /// Taken from StaticInfo.brain the first time it is available, then reused.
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
            for (int i = 0; i < npcControls.Count; i++)
            {
                NpcControl control = npcControls[i];
                if (control != null)
                {
                    control.WheelRAndLLookPoint();
                }
            }
            // The angle falls toward -maxAngle. With maxAngle 60 and moveSpeedS 2, the turn ends
            // after 30 steps, with the final value clamped.
            angle -= carControl.moveSpeedS;
            if (angle <= -maxAngle)
            {
                angle = -maxAngle;
                isBeginTurn = false;
            }
            transform.localEulerAngles = new Vector3(0,angle,0);
            // The parent advances at 0.8 of the car's per-step speed only while the turn is in
            // progress.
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
                            if (control.transform.parent.name.Equals("WheelR"))
                            {
                                control.transform.parent = null;
                                // The released NPC gets its lane X from wheelPosX[wheelID] and its
                                // height from groundHigh; Z is kept and rotation is zeroed.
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
    //是否转完
    public bool IsFinish()
    {
        // Stays true after clamping, so the release check runs on every later fixed step.
        if (angle <= -maxAngle)
        {
            return true;
        }
        return false;
    }
}
