/*
 * Sends the arena's four socket requests and hands their replies back through one shared
 * singleton. The constructor maps numeric command ids to the send methods in the inherited _dic.
 * Once NetWorkRegister has added the instance to the socket, Process turns each matching reply
 * into ArenaRespone or HResult, passes it to the inherited _event and closes the wait indicator.
 * Clean resets the paging range, unregisters and drops the singleton, so the next DefaultCenter
 * call builds a fresh instance.
 */
using UnityEngine;

public class NetWorkArena : NetWorkView, INetworkProcessor {
	
	static NetWorkArena _defaultCenter;
	
	/// <summary>
	/// Range sent with GetArenaInof, which is the only request that reads it. Clean sets both
	/// values back to 0.
	/// </summary>
	public int Start, End;
	public NetWorkArena() {
		_dic.Add(2920, GetArenaInof);
		_dic.Add(2921, EnterArena);
		_dic.Add(2922, GetArenaPlayer);
		_dic.Add(2924, BuyArenaCount);
	}
	
	public static NetWorkArena DefaultCenter() {
		if(_defaultCenter == null) {
			_defaultCenter	= new NetWorkArena();
		}
		return _defaultCenter;
	}
	
	public void Clean() {
		Start				= 0;
		End					= 0;
		if(_defaultCenter != null) {
			NetWorkUnregister();
			_defaultCenter	= null;
		}
	}
	
    /* 发送消息 */
	public void GetArenaInof() {
		ArenaRequest temp	= new ArenaRequest();
		temp.uid			= StaticInfo.Setting.Uid;
		temp.start			= Start;
		temp.end			= End;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETARENAINFO, temp);
	}
	
	/* 进入竞技场 */
	public void EnterArena() {
		ArenaRequest temp	= new ArenaRequest();
		temp.uid			= StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_ENTERARENA, temp);
	}
	
	/* 得到玩家信息 */
	public void GetArenaPlayer() {
		ArenaRequest temp	= new ArenaRequest();
		temp.uid			= StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETARENAPLAYER, temp);
	}
	
	/* 购买参赛次数 */
	public void BuyArenaCount() {
		ArenaRequest temp	= new ArenaRequest();
		temp.uid			= StaticInfo.Setting.Uid;
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_BUYARENACOUNT, temp);
	}
	
	/* 网络监听注册 */
	#region INetworkProcessor implementation
	
	public bool Enabled {
		get {
			return true;
		}
		// The setter ignores its value, so Enabled always reports true.
		set {
		}
	}

	public bool Process (CSocketMsg msg) {
		switch(msg.Header.Cmd) {
		case CMD.CMD_GETARENAINFO:
		case CMD.CMD_GETARENAPLAYER:
		case CMD.CMD_BUYARENACOUNT:
			_event.Invoke(msg.ToObject<ArenaRespone>());
			NetworkMono.CloseWait();
			return true;
		case CMD.CMD_ENTERARENA:
			_event.Invoke(msg.ToObject<HResult>());
			NetworkMono.CloseWait();
			return true;
		// Returning false leaves other commands unclaimed by this processor.
		default:
			return false;
		}
	}

	public void NetWorkRegister () {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}

	public void NetWorkUnregister () {
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}

	#endregion
}
