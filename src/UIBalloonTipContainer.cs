/*
 * Plays queued UISpringTip items one after another and then removes itself. Open activates the
 * object and plays the first tip. Update then waits DUIATION seconds per tip and plays the next
 * one; after the last tip it runs the callback and destroys the object WAITTIME seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBalloonTipContainer : MonoBehaviour
{
    public UIPanel M_UIPanel;

    private const int SHOWCOUNT = 3;
    private const float DUIATION = 0.4f;
    private const float WAITTIME = 0.3f;
    
    private List<UISpringTip> _list;
    private int _curIndex;

    private bool _isOpen;
    private float _time;

    private Action _callback;

    [HideInInspector]
    public int Count
    {
        get
        {
            return _list.Count;
        }
    }

    private void Awake()
    {
        _list = new List<UISpringTip>();
        
        _isOpen = false;
        _time = 0;
    }
    
    private void Update()
    {
        if (_isOpen)
        {
            // With three tips, the second plays about 0.4 s after the first and the third at about
            // 0.8 s. At about 1.2 s the index reaches 3, the callback runs, and the object is gone
            // about 0.3 s later.
            _time += Time.deltaTime;
            if (_time > DUIATION)
            {
                if (IsClose())
                {
                    if (_callback != null)
                    {
                        _callback();
                    }
                    
                    // Clearing _isOpen keeps Update from running the callback again while the
                    // delayed destroy is pending.
                    _isOpen = false;
                    StartCoroutine(CloseObj(WAITTIME));
                }
                else
                {
                    OpenNext();
                }
            }
        }
    }
    
    /// <summary>
    /// 添加一个
    /// </summary>
    public void Add(BalloonTip tip)
    {
        _list.Add(tip.Create(gameObject));
    }
    
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        gameObject.SetActive(true);
        _curIndex = 0;
        // At least one tip must have been added, since this indexes the first entry.
        _list[_curIndex].Play();
        _isOpen = true;
    }

    /// <summary>
    /// 关闭拦截层
    /// </summary>
    public void CloseBoxCollider()
    {
        collider.enabled = false;
    }
    
    /// <summary>
    /// 设置回调方法
    /// </summary>
    public void SetCallback(Action callback)
    {
        _callback = callback;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    /// <summary>
    /// 是否在开启状态
    /// </summary>
    public bool IsOpen()
    {
        return _isOpen;
    }
    
    /// <summary>
    /// 是否已经到最后一个
    /// </summary>
    private bool IsClose()
    {
        // Advances the index as a side effect, so Update calls it once per elapsed interval before
        // OpenNext reads _curIndex.
        _curIndex++;
        return _curIndex >= _list.Count;
    }

    /// <summary>
    /// 打开下一个
    /// </summary>
    private void OpenNext()
    {
        _list[_curIndex].Play();
        _time = 0;
    }

    /// <summary>
    /// 摧毁自己
    /// </summary>
    private IEnumerator CloseObj(float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        Destroy(gameObject);
    }
}
