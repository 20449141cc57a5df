/// <summary>
/// 领取邮件附件
/// </summary>
public class NET_MAILAWARD
{
	/// <summary>
	/// 玩家ID
	/// </summary>
	public string uid{ get; set; }

	/// <summary>
	/// 系统邮件ID
	/// </summary>
    public string sysmailid { get; set; }

	/// <summary>
	/// 系统邮件附件
	/// </summary>
    public string attachid { get; set; }

	/// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

	/// <summary>
	/// 请求返回结果
	/// </summary>
    public int result { get; set; }

	/// <summary>
	/// 提示信息
	/// </summary>
    public string text { get; set; }
}
