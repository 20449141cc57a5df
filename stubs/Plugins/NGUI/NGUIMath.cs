// Stands in for the NGUI UI toolkit: NGUIMath, the toolkit's layout math (widget bounds, spring easing).
using UnityEngine;

public static class NGUIMath
{
    /// Bounds of the active widgets under `trans`, in its own space.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

    /// Bounds of the active widgets under `content`, in the space of `relativeTo` (zero-sized at the
    /// origin when there are none).
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool found = false;
        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            found = true;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 v = relativeTo.InverseTransformPoint(corner);
                vMin = Vector3.Min(vMin, v);
                vMax = Vector3.Max(vMax, v);
            }
        }
        if (!found) return new Bounds(Vector3.zero, Vector3.zero);
        Bounds b = new Bounds(vMin, Vector3.zero);
        b.Encapsulate(vMax);
        return b;
    }

    /// World-space bounds of the active widgets under `trans` (zero-sized at its position when none).
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        Bounds b = new Bounds(trans.position, Vector3.zero);
        bool found = false;
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                if (!found) b = new Bounds(corner, Vector3.zero);
                found = true;
                b.Encapsulate(corner);
            }
        }
        return b;
    }

    /// How far a spring of that strength moves towards its target in `deltaTime` seconds (0 to 1):
    /// each millisecond closes 0.1% x strength of the distance left.
    public static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        return 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), ms);
    }

    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
    }
}
