/*
 * Packs a message ID, body length, compression flag and a check byte into a fixed 5-byte header,
 * and reads those fields back out of a received buffer.
 */
using System;


/// <summary>
/// Message header.
/// send: NetworkClient.Send(Msg mesg)
/// recv: (NetworkClient)INetworkObserver
/// </summary>
public class MessageHeader{
    public ushort MsgID{ get; set; }
    public ushort Length{ get; set; }
    public bool Compressed{ get; set; }
    public byte CRC{ get; set; }
	
    public byte[] ToArray(){
      byte[] bytes = new byte[5];
      bytes[0] = (byte)((bytes[0] & 0xfe) | (MsgID >> 8));
      bytes[1] = (byte)((MsgID >> 1) & 0xff);
      bytes[2] = (byte)((bytes[2] & 0xfe) | MsgID & 0x1);

      bytes[2] = (byte)((bytes[2] & 0x1) | ((Length >> 7) & 0xfe));
      bytes[3] = (byte)(Length & 0xff);

      if (Compressed)
        bytes[0] |= 0x01;
      else
        bytes[0] &= 0xfe;

      bytes[4] = CRC;
      return bytes;
    }
    
    public void FromArray(byte[] data){
      if (data == null)
        throw new ArgumentNullException();
      if (data.Length < 5)
        throw new ArgumentException();

      MsgID = (ushort)((data[0] & 0xfe) << 8 | data[1] << 1 | (data[2] & 0x1));
      // Length has 15 bits, with bits 8 to 14 in the top of byte 2 and bits 0 to 7 in byte 3. For
      // example, 300 gives byte 2 = 2 and byte 3 = 44, and (2 << 7) | 44 = 300.
      Length = (ushort)(((data[2] & 0xfe) << 7) | data[3]);
      Compressed = (data[0] & 0x01) == 0 ? false : true;
      CRC = data[4];
    }
}
