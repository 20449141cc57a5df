/*
 * Works as a forward trigger sensor for an NPC car. When a collider named BodyCollider enters,
 * isExistObj is set. If NpcControl.OpenDodge has also armed the sensor, the next FixedUpdate picks
 * a side, asks the car for one lane change and then goes back to Wait. carControl must be set and
 * must be an NpcControl, because DodgeLogic casts it.
 */
using UnityEngine;

/// <summary>Npc dodge.
/// AI 会躲避与预警障碍
/// </summary>
public class NpcDodge : MonoBehaviour 
{
    public CarControl carControl { get; set; }

    private enum DodgeStatus
    { Left, Right, Wait, }
    private DodgeStatus curDodgeStatus;
    /// <summary>
    /// Keeps the side of the last dodge, because DodgeLogic sets Wait right after acting; a
    /// continuing lane change then repeats that side.
    /// </summary>
    private DodgeStatus LastDodgeStatus;

    public bool isExistObj { get; set; }			//在逃跑的前面是否存在有障碍物
    public bool isOpenDodge { get; set; }		//开启躲避功能

    void Start()
    {
        curDodgeStatus = DodgeStatus.Wait;
        LastDodgeStatus = DodgeStatus.Wait;
        isExistObj = false;
        isOpenDodge = false;
    }

    void FixedUpdate()
    {
        if (carControl == null || carControl.carStatus == null) { return; }
        // A dying car, or one on an S-bend, a winding road or in a lane change, skips the step.
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die || carControl.isInSWheel
            || carControl.isInTortuous || carControl.isWheelL || carControl.isWheelR)
        { return; }
        if (isExistObj && isOpenDodge)
        {
            // Cars in an edge lane always dodge inward. Middle lanes pick right or left with even
            // odds, because Random.Range(0,2) returns 0 or 1.
            if (carControl.wheelID == 0)
            {
                ChangeStatus(DodgeStatus.Right);
            }
            else if (carControl.wheelID == carControl.wheelPosX.Length - 1)
            {
                ChangeStatus(DodgeStatus.Left);
            }
            else
            {
                if (carControl.continuousPressWheel)
                {
                    ChangeStatus(LastDodgeStatus);
                }
                else
                {
                    int r = Random.Range(0, 2);
                    if (r == 0)
                    {
                        ChangeStatus(DodgeStatus.Right);
                    }
                    else
                    {
                        ChangeStatus(DodgeStatus.Left);
                    }
                }
            }

            // Both flags are cleared, so each arming gives at most one dodge.
            isExistObj = false;
            isOpenDodge = false;
        }

        DodgeLogic();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name.Equals("BodyCollider"))
        {
            isExistObj = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.transform.name.Equals("BodyCollider"))
        {
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.name.Equals("BodyCollider"))
        {
            isExistObj = false;
        }
    }

    private void ChangeStatus(DodgeStatus d)
    {
        LastDodgeStatus = curDodgeStatus;
        curDodgeStatus = d;
    }

    private void DodgeLogic()
    {
        // The cast throws if carControl is set to a CarControl that is not an NpcControl.
        NpcControl carTemp = (NpcControl)carControl;
        switch (curDodgeStatus)
        {
            case DodgeStatus.Wait:
                break;
            case DodgeStatus.Left:
                carTemp.CollideWheelLeft();
                this.ChangeStatus(DodgeStatus.Wait);
                break;
            case DodgeStatus.Right:
                carTemp.CollideWheelRight();
                this.ChangeStatus(DodgeStatus.Wait);
                break;
            default:
                break;
        }
    }
}
