/*
 * Fires a projectile forward that tethers the first running player or AI car it reaches to the car
 * in useControl. Until it hits something, it flies ahead and vanishes once 200 units past its
 * owner. On a car hit, it attaches to the target, turns traction on for both cars for continueTime
 * and spawns a link effect on the owner. While attached, it waits for the owner to draw level with
 * the target, then turns traction off for both cars and removes the link and itself.
 */
using UnityEngine;
using System;

public class ETraction : MonoBehaviour
{
    private CarControl otherControl;
    private bool isDepend;
    public CarControl useControl { get; set; }
    public float continueTime { get; set; }
    public GameObject ETractionDepend;
    private GameObject curETractionDepend;

    private float speed;

    // Use this for initialization
    void Start()
    {
        // This is a distance per tick, because FixedUpdate moves by it without scaling by time. It
        // is 1.8 above the owner's speed.
        speed = useControl.speed + 1.8f;
        isDepend = false;
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame) { return; }
        if (isDepend)
        {
            // Catching up ends the tether early. Otherwise the DestroyEffect added on attach is
            // given continueTime.
            if (useControl.transform.position.z >= otherControl.transform.position.z)
            {
                otherControl.createWeapon.OpenTraction(false, 0f);
                useControl.createWeapon.OpenTraction(false, 0f);
                Destroy(curETractionDepend);
                Destroy(gameObject);
            }
        }
        else
        {
            transform.Translate(Vector3.forward * speed);
            if (transform.position.z > useControl.transform.position.z + 200)
            {
                Destroy(gameObject);
            }
        }

    }



    void OnTriggerEnter(Collider other)
    {
        // Once attached, further contacts are ignored, so the tether is never applied twice.
        if (isDepend) { return; }
        OnPath(other);
    }

    void OnTriggerStay(Collider other)
    {
        if (isDepend) { return; }
        OnPath(other);
    }

    private void OnPath(Collider other)
    {
        if (other.name.Equals("ArmouredCollider"))
        {
            var armoured = other.transform.parent.GetComponent<Armoured>();
            if (armoured.carControl.IsCarGhost || armoured.carControl.IsCarSuper)
            {
                return;
            }
            if (armoured.carControl.Equals(useControl)) { return; }
            var injuredPos = other.ClosestPointOnBounds(transform.position);
            armoured.Injured(injuredPos);
            armoured.WithstandAtk(5);
            Destroy(gameObject);
        }
        else if (other.name.Equals("ByLaserGunAtkPos"))
        {
            var carTransform = other.transform.parent;
            otherControl = carTransform.parent.GetComponent<CarControl>();
            if (otherControl.carType != CarControl.CarType.AINPC &&
                       otherControl.carType != CarControl.CarType.Player)
            {
                return;
            }
            if (otherControl.IsCarGhost || otherControl.IsCarSuper) { return; }
            if (otherControl.Equals(useControl)) { return; }
            isDepend = true;
            var carEffect = otherControl.carEffect;
            var parent = carEffect.P_MiddleM;
            transform.parent = parent.transform;
            // The projectile rides on the target's P_MiddleM, 2 units behind it, while the link
            // effect sits 1.5 units ahead of the owner's P_MiddleM.
            transform.position = parent.transform.position + new Vector3(0, 0, -2);

            otherControl.createWeapon.OpenTraction(true, continueTime);
            gameObject.AddComponent<DestroyEffect>().destroyTime = continueTime;
            curETractionDepend = Instantiate(ETractionDepend) as GameObject;
            carEffect = useControl.carEffect;
            parent = carEffect.P_MiddleM;
            curETractionDepend.transform.parent = parent.transform;
            curETractionDepend.transform.position = parent.transform.position + new Vector3(0, 0, 1.5f);
            curETractionDepend.GetComponent<DestroyEffect>().destroyTime = continueTime;
            useControl.createWeapon.OpenTraction(true, continueTime);
        }
    }
}
