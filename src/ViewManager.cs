/*
 * Singleton stack of open views. Each pushed view's camera depth is set to the stack size before
 * the push, so newer views draw above older ones. Pop removes and destroys the top view, and
 * Change clears the stack and then pushes a single view.
 */
using UnityEngine;
using System.Collections.Generic;


public class ViewManager
{
    static ViewManager s_mgr = null;
    public static ViewManager SharedViewManager
    {
        get
        {
            if (s_mgr == null)
            {
                s_mgr = new ViewManager();
            }
            return s_mgr;
        }
    }

    Stack<ViewBase> m_UIStack;

    ViewManager()
    {
        m_UIStack = new Stack<ViewBase>();
    }

    public void Push(ViewBase _view)
    {
        if (_view == null)
        {
            Debuger.LogError(Debuger.LogType.eDLI_Common, "Argument Null");
            return;
        }

        // The camera may sit on any child; a view without one is logged and not pushed.
        Camera _cam = _view.GetComponentInChildren<Camera>();

        if (_cam == null)
        {
            Debuger.LogError(Debuger.LogType.eDLI_Common, "ViewBase needs a camera");
            return;
        }

        // Example: with two views already stacked, the third gets depth 2, above depths 0 and 1.
        _cam.depth = m_UIStack.Count;
        m_UIStack.Push(_view);
    }

    public void Pop()
    {
        // Stack.Pop throws InvalidOperationException when the stack is empty.
        ViewBase _view = m_UIStack.Pop();
        GameObject.Destroy(_view.gameObject);
    }

    public void Change(ViewBase _view)
    {
        while (m_UIStack.Count > 0)
        {
            // Views cleared here are not destroyed, unlike in Pop.
            m_UIStack.Pop();
        }
        Push(_view);
    }

    public ViewBase CurrentScene
    {
        get
        {
            // Peek also throws when the stack is empty.
            return m_UIStack.Peek();
        }
    }
}
