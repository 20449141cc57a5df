// Stands in for the NGUI UI toolkit: SpringPosition, which eases a local position to `target`
// (in real time, faster for a larger `strength`) and stops on arrival, calling onFinished.
using UnityEngine;

public class SpringPosition : MonoBehaviour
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

        Vector3 pos = NGUIMath.SpringLerp(transform.localPosition, target, strength, delta);
        bool arrived = (pos - target).sqrMagnitude < 0.01f;
        if (arrived)
        {
            pos = target;
            enabled = false;
        }
        transform.localPosition = pos;
        if (arrived && onFinished != null) onFinished();
    }

    /// Starts easing the GameObject to `pos` (the SpringPosition is added if missing).
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
