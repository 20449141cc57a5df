using UnityEngine;

/// <summary>
/// Turns on configured UI parts only when all their guide conditions pass.
/// </summary>
public class PlayerUIOpenManage
{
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

            // An index of -1 or less targets the parent itself. An index past the child count
            // throws instead of returning null.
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
            // With no conditions the part is opened.
            for (int j = 0; j < StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].GuideConditions.Length; j++)
            {
                if(!StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].GuideConditions[j].Check())
                {
                    isCanOpen = false;
                    break;
                }
            }

            childObj.gameObject.SetActive(isCanOpen);

            // A locked part that has tips stays visible. Its button behaviour is replaced with a
            // click that shows the tip.
            if (!isCanOpen && !string.IsNullOrEmpty(StaticInfo.PlayerUIOpenConfig.UIOpenConfig[i].Tips))
            {
                childObj.gameObject.SetActive(true);

                // The config index is stored in the child's name so the click lambda can find the
                // right tip.
                GameObject tempObj = new GameObject("tips-" + i);
                tempObj.transform.parent = childObj.transform;

                UIEventListener childListener = childObj.GetComponent(typeof(UIEventListener)) as UIEventListener;
                if (childListener != null)
                {
                    // Destroy takes effect at the end of the frame, so the old listener and the
                    // new one briefly exist together.
                    UnityEngine.Object.Destroy(childListener);
                }

                UIButton childButton = childObj.GetComponent(typeof(UIButton)) as UIButton;
                if (childButton != null)
                {
                    UnityEngine.Object.Destroy(childButton);
                }

                UIEventListener obj_Listener = childObj.AddComponent(typeof(UIEventListener)) as UIEventListener;
                obj_Listener.onClick +=  (GameObject ggoo) =>
                {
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
