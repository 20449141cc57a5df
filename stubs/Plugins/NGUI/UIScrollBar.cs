// Stands in for the NGUI UI toolkit: UIScrollBar, a slider whose bar size (0 to 1) shows how much
// of the content is in view.
using UnityEngine;

public class UIScrollBar : UISlider
{
    [SerializeField] float mSize = 1f;

    public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
