/*
 * Temporarily scales a car's top speed and nitrogen recovery, then puts back the values saved when
 * the order was made. The factories apply the change at creation, before CarryOut or any delay,
 * while the countdown only starts once Dos runs.
 */
using System;
using UnityEngine;

//临时改变最高速度和氮气恢复速度
public class UseUnlimitedSpeed : Judgement {
    private CarControl own;
    private float maxSpeedLog;
    private float nitrogenLog;

    private float timer;

    private UseUnlimitedSpeed(CarControl own) {
        this.own = own;

        maxSpeedLog = own.maxSpeed;
        nitrogenLog = own.carNitrogen.recSpeed;
    }

    public static UseUnlimitedSpeed Faster(CarControl own) {
        var order = new UseUnlimitedSpeed(own);

        // For example, maxSpeed 100 becomes 110 to 120 and recSpeed 2 becomes 3, for 4 to 5
        // seconds.
        own.maxSpeed *= UnityEngine.Random.Range(1.1f, 1.2f);
        own.carNitrogen.recSpeed *= 1.5f;

        order.timer = UnityEngine.Random.Range(4f, 5f);

        return order;
    }

    public static UseUnlimitedSpeed Slower(CarControl own) {
        var order = new UseUnlimitedSpeed(own);

        own.maxSpeed *= UnityEngine.Random.Range(0.75f, 0.9f);
        own.carNitrogen.recSpeed *= 0.7f;

        order.timer = UnityEngine.Random.Range(2f, 4.5f);

        return order;
    }

    protected override void Dos() {
        timer -= Time.deltaTime;

        if (timer < 0) {
            //还原
            own.maxSpeed = maxSpeedLog;
            own.carNitrogen.recSpeed = nitrogenLog;

            IsDone = true;
        }
    }
}
