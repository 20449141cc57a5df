/*
 * Feeds server pushes and replies through a SocialScene and checks the shared static state they
 * update. This covers achievements and daily tasks via the push queue, profile counters, the
 * mailbox list and its order, the mail popup's claim or read requests, and the friend list built
 * from friend messages and the ranked friend reply. Push-queue tests park an inactive listener
 * object and wait until it switches itself off again, which marks the queue as drained. Each test
 * first clears the static collections it reads, because they outlive a single test, and requests
 * sent back are looked up on Server by command.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Server pushes: the push queue (PushListen / UIPushListen) and its handlers.</summary>
public class SocialPushTests : SocialScene
{
    /// <summary>
    /// Resets the static push queue and installs an inactive listener with Cover as the current
    /// scene. Pushed items wake the listener, and the tests take its return to inactive as the sign
    /// that every queued push has been handled.
    /// </summary>
    GameObject ListenerAsleep()
    {
        PushListen.Clean();
        PushListen.Callback = PushListen.SetTaskCount; // as the main window sets it
        GameObject listener = new GameObject("PushListen");
        listener.AddComponent<UIPushListen>();
        listener.SetActive(false);
        PushListen.PushObj = listener;
        UISkipScript.curSceneType = UISkipScript.Type.Cover;
        return listener;
    }

    [Fact]
    public void AchievementPushUpdatesListAndTaskBadgeCount()
    {
        GameObject listener = ListenerAsleep();
        DialyTaskData.DefaultCenter().Clean();
        StaticInfo.AchievementData = new List<AchieveMementItem>
        {
            new AchieveMementItem { achievementId = "A1", currentProgress = 3, status = 0 },
            new AchieveMementItem { achievementId = "A2", currentProgress = 9, status = 1 },
        };

        // The id arrives as a1 while the list holds A1, and the test expects that entry to be
        // updated, so the match ignores case.
        Push(2202, "{\"achievementId\":\"a1\",\"currentProgress\":10,\"status\":1}");
        // An unknown id is appended as a new, third entry.
        Push(2202, "{\"achievementId\":\"A3\",\"currentProgress\":1,\"status\":0}");
        Until(() => !listener.activeSelf);

        Assert.Equal(3, StaticInfo.AchievementData.Count);
        Assert.Equal(10, StaticInfo.AchievementData[0].currentProgress);
        Assert.Equal(1, StaticInfo.AchievementData[0].status);
        Assert.Equal("A3", StaticInfo.AchievementData[2].achievementId);
        Assert.Empty(PushListen.PushKeyList);
        // A1 and A2 now both have status 1, matching the expected badge count of 2.
        Assert.Equal(2, StaticInfo.DailyTaskNum);
    }

    [Fact]
    public void DailyTaskPushReplacesTasksAndCountsProgress()
    {
        GameObject listener = ListenerAsleep();
        StaticInfo.AchievementData = new List<AchieveMementItem>();
        StaticInfo.DialyTaskConfig = new EveryDayTaskConfig
        {
            everyDayTaskConfig = new List<EveryDayTaskDetail> { new EveryDayTaskDetail { tid = "T1", bagId = "B1" } },
            everyDayTaskCondition = new List<TaskCondition> { new TaskCondition { cid = "C1", value = 3 }, new TaskCondition { cid = "C2", value = 1 } },
        };
        DialyTaskData.DefaultCenter().Clean();

        // Type 3 replaces the whole task set. u-2 names tid T9, which is absent from the config,
        // so only u-1 is kept, and it takes its bag id from T1.
        Push(3200, "{\"type\":3,\"datils\":[" +
            "{\"id\":\"u-1\",\"tid\":\"T1\",\"isGet\":false,\"conditions\":[{\"cid\":\"C1\",\"completeCount\":1}]}," +
            "{\"id\":\"u-2\",\"tid\":\"T9\",\"isGet\":false,\"conditions\":[]}]}");
        Until(() => !listener.activeSelf);
        Dictionary<string, DialyTaskData.TaskData> tasks = DialyTaskData.DefaultCenter().Data;
        Assert.Equal(new[] { "u-1" }, tasks.Keys);
        Assert.Equal("B1", tasks["u-1"].BagID);
        // C1 needs 3 but only 1 is done, so the task is incomplete and the badge count is 0.
        Assert.False(tasks["u-1"].IsComplete);
        Assert.Equal(0, StaticInfo.DailyTaskNum);

        // Type 1 updates one task's conditions from cid=value strings; C1=3 meets its target and
        // completes the task.
        Push(3200, "{\"type\":1,\"taskid\":\"u-1\",\"conditionValue\":[\"C1=3\"]}");
        Until(() => !listener.activeSelf);
        Assert.Equal(3, DialyTaskData.DefaultCenter().Data["u-1"].Condition["C1"].CompleteCount);
        Assert.True(DialyTaskData.DefaultCenter().Data["u-1"].IsComplete);
        Assert.Equal(1, StaticInfo.DailyTaskNum);
    }

    [Fact]
    public void PropertyPushesEachGoIntoTheirOwnCounter()
    {
        // No push touches cups, so it must stay 40 while each field push lands in its own counter.
        StaticInfo.Setting.pn.cups = 40;
        Push(1004, "{\"uid\":\"u1\",\"field\":\"bodyPieces\",\"value\":7}");
        Push(1004, "{\"uid\":\"u1\",\"field\":\"levelValue\",\"value\":5}");
        Push(1004, "{\"uid\":\"u1\",\"field\":\"useNitrogenValue\",\"value\":3}");
        Push(1004, "{\"uid\":\"u1\",\"field\":\"overtakeValue\",\"value\":2}");
        PlayerProfileNet pn = StaticInfo.Setting.pn;
        Assert.Equal((7, 5, 3, 2, 40), (pn.bodyPieces, pn.levelValue, pn.useNitrogenValue, pn.overtakeValue, pn.cups));

        // an honor push on the transporter's connection, which NetworkMono hands to GlobalCallBack
        new GameObject("NetworkMonoTest").AddComponent<NetworkMono>().StartCoroutine("disposeEvent");
        // The global callback is registered so the socket push handler, not the push queue,
        // delivers this honor push.
        SocketGlobalCallback.SetGlobalCallback(CallBackGrobal.GlobalCallBack);
        SocketGlobalCallback.SocketPushHandler(new SocketSendCompletedEventArgs { Cmd = 1004, Result = System.Text.Encoding.UTF8.GetBytes("{\"uid\":\"u1\",\"field\":\"honor\",\"value\":4}") });
        // Two frames let the NetworkMono coroutine dispatch the queued event.
        FrameLoop.Run(2);
        Assert.Equal(4, pn.honor);
    }
}

/// <summary>Mail: system mail and stamina gifts in the mailbox list.</summary>
public class SocialMailTests : SocialScene
{
    [Fact]
    public void MailPushAddsNewestFirstAndCountsUnread()
    {
        // Nulling the static mailbox list and popup makes the list start empty.
        MessageNewManager.listEmail = null;
        MessageNewManager.getAward = null;
        StaticInfo.Setting.IsPuchEmail = false;

        Push(1005, "{\"sysmail\":[{\"mid\":\"m1\",\"title\":\"a\",\"createTime\":1000},{\"mid\":\"m2\",\"title\":\"b\",\"isCheck\":true}]}");
        Push(1005, "{\"mid\":\"m3\",\"title\":\"c\",\"createTime\":3000}");
        // A second push for m1 is ignored, so its title stays a.
        Push(1005, "{\"mid\":\"m1\",\"title\":\"again\"}");
        // Only the stamina gift from this message list is expected in the mailbox; the friend
        // request stays out.
        Push(1000, "{\"messageList\":[{\"mid\":\"g1\",\"type\":\"STRENGTH_GIFT\",\"strength\":5},{\"mid\":\"f1\",\"type\":\"FRIEND_REQUEST\"}]}");

        List<object> box = MessageNewManager.Email;
        // Each new mail goes in front, giving the reverse of arrival order.
        Assert.Equal(new[] { "g1", "m3", "m2", "m1" }, box.ConvertAll(Mid));
        Assert.Equal("a", ((SystemMail)box[3]).title);
        // m2 arrived with isCheck true, so the unread ones are m1, m3 and g1: three.
        Assert.Equal(3, MessageNewManager.GetEmailNumber);
        Assert.True(StaticInfo.Setting.IsPuchEmail);
    }

    [Fact]
    public void MailboxListsUnreadNewestFirstThenRead()
    {
        MessageNewManager.listEmail = null;
        MessageNewManager.getAward = null;
        Push(1005, "{\"sysmail\":[{\"mid\":\"m1\",\"createTime\":1000},{\"mid\":\"m2\",\"createTime\":5000,\"isCheck\":true},{\"mid\":\"m3\",\"createTime\":3000}]}");
        Push(1000, "{\"mid\":\"g1\",\"type\":\"STRENGTH_GIFT\",\"created\":2000}");
        GameObject window = new GameObject("EmailPanel");
        window.SetActive(false);
        MessageNewManager mailbox = window.AddComponent<MessageNewManager>();

        // CompareTo puts unread mail before read mail, and newer before older within each group.
        MessageNewManager.Email.Sort(mailbox.CompareTo); // as RefreshAllItem orders the rows

        // Unread m3 at 3000, g1 at 2000 and m1 at 1000 come first; m2 is the newest at 5000 but
        // has been read, so it goes last.
        Assert.Equal(new[] { "m3", "g1", "m1", "m2" }, MessageNewManager.Email.ConvertAll(Mid));
    }

    [Fact]
    public void MailButtonClaimsAttachmentsOrReadsAMailWithout()
    {
        // Maps the attached prop id p1 to a named type for the popup's award list.
        StaticInfo.ModelPropType = new Dictionary<string, ModelPropType> { { "p1", new ModelPropType { BigType = 2, PropName = "Gem" } } };
        GameObject window = new GameObject("EmailPanel");
        window.SetActive(false);
        MessageNewManager mailbox = window.AddComponent<MessageNewManager>();
        // the mail popup the GetAward prefab holds
        cw_GetAward popup = new GameObject("GetAward").AddComponent<cw_GetAward>();
        popup.grid = new GameObject("Grid").AddComponent<UIGrid>();
        popup.lblName = new GameObject("Name").AddComponent<UILabel>();
        popup.lblContext = new GameObject("Context").AddComponent<UILabel>();
        popup.lblText = new GameObject("Text").AddComponent<UILabel>();
        foreach (string button in new[] { "Hide", "Close" }) new GameObject(button).transform.parent = popup.transform;
        MessageNewManager.getAward = popup;
        MessageNewItem row = new GameObject("Row").AddComponent<MessageNewItem>();

        // For a mail with an attachment, the button shows the claim label and closing sends the
        // claim with both the mail id and the attachment id.
        row.mail = new SystemMail { mid = "m1", attached = new Attachment { attachid = "a1", list = new List<SimpleAwardItem> { new SimpleAwardItem { OtherID = "p1", userValue = 2 } } } };
        mailbox.Open(row);
        Assert.Equal("领取", popup.lblText.text);
        popup.Close();
        Assert.True(Until(() => Server.Received(CMD.CMD_MAILAWARD) != null), "no claim");
        Assert.Contains("\"sysmailid\":\"m1\",\"attachid\":\"a1\"", Server.Received(CMD.CMD_MAILAWARD).Json);

        // For a mail without an attachment, the button shows the close label and closing marks the
        // mail as read.
        row.mail = new SystemMail { mid = "m2" };
        mailbox.Open(row);
        Assert.Equal("关闭", popup.lblText.text);
        popup.Close();
        Assert.True(Until(() => Server.Received(CMD.CMD_READMAILOFMY) != null), "not read");
        Assert.Contains("\"mid\":\"m2\"", Server.Received(CMD.CMD_READMAILOFMY).Json);
    }

    /// <summary>
    /// Returns the mid of either mailbox row type; anything that is not a SystemMail is cast to
    /// Messages.
    /// </summary>
    static string Mid(object o) { return o is SystemMail ? ((SystemMail)o).mid : ((Messages)o).mid; }
}

/// <summary>Friends: the friend view's request chain, friend requests and stamina gifts.</summary>
public class SocialFriendTests : SocialScene
{
    /// <summary>
    /// One friend request from p9 and one stamina gift from p8.
    /// </summary>
    const string Requests = "{\"messageList\":[{\"mid\":\"r1\",\"type\":\"FRIEND_REQUEST\",\"sender\":\"p9\",\"sender_name\":\"Nine\"}," +
                            "{\"mid\":\"g1\",\"type\":\"STRENGTH_GIFT\",\"sender\":\"p8\"}]}";
    /// <summary>
    /// A friend ranking by score: p2 at 50, u1 (the player) at 40 and p3 at 10, each with its own
    /// send cooldown.
    /// </summary>
    const string Friends = "{\"position\":1,\"list\":[" +
        "{\"uid\":\"p2\",\"score\":50,\"sendStrengCD\":30,\"info\":{\"nickName\":\"Two\"}}," +
        "{\"uid\":\"u1\",\"score\":40,\"sendStrengCD\":99,\"info\":{\"nickName\":\"Me\"}}," +
        "{\"uid\":\"p3\",\"score\":10,\"sendStrengCD\":0,\"info\":{\"nickName\":\"Three\"}}]}";

    /// <summary>
    /// Writes the friend window's UI bundles, then creates and opens the controller on a fresh
    /// anchor.
    /// </summary>
    static FriendController OpenFriends()
    {
        WriteUIBundles(FriendController.prefabs);
        FriendController friends = new FriendController(new GameObject("WindownAnchor"));
        friends.Open();
        return friends;
    }

    [Fact]
    public void FriendViewLoadsRequestsThenRankedFriends()
    {
        NetWorkFriend.DefaultCenter().Clean();
        OpenFriends();

        // The message-list reply comes first, then the friend ranking reply, in the order the view
        // requests them.
        Reply(1000, Requests);
        Reply(2511, Friends);

        List<FriendsData> list = FriendsDataHandler.DataList;
        // The pending request from p9 comes first, then the friends in server order; the gift
        // sender p8 gets no row.
        Assert.Equal(new[] { "p9", "p2", "u1", "p3" }, list.ConvertAll(f => f.Uid));
        Assert.True(list[0].IsNew);
        Assert.Equal("r1", list[0].MessageID);
        FriendsData me = list.Find(f => f.IsMy);
        Assert.Equal("u1", me.Uid);
        // The player is placed by list position, 2, not by the position 1 in the reply.
        Assert.Equal(2, me.Position);
        // The player's own cooldown is 0 although the reply carries 99.
        Assert.Equal(0, me.CD);
        Assert.Equal(30, list[1].CD);
        Assert.Equal(3, list[3].Position);
        // Only p2 and p3 count as friends; the request row and the player are left out.
        Assert.Equal(2, FriendsDataHandler.GetFriendCount());
        // After the ranking reply the view sends command 2930 and hides the wait indicator.
        Assert.NotNull(Server.Received(2930));
        Assert.False(Wait.UIWait.gameObject.activeSelf);
    }

    [Fact]
    public void FriendRepliesReachTheNewSessionAfterLogout()
    {
        NetWorkFriend.DefaultCenter().Clean();
        OpenFriends();
        Reply(1000, Requests);
        Reply(2511, Friends);
        NetWorkFriend.DefaultCenter().Clean(); // as OfflineMsgManager.Exit does on logout

        OpenFriends();
        Reply(1000, Requests);

        // Each session sent its own ranking request.
        Assert.Equal(2, Server.All(2511).Count);
        // Only the new session's request row is present; the first session's ranking reply does
        // not carry over.
        Assert.Single(FriendsDataHandler.DataList);
    }

    [Fact]
    public void FriendRequestPushKeepsEachNewRequestOnce()
    {
        MessageFriend.Friend.Clear();

        // From this push only the request r1 is kept, and the gift g1 is dropped.
        Push(1002, Requests);
        Push(1001, "{\"mid\":\"r2\",\"type\":\"FRIEND_REQUEST\",\"sender\":\"p7\"}");
        // A repeat of r1 is not added again, so each request mid appears once, in arrival order.
        Push(1002, "{\"mid\":\"r1\",\"type\":\"FRIEND_REQUEST\",\"sender\":\"p9\"}");

        Assert.Equal(new[] { "r1", "r2" }, MessageFriend.Friend.ConvertAll(m => m.mid));
    }
}
