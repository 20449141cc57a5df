/*
 * Track-edge trigger for the player's car. When a collider whose direct parent is named
 * TriggerParent enters or stays, it walks up to the fourth ancestor. If that ancestor is named
 * PlayerControl, it takes its CarControl. While that car's isTurnMargin is set, each call turns on
 * deceleration, shakes the follow camera unless a broadside shock is running, and places a spark
 * above the contact.
 */
using UnityEngine;

/// <summary>
/// 邊線事件
/// </summary>
public class MarginTrigger : MonoBehaviour
{
    CarControl carControl;
    GameObject curEffectSpark;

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
        if (other.transform.parent != null)
        {
            if (!other.transform.parent.name.Equals("TriggerParent"))
            {
                return;
            }


            if (other.transform.parent.parent != null)
            {
                // Expects a fixed depth: collider, TriggerParent, then two more levels up to the
                // car root. Any other root name is ignored.
                Transform p3 = other.transform.parent.parent.parent.parent;
                if (p3.name.Equals("PlayerControl"))
                {
                    carControl = p3.GetComponent<CarControl>();
                    GetMargin(other);
                }
            }
        }
    }


    void OnTriggerStay(Collider other)
    {
        if (other.transform.parent != null)
        {
            if (!other.transform.parent.name.Equals("TriggerParent"))
            {
                return;
            }

            if (other.transform.parent.parent != null)
            {
                Transform p3 = other.transform.parent.parent.parent.parent;
                if (p3.name.Equals("PlayerControl"))
                {
                    carControl = p3.GetComponent<CarControl>();
                    GetMargin(other);
                }

            }
        }
    }

    #region 有邊線的事件
    void GetMargin(Collider other)
    {
        // This runs on every Enter and Stay call while isTurnMargin holds, so scraping along the
        // edge keeps spawning sparks.
        if (carControl.isTurnMargin)
        {
            carControl.isOpenDecelerate = true;

            if (!carControl.cFollow.isOpenBroadShock)
            {
                carControl.cFollow.OpenHitShock();
            }
            CreateSparkEffect(carControl, other);
        }
    }

    void CreateSparkEffect(CarControl carControl, Collider other)
    {
        curEffectSpark = carControl.carEffect.CreateSpark();
        if (curEffectSpark != null)
        {
            Vector3 hitPoint = other.ClosestPointOnBounds(transform.position);
            // The spark sits 0.5 units above the point on the car's collider nearest this margin.
            curEffectSpark.transform.position = hitPoint + new Vector3(0, 0.5f, 0);
        }
    }
    #endregion
}
