/*
 * Base for the endless sub-panels: IsInit starts true and Init clears it, so UIEndless calls each
 * panel's Init only on its first show.
 */
using UnityEngine;

public class UIEndlessBase : MonoBehaviour
{
    public UIGrid Grid;
    [HideInInspector]
    public bool IsInit = true;

    public virtual void Init()
    {
        IsInit = false;
    }

    public void SetTip(string tip)
    {
        new BalloonTipContainer(GameObject.Find("WindownAnchor")).OpenOneTip(tip);
    }
}
