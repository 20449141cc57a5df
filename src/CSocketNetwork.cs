/*
 * Keeps one shared socket connection alive and routes its traffic: it performs a two-step
 * handshake, builds and sends framed messages, and hands received messages to registered
 * processors from a Unity coroutine. The socket's connected, remote-closed and self-closed events
 * drive the state. On connect, the class starts ProcessNetworkMessage on the MonoBehaviour passed
 * to SetCoroutine and sends a command -1 request. Process, registered as the first processor,
 * answers the -1 replies. The socket's LastReceivedBytes and ReceivedCount decide whether a
 * connect is a fresh login or a resumed session. SetCoroutine must run before any connect
 * completes, because the event handlers use m_Behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using ICSharpCode;
using System.IO;



public class CSocketNetwork : INetworkProcessor
{
	private static CSocketNetwork _sharedNetwork;
	private List<INetworkProcessor> m_Processors;
	private MonoBehaviour m_Behaviour;
	private bool m_Pause;
	private bool m_RunFlag;
	private CSocket m_Socket;
	/// <summary>
	/// Retries left for a connect. It is set to 1 before each attempt, so a failed attempt takes it
	/// from 1 to 0, skips the retry and goes straight to the reconnect dialog.
	/// </summary>
	private System.Int16 m_bReconnectTryTimesLeft;
	/// <summary>
	/// Outgoing sequence number written into each frame; Send leaves it unchanged for command 0.
	/// </summary>
	private int m_SendSeq;
	
	private CSocketNetwork()
	{
		m_Processors = new List<INetworkProcessor>();
		// Registered before anything else, so this instance sees each message first; the pump
		// stops at the first processor that returns true.
		RegisterNetworkProcessor(this);
		
		m_RunFlag = false;
		m_Pause = false;
		m_Socket = new CSocket();
		m_Socket.onConnected += Network_Socket_onConnected;
		m_Socket.onRemoteClosed += Network_Socket_onRemoteClosed;
		m_Socket.onSelfClosed += Network_Socket_onSelfClosed;
	}

	public static CSocketNetwork sharedNetwork
	{
		get
		{
			if (_sharedNetwork == null)
				_sharedNetwork = new CSocketNetwork();
				
			return _sharedNetwork;
		}
	}
	
	public bool Enabled{ get{ return true; } set{} }
	/// <summary>
	/// CallBackGrobal gets first claim on every message. Command 0 is answered with "PONG". Command
	/// -1 replies with result 0 go to the handshake step named by their type, and any other -1
	/// reply is still consumed. All other commands return false so later processors receive them.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{ 	
		if(CallBackGrobal.Process(msg))
		{
			DebugWrapper.RedLog ("CallBackGrobal.Process");
			return true;
		}
		switch (msg.Header.Cmd) {
		case 0:
			Send(0, "PONG");
			return true;
		case -1:
			NET_CONNECT_RESP resp = msg.ToObject<NET_CONNECT_RESP>();
			if(resp.result == 0){
				if(resp.type == 1){//上线第一次握手 
					return onFirstConnectCallback(resp);
				}else if(resp.type == 2){//上线第二次握手落地完成
					return onSecondConnectCallback(resp);
				}
			}
			return true;
		default:
				return false;
		}
	}

	/// <summary>
	/// Derives the shared secret from the server's public key and fingerprints it as MD5 of the
	/// secret followed by the server's random string. At most one received message means a fresh
	/// login (seq 0). Otherwise the uid and ReceivedCount are sent so the session can resume.
	/// </summary>
	bool onFirstConnectCallback(NET_CONNECT_RESP resp){
		DiffieHellmanUtil.getInstanse().GenerateSecretKey(resp.publicKey);
		string fingerprint = Md5Util.getInstanse().getMd5(
			DiffieHellmanUtil.getInstanse().secret + resp.randomeString);
		NET_CONNECT_REQ req = new NET_CONNECT_REQ();
		req.account = StaticInfo.Setting.AccountNumber;
		req.fingerprint = fingerprint;
		if(m_Socket.ReceivedCount <= 1){
			req.seq = 0;
		}else{
			req.uid = StaticInfo.Setting.Uid;
			req.seq = m_Socket.ReceivedCount;
		}
		this.Send(-1, req);
		return true;
	}
	
	/// <summary>
	/// A count of 2 or less means only the two handshake replies have arrived, so a full login
	/// runs. A higher count means a resumed session, so the count is reset and queued messages are
	/// sent again.
	/// </summary>
	bool onSecondConnectCallback(NET_CONNECT_RESP resp){
		if(m_Socket.ReceivedCount <= 2){//本地接受序号小于2即没有收到此包才进行登录
			if(UISkipScript.Unisdklogin){
				Debug.Log("调用sdk登录");
				ZenvalorMSNet.AddUser_unisdk(StaticInfo.Setting.AccountNumber, StaticInfo.mosunsecret, 1);
			}else{
				Debug.Log("调用普通登录");
				CLoginNET.AddUser(StaticInfo.Setting.AccountNumber);
			}
		}else{
			m_Socket.ReceivedCount = 0;
			//resend padding
			m_Socket.ResendSendList();
			//resend end
			NetworkMono.CloseWait();
		}
		return true;
	}

	~CSocketNetwork()
	{
		UnregisterNetworkProcessor(this);
		m_RunFlag = false;
		m_Socket.Close();
	}
	
	/// <summary>
	/// Clearing LastReceivedBytes makes the next successful connect take the first-connect branch
	/// instead of the reconnect branch.
	/// </summary>
	void Network_Socket_onSelfClosed( CSocket _socket )
	{
		m_RunFlag = false;
		_socket.LastReceivedBytes = null;
		_socket.ReceivedCount = 0;
	}
	
	/// <summary>
	/// Retries once toward the last endpoint if one is known. Game pause, the wait indicator and
	/// stopping the pump are done through the main thread, because this event can arrive off it.
	/// </summary>
	void Network_Socket_onRemoteClosed( CSocket _socket )
	{
		if(_socket.LastConnectedEndPoint != null){
			m_bReconnectTryTimesLeft = 1;
			_socket.Connect(_socket.LastConnectedEndPoint.Address, _socket.LastConnectedEndPoint.Port);
		}
		MonoContext.sharedMonoContext.RunOnMainThread(delegate{
			StaticInfo.IsPauseGame = true;
			NetworkMono.StartWait();
			
			m_Behaviour.StopCoroutine("ProcessNetworkMessage");

		}, 0);
	}
	
	void Network_Socket_onConnected( CSocket _socket )
	{
		if( _socket.Connected )
		{
			m_RunFlag = true;
			m_Pause = false;
			
			// Pending entries from the previous connection are dropped before the pump starts
			// checking them for timeouts.
			_socket.ClearPaddingList();
			
			MonoContext.sharedMonoContext.RunOnMainThread(delegate{	
				m_Behaviour.StartCoroutine(ProcessNetworkMessage());
			}, 0);
			
			// A null LastReceivedBytes means nothing was received since the last local close, so
			// the server gets a public key. Otherwise the reconnect fingerprint is a CRC32 of the
			// last received bytes.
			if (m_Socket.LastReceivedBytes == null)
			{
				//not reconnect; first connect
				NET_CONNECT_REQ obj = new NET_CONNECT_REQ();
				obj.account = StaticInfo.Setting.AccountNumber;
				obj.seq = 0;
				obj.publicKey = DiffieHellmanUtil.getInstanse().GetPublicKey();
				Send(-1, obj);
			}
			else
			{
				//reconnect and resend
				if(string.IsNullOrEmpty(StaticInfo.Setting.AccountNumber)){
					Debug.LogError("Reconnect When AccountNumber is Empty Or Null");
					return;
				}
				StaticInfo.IsPauseGame = false;
				ICSharpCode.SharpZipLib.Checksum.Crc32 crc32 = new ICSharpCode.SharpZipLib.Checksum.Crc32();
				crc32.Update(_socket.LastReceivedBytes);
				NET_CONNECT_REQ obj = new NET_CONNECT_REQ();
				obj.account = StaticInfo.Setting.AccountNumber;
				obj.uid = StaticInfo.Setting.Uid;
				obj.seq = m_Socket.ReceivedCount;
				obj.fingerprint = crc32.Value.ToString();
				Debug.Log(string.Format("Reconnect First Send! lastrlen={0} acc={1} uid={2} seq={3} fp={4}", 
				                         _socket.LastReceivedBytes.Length,
				                         obj.account,
				                         obj.uid,
				                         obj.seq,
				                         obj.fingerprint));
				Send(-1, obj);
			}
		}
		else
		{
			// When retries are exhausted, a dialog appears whose button sets the count back to 1
			// and connects again.
			m_bReconnectTryTimesLeft--;
			if(m_bReconnectTryTimesLeft > 0){
				_socket.Connect(_socket.LastConnectedEndPoint.Address, _socket.LastConnectedEndPoint.Port);	
			}else{
				Debug.LogError("Network Connect Failed!");
				MonoContext.sharedMonoContext.RunOnMainThread(delegate{
					StaticInfo.IsPauseGame = true;
					NetworkMono.CloseWait();
					UIWarnDialogNew tempDialogV= UIDialogFactory.CreateDialogGuide<UIWarnDialogNew> (13);
					tempDialogV.name = "ReconnectDialog";
					tempDialogV.Init("哎呀，你的网络不给力~","重连", null, 
					                 delegate(GameObject obj) {
						NetworkMono.StartWait ();
						m_bReconnectTryTimesLeft = 1;
						_socket.Connect(_socket.LastConnectedEndPoint.Address, _socket.LastConnectedEndPoint.Port);
						tempDialogV.Close(obj);
					});
					tempDialogV.SetLayer("Guide");
					tempDialogV.SetBackBtn(false);
					tempDialogV.SetCoverCallback(null);
				}, 0);
			}
		}
	}

	/// <summary>
	/// Called when the pump finds timed-out pending messages. On the login scene nothing happens.
	/// The dialog is looked up by GameObject name, so repeated timeouts show only one.
	/// </summary>
	public void onResendTimeout(){
		if (UISkipScript.curSceneType == UISkipScript.Type.Login) {
			return;
		}

        MonoContext.sharedMonoContext.RunOnMainThread (delegate {
            NetworkMono.CloseWait ();
            string sname = "relogin_panel";
            GameObject tempEntityV = GameObject.Find (sname);
            if (tempEntityV != null) {
                return;
            }
            UIWarnDialogNew tempDialogV = UIDialogFactory.CreateDialogGuide<UIWarnDialogNew> (13);
            tempDialogV.gameObject.name = sname;
            tempDialogV.Init ("哎呀，你的网络不给力~", "重新登陆", null, 
                              delegate(GameObject obj) {
                ReturnMainFrame.SkipLoginX ();
            });
            tempDialogV.SetLayer ("Guide");
            tempDialogV.SetBackBtn (false);
            tempDialogV.SetCoverCallback (null);
        }, 0);
	}

	public bool IsConnected{ get{ return m_Socket.Connected; } }
	
	public void Connect(IPAddress ip, int port)
	{	
		StaticInfo.Setting.pn.uid = "383";
		
		m_bReconnectTryTimesLeft = 1;
		m_Socket.Connect(ip, port);
	}
	
	public void Close()
	{
		m_RunFlag = false;
		m_Socket.Close();
	}
	
	public void RegisterNetworkProcessor( INetworkProcessor processor )
	{
		if( processor == null )
			throw new ArgumentNullException("processor");
		
		m_Processors.Add(processor);
	}
	
	public bool UnregisterNetworkProcessor(INetworkProcessor processor)
	{
		if( processor == null )
			throw new ArgumentNullException("processor");
		
		return m_Processors.Remove(processor);
	}
	
	public bool IsPaused{ get{ return m_Pause; } }
	public void TogglePause(){ m_Pause = !m_Pause; }
	
	public void SetCoroutine( MonoBehaviour persistantObject ){ m_Behaviour = persistantObject; }
	
	/// <summary>
	/// Runs once per frame while m_RunFlag is set and the socket is connected. Any removed pending
	/// entry triggers the relogin dialog and ends the loop. Otherwise every queued message is
	/// drained, and each is offered to processors in registration order. An exception is logged per
	/// message, so the drain continues.
	/// </summary>
	private IEnumerator ProcessNetworkMessage()
	{
		if(!m_Socket.Connected){
			yield break;
		}
		while(m_RunFlag)
		{
			if(!m_Socket.Connected){
				yield break;
			}
			int removedCount = m_Socket.ResendPaddingList(30000000L);
			if(removedCount > 0){
				onResendTimeout();
				yield break;
			}
			while(m_Socket.MsgCount > 0)
			{								
				try{	
					CSocketMsg msg = m_Socket.Pop();
					foreach(INetworkProcessor prosr in m_Processors)
					{
						if(prosr.Enabled && prosr.Process(msg))
							break;
					}
				}catch (Exception e)
				{
					DebugWrapper.RedLog("process exception:" + e.StackTrace);
				}
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Builds the same frame as Send, but it increments the sequence even for command 0 and calls
	/// the socket's JustSend without a sequence argument.
	/// </summary>
	public void JustSend(System.Int16 cmd,System.Object jsonObject)
	{
		byte[] data;
		if(jsonObject == null)
		{
			data = new byte[0];
		}
		else if(jsonObject is string)
		{
			data = System.Text.Encoding.UTF8.GetBytes(jsonObject as string);
		}
		else
		{
			data = NetUtil.LocalDataHandle(jsonObject);
		}
		
		byte[] flagByte = NetUtil.UintToBytes(4059231220u);
		byte[] seqByte = NetUtil.IntToBytes(++m_SendSeq);
		byte[] cmdByte = NetUtil.ShortToBytes(cmd);
		
		byte[] dataByte = null;
		// Commands -1 and 0 go out as plain bytes, since -1 carries the handshake that creates the
		// secret. Every other payload is RC4-encrypted with a new instance keyed by that secret.
		if(cmd != -1 && cmd != 0)
		{
			RC4 rc4 = new RC4(DiffieHellmanUtil.getInstanse().secret);
			dataByte = rc4.make(data);
		}
		else
			dataByte = data;
		// The size counts the cmd, seq, zero-byte and payload fields, not the flag or the size
		// field itself. For example, a 10-byte payload gives 11 plus the cmd and seq field
		// lengths.
		byte[] sizeByte = NetUtil.IntToBytes(cmdByte.Length + seqByte.Length + dataByte.Length + 1);
		
		MemoryStream ms = new MemoryStream();
		try{
			ms.Write(flagByte, 0, flagByte.Length);
			ms.Write(sizeByte, 0, sizeByte.Length);
			ms.Write(cmdByte, 0, cmdByte.Length);
			ms.Write(seqByte, 0, seqByte.Length);
			ms.WriteByte(0);
			ms.Write(dataByte, 0, dataByte.Length);
			byte[] sentBytes = ms.ToArray();
			m_Socket.JustSend(cmd, sentBytes);
		}finally{
			if(ms != null)
				ms.Dispose();
		}
		// A disconnected socket shows the wait indicator and resets the retry budget to 1.
		if(!m_Socket.Connected){
			NetworkMono.StartWait();
			m_bReconnectTryTimesLeft = 1;
		}
	}
	
	public void Send(System.Int16 cmd,System.Object jsonObject)
	{
		byte[] data;
		if(jsonObject == null)
		{
			data = new byte[0];
		}
		else if(jsonObject is string)
		{
			data = System.Text.Encoding.UTF8.GetBytes(jsonObject as string);
		}
		else
		{
			data = NetUtil.LocalDataHandle(jsonObject);
		}
		
		byte[] flagByte = NetUtil.UintToBytes(4059231220u);
		// Command 0 reuses the current number, so those messages do not move the sequence that
		// other commands carry.
		if(cmd != 0){
			m_SendSeq++;
		}
		byte[] seqByte = NetUtil.IntToBytes(m_SendSeq);
		byte[] cmdByte = NetUtil.ShortToBytes(cmd);
		
		byte[] dataByte = null;
		if(cmd != -1 && cmd != 0)
		{
			RC4 rc4 = new RC4(DiffieHellmanUtil.getInstanse().secret);
			dataByte = rc4.make(data);
		}
		else
			dataByte = data;
		byte[] sizeByte = NetUtil.IntToBytes(cmdByte.Length + seqByte.Length + dataByte.Length + 1);
		
		using (MemoryStream ms = new MemoryStream())
		{
			ms.Write(flagByte, 0, flagByte.Length);
			ms.Write(sizeByte, 0, sizeByte.Length);
			ms.Write(cmdByte, 0, cmdByte.Length);
			ms.Write(seqByte, 0, seqByte.Length);
			ms.WriteByte(0);
			ms.Write(dataByte, 0, dataByte.Length);
			byte[] sentBytes = ms.ToArray();
			m_Socket.Send(cmd, m_SendSeq, sentBytes, 0);
		}
		if(!m_Socket.Connected){
			NetworkMono.StartWait();
			m_bReconnectTryTimesLeft = 1;
		}
	}
}
