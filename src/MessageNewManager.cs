/*
 * Keeps one static list, Email, that holds two kinds of entry, SystemMail and Messages (strength
 * gifts), and shows them as MessageNewItem rows in an NGUI grid. The static adders fill that list
 * from network packets. AddSystem also drops entries whose mid is already present, buffers while
 * the reward window is visible, and fires CreateItemCallback so that an open manager loads a row.
 * Start registers the component as a network processor. Open, OpenEmail and GetAllAwardCount send
 * requests, and Process routes each HResult reply by command and by the state field to callbacks
 * that remove or mark entries and end in RefreshUI. RefreshUI sorts the list and binds grid child
 * i to Email[i], so the grid needs at least as many children as the list has entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MessageNewManager : MonoBehaviour, INetworkProcessor
{
    /// <summary>
    /// 邮件集合
    /// </summary>
    public static List<object> listEmail;
    /// <summary>
    /// Row container. RefreshAllItem binds child i to the sorted Email[i], so the order of children
    /// follows the order of the list.
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// The row last passed to Open. Every reply callback (gift, read, award) acts on it, so a
    /// second Open before a reply arrives replaces the target of the first reply.
    /// </summary>
    private MessageNewItem currentItem;
    /// <summary>
    /// The reward window is static: it is loaded once and reused by every manager. AddSystem checks
    /// whether it is active to decide whether to buffer new entries.
    /// </summary>
    public static cw_GetAward getAward;
    public GameObject tipParent;

    /// <summary>
    /// Lets the static AddSystem reach a live manager. Start subscribes CreateItem2, and OnDestroy
    /// or CloseFrame remove it. With no subscriber, new entries only go into Email.
    /// </summary>
    private static Action<object, int> CreateItemCallback;
    public GameObject close;

    public Transform tfCenter;

    /// <summary>
    /// Holds entries that arrived while getAward was visible, so rows are not created under the
    /// open window. CreateTempMessage replays them.
    /// </summary>
    private static List<object> tempMessageList;
    private static List<object> TempMessageList
    {
        get
        {
            if (null == tempMessageList)
            {
                tempMessageList = new List<object>();
            }
            return tempMessageList;
        }
    }

    /// <summary>
    /// player state
    /// 0 open
    /// 1 get all
    /// 2 get one
    /// </summary>
    private int state;

    #region INetworkProcessor 成员

    /// <summary>
    /// Always reports enabled. The setter discards its value, so this processor cannot be switched
    /// off through the property.
    /// </summary>
    public bool Enabled
    {
        get { return true; }
        set { }
    }

    /// <summary>
    /// Static counter that gives loaded rows descending names, starting below 999. It is never
    /// reset, so names keep falling across openings of the window.
    /// </summary>
    private static int Count = 999;

    /// <summary>
    /// Returns true only for the three commands handled here, which tells the network layer the
    /// message was consumed. Every other command returns false. CMD_MAILAWARD serves both take-all
    /// and single take, so state picks the callback: 1 goes to GetAllAwardCallback, and any other
    /// value goes to OpenEmailCallback.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_MAILAWARD:
                HResult hr = msg.ToObject<HResult>();
                if (state == 1)
                {
                    GetAllAwardCallback(hr);
                }
                else
                {
                    OpenEmailCallback(hr);
                }
                return true;
            case CMD.CMD_GETFRIENDPOWER:
                HResult hr2 = msg.ToObject<HResult>();
                GivePowerCallback(hr2);
                return true;
            // The reply to ReadMail also goes to OpenEmailCallback. There, DestoryItem takes its
            // mark-as-read branch, because ReadMail is only sent when isAttachmentNull is false.
            case CMD.CMD_READMAILOFMY:
                HResult _hr5 = msg.ToObject<HResult>();
                OpenEmailCallback(_hr5);
                return true;
            default:
                break;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Unregisters first, so the network stops calling Process on a destroyed component. Then it
    /// drops this instance's row-creation hook.
    /// </summary>
    void OnDestroy()
    {

        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        CreateItemCallback -= CreateItem2;

    }

    /// <summary>
    /// Registers before loading, so replies can reach this instance. With an empty list, RefreshUI
    /// shows the empty panel straight away. Otherwise one row is loaded per entry, and RefreshUI
    /// runs when the last load finishes.
    /// </summary>
    void Start()
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        if (Email.Count <= 0)
        {
            RefreshUI();
        }
        else
        {
            CreateItem(Email);
        }
        CreateItemCallback += CreateItem2;
    }

    /// <summary>
    /// Plays sound 50. Setting the callback to null removes every subscriber, not only this
    /// instance.
    /// </summary>
    public void CloseFrame()
    {
        StaticInfo.UIMusicSource.PlayEffect(50);
        CreateItemCallback = null;
        NetWorkTool.CloseSubLayer("email");
    }

    /// <summary>
    /// 添加邮件
    /// </summary>
    /// <param name="usmi"></param>
    public static void AddEmail(UserSystemMailInfo usmi)
    {
        // Appends in packet order, with no mid check and no row creation, unlike AddSystem.
        if (null != usmi.mails && usmi.mails.Count > 0)
        {
            for (int i = 0; i < usmi.mails.Count; i++)
            {
                Email.Add(usmi.mails[i]);
            }
        }
        StaticInfo.Setting.IsPuchEmail = true;
    }

    /// <summary>
    /// 添加体力
    /// </summary>
    /// <param name="usmi"></param>
    public static void AddMessage(NET_GETMSG usmi)
    {
        // Keeps only STRENGTH_GIFT messages, compared by the enum's name string. Other message
        // types are dropped.
        if (null != usmi.messageList && usmi.messageList.Length > 0)
        {
            for (int i = 0; i < usmi.messageList.Length; i++)
            {
                if (usmi.messageList[i].type == MESSAGE_TYPE.STRENGTH_GIFT.ToString())
                {
                    Email.Add(usmi.messageList[i]);
                }
            }
        }
        StaticInfo.Setting.IsPuchEmail = true;
    }

    /// <summary>
    /// 添加邮件
    /// </summary>
    /// <param name="mail"></param>
    /// <param name="type"></param>
    public static void AddEmail(object mail, bool type)
    {
        // Null input returns before the IsPuchEmail flag is set. Input of any type other than the
        // two packet types adds nothing but still sets the flag.
        if (null == mail)
        {
            return;
        }

        // A NET_GETMAIL either carries a batch in sysmail or is itself one mail. In the single
        // case, CreateMail copies it into a SystemMail.
        if (mail is NET_GETMAIL)
        {
            NET_GETMAIL _mail = (NET_GETMAIL)mail;
            if (null != _mail.sysmail)
            {
                for (int i = 0; i < _mail.sysmail.Length; i++)
                {
                    AddSystem(_mail.sysmail[i]);
                }
            }
            else
            {
                AddSystem(CreateMail(_mail));
            }
        }
        else if (mail is NET_GETMSG)
        {
            // Same batch-or-single rule for message packets. In both forms, only STRENGTH_GIFT
            // entries are added.
            NET_GETMSG _mail = (NET_GETMSG)mail;
            if (null != _mail.messageList)
            {
                for (int i = 0; i < _mail.messageList.Length; i++)
                {
                    if (_mail.messageList[i].type == MESSAGE_TYPE.STRENGTH_GIFT.ToString())
                    {
                        AddSystem(_mail.messageList[i]);
                    }
                }
            }
            else
            {
                if (_mail.type == MESSAGE_TYPE.STRENGTH_GIFT.ToString())
                {
                    AddSystem(CreateMesage(_mail));
                }
            }
        }
        StaticInfo.Setting.IsPuchEmail = true;
    }

    /// <summary>
    /// Copies a single-mail packet field by field into a SystemMail, so it can sit in Email next to
    /// entries that came in batches.
    /// </summary>
    public static SystemMail CreateMail(NET_GETMAIL systemMail)
    {
        return new SystemMail
        {
            attached = systemMail.attached,
            body = systemMail.body,
            mid = systemMail.mid,
            rcpt = systemMail.rcpt,
            sender = systemMail.sender,
            sender_name = systemMail.sender_name,
            title = systemMail.title,
            summarize = systemMail.summarize,
            attached_show = systemMail.attached_show,
            createTime = systemMail.createTime
        };
    }

    /// <summary>
    /// Same kind of field copy for a single gift packet, producing a Messages entry.
    /// </summary>
    public static Messages CreateMesage(NET_GETMSG tempList)
    {
        return new Messages
        {
            mid = tempList.mid,
            avatar = tempList.avatar,
            chenghaolevel = tempList.chenghaolevel,
            gender = tempList.gender,
            localTime = tempList.localTime,
            rcpt = tempList.rcpt,
            sender = tempList.sender,
            sender_name = tempList.sender_name,
            title = tempList.title,
            type = tempList.type,
            body = tempList.body,
            strength = tempList.strength,
            created = tempList.created
        };
    }

    /// <summary>
    /// Counts unread SystemMail entries plus every Messages entry, because gifts carry no read
    /// flag. For example, [read mail, unread mail, gift] gives 2.
    /// </summary>
    public static int GetEmailNumber
    {
        get
        {
            int number = 0;
            for (int i = 0; i < Email.Count; i++)
            {
                if (Email[i] is SystemMail && !((SystemMail)Email[i]).isCheck)
                {
                    number++;
                }
                else if (Email[i] is Messages)
                {
                    number++;
                }
            }
            return number;
        }
    }

    /// <summary>
    /// Plays sound 49. Sends nothing if the list is empty or the card-storage check fails. Setting
    /// state to 1 before sending makes Process hand the CMD_MAILAWARD reply to GetAllAwardCallback.
    /// Both the mail id and the attachment id are sent as null.
    /// </summary>
    public void GetAllAwardCount()
    {
        StaticInfo.UIMusicSource.PlayEffect(49);

        if (Email.Count <= 0)
        {
            return;
        }

        if (!IsPickCard())
        {
            return;
        }
        state = 1;
        GetMailAwardAndDelete(StaticInfo.Setting.Uid, null, null);
    }

    /// <summary>
    /// Sums the type-1 award count of every mail row whose attachment passes isAttachmentNull,
    /// skipping gift rows. It then asks CardsEIScriptManage whether that many cards fit. It walks
    /// grid children, not Email, so rows that are loaded but hidden are counted as well.
    /// </summary>
    public bool IsPickCard()
    {
        int cardNumber = 0;
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            MessageNewItem item = grid.transform.GetChild(i).GetComponent<MessageNewItem>();
            if (null == item.messages)
            {
                SystemMail sm = item.mail;
                if (MessageNewItem.isAttachmentNull(sm.attached))
                {
                    cardNumber += NetWorkTool.GetAwardTypeNumber(item.mail.attached, 1);
                }
            }
        }
        if (!CardsEIScriptManage.isPickCard(cardNumber))
        {
            NetWorkTool.AddCommonTip(tipParent, "领取数量大于卡牌仓库剩余数量！ 请先清理！");
            return false;
        }
        return true;
    }

    /// <summary>
    /// count is the number of loads that CreateItem started, and index is the number that have
    /// finished. When they match, RefreshUI runs once.
    /// </summary>
    int count;
    int index;
    public void CreateItem(List<object> tempList)
    {
        // The counters are reset per batch. A single CreateItem2 call with i = -1 raises index
        // without raising count.
        count = tempList.Count;
        index = 0;
        for (int i = 0; i < tempList.Count; i++)
        {
            CreateItem2(Email[i], i);
        }
    }

    /// <summary>
    /// i = -1 marks a single row added through AddSystem, which refreshes at once instead of
    /// waiting for a batch. Loaded rows stay hidden until RefreshAllItem binds data to them and
    /// activates them.
    /// </summary>
    public void CreateItem2(object sm, int i = -1)
    {

        NetWorkTool.LoadPrefab<MessageNewItem>("MessageNewItem", grid.gameObject, delegate(MessageNewItem mic, object[] array)
        {
            Count--;
            mic.name = "system:" + Count;
            Count--;
            index++;
            mic.gameObject.SetActive(false);
            if (index == count || i == -1)
            {
                RefreshUI();
            }

        }, sm, i);
    }

    /// <summary>
    /// On success, shows the strength amount of the gift in currentItem. The DestoryItem coroutine
    /// then removes that gift from the list and the grid.
    /// </summary>
    public void GivePowerCallback(object data)
    {
        HResult hr = (HResult)data;
        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            NetWorkTool.AddCommonTip(tipParent, "你领取了" + currentItem.messages.strength + "体力");
            StartCoroutine(DestoryItem(currentItem));
        }
        else
        {
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }

    /// <summary>
    /// Gift rows go straight to the server by mid. Mail rows open the reward window (loading it on
    /// first use) with OpenEmail as the confirm action. The title is wrapped in NGUI color markup
    /// [FFD700]…[-].
    /// </summary>
    public void Open(MessageNewItem mc)
    {
        currentItem = mc;
        if (null != mc.messages)
        {
            GetFriendPower(StaticInfo.Setting.Uid, mc.messages.mid);
        }
        else
        {
            if (null == getAward)
            {
                NetWorkTool.LoadPrefab<cw_GetAward>("GetAward", tipParent, delegate(cw_GetAward get, object[] array)
                {
                    getAward = get;
                    getAward.Init(tipParent, OpenEmail, mc.mail, 1.5f, "[FFD700]" + mc.mail.title + "[-]", mc.mail.body, CreateTempMessage);
                });
            }
            else
            {
                getAward.Init(tipParent, OpenEmail, mc.mail, 1.5f, "[FFD700]" + mc.mail.title + "[-]", mc.mail.body, CreateTempMessage);
            }
        }
    }

    public void LoadEmail()
    {
    }

    /// <summary>
    /// When isAttachmentNull is false, an already read mail is reported at once with no request,
    /// and an unread one sends ReadMail. Otherwise, this mail's cards must fit in storage. If they
    /// don't, the window gets a false result and nothing is sent. If they do, state 2 routes the
    /// award reply to OpenEmailCallback.
    /// </summary>
    public void OpenEmail()
    {
        if (!MessageNewItem.isAttachmentNull(currentItem.mail.attached))
        {
            if (currentItem.mail.isCheck)
            {
                getAward.GetResult(true, currentItem.mail);
            }
            else
            {
                ReadMail(StaticInfo.Setting.Uid, currentItem.mail.mid);
            }
        }
        else
        {
            if (!CardsEIScriptManage.isPickCard(NetWorkTool.GetAwardTypeNumber(currentItem.mail.attached, 1)))
            {
                NetWorkTool.AddCommonTip(tipParent, "领取数量大于卡牌仓库剩余数量！请先清理！");
                getAward.GetResult(false, currentItem.mail);
                return;
            }
            state = 2;
            GetMailAwardAndDelete(StaticInfo.Setting.Uid, currentItem.mail.mid, currentItem.mail.attached.attachid);

        }
    }

    /// <summary>
    /// Shared by award replies and read replies. On failure, the window is told to show the failure
    /// and the server's result code is shown in a confirm window.
    /// </summary>
    public void OpenEmailCallback(object data)
    {
        HResult hr = (HResult)data;
        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            getAward.GetResult(true, currentItem.mail);
            StartCoroutine(DestoryItem(currentItem));
        }
        else
        {
            getAward.GetResult(false, currentItem.mail);
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }

    /// <summary>
    /// Same handling as OpenEmailCallback: on success, the reward window gets a true result and the
    /// current row is removed or marked.
    /// </summary>
    public void OpenNullEmailCallback(object data)
    {
        HResult hr = (HResult)data;
        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {
            getAward.GetResult(true, currentItem.mail);
            StartCoroutine(DestoryItem(currentItem));
        }
        else
        {
            getAward.GetResult(false, currentItem.mail);
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }


    #region NETCAllBack

    /// <summary>
    /// 邮件集合
    /// </summary>
    public static List<object> Email
    {
        // Created lazily and static, so the list outlives the window and is shared by every
        // manager instance and the static adders.
        get
        {
            if (null == listEmail)
            {
                listEmail = new List<object>();
            }
            return listEmail;
        }
    }

    /// <summary>
    /// Sends each buffered entry through AddSystem, which checks the mid and creates a row, then
    /// empties the buffer.
    /// </summary>
    public void CreateTempMessage()
    {
        for (int i = 0; i < TempMessageList.Count; i++)
        {
            AddSystem(TempMessageList[i]);
        }
        TempMessageList.Clear();
    }

    /// <summary>
    /// While the reward window is active, entries are only buffered. Otherwise duplicates are
    /// checked by mid, and only against entries of the same kind. New entries are inserted at index
    /// 0, and the hook then loads one row with i = -1.
    /// </summary>
    public static void AddSystem(object sm)
    {
        if (null != getAward && getAward.gameObject.activeSelf)
        {
            TempMessageList.Add(sm);
            return;
        }
        if (null != sm)
        {
            if (sm is SystemMail)
            {
                foreach (object item in Email)
                {
                    if (item is SystemMail)
                    {
                        if (((SystemMail)sm).mid == ((SystemMail)item).mid)
                        {
                            return;
                        }
                    }
                }
            }
            else if (sm is Messages)
            {
                foreach (object item in Email)
                {
                    if (item is Messages)
                    {
                        if (((Messages)sm).mid == ((Messages)item).mid)
                        {
                            return;
                        }
                    }
                }
            }
        }
        Email.Insert(0, sm);

        if (null != CreateItemCallback)
        {
            CreateItemCallback(sm, -1);
        }
    }

    /// <summary>
    /// On success, every gift row and every mail row that passes isAttachmentNull becomes a tip
    /// line, is removed from Email and has its GameObject destroyed. Other mail rows stay. Unity
    /// destroys objects at the end of the frame, so childCount and GetChild(i) stay stable during
    /// the loop.
    /// </summary>
    public void GetAllAwardCallback(object data)
    {
        HResult hr = (HResult)data;
        List<string> show = new List<string>();
        if (hr.result == NetWorkTool.SUCCESS_RESULT_CODE)
        {

            for (int i = 0; i < grid.transform.childCount; i++)
            {
                MessageNewItem item = grid.transform.GetChild(i).GetComponent<MessageNewItem>();
                if (null != item.messages)
                {
                    show.Add("你领取了" + item.messages.strength + "体力");
                    Email.Remove(item.messages);
                    UnityEngine.Object.Destroy(item.gameObject);
                }
                else
                {
                    SystemMail sm = item.mail;
                    if (MessageNewItem.isAttachmentNull(sm.attached))
                    {
                        for (int j = 0; j < sm.attached.list.Count; j++)
                        {
                            // Each attached item is looked up in StaticInfo.ModelPropType by
                            // OtherID and shown as "PropName*userValue". A missing id in that
                            // table throws.
                            ModelPropType mpt = StaticInfo.ModelPropType[sm.attached.list[j].OtherID];
                            show.Add(mpt.PropName + "*" + sm.attached.list[j].userValue);
                        }
                        Email.Remove(item.mail);
                        UnityEngine.Object.Destroy(item.gameObject);
                    }
                }

            }
            // Waits one frame before RefreshUI, so the destroyed children are gone before rows are
            // rebound by index.
            StartCoroutine(DestroyAllItem());
            NetWorkTool.AddCommonTip(tipParent, show);
        }
        else
        {
            CommonConfirm.ShowWindow(hr.result, tipParent);
        }
    }

    /// <summary>
    /// 销毁选中指定对象
    /// </summary>
    /// <param name="mni">Mni.</param>
    public IEnumerator DestoryItem(MessageNewItem mni)
    {
        // After Destroy, the coroutine yields a frame so that Reposition lays out the grid without
        // the removed child. A mail that fails isAttachmentNull is kept and only marked read with
        // the opened-mail icon.
        if (null != mni.messages)
        {
            Email.Remove(mni.messages);
            UnityEngine.Object.Destroy(mni.gameObject);
            yield return 0;
            grid.Reposition();
            yield return 0;
        }
        else
        {
            if (MessageNewItem.isAttachmentNull(mni.mail.attached))
            {
                Email.Remove(mni.mail);
                UnityEngine.Object.Destroy(mni.gameObject);
                yield return 0;
                grid.Reposition();
                yield return 0;
            }
            else
            {
                mni.mail.isCheck = true;
                mni.SetIcon("news_mailopen");
            }
        }

        // Runs on both branches, so the list and the buttons are rebuilt whether the row was
        // removed or marked.
        StaticInfo.Setting.IsPuchEmail = true;
        RefreshUI();
    }

    /// <summary>
    /// 销毁所有的Item
    /// </summary>
    public IEnumerator DestroyAllItem()
    {
        yield return 0;
        StaticInfo.Setting.IsPuchEmail = true;
        RefreshUI();
    }


    /// <summary>
    /// Counts the entries a take-all would act on: mails whose attachment passes isAttachmentNull,
    /// plus every gift. RefreshUI shows the "Button" child only when this is non-zero.
    /// </summary>
    public int IsAllNull()
    {
        int number = 0;
        for (int i = 0; i < Email.Count; i++)
        {
            if (Email[i] is SystemMail && MessageNewItem.isAttachmentNull(((SystemMail)Email[i]).attached))
            {
                number++;
            }
            else if (Email[i] is Messages)
            {
                number++;
            }
        }
        return number;
    }

    /// <summary>
    /// Rebinds and sorts the rows first. It then shows the scroll bar when entries exist, or the
    /// NullShow panel when the list is empty.
    /// </summary>
    public void RefreshUI()
    {

        RefreshAllItem();
        tfCenter.FindChild("Button").gameObject.SetActive(IsAllNull() != 0 ? true : false);
        bool flag = Email.Count <= 0 ? true : false;
        tfCenter.FindChild("MessageScrollBar").gameObject.SetActive(!flag);
        tfCenter.FindChild("NullShow").gameObject.SetActive(flag);
    }

    /// <summary>
    /// Newer first. It never returns 0, so equal times give 1. For example, 10:00 against 09:00
    /// gives -1, and 10:00 sorts first.
    /// </summary>
    public int CompareTime(object sm1, object sm2)
    {
        if (LongEmailTime(sm1) > LongEmailTime(sm2))
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Gifts always count as unread, so they sort with unread mail.
    /// </summary>
    public bool IsEmailCheck(object obj)
    {
        if (obj is SystemMail)
        {
            return ((SystemMail)obj).isCheck;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// createTime is milliseconds since the Unix epoch, given back as local time, e.g. 86400000
    /// gives midnight UTC on 1970-01-02 in local time.
    /// </summary>
    public DateTime LongEmailTime(object obj)
    {
        // Any entry that is not a SystemMail is cast to Messages, whose time is already a local
        // DateTime.
        if (obj is SystemMail)
        {
            // The epoch is marked as Utc, so ToLocalTime shifts the result into the device's time
            // zone.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            time = time.AddMilliseconds(((SystemMail)obj).createTime).ToLocalTime();
            return time;
        }
        else
        {
            return ((Messages)obj).localTime;
        }
    }

    /// <summary>
    /// Unread entries come before read ones, and newest comes first within each group. For example,
    /// an unread gift at 09:00 sorts before a read mail at 10:00.
    /// </summary>
    public int CompareTo(object sm1, object sm2)
    {
        if (IsEmailCheck(sm1) == IsEmailCheck(sm2))
        {
            return CompareTime(sm1, sm2);
        }
        else
        {
            return IsEmailCheck(sm1) == false ? -1 : 1;
        }
    }

    /// <summary>
    /// Sorts the list in place, so the order of Email itself changes. Each child is bound and
    /// shown. The scroll update is called by name through Invoke after 0.2 s, so renaming
    /// ResultScrollview breaks it silently.
    /// </summary>
    public void RefreshAllItem()
    {
        Email.Sort(CompareTo);
        for (int i = 0; i < Email.Count; i++)
        {
            grid.transform.GetChild(i).GetComponent<MessageNewItem>().SetEmailInit(Email[i], this);
            grid.transform.GetChild(i).gameObject.SetActive(true);
        }
        grid.Reposition();
        Invoke("ResultScrollview", 0.2f);
    }

    public void ResultScrollview()
    {
        // Recomputes the scroll bars and the position of the parent UIScrollView once the grid has
        // changed size.
        grid.transform.parent.GetComponent<UIScrollView>().UpdateScrollbars(true);
        grid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
    }

    #endregion


    #region NET


    /// <summary>
    /// 领取邮件内所有附件
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="sysmailid"></param>
    /// <param name="attachid"></param>
    /// <returns></returns>
    public bool GetMailAwardAndDelete(string uid, string sysmailid, string attachid)
    {
        // Returns right after queuing the send. The result comes back later through Process as
        // CMD_MAILAWARD.
        NET_MAILAWARD nma = new NET_MAILAWARD();
        nma.uid = uid;
        nma.sysmailid = sysmailid;
        nma.attachid = attachid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_MAILAWARD, nma);
        return true;
    }

    /// <summary>
    /// 好友体力赠送
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="mid"></param>
    /// <returns></returns>
    public bool GetFriendPower(string uid, string mid)
    {
        // Claims one gift. The reply comes back as CMD_GETFRIENDPOWER and goes to
        // GivePowerCallback.
        SystemMailRequest smr = new SystemMailRequest();
        smr.mid = mid;
        smr.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_GETFRIENDPOWER, smr);
        return true;
    }

    public bool ReadMail(string uid, string mid)
    {
        // Marks one mail as read on the server. The reply comes back as CMD_READMAILOFMY.
        SystemMailRequest smr = new SystemMailRequest();
        smr.mid = mid;
        smr.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_READMAILOFMY, smr);
        return true;
    }
    #endregion
}
