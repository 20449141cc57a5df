/// <summary>
/// A nitrogen property that can be upgraded; the name is sent to the server.
/// </summary>
public enum N2oProperty
{
    SPEED,
    RESTORE,
    CONSUME,
    CAPACITY,
}
