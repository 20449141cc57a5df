/// <summary>
/// A car property that can be strengthened; the name is sent to the server.
/// </summary>
public enum CarProperty
{
    LIFE,
    SPEED,
    ACC,
    DEFENSE,
}
