/*
 * Damage number meant to be reused. Init places and activates it, and Play sets the text, fades it
 * and raises it 80 units. When the rise finishes, Close resets the tweens and deactivates the
 * object, and IsUnActive then reports it free.
 */
using UnityEngine;

public class UIHurtNum : MonoBehaviour
{
    public UILabel LabValue;
    public TweenPosition TwePosition;
    public TweenAlpha TweAlpha;

    private Transform _transform;

    void Awake()
    {
        _transform = gameObject.transform;
        _transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // Registered once in Awake, so Close runs at the end of every rise.
        TwePosition.eventReceiver = gameObject;
        TwePosition.callWhenFinished = "Close";
    }

    /// <summary>
    /// 扣血数字飙升效果
    /// </summary>
    /// <param name="num">扣血量</param>
    public void Play(int num)
    {
        LabValue.text = num.ToString();
        TweAlpha.PlayForward();

        TwePosition.from = _transform.localPosition;
        TwePosition.to = _transform.localPosition + new Vector3(0, 80, 0);
        TwePosition.PlayForward();
    }

    public void Init(Vector3 position)
    {
        _transform.localPosition = position;
        gameObject.SetActive(true);
    }

    public bool IsUnActive()
    {
        return !gameObject.activeSelf;
    }

    public void Close()
    {
        TweAlpha.ResetToBeginning();
        TwePosition.ResetToBeginning();
        gameObject.SetActive(false);
    }
}
