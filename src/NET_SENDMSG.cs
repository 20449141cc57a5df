/// <summary>
/// 发送聊天
/// </summary>
public class NET_SENDMSG
{
	/// <summary>
	/// 发送者
	/// </summary>
	public string sender { get; set; }
 
	/// <summary>
	/// 接收者
	/// </summary>
	public string rcpt { get; set; }

	/// <summary>
	/// 标题
	/// </summary>
	public string title { get; set; }
 
	/// <summary>
	/// 发送的内容
	/// </summary>
	public string body { get; set; }

	/// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

    /// <summary>
    /// Integer result code, rather than an HResult wrapper.
    /// </summary>
    public int result{ get; set; }

    /// <summary>
    /// Text message returned with the result.
    /// </summary>
    public string text { get; set; }
}
