/*
 * Calls the car's level-3 acceleration once after the delay and finishes in the same step.
 */
using UnityEngine;

//使用氮气
public class UseNitrogen : Judgement {
    private CarControl own;

    public UseNitrogen(CarControl own) {
        this.own = own;
    }

    protected override void Dos() {
        own.OpenAccelerationLevel3();
        IsDone = true;
    }
}
