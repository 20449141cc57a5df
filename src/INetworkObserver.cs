/// <summary>
/// A receiver of the protobuf messages NetworkClient decodes. NetworkClient keys observers by Name
/// and offers each message to the enabled ones until one returns true from ProcessMessage.
/// </summary>
public interface INetworkObserver
{
    bool Enabled { get; }

    string Name { get; }

    bool ProcessMessage(object message);
}
