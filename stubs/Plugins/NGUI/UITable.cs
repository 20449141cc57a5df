// Stands in for the NGUI UI toolkit: UITable, which lays its active children out in rows of
// `columns` (0: one row), each cell as large as the widgets of its child, with padding around it.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public int columns = 0;
    public Vector2 padding = Vector2.zero;
    public bool sorted = false;
    public bool hideInactive = true;
    /// Set to lay the children out again at the next Update.
    public bool repositionNow = false;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) Reposition();
    }

    /// Places the children: column widths and row heights are the largest child bounds in them.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = UIGrid.GetChildList(transform, sorted, hideInactive);
        int cols = columns > 0 ? columns : Mathf.Max(list.Count, 1);
        int rows = (list.Count + cols - 1) / cols;
        Bounds[] bounds = new Bounds[list.Count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < list.Count; ++i)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            Vector3 scale = list[i].localScale;
            b.SetMinMax(Vector3.Scale(b.min, scale), Vector3.Scale(b.max, scale));
            bounds[i] = b;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b.size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b.size.y);
        }
        float y = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
            {
                Transform t = list[r * cols + c];
                Bounds b = bounds[r * cols + c];
                Vector3 pos = t.localPosition;
                pos.x = x + padding.x - b.min.x;
                pos.y = -(y + padding.y) - b.max.y;
                t.localPosition = pos;
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }
    }
}
