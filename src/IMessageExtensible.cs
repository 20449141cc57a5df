/// <summary>
/// A protobuf message NetworkClient can send: MsgId is the id written into its MessageHeader.
/// </summary>
public interface IMessageExtensible
{
    int MsgId { get; }
}
