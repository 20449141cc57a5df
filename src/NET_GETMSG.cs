using System;
/// <summary>
/// 获取消息
/// </summary>
public class NET_GETMSG
{
	/// <summary>
	/// Public field rather than a property, unlike the other members of this class.
	/// </summary>
	public int strength;

	/// <summary>
	/// 玩家ID
	/// </summary>
	public string uid{ get; set; }

	/// <summary>
	/// 分包
	/// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// 消息列表
    /// </summary>
    public Messages[] messageList { get; set; }

	/// <summary>
	/// 消息ID
	/// </summary>
	public string mid{ get; set; }

	/// <summary>
	/// 相关消息的ID
	/// </summary>
	public string related_mid{ get; set; }

	/// <summary>
	/// 消息类型（私聊消息、系统消息）
	/// </summary>
	public string type{ get; set; }

	/// <summary>
	/// 发送者ID
	/// </summary>
	public string sender{ get; set; }

	/// <summary>
	/// 发送者昵称
	/// </summary>
	public string sender_name{ get; set; }

	/// <summary>
	/// 接收者ID
	/// </summary>
	public string rcpt{ get; set; }

	/// <summary>
	/// 接收者昵称
	/// </summary>
	public string rcpt_name{ get; set; }

	/// <summary>
	/// 标题
	/// </summary>
	public string title{ get; set; }

	/// <summary>
	/// 内容
	/// </summary>
	public string body{ get; set; }

	/// <summary>
	/// 本地时间
	/// </summary>
	public DateTime localTime{ get; set;}
	/// <summary>
	/// 消息的出生时间
	/// </summary>
	public long created{
		// Returns milliseconds from the Unix epoch to localTime. localTime is first moved into
		// UTC so that both sides of the subtraction use UTC clock values.
		get{
			DateTime date = this.localTime.ToUniversalTime ();
			// Kind is Utc here, so the epoch is taken as UTC.
			System.DateTime startDate = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// For example, a localTime one day after the epoch gives 86400000.
			return (long)((date - startDate).TotalMilliseconds);
		}
		// Inverse of the getter: the stored value is read as milliseconds after the Unix
		// epoch, and the result is kept in localTime as local time.
		set{
			System.DateTime startDate = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// For example, a value of 3600000 sets localTime one hour after the epoch.
			System.DateTime currentTime = startDate.AddMilliseconds(value).ToLocalTime ();
			this.localTime = currentTime;
		}
	}

	/// <summary>
	/// 性别
	/// </summary>
	public int gender{ get; set; }

	/// <summary>
	/// 寝衣
	/// </summary>
	public int avatar{ get; set; }

	/// <summary>
	/// 车辆名称
	/// </summary>
	public string carname{ get; set; }
	/// <summary>
	/// 车辆大小
	/// </summary>
	public string carScale{ get; set; }
	/// <summary>
	/// 称号名称
	/// </summary>
	public string chenghaoname{ get; set; }

	/// <summary>
	/// 称号等级
	/// </summary>
	public int chenghaolevel{ get; set; }
}
/// <summary>
/// 用户属性推送消息
/// </summary>
public class UserPropertyPushMessage
{
	/// <summary>
	/// Pushed change of one user property: field names the property and value is its new integer
	/// value.
	/// </summary>
	public string uid { get; set; }//player id
	public string field { get; set; }
	public int value { get; set; }
}
