/*
 * Base for UI components that accept optional initialization arguments and callbacks.
 */
using UnityEngine;

public abstract class IInit_UI : MonoBehaviour
{
    public virtual void Init(params object[] objArray){ }

    public virtual void Init(EventDelegate.Callback onClickCallback, params object[] objArray) { }
}
