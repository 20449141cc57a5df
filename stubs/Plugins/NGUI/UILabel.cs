// Stands in for the NGUI UI toolkit: UILabel, a text widget. It holds its text, font and effect
// settings; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public int fontSize = 16;
    public Font trueTypeFont;
    public Color effectColor = Color.black;

    /// The label's text; null is kept as an empty text.
    public string text { get { return mText; } set { mText = value ?? ""; } }
}
