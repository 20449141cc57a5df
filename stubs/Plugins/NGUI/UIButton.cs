// Stands in for the NGUI UI toolkit: UIButton. A click (the "OnClick" message the toolkit's UICamera
// sends to the GameObject) runs the onClick delegates, with UIButton.current set during the call;
// a disabled button, or one whose collider is off, takes no click.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// The button whose onClick delegates are running.
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;

    UISprite sprite { get { return GetComponent<UISprite>(); } }

    /// The sprite shown when the button is idle; setting it shows it on the button's sprite.
    public string normalSprite
    {
        get
        {
            if (mNormalSprite == null && sprite != null) mNormalSprite = sprite.spriteName;
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            if (sprite != null) sprite.spriteName = value;
        }
    }

    /// Whether clicks are taken: the button is enabled and its collider (if any) too.
    public bool isEnabled
    {
        get
        {
            Collider col = collider;
            return enabled && (col == null || col.enabled);
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}
