/*
 * Holds the data objects of a socket receive path and passes finished results on.
 * SocketEventUserToken rebuilds one message from successive reads, using read buffers of at most
 * 6144 bytes. SocketGlobalCallback turns a finished result into a model object, captures it in a
 * new instance and queues that instance's callback through NetworkMono. The queued callback later
 * invokes the one global handler set by SetGlobalCallback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;

using UnityEngine;

public class SendBuf
{
    public string TokenKey { get; set; }
    public Byte[] Buffer { get; set; }
}

public class SocketEventUserToken
{
    private int MaxSize = 1024 * 6;
    public SocketEventUserToken()
    {
        Data = new List<byte>();
        Buffer = new byte[1];
        TokenKey = string.Empty;
        Cmd = -1;
        SeqCode = -1;
        TotalSize = -1;
        DataSize = -1;
        Flag = 0;
    }

    public byte Flag { get; set; }
    public List<Byte> Data { get; set; }
    public string TokenKey { get; set; }
    public short Cmd { get; set; }
    public int SeqCode { get; set; }
    public int TotalSize { get; set; }
    
    public int DataSize { get; set; }
    public int ReceivedNum { get; set; }
    public Byte[] Buffer { get; set; }

    /// <summary>
    /// Appends the first ReceivedNum bytes of Buffer to Data, then sizes the next Buffer and
    /// returns true while Data is shorter than length. For length 10000, a full 6144-byte read
    /// leaves 3856, so a 3856-byte buffer follows. A full read of that gives 10000 and returns
    /// false. For length 100, a 40-byte read shrinks the buffer to 60.
    /// </summary>
    public bool IsContinueReceived(int length)
    {
        for (int i = 0; i < ReceivedNum; i++)
        {
            Data.Add(Buffer[i]);
        }
        /*第一次收到 此数值为数据包内数据 需要获取空间长度 再进行判断
         * 以后收到 根据 SetDataBuffer 方法已分配过长度 
         **/
        if (length > MaxSize && Data.Count < length)
        {
            int lefts = length - Data.Count;
            Buffer = new byte[lefts > MaxSize ? MaxSize : lefts];
        }
        else if (ReceivedNum < Buffer.Length)
        {
            Buffer = new byte[Buffer.Length - ReceivedNum];
        }
        return Data.Count < length;
    }

    /// <summary>
    /// Must run at the start of each message, because IsContinueReceived appends to Data without
    /// clearing it.
    /// </summary>
    public void SetDataBuffer(int length)
    {
        Data.Clear();
        Buffer = new byte[length > MaxSize ? MaxSize : length];
    }
}


public class SocketConnectedEventArgs : EventArgs
{
    /// <summary>
    /// Http状态码
    /// </summary>
    public int ResultCode { get; set; }

    /// <summary>
    /// 消息
    /// </summary>
    public string ResultDes { get; set; }

    /// <summary>
    /// 结果状态
    /// </summary>
    public bool IsSuccess { get; set; }
	
	/// <summary>
    /// 是否重新连接
    /// </summary>
    public bool Reconnect { get; set; }
}

public class SocketSendCompletedEventArgs
{
    /// <summary>
    /// 返回数据
    /// </summary>
    public byte[] Result { get; set; }
    public byte Flag { get; set;}
    public short Cmd { get; set; }
    public int seq {get; set;}

    public SocketError Error { get; set; }
    public string Data{ get; set;}
}


public class SocketGlobalCallback
{
	public delegate void SocketGlobalHandler(short cmd, object data,string jsonSource, SocketError socketError);
	private static event SocketGlobalHandler GlobalCallback;
	/// <summary>
	/// Assignment replaces any earlier handler, so only the last one registered is called.
	/// </summary>
	public static void SetGlobalCallback(SocketGlobalHandler callback)
	{
		GlobalCallback = callback;
	}
	
	public static void SocketResultHandler(bool result)
	{
		DebugWrapper.Log("-----------SocketResultHandler-----------");
		SocketGlobalCallback socketCallback = new SocketGlobalCallback();
		socketCallback.Cmd = 20002;
		socketCallback.Data = result;
		NetworkMono.AddNetDelegate(socketCallback.clientCallBack);
	}

	/// <summary>
	/// On success, the UTF-8 payload is parsed into the model registered for the command; on an
	/// error, Data stays null. On an exception, the failure is logged and nothing is queued.
	/// </summary>
	public static void SocketPushHandler(SocketSendCompletedEventArgs token)
	{
		try
		{
			SocketGlobalCallback socketCallback = new SocketGlobalCallback();
			if( token.Error == SocketError.Success )
			{
				string jsonStr = System.Text.Encoding.UTF8.GetString (token.Result);
				object data = ModelMap.GetModel(token.Cmd);
				DebugWrapper.RedLog("Global ... "+token.Cmd + "::::" + jsonStr );
				socketCallback.Data = NetUtil.NetDataHandle(data,jsonStr);
			}
			socketCallback.Cmd = token.Cmd;
			socketCallback.socketError = token.Error;
			socketCallback.source = token.Data;
			NetworkMono.AddNetDelegate(socketCallback.clientCallBack);
			
		} catch(Exception e) {
			DebugWrapper.Log ("cmd=" + token.Cmd + ",DataNotValid ... " + Encoding.UTF8.GetString(token.Result));
			DebugWrapper.Log ("SocketPushHandler error:::" + e.StackTrace);
		}
	}
	
	/// <summary>
	/// Per-instance copies of one result, so each queued clientCallBack reports its own message.
	/// </summary>
	short Cmd;
	object Data;
	string source;
	SocketError socketError;
	
	private void clientCallBack()
	{
		DebugWrapper.RedLog(Cmd + "," + Data +","+ source+ "," + socketError.ToString());
		if(GlobalCallback != null)
		{
			GlobalCallback(Cmd,Data,source,socketError);
		}
	}
}
