/*
 * Wraps a MemoryStream for building or parsing binary packets, with a switch for byte order. The
 * parameterless constructor puts a writer over an empty stream, and the byte-array constructor
 * puts a reader over the given bytes, so each instance works in one direction only. Integers and
 * floating-point values go through BitConverter and are reversed when not little-endian. Booleans,
 * bytes, chars, strings, decimals and arrays pass straight to BinaryReader or BinaryWriter with no
 * reordering.
 */
using System;
using System.Text;
using System.IO;

public class CSocketBuffer : IDisposable
{
    private Stream m_Stream;
    private BinaryReader m_Reader;
    private BinaryWriter m_Writer;

    /// <summary>
    /// true keeps BitConverter's host byte order, and false reverses it, which gives big-endian
    /// output on a little-endian host.
    /// </summary>
    private bool m_littleEndian; //数据是否是小端

    public CSocketBuffer(bool _littleEndian = true)
    {
        // Write-only mode: m_Reader stays null, so any Read call here throws a
        // NullReferenceException.
        m_Stream = new MemoryStream();
        m_Writer = new BinaryWriter(m_Stream);
        m_littleEndian = _littleEndian;
    }

    public CSocketBuffer(byte[] buffer, bool _littleEndian = true)
    {
        // Read-only mode over the caller's array: m_Writer stays null, so any Write call throws.
        m_Stream = new MemoryStream(buffer);
        m_Reader = new BinaryReader(m_Stream);
        m_littleEndian = _littleEndian;
    }

    #region Writer
    public void Write(Boolean value)
    {
        m_Writer.Write(value);
    }

    /// <summary>
    /// BinaryWriter puts a 7-bit encoded length before the string, so only ReadString or a reader
    /// using the same format can parse it.
    /// </summary>
    public void Write(String value)
    {
        m_Writer.Write(value);
    }

    public void Write(Int16 value)
    {
        // With big-endian output, 0x0102 is written as bytes 01 02 instead of the little-endian
        // host order 02 01.
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(Int32 value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(Int64 value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(UInt16 value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(UInt32 value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(UInt64 value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(Char value)
    {
        m_Writer.Write(value);
    }

    public void Write(Byte value)
    {
        m_Writer.Write(value);
    }

    /// <summary>
    /// Decimal uses BinaryWriter's own layout and ignores the byte-order flag.
    /// </summary>
    public void Write(Decimal value)
    {
        m_Writer.Write(value);
    }

    public void Write(Single value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(Double value)
    {
        var bytes = BitConverter.GetBytes(value);
        if (!m_littleEndian) Array.Reverse(bytes);
        m_Writer.Write(bytes);
    }

    public void Write(SByte value)
    {
        m_Writer.Write(value);
    }

    public void Write(Byte[] value)
    {
        m_Writer.Write(value);
    }

    public void Write(Char[] value)
    {
        m_Writer.Write(value);
    }

    public void Write(Byte[] value, Int32 index, Int32 count)
    {
        m_Writer.Write(value, index, count);
    }

    public void Write(Char[] value, Int32 index, Int32 count)
    {
        m_Writer.Write(value, index, count);
    }

    //FLUSH
    public void Flush()
    {
        m_Writer.Flush();
    }

    #endregion

    #region Reader
    public Boolean ReadBoolean()
    {
        return m_Reader.ReadBoolean();
    }

    public String ReadString()
    {
        return m_Reader.ReadString();
    }

    public Int16 ReadInt16()
    {
        // At the end of the stream, ReadBytes returns fewer bytes than asked for, and BitConverter
        // then throws for lack of data.
        var bytes = m_Reader.ReadBytes(2);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToInt16(bytes, 0);
    }

    public Int32 ReadInt32()
    {
        var bytes = m_Reader.ReadBytes(4);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    public Int64 ReadInt64()
    {
        var bytes = m_Reader.ReadBytes(8);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToInt64(bytes, 0);
    }

    public UInt16 ReadUInt16()
    {
        var bytes = m_Reader.ReadBytes(2);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToUInt16(bytes, 0);
    }

    public UInt32 ReadUInt32()
    {
        var bytes = m_Reader.ReadBytes(4);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToUInt32(bytes, 0);
    }

    public UInt64 ReadUInt64()
    {
        var bytes = m_Reader.ReadBytes(8);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToUInt64(bytes, 0);
    }

    public Char ReadChar()
    {
        return m_Reader.ReadChar();
    }

    public Byte ReadByte()
    {
        return m_Reader.ReadByte();
    }

    public Decimal ReadDecimal()
    {
        return m_Reader.ReadDecimal();
    }

    public Single ReadSingle()
    {
        var bytes = m_Reader.ReadBytes(4);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToSingle(bytes, 0);
    }

    public Double ReadDouble()
    {
        var bytes = m_Reader.ReadBytes(8);
        if (!m_littleEndian) Array.Reverse(bytes);
        return BitConverter.ToDouble(bytes, 0);
    }

    public SByte ReadSByte()
    {
        return m_Reader.ReadSByte();
    }

    public Byte[] ReadBytes(Int32 count)
    {
        return m_Reader.ReadBytes(count);
    }

    public Char[] ReadChars(Int32 count)
    {
        return m_Reader.ReadChars(count);
    }

    public Int32 Read(Byte[] value, Int32 index, Int32 count)
    {
        return m_Reader.Read(value, index, count);
    }

    public Int32 Read(Char[] value, Int32 index, Int32 count)
    {
        return m_Reader.Read(value, index, count);
    }

    public Int32 PeekChar()
    {
        return m_Reader.PeekChar();
    }

    #endregion

    /// <summary>
    /// Returns the whole stream content whatever the position, so it also works on a reading
    /// buffer.
    /// </summary>
    public byte[] ToArray()
    {
        return ((MemoryStream)m_Stream).ToArray();
    }

    /// <summary>
    /// Closing the reader or the writer also closes the stream beneath it.
    /// </summary>
    public void Dispose()
    {
        if (m_Reader != null)
        {
            m_Reader.Close();
            m_Reader = null;
        }

        if (m_Writer != null)
        {
            m_Writer.Close();
            m_Writer = null;
        }
    }
}
