/*
 * Tracks what is inside this trigger's volume in three public lists. Cars are stored as the parent
 * object of any BodyCollider. Props and barriers are matched by exact GameObject name against the
 * two arrays. Objects are added on enter and removed on exit. Every third physics frame, a pass
 * drops entries whose objects were destroyed while still listed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NetAIManage trigger.  / Ｎetwork Ａrtificial Ｉntelligence Ｍanage 網路人工智能物件
/// </summary>
public class NetAIManageTrigger : MonoBehaviour
{
    /// <summary>
    /// The match is exact and case-sensitive, since string.Equals compares ordinally.
    /// </summary>
    string[] propName = { "HpProp", "NitrogenbottleProp", "BigNitrogenbottleProp","PropWeapon" };
    string[] barrierName = { "Barrier3","Barrier4","BigForklift","BoxBarrier","DecelerationStrip","AcceleratingRibbon" };

    // Use this for initialization
    void Start()
    {
        // The lists are created in Start, so they are null until Start has run.
        npcList = new List<GameObject>();
        propList = new List<GameObject>();
        barrierList = new List<GameObject>();
    }
    /// <summary>
    /// Gets the npc list. NPC 清單
    /// </summary>
    public List<GameObject> npcList
    {
        get;
        private set;
    }
    /// <summary>
    /// Gets the prop list.   NPC 吃得東西的清單
    /// </summary>
    public List<GameObject> propList
    {
        get;
        private set;
    }

    /// <summary>
    /// Gets the barrier list.  障礙物清單
    /// </summary>
    public List<GameObject> barrierList
    {
        get;
        private set;
    }

    #region 排掉不必要的清單
    void FixedUpdate()
    {
        //檢查有沒有空項目，有的你幫我刪掉
        if (Time.frameCount % 3 == 0)
        {
            // Destroyed Unity objects compare equal to null, which is what these checks pick up.
            for (int i = 0; i < npcList.Count; i++)
            {
                if (npcList[i] == null)
                {
                    npcList.RemoveAt(i);
                }
            }


            for (int i = 0; i < propList.Count; i++)
            {
                if (propList[i] == null)
                {
                    propList.RemoveAt(i);
                }
            }

            for (int i = 0; i < barrierList.Count; i++)
            {
                if (barrierList[i] == null)
                {
                    barrierList.RemoveAt(i);
                }
            }

        }
    }
    #endregion

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("BodyCollider"))
        {
            // The parent is stored so that OnTriggerExit's Remove finds the same object.
            npcList.Add(other.transform.parent.gameObject);
        }

        for (int i = 0; i < propName.Length; i++)
        {
            if (other.gameObject.name.Equals(propName[i]))
            {
                propList.Add(other.gameObject);
            }
        }

        for (int i = 0; i < barrierName.Length; i++)
        {
            if (other.gameObject.name.Equals(barrierName[i]))
            {
                barrierList.Add(other.gameObject);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("BodyCollider"))
        {
            // List.Remove takes out the first matching entry and does nothing if the object is
            // absent.
            npcList.Remove(other.transform.parent.gameObject);
        }

        for (int i = 0; i < propName.Length; i++)
        {
            if (other.gameObject.name.Equals(propName[i]))
            {
                propList.Remove(other.gameObject);
            }
        }

        for (int i = 0; i < barrierName.Length; i++)
        {
            if (other.gameObject.name.Equals(barrierName[i]))
            {
                barrierList.Remove(other.gameObject);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
    }

}
