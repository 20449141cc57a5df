using System;
using System.Collections.Generic;

/// <summary>
/// Header fields and body of the frame being received; State tells ReceiceCallback whether the next
/// read is the 15-byte header or the body.
/// </summary>
public class TempData : ICloneable
{
    public enum ReceiceDataState
    {
        /// <summary>
        /// Init means the next read is a frame header; Goging means the body is being read.
        /// </summary>
        Init = 1,
        Goging,
        End
    };

    public ReceiceDataState State = ReceiceDataState.Init;
    /// <summary>
    /// 初始化TemData
    /// </summary>
    public TempData()
    {

    }
    /// <summary>
    /// 初始化TempData
    /// </summary>
    /// <param name="header">4字节  包头 </param>
    /// <param name="cmd">2字节 指令id</param>
    /// <param name="seq">4字节 消息id</param>
    /// <param name="length">4字节 总长度</param>
    /// <param name="compressed">压缩标记，1字节</param>
    /// <param name="data">数据包</param>
    public TempData(uint header, short cmd, int seq, int length, byte compressed, byte[] data,ReceiceDataState state)
    {
        Header = header;
        Cmd = cmd;
        Seq = seq;
        Length = length;
        Data = data;
        Compressed = compressed;
        State = state;

    }

    /// <summary>
    /// 4字节  包头
    /// </summary>
    public uint Header { get; set; }

    /// <summary>
    ///  2字节 指令id
    /// </summary>
    public short Cmd { get; set; }

    /// <summary>
    /// 4字节 消息id
    /// </summary>
    public int Seq { get; set; }

    /// <summary>
    /// 4字节 总长度
    /// </summary>
    public int Length { get; set; }

    /// <summary>
    /// 压缩标记，1字节 数据包是否压缩处理 0代表没压缩，1代表压缩
    /// </summary>
    public byte Compressed { get; set; }

    /// <summary>
    /// 数据包
    /// </summary>
    public byte[] Data { get; set; }

    public List<Object> results { get; set; }
    
    /// <summary>
    /// Resets every field and returns State to Init, so the next read is treated as a header.
    /// </summary>
    public void clean()
    {
        Header = 0;
        Cmd = 0;
        Seq = 0;
        Length = 0;
        Data = null;
        Compressed = 0;
        State = ReceiceDataState.Init;
    }
    public object Clone()
    {
        // The Data array is shared with the copy, so later writes into it show up in both objects.
        return this.MemberwiseClone();//浅拷贝
    }
}
