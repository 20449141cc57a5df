/*
 * Drops one RecoverRuneProp in the NPC's lane, 1 unit ahead of its z, on the first tick its status
 * reads Die; the flag stops any repeat.
 */
using UnityEngine;

public class NpcAI_Cure : MonoBehaviour
{
    private bool isCreateRecoverRune = true;
    public NpcControl npcControl {
        get;
        set;
    }
    public Brain brain {
        get;
        set;
    }

    void Start() {
        isCreateRecoverRune = true;
    }

    void FixedUpdate()
    {
        if (isCreateRecoverRune && npcControl.carStatus.curStatus == (int)CarStatus.status.Die) {
            brain.CreateGoods("RecoverRuneProp", npcControl.wheelID, npcControl.transform.position.z + 1f, 0f, null);
            isCreateRecoverRune = false;
        }
    }
}
