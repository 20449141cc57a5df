/// <summary>
/// A receiver of socket messages. CSocketNetwork hands each message to its registered processors in
/// order, skipping disabled ones, until one returns true from Process.
/// </summary>
public interface INetworkProcessor
{
    bool Enabled { get; }

    bool Process(CSocketMsg msg);
}
