/*
 * Makes a label blink red while a countdown value is below a threshold, and turns it back to white
 * and visible once the value reaches the threshold. UpdateFlash stores the latest seconds and
 * schedules one UpdateInvoke after _fps seconds unless one is already pending, so calls that come
 * faster than that interval merge into one tick. Init must run first, because UpdateInvoke uses
 * the label.
 */
using UnityEngine;

public class UIEffFlash : MonoBehaviour
{
    private const int SAFETY = 0;
    private const int DANGER = 1;

    private UILabel _lab;
    private float _minTime;
    private float _fps;
    private float _curSecond;
    private int _state;

    private GameObject _labObj;
    void Awake()
    {
        _state = DANGER;
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

    //minTime最少时间	fps	闪烁间隔
    public void Init(UILabel lab, float minTime, float fps)
    {
        _lab = lab;
        _labObj = _lab.gameObject;
        _minTime = minTime;
        _fps = fps;
    }

    public void UpdateFlash(float second)
    {
        _curSecond = second;
        if (!IsInvoking())
        {
            Invoke("UpdateInvoke", _fps);
        }
    }

    private void UpdateInvoke()
    {
        // Below _minTime, the first tick turns the label red and every tick toggles its
        // visibility. At or above _minTime, only the first tick after blinking restores white and
        // shows the label. _state records which of these two modes applied last.
        if (_curSecond < _minTime)
        {
            if (_state == DANGER)
            {
                _lab.color = UIColour.COLOR_RED;
                _state = SAFETY;
            }
            _labObj.SetActive(!_labObj.activeSelf);
        }
        else if (_state == SAFETY)
        {
            _lab.color = UIColour.COLOR_WHITE;
            _state = DANGER;
            _labObj.SetActive(true);
        }
    }
}
