/*
 * Cooldown display. Play sets the fill to 1 and the label to cd. Update then, once per whole
 * second (_distance), subtracts a second and lowers the fill by 1/cd. At zero fill both parts hide
 * and IsCD turns false. Example: cd 4 gives a step of 0.25, so the label goes 3, 2, 1, 0 and the
 * fill goes 0.75, 0.5, 0.25, 0 before hiding.
 */
using UnityEngine;

/// <summary>
/// 冷却时间.
/// </summary>
public class UICoolTime : MonoBehaviour
{
    public UISprite SprCD;
    public UILabel LabCD;

    private bool _isCD;
    private float _time;
    private float _cdTime;
    private float _step;
    private float _distance = 1f;

    public UICoolTime()
    { }

    private void Awake()
    {
        _isCD = false;
    }

    private void Update()
    {
        if (_isCD)
        {
            _time += Time.deltaTime;
            if (_time >= _distance)
            {
                // Resetting to 0 rather than subtracting drops any time past the whole second.
                _time = 0;
                _cdTime = _cdTime - _distance;
                LabCD.text = _cdTime.ToString();
                SprCD.fillAmount -= _step;
                if (SprCD.fillAmount <= 0)
                {
                    _isCD = false;
                    LabCD.gameObject.SetActive(false);
                    SprCD.gameObject.SetActive(false);
                }
            }
        }
    }

    public bool IsCD()
    {
        return _isCD;
    }

    public void Play(float cd)
    {
        LabCD.gameObject.SetActive(true);
        SprCD.gameObject.SetActive(true);
        LabCD.text = cd.ToString();
        _cdTime = cd;
        _step = _distance / cd;
        SprCD.fillAmount = 1;
        _isCD = true;
    }

    /// <summary>
    /// Only hides the two visuals; _isCD and the timers keep their values.
    /// </summary>
    public void Reset()
    {
        LabCD.gameObject.SetActive(false);
        SprCD.gameObject.SetActive(false);
    }
}
