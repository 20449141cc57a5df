/*
 * Applies daily task pushes to DialyTaskData. Type 1 overwrites condition counts from "cid=count"
 * strings and recomputes IsComplete, type 3 replaces all tasks, and PushListen.NextPush runs after
 * any type.
 */
using UnityEngine;

public class DialyTaskPushHandle : IPushHandle 
{
	public void PushCallBack(object obj)
	{
		EverydaytaskSend send = obj as EverydaytaskSend;
		switch(send.type)
		{
			//添加任务进度
			case 1:
				if(DialyTaskData.DefaultCenter().Data.ContainsKey(send.taskid))
				{
					for (int i = 0; i < send.conditionValue.Length; i++)
					{
						string[] str= send.conditionValue[i].Split('=');
						// Throws if a cid is unknown for that task or if the count is not an
						// integer.
						DialyTaskData.DefaultCenter().Data[send.taskid].Condition[str[0]].CompleteCount = int.Parse(str[1]);
					}
					bool allDone = true;
					foreach (var c in DialyTaskData.DefaultCenter().Data[send.taskid].Condition.Values)
					{
						if (c.CompleteCount < c.MaxCout) allDone = false;
					}
					DialyTaskData.DefaultCenter().Data[send.taskid].IsComplete = allDone;
				}
				break;
			//新任务
			case 3:
				// Clean nulls the singleton, so this second DefaultCenter call returns a fresh
				// instance for Init.
				DialyTaskData.DefaultCenter().Clean();
				DialyTaskData.DefaultCenter().Init(send.datils);
				break;
		}
		
		PushListen.NextPush();
	}
}
