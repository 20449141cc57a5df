// Stands in for the NGUI UI toolkit: NGUITools, the toolkit's GameObject helpers.
using UnityEngine;

public static class NGUITools
{
    /// A new empty child of `parent` (identity transform, the parent's layer).
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null) Attach(go, parent);
        return go;
    }

    /// A copy of `prefab` made a child of `parent` (identity transform, the parent's layer).
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null) Attach(go, parent);
        return go;
    }

    /// A new child of `parent` carrying a T, named after T (without a "UI" prefix).
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        string name = typeof(T).Name;
        go.name = name.StartsWith("UI") ? name.Substring(2) : name;
        return go.AddComponent<T>();
    }

    static void Attach(GameObject go, GameObject parent)
    {
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// The first T on the GameObject or one of its parents, or null.
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// The toolkit has the widgets under the GameObject find their panel again to draw them; nothing
    /// is drawn here.
    public static void MarkParentAsChanged(GameObject go) { }

    /// Gives the active panels consecutive depths from 0 in their current order (equal depths stay equal).
    public static void NormalizePanelDepths()
    {
        UIPanel[] list = Object.FindObjectsOfType<UIPanel>();
        if (list.Length == 0) return;
        System.Array.Sort(list, UIPanel.CompareFunc);
        int start = 0;
        int current = list[0].depth;
        foreach (UIPanel p in list)
        {
            if (p.depth == current) p.depth = start;
            else
            {
                current = p.depth;
                p.depth = ++start;
            }
        }
    }

    /// Puts the GameObject and everything under it on the layer.
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
    }
}
