/// <summary>
/// Kinds of player message; the name is what Messages.type holds.
/// </summary>
public enum MESSAGE_TYPE
{
    FRIEND_REQUEST,
    STRENGTH_GIFT
}
