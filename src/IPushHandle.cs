/// <summary>
/// Handles one kind of server push; PushListen calls it with the pushed object.
/// </summary>
public interface IPushHandle
{
    void PushCallBack(object obj);
}
