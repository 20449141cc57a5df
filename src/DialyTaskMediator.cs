/*
 * Lazily created singleton that gives task items access to the daily task panel and its list.
 * UIDailyTask.Start must call Init before SortList or SetGirlTip is used, and Clean drops both
 * references and the instance.
 */
using UnityEngine;

public class DialyTaskMediator
{
	private static DialyTaskMediator _defaultCenter;
	
	private UIDailyTask _uiDailyTask;
	
	private UITaskList _uiTaskList;

	public static DialyTaskMediator DefaultCenter()
	{
		if(_defaultCenter == null)
		{
			_defaultCenter = new DialyTaskMediator();
		}
		
		return _defaultCenter;
	}
	
	public void Init(UIDailyTask uiDailyTask)
	{
		_uiDailyTask = uiDailyTask;
		_uiTaskList = uiDailyTask.ListView;
	}

	public void SortList(UITaskItem item)
	{
		_uiTaskList.Sort(item);
	}
	
	public void SetGirlTip()
	{
		_uiDailyTask.SetGrilTip();
	}
	
	public void Clean()
	{
		_uiDailyTask = null;
		_uiTaskList = null;
		_defaultCenter = null;
	}
}
