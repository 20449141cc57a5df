/*
 * Holds inspector-assigned references to a car's model, triggers, shadow and collider objects.
 */
using UnityEngine;

public class CarBodyMountPoint : MonoBehaviour
{
    public GameObject carModel;
    public GameObject triggerParent;
    public GameObject overtakeTrigger;
    public GameObject carShadow;
    public GameObject weaponTrigger;
    public GameObject carCheckObj;
    public GameObject bodyCollider;
}
