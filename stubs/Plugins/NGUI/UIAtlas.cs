// Stands in for the NGUI UI toolkit: UIAtlas, the list of sprites of one texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    /// The sprite of that name, or null.
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sp in spriteList)
            if (sp != null && sp.name == name) return sp;
        return null;
    }
}
