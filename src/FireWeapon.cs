/*
 * Fires the car's common weapon once the delay ends, then stays unfinished for about one second,
 * counted from that first frame, before reporting done.
 */
using UnityEngine;

//开火
public class FireWeapon : Judgement {
    private CarControl own;
    private float timer;

    public FireWeapon(CarControl own) {
        this.own = own;
        timer = 1;
    }

    protected override void Dos() {
        timer -= Time.deltaTime;
        if (timer < 0) {
            IsDone = true;
        }
    }

    protected override void FirstDo() {
        own.FireCommonWeapon();
    }
}
