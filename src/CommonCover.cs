/*
 * Wraps one cover object that blocks clicks. It is loaded from the "CoverCollider" asset-bundle
 * prefab under a parent. Its open variants set the sprite's alpha, depth, size and layer and the
 * click callback before showing it. Both constructors create the cover hidden, so nothing appears
 * until an Open call. The Open overloads build on each other: each sets its extra properties, then
 * calls a simpler overload that ends in SetActive(true). Close only hides the cover; after Destroy
 * the instance must not be used.
 */
using UnityEngine;

public class CommonCover
{
    private GameObject _parent;
    private UIComminCover _obj;
    private UISprite _cover;

    public CommonCover(GameObject parnet)
    {
        _parent = parnet;
        _obj = UITool.CreatGameObjectAssetBundle<UIComminCover>("CoverCollider", _parent);
        _cover = _obj.SprBg;
        SetActive(false);
    }

    public CommonCover()
    {
        _parent = GameObject.Find("WindownAnchor");
        _obj = UITool.CreatGameObjectAssetBundle<UIComminCover>("CoverCollider", _parent);
        _cover = _obj.SprBg;
        SetActive(false);
    }

    public void Open()
    {
        SetActive(true);
    }

    public void SetClick(UIEventListener.VoidDelegate callback)
    {
        _obj.SetClick(callback);
    }

    public void OpenNotAlpha()
    {
        // Alpha 1 makes the sprite fully opaque, and depth -1 puts it behind siblings drawn at
        // depth 0 or higher in the same panel.
        SetAlpha(1f);
        SetDepth(-1);
        Open();
    }

    public void OpenNotAlpha(UIEventListener.VoidDelegate callback)
    {
        SetClick(callback);
        OpenNotAlpha();
    }
    
    public void OpenNotAlpha(string name)
    {
        SetLayer(name);
        SetAlpha(1f);
        SetDepth(-1);
        Open();
    }

    public void Open(int w, int y, string layer, UIEventListener.VoidDelegate callback)
    {
        // Size and callback are set first; OpenNotAlpha(layer) then applies layer, alpha and
        // depth, and activation comes last.
        SetCoverSize(w, y);
        SetClick(callback);
        OpenNotAlpha(layer);
    }

    public void Open(string layer, UIEventListener.VoidDelegate callback)
    {
        SetClick(callback);
        OpenNotAlpha(layer);
    }
    
    public void Open(int w, int y, UIEventListener.VoidDelegate callback)
    {
        SetCoverSize(w, y);
        OpenNotAlpha(callback);
    }

    public void Open(int w, int y, float alpha, int depth)
    {
        SetAlpha(alpha);
        SetCoverSize(w, y);
        SetDepth(depth);
        Open();
    }

    /// <summary>
    /// Unlike OpenNotAlpha, this leaves the depth at whatever value was set before.
    /// </summary>
    public void OpenNotDepth()
    {
        SetAlpha(1f);
        Open();
    }
    
    public void Close()
    {
        SetActive(false);
    }

    public void Destroy()
    {
        // This destroys the cover's GameObject, so the cover object leaves the hierarchy.
        Object.Destroy(_obj.gameObject);
    }

    public void SetActive(bool isActive)
    {
        _obj.gameObject.SetActive(isActive);
    }
    
    public void SetLayer(string name)
    {
        // Only the root object's layer changes; child objects keep their own layers.
        _obj.gameObject.layer = LayerMask.NameToLayer(name);
    }

    public void SetDepth(int depth)
    {
        _cover.depth = depth;
    }

    public void SetAlpha(float alpha)
    {
        _cover.alpha = alpha;
    }

    public void SetCoverSize(int x, int y)
    {
        _cover.width = x;
        _cover.height = y;
        // The BoxCollider gets the same x by y with zero depth, so the clickable area matches the
        // visible sprite; GetComponent needs the prefab root to carry a BoxCollider.
        _obj.GetComponent<BoxCollider>().size =new Vector3(x,y,0f);
    }
}
