/*
 * Keeps one shared TCP client that wraps requests in a 15-byte head plus payload, queues them for
 * a dedicated send thread and reads replies with a chained asynchronous receive, first the head
 * and then the payload. Each reply goes to the callback registered under the key seq+cmd, or else
 * to the push handlers. Buffers stay in the static dictionary until their reply arrives, so they
 * can be queued again after a reconnect. When a read returns zero bytes, the client reconnects
 * once. If payload had been received earlier, it then runs a two-step check, first a CRC
 * fingerprint and then an MD5 over the key-agreement secret, before resending pending buffers.
 * Connect must run first, because it sets the address and port that every later connect reuses.
 */
using ICSharpCode.SharpZipLib.Checksum;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;
using LitJson;


public class SocketTransporter
{
    public delegate void SocketConnectHandler(object sender, SocketConnectedEventArgs args);
    /// <summary>
    /// Raised with success or failure after a connect attempt. Connect adds a handler only when
    /// none is registered yet.
    /// </summary>
    public event SocketConnectHandler SocketConnected;
    public delegate void SocketPushHandler(SocketSendCompletedEventArgs token);
    /// <summary>
    /// Signature of the one-shot response callbacks kept in CallbackHandlers. They receive either
    /// the parsed reply frame or an error event after a failed resend.
    /// </summary>
    public delegate void TSocketCallBackHandler(object sender, SocketSendCompletedEventArgs e);
    private delegate void delSocketDisconnected();
    private delSocketDisconnected socketDisconnected;
    /// <summary>
    /// Gets frames that have no registered callback but whose cmd ModelMap knows, plus the results
    /// of a failed reconnect check.
    /// </summary>
    private event SocketPushHandler SocketPush;
    /// <summary>
    /// Reset before each connect attempt and set when a connect succeeds.
    /// </summary>
    ManualResetEvent TimeoutObject = new ManualResetEvent(false);
    private Socket socket;

    private String uri;
    private int port;
    /// <summary>
    /// Wakes the send thread after EnterQueue, ReEnterQueue or SocketDispose. Being auto-reset, one
    /// Set releases one WaitOne, and a Set made while the thread is busy stays pending until its
    /// next wait.
    /// </summary>
    AutoResetEvent are = new AutoResetEvent(false);


    enum SocketTransporterState
    {
        Available,
        CheckHeader,
        GetCmd,
        GetSeq,
        GetZip,
        GetLength,
        GetData,
        HandleError,
    };

    /// <summary>
    /// Head of the frame now being read. Its State chooses whether the next completed read is
    /// parsed as a head (Init) or as a payload (Goging).
    /// </summary>
    private TempData tempData;

    
    /// <summary>
    /// Shallow copy of the last ordinary frame, holding its raw, still encrypted payload. A
    /// non-null Data here makes Reconnect run the check, and its CRC32 is the first fingerprint.
    /// </summary>
    private TempData lastReceive;

    /// <summary>
    /// Number of bytes already filled in recData for the current stage. It goes back to 0 at the
    /// start of each head or payload stage.
    /// </summary>
    public int DataLength { get; set; }

    /// <summary>
    /// When true, Reconnect returns false at once. Connect clears it.
    /// </summary>
    public bool SendExit { get; set; }
    /// <summary>
    /// Count of ordinary frames received since the last finished check. It is sent as seq in both
    /// check requests and reset to 0 after the second one.
    /// </summary>
    private int receiveCount = 0;

    /// <summary>
    /// 使用queue是因为顺序执行！这是队列！Queue.Synchronized（Queue queue）返回Queue类型的同步（线程安全）包装对象。
    /// </summary>
    private static Queue queue = Queue.Synchronized(new Queue());

    /// <summary>
    /// 使用dictionary.如果队列出现异常，会继续重发
    /// </summary>
    private static Dictionary<string, SendBuf> dictionary = new Dictionary<string, SendBuf>();
    /// <summary>
    /// When false, the send loop and processRead stop at their next check.
    /// </summary>
    public static bool socketFlag = true;
    private static SocketTransporter st;

    /// <summary>
    /// 记录发送请求源自哪个类,类名+cmd号
    /// </summary>
    private static Dictionary<string, TSocketCallBackHandler> CallbackHandlers;



    /// <summary>
    /// Guards first construction in getInstanse.
    /// </summary>
    private static readonly object locker = new object();

    /// <summary>
    /// Private, so getInstanse is the only way to build one. It also replaces the static
    /// CallbackHandlers map.
    /// </summary>
    private SocketTransporter()
    {
    
        CallbackHandlers = new Dictionary<string, TSocketCallBackHandler>();
        tempData = new TempData();
        lastReceive = new TempData();
    }
    /// <summary>
    /// The single shared instance handed out by getInstanse.
    /// </summary>
    private static SocketTransporter socketTransporter;
    /// <summary>
    /// Static stop flag, set by SocketDispose or a zero-length read. It ends the send loop and
    /// makes ReceiceCallback drop results, and a successful connect clears it.
    /// </summary>
    private static bool serverClosed = false;

