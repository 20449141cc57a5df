using System.Collections;
using UnityEngine;

/// <summary>
/// One row of a mailbox tab: a system mail (sm) or a stamina gift (pw). A click opens it through
/// its tab.
/// </summary>
public class MessageItemChild : MonoBehaviour
{
    public UILabel lblTitle;
    public UILabel lblContent;

    public SystemMail sm;
    public Messages pw;

    private MessageItemBase owner;

    public void SetEmailInit(SystemMail mail, MessageSystem system)
    {
        sm = mail;
        init(mail.title, mail.sender_name, system);
    }

    public void SetPower(Messages message, MessagePower power)
    {
        pw = message;
        init(message.title, message.sender_name, power);
    }

    private void init(string title, string content, MessageItemBase tab)
    {
        owner = tab;
        if (lblTitle != null)
        {
            lblTitle.text = title;
        }
        if (lblContent != null)
        {
            lblContent.text = content;
        }
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            owner.Open(this);
        };
    }

    /// <summary>
    /// Removes the row and lays the tab's grid out again a frame later, once it is gone.
    /// </summary>
    public IEnumerator DestoryGO()
    {
        Destroy(gameObject);
        yield return 0;
        if (owner != null)
        {
            owner.grid.Reposition();
        }
    }
}
