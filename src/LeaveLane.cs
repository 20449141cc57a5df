/*
 * Steers the car out of a given lane, or out of the lane a target car or object occupies. The
 * direction is fixed at construction: right from lane 0, left from the last lane, and otherwise
 * chosen by Probability.FiftyPercent.Next.
 */
using UnityEngine;

//离开某个车道
public class LeaveLane : Judgement {
    private CarControl own;

    private int lane;

    private bool moveLeft;

    public LeaveLane(CarControl own, int lane) {
        this.own = own;
        this.lane = lane;
        initialize();
    }

    public LeaveLane(CarControl own, CarControl target) {
        this.own = own;
        this.lane = target.wheelID;
        initialize();
    }

    public LeaveLane(CarControl own, GameObject target) {
        this.own = own;
        this.lane = MoveToLane.GetLane(own, target);
        initialize();
    }

    protected override void Dos() {
        // Keeps steering toward the chosen side while the car is still in the lane. As soon as
        // wheelID differs, it clears continuousPressWheel and ends, so lane -1 from GetLane ends
        // it on the first step unless wheelID is -1.
        if(own.wheelID == lane) {
            if(moveLeft) { own.ControlWheelLeft(); }
            else { own.ControlWheelRight(); }
        }
        else {
            own.continuousPressWheel = false;
            IsDone = true;
        }
    }

    private void initialize() {
        if (lane == 0) {
            moveLeft = false;
        }
        else if (lane == own.wheelPosX.Length - 1) {
            moveLeft = true;
        }
        else {
            moveLeft = Probability.FiftyPercent.Next;
        }
    }
}
