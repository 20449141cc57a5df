/*
 * Collects friend requests from NET_GETMSG replies into a list that is created on first use. A
 * reply with a messageList has each of its entries checked. A reply without one is turned into a
 * single message by NetWorkTool.CreateMesage. The email flag is set after every non-null reply,
 * even when nothing was added.
 */
using System.Collections.Generic;

/// <summary>
/// Friend requests received as player messages, kept for the day (cleared at the day change and
/// on return to the main frame).
/// </summary>
public class MessageFriend
{
    private static List<Messages> listFriend;
    public static List<Messages> Friend
    {
        get
        {
            if (null == listFriend)
            {
                listFriend = new List<Messages>();
            }
            return listFriend;
        }
    }

    public static void AddRequestFriend(NET_GETMSG tempList, bool type)
    {
        if (null == tempList)
        {
            return;
        }
        if (null == tempList.messageList)
        {
            AddRequestFriendItem(NetWorkTool.CreateMesage(tempList));
        }
        else
        {
            for (int i = 0; i < tempList.messageList.Length; i++)
            {
                AddRequestFriendItem(tempList.messageList[i]);
            }
        }
        StaticInfo.Setting.IsPuchEmail = true;
    }

    private static void AddRequestFriendItem(Messages ms)
    {
        // Types are compared as strings against the enum's name, so any other message type, such
        // as a stamina gift, is dropped here.
        if (ms.type != MESSAGE_TYPE.FRIEND_REQUEST.ToString())
        {
            return;
        }
        // Duplicates are found by mid with a linear scan, so a request pushed twice is kept once.
        foreach (Messages item in Friend)
        {
            if (item.mid == ms.mid)
            {
                return;
            }
        }
        Friend.Add(ms);
    }
}
