/// <summary>
/// User field a ranking list is ordered by; the name is sent to the server.
/// </summary>
public enum UserInfoFieldConstant
{
    GOLD,
    DIAMOND,
    MARK,
}
