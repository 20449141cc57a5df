// Stands in for the NGUI UI toolkit: SpringPanel, which eases a panel's local position to `target`
// (in real time, faster for a larger `strength`) and moves its clip offset the opposite way, so the content
// scrolls inside a clip region that stays in place; it stops on arrival and calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    float mLastTime = -1f;

    void OnEnable() { mLastTime = -1f; }

    void Update()
    {
        float time = Time.realtimeSinceStartup;
        float delta = mLastTime < 0f ? 0f : time - mLastTime;
        mLastTime = time;

        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
        bool arrived = (after - target).sqrMagnitude < 0.01f;
        if (arrived)
        {
            after = target;
            enabled = false;
        }
        t.localPosition = after;

        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 offset = after - before;
            panel.clipOffset = new Vector2(panel.clipOffset.x - offset.x, panel.clipOffset.y - offset.y);
        }
        UIScrollView scrollView = GetComponent<UIScrollView>();
        if (scrollView != null) scrollView.UpdateScrollbars(false);
        if (arrived && onFinished != null) onFinished();
    }

    /// Starts easing the GameObject's panel to `pos` (the SpringPanel is added if missing).
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
