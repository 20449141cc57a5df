/// <summary>
/// Describes one friend entry through four public fields and many auto-properties, all plain
/// storage with no logic.
/// </summary>
public class FriendItem
{
	/// <summary>
	/// carPrefab, initScale, bestFriend and startFriend are fields rather than properties, unlike
	/// every other member of this class.
	/// </summary>
	public string carPrefab;
	public string initScale;
	public int bestFriend;
	public int startFriend;
	public FriendItem ()
	{
	}
	
	
	public string uid {
		get;set	;
	}
	
	public string nickName {
		get;set	;
	}
	
	public int mark {
		get; set;
	}
	
	public int viplevel {
		get; set;
	}
	
	public int unionid {
		get;set	;
	}
	
	public int avatar {
		get;set	;
	}
	
	public string chenghaoName {
		get;set	;
	}
	
	public int chenghaoLevel {
		get;set	;
	}
	
	public string carid {
		get;set;
	}
	
	/// <summary>
	/// carScale, carName and carConfigId are kept as strings, so any parsing happens outside this
	/// class.
	/// </summary>
	public string carScale {
		get;set;
	}
	
	public string carName {
		get;set;
	}
	
	public int gender {
		 get;set;
	}
	
	public int added {
		get;set;
	}
	
	public string carConfigId {
		get;set;
	}
	
	public int acceptStrengthEnabled {
		get;set;	
	}
}
