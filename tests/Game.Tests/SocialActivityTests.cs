/*
 * Tests social and activity features using SocialScene's Reply, Push and Server to answer
 * requests, push messages and read back what was sent. The features are the daily task award
 * request, main-line quest progress, the daily login bonus, the lottery bulletin board, ranking
 * rows, notices and title counters. Much of the state lives in statics and DefaultCenter
 * singletons that outlive a test. Each test therefore resets what it reads first, with Clean, null
 * assignments or fresh lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Tasks: the daily task award request and the main-line quest.</summary>
public class SocialTaskTests : SocialScene
{
    [Fact]
    public void DailyTaskAwardRequestNamesTaskAndAnswerReachesCaller()
    {
        // The singleton is cleaned and registered again before the request because it outlives
        // each test.
        NetWorkDailyTask.DefaultCenter().Clean();
        NetWorkDailyTask.DefaultCenter().NetWorkRegister();
        HResult answer = null;

        NetWorkDailyTask.DefaultCenter().TaskID = "u-1"; // as UITaskItem does on its claim button
        // The request carries the TaskID set just before it, and the reply's result, 45, reaches
        // the callback.
        NetWorkDailyTask.DefaultCenter().NetWorkingNew(CMD.CMD_GETDAILYTASKAWARD, data => answer = (HResult)data);
        Reply(CMD.CMD_GETDAILYTASKAWARD, "{\"result\":45}");

        Assert.Contains("\"taskid\":\"u-1\"", Server.Received(CMD.CMD_GETDAILYTASKAWARD).Json);
        Assert.Equal(45, answer.result);
    }

    /// <summary>
    /// Sets the quest table, clears the progress callback and installs the login's quest state
    /// before LoadUserMainTask. Quests 1 and 9 are firstLevel and need 5 and 1, quest 2 is a quest
    /// line, and R7 is a carLevel quest needing 4.
    /// </summary>
    static void LoadQuests(UserMainTask fromLogin)
    {
        StaticInfo.ModelMainLine = new Dictionary<string, ModelMainLine>
        {
            ["1"] = new ModelMainLine { id = "1", taskBigType = (int)Eumn_MainLineTaskType.firstLevel, condition = 5 },
            ["2"] = new ModelMainLine { id = "2", taskBigType = (int)Eumn_MainLineTaskType.TaskMainLine, condition = 1 },
            ["R7"] = new ModelMainLine { id = "R7", taskBigType = (int)Eumn_MainLineTaskType.carLevel, condition = 4 },
            ["9"] = new ModelMainLine { id = "9", taskBigType = (int)Eumn_MainLineTaskType.firstLevel, condition = 1 },
        };
        MainLineTaskStatic.addProgressCallback = null;
        MainLineTaskStatic.userMainTask = fromLogin;                        // as the login reply sets it
        MainLineTaskStatic.LoadUserMainTask(StaticInfo.ModelMainLine["9"]); // as the table load does
    }

    [Fact]
    public void MainQuestProgressFollowsServerPushForCurrentQuest()
    {
        LoadQuests(new UserMainTask { sysid = "1", current = 3 });
        int refreshed = 0;
        MainLineTaskStatic.addProgressCallback = () => refreshed++;

        // A push for the current quest, 1, sets current to 5, giving 5 / 5 = 1 and one refresh. A
        // push for quest 9, which is not current, changes nothing and triggers no refresh.
        Push(3400, "{\"sysid\":\"1\",\"current\":5}");
        Push(3400, "{\"sysid\":\"9\",\"current\":1}");

        Assert.Equal(5, MainLineTaskStatic.SetUserMainTask.current);
        Assert.Equal(1f, MainLineTaskStatic.GetProgress());
        Assert.Equal(1, refreshed);
    }

    [Fact]
    public void CurrentQuestIsRandomEntryForQuestLinesAndNoneAfterLastIsDrawn()
    {
        LoadQuests(new UserMainTask { sysid = "2", randid = "R7", current = 1 });
        Assert.Equal("R7", MainLineTaskStatic.GetCurrenTask.id);
        Push(3400, "{\"sysid\":\"2\",\"randid\":\"R8\",\"current\":4}");
        Assert.Equal(1, MainLineTaskStatic.SetUserMainTask.current);
        Push(3400, "{\"sysid\":\"2\",\"randid\":\"R7\",\"current\":2}");
        Assert.Equal(0.5f, MainLineTaskStatic.GetProgress());

        // Quest 9 is current while it is not drawn. Once isDraw is set there is no current quest
        // and progress is 0.
        LoadQuests(new UserMainTask { sysid = "9", current = 1, isDraw = false });
        Assert.Equal("9", MainLineTaskStatic.GetCurrenTask.id);
        LoadQuests(new UserMainTask { sysid = "9", current = 1, isDraw = true });
        Assert.Null(MainLineTaskStatic.GetCurrenTask);
        Assert.Equal(0f, MainLineTaskStatic.GetProgress());
    }
}

/// <summary>Activities: daily login bonus and the lottery board.</summary>
public class SocialActivityTests : SocialScene
{
    /// <summary>
    /// Three accumulated days, the weekend claimed and both award days claimed: nothing is left to
    /// claim.
    /// </summary>
    const string Claimed = "{\"result\":{\"result\":0},\"accumulateDay\":3,\"isWeekendClaim\":true,\"awardInfo\":[{\"loginDays\":1,\"isClaim\":1},{\"loginDays\":2,\"isClaim\":1}]}";

    [Fact]
    public void DailyBonusAsksForInfoAndClosesWhenAllIsClaimed()
    {
        NetWorkDialyBouns.DefaultCenter().Clean();
        // The guide and main-line statics are set before the view exists; after the reply,
        // isMainLineGuide is expected to be true.
        MainLineTaskStatic.GetCurrenTask = null;
        GameObject guide = new GameObject("PlayerGuide");
        guide.SetActive(false);
        StaticInfo.playerguideManage = guide.AddComponent<PlayerGuideManage_mainTask>();
        StaticInfo.GuideStep = "1";
        StaticInfo.PlayerGuideConfig = new PlayerGuideConfig { GuideConfig = new GuideConfig[0] };
        GameObject bonus = new GameObject("DailyBonus");
        bonus.AddComponent<UIDailyBonus>();
        // One frame lets the new UIDailyBonus start before the reply arrives.
        FrameLoop.Run(1);

        Reply(CMD.CMD_DAILYREWARDINFO, Claimed);

        // With nothing to claim, the view is destroyed, and the center keeps the data with
        // IsOpenDailyReward false.
        Assert.True(bonus == null, "the bonus view closes");
        Assert.Equal(3, NetWorkDialyBouns.DefaultCenter().DailyData.accumulateDay);
        Assert.False(NetWorkDialyBouns.DefaultCenter().IsOpenDailyReward);
        Assert.True(MainLineTaskStatic.isMainLineGuide);
    }

    [Fact]
    public void DailyBonusIsOpenWhileAnyRewardIsClaimable()
    {
        NetWorkDialyBouns center = NetWorkDialyBouns.DefaultCenter();
        center.DailyData = null;
        // IsOpon is false with no data or with everything claimed. It is true when an award day is
        // unclaimed, and true again when accumulateDay is 0 even though all days are claimed.
        Assert.False(center.IsOpon());

        center.DailyData = LitJson.JsonMapper.ToObject<EverydayLoginRespone>(Claimed);
        Assert.False(center.IsOpon());
        center.DailyData.awardInfo[1].isClaim = 0;
        Assert.True(center.IsOpon());
        center.DailyData.awardInfo[1].isClaim = 1;
        center.DailyData.accumulateDay = 0;
        Assert.True(center.IsOpon());
    }

    [Fact]
    public void LotteryBoardAnnouncesOwnTopPrizesNext()
    {
        // Empty gift configs and a known nickname are set because the player's own entries are
        // expected under that name.
        StaticInfo.TreasureConfig = new SnatchConfig { giftDiamod = new List<giftDiamodConfig>(), giftGold = new List<giftGoldConfig>() };
        NetWorkTreasure.DefaultCenter().Clean();
        StaticInfo.Setting.pn.nickName = "Me";
        NetWorkTreasure.DefaultCenter().Data = new SnatchInfo { rankInfo = new List<string> { "A#1", "B#2", "C#3" } };
        UIBulletinBoard board = new GameObject("Public").AddComponent<UIBulletinBoard>();

        // Of the two gifts only the level 1 one, index 4, is announced. It is inserted as Me#4
        // right after the first entry, ahead of the older B#2 and C#3.
        board.AddData(new List<Gift> { new Gift { index = 4, level = 1 }, new Gift { index = 5, level = 2 } });

        Assert.Equal(new[] { "A#1", "Me#4", "B#2", "C#3" }, NetWorkTreasure.DefaultCenter().Data.rankInfo);
    }
}

/// <summary>Race rankings: the order of the racers and the rows that show them.</summary>
public class SocialRankingTests : SocialScene
{
    /// <summary>
    /// Builds a ranking model from a state and finish time, then names it.
    /// </summary>
    static RankingAccountModel Racer(string name, RankingState state, float time)
    {
        RankingAccountModel m = new RankingAccountModel(state, time);
        m.SetName(name);
        return m;
    }

    /// <summary>
    /// Adds a child object with one component of type T, used for a row's widgets.
    /// </summary>
    static T Part<T>(GameObject row, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = row.transform;
        return go.AddComponent<T>();
    }

    [Fact]
    public void RankingRowShowsPlaceTimeAndState()
    {
        GameObject go = new GameObject("RankingItem");
        RankingItem row = go.AddComponent<RankingItem>();
        row.rankingIcon = Part<UISprite>(go, "Icon");
        row.rankingLabel = Part<UILabel>(go, "Rank");
        row.nameLabel = Part<UILabel>(go, "Name");
        row.timeLable = Part<UILabel>(go, "Time");
        row.weedOutSprite = Part<UISprite>(go, "WeedOut");
        row.awardLabelList = new UILabel[0];
        RankingAccountManager noAwards = new RankingAccountManager();

        // Place 2 shows the Wujin_2 icon and hides the number label. The time shows with three
        // decimals, so 65.4 reads 65.400.
        row.UpdateInfo(Racer("Ann", RankingState.Finished, 65.4f), 2, noAwards);
        Assert.Equal("Wujin_2", row.rankingIcon.spriteName);
        Assert.False(row.rankingLabel.gameObject.activeSelf);
        Assert.Equal("65.400", row.timeLable.text);
        Assert.True(row.isFinish);

        // Place 5 uses the number label instead of an icon; no award manager is passed this time.
        row.UpdateInfo(Racer("Bo", RankingState.Finished, 80f), 5);
        Assert.True(row.rankingLabel.gameObject.activeSelf);
        Assert.False(row.rankingIcon.gameObject.activeSelf);
        Assert.Equal("5", row.rankingLabel.text);

        // isFinish is reset so the weed-out call can be seen to set it again. That row shows -,
        // the weed-out sprite and no time.
        row.isFinish = false;
        row.UpdateInfo(Racer("Cy", RankingState.WeedOut, 0f), 6);
        Assert.Equal("-", row.rankingLabel.text);
        Assert.True(row.weedOutSprite.gameObject.activeSelf);
        Assert.False(row.timeLable.gameObject.activeSelf);
        Assert.True(row.isFinish);

        // A null model hides the whole row.
        row.UpdateInfo(null, 7);
        Assert.False(go.activeSelf);
        // sharedNetwork is shared across tests, so a manager left registered would stay in it
        // afterwards.
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(noAwards); // it registers itself when built
    }
}

/// <summary>Notices and the title achievement counters.</summary>
public class SocialNoticeTests : SocialScene
{
    [Fact]
    public void NoticePushQueuesMessageAndOkDismissesFirstNotice()
    {
        StaticInfo.systemMessagesList = new System.Collections.ArrayList();
        StaticInfo.noticeList = new System.Collections.ArrayList { "first", "second" };
        StaticInfo.noticeTitleList = new System.Collections.ArrayList { "T1", "T2" };

        // Push 2200 adds the notice content to systemMessagesList.
        Push(2200, "{\"nid\":\"n1\",\"content\":\"server restarts at 5\"}");
        Assert.Equal(new object[] { "server restarts at 5" }, StaticInfo.systemMessagesList.ToArray());

        GameObject go = new GameObject("Notice");
        NoticeManage notice = go.AddComponent<NoticeManage>();
        notice.noticeText = Part(go);
        notice.noticePannel = new GameObject("Panel");
        // okBtn drops the first notice together with its title and hides the panel.
        notice.okBtn();
        Assert.Equal(new object[] { "second" }, StaticInfo.noticeList.ToArray());
        Assert.Equal(new object[] { "T2" }, StaticInfo.noticeTitleList.ToArray());
        Assert.False(notice.noticePannel.activeSelf);
    }

    /// <summary>
    /// Adds a Text child with a UILabel under the given object.
    /// </summary>
    static UILabel Part(GameObject parent)
    {
        GameObject go = new GameObject("Text");
        go.transform.parent = parent.transform;
        return go.AddComponent<UILabel>();
    }

    [Fact]
    public void TitleCountersAddWholeValuesButBossDamageExactly()
    {
        // Starting from null, the first Dispose call is expected to create titleSaveValue.
        StaticInfo.titleSaveValue = null;

        // Kinds 0 and 8 keep only whole parts: 2.9 gives 2, plus 1 makes 3, and −1.5 gives −1, cut
        // toward zero. Kind 6 keeps 2.5 exactly, and kind 11 is not read back.
        TitleAchieveCondition.Dispose(0, 2.9f);
        TitleAchieveCondition.Dispose(0, 1f);
        TitleAchieveCondition.Dispose(8, -1.5f);
        TitleAchieveCondition.Dispose(6, 2.5f);
        TitleAchieveCondition.Dispose(11, 7f);

        Assert.Equal(3, StaticInfo.titleSaveValue.levelValue);
        Assert.Equal(-1, StaticInfo.titleSaveValue.overtakeValue);
        Assert.Equal(2.5f, StaticInfo.titleSaveValue.bossHurtValue);
    }
}
