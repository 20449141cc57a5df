/*
 * Shows the finished main-line task window. Start hides the object and sets the title, then places
 * tfTitlelast at the label's width after a WaitExecute of 5. It builds the award grid and, once
 * that is built, scales the window in and repositions the grid, then registers with
 * CSocketNetwork. SettingMessage refreshes the title, the marker and the awards at once. Both
 * button handlers pass this window to MainLineTaskStatic.NextTask, and GetAwardCallback destroys
 * it.
 */
using UnityEngine;
using SqmDll;

/// <summary>
/// 完成当前主线任务窗口类.
/// </summary>
public class FinishMainLineTask : MainLineTaskBase
{
    /// <summary>
    /// 当前任务标题.
    /// </summary>
    public UILabel taskTitle;
    public Transform tfTitlelast;
    /// <summary>
    /// 奖励物品格子.
    /// </summary>
    public UIGrid grid;

    /// <summary>
    /// 窗口初始化.
    /// </summary>
    public void Start()
    {
        this.gameObject.SetActive(false);
        taskTitle.text = MainLineTaskStatic.GetCurrenTask.title;
        NetWorkTool.WaitExecute(5,()=>{
			tfTitlelast.localPosition=new Vector3(taskTitle.width,0);
		});
        MainLineTaskStatic.CreateAward(grid, () =>
        {
            StartScale();
            grid.Reposition();
        });
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }

    /// <summary>
    /// 给窗口当前任务信息赋值.
    /// </summary>
    public void SettingMessage()
    {
        taskTitle.text = MainLineTaskStatic.GetCurrenTask.title;
		tfTitlelast.localPosition=new Vector3(taskTitle.width,0);
        MainLineTaskStatic.CreateAward(grid,null);
    }
    /// <summary>
    /// 提交当前任务 按钮绑定函数.
    /// </summary>
    public void GetAward()
    {
        MainLineTaskStatic.NextTask(this);
    }
    /// <summary>
    /// 进入下一个任务 按钮绑定函数.
    /// </summary>
    public void NextTask()
    {
        MainLineTaskStatic.NextTask(this);
    }
    /// <summary>
    /// 提交当前任务 后的回调.
    /// </summary>
    public void GetAwardCallback()
    {
        Destroy(this.gameObject);
    }
}
