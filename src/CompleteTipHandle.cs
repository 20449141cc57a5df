/*
 * Keeps a lazily created singleton that maps tip ids (the main task, daily task and achievement
 * constants) to number badges. InitTip loads the "CompleteTip" prefab asynchronously. It then
 * creates or reuses the badge for that id and writes its value and depth. For the main-task id it
 * then shows or hides the badge based on StaticInfo.DailyTaskNum. SetTipActive and SetValue do
 * nothing for ids that have no badge yet. Clean drops the dictionary and the singleton, so the
 * next Instance() call builds a fresh one.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompleteTipHandle {

    #region Static Field
    public const int STATE_MAIN_TASK = 0;
    public const int STATE_DAILY_TASK = 1;
    public const int STATE_ACHIEVEMENT = 2;
    #endregion

    #region Field
    private static CompleteTipHandle _completeTipHandle;
    public Dictionary<int, UICompleteTip> Dic;
    #endregion

    public CompleteTipHandle()
    {
        Dic = new Dictionary<int, UICompleteTip>();            
    }

    public static CompleteTipHandle Instance()
    {
        if (_completeTipHandle == null)
        {
            _completeTipHandle = new CompleteTipHandle();
        }
        return _completeTipHandle;
    }
    public void Clean()
    {
        Dic.Clear();
        // After Clean this instance's Dic is null, and a pending InitTip callback leaves through
        // its null check.
        Dic = null;
        _completeTipHandle = null;
    }
    public void InitTip(int id, int value, GameObject parent, Vector3 position)
    {
        InitTip(id, value, parent, position, 10);
    }
    public void InitTip(int id, int value, GameObject parent, Vector3 position, int depth)
    {
        string[] name = { "CompleteTip" };
        UIPrefabManager.share.LoadPrefabsAtOnce(name, delegate(object senderx3, System.EventArgs ex3)
        {
            // Covers the case where Clean ran between the load request and this callback.
            if (Dic == null)
            {
                return;
            }
            if (Dic.ContainsKey(id))
            {
                // A destroyed widget compares equal to null in Unity, so it is recreated in place
                // instead of being added a second time.
                if (Dic[id] == null)
                {
                    Dic[id] = UITool.CreatGameObjectAssetBundle<UICompleteTip>("CompleteTip", parent, position);
                }
            }
            else
            {
                Dic.Add(id, UITool.CreatGameObjectAssetBundle<UICompleteTip>("CompleteTip", parent, position));
            }
            Dic[id].LabValue.text = value.ToString();
            Dic[id].SprBg.depth = depth;

            if (id == STATE_MAIN_TASK)
            {
                // For the main-task badge the shared count wins: with DailyTaskNum 3 the badge
                // shows 3 whatever value was passed, and with 0 it is hidden.
                SetTipActive(STATE_MAIN_TASK, StaticInfo.DailyTaskNum > 0);

                if (StaticInfo.DailyTaskNum > 0)
                {
                    SetValue(STATE_MAIN_TASK, StaticInfo.DailyTaskNum);
                }
            }
        });
    }

    public void SetTipActive(int id, bool isActive)
    {
        if (!Dic.ContainsKey(id) || Dic[id] == null || Dic[id].gameObject == null)
        {
            return;
        }

        if (Dic[id].gameObject.activeSelf == isActive)
        {
            return;
        }

        Dic[id].gameObject.SetActive(isActive);
    }

    public void SetValue(int id, int value)
    {
        if (!Dic.ContainsKey(id) || Dic[id] == null || Dic[id].gameObject == null)
        {
            return;
        }
        // Setting a value also makes an existing badge visible.
        SetTipActive(id, true);

        Dic[id].LabValue.text = value.ToString();        
    }
}
