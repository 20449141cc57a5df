// Stands in for the NGUI UI toolkit: UISprite, a widget showing one sprite of an atlas. It holds the
// atlas, sprite name, fill amount and flip; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Flip { Nothing, Vertically }

    public UIAtlas atlas;
    public string spriteName;
    public Flip flip = Flip.Nothing;

    [SerializeField] float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

    /// The atlas entry of the current sprite name (null without an atlas or such a sprite).
    public UISpriteData GetAtlasSprite()
    {
        return atlas != null ? atlas.GetSprite(spriteName) : null;
    }

    /// Gives the widget the size of its sprite in the atlas.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        width = sp.width;
        height = sp.height;
    }
}
