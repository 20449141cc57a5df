/*
 * Holds one player's profile data from the server and hands it to PlayerMessageManage for display.
 * The component registers as a network processor in Start and unregisters in OnDestroy.
 * GetPlayerBaseMesssage sends the profile request, and a CMD_GETUSERBASEINFO reply, whether it
 * arrives through Process or through ConnectedSuccess, copies each part into the public fields and
 * schedules InitPlayerMessageWindow half a second later.
 */
using UnityEngine;

public class PlayerMessageNET : MonoBehaviour, INetworkProcessor {
	//网络消息
	public NET_USER user;
	public UserPcar userPcar;
	public UserGirl userGirl;
	public System.Collections.Generic.List<Card> userCards;
	public UserWeapon userWeapon;
	public int Score;
	
	//管理组件
	public PlayerMessageManage P_messageManage;
	#region NET数据

	/// <summary>
	/// Always reports true and ignores assignments.
	/// </summary>
	[HideInInspector]
	public bool Enabled {
		get {
			return true;
		}
		set {

		}
	}
	#endregion	
	
	#region INETWORKPROCESSOR
	public bool Process (CSocketMsg msg)
	{
		switch (msg.Header.Cmd)
		{
			
			#region 三个基础信息
		    case CMD.CMD_GETUSERBASEINFO:
			{
				UserBaseInfo Baseinfo = msg.ToObject<UserBaseInfo>();
					
				user = Baseinfo.user;
				userPcar = Baseinfo.userPcar;
				userGirl = Baseinfo.userGirl;
				userCards = Baseinfo.userCards;
				userWeapon = Baseinfo.userWeapon;
				Score = Baseinfo.challengeScore;
				// The window is built 0.5 s after the fields are set, through Invoke by method
				// name.
				Invoke("InitPlayerMessageWindow",0.5f);
			}			
			return true;	
			
				
				#endregion
		}
		// Any other command returns false, meaning this processor did not handle it.
		return false;
	}
	#endregion
	
	#region Unity的函数
	// Use this for initialization
	void Start () {
		CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
	}
	void OnDestroy() {
		CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
	}
	#endregion	
	
	#region 网络回调
	void CallBack(short cmd, NetState code, object data)
	{
		// Only ConnectionSuccess counts as success; every other state goes to ConnectedFailure,
		// which takes no action for any command.
		if (code == NetState.ConnectionSuccess)
		{
			ConnectedSuccess(cmd, data);
		}
		else
		{
			ConnectedFailure(cmd, code);
		}
	}
	void ConnectedSuccess(short cmd, object data)
	{
		switch (cmd)
		{			
		    case CMD.CMD_GETUSERBASEINFO:
			{				
				UserBaseInfo Baseinfo = (UserBaseInfo)data;
					
				user = Baseinfo.user;
				userPcar = Baseinfo.userPcar;
				userGirl = Baseinfo.userGirl;
				userCards = Baseinfo.userCards;
				userWeapon = Baseinfo.userWeapon;
				Score = Baseinfo.challengeScore;

				Invoke("InitPlayerMessageWindow",0.5f);
			}			
			break;			
		}
	}
	void ConnectedFailure(short cmd, NetState code)
	{
		switch (cmd)
		{
			case CMD.CMD_GETUSERBASEINFO:
			default:
			{
				break;
			}
		}
	}
	#endregion
	
	#region 发送数据
	public void GetPlayerBaseMesssage(string uid, string playerUid)
	{
		GetUserBaseInfo(uid, playerUid);
	}
	#endregion
	
	#region a
	
	public void InitPlayerMessageWindow()
	{		
		P_messageManage.InitWindow();
	}	
	#endregion
	
	#region 获取数据
	private bool GetUserBaseInfo(string uid , string queryUid)
        {
            
            // The request names both the asking user and the user being looked up; the method
            // returns true whatever Send does.
            UserInfoRequest req = new UserInfoRequest();
			req.uid			= uid;
			req.queryUid	= queryUid;
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETUSERBASEINFO, req);
            return true;
			
        }
	#endregion
}
