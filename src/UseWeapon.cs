/*
 * Fires the car's common weapon after the delay, and any weapon other than a guided missile ends
 * the action right there. A guided missile keeps it running, steering toward the target's lane
 * each frame. It stops when the weapon is gone or the target is null or dead.
 */
using UnityEngine;

//使用武器
public class UseWeapon : Judgement {
    private CarControl own;
    private CarControl target;

    public UseWeapon(CarControl own, CarControl target) {
        this.own = own;
        this.target = target;
    }

    protected override void Dos() {
        // FirstDo and the first Dos share a frame, so this guard skips steering once FirstDo has
        // already finished the action.
        if(!IsDone) {
            if (own.commonWeapon == null || target == null || target.carStatus.curStatus == (int)CarStatus.status.Die) {
                own.continuousPressWheel = false;
                IsDone = true;
                return;
            }

            if (target.wheelID < own.wheelID) {
                own.ControlWheelLeft();
                own.continuousPressWheel = false;
            }
            else if (own.wheelID < target.wheelID) {
                own.ControlWheelRight();
                own.continuousPressWheel = false;
            }
            else {
                own.continuousPressWheel = false;
            }
        }
    }

    protected override void FirstDo() {
        own.FireCommonWeapon();

        if (own.carWeaponProperty.curShowType != CarWeaponProperty.ShowType.GuidedMissile) { IsDone = true; }
    }
}