    /// <summary>
    /// Double-checked locking: the second null test inside the lock stops two threads that both saw
    /// null from each building an instance.
    /// </summary>
    public static SocketTransporter getInstanse()
    {
        if (socketTransporter == null)
        {
            lock (locker)
            {
                if (socketTransporter == null)
                {
                    socketTransporter = new SocketTransporter();
                }
            }
        }
        return socketTransporter;
    }

	

    /// <summary>
    /// Set only by a successful SocketConnectCompeleted and cleared before each attempt. The send
    /// loop and processRead quit while it is false.
    /// </summary>
    bool IsconnectSuccess;


	
	#region socket connect
	/// <summary>
	/// socket 初始化
	/// </summary>
	private bool socket_create_connect()
	{
        // Makes a fresh IPv4 TCP socket and starts an asynchronous connect. The outcome is
        // reported only through SocketConnectCompeleted and SocketConnected, so every path here
        // returns false, even when the connect later succeeds.
        try
        {
            DebugWrapper.Log("---------new socket_create_connect()------------------");
            // IPAddress.Parse takes only a literal address, not a host name. A parse error is
            // caught below and logged.
            IPAddress ipAddress = IPAddress.Parse(uri);
            IPEndPoint endPoint = new IPEndPoint(ipAddress, port);
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // SendTimeout (1000 ms) applies only to synchronous sends such as the zero-byte probe
            // in IsSocketConnected.
            socket.SendTimeout = 1000;
            // Turns off Nagle batching so small frames such as heartbeats go out without delay.
            socket.NoDelay = true;

            SocketAsyncEventArgs connArgs = new SocketAsyncEventArgs();
            connArgs.Completed += new EventHandler<SocketAsyncEventArgs>(SocketConnectCompeleted);
            connArgs.RemoteEndPoint = endPoint;

            // Cleared before the attempt so a success from an earlier socket does not carry over.
            IsconnectSuccess = false;
            TimeoutObject.Reset();
            try
            {
                // false: done already (a loopback refusal often is), and Completed is not raised
                if (!socket.ConnectAsync(connArgs)) SocketConnectCompeleted(socket, connArgs);
            }
            catch (Exception)
            {
                return false;
            }
        }
        catch (Exception ex)
        {
         
            DebugWrapper.Log(ex.ToString());
            
        }
		return false;
    }
    #endregion

    #region thread send

    /// <summary>
    /// The logged empty flag is read after the enqueue, so it is normally false.
    /// </summary>
    public void EnterQueue(SendBuf data)
    {
        queue.Enqueue(data);
        DebugWrapper.Log("EnterQueue:::" + data.Buffer.Length + "|queue.isEmpty=" + (queue.Count == 0));
        are.Set();
    }

    /// <summary>
    /// serverClosed is set before are.Set so the woken send thread sees it and leaves its loop.
    /// Then the socket is closed and the push handlers are dropped.
    /// </summary>
    public void SocketDispose()
    {
        serverClosed = true;
        are.Set();//退出所有线程
        DisconnectSocket();
        
        SocketPush = null;
    }



    /**
	 * 发送数据线程
	 */
    public void SendToServer()
    {
        // Runs on the thread made by startSendThread. Each pass sends at most one buffer and
        // sleeps on are while the queue is empty.
        while (true)
        {
            if (socket == null || !socketFlag || !IsconnectSuccess)
            {
                DebugWrapper.Log("socket end======or connect false=====================");
                break;
            }
            if (serverClosed)
            {
                break;
            }
            bool temp = queue.Count == 0;
            if (!temp)
            {
                try
                {
                    SendBuf data = (SendBuf)queue.Dequeue();

                    SocketAsyncEventArgs sendArgs = new SocketAsyncEventArgs();
                    sendArgs.Completed += new EventHandler<SocketAsyncEventArgs>(SocketSendCompeleted);
                    // Carries the buffer and its key into the completion callbacks, so a failed
                    // send can be resent and its callback found.
                    SocketEventUserToken token = new SocketEventUserToken();
                    token.Buffer = data.Buffer;
                    token.TokenKey = data.TokenKey;
                    sendArgs.UserToken = token;
                    sendArgs.SetBuffer(data.Buffer, 0, data.Buffer.Length);
                    // Every buffer except the heartbeat is kept here until a reply with the same
                    // key arrives. The heartbeat key is "pong" plus cmd 0, which gives "pong0".
                    lock (dictionary)
                    {
                        if (!data.TokenKey.Equals("pong0") && !dictionary.ContainsKey(data.TokenKey))
                        {
                            dictionary.Add(data.TokenKey, data);
                        }
                    }
                    DebugWrapper.Log("SendToServer.Socket().Address:::" + ((IPEndPoint)socket.RemoteEndPoint).Address);
                    socket.SendAsync(sendArgs);
                }
                catch (Exception e)
                {
                    DebugWrapper.Log("sendError:::" + e.Message);
                }
            }
            else
            {
                are.WaitOne();
            }
        }
    }

