/*
 * Holds the player and NPC controllers and a blood-return value set through InitParameter;
 * GetBloodReturnValue stores zero over a negative value before returning it.
 */
using UnityEngine;

public class NpcAI_Emergency : MonoBehaviour {

    public CarControl playerControl;
    public NpcControl npcControl;

    private float bloodReturnValue;

    public void InitNpcAI(CarControl playerCtrl, NpcControl selfNpcCtrl) {
        playerControl = playerCtrl;
        npcControl = selfNpcCtrl;
    }

    public void InitParameter(float bloodReturnValue)
    {
        this.bloodReturnValue = bloodReturnValue;
    }

    void Update()
    {

    }

    public float GetBloodReturnValue()
    {
        if (this.bloodReturnValue < 0)
            this.bloodReturnValue = 0 ;

        return this.bloodReturnValue;
    }
}
