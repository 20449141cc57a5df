/// <summary>
/// Answer to a friend request.
/// </summary>
public enum FRIEND_RESPONSE
{
    APPOVE,
    REFUSE
}
