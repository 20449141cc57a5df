/*
 * Destroys NPC cars on contact. On each physics step that a car's BodyCollider stays inside, the
 * parent CarControl is read, and unless it is the player it is treated as an NpcControl, given the
 * bomb effect and switched to the front death state; the player car is left untouched.
 */
using UnityEngine;
/// <summary>
/// npc车 扎头部与尾部触发，并爆炸
/// </summary>
public class CarFitTrigger : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
    }

    void OnTriggerStay(Collider other)
    {
        if (other.transform.parent != null)
        {
            if (!other.transform.name.Equals("BodyCollider"))
                return;
            Transform otherBody = other.transform.parent;
            CarControl brainNpc = otherBody.GetComponent<CarControl>();
            if (brainNpc.carType != CarControl.CarType.Player)
            {
                NpcControl nc = brainNpc as NpcControl;
                nc.carEffect.OpenBombEffect();
                nc.ChangeDieState(CarControl.DieStateDir.Front);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
    }
}
