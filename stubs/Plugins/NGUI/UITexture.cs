// Stands in for the NGUI UI toolkit: UITexture, a widget showing a texture. It holds the UV
// rectangle of the texture shown; nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}
