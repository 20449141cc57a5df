/// <summary>
/// Request body pairing a user id with a data string.
/// </summary>
public class WorldBossRequest
{
    public string uid;
    public string data;
}
