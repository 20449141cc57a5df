// Stands in for the NGUI UI toolkit: UIScrollView, a panel whose content is scrolled by moving the
// panel and its clip offset in opposite directions, with scroll bars that follow. There is no input
// device, so it is only scrolled from code.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }

    public Movement movement = Movement.Horizontal;
    public bool disableDragIfFits = false;
    public UIScrollBar horizontalScrollBar;
    public UIScrollBar verticalScrollBar;

    /// Bounds of the widgets under the scroll view, in its own space.
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    /// Moves the content so that the clip region shows the part at (x, y) of it:
    /// x 0 = left edge, 1 = right edge; y 0 = top edge, 1 = bottom edge.
    public void SetDragAmount(float x, float y)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null) return;
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 cr = panel.baseClipRegion;
        Vector2 center = new Vector2(cr.x + panel.clipOffset.x, cr.y + panel.clipOffset.y);
        Vector2 target = center;
        if (movement != Movement.Vertical) target.x = Mathf.Lerp(b.min.x + cr.z * 0.5f, b.max.x - cr.z * 0.5f, x);
        if (movement != Movement.Horizontal) target.y = Mathf.Lerp(b.max.y - cr.w * 0.5f, b.min.y + cr.w * 0.5f, y);
        Vector3 pos = transform.localPosition;
        pos.x += center.x - target.x;
        pos.y += center.y - target.y;
        transform.localPosition = pos;
        panel.clipOffset = new Vector2(target.x - cr.x, target.y - cr.y);
    }

    /// Scrolls back to the top-left of the content.
    public void ResetPosition()
    {
        SetDragAmount(0f, 0f);
        UpdateScrollbars();
    }

    public void UpdateScrollbars() { UpdateScrollbars(true); }

    /// Sets the scroll bars from where the clip region is over the content (bounds are always
    /// measured afresh here).
    public void UpdateScrollbars(bool recalculateBounds)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null) return;
        Bounds b = bounds;
        Vector4 cr = panel.baseClipRegion;
        Vector2 center = new Vector2(cr.x + panel.clipOffset.x, cr.y + panel.clipOffset.y);
        if (horizontalScrollBar != null && b.size.x > 0f)
            UpdateBar(horizontalScrollBar, center.x - cr.z * 0.5f - b.min.x, b.max.x - center.x - cr.z * 0.5f, b.size.x);
        if (verticalScrollBar != null && b.size.y > 0f)
            UpdateBar(verticalScrollBar, b.max.y - center.y - cr.w * 0.5f, center.y - cr.w * 0.5f - b.min.y, b.size.y);
    }

    // before / after: how much content is hidden before (left, top) and after (right, bottom) the view.
    static void UpdateBar(UIScrollBar bar, float before, float after, float size)
    {
        before = Mathf.Clamp01(before / size);
        after = Mathf.Clamp01(after / size);
        float hidden = before + after;
        bar.value = hidden > 0.001f ? before / hidden : 0f;
        bar.barSize = 1f - hidden;
    }

    /// Moves the content to where the scroll bars show.
    public void UpdatePosition()
    {
        if (horizontalScrollBar == null && verticalScrollBar == null) return;
        SetDragAmount(horizontalScrollBar != null ? horizontalScrollBar.value : 0f, verticalScrollBar != null ? verticalScrollBar.value : 0f);
        UpdateScrollbars();
    }
}
