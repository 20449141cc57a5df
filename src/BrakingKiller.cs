/*
 * Fires a projectile ahead for the car in useControl that hits the first other car it reaches.
 * Each physics tick it moves forward, and once it is 150 units past its owner it bursts with
 * bombEffect. Trigger contacts go to OnPath, which either damages an armoured part or puts a
 * running player or AI car into its injured state for continueTime. useControl must be set before
 * Start, which takes the speed from it.
 */
using UnityEngine;
using System;

public class BrakingKiller : MonoBehaviour
{
    private float speed;
    public CarControl useControl { get; set; }
    public float continueTime { get; set; }
    public GameObject bombEffect;
    public GameObject injuredEffect;

    // Use this for initialization
    void Start()
    {
        // This is a distance per tick, because FixedUpdate moves by it without scaling by time.
        // Being 1.5 above the owner's speed keeps the projectile ahead of the car that fired it.
        speed = useControl.speed + 1.5f;
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame) { return; }
        transform.Translate(Vector3.forward * speed);
        // When it has gone 150 units past its owner without a hit, it bursts at ground height (y =
        // 0) and is removed.
        if (transform.position.z > useControl.transform.position.z + 150)
        {
            var effectObj = Instantiate(bombEffect) as GameObject;
            var pos = transform.position;
            effectObj.transform.position = new Vector3(pos.x, 0, pos.z);
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        OnPath(other);
    }

    /// <summary>
    /// Stay is sent to OnPath as well as Enter, so a collider that already overlaps when the
    /// projectile appears still gets handled.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        OnPath(other);
    }

    private void OnPath(Collider other)
    {
        // Armour hits skip the car-type check below. Only ghost or super cars and the owner's own
        // armour are spared, and each hit costs 5 through WithstandAtk.
        if (other.name.Equals("ArmouredCollider"))
        {
            var armoured = other.transform.parent.GetComponent<Armoured>();
            if (armoured.carControl.IsCarGhost || armoured.carControl.IsCarSuper)
            {
                return;
            }
            if (armoured.carControl.Equals(useControl))
            {
                return;
            }
            var injuredPos = other.ClosestPointOnBounds(transform.position);
            armoured.Injured(injuredPos);
            armoured.WithstandAtk(5);
            Destroy(gameObject);
        }
        else if (other.name.Equals("ByLaserGunAtkPos"))
        {
            var carTransform = other.transform.parent;
            var otherControl = carTransform.parent.GetComponent<CarControl>();
            // Only the player car and the AI cars can be disrupted; other car types are passed over.
            if (otherControl.carType != CarControl.CarType.AINPC &&
                otherControl.carType != CarControl.CarType.Player)
            {
                return;
            }
            if (otherControl.IsCarGhost || otherControl.IsCarSuper)
            {
                return;
            }
            if (otherControl.Equals(useControl))
            {
                return;
            }
            var effectObj = Instantiate(bombEffect) as GameObject;
            effectObj.transform.parent = otherControl.transform;
            effectObj.transform.position = otherControl.transform.position;
            //被扰乱特效
            effectObj = Instantiate(injuredEffect) as GameObject;
            var parent = otherControl.GetComponent<CarEffect>().P_MiddleM;
            effectObj.transform.parent = parent.transform;
            effectObj.transform.position = parent.transform.position + new Vector3(0, 1, 0);
            // The injured effect and the car's injured state both use continueTime, so the visual
            // lasts exactly as long as the disruption.
            effectObj.GetComponent<DestroyEffect>().destroyTime = continueTime;
            otherControl.createWeapon.OpenInjuredKiller(continueTime);
            Destroy(gameObject);
        }
    }
}
