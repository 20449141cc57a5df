/*
 * Holds one mail: ids, sender and recipient, title and body, two Attachment values, a long
 * createTime, an isCheck flag, skipShow and a summarize field.
 */
using UnityEngine;

public class SystemMail{
	public string summarize;
    public SystemMail() { }

    public string mid { get; set; }

    public string sender { get; set; }

    public string sender_name { get; set; }

    public string rcpt { get; set; }

    public string title { get; set; }

    public string body { get; set; }

    /// <summary>
    /// attached and attached_show are separate references, so they can differ or be null
    /// independently of each other.
    /// </summary>
    public Attachment attached { get; set; }

    public Attachment attached_show { get; set; }

    public long createTime { get; set; }

    public bool isCheck { get; set; }

    public int skipShow { get; set; }
}
