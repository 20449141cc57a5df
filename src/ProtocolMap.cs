using System;
using System.Collections.Generic;

/// <summary>
/// Finds the protobuf message type for a MessageHeader.MsgID: every concrete IMessageExtensible
/// class of this assembly, keyed by the MsgId a new instance reports. Built on first use.
/// </summary>
public class ProtocolMap
{
    private static Dictionary<ushort, Type> map;

    public static Type GetProtoBuffType(ushort msgId)
    {
        if (map == null)
        {
            map = new Dictionary<ushort, Type>();
            foreach (Type type in typeof(ProtocolMap).Assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(IMessageExtensible).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    map[(ushort)((IMessageExtensible)Activator.CreateInstance(type)).MsgId] = type;
                }
            }
        }
        Type protoType;
        map.TryGetValue(msgId, out protoType);
        return protoType;
    }
}