    /// <summary>
    /// Starts one new send thread per successful connect. It needs a connected socket because it
    /// reads RemoteEndPoint for the thread name.
    /// </summary>
    public void startSendThread()
    {
        Thread sendThread = new Thread(new ThreadStart(this.SendToServer));
        sendThread.Name = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
        sendThread.Start();
    }
    #endregion



    // 心跳
    private void heartBeat()
    {
        // Runs when a cmd 0 frame arrives and answers it with a "PONG" frame.
        string pong = "PONG";
        byte[] header = NetUtil.UintToBytes(4059231220);
        byte[] reqByte = NetUtil.IntToBytes(GetHashCode());
        byte[] cmd = NetUtil.ShortToBytes(0);
        // Same layout as Packege, built inline. Seq is this object's hash code, and the length is
        // 2 + 4 + 4 bytes of UTF-8 "PONG" + 1 = 11.
        byte[] dataLength = NetUtil.IntToBytes(cmd.Length + reqByte.Length + Encoding.UTF8.GetBytes(pong).Length + 1);


        using (MemoryStream stream = new MemoryStream())
        {
            //包头，4字节
            stream.Write(header, 0, header.Length);
            //总长度，4字节
            stream.Write(dataLength, 0, dataLength.Length);

            //指令id，2字节
            stream.Write(cmd, 0, cmd.Length);

            //消息ID，4字节
            stream.Write(reqByte, 0, reqByte.Length);

            //压缩标记，1字节
            stream.WriteByte(0);

            //数据包
            stream.Write((Encoding.UTF8.GetBytes(pong)), 0, Encoding.UTF8.GetBytes(pong).Length);

            byte[] result = stream.ToArray();
            // Sent under seq "pong" and cmd 0 with no callback, so its key "pong0" stays out of
            // the resend dictionary.
            SendRequest(this, 0, "pong", result, null);
        }
    }


    /// <summary>
    /// Allows one attempt per cycle. At count 0 it closes the old socket, sets the count to 1 and
    /// starts a new connect. A call at count 1 resets the count and raises SocketConnected with
    /// failure.
    /// </summary>
    public bool Reconnect()
    {
        if (SendExit)
        {
            return false;
        }
        if (reconnectCount >= 1)
        {
            reconnectCount = 0;
            SocketConnectedEventArgs se = new SocketConnectedEventArgs();
            se.IsSuccess = false;
            SocketConnected(this, se);
            return false;
        }
        else
        {
            DebugWrapper.Log("------------Reconnect--------reconnectCount----------------" + reconnectCount);
            try
            {
                // The old socket may already be dead, so errors here are only logged.
                socket.Shutdown(SocketShutdown.Both); //断开套接字链接
                socket.Disconnect(true);
                socket.Close();
            }
            catch (Exception ex)
            {
                DebugWrapper.Log(ex.StackTrace);
            }
            IsconnectSuccess = false;
            reconnectCount++;
            // The check runs after connecting only if some payload was received before.
            if(lastReceive!=null && lastReceive.Data!=null)
            {
                reconnect = true;
            }
            return socket_create_connect();
        }
    }
	/// <summary>
	/// Connect attempts made in the current cycle. It is reset by the failure branch of Reconnect,
	/// by RaiseSocketConnectedEvent when it has subscribers, and by the second check step.
	/// </summary>
	int reconnectCount = 0;

    /// <summary>
    /// Moves every unanswered buffer back into the send queue, wakes the send thread and clears the
    /// dictionary. It runs after the second check step so pending requests go out on the new
    /// connection.
    /// </summary>
    public void ReEnterQueue()
    {
        if (dictionary != null)
        {
            lock (dictionary)
            {
                // Keys are copied first so values can be read by index while the map stays
                // unchanged.
                List<string> keys = new List<string>(dictionary.Keys);
                DebugWrapper.Log("socket_create_connect.Count==" + dictionary.Count);
                for (int i = 0; i < dictionary.Count; i++)
                {
                    queue.Enqueue(dictionary[keys[i]]);
                }

                are.Set();

                dictionary.Clear();
            }
        }
    }

