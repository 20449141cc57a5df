using System.Collections.Generic;


/// <summary>
/// 获取系统邮件
/// </summary>
public class NET_GETMAIL
{
	/// <summary>
	/// 玩家ID
	/// </summary>
	public string uid{ get; set; }

	/// <summary>
	/// 是否分包
	/// </summary>
    public bool splitData { get; set; }

	/// <summary>
	/// 系统邮件信息
	/// </summary>
	public SystemMail[] sysmail{ get; set; }

	/// <summary>
	/// 系统邮件信息ID
	/// </summary>
    public string mid { get; set; }

    /// <summary>
    /// 发送者
    /// </summary>
    public string sender { get; set; }

    /// <summary>
    /// 发送者名字
    /// </summary>
    public string sender_name { get; set; }

    /// <summary>
    /// 接收者
    /// </summary>
    public string rcpt { get; set; }

    /// <summary>
    /// 邮件标题
    /// </summary>
    public string title { get; set; }

	/// <summary>
	/// 邮件主要内容
	/// </summary>
	public string body{get;set;}
    /// <summary>
    /// 邮件摘要
    /// </summary>
    public string summarize;


	/// <summary>
	/// 附件
	/// </summary>
    public Attachment attached{ get; set; }

	/// <summary>
	/// 展示附件
	/// </summary>
    public Attachment attached_show { get; set; }
	/// <summary>
	/// 创建时间
	/// </summary>
	public long createTime{get;set;}
}

/// <summary>
/// 用于记录系统邮件基本信息
/// </summary>
public class UserSystemMailInfo
{
    /// <summary>
    /// 请求结果
    /// </summary>
    public HResult result { get; set; }
	/// <summary>
	/// 邮件列表
	/// </summary>
    public List<SystemMail> mails { get; set; }
    /// <summary>
    /// 新邮件数量
    /// </summary>
    public int newMailCount { get; set; }
}

/// <summary>
/// Request that targets one system mail of one player.
/// </summary>
public class SystemMailRequest
{
    /// <summary>
    /// Player who owns the mail.
    /// </summary>
    public string uid { set; get; }
    /// <summary>
    /// Id of the mail being acted on.
    /// </summary>
    public string mid { set; get; }
}
