/*
 * Static queue of server pushes. PushKeyList and DataList are parallel lists whose element 0 is
 * the current push, and DicPush maps each key to the IPushHandle that processes it. PushHandle
 * dispatches the head item, and NextPush drops it and sets IsNext again. WakeUp and Sleep show and
 * hide a listener object, which is created from "UI/Common/Other/PushListen" on first use.
 * SetTaskCount recounts completed tasks and drives the main-task badge of CompleteTipHandle.
 */
using UnityEngine;
using System.Collections.Generic;

public class PushListen
{
    public static List<object> DataList = new List<object>();
    public static List<int> PushKeyList = new List<int>();
    public static Dictionary<int, IPushHandle> DicPush = new Dictionary<int, IPushHandle>();

    public static GameObject PushObj;

    public static System.Action Callback;//结束回调
    public static bool IsNext = true;//能否开始下一个推送机制,，服务的用


    public static void Add(int key, IPushHandle value)
    {
        // The first registration for a key wins; later ones are ignored.
        if (DicPush.ContainsKey(key))
        {
            return;
        }
        DicPush.Add(key, value);
    }

    public static void Clean()
    {
        DataList.Clear();
        PushKeyList.Clear();
        DicPush.Clear();
        Callback = null;
        IsNext = true;
    }

    public static void PushHandle()
    {
        // Needs both lists non-empty and a handler registered for the head key; items must be
        // added to both lists in step so index 0 matches.
        DicPush[PushKeyList[0]].PushCallBack(DataList[0]);
    }

    public static void NextPush()
    {
        IsNext = true;
        // Removes the head from both lists together to keep them aligned.
        PushKeyList.RemoveAt(0);
        DataList.RemoveAt(0);
    }

    //唤醒推送功能
    public static void WakeUp()
    {
        if (PushObj == null)
        {
            // On the first call the object is only created, and the method returns without calling
            // SetActive.
            PushObj = UITool.CreatGameObject("UI/Common/Other/PushListen");
            return;
        }
        if (PushObj.activeSelf)
        {
            return;
        }
        PushObj.SetActive(true);
    }

    //休眠推送功能
    public static void Sleep()
    {
        // Needs PushObj to exist from a prior WakeUp. Callback runs after the object is hidden and
        // stays set for later Sleep calls until Clean.
        PushObj.SetActive(false);
        if (Callback != null)
        {
            Callback();
        }
        IsNext = true;
    }

    //统计已完成任务数量
    public static void SetTaskCount()
    {
        int n = 0;
        //遍历所有成就任务
        for (int i = 0; i < StaticInfo.AchievementData.Count; i++)
        {
            // An achievement counts as complete when its status is 1.
            if (StaticInfo.AchievementData[i].status == 1)
            {
                n++;
            }
        }
        //遍历所有每日任务
        foreach (var data in DialyTaskData.DefaultCenter().Data.Values)
        {
            if (data.IsComplete)
            {
                n++;
            }
        }

        // For example, 2 finished achievements and 1 finished daily task give 3, which becomes the
        // main-task badge value.
        StaticInfo.DailyTaskNum = n;

		if(StaticInfo.DailyTaskNum <= 0)
		{
            CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_MAIN_TASK, false);
		}
        else
        {
            CompleteTipHandle.Instance().SetTipActive(CompleteTipHandle.STATE_MAIN_TASK, true);
            CompleteTipHandle.Instance().SetValue(CompleteTipHandle.STATE_MAIN_TASK, StaticInfo.DailyTaskNum);
        }
    }
}
