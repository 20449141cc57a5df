/*
 * Row for a mail without attachments. InitialEmailShow stores the mail and fills the label from
 * the static emailContent, not from the mail. It shows the new marker while the mail is unread and
 * shows JoinBtn when skipShow is positive. CallBack handles the network reply to CMD_READMAILOFMY;
 * on success it hides the marker, marks the mail read and invokes nullEmailDelegate.
 */
using UnityEngine;

public class NullEmailScript : MonoBehaviour
{

    public GameObject EmailContent;
    public GameObject NewEmail;
    public GameObject JoinBtn;
    public delegate void NullEmailDelegate();
    public NullEmailDelegate nullEmailDelegate;

    public static bool isNewEmail = false;
    public static string emailContent;
    public static string isActivity;
    public SystemMail email;

    public void InitialEmailShow(SystemMail email)
    {
        this.email = email;
        EmailContent.GetComponent<UILabel>().text = emailContent;
        NewEmail.SetActive(!email.isCheck);

        if (email.skipShow > 0)
        {
            JoinBtn.SetActive(true);
            // skipShow 5 also replaces the button's label text.
            if (email.skipShow == 5)
            {
                JoinBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "查看详情";
            }
        }
        else
        {
            JoinBtn.SetActive(false);
            // The row's own collider is enabled only in this branch. The other branch leaves it as
            // it was.
            collider.enabled = true;
        }
    }

    void Update()
    {

    }

    void OnClick()
    {

    }

    public void goToDetial()
    {

    }

    /// <summary>
    /// The wait indicator is closed on every reply, success or not. A read failure changes nothing
    /// and gives no message.
    /// </summary>
    public void CallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            // The wait indicator is closed on every reply.
            NetworkMono.CloseWait();
            switch (cmd)
            {
                case CMD.CMD_READMAILOFMY:
                    HResult hr = (HResult)data;
                    if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
                    {
                        NewEmail.SetActive(false);
                        email.isCheck = true;
                        if (nullEmailDelegate != null)
                        {
                            nullEmailDelegate();
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            NetworkMono.CloseWait();
        }
    }


}
