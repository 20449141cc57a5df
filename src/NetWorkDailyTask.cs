/*
 * Singleton that sends daily task requests and receives their replies through the socket network.
 * The constructor maps each command to its request method in _dic. Process decodes the matching
 * reply, passes it to _event and closes the network wait indicator. It must be registered with
 * NetWorkRegister for Process to receive replies, and TaskID must be set before an award request.
 */
using UnityEngine;

public class NetWorkDailyTask : NetWorkView, INetworkProcessor
{
	private static NetWorkDailyTask _defaultCenter;
	
	public string TaskID;
	
	public NetWorkDailyTask()
	{
		_dic.Add(CMD.CMD_GETDAILYTASKINFO, GetDailyTaskInfo);
		_dic.Add(CMD.CMD_GETDAILYTASKAWARD, GetDailyTaskAward);
	}
	
	public static NetWorkDailyTask DefaultCenter()
	{
		if(_defaultCenter == null)
		{
			_defaultCenter = new NetWorkDailyTask();
		}
		
		return _defaultCenter;
	}
	
	public void Clean()
	{
		TaskID = string.Empty;
		DialyTaskData.DefaultCenter().Clean();
		NetWorkUnregister();
		_defaultCenter = null;
	}
	
	public void GetDailyTaskInfo()
	{
		DailyTaskReq req = new DailyTaskReq();
		req.uid = StaticInfo.Setting.pn.uid; 
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETDAILYTASKINFO, req);
	}
	
	public void GetDailyTaskAward()
	{
		DailyTaskReq req = new DailyTaskReq();
		req.uid = StaticInfo.Setting.pn.uid; 
		// UITaskItem sets TaskID just before it requests the award.
		req.taskid = TaskID;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETDAILYTASKAWARD, req);
	}
	
	public bool Enabled
	{
		get{ return true;}
		set{}
	}
	
	public bool Process(CSocketMsg msg)
	{
		switch(msg.Header.Cmd)
		{
			case CMD.CMD_GETDAILYTASKINFO:
				_event(msg.ToObject<EveryDayTaskInfo>());
				NetworkMono.CloseWait();
				return true;
			case CMD.CMD_GETDAILYTASKAWARD:
				_event(msg.ToObject<HResult>());
				NetworkMono.CloseWait();
				return true;
		}
		
		return false;
	}
	
	public void NetWorkRegister()
	{
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}
		
	public  void NetWorkUnregister()
	{
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}
}
