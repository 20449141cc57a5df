// Stands in for the NGUI UI toolkit: UIGrid, which lays its active children out in cells of
// cellWidth x cellHeight, maxPerLine to a line (0: one line), sorted by name if asked.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted = false;
    public bool hideInactive = true;
    /// Set to lay the children out again at the next Update.
    public bool repositionNow = false;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) Reposition();
    }

    /// The children to lay out: active ones (all if hideInactive is off), by name if sorted.
    internal static List<Transform> GetChildList(Transform t, bool sorted, bool hideInactive)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        if (sorted) list.Sort((a, b) => string.Compare(a.name, b.name));
        return list;
    }

    /// Places the children left to right, then down.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList(transform, sorted, hideInactive);
        int x = 0;
        int y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
