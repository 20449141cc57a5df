// Stands in for the NGUI UI toolkit: UIDragScrollView, which names the scroll view that drags on
// this object move (found in the parents when not set).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }
}
