/*
 * Steers the car toward a lane each frame, clearing continuousPressWheel and finishing once its
 * wheelID matches. The lane is given directly, taken from a target car, or found from an object's
 * x position.
 */
using UnityEngine;

//移动到一个车道
public class MoveToLane : Judgement {
    private CarControl own;
    private int lane;

    public MoveToLane(CarControl own, int lane) {
        this.own = own;
        this.lane = lane;
    }

    public MoveToLane(CarControl own, CarControl target) {
        this.own = own;
        this.lane = target.wheelID;
    }

    public MoveToLane(CarControl own, GameObject target) {
        this.own = own;
        this.lane = GetLane(own, target);
    }

    protected override void Dos() {
        // Lane -1, meaning the object is in no lane, fails both tests and ends the action at once.
        if (lane >= 0 && lane < own.wheelID) {
            own.ControlWheelLeft();
        }
        else if (lane > own.wheelID) {
            own.ControlWheelRight();
        }
        else {
            own.continuousPressWheel = false;
            IsDone = true;
        }
    }

    protected override void FirstDo() {
        if (lane == own.wheelID) {
            IsDone = true;
        }
    }

    /// <summary>
    /// Returns the first lane whose x lies less than 1 unit from the object's x, or -1. With
    /// wheelPosX {-3, 0, 3}, x 0.6 gives lane 1, while x 1.5 matches none and gives -1.
    /// </summary>
    public static int GetLane(CarControl car, GameObject obj) {
        Vector3 objPos = obj.transform.position;

        for (int i = 0; i < car.wheelPosX.Length; i++) {
            if (objPos.x - car.wheelPosX[i] < 1 && car.wheelPosX[i] - objPos.x < 1) {
                return i;
            }
        }

        return -1;
    }
}
