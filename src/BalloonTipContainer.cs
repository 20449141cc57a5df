/*
 * Queues short text tips on a UIBalloonTipContainer loaded from the "BallonTipContainer" asset and
 * then shows them in turn. Callers add one or more texts, either raw or built from gift entries,
 * may set a callback or panel depth, and then call Open to start playback. Every method forwards
 * to the one container created in Init.
 */
using System;
using UnityEngine;

public class BalloonTipContainer
{
    private UIBalloonTipContainer _container;
    
    /// <summary>
    /// Attaches the container under the given parent; the parameterless constructor uses the object
    /// named "WindownAnchor" instead.
    /// </summary>
    public BalloonTipContainer(GameObject parent)
    {
        Init(parent);
    }
    
    public BalloonTipContainer()
    {
        Init(GameObject.Find("WindownAnchor"));
    }

    public void SetPanelDepth(int depth)
    {
        // Sets the depth of the container's UIPanel; the three-argument OpenOneTipAndCallback
        // calls this before opening.
        _container.M_UIPanel.depth = depth;
    }
    
    public int GetCount()
    {
        return _container.Count;
    }
    
    public void SetLayer(string layerName)
    {
        UITool.setGameObjectChildLayer(_container.gameObject, layerName);
    }

    /// <summary>
    /// 添加一个弹出框
    /// </summary>
    public void AddBalloon(string text)
    {
        _container.Add(new BalloonTip(text));
    }
    
    /// <summary>
    /// 设置回调方法
    /// </summary>
    public void SetCallback(Action callback)
    {
        _container.SetCallback(callback);
    }
    
    /// <summary>
    /// 是否在开启中
    /// </summary>
    public bool IsOpen()
    {
        return _container.IsOpen();
    }
    
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        _container.Open();
    }

    /// <summary>
    /// 关闭拦截层
    /// </summary>
    public void CloseBoxCollider()
    {
        _container.CloseBoxCollider();
    }

    /// <summary>
    /// 添加第一个弹出框，注意：方法执行完成之后立刻执行open
    /// </summary>
    public void OpenOneTip(string text)
    {
        AddBalloon(text);
        Open();
    }

    /// <summary>
    /// 带回调的弹出框
    /// </summary>
    public void OpenOneTipAndCallback(string text, Action callback)
    {
        // The callback is set before Open so the container already holds it when its last tip
        // finishes.
        _container.SetCallback(callback);
        AddBalloon(text);
        Open();
    }

    /// <summary>
    /// 带回调的弹出框
    /// </summary>
    public void OpenOneTipAndCallback(int depth, string text, Action callback)
    {
        SetPanelDepth(depth);
        _container.SetCallback(callback);
        AddBalloon(text);
        Open();
    }
    
    /// <summary>
    /// 添加一个
    /// </summary>
    public void AddGift(string giftID, string content)
    {
        // Each gift entry becomes one tip: content is a format string where {0} takes the entry's
        // PropName and {1} its count, so "{0} x{1}" with an entry named Gem and count 3 gives "Gem
        // x3".
        GiftHandler handler = new GiftHandler(giftID);
        for (int i = 0; i < handler.GetGiftLength(); i++)
        {
            AddBalloon(string.Format(content, handler.GetGift(i).PropName, handler.GetCount(i)));
        }
    }

    /// <summary>
    /// 添加多个
    /// </summary>
    public void AddGifts(string[] giftIDs, string content)
    {
        for (int i = 0; i < giftIDs.Length; i++)
        {
            AddGift(giftIDs[i], content);
        }
    }

    /// <summary>
    /// 打开一个
    /// </summary>
    public void OpenGift(string giftID, string content)
    {
        AddGift(giftID, content);
        Open();
    }

    /// <summary>
    /// Uses the same formatting as AddGift, but reads from an existing handler and opens the
    /// container afterwards.
    /// </summary>
    public void OpenGift(GiftHandler handler, string content)
    {
        for (int i = 0; i < handler.GetGiftLength(); i++)
        {
            AddBalloon(string.Format(content, handler.GetGift(i).PropName, handler.GetCount(i)));
        }
        Open();
    }

    /// <summary>
    /// 打开多个
    /// </summary>
    public void OpenGift(string[] giftIDs, string content)
    {
        AddGifts(giftIDs, content);
        Open();
    }

    private void Init(GameObject parent)
    {
        // With a null parent nothing is created and _container stays null.
        if (parent == null)
        {
            return;
        }
        
        _container = UITool.CreatGameObjectAssetBundle<UIBalloonTipContainer>("BallonTipContainer", parent);
        // The container starts hidden; its Open method activates it.
        _container.SetActive(false);
    }
}
