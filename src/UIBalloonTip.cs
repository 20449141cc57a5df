/*
 * Shows one floating text tip: after 0.3 seconds it tweens 200 units upward over 0.8 seconds, and
 * the tween's finish message "Close" destroys the object.
 */
using UnityEngine;

public class UIBalloonTip : MonoBehaviour
{
    public UILabel LabContent;
    public TweenPosition TwePosition;

    public void Open(string text)
    {
        LabContent.text = text;
        
        Invoke("SetTwePosition", 0.3f);
        UIWidget[] widgetAll = GetComponentsInChildren<UIWidget>();
        for (var i = 0; i < widgetAll.Length; i++)
        {
           // Depths follow child order starting at 200, so three widgets get 200, 201 and 202.
           widgetAll[i].depth = 200 + i;
        }
    }

    private void SetTwePosition()
    {
        TwePosition.eventReceiver = gameObject;
        TwePosition.callWhenFinished = "Close";
        TwePosition.duration = 0.8f;
        TwePosition.from = transform.localPosition;
        TwePosition.to = TwePosition.from + new Vector3(0, 200, 0);
        TwePosition.PlayForward();
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
