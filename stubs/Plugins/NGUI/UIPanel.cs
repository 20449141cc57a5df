// Stands in for the NGUI UI toolkit: UIPanel, which groups the widgets under it. It holds depth,
// alpha and clip values; nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
    public int depth = 0;
    /// Clip region as (center x, center y, width, height).
    public Vector4 baseClipRegion = Vector4.zero;
    /// How far the clip region is moved from baseClipRegion (scrolling moves it opposite to the panel).
    public Vector2 clipOffset = Vector2.zero;

    [SerializeField] float mAlpha = 1f;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    /// One above the highest depth of the panels in the scene (0 when there are none).
    public static int nextUnusedDepth
    {
        get
        {
            int highest = int.MinValue;
            foreach (UIPanel p in FindObjectsOfType<UIPanel>())
                highest = Mathf.Max(highest, p.depth);
            return highest == int.MinValue ? 0 : highest + 1;
        }
    }

    /// Orders panels by depth, then by instance id.
    public static int CompareFunc(UIPanel a, UIPanel b)
    {
        if (a != b && a != null && b != null)
        {
            if (a.depth < b.depth) return -1;
            if (a.depth > b.depth) return 1;
            return a.GetInstanceID() < b.GetInstanceID() ? -1 : 1;
        }
        return 0;
    }

    /// The toolkit redraws the panel's widgets; nothing is drawn here.
    public void Refresh() { }
}
