// Stands in for the NGUI UI toolkit: UIWidget, the base of what the toolkit draws. It holds colour,
// alpha, depth, size and pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    // the values are NGUI's: pivotOffset reads the row and column from them
    public enum Pivot { Left = 3, Center = 4 }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth = 0;
    public int width = 100;
    public int height = 100;
    /// The batch the widget is drawn with; set by drawing, which is not done here.
    [System.NonSerialized] public UIDrawCall drawCall;

    public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }

    /// Where the pivot sits inside the widget: (0,0) bottom-left, (1,1) top-right.
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    /// The widget's corners in world space: bottom-left, top-left, top-right, bottom-right.
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * width;
            float y0 = -po.y * height;
            float x1 = x0 + width;
            float y1 = y0 + height;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(x0, y0, 0f),
                t.TransformPoint(x0, y1, 0f),
                t.TransformPoint(x1, y1, 0f),
                t.TransformPoint(x1, y0, 0f),
            };
        }
    }

    /// Snaps the widget to whole pixels.
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        transform.localPosition = pos;
    }
}
