/*
 * Wraps a native networking library behind one lazily created shared client. Outgoing protobuf
 * messages get a 5-byte header prepended and go to the native send call. Incoming messages stay in
 * the native queue until DoEvent is called repeatedly. Each drained message is mapped from its
 * header ID to a protobuf type, decoded, and offered to observers registered by name until one
 * reports it handled.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;
using ProtoBuf;

//incoming logic unsupported! need start from run loop.
public class NetworkClient
{
    [DllImport("ptola")]
    private static extern void NetworkStartup();

    [DllImport("ptola")]
    private static extern void NetworkCleanup();

    [DllImport("ptola")]
    private static extern bool NetworkConnect([MarshalAs(UnmanagedType.LPStr)]string lpcszHostName, int nPort);

    [DllImport("ptola")]
    private static extern bool NetworkIsConnected();

    [DllImport("ptola")]
    private static extern void NetworkClose();

    [DllImport("ptola")]
    private static extern void NetworkCloseWait();

    [DllImport("ptola")]
    private static extern void NetworkSendMessage([MarshalAs(UnmanagedType.LPArray)]byte[] lpMsg);

    [DllImport("ptola")]
    private static extern int NetworkGetMessageCount();

    [DllImport("ptola")]
    private static extern int NetworkPeekMessageDataLength();

    [DllImport("ptola")]
    private static extern bool NetworkPopMessageData([MarshalAs(UnmanagedType.LPArray)]byte[] lpBuffer, int len);

    /// <summary>
    /// Observers are keyed by Name, so each name can be registered once. Dictionary enumeration
    /// order is not defined, so the order in which observers are offered a message is unspecified.
    /// </summary>
    private Dictionary<string, INetworkObserver> m_mapObservers;

    public NetworkClient()
    {
        m_mapObservers = new Dictionary<string, INetworkObserver>();
    }

    private static NetworkClient _instance = null;
    public static NetworkClient Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NetworkClient();
            }
            return _instance;
        }
    }

    public void Initialize()
    {
        NetworkStartup();
    }

    public void Terminate()
    {
        NetworkCleanup();
    }

    public bool Connect(string Host, int nPort)
    {
        return NetworkConnect(Host, nPort);
    }

    public void Close()
    {
        NetworkClose();
    }

    public void CloseWait()
    {
        NetworkCloseWait();
    }

    public bool IsConnected()
    {
        return NetworkIsConnected();
    }

    /// <summary>
    /// Serialises the message, then builds header and body in one array. The header's Length field
    /// counts the whole packet, so a 20-byte body gives a 25-byte packet with Length 25.
    /// </summary>
    public void Send(IMessageExtensible protoBuff)
    {
        var ms = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(ms, protoBuff);
        byte[] bytes = ms.ToArray();

        byte[] packet = new byte[5 + ms.Length];
        // Places the 5 header bytes at the start of the packet, and the body follows at offset 5.
        System.Array.Copy(new MessageHeader() { MsgID = (ushort)protoBuff.MsgId, Length = (ushort)packet.Length, CRC = 0x1, Compressed = false }.ToArray(), packet, 5);
        System.Array.Copy(bytes, 0, packet, 5, bytes.LongLength);
        NetworkSendMessage(packet);
    }

    /// <summary>
    /// Pops one message, peeking its length first to size the buffer. A failed pop, an unmapped ID
    /// or a null decode each drop the message without dispatch.
    /// </summary>
    private void DoProcessMessage()
    {
        int datalen = NetworkPeekMessageDataLength();
        byte[] data = new byte[datalen];
        if (!NetworkPopMessageData(data, datalen))
            return;

        MessageHeader header = new MessageHeader();
        header.FromArray(data);
        System.Type protoType = ProtocolMap.GetProtoBuffType(header.MsgID);
        if (protoType == null)
        {
            Debug.Log("Type unmapped [" + header.MsgID + "]");
            return;
        }

        // The body starts after the 5 header bytes, so the stream covers the rest of the buffer.
        using (MemoryStream ms = new MemoryStream(data, 5, datalen - 5))
        {
            var rmsg = ProtoBuf.Serializer.NonGeneric.Deserialize(protoType, ms);
            if (rmsg == null)
            {
                ms.Close();
                return;
            }

            // Offers the message to each enabled observer in turn. The first one that returns true
            // ends dispatch, so later observers never see that message.
            var enumerator = m_mapObservers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.Enabled)
                {
                    // dispatch message
                    if (enumerator.Current.Value.ProcessMessage(rmsg))
                    {
                        // message has been processed.
                        break;
                    }
                }
            }

            ms.Close();
        }
    }

    /// <summary>
    /// The count is read once, and at most 30 messages are handled per call. For example, with 45
    /// reported, 30 are processed here.
    /// </summary>
    public void DoEvent()
    {
        int count = NetworkGetMessageCount();
        if (count == 0)
            return;

        for (int i = 0; i < count && i < 30; i++)
            DoProcessMessage();

        Debug.Log("Message Processed!");
    }

    public bool HasObserver(string observerName)
    {
        return m_mapObservers.ContainsKey(observerName);
    }

    public bool HasObserver(INetworkObserver observer)
    {
        if (observer == null)
            throw new System.ArgumentNullException();

        return HasObserver(observer.Name);
    }

    public NetworkClient AddObserver(INetworkObserver observer)
    {
        if (observer == null)
            throw new System.ArgumentNullException();

        // Dictionary.Add throws ArgumentException when the same Name is already registered. The
        // method returns this, so calls can be chained.
        m_mapObservers.Add(observer.Name, observer);
        return this;
    }

    public bool RemoveObserver(string observerName)
    {
        return m_mapObservers.Remove(observerName);
    }

    public bool RemoveObserver(INetworkObserver observer)
    {
        if (observer == null)
            throw new System.ArgumentNullException();

        return RemoveObserver(observer.Name);
    }
}
