/*
 * A text tip that starts hidden until Play shows it. After a 0.4 s delay its alpha and position
 * tweens run for 0.4 s; the alpha tween then sends "Close" and the object destroys itself, about
 * 0.8 s after Play.
 */
using UnityEngine;

public class UISpringTip : MonoBehaviour
{
    public UILabel LabText;
    public TweenAlpha TweAlpha;
    public TweenPosition TwePosition;
    public TweenScale TweScale;

    private void Awake()
    {
        TweAlpha.eventReceiver = gameObject;
        TweAlpha.callWhenFinished = "Close";
        
        const float duration = 0.4f;
        TweAlpha.duration = duration;
        TwePosition.duration = duration;

        const float delay = 0.4f;
        TweAlpha.delay = delay;
        TwePosition.delay = delay;
    }
    
    public void Init(string text)
    {
        LabText.text = text;
        gameObject.SetActive(false);
    }

    public void Play()
    {
        gameObject.SetActive(true);
        TweAlpha.PlayForward();
        TwePosition.PlayForward();
    }

    public void SetDelay()
    {
        // Sets the same 0.4 s delay that Awake already applies.
        const float delay = 0.4f;
        TweAlpha.delay = delay;
        TwePosition.delay = delay;
    }
    
    public void Close()
    {
        Destroy(gameObject);
    }
}
