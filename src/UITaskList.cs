/*
 * Lays out and animates today's task rows. Init creates one row per task the first time. Then, on
 * every call, it fills completed tasks from the top and unfinished ones from the bottom and counts
 * the completed ones into StaticInfo.TaskNum. Sort removes a row and, after short delays, springs
 * the rest into place and closes the shared cover.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

///<summary>
/// 今日任务列表控制
///</summary>
public class UITaskList : MonoBehaviour
{
    public UIGrid Grid;
    private List<UITaskItem> _taskItems;//界面对象列表
    private Vector3 _positionOffset;//当完成某个任务，重排列表时，每个元素在y方向的偏移量
    public void Init()
    {
        if (_taskItems == null)
        {
            _taskItems = new List<UITaskItem>(DialyTaskData.DefaultCenter().Data.Count);
            for (int i = 0; i < DialyTaskData.DefaultCenter().Data.Count; i++)
            {
                _taskItems.Add(UITool.CreatGameObjectAssetBundle<UITaskItem>("TaskItem", Grid.gameObject));
            }
            Grid.Reposition();
        }

        int finish = 0;
        // Completed tasks take indices 0, 1, ... and unfinished ones take Count-1, Count-2, ....
        // With five tasks of which two are complete, complete rows get 0 and 1 and unfinished rows
        // get 4, 3 and 2 in iteration order.
        int unfinish = _taskItems.Count - 1;
        StaticInfo.TaskNum=0;
        foreach (var obj in DialyTaskData.DefaultCenter().Data.Values)
        {

            int index;
            if (obj.IsComplete)
            {
                index = finish;
                finish++;
                StaticInfo.TaskNum++;
            }
            else
            {
                index = unfinish;
                unfinish--;
            }
            _taskItems[index].Init(index, obj);
        }
        _positionOffset = new Vector3(0, -90, 0);
    }

    public void Sort(UITaskItem item)
    {
        _taskItems.Remove(item);
        // Rows move 0.3 seconds after the removal.
        Invoke("Roll", 0.3f);
    }

    private void Roll()
    {
        for (int i = 0; i < _taskItems.Count; i++)
        {
            // Each remaining row springs to y = -90 times its position, so rows 0, 1, 2 land at 0,
            // -90 and -180.
            SpringPosition.Begin(_taskItems[i].gameObject, _positionOffset * i, 13);
        }

        
        if (_taskItems.Count == 0)
        {
            DialyTaskMediator. DefaultCenter().SetGirlTip();

          
        }
       
      
        // The cover and the claim gate stay locked for another 0.9 seconds while the spring runs.
        Invoke("CloseCover", 0.9f);
    }

    private void CloseCover()
    {
        UIPlayerInfoRoot.Cover.Close();
        PlayerInfoConfig.IsClickGetReward = true;

    }

    
}