    /// <summary>
    /// recError is filled by BeginReceive's out parameter. recData is the buffer for the current
    /// stage: 15 bytes for a head, then the payload size.
    /// </summary>
    SocketError recError;
    byte[] recData;
    byte[] sendTemp;

    /// <summary>
    /// On success it starts the send thread and the first read, then runs either the check or the
    /// connected event. On failure with count 0, Reconnect raises the count to 1 and tries again,
    /// and a second failure reports code 1.
    /// </summary>
    private void SocketConnectCompeleted(object sender, SocketAsyncEventArgs args)
    {
        
        DebugWrapper.Log("----------SocketAsyncEventArgs.socketError---------" + args.SocketError);
        if (args.SocketError == SocketError.Success)
        {
            DebugWrapper.Log("------------SocketConnectCompeleted--------Success----------------");
            TimeoutObject.Set();

            IsconnectSuccess = true;
            // Cleared before the send thread starts; otherwise the thread would exit on its first
            // pass.
            serverClosed = false;
            startSendThread();

            // The read starts before the check so the check replies can be received.
            processRead();
            if (reconnect)
            {
                ReconnectVerify();
            }
            else
            {
                RaiseSocketConnectedEvent(true, 0, args.SocketError, reconnect);


            }

        }
        else
        {
            if (reconnectCount < 1)
            {
                Reconnect();
            }
            else
            {
                RaiseSocketConnectedEvent(false, 1, args.SocketError, reconnect);


            }
        }
    }

    /// <summary>
    /// Set by Reconnect when earlier payload exists, and cleared when the check starts.
    /// </summary>
    bool reconnect;
    /// <summary>
    /// First check step: cmd -1 with receiveCount as seq and the CRC32 of the last raw payload as
    /// fingerprint. The reply is matched when its frame carries the same seq and cmd -1.
    /// </summary>
    public void ReconnectVerify()
    {
        reconnect = false;
        Crc32 crc = new Crc32();
        crc.Update(lastReceive.Data);
        long itemNumber = crc.Value;

        NET_CONNECT_REQ req = new NET_CONNECT_REQ();
        req.uid = StaticInfo.Setting.Uid;
        req.account = StaticInfo.Setting.AccountNumber;
        req.seq = receiveCount;
        req.fingerprint = itemNumber.ToString();
        byte[] messageHandleResult = NetUtil.LocalDataHandle(req);
        byte[] result_msg = Packege(req.GetHashCode(), -1, messageHandleResult);
        SendRequest(this, -1, req.GetHashCode().ToString(), result_msg, ReConnectFirstCallback);
    }

