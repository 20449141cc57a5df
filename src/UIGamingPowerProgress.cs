/*
 * Fill bar that can advance on its own. Init sets the fill ratio and turns the step into a
 * fraction of the maximum. Repeating then adds that fraction on a timer, and when the bar is full
 * it resets to 0 and runs the full callback.
 */
using System;
using UnityEngine;

public class UIGamingPowerProgress : MonoBehaviour
{
    public UISprite SprProgress;
    
    private float _maxValue = 100;
    private float _step = 0.1f;

    private Action _fullCallback;

    void Start()
    {
        transform.localPosition = new Vector3(110, -170, 0);
    }

    public void Init(float curValue, float step, float maxValue)
    {
        _maxValue = maxValue;
        // Step 5 with max 100 gives 0.05 per tick, so the bar fills in 20 ticks.
        _step = step / maxValue;
        SprProgress.fillAmount = curValue / maxValue;
    }

    public void SetCallback(Action callback)
    {
        _fullCallback = callback;
    }

    public void Repeating()
    {
        // The interval is the value of Time.deltaTime at the moment of this call, and that fixed
        // interval is kept afterwards.
        InvokeRepeating("RepeatingMySelf", 0.1f, Time.deltaTime);
    }

    public void SetProgress(float value)
    {
        SprProgress.fillAmount = value / _maxValue;
    }

    public bool IsFull()
    {
        return SprProgress.fillAmount >= 1;
    }

    void RepeatingMySelf()
    {
        SprProgress.fillAmount += _step;
        if (IsFull())
        {
            SprProgress.fillAmount = 0;
            if (_fullCallback != null)
            {
                _fullCallback();
            }
        }
    }
}
