/*
 * Page arrow button. Init fixes the direction and rotates the arrow by 90 degrees about z for
 * PageDown or -90 for PageUp. GetPageOperation returns the page one step in that direction without
 * clamping, so PageUP on page 0 gives -1 and callers must bound the result.
 */
using UnityEngine;

public class UILoadMoreBtn : MonoBehaviour
{
    public enum State
    {
        PageUP,
        PageDown,
    }

    private State _state;

    public int GetPageOperation(int curpage)
    {
        if (_state == State.PageUP)
        {
            return --curpage;
        }
        return ++curpage;

    }

    public void Init(State state)
    {
        _state = state;
        if (state == State.PageDown)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 90);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(0, 0, -90);
        }
    }

    public void SetClickCallback(UIEventListener.VoidDelegate callback)
    {
        BtnCallBack.SetCallBack(gameObject, callback);
    }

    public void SetObjActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