    /// <summary>
    /// True once any ordinary frame's payload has been kept in lastReceive.
    /// </summary>
    public  bool IsReconnect()
    {
        if (lastReceive != null && lastReceive.Data!= null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The reply (GZip-decoded when Flag is 1) carries a server public key and a random string.
    /// These finish the key agreement, whose secret ReceiceCallback then uses for RC4. Any
    /// exception is only logged, so no second step is sent.
    /// </summary>
    private void ReConnectFirstCallback(object sender, SocketSendCompletedEventArgs e)
    {
        if (e.Error == SocketError.Success)
        {
            try
            {
                byte[] result = e.Result;
                string resultStr = System.Text.Encoding.UTF8.GetString(result).Trim();
                if (e.Flag == 1)
                {
                    resultStr = NetUtil.DecodeGZip(resultStr);
                }
                NET_CONNECT_RESP resp = JsonMapper.ToObject<NET_CONNECT_RESP>(resultStr);
                DiffieHellmanUtil.getInstanse().GenerateSecretKey(resp.publicKey);

                String md5 = Md5Util.getInstanse().getMd5(DiffieHellmanUtil.getInstanse().secret + resp.randomeString);
                DebugWrapper.Log("md5==" + md5);
                NET_CONNECT_REQ req = new NET_CONNECT_REQ();
                req.uid = StaticInfo.Setting.Uid;
                req.account = StaticInfo.Setting.AccountNumber;
                req.seq = receiveCount ;
                req.fingerprint = md5;
                byte[] messageHandleResult = NetUtil.LocalDataHandle(req);
                byte[] result_msg = Packege(req.GetHashCode(), -1, messageHandleResult);
                SendRequest(this, -1, req.GetHashCode().ToString(), result_msg, ReConnectSecondCallback);
            }
            catch (Exception ex)
            {
                DebugWrapper.Log(ex.StackTrace);
            }
        }
        else
        {
            DebugWrapper.RedLog("error code ==========" + e.Error);
        }

    }
    /// <summary>
    /// A nonzero result goes to the push handlers, but counters are still reset and buffers queued
    /// again. On a transport error the event goes to the push handlers with no requeue.
    /// </summary>
    private void ReConnectSecondCallback(object sender, SocketSendCompletedEventArgs e)
    {
        DebugWrapper.Log("ReConnectSecondCallback!!!!!!!!!!!!!!");
        if (e.Error == SocketError.Success)
        {
            byte[] result = e.Result;
            string resultStr = System.Text.Encoding.UTF8.GetString(result).Trim();
            DebugWrapper.Log("result===" + resultStr);
            if (e.Flag == 1)
            {
                resultStr = NetUtil.DecodeGZip(resultStr);
            }
            NET_CONNECT_RESP resp = JsonMapper.ToObject<NET_CONNECT_RESP>(resultStr);
            DebugWrapper.Log("resp.result==" + resp.result);
            if (resp.result != 0)
            {
                SocketPushCallback(e);

            }
            // Restarts the count so the next check reports frames received since this one.
            receiveCount = 0;
            ReEnterQueue();
            reconnectCount = 0;

        }
        else
        {

            SocketPushCallback(e);
        }
    }

    /// <summary>
    /// 组装数据包：包头 + 总长度 + 指令id + 消息ID + 压缩标记 + 数据
    /// </summary>
    public byte[] Packege(int req, short command, byte[] data)
    {
        // The length field counts everything after itself: 2 cmd + 4 seq + 1 flag + data. For 20
        // bytes of data, length is 27 and the frame is 35 bytes, and ReceiceCallback reads 15,
        // then 27 - 7 = 20. The compressed flag is always 0.
        byte[] header = NetUtil.UintToBytes(4059231220);
        byte[] reqByte = NetUtil.IntToBytes(req);
        byte[] cmd = NetUtil.ShortToBytes(command);
        byte[] dataLength = NetUtil.IntToBytes(cmd.Length + reqByte.Length + data.Length + 1);

        using (MemoryStream stream = new MemoryStream())
        {
            stream.Write(header, 0, header.Length);
            stream.Write(dataLength, 0, dataLength.Length);
            stream.Write(cmd, 0, cmd.Length);
            stream.Write(reqByte, 0, reqByte.Length);
            stream.WriteByte(0);
            stream.Write(data, 0, data.Length);

            byte[] result = stream.ToArray();
            return result;
        }
    }


    /// <summary>
    /// SocketConnectedCallback runs first: it closes the socket on failure and uses the global
    /// handler when nobody subscribes. Then SocketConnected gets the code and the SocketError text.
    /// </summary>
    private void RaiseSocketConnectedEvent(bool result, int resultCode,
        SocketError resultDes, bool reconnect)
    {
        SocketConnectedCallback(result);

        if (SocketConnected != null)
        {
            SocketConnectedEventArgs e = new SocketConnectedEventArgs();

            e.ResultCode = resultCode;
            e.ResultDes = resultDes.ToString();
            e.IsSuccess = result;
            e.Reconnect = reconnect;
            reconnectCount = 0;
            SocketConnected(this, e);
        }
    }


	/// <summary>
	/// 外部调用该方法进行发送数据
	/// </summary>
	/// <param name="srcObj">调用方的类似ComCertCreate</param>
	/// <param name="cmd">命令号</param>
	/// <param name="data">要传输的数据包</param>
	/// <param name="callback">回调接口</param>
    public void SendRequest(object srcObj, short cmd, byte[] data, TSocketCallBackHandler callback)
    {
        // The key is the caller's hash code followed by cmd; for example, hash 42 and cmd 7 give
        // "427". A callback is added only when the key is free, so a repeat request keeps the
        // first one.
        string messageID = srcObj.GetHashCode().ToString() + cmd;  // 消息ID
        DebugWrapper.Log("------------SendRequest------------"+cmd+"|tokenKey="+messageID);
        if (callback != null && !CallbackHandlers.ContainsKey(messageID))
        {
            CallbackHandlers.Add(messageID, callback); // 记录当前请求是由哪个类发起的，比如我在类A里发送的请求，返回的时候还必须返回到类A里才能做处理
        }

        SendBuf buf = new SendBuf();
        buf.TokenKey = messageID;
        buf.Buffer = data;
        EnterQueue(buf);
    }

    /// <summary>
    /// Lets the caller pick the seq part of the key; for example, ReconnectVerify passes the
    /// request's hash code with cmd -1. Failures here are logged, not thrown.
    /// </summary>
    public void SendRequest(object srcObj, short cmd,string seq, byte[] data, TSocketCallBackHandler callback)
    {
        DebugWrapper.Log("------------SendRequest.seq------------" + cmd);
        try
        {
 
            string messageID = seq + cmd;
            if (callback != null)
            {
                DebugWrapper.Log("TokenKey=" + messageID + "|callbackType=" + callback.GetType());
                // 记录当前请求是由哪个类发起的，比如我在类A里发送的请求，返回的时候还必须返回到类A里才能做处理
                if (!CallbackHandlers.ContainsKey(messageID))
                    CallbackHandlers.Add(messageID, callback);
            }
            SendBuf buf = new SendBuf();
            buf.TokenKey = messageID;
            buf.Buffer = data;
            EnterQueue(buf);

        }
        catch (Exception ex)
        {
            DebugWrapper.Log(ex.StackTrace);
        }
    }

    /// <summary>
    /// Forwards a reply to the push handlers; its signature fits TSocketCallBackHandler.
    /// </summary>
    public void reconnectSendCallback(object sender, SocketSendCompletedEventArgs e)
    {
        SocketPush(e);
    }

    /// <summary>
    /// Check if the _socket is connected
    /// </summary>
    public  bool checkSocketState()
    {
        // With no socket it starts the first connect. A live socket gives true, and otherwise
        // Reconnect runs. Connect paths return false even when they go on to succeed, and any
        // exception gives false.
        try
        {
            if (socket == null)
            {
                DebugWrapper.Log("--------checkSocketState-- socket null-------socket_create_connect--------------------");
                return socket_create_connect();
            }
            if (IsSocketConnected())
            {
                DebugWrapper.Log("--------checkSocketState---------IsconnectSuccess--------------------");
                return true;
            }

            DebugWrapper.Log("--------checkSocketState---------Reconnect--------------------");
            return Reconnect();
        }
        catch (Exception)
        {
            
            return false;
        }
    }

    public bool IsNetworkConnected
    {
        // Socket.Connected reports the state as of the last send or receive, not a fresh probe.
        get { return socket.Connected; }
    }


    /// <summary>
    /// Probes with a zero-byte non-blocking send. Success or would-block counts as connected, and
    /// any other SocketException as disconnected. Blocking mode is restored in finally, and other
    /// exceptions reach checkSocketState.
    /// </summary>
    private bool IsSocketConnected()
    {
        bool connectState = true;
        bool blockingState = socket.Blocking;
        try
        {
            byte[] tmp = new byte[1];

            socket.Blocking = false;
            socket.Send(tmp, 0, SocketFlags.None);
            connectState = true;//creat a empty message to check if it has any error with the socket

        }
        catch (SocketException e)
        {
            // 10035 == WSAEWOULDBLOCK
            if (e.NativeErrorCode.Equals(10035))
            {
                DebugWrapper.Log("Still Connected, but the Send would block");
                connectState = true;
            }
            else
            {
                DebugWrapper.Log("Disconnected: error code {0}!", e.NativeErrorCode);
                connectState = false;
            }
            DebugWrapper.Log(e.StackTrace);
        }
        finally
        {
            socket.Blocking = blockingState;
        }
        return connectState;
    }

    /// <summary>
    /// Second try with the same buffer and key. It completes in SocketResendCompeleted, so each
    /// buffer gets one retry per send.
    /// </summary>
    private void ResendRequest(SocketEventUserToken token)
    {
        SocketAsyncEventArgs sendArgs = new SocketAsyncEventArgs();
        sendArgs.Completed += new EventHandler<SocketAsyncEventArgs>(SocketResendCompeleted);
        sendArgs.SetBuffer(token.Buffer, 0, token.Buffer.Length);
        sendArgs.UserToken = token;
        socket.SendAsync(sendArgs);
    }
    
    /// <summary>
    /// 发送请求后的回调
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void SocketSendCompeleted(object sender, SocketAsyncEventArgs args)
    {
        // Success needs no work here: the buffer stays in the dictionary until ReceiceCallback
        // matches its reply.
        if (args.SocketError != SocketError.Success)
        {
            ResendRequest((SocketEventUserToken)args.UserToken);
            return;
        }
        
    }

    /// <summary>
    /// 重发请求后的回调
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void SocketResendCompeleted(object sender, SocketAsyncEventArgs args)
    {
        // After a failed retry the request's callback gets Error = SocketError.SocketError and is
        // then removed. The buffer stays in the dictionary for ReEnterQueue.
        if (args.SocketError != SocketError.Success)
        {
            SocketEventUserToken token = args.UserToken as SocketEventUserToken;
            SocketSendCompletedEventArgs se = new SocketSendCompletedEventArgs();

            se.Error = SocketError.SocketError;

            if (token != null && token.TokenKey != null && CallbackHandlers.ContainsKey(token.TokenKey))
            {
                CallbackHandlers[token.TokenKey](this, se);
                CallbackHandlers.Remove(token.TokenKey);
            }
        }
    }

    /// <summary>
    /// Starts the head stage with a fresh 15-byte buffer. ReceiceCallback chains the later reads
    /// and calls this again after each full frame, keeping one receive outstanding.
    /// </summary>
    private void processRead()
    {
        try
        {
            if (socket == null || !socketFlag || !IsconnectSuccess)
            {
                DebugWrapper.Log("socket end======or connect false=====================");
                return;
            }
            recError = SocketError.Success;
            DataLength = 0;
            recData = new byte[15];
            socket.BeginReceive(recData, 0, recData.Length, SocketFlags.None, out recError, new AsyncCallback(ReceiceCallback), this);
        }
        catch (Exception ex)
        {
            DebugWrapper.Log(ex.StackTrace);
        }
    }

    private void ReceiceCallback(IAsyncResult ar)
    {
        try
        {
            int receiveLength;
            SocketTransporter socketThread = ar.AsyncState as SocketTransporter;
            try
            {
                // An EndReceive exception is treated as a zero-byte read, that is, as a closed
                // connection.
                receiveLength = socketThread.socket.EndReceive(ar);

                DebugWrapper.Log("socketThread.socket.EndReceive==" + receiveLength);
            }
            catch (Exception ex)
            {
                DebugWrapper.Log(ex.StackTrace);
                receiveLength = 0;
            }
            // After a dispose or close, the result is dropped and no read is restarted.
            if (serverClosed)
            {
                return;
            }
            // Setting serverClosed also stops the send thread before Reconnect runs.
            if (receiveLength == 0)
            {
                DateTime nowTime = System.DateTime.Now;
                DebugWrapper.Log("socket server has been end" + nowTime.ToString("yyyy-MM-dd HH:mm:ss"));
                serverClosed = true;
                Reconnect();
                return;
            }


            if (recError == SocketError.Success)
            {
                if (tempData.State == TempData.ReceiceDataState.Init)
                {
                    // Partial reads add up. If a head comes as 10 then 5 bytes, 10 + 0 ≠ 15 sets
                    // DataLength to 10 and reads 5 more at offset 10; then 5 + 10 = 15 parses it.
                    if (receiveLength + DataLength != recData.Length)
                    {
                        DataLength += receiveLength;
                        socket.BeginReceive(recData, DataLength, recData.Length - DataLength, SocketFlags.None, out recError, new AsyncCallback(ReceiceCallback), this);
                        return;
                    }
                    DataLength = 0;
                    using (ByteBuffer buffer = new ByteBuffer(recData))
                    {
                        uint header = buffer.ReadUInt();
                   
                        // If the head value does not match, the method returns without starting
                        // another receive.
                        if (header == 4059231220)
                        {
                            int length = (int)buffer.ReadUInt(); //总长度

                            short cmd = (short)buffer.ReadUInt16(); //指令cmd

                            int seq = (int)buffer.ReadUInt(); //序列号
                            DebugWrapper.Log("header::" + header + "|length::" + length + "|cmd::" + cmd + "|seq::" + seq);


                            byte compressed = buffer.ReadByte(); //标记是否压缩

                            tempData = new TempData(header, cmd, seq, length, compressed, null, TempData.ReceiceDataState.Goging);

                            // Cmd, seq and flag (7 bytes) are already counted in length, so a
                            // length of 27 means a 20-byte payload.
                            recData = new byte[length - 7];
                            socket.BeginReceive(recData, 0, recData.Length, SocketFlags.None, out recError, new AsyncCallback(ReceiceCallback), this);
                        }
                    }
                    return;
                }
                else if (tempData.State == TempData.ReceiceDataState.Goging)
                {
                    if (receiveLength + DataLength != recData.Length)
                    {
                        DataLength += receiveLength;

                        socket.BeginReceive(recData, DataLength, recData.Length - DataLength, SocketFlags.None, out recError, new AsyncCallback(ReceiceCallback), this);

                        return;
                    }
                    recError = SocketError.Success;

                    // Back to Init so the read started by processRead below is parsed as a head.
                    tempData.State = TempData.ReceiceDataState.Init;

                    // Cmd -1 (check) and cmd 0 (heartbeat) frames are not counted, not kept and
                    // not decrypted. Other frames are decrypted with RC4 keyed by the agreed
                    // secret.
                    if (tempData.Cmd != -1 && tempData.Cmd != 0) //不是断线重连
                    {

                        // The clone is shallow, so Data is replaced right away: lastReceive keeps
                        // the raw array and tempData gets the decrypted one. recData is a new
                        // array at each stage, so the kept array is not overwritten.
                        lastReceive = (TempData)tempData.Clone();
                        lastReceive.Data = socketThread.recData;
                        receiveCount++;
                        Crc32 crc = new Crc32();
                        crc.Update(lastReceive.Data);
                        long itemNumber = crc.Value;
                        DebugWrapper.Log("cmd = " + tempData.Cmd + ", count=" + receiveCount + ", crc=" + itemNumber);
                        RC4 rc4 = new RC4(DiffieHellmanUtil.getInstanse().secret);
                        tempData.Data = rc4.make(socketThread.recData);
                    }
                    else
                    {
                        tempData.Data = socketThread.recData;
                    }
                    SocketSendCompletedEventArgs token = new SocketSendCompletedEventArgs();
                    token.Error = SocketError.Success;
                    token.Result = tempData.Data;
                    token.Flag = tempData.Compressed;
                    token.Cmd = tempData.Cmd;
                    token.seq = tempData.Seq;

                    // Same key form as SendRequest. Removing it marks the request answered so
                    // ReEnterQueue will not resend it.
                    string messageID = tempData.Seq.ToString() + tempData.Cmd;
                    lock (dictionary)
                    {
                        dictionary.Remove(messageID);
                    }
                    if (tempData.Cmd == 10 && tempData.Seq == -1)
                    {//退出指令
                        SocketDispose();
                    }
                    // The heartbeat is answered at once, before dispatch.
                    if (tempData.Cmd == 0)//发送收到心跳回复的指令
                    {
                        heartBeat();
                    }
                    // Callbacks fire once and are removed. A frame with no callback goes to the
                    // push handlers only if ModelMap knows its cmd; otherwise it is dropped.
                    if (CallbackHandlers.ContainsKey(messageID))
                    {//调用指向的模块
                        CallbackHandlers[messageID](this, token);
                        CallbackHandlers.Remove(messageID);
                    }
                    else
                    {//服务器广播到达的回调

                        if (ModelMap.ContainCmd(tempData.Cmd))
                        {//用于处理服务器广播的信息
                            SocketPushCallback(token);
                        }
                    }
                    processRead();
                }
            }
            else
            {

                DebugWrapper.Log("receive.SocketError===" + recError);
            }

        }
        catch (Exception ex)
        {
            DebugWrapper.Log(ex.StackTrace);
        }
    }

    /// <summary>
    /// On failure it closes the socket. With no SocketConnected subscriber, the result goes to
    /// SocketGlobalCallback instead.
    /// </summary>
    private void SocketConnectedCallback(bool result)
    {
        if (result == false)
        {
            DisconnectSocket();
        }

        if (SocketConnected == null)
        {
            SocketGlobalCallback.SocketResultHandler(result);
        }
    }

    /// <summary>
    /// 收到服务器端推送过来的信息
    /// </summary>
    /// <param name="token"></param>
    public void SocketPushCallback(SocketSendCompletedEventArgs token)
    {
        // With no push handler, the frame is dropped.
        if (SocketPush != null)
        {
            SocketPush(token);
        }
    }

    /// <summary>
    /// Errors, such as from an already closed socket, are caught and logged.
    /// </summary>
    private void DisconnectSocket()
    {
        try
        {
            socket.Shutdown(SocketShutdown.Both);
            socket.Disconnect(true);
            socket.Close();

        }
        catch (Exception ex)
        {
            DebugWrapper.Log(ex.StackTrace);
        }
    }

    /// <summary>
    /// Returns before the connection completes. Each call adds pushHandler again, so repeated calls
    /// make it run more than once.
    /// </summary>
    public void Connect(string uri, int port, SocketConnectHandler handler = null, SocketPushHandler pushHandler = null)
    {
        this.uri = uri;
        this.port = port;
        this.SendExit = false;
        SocketPush += pushHandler;
        if (SocketConnected == null)
        {
            SocketConnected += handler;
        }
        socket_create_connect();
    }

    /// <summary>
    /// Closes the shared socket only; serverClosed and the send thread are left as they are.
    /// </summary>
    public static void Disconnect()
    {
        if (socketTransporter != null)
        {
            socketTransporter.DisconnectSocket();
        }
    }
    
    /// <summary>
    /// Removes one connect handler from the shared instance.
    /// </summary>
    public static void CancelEventHandle(SocketConnectHandler callback)
    {
        if (socketTransporter != null)
        {
            if (socketTransporter.SocketConnected != null)
            {
                socketTransporter.SocketConnected -= callback;
            }
        }
    }

    /// <summary>
    /// Drops every connect handler on the shared instance.
    /// </summary>
    public void CancelEventHandle()
    {
        if (socketTransporter != null)
        {
            if (socketTransporter.SocketConnected != null)
            {
                socketTransporter.SocketConnected = null;
            }
        }
    }

    /// <summary>
    /// Replaces all connect handlers with this one, acting on the shared instance.
    /// </summary>
    public void AddConnectHandler(SocketConnectHandler callback)
    {
        this.CancelEventHandle();
        socketTransporter.SocketConnected += callback;
    }
}
