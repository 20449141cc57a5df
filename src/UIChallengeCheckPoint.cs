/*
 * Checkpoint score popup. It starts hidden from Awake, and Open shows the label at a position and
 * plays the scale tween forward. When the tween finishes, it calls Back by name on this object.
 * Back plays the tween in reverse after CheckPointWaitTime, and that finish calls InActive to hide
 * it.
 */
using UnityEngine;

public class UIChallengeCheckPoint : MonoBehaviour
{
    public UILabel LabValue;
    public TweenScale TweScale;
    [HideInInspector]
    public float CheckPointWaitTime;
    [HideInInspector]
    public float CompleteWaitTime;

    private Transform _transform;

    public UIChallengeCheckPoint()
    {
    }

    private void Awake()
    {
        _transform = gameObject.transform;
        CheckPointWaitTime = 2.0f;
        CompleteWaitTime = 2.0f;
        gameObject.SetActive(false);
    }

    public void Open(string score, Vector3 position)
    {
        gameObject.SetActive(true);
        LabValue.text = score;
        _transform.localPosition = position;
        // The delay goes back to 0 because Back leaves it at CheckPointWaitTime.
        TweScale.delay = 0;
        TweScale.eventReceiver = gameObject;
        TweScale.callWhenFinished = "Back";
        TweScale.PlayForward();
    }

    public void SetParent(GameObject parent)
    {
        _transform.parent = parent.transform;
    }

    /// <summary>
    /// Private, but reached by name through the tween's callWhenFinished.
    /// </summary>
    private void Back()
    {
        TweScale.delay = CheckPointWaitTime;
        TweScale.eventReceiver = gameObject;
        TweScale.callWhenFinished = "InActive";
        TweScale.PlayReverse();
    }

    private void InActive()
    {
        gameObject.SetActive(false);
    }
}
