/*
 * Pulls a coin toward the player's check object on each physics step, either when the car's
 * suck-coin mode is on or when the coin is marked magnetic.
 */
using UnityEngine;

public class GoldCoin : MonoBehaviour {
    public bool isMagnet { get; set; }

    // Use this for initialization
    void Start () {
	}

    private void FixedUpdate()
    {
        CarControl cc = StaticInfo.brain.carContorl;
        if (cc.challengeFunction != null && cc.challengeFunction.isOpenSuckCoin)
        {
            Magnet(cc.carCheckObj);
        }
        if (isMagnet)
        {
            Magnet(cc.carCheckObj);
        }
    }

    private void Magnet(GameObject carCheckObj)
    {
        // Within 50 units the coin is translated 2 units along its negated offset from the check
        // object. With both conditions set, it moves 4 units per step.
        if (Vector3.Distance(transform.position, carCheckObj.transform.position) < 50f)
        {
            Vector3 direct = transform.position - carCheckObj.transform.position;
            transform.Translate(direct.normalized * -2f);
        }

    }

	
}
