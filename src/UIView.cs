/*
 * A base class for UI views with an empty virtual Init that subclasses can override.
 */
using UnityEngine;

public class UIView : MonoBehaviour {

    public virtual void Init() { }
}
