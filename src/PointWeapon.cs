/*
 * When front is false, calls the direction change that matches the car's current weapon: gatling
 * gun, guided missile or laser gun. Front true or any other weapon type changes nothing. It
 * finishes on its first step either way.
 */
using UnityEngine;

//转动指向
public class PointWeapon : Judgement {
    private CarControl own;
    private bool front;

    public PointWeapon(CarControl own, bool front) {
        this.own = own;
        this.front = front;
    }

    protected override void Dos() {
        switch (own.carWeaponProperty.curShowType) {
            case CarWeaponProperty.ShowType.GatlingGun:
            if (!front) { own.createWeapon.ChangeGatlingGunDir(); }
            break;

            case CarWeaponProperty.ShowType.GuidedMissile:
            if (!front) { own.createWeapon.ChangeGuidedMissileDir(); }
            break;

            case CarWeaponProperty.ShowType.LaserGun:
            if (!front) { own.createWeapon.ChangeLaserGunDir(); }
            break;

            default:
            break;
        }

        IsDone = true;
    }
}
