/*
 * Runs a TCP client that frames each message as a 15-byte header followed by a body, reads frames
 * asynchronously and queues parsed messages for the caller to drain with Pop. Receiving switches
 * between a header state and a body state, and each callback that ends normally starts the next
 * BeginReceive, so one receive chain runs per connection. Send records a request in a send list
 * until its write completes, and in a pending list until a reply with the same sequence number
 * arrives; ResendPaddingList and ResendSendList replay those lists. A fatal socket error replaces
 * the socket with a fresh unconnected one through reInit, after which Connect has to be called
 * again.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System.Security.Cryptography;

public class CSocket
{
    public delegate void CSocketHandler(CSocket _socket);
    public event CSocketHandler onConnected;
    public event CSocketHandler onRemoteClosed;
    public event CSocketHandler onSelfClosed;

    private Socket m_Socket;

    /// <summary>
    /// Tells onReceivedCallback whether the bytes that just arrived are header fields or body
    /// bytes.
    /// </summary>
    public enum SocketRecvState : int
    {
        eSRS_Head = 15,
        eSRS_Body = 16,
    }

    /// <summary>
    /// Per-operation record passed as the async state. Index is the offset already reached in
    /// Buffer, Token is the sequence number that a reply must echo, and Tick is the creation time
    /// that ResendPaddingList compares against its expiry.
    /// </summary>
    class CSocketAsyncState
    {
        public CSocketAsyncState()
        {
            Tick = DateTime.Now.Ticks;
            TryTimes = 0;
        }
        public Socket Socket { get; set; }
        public int Index { get; set; }
        public byte[] Buffer { get; set; }
        public short Cmd { get; set; }
        public int Token { get; set; }
        public long Tick { get; set; }
        /// <summary>
        /// Counts earlier attempts; ResendPaddingList stops resending once this reaches 2.
        /// </summary>
        public int TryTimes { get; set; }
    }

    private SocketRecvState m_State;//接收值类型：包大小和请求接口类型
	private CMsgHeader m_Header; //当前header
	private Queue m_MsgQueue;//队列
    /// <summary>
    /// Sends that onSentCallback has not yet seen complete; ResendSendList replays them.
    /// </summary>
    private ArrayList m_SendList;//请求接口发送列表
    /// <summary>
    /// Requests waiting for a reply, matched by Token against the reply header's Seq; Send keeps at
    /// most one entry per token.
    /// </summary>
    private ArrayList m_PaddingList;

    /// <summary>
    /// Raw body of the last message whose command is neither 0 nor -1, taken before RC4 is applied.
    /// </summary>
    private byte[] m_LastReceivedBytes;
    private int m_ReceivedCount;
    /// <summary>
    /// Body bytes of the current frame still to arrive; each body receive subtracts what it got.
    /// </summary>
    private int m_SizeRest;

    private IPEndPoint m_LastConnectedEndPoint;

    public CSocket()
    {
        // m_Socket starts as null, so this creates the socket, sets the header state and creates
        // the queue.
        reInit();

        m_SendList = ArrayList.Synchronized(new ArrayList());
        m_PaddingList = ArrayList.Synchronized(new ArrayList());
        m_ReceivedCount = 0;
    }
    //初始化
	private void reInit()
	{
        // Builds a new socket, state and queue only when m_Socket is null, so every caller sets
        // the old socket to null first.
        if (m_Socket == null)
        {
            m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            m_State = SocketRecvState.eSRS_Head;// default state
            m_MsgQueue = Queue.Synchronized(new Queue());
        }
	}

    public byte[] LastReceivedBytes
    {
        get { return m_LastReceivedBytes; }
        set { m_LastReceivedBytes = value; }
    }

    public int ReceivedCount
    {
        get { return m_ReceivedCount; }
        set { m_ReceivedCount = value; }
    }

    public bool Connected
    {
        get { return m_Socket.Connected; }
    }

    public IPEndPoint LastConnectedEndPoint
    {
        get
        {
            return m_LastConnectedEndPoint;
        }
    }

    public void Connect(IPAddress ip, Int32 port)
    {
        // Recorded before the attempt, so it holds this endpoint even when the connection fails.
        m_LastConnectedEndPoint = new IPEndPoint(ip, port);

        m_Socket.BeginConnect(ip, port, new AsyncCallback(onConnectCallback), m_Socket);
        //超时确认
        ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
        {
            Socket asynSocket = state as Socket;
            // Polls Connected with a 1 ms sleep up to 5000 times, so an attempt still pending
            // after at least about five seconds is abandoned.
            for (int i = 0; i < 5000; i++)
            {
                if (asynSocket.Connected)
                    return;
                Thread.Sleep(1);
            }
            onConnectTimeoutCallback();
        }), m_Socket);
    }

    /// <summary>
    /// onConnected fires after a timeout as well as after success, so handlers must read Connected
    /// to tell the two apart. At that point the socket is a fresh unconnected one.
    /// </summary>
    void onConnectTimeoutCallback()
    {
        m_Socket.Close();
        m_Socket = null;

        reInit();
        //检测服务器连接超时
        if (onConnected != null)
            onConnected(this);
    }

    void onConnectCallback(IAsyncResult result)
    {
        Socket asynSocket = result.AsyncState as Socket;
        // EndConnect rethrows any connect failure here, on the callback thread.
        asynSocket.EndConnect(result);
        //有Receive才可以等到RemoteClosed
        //接受缓存区
        if (asynSocket.Connected)
        {
            m_State = SocketRecvState.eSRS_Head;
            //默认接收data报文
            CSocketAsyncState asyncState = new CSocketAsyncState();
            asyncState.Index = 0;
            asyncState.Socket = asynSocket;
            // The 15 bytes hold the prefix (4), length (4), command (2), sequence (4) and compress
            // flag (1), in the order that onReceivedCallback reads them.
            asyncState.Buffer = new byte[15];
            asynSocket.BeginReceive(asyncState.Buffer, 0, asyncState.Buffer.Length, 0, new AsyncCallback(onReceivedCallback), asyncState);//connect后recieve等待
        }
        //界面回调
        if (onConnected != null)
            onConnected(this);
    }
    //获取头部报文和包体
    void onReceivedCallback(IAsyncResult result)
    {
        CSocketAsyncState asyncState = result.AsyncState as CSocketAsyncState;//回调
        //接收socket
        int received = asyncState.Socket.EndReceive(result);
        // A zero return on a non-empty buffer means the peer closed the stream. The socket is
        // replaced, queued messages are dropped and the receive chain stops here.
        if (received == 0 && asyncState.Buffer.Length > 0)
        {//异常的关闭,关闭socket
            m_Socket.Shutdown(SocketShutdown.Both);
            m_Socket.Close();
            m_Socket = null;

            m_MsgQueue.Clear();

            reInit();
            return;
        }
        if (m_State == SocketRecvState.eSRS_Head)
        {
            // TCP can deliver the header in pieces. For example, if 9 bytes arrive and then 6,
            // Index becomes 9 and the next receive asks for the remaining 6 bytes at offset 9.
            if (asyncState.Index + received < 15)
            {
                asyncState.Index += received;
                asyncState.Socket.BeginReceive(asyncState.Buffer, asyncState.Index, 15 - asyncState.Index, 0, new AsyncCallback(onReceivedCallback), asyncState);
                return;
            }

            //生成解包对象
            CSocketBuffer buffer = new CSocketBuffer(asyncState.Buffer, false);

            uint prefixHeader = buffer.ReadUInt32();
            if(prefixHeader != CMsgHeader.PREFIX_HEADER)
            {
                UnityEngine.Debug.LogError("Error Header");
                throw new Exception("Error Header");
            }
            uint length = buffer.ReadUInt32();
            // Length counts the 7 bytes of command, sequence and flag plus the body, so it cannot
            // be below 7; values above int.MaxValue would turn negative in the int cast.
            if (length < 7 || length > int.MaxValue)
            {
                UnityEngine.Debug.LogError("Error Header Length");
                throw new Exception("Error Header Length");
            }
            m_Header = new CMsgHeader();
            m_Header.Length = (int)length;
            m_Header.Cmd = (short)buffer.ReadUInt16();
            m_Header.Seq = buffer.ReadInt32();
            m_Header.CompressFlag = buffer.ReadByte();

            m_State = SocketRecvState.eSRS_Body;
            //body default
            CSocketAsyncState bodyAsyncState = new CSocketAsyncState();
            bodyAsyncState.Index = 0;
            bodyAsyncState.Socket = asyncState.Socket;
            
            // A length of 107 gives a 100-byte body buffer. A length of 7 gives an empty buffer,
            // and its zero-byte receive gets past the close check above because Buffer.Length is
            // 0.
            bodyAsyncState.Buffer = new byte[m_Header.Length - 7];
            m_SizeRest = m_Header.Length - 7;
            asyncState.Socket.BeginReceive(bodyAsyncState.Buffer, 0, bodyAsyncState.Buffer.Length, 0, new AsyncCallback(onReceivedCallback), bodyAsyncState);//默认接收等待
        }
        else {
            m_SizeRest -= received;

            if (m_Header == null)
            {
                UnityEngine.Debug.LogError("Error Can't be Null");
                throw new Exception("Error Can't be Null");
            }

            if (m_SizeRest > 0)//未接收完
            {
                // The offset equals the bytes already received. For a 100-byte body that has
                // received 60 bytes, m_SizeRest is 40, so the next receive fills bytes 60 to 99.
                int offset = m_Header.Length - 7 - m_SizeRest;

                asyncState.Socket.BeginReceive(asyncState.Buffer, offset, asyncState.Buffer.Length - offset, 0, new AsyncCallback(onReceivedCallback), asyncState);//默认接收等待
                return;
            }

            CSocketMsg msg = new CSocketMsg();
            msg.Header = m_Header;

            try
            {
                if(m_Header.Cmd != 0 && m_Header.Cmd != -1)
                {
                    m_LastReceivedBytes = asyncState.Buffer;
                    var crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                    crc.Update(m_LastReceivedBytes);
                }
                byte[] pBuffer = asyncState.Buffer;
                // Commands 0 and -1 skip RC4; every other body goes through an RC4 keyed with the
                // DiffieHellmanUtil secret.
                if (m_Header.Cmd != 0 && m_Header.Cmd != -1)
                {
                    m_ReceivedCount++;

                    RC4 rc4 = new RC4(DiffieHellmanUtil.getInstanse().secret);
                    pBuffer = rc4.make(asyncState.Buffer);
                }
                
                // Command 0 messages are queued with a header only, and their JsonText stays null.
                if (m_Header.Cmd == 0)
                {
                    m_MsgQueue.Enqueue(msg);
                }
                else
                {
                    // Flag 1 sends the UTF-8 text through NetUtil.DecodeGZip; any other value is
                    // taken as plain JSON text.
                    if(msg.Header.CompressFlag == 1)
                    {   
                        msg.JsonText = NetUtil.DecodeGZip(Encoding.UTF8.GetString(pBuffer));
                    }
                    else 
                    {
                        msg.JsonText = Encoding.UTF8.GetString(pBuffer);
                    }

                    // The matching pending entry is removed before parsing, so a reply clears its
                    // entry even if the JSON check below throws.
                    bool findIt = RemovePaddingList(m_Header.Seq);
                    JsonReader jr = new JsonReader(msg.JsonText);
                    // Reads the first JSON token so that malformed text throws into the catch, and
                    // the message is then not queued.
                    jr.Read();

                    // Only replies to a request that is still pending, and messages with Seq 0,
                    // are queued; a second reply to a retried request finds no entry and is
                    // dropped.
                    if (findIt || m_Header.Seq == 0) m_MsgQueue.Enqueue(msg);
                }
            }
            catch (Exception error)
            {
                // The error text, with command and body, is handed to the main thread through
                // MonoContext rather than rethrown, so the receive chain goes on below.
                string szError = string.Format("{0}\n{1}:{2}", error.Message, msg.Header.Cmd, msg.JsonText);
                MonoContext.sharedMonoContext.RunOnMainThread(()=>MonoContext.szError = szError, 0);
            }

            //继续客户端接收
            m_State = SocketRecvState.eSRS_Head;

            // A fresh 15-byte state starts header reading for the next frame.
            CSocketAsyncState headAsyncState = new CSocketAsyncState();
            headAsyncState.Index = 0;
            headAsyncState.Buffer = new byte[15];
            headAsyncState.Socket = asyncState.Socket;

            asyncState.Socket.BeginReceive(headAsyncState.Buffer, 0, headAsyncState.Buffer.Length, 0, new AsyncCallback(onReceivedCallback), headAsyncState);//默认接收等待
        }
        
    }    

    public void ResendSendList()
    {
        // The snapshot is taken before clearing because each resend under command 32767 keeps its
        // original token and is added back to both lists by Send.
        var objs = m_SendList.ToArray();
        ClearSendList();
        ClearPaddingList();

        foreach (CSocketAsyncState o in objs)
        {
            if (o.Buffer != null)
                Send(32767, o.Token, o.Buffer);
        }
    }
    
    public void ClearSendList()
    {
        m_SendList.Clear();
    }

    bool RemovePaddingList(int SendSeq)
    {
        bool findIt = false;
        int i = 0;
        // Removes every entry whose Token equals SendSeq, plus any entry that is not a state
        // object. The index moves on only when nothing was removed, so the element after a removed
        // one is still checked.
        while (i < m_PaddingList.Count)
        {
            CSocketAsyncState SendState1 = m_PaddingList[i] as CSocketAsyncState;
            if (SendState1 == null)
            {
                m_PaddingList.RemoveAt(i);
            }
            else if (SendState1.Token == SendSeq)
            {
                m_PaddingList.RemoveAt(i);
                findIt = true;
            }
            else i++;
        }
        return findIt;
    }

    public int ResendPaddingList(long expires)
    {
        if (m_PaddingList.Count <= 0) return 0;

        int iOutTime = 0;
        long now = System.DateTime.Now.Ticks;
        for (int i = 0; i < m_PaddingList.Count; i++)
        {
            if (i >= m_PaddingList.Count) break;
            CSocketAsyncState pSendState = m_PaddingList[i] as CSocketAsyncState;
            if (pSendState != null)
            {
                // An entry with TryTimes 2 has been sent three times, so it is dropped and counted
                // as timed out. An entry older than expires, measured in 100 ns ticks (50,000,000
                // is 5 s), is sent again with TryTimes plus one and a new Tick.
                if (pSendState.TryTimes >= 2) //最多尝试3次
                {
                    m_PaddingList.RemoveAt(i);
                    iOutTime++;
                }
                else if ((now - pSendState.Tick) > expires)
                {
                    m_PaddingList.RemoveAt(i);
                    Send(pSendState.Cmd, pSendState.Token, pSendState.Buffer, pSendState.TryTimes + 1);
                }
            }
        }

        return iOutTime;
    }

    public void ClearPaddingList()
    {
        m_PaddingList.Clear();
    }

    /// <summary>
    /// Writes the buffer without recording it in either list, so it is never retried or matched to
    /// a reply.
    /// </summary>
    public void JustSend(short oCmd, byte[] buffer)
    {
        CSocketAsyncState asyncState = new CSocketAsyncState();
        asyncState.Cmd = oCmd;
        asyncState.Token = 0;
        asyncState.Index = 0;
        asyncState.Socket = m_Socket;
        asyncState.Buffer = buffer;

        try
        {
            m_Socket.BeginSend(asyncState.Buffer, 0, asyncState.Buffer.Length, 0, new AsyncCallback(onSentCallback), asyncState);
        }
        catch (SocketException error)
        {
            // WouldBlock leaves the socket as it is. Any other socket error resets the socket,
            // drops queued messages and raises onRemoteClosed.
            if (error.SocketErrorCode != SocketError.WouldBlock)
            {
                m_Socket.Close();
                m_Socket = null;

                m_MsgQueue.Clear();

                reInit();
                //远程关闭
                if (onRemoteClosed != null)
                    onRemoteClosed(this);
            }
        }
    }

    public void Send(short oCmd, int Token, byte[] buffer, int TryTimes = 0)
    {
        CSocketAsyncState asyncState = new CSocketAsyncState();
        asyncState.Cmd = oCmd;
        asyncState.Token = Token;
        asyncState.Index = 0;
        asyncState.Socket = m_Socket;
        asyncState.Buffer = buffer;
        asyncState.TryTimes = TryTimes;

        if (asyncState.Buffer.Length > 0)
        {
            // Command 0 is never tracked. Command -1 waits in the pending list but is not kept in
            // the send list, and every other command goes into both.
            if (oCmd != 0 && oCmd != -1)
            {
                m_SendList.Add(asyncState);
            }
            //发送队列组包
            if (oCmd != 0)
            {
                bool isnoHaveSameToken = true;
                //检测相同token
                for (int i = 0; i < m_PaddingList.Count; ++i)
                {
                    CSocketAsyncState SendState1 = m_PaddingList[i] as CSocketAsyncState;
                    if (SendState1 != null && SendState1.Token == Token)
                    {
                        isnoHaveSameToken = false;
                        break;
                    }
                }
                if (isnoHaveSameToken)
                {
                    m_PaddingList.Add(asyncState);
                }
            }
        }

        try
        {
            m_Socket.BeginSend(asyncState.Buffer, 0, asyncState.Buffer.Length, 0, new AsyncCallback(onSentCallback), asyncState);
        }
        catch (SocketException error)
        {
            if (error.SocketErrorCode != SocketError.WouldBlock)
            {
                m_Socket.Close();
                m_Socket = null;

                m_MsgQueue.Clear();

                reInit();

                // onRemoteClosed is raised here only when the send list holds exactly one entry.
                if (onRemoteClosed != null && m_SendList.Count == 1)
                    onRemoteClosed(this);
            }
        }
    }

    void onSentCallback(IAsyncResult result)
    {
        CSocketAsyncState asyncState = result.AsyncState as CSocketAsyncState;
        int sent = asyncState.Socket.EndSend(result);
        //部分数据未发送
        if ((asyncState.Buffer.Length - asyncState.Index) > sent)//异步发送未完成，回调
        {
            // A partial write goes on from Index plus sent. For example, a 100-byte buffer with 40
            // bytes sent resumes at offset 40 for the remaining 60.
            CSocketAsyncState newState = new CSocketAsyncState();
            newState.Index = asyncState.Index + sent;
            newState.Socket = asyncState.Socket;
            newState.Buffer = asyncState.Buffer;
            newState.Cmd = asyncState.Cmd;

            asyncState.Socket.BeginSend(newState.Buffer, newState.Index, newState.Buffer.Length - newState.Index, 0, new AsyncCallback(onSentCallback), newState);
        }
        else//Sent完成
        {
            if (sent > 0)
            {
                // Removal matches the state object handed to this callback.
                m_SendList.Remove(asyncState);
            }
        }
    }
    //消息数量
    public int MsgCount { get { return m_MsgQueue.Count; } }
    //序列化包数据
    public CSocketMsg Pop()
    {
        // Returns null when nothing is queued. The queue is synchronized because receive callbacks
        // fill it from other threads.
        if (m_MsgQueue.Count == 0)
            return null;

        return m_MsgQueue.Dequeue() as CSocketMsg;
    }
    //关闭socket
    public void Close()
    {
        // Shutdown runs only on a connected socket. The socket is replaced and onSelfClosed is
        // raised in either case.
        if (m_Socket != null && m_Socket.Connected)
        {
            m_Socket.Shutdown(SocketShutdown.Both);
            m_Socket.Close();
        }

        m_Socket = null;

        m_MsgQueue.Clear();

        reInit();
        //关闭通知
        if (onSelfClosed != null)
            onSelfClosed(this);
    }
}
