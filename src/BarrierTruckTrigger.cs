/*
 * Trigger on a barrier truck NPC that reacts when a car's body collider enters it. A player car
 * takes the truck's attack as damage, stops dead and destroys the truck. Any other car is blown up
 * itself.
 */
using UnityEngine;

public class BarrierTruckTrigger : MonoBehaviour {
    public NpcControl npcControl;
    public NpcAI_Barrier npcAiBar;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        // Only the collider named BodyCollider counts, and its parent must carry the CarControl.
        if (other.name.Equals("BodyCollider"))
        {
            CarControl carControl = other.transform.parent.GetComponent<CarControl>();
            if (carControl.carType == CarControl.CarType.Player)
            {
                // A super car destroys the truck and takes no damage. A ghost car passes through
                // with no effect on either side.
                if (carControl.IsCarSuper)
                {
                    npcControl.DieLeft();
                    return;
                }
                if (carControl.IsCarGhost)
                {
                    return;
                }
                carControl.SubCarHp(CarControl.SubCarType.Common, npcAiBar.atk, CarControl.SubCarLogType.Other);

                // Speed is zeroed whether or not the hit is fatal, so a surviving car also stops
                // before the camera shakes.
                carControl.speed = 0;
                if (carControl.carHp <= 0)
                {
                    carControl.ChangeDieState(CarControl.DieStateDir.Front);
                }
                else
                {
                    carControl.cFollow.OpenHitShock();
                    carControl.cFollow.OpenCollideShockTail();
                }
                // Three explosions spread along x at -2 + 2i for i = 0, 1, 2, which gives offsets
                // -2, 0 and +2 from the truck.
                for (int i = 0; i < 3; i++)
                {
                    StaticInfo.brain.CreateBigBombEffect(npcControl.transform.position + new Vector3(-2 + i * 2, 0, 0), Vector3.one);
                }
                Destroy(npcControl.gameObject);
            }
            else
            {
                NpcControl npc = carControl as NpcControl;
                npc.carEffect.OpenBombEffect();
                npc.ChangeDieState(CarControl.DieStateDir.Front);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
    }
}
