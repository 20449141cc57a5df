// Stands in for the NGUI UI toolkit: UIAnchor, which keeps an object at a side of its container's
// widgets (plus relativeOffset x the container's size). Screen anchoring through
// uiCamera needs a screen, which is not drawn here, so without a container only the settings are held.
// With runOnlyOnce it anchors once and disables itself; enabling it anchors again.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Camera uiCamera;
    public GameObject container;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;

    void Update()
    {
        if (container != null)
        {
            Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(container.transform);
            Vector3 v = transform.position;
            v.x = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? b.min.x :
                side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? b.max.x : b.center.x;
            v.y = side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? b.max.y :
                side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? b.min.y : b.center.y;
            v.x += relativeOffset.x * b.size.x;
            v.y += relativeOffset.y * b.size.y;
            transform.position = v;
        }
        if (runOnlyOnce) enabled = false;
    }
}
