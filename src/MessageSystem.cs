/*
 * Tab for system mail. The static Email list is filled from packets; AddSystem skips entries whose
 * mid is already present and inserts new ones at the front. New mail arriving while
 * MessageManger.isShow is true is queued in pushList for AddPushItem. Open shows a lazily loaded
 * cw_GetAward window whose confirm action, OpenEmail, checks card storage and requests the award
 * through NetQueue. OpenEmailCallback reports the result and removes the entry. The static
 * isRefreshNubmer flag makes Update run the base update once after new data arrives.
 */
using System.Collections.Generic;

public class MessageSystem : MessageItemBase
{
    public static List<SystemMail> listEmail;

    public cw_GetAward getAward;

    /// <summary>
    /// Mail that arrived while the tab was showing, waiting to be turned into rows by AddPushItem.
    /// </summary>
    private static List<SystemMail> pushList = new List<SystemMail>();
    public static List<SystemMail> Email
    {
        get
        {
            if (null == listEmail)
            {
                listEmail = new List<SystemMail>();
            }
            return listEmail;
        }
    }

    protected static bool isRefreshNubmer = false;

    /// <summary>
    /// Appends without a mid check and without queuing, unlike AddSystem.
    /// </summary>
    public static void AddEmail(UserSystemMailInfo usmi)
    {
        if (null != usmi.mails && usmi.mails.Count > 0)
        {
            for (int i = 0; i < usmi.mails.Count; i++)
            {
                Email.Add(usmi.mails[i]);
            }
        }
        isRefreshNubmer = true;
        StaticInfo.Setting.IsPuchEmail = true;
    }

    /// <summary>
    /// A null sysmail means the packet is one mail, copied into a new SystemMail. Otherwise each
    /// batch entry goes through AddSystem, and its mid is written to the error log.
    /// </summary>
    public static void AddEmail(NET_GETMAIL mail, bool type)
    {
        if (null == mail)
        {
            return;
        }
        if (null != mail.sysmail)
        {
            for (int i = 0; i < mail.sysmail.Length; i++)
            {
                UnityEngine.Debug.LogError(mail.sysmail[i].mid);
                AddSystem(mail.sysmail[i], type);
            }
        }
        else
        {
            AddSystem(new SystemMail
            {
                attached = mail.attached,
                body = mail.body,
                mid = mail.mid,
                rcpt = mail.rcpt,
                sender = mail.sender,
                sender_name = mail.sender_name,
                title = mail.title,
                summarize = mail.summarize
            }, type);
        }

        isRefreshNubmer = true;
        StaticInfo.Setting.IsPuchEmail = true;
    }

    /// <summary>
    /// Skips any mail whose mid is already in Email. New mail goes to index 0, so it shows first.
    /// </summary>
    public static void AddSystem(SystemMail sm, bool type)
    {
        foreach (SystemMail item in Email)
        {
            if (sm.mid == item.mid)
            {
                return;
            }
        }
        Email.Insert(0, sm);

        if (type && MessageManger.isShow)
        {
            pushList.Add(sm);
        }
    }

    /// <summary>
    /// Shows the count below 100 and "99" from 100 up. Unlike MessagePower, it sets IsPuchEmail and
    /// does not call the base method.
    /// </summary>
    public override void RefreshNumber()
    {
        messageNumber.text = Email.Count < 100 ? Email.Count.ToString() : "99";
        StaticInfo.Setting.IsPuchEmail = true;
        if (Email.Count <= 0)
        {
            messageNumber.gameObject.SetActive(false);
            title.SetActive(true);
        }
        else
        {
            messageNumber.gameObject.SetActive(true);
            title.SetActive(false);
        }
    }

    public override void Update()
    {
        if (isRefreshNubmer)
        {
            base.Update();
            isRefreshNubmer = false;
        }
    }

    /// <summary>
    /// The window is loaded once under showFrame and reused, with OpenEmail as its confirm action.
    /// </summary>
    public override void Open(MessageItemChild mc)
    {
        currentItem = mc;
        if (null == getAward)
        {
            NetWorkTool.LoadPrefab<cw_GetAward>("GetAward", showFrame, delegate(cw_GetAward get, object[] array)
            {
                getAward = get;
                getAward.Init(tipParent, OpenEmail, mc.sm.attached, 1.5f, "[FFD700]" + mc.sm.title + "[-]", mc.sm.body);
                RefreshNumber();
            });
        }
        else
        {
            getAward.Init(tipParent, OpenEmail, mc.sm.attached, 1.5f, "[FFD700]" + mc.sm.title + "[-]", mc.sm.body);
            RefreshNumber();
        }
    }

    public void OpenEmail()
    {
        // With no attachment, the request carries an empty attachment id and skips the
        // card-storage check.
        if (currentItem.sm.attached == null)
        {
            NetQueue.GetNetQueue(OpenEmailCallback, delegate(TheNet tn)
            {
                tn.GetMailAwardAndDelete(StaticInfo.Setting.Uid, currentItem.sm.mid, string.Empty);
            });
        }
        else
        {
            // Fails early with no request when this mail's type-1 award count does not fit in card
            // storage.
            if (!CardsEIScriptManage.isPickCard(NetWorkTool.GetAwardTypeNumber(currentItem.sm.attached, 1)))
            {
                NetWorkTool.AddCommonTip(tipParent, "领取数量大于卡牌仓库剩余数量！请先清理！");
                getAward.GetResult(false);
                return;
            }
            NetQueue.GetNetQueue(OpenEmailCallback, delegate(TheNet tn)
           {
               tn.GetMailAwardAndDelete(StaticInfo.Setting.Uid, currentItem.sm.mid, currentItem.sm.attached.attachid);
           });
        }
    }

    public void OpenEmailCallback(object data)
    {
        HResult hr = (HResult)data;

        // On success, the window shows the result and the entry is removed through DestoryItem. On
        // failure, the server code is shown in a confirm window.
        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            getAward.GetResult(true);
            DestoryItem();
        }
        else
        {
            getAward.GetResult(false);
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }

    private UIDialogBehaviour warnFrame;
    private UIDialogBehaviour getWarnFrame
    {
        get
        {
            if (null == warnFrame)
            {
                warnFrame = UIDialogFactory.CreateDialog(0, gameObject);
                warnFrame.SetLayer("email");
                warnFrame.gameObject.GetComponent<UIPanel>().depth += 30;
            }
            return warnFrame;
        }
    }

    public override void Init()
    {
        CreateItem(Email);
    }

    public void CreateItem(List<SystemMail> tempList)
    {
        // Counts down as loads finish, in any order. Reposition and RefreshNumber run once, after
        // the last one.
        int remaining = tempList.Count;
        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            NetWorkTool.LoadPrefab<MessageItemChild>("MessageItem", grid.gameObject, delegate(MessageItemChild mic, object[] array)
            {
                // Count is decremented twice per row, so names fall by 2 each time.
                Count--;
                mic.name = "system:" + Count;
                mic.SetEmailInit(tempList[(int)array[0]], this);
                Count--;
                remaining--;
                if (remaining == 0)
                {
                    grid.Reposition();
                    RefreshNumber();
                }
            }, i);
        }
    }

    public override void AddPushItem()
    {
        // Passes a copy, so the pending loads keep their entries after pushList is cleared.
        CreateItem(new List<SystemMail>(pushList));

        pushList.Clear();
    }

    public override void DestoryItem()
    {
        // Removes the entry from the static list before the base class handles the row.
        listEmail.Remove(currentItem.sm);
        base.DestoryItem();
    }
}
