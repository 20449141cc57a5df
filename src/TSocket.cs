/*
 * Wraps a single request: a command, a payload and the success and failure callbacks. Send frames
 * the payload and hands it to the SocketTransporter singleton. The frame is magic, length,
 * command, sequence, a zero compression byte and then the payload. For any cmd other than 0 or -1
 * the payload is first run through an RC4 object keyed with the DiffieHellmanUtil secret. Replies
 * come back through TCallBack, which decodes them as UTF-8, runs NetUtil.DecodeGZip when the reply
 * flag is 1, and passes the text, or ConnectFail on any failure, to the callbacks.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;

/// <summary>
/// 每个socket处理自己的的数据
/// </summary>
public class TSocket
{
    public delegate void CallBackFailure(NetState code, short cmd);

    public delegate void CallBackSuccess(string str, short cmd);

    /// <summary>
    /// 出错的回调方法
    /// </summary>
    private CallBackFailure callbackFailure;

    /// <summary>
    /// 成功的回调方法.
    /// </summary>
    private CallBackSuccess callbackSuccess;


    /// <summary>
    /// The data.
    /// </summary>
    private byte[] data;

    /// <summary>
    /// The cmd.
    /// </summary>
    private short cmd;

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="data">数据</param>
    /// <param name="cmd">指令</param>
    /// <param name="callBack">回调方法</param>
    /// <param name="errorCallback">错误回调</param>
    public TSocket(byte[] data, short cmd, CallBackSuccess callBack, CallBackFailure errorCallback)
    {
        this.callbackSuccess = callBack;
        this.callbackFailure = errorCallback;
        this.cmd = cmd;
        this.data = data;
    }

    //关闭包
    public void close()
    {
        // After this, replies that arrive later are dropped without calling anything.
        callbackFailure = null;
        callbackSuccess = null;
    }

    /// <summary>
    /// 失败回调.
    /// </summary>
    /// <param name="code">Code.</param>
    private void CallbackError(NetState code)
    {
        if (callbackFailure != null)
        {
            callbackFailure(code, cmd);
        }
    }

    /// <summary>
    /// T call back.字段处理
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">The args.</param>
    private void TCallBack(object sender, SocketSendCompletedEventArgs e)
    {
        // Any exception in this block, including one thrown by the success callback, is reported
        // as ConnectFail.
        if (e.Error == SocketError.Success)
        {
            try
            {
                byte[] data = e.Result;
                // The text is trimmed before any gzip decoding.
                string returnStr = System.Text.Encoding.UTF8.GetString(data).Trim();
            
                if (e.Flag == 1)
                {
                    returnStr = NetUtil.DecodeGZip(returnStr);
                }

                if (callbackSuccess != null)
                {
                    callbackSuccess(returnStr, cmd);
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex.ToString());
                CallbackError(NetState.ConnectFail);
            }
        }
        else
        {
            CallbackError(NetState.ConnectFail);
        }
    }

    /// <summary>
    /// 回调，Socket connectsocket 时调用
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void SocketHandlerConnectCallback(object sender, SocketConnectedEventArgs args)
    {
        //移除去回调事件
        SocketTransporter.CancelEventHandle(SocketHandlerConnectCallback);
    }

    //消息数据处理
    //先处理消息段数据
    //优先检查需要的数据是否有
    public void Send()
    {
        //四个字节的magic
        byte[] magic = NetUtil.UintToBytes(4059231220u);

        // The sequence number is this object's hash code, so it matches the value the transporter
        // sees for this request object.
        byte[] seq = NetUtil.IntToBytes(this.GetHashCode());

        byte[] cmdByte = NetUtil.ShortToBytes(cmd);

        byte[] enData = null;
        
        // Commands 0 and -1 go out as plain bytes, because they do not use the shared secret.
        if (cmd != -1 && cmd != 0)
        {
            RC4 rAESde = new RC4(DiffieHellmanUtil.getInstanse().secret);
            enData = rAESde.make(data);  //用业务协议加密
        }
        else
        {
            enData = data;
        }
        
        // Counts every byte after the length field: cmd, seq, the flag byte and the payload. With
        // a 2-byte cmd, a 4-byte seq and a 10-byte payload it is 2 + 4 + 10 + 1 = 17.
        byte[] length = NetUtil.IntToBytes(cmdByte.Length + seq.Length + enData.Length + 1);
        using (MemoryStream ms = new MemoryStream())
        {
            ms.Write(magic, 0, magic.Length);
            ms.Write(length, 0, length.Length);
            ms.Write(cmdByte, 0, cmdByte.Length);
            ms.Write(seq, 0, seq.Length);
            // A zero flag byte goes here, and the payload bytes are written as they are.
            ms.WriteByte(0);      //压缩
            ms.Write(enData, 0, enData.Length);

            byte[] sendData = ms.ToArray();
            SocketTransporter.getInstanse().SendRequest(this, cmd, sendData, TCallBack);
        }
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="seq">Seq.</param>
    public void Send(int seq)
    {
        //四个字节的magic
        byte[] magic = NetUtil.UintToBytes(4059231220u);

        // Same frame as Send(), but with a sequence number chosen by the caller.
        byte[] seqByte = NetUtil.IntToBytes(seq);

        byte[] cmdByte = NetUtil.ShortToBytes(cmd);

        byte[] enData = null;
        if (cmd != -1 && cmd != 0)
        {
            RC4 rAESde = new RC4(DiffieHellmanUtil.getInstanse().secret);
            enData = rAESde.make(data);  //用业务协议加密
        }
        else
        {
            enData = data;
        }

        byte[] length = NetUtil.IntToBytes(cmdByte.Length + seqByte.Length + enData.Length + 1);
        using (MemoryStream ms = new MemoryStream())
        {
            ms.Write(magic, 0, magic.Length);
            ms.Write(length, 0, length.Length);
            ms.Write(cmdByte, 0, cmdByte.Length);
            ms.Write(seqByte, 0, seqByte.Length);
            ms.WriteByte(0);      //压缩
            ms.Write(enData, 0, enData.Length);
            byte[] sendData = ms.ToArray();
            // The sequence is also handed to the transporter as a string.
            SocketTransporter.getInstanse().SendRequest(this, cmd, seq + string.Empty, sendData, TCallBack);
        }
    }
}
