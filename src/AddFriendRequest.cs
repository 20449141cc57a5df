/// <summary>
/// Public fields for one uid and an array of friend ids, so several friends fit in one object.
/// </summary>
public class AddFriendRequest
{
	public string 	uid;
	public string [] friend_id;
	public AddFriendRequest ()
	{
	}
}
