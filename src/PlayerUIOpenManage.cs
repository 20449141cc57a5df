/*
 * Shows, hides or locks configured UI parts according to guide conditions. For each UIOpenConfig
 * entry it finds the parent by path, picks a child by index or uses the parent itself, and opens
 * the part only when every GuideCondition passes. A closed part with tip text stays visible but
 * locked: its button is disabled, a click shows the tip in a balloon, and a marker child
 * "tips-<index>" records which entry it belongs to. The static lockedClicks map connects later
 * calls, so a part that opens gets its saved click handler back.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerUIOpenManage
{
    // Click handlers that a locked part had before its tip click was set, kept for when it opens.
    private static readonly Dictionary<GameObject, UIEventListener.VoidDelegate> lockedClicks = new Dictionary<GameObject, UIEventListener.VoidDelegate>();
    public static void CheckUI()
    {
        for(int i = 0;i < StaticInfo.PlayerUIOpenConfig.UIOpenConfig.Length; i++)
        {
  
            GameObject ParentObj = GameObject.Find(StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].ParentObj);
            if(ParentObj == null)
            {
                continue;
            }
            GameObject childObj = null;

            // A negative childIndex means the parent itself is the part; otherwise the index must
            // be below the parent's child count.
            if (StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].childIndex > -1)
            {
                Transform childTransform = ParentObj.transform.GetChild(StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].childIndex);
                if (childTransform == null || childTransform.gameObject == null)
                {
                    continue;
                }

                childObj = childTransform.gameObject;
            }
            else
            {
                childObj = ParentObj;
            }


            bool isCanOpen = true;
            // An entry with no conditions opens; the first failing check ends the loop.
            for (int j = 0; j < StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].GuideConditions.Length; j++)
            {
                if(!StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].GuideConditions[j].Check())
                {
                    isCanOpen = false;
                    break;
                }
            }

            childObj.gameObject.SetActive(isCanOpen);

            // Unlocking undoes the lock: the saved handler, possibly null, goes back onto the
            // listener, the entry leaves the map, the button is re-enabled and the marker for
            // entry i is destroyed.
            if (isCanOpen && lockedClicks.ContainsKey(childObj))
            {
                UIEventListener lockedListener = childObj.GetComponent(typeof(UIEventListener)) as UIEventListener;
                if (lockedListener != null)
                {
                    lockedListener.onClick = lockedClicks[childObj];
                }
                lockedClicks.Remove(childObj);
                UIButton lockedButton = childObj.GetComponent(typeof(UIButton)) as UIButton;
                if (lockedButton != null)
                {
                    lockedButton.enabled = true;
                }
                Transform tipTransform = childObj.transform.Find("tips-" + i);
                if (tipTransform != null)
                {
                    UnityEngine.Object.Destroy(tipTransform.gameObject);
                }
            }

            if (!isCanOpen && !string.IsNullOrEmpty(StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].Tips))
            {
                // Overrides the hide done above, so a locked part with a tip stays on screen; a
                // locked part without a tip stays hidden.
                childObj.gameObject.SetActive(true);
                if (lockedClicks.ContainsKey(childObj))
                {
                    // The part was already locked by an earlier call. Locking it again would save
                    // the tip handler as the original and lose the real one.
                    continue;
                }

                GameObject tempObj = new GameObject("tips-" + i);
                tempObj.transform.parent = childObj.transform;

                UIEventListener childListener = childObj.GetComponent(typeof(UIEventListener)) as UIEventListener;
                UIEventListener.VoidDelegate originalClick = null;
                if (childListener != null)
                {
                    // The existing listener is kept; its click handler is saved and replaced.
                    originalClick = childListener.onClick;
                }
                lockedClicks[childObj] = originalClick;

                UIButton childButton = childObj.GetComponent(typeof(UIButton)) as UIButton;
                if (childButton != null)
                {
                    childButton.enabled = false;
                }

                // A listener is added when the part has none, so the tip click has somewhere to
                // attach.
                UIEventListener obj_Listener = childListener != null ? childListener : childObj.AddComponent(typeof(UIEventListener)) as UIEventListener;
                obj_Listener.onClick =  (GameObject ggoo) =>
                {
                    // The entry is found from the marker's name, not from the loop variable: a
                    // child named "tips-3" gives index 3 and shows UIOpenConfig[3].Tips. With no
                    // marker, the click does nothing.
                    int index = -1;
                    for(int ii = 0; ii < ggoo.transform.childCount; ii++)
                    {
                        if(ggoo.transform.GetChild(ii).name.StartsWith("tips-"))
                        {
                            index = int.Parse(ggoo.transform.GetChild(ii).name.Substring("tips-".Length));
                            break;
                        }
                    }

                    if(index == -1)
                    {
                        return;
                    }

                    BalloonTip message = new BalloonTip(StaticInfo.PlayerUIOpenConfig.UIOpenConfig[index].Tips);
                    message.Open(GameObject.Find("WindownAnchor"));
                    StaticInfo.UIMusicSource.PlayEffect(57);
                }
			;
            }
        }
    }
}
