/// <summary>
/// Result of one request as ANetworkData reports it to its ConnectedResult callback:
/// ConnectionSuccess when the reply was parsed, otherwise why it failed.
/// </summary>
public enum NetState
{
    ConnectionSuccess,
    DeviceNetworkClosed,
    ConnectionTimeout,
    Disconnected,
    ConnectionError,
    ConnectionException,
    NetworkUnstable,
    ConnectFail,
    DataNotValid,
    DataNotCorrect,
    CanNotConnectToServer,
    RefuseToConnectByServer,
    RefuseToConnectByClient,
}
