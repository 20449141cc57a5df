// Stands in for the NGUI UI toolkit: UIRect, the base of widgets and panels (what a TweenAlpha fades).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}
