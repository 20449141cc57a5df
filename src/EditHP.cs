/*
 * Drains the car HP held by StaticInfo.brain.carContorl once per second down to a floor of 1, then
 * sets its isOpenDecelerate flag and runs the callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EditHP : MonoBehaviour {
    private EventDelegate.Callback callback;
    public float speed;

    public void Init(float speed, EventDelegate.Callback callback)
    {
        this.callback = callback;
        // The argument is the number of one-second steps: carHp 100 and speed 20 give 5 per step,
        // so HP reaches 0 after 20 steps and is clamped to 1 before the callback runs.
        this.speed = StaticInfo.brain.carContorl.carHp / speed;
        StartCoroutine(SubtractHP());
    }

    private IEnumerator SubtractHP()
    {
        while (StaticInfo.brain.carContorl.carHp > 1)
        {         
            StaticInfo.brain.carContorl.carHp = StaticInfo.brain.carContorl.carHp - speed;
            if (StaticInfo.brain.carContorl.carHp <= 1)
            {
                StaticInfo.brain.carContorl.carHp = 1;
                StaticInfo.brain.carContorl.isOpenDecelerate = true;
                if(callback != null)
                {                  
                    callback();
                }                
            }
            yield return new WaitForSeconds(1); 
        }
    }
}
