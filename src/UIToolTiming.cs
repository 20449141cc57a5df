/*
 * Shrinks a foreground sprite's fill one step at a time. Init stores the step, refills to 1 and
 * shows the object. SetInfo subtracts the stored step, and SubStep replaces it before subtracting.
 * For example, a step of 0.1 empties the bar in ten calls.
 */
using UnityEngine;

public class UIToolTiming : MonoBehaviour
{
    public UISprite SprForeground;
    private float _step;

    /// <summary>
    /// 设置信息
    /// </summary>
    public void SetInfo()
    {
        SprForeground.fillAmount -= _step;
    }

    public void Init(float step)
    {
        _step = step;
        SprForeground.fillAmount = 1;
        SetTimingActive(true);
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    public void SubStep(float step)
    {
        // The new step also replaces the one used by later SetInfo calls.
        _step = step;
        SprForeground.fillAmount -= _step;
    }

    /// <summary>
    /// 设置动画是否激活
    /// </summary>
    /// <param name="isActive"></param>
    public void SetTimingActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
