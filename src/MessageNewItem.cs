using UnityEngine;

/// <summary>
/// One row of the mail window (MessageNewManager): either a system mail (mail) or a player
/// message such as a stamina gift (messages). A click opens it through the manager.
/// </summary>
public class MessageNewItem : MonoBehaviour
{
    public UILabel lblTitle;
    public UILabel lblSender;
    public UISprite sprIcon;

    public SystemMail mail;
    public Messages messages;

    /// <summary>
    /// True when the attachment holds award items to claim (every caller uses it this way).
    /// </summary>
    public static bool isAttachmentNull(Attachment attached)
    {
        return attached != null && attached.list != null && attached.list.Count > 0;
    }

    public void SetEmailInit(object item, MessageNewManager manager)
    {
        mail = item as SystemMail;
        messages = item as Messages;
        if (mail != null)
        {
            lblTitle.text = mail.title;
            lblSender.text = mail.sender_name;
            SetIcon(mail.isCheck ? "news_mailopen" : "news_mail");
        }
        else if (messages != null)
        {
            lblTitle.text = messages.title;
            lblSender.text = messages.sender_name;
            SetIcon("news_mail");
        }
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            manager.Open(this);
        };
    }

    public void SetIcon(string spriteName)
    {
        sprIcon.spriteName = spriteName;
    }
}
