/*
 * Holds the player's daily tasks in a lazily created singleton keyed by task id, joined with task
 * and condition settings from StaticInfo.DialyTaskConfig. Init fills it only while it is empty and
 * skips tasks whose tid has no config entry. The push handler updates counts in place, and task
 * items remove claimed tasks. Clean drops the singleton, so the next DefaultCenter call returns a
 * new, empty instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialyTaskData
{
	private static DialyTaskData _defaultCenter;
	
	public class ConditionData
	{
		public string Descr;
		
		public int MaxCout;

		public int CompleteCount;
	}
	
	public class TaskData
	{
		public string ID;
		
		public string TaskID;

		public string BagID;
		
		public bool IsGet;
		
		public bool IsComplete;
		
		public Dictionary<string, ConditionData> Condition;

		public TaskData()
		{
			Condition = new Dictionary<string, ConditionData>();
		}
	}
	
	public Dictionary<string, TaskData> Data;
	
	/// <summary>
	/// Scratch state shared by Init, IsTask, InitCondition and SetCondition. Each loop step
	/// replaces it before IsTask fills it in.
	/// </summary>
	private TaskData _taskData;
	
	public DialyTaskData()
	{
		Data = new Dictionary<string, TaskData>();
	}
	
	public static DialyTaskData DefaultCenter()
	{
		if(_defaultCenter == null)
		{
			_defaultCenter = new DialyTaskData();
		}
		
		return _defaultCenter;
	}
	
	/// <summary>
	/// A duplicate task id, or a duplicate condition id within one task, makes Dictionary.Add
	/// throw.
	/// </summary>
	public void Init(List<UserEveryDayTask> dataList)
	{
		if(Data.Count == 0)
		{
			for (int i = 0; i < dataList.Count; i++)
			{
				_taskData = new TaskData();
				if(IsTask(dataList[i]))
				{
					InitCondition(dataList[i].conditions);
					Data.Add(dataList[i].id, _taskData);
				}
			}
		}
	}
	
	public void Remove(string key)
	{
		Data.Remove(key);
	}
	
	public void Clean()
	{
		if(Data != null)
		{
			Data.Clear();
			Data = null;
		}
		
		if(_taskData != null)
		{
			_taskData = null;
		}
		
		if(_defaultCenter != null)
		{
			_defaultCenter = null;
		}
	}
	
	private bool IsTask(UserEveryDayTask data)
	{
		for (int i = 0; i < StaticInfo.DialyTaskConfig.everyDayTaskConfig.Count; i++)
		{
			if(data.tid == StaticInfo.DialyTaskConfig.everyDayTaskConfig[i].tid)
			{
				_taskData.BagID = StaticInfo.DialyTaskConfig.everyDayTaskConfig[i].bagId;
				_taskData.TaskID = StaticInfo.DialyTaskConfig.everyDayTaskConfig[i].tid;
				_taskData.ID = data.id;
				_taskData.IsGet = data.isGet;
				
				return true;
			}
		}
		
		return false;
	}
	
	private void InitCondition(List<UserCondition> conditions)
	{
		// This starts true only when there is at least one condition, so a task with none is never
		// complete. Example: conditions at 3 of 5 and 2 of 2 give false.
		_taskData.IsComplete = conditions.Count > 0;
		for (int i = 0; i < conditions.Count; i++)
		{
			_taskData.Condition.Add(conditions[i].cid, new ConditionData());
			SetCondition(conditions[i]);
		}
	}
	
	/// <summary>
	/// A cid that is not in the config keeps a default ConditionData with zero counts and leaves
	/// IsComplete unchanged.
	/// </summary>
	private void SetCondition(UserCondition conditions)
	{
		for (int i = 0; i < StaticInfo.DialyTaskConfig.everyDayTaskCondition.Count; i++)
		{
			if(conditions.cid == StaticInfo.DialyTaskConfig.everyDayTaskCondition[i].cid)
			{
				_taskData.Condition[conditions.cid].Descr = StaticInfo.DialyTaskConfig.everyDayTaskCondition[i].descr;
				_taskData.Condition[conditions.cid].MaxCout = StaticInfo.DialyTaskConfig.everyDayTaskCondition[i].value;
				_taskData.Condition[conditions.cid].CompleteCount = conditions.completeCount;
				// IsComplete holds only while every condition processed is met.
				_taskData.IsComplete = _taskData.IsComplete && _taskData.Condition[conditions.cid].CompleteCount >= _taskData.Condition[conditions.cid].MaxCout;
				
				return;
			}
		}
	}
	
}
