using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Acts as a flash bomb that only affects cars during a short window after it appears. Trigger
/// contacts inside that window go to OnPath. Armour there takes 5 damage and the bomb is removed.
/// Each running player or AI car, other than the owner and ghost or super cars, is dazzled once for
/// continueTime.
/// </summary>
public class FlashBombEffect : MonoBehaviour
{
    private List<GameObject> injuredList;
    public CarControl useControl { get; set; }
    public float continueTime { get; set; }
    public GameObject injuredEffect;
    private float triggerTime = 0.2f;
    private bool isTrigger = false;
    private float CDTime = 0;

    void Start()
    {
        injuredList = new List<GameObject>();
        isTrigger = false;
        CDTime = 0;
    }

    void FixedUpdate()
    {
        // CDTime counts time since Start, and contacts only count while it is between 0.2 and 0.4.
        // For example, at 0.25 isTrigger is true, and from 0.4 on it stays false.
        CDTime += Time.deltaTime;
        if (CDTime >= (triggerTime + 0.2f))
        {
            isTrigger = false;
        }
        else if (CDTime >= triggerTime)
        {
            isTrigger = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (isTrigger)
        {
            OnPath(other);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (isTrigger)
        {
            OnPath(other);
        }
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
            // An armour hit destroys the whole bomb, so cars reached after that are not affected.
            Destroy(gameObject);
        }
        else if (other.name.Equals("ByLaserGunAtkPos"))
        {
            var carTransform = other.transform.parent;
            var otherControl = carTransform.parent.GetComponent<CarControl>();
            if (otherControl.carType != CarControl.CarType.AINPC &&
                otherControl.carType != CarControl.CarType.Player)
            {
                return;
            }
            if (otherControl.IsCarGhost || otherControl.IsCarSuper) { return; }
            if (otherControl.Equals(useControl)) { return; }
            //判断这个目标是否来自于同一个车子包含的对象
            foreach (var item in injuredList)
            {
                if (item.Equals(otherControl.gameObject))
                {
                    return;//找到发生相同碰撞的碰撞体的时候退出
                }
            }
            // The player gets a FlashBombInjured overlay on its cFollow object, copying that
            // object's position and rotation. AI cars are put into their flash state through
            // createWeapon instead.
            if (otherControl.carType == CarControl.CarType.Player)
            {
                var parentObj = otherControl.cFollow.gameObject;
                var obj = Instantiate(injuredEffect) as GameObject;//被撞击的特效
                obj.transform.parent = parentObj.transform;
                obj.transform.position = parentObj.transform.position;
                obj.transform.eulerAngles = parentObj.transform.eulerAngles;
                obj.GetComponent<FlashBombInjured>().destroyTime = continueTime;
            }
            else if (otherControl.carType == CarControl.CarType.AINPC)
            {
                otherControl.createWeapon.OpenInjuredFlashBomb(continueTime);
            }


            // The bomb is not destroyed on a car hit, so one flash can affect several cars.
            injuredList.Add(otherControl.gameObject);
        }
    }
}
