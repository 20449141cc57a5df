/*
 * QTE button. A click plays a sound, hides the effect line and runs the registered callback. Press
 * and release track whether the button is held, and UpdateLogic, called every frame, sets
 * IsLongPass once the button has been held more than one second. Releasing clears it.
 */
using UnityEngine;

public class UIQTEBtn : MonoBehaviour
{
    public delegate void OnPress();

    public GameObject EffLine;
    
    [HideInInspector]
    public bool IsLongPass;

    private OnPress _onPress;
    private bool _isPress;
    private float _time;
    void Start()
    {
        BtnCallBack.SetCallBack(gameObject, OnPressCallBack);
        _isPress = false;
        _time = 0;
        IsLongPass = false;
    }

    public void UpdateLogic()
    {
        if (IsLongPass)
        {
            return;
        }

        if (_isPress)
        {
            _time += Time.deltaTime;
            // The timer adds frame deltas only while the button is held, and it resets after
            // firing. IsLongPass then blocks further counting until release.
            if (_time> 1)
            {
                IsLongPass = true;
                _time = 0;
            }
        }
    }

    public void SetCallBack(OnPress onPress)
    {
        _onPress = onPress;
    }

    private void OnPressCallBack(GameObject obj, bool isPress)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        _isPress = isPress;
        if (!isPress)
        {
            IsLongPass = false;
        }
    }

    private void OnPressCallBack(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        EffLine.SetActive(false);
        // SetCallBack must have been called before the first click.
        _onPress();
    }
}
