/*
 * Checks the race modes' timing, uploads, replies and end screens through the game's own classes.
 * Most tests build a race brain with RaceScene and call a request method. They then read the
 * request's JSON fields from the frame ModeServer captured for that command. Others hand reply
 * text to a handler through Reply and check the bool it returns and the statics it changed. Shared
 * statics such as StaticInfo, LevelDataHandler and the guide steps are set at the start of each
 * test, and some are put back at its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

// The race modes and their end screens through the game's own classes (helpers: ModeScene.cs).

public class ModeLeagueTests : ModeScene
{
    [Fact]
    public void KnockoutRoundAndCountdownFollowServerTime()
    {
        // Two race windows, 10:00–11:00 and 13:00–14:00, against which the server clock is placed.
        StringPair[] slots = { new StringPair { start = "10:00", end = "11:00" }, new StringPair { start = "13:00", end = "14:00" } };
        StaticInfo.RaceOpen = true;
        // server clock -> round, promotion stage, seconds left (promotion), league RaceTime (+ to start, - to end)
        foreach (var (at, round, stage, left, raceTime) in new[] { (12.0, 2, GameStage.noStart, 3599.0, 3600.0), (13.5, 2, GameStage.underway, 1799.0, -1800.0), (15.0, 3, GameStage.end, 0.0, 0.0) })
        {
            // 12:00 is after the first window and an hour before the second: round 2, not started,
            // RaceTime +3600, and the promotion count reads a second less. 13:30 is inside the
            // second window: underway, 1800 s to its end, RaceTime −1800. 15:00 is past both:
            // round 3, ended, 0.
            StaticInfo.ServerTime = DateTime.Today.AddHours(at);
            int level = 0;
            double secondsLeft = 0;
            NetWorkTool.GetTimeSpan(ref level, out GameStage promotion, ref secondsLeft, slots);
            // The promotion helper caps its level at 2, so at 15:00 it reads 2 while the league
            // scripts give 3.
            Assert.Equal((Math.Min(round, 2), stage), (level, promotion));
            Assert.InRange(secondsLeft, left - 1.5, left);
            // Both league scripts must give the same round and RaceTime for the same clock.
            foreach (Action<StringPair[]> league in new Action<StringPair[]>[] { LevelLeagueScript.GetTimeSpan, LevelTypeJinJiController.GetTimeSpan })
            {
                league(slots);
                Assert.Equal(round, StaticInfo.KoRaceLevel);
                Assert.InRange(StaticInfo.RaceTime, raceTime - 1.5, raceTime + 0.5);
            }
        }
        // With the race closed, the league resets the round and RaceTime to zero.
        StaticInfo.RaceOpen = false;
        LevelLeagueScript.GetTimeSpan(slots);
        Assert.Equal((0, 0.0), (StaticInfo.KoRaceLevel, StaticInfo.RaceTime));
    }

    [Fact]
    public void RaceEndUploadsTheScoreThenKeepsTheRaceRanking()
    {
        NetTip tip = UiDialogTests.BuildNetTip();
        NetWait wait = UiScene.WaitScreen();
        // The key is only set when no handshake has left one.
        if (DiffieHellmanUtil.getInstanse().secret == null) DiffieHellmanUtil.getInstanse().secret = "12345";
        using (NetworkGameServer server = new NetworkGameServer { Secret = DiffieHellmanUtil.getInstanse().secret })
        {
            SocketTransporter transporter = SocketTransporter.getInstanse();
            transporter.Connect("127.0.0.1", server.Port, (sender, args) => { });
            server.Accept();
            // Clears NetworkMono's static answer delegate so callbacks queued by earlier tests are
            // dropped. It then starts the coroutine that runs answers on the main thread.
            typeof(NetworkMono).GetField("NetDel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            tip.GetComponent<NetworkMono>().StartCoroutine("disposeEvent");
            try
            {
                // the career end panel, then the league (promotion) end panel
                foreach (Action<int, int> endGame in new Action<int, int>[] { new GameObject("EndPanel").AddComponent<NewSettlementUIManage>().EndGame, new GameObject("PromotionEnd").AddComponent<SettlementNetPlayer>().EndGame })
                {
                    // Cleared so the wait below passes only on this panel's own ranking.
                    StaticInfo.RaceRank = null;
                    // The fake server skips older frames and answers the end-game upload. It then
                    // answers the race-ranking request that follows, with one entry named "a".
                    var serverSide = NetworkSocketTests.Serve(() =>
                    {
                        NetworkGameServer.Frame f;
                        while ((f = server.Read()).Cmd != CMD.CMD_ENDGAME) { }  // requests earlier tests left queued go first
                        server.Write(CMD.CMD_ENDGAME, f.Seq, "{\"result\":0}");
                        while ((f = server.Read()).Cmd != CMD.CMD_RACERANK) { }
                        server.Write(CMD.CMD_RACERANK, f.Seq, "{\"content\":[{\"name\":\"a\",\"score\":\"9\"}]}");
                        return f;
                    });
                    endGame(300, 20);
                    NetworkSocketTests.Await(serverSide);
                    Assert.True(SocialScene.Until(() => StaticInfo.RaceRank != null));
                    Assert.Equal("a", StaticInfo.RaceRank.content[0].name);
                    // The wait overlay is closed once the ranking is in.
                    Assert.False(wait.UIWait.gameObject.activeSelf);
                }

                // offline, on the career and the league end panels: the retry is offered and the wait does not stay up
                Application.internetReachability = NetworkReachability.NotReachable;
                foreach (Action<int, int> endGame in new Action<int, int>[] { new GameObject("EndPanel").AddComponent<NewSettlementUIManage>().EndGame, new GameObject("LeagueEnd").AddComponent<SettlementUIManage>().EndGame })
                {
                    // Cleared first, so each panel's own retry tip is what turns it on.
                    NetworkMono.ShowTip = false;
                    endGame(300, 20);
                    FrameLoop.Run(2);
                    Assert.True(NetworkMono.ShowTip);
                    Assert.False(wait.UIWait.gameObject.activeSelf);
                }
            }
            finally
            {
                // Reachability is put back and the connection closed in finally, so a failed
                // assertion leaves neither to later tests.
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                transporter.SocketDispose();
                transporter.CancelEventHandle();
            }
        }
    }
}

public class ModeArenaTests : ModeScene
{
    [Fact]
    public void ArenaResultReplyLeavesRaceForEndPanel()
    {
        new GameObject("MonoContext").AddComponent<MonoContext>();
        // The arena gets the race brain, which is also set as StaticInfo.brain.
        ArenaPattern arena = new ArenaPattern { brain = StaticInfo.brain = RaceScene(StaticInfo.ModelType.Arena) };
        StaticInfo.IsPauseGame = false;
        // 2920 is not an arena reply, so the handler returns false.
        Assert.False(Reply(arena, 2920, "{}"));
        // A result reply with code 0 hides the gaming panel for the end panel and does not pause
        // the game.
        Assert.True(Reply(arena, 2923, "{'result':{'result':0},'rank':{'number':3},'oldRank':7,'gold':100,'diamond':2,'score':-5}"));
        Assert.False(arena.brain.uiLogic.GamingPanel.activeSelf);
        Assert.False(StaticInfo.IsPauseGame);
        Assert.True(Reply(arena, 2923, "{'result':{'result':19}}")); // a wrong verify key
        Assert.True(StaticInfo.IsPauseGame, "the offline notice pauses the game");
        // Unpaused so the flag does not leak into later tests.
        StaticInfo.IsPauseGame = false;
    }

    [Fact]
    public void ArenaUploadSendsScoreResultAndVerify()
    {
        using (ModeServer server = new ModeServer())
        {
            ArenaPattern arena = new ArenaPattern();
            StaticInfo.ArenaVerify = "v9";
            // All six values go into the 2923 request, with the secret taken from
            // StaticInfo.ArenaVerify rather than from a parameter.
            arena.UpLoadingArena("u1", 88.5, "t2", true, "{}");
            JsonData req = server.Frame(2923);
            Assert.Equal(("u1", 88.5, "t2", true, "v9", "{}"),
                ((string)req["uid"], (double)req["score"], (string)req["taid"], (bool)req["success"], (string)req["secret"], (string)req["arenaPlay"]));
            StaticInfo.ArenaVerify = null;
            // With no verify key the secret is sent as an empty string; this overload takes no
            // play data.
            arena.UpLoadingArena("u1", 0, "t2", false);
            Assert.Equal("", (string)server.Frame(2923)["secret"]);
        }
    }
}

public class ModeChallengeTests : ModeScene
{
    [Fact]
    public void ChallengeSubmitCarriesCheckpointKeyFromServer()
    {
        using (ModeServer server = new ModeServer())
        {
            ChallengePattern challenge = new ChallengePattern { brain = RaceScene(StaticInfo.ModelType.EnduranceChallenge) };
            challenge.brain.curLevelGold = 30;
            // The stage fits checkPointCount + 1 (0 + 1 = 1), the gold is the brain's curLevelGold
            // of 30, and no key has arrived yet, so the secret is empty.
            challenge.UpdateChallengeData("u1", "3", 5, 1200, new[] { "1=30" }, "{}");
            JsonData req = server.Frame(CMD.CMD_UPDATECHALLENGEDATA);
            Assert.Equal(("3", 5, 1200, 1, 30, ""), ((string)req["taskid"], (int)req["taskValue"], (int)req["score"], (int)req["stage"], (int)req["gold"], (string)req["secret"]));
            // The checkpoint reply's text is kept as the key for the next upload.
            Assert.True(Reply(challenge, CMD.CMD_CHALLENGEPASSCHECKPOINT, "{'result':0,'text':'k2'}"));
            Assert.True(Reply(challenge, CMD.CMD_CHALLENGEPASSCHECKPOINT, "{'result':0,'text':''}")); // keeps k2
            challenge.checkPointCount = 2;
            challenge.UpdateChallengeData("u1", "3", 5, 1300, new[] { "1=30" }, "{}");
            req = server.Frame(CMD.CMD_UPDATECHALLENGEDATA);
            // With two checkpoints the stage is 2 + 1 = 3, and the secret is k2, kept through the
            // empty reply.
            Assert.Equal(("k2", 3), ((string)req["secret"], (int)req["stage"]));
        }
    }

    [Fact]
    public void EndlessRankAndBuyRequestsAndReplies()
    {
        using (ModeServer server = new ModeServer())
        {
            StaticInfo.Setting.pn.uid = "p7";
            NetWorkEndless net = NetWorkEndless.DefaultCenter();
            object got = null;
            NetWait wait = UiScene.WaitScreen();
            net.NetWorking(2502, data => got = data); // the form that queues the request and opens the wait
            server.Frame(2502);
            // The 2502 reply is parsed as ChallengeRespone and passed to the callback, and the
            // wait closes.
            Assert.True(Reply(net, 2502, "{'addition':0.25}"));
            Assert.Equal(0.25f, Assert.IsType<ChallengeRespone>(got).addition);
            Assert.False(wait.UIWait.gameObject.activeSelf);

            net.NetWorkingNew(2502, data => got = data);
            JsonData req = server.Frame(2502);
            // The ranking request asks for entries 1 to 30 for the profile uid p7.
            Assert.Equal(("p7", 1, 30), ((string)req["uid"], (int)req["start"], (int)req["end"]));
            Assert.True(Reply(net, 2502, "{'addition':0.5}"));
            Assert.Equal(0.5f, Assert.IsType<ChallengeRespone>(got).addition);
            // The tool id is sent as itemid, with an item value of 1.
            net.ToolID = "42";
            net.NetWorkingNew(2504, data => got = data);
            JsonData buy = server.Frame(2504);
            Assert.Equal(("42", 1), ((string)buy["itemid"], (int)buy["itemValue"]));
            // 2504 answers are parsed as ChallengeItemInfo.
            Assert.True(Reply(net, 2504, "{'draws':3}"));
            Assert.Equal(3, Assert.IsType<ChallengeItemInfo>(got).draws);
            // An arena command is not an endless reply, so the handler returns false.
            Assert.False(Reply(net, 2923, "{}"));
            net.Clean();
        }
    }
}

public class ModeCareerTests : ModeScene
{
    [Fact]
    public void CareerEndLogCarriesLevelStarAndTotals()
    {
        Brain brain = RaceScene(StaticInfo.ModelType.Common);
        (StaticInfo.SelectLevelIndex, StaticInfo.Secret, StaticInfo.GameTime) = (6, "s3", 42.7f);
        (brain.curLevelGold, brain.carContorl.gamelog.gas_restore) = (30, 250);
        // P2Log returns the race log as JSON text.
        JsonData log = JsonMapper.ToObject(brain.P2Log());
        // custom_id is the selected level index 6, and the secret is StaticInfo.Secret.
        Assert.Equal((6, 2, "s3"), ((int)log["custom_id"], (int)log["custom_star"], (string)log["secret"]));
        // The game time of 42.7 comes out as 42, the money gain is curLevelGold 30, and a
        // gas_restore of 250 is logged as 2.
        Assert.Equal((42, 30, 2), ((int)log["duration"], (int)log["money_gain"], (int)log["gas_restore"]));
        StaticInfo.GameModel = StaticInfo.ModelType.Arena;
        Assert.Null(brain.P2Log()); // a career log in an arena race
    }

    [Fact]
    public void CareerStarsFromFinishTime()
    {
        Brain brain = RaceScene(StaticInfo.ModelType.Common);
        foreach (var (raceTime, stars, shown, best) in new[] { (88f, 2, "85", 85), (203f, 1, "100", 200) }) // 3 s of countdown
        {
            // A fresh mission each pass, so the best record starts over.
            CareerMission mission = new CareerMission(brain, null);
            // For the get-first mission with a base of 100, the marks are 100, 90 and 80.
            mission.InitPassLevelEvaluate((int)CareerMission.MissionType.GetFirst, 100);
            Assert.Equal(new[] { "100", "90", "80" }, mission.levelEvaluateList);
            brain.curGameTime = raceTime;
            // 88 s less the 3 s countdown is 85, between 80 and 90: two stars, shown 85, best 85.
            // 203 s gives 200, past the 100 mark: one star, with the shown value held at "100"
            // while the best record keeps 200.
            mission.DetectionStarLevelAndPerformance();
            Assert.Equal((stars, shown, "s", best), (mission.levelStarLevel, mission.levelPerformance, mission.levelPerAdd, mission.bestRecord));
        }
    }

    [Fact]
    public void CareerWinOpensNextStageAndChapterByStars()
    {
        // Sixteen stages, and chapter 1 with a Diff of 5 that the player's stars are measured
        // against.
        LevelDataHandler.Data = new LevelData();
        for (int i = 0; i < 16; i++) LevelDataHandler.Data.StageDic[i] = new LevelData.LevelStage { Index = i };
        LevelDataHandler.Data.ChapterDic[1] = new LevelData.LevelChapter { Diff = 5 };
        LevelDataHandler.Data.StageDic[2].Difficulty = 0;
        (LevelConfig.CurChapter, LevelConfig.CurStage, LevelConfig.CurDiffIndex) = (0, 2, 0);
        // A first win at difficulty index 0 raises stage 2 to 1, moves on to stage 3, opens it at
        // 0 and gives one star.
        LevelDataHandler.SetDifficulty();
        Assert.Equal((1, 3, 0, 1), (LevelDataHandler.Data.StageDic[2].Difficulty, LevelConfig.CurStage, LevelDataHandler.Data.StageDic[3].Difficulty, StaticInfo.Setting.pn.star));

        LevelConfig.CurStage = 2;
        LevelDataHandler.SetDifficulty(); // a replay below the opened difficulty
        // Stage 2 keeps difficulty 1 and the star count stays at 1.
        Assert.Equal((1, 1), (LevelDataHandler.Data.StageDic[2].Difficulty, StaticInfo.Setting.pn.star));

        LevelConfig.CurStage = 7; // the chapter's last stage, too few stars for chapter 1
        LevelDataHandler.Data.StageDic[7].Difficulty = 0;
        // With 1 star against chapter 1's 5, the player stays on stage 7 and stage 8 stays at −1.
        LevelDataHandler.SetDifficulty();
        Assert.Equal((7, -1), (LevelConfig.CurStage, LevelDataHandler.Data.StageDic[8].Difficulty));
        StaticInfo.Setting.pn.star = 5;
        LevelDataHandler.Data.StageDic[7].Difficulty = 0;
        // With 5 stars the same win moves on to stage 8 and opens it at 0.
        LevelDataHandler.SetDifficulty();
        Assert.Equal((8, 0), (LevelConfig.CurStage, LevelDataHandler.Data.StageDic[8].Difficulty));
        // Cleared so other tests start without level data.
        LevelDataHandler.Data = null;
    }

    [Fact]
    public void LostCareerPointsToWeaponsOrCarByMission()
    {
        NewSettlementUIManage end = new GameObject("EndPanel").AddComponent<NewSettlementUIManage>();
        (end.buyWeaponBtnObj, end.buyCarBtnObj, end.titleText) = (new GameObject("Weapon"), new GameObject("Car"), end.gameObject.AddComponent<UILabel>());
        // A Killer mission shows the weapon button and the weapon title; a get-first mission shows
        // the car button instead.
        end.loseSettlemntBtnKind((int)CareerMission.MissionType.Killer);
        Assert.Equal((true, false), (end.buyWeaponBtnObj.activeSelf, end.buyCarBtnObj.activeSelf));
        Assert.Contains("强化武器", end.titleText.text);
        end.loseSettlemntBtnKind((int)CareerMission.MissionType.GetFirst);
        Assert.Equal((false, true), (end.buyWeaponBtnObj.activeSelf, end.buyCarBtnObj.activeSelf));
        Assert.Contains("改装赛车", end.titleText.text);
    }
}

public class ModeHurricaneTests : ModeScene
{
    /// <summary>
    /// Builds a ranking entry with a state and a time, and names it so the sorted order can be read
    /// back.
    /// </summary>
    static RankingAccountModel Car(string name, RankingState state, float time)
    {
        RankingAccountModel m = new RankingAccountModel(state, time);
        m.SetName(name);
        return m;
    }

    [Fact]
    public void HurricaneRankingOrdersFinishedThenRacingThenLostThenOut()
    {
        List<RankingAccountModel> cars = new List<RankingAccountModel>
        {
            Car("out", RankingState.WeedOut, 5), Car("lost3", RankingState.LostConnection, 3), Car("lost8", RankingState.LostConnection, 8),
            Car("racing", RankingState.unfinished, 4), Car("slow", RankingState.Finished, 20), Car("fast", RankingState.Finished, 10),
        };
        // Finished entries come first by time ascending (10 before 20), then unfinished ones, then
        // lost connections with the larger time first (8 before 3), and weeded-out entries last.
        cars.Sort();
        Assert.Equal(new[] { "fast", "slow", "racing", "lost8", "lost3", "out" }, cars.ConvertAll(c => c.GetName()));
    }

    [Fact]
    public void HurricaneFinishUploadsRankOnceAndReplyOpensRanking()
    {
        using (ModeServer server = new ModeServer())
        {
            Brain brain = RaceScene(StaticInfo.ModelType.Hurricane);
            RankingAccountManager manager = new RankingAccountManager();
            manager.SetBrain(brain);
            manager.SetCarControl(brain.carContorl);
            StaticInfo.HurricaneVerify = "h1";
            manager.UploadInfo(61.5f, 2);
            // Only the first finish is uploaded: after one 2902 frame is read, the count of
            // further ones is zero.
            manager.UploadInfo(70f, 3, false);
            JsonData req = server.Frame(2902);
            // uid u1, score 61.5, num 2 and success, with the secret taken from HurricaneVerify.
            Assert.Equal(("u1", 61.5, 2, true, "h1"), ((string)req["uid"], (double)req["score"], (int)req["num"], (bool)req["isSuccess"], (string)req["secret"]));
            // underPlay holds JSON text whose result field is 2.
            Assert.Equal(2, (int)JsonMapper.ToObject((string)req["underPlay"])["result"]);
            Assert.Equal(0, server.Count(2902));
            Assert.False(Reply(manager, 2923, "{}"));
            // Only 2902 answers are handled here, and that reply hides the gaming panel.
            Assert.True(Reply(manager, 2902, "{'result':0}"));
            Assert.False(brain.uiLogic.GamingPanel.activeSelf);
        }
    }

    [Fact]
    public void UndergroundRankingReplyOpensTheWindowWithTheRaceCount()
    {
        if (MonoContext.sharedMonoContext == null) new GameObject("MonoContext").AddComponent<MonoContext>();
        GameObject guide = new GameObject("PlayerGuide");
        guide.SetActive(false);
        StaticInfo.playerguideManage = guide.AddComponent<PlayerGuideManage_mainTask>();
        (StaticInfo.GuideStep, StaticInfo.PlayerGuideConfig) = ("1", new PlayerGuideConfig { GuideConfig = new GuideConfig[0] });
        // The configured join limit of 5 is the denominator of the count label.
        UndergroundConfig.undergroundConfig = new UndergroundJson { undergroundSpeedConfig = new UndergroundSpeed { joinCount = 5 } };
        GameObject window = new GameObject("Underground");
        window.SetActive(false); // as Start leaves it until the ranking arrives
        UndergroundConfig ranking = window.AddComponent<UndergroundConfig>();
        ranking.grid = new GameObject("Grid").AddComponent<UIGrid>();
        ranking.grid.transform.parent = new GameObject("Clip").AddComponent<UIPanel>().transform;
        ranking.playUnderGroundItem = new GameObject("Mine").AddComponent<UndergroundItem>();
        ranking.lblCount = new GameObject("Count").AddComponent<UILabel>();
        UISkipScript.TopMessage = new GameObject("TopMessage"); // the top bar prefab the UI root loads
        GameObject script = new GameObject("Script");
        script.transform.parent = UISkipScript.TopMessage.transform;
        new GameObject("TopMessageControl").transform.parent = script.transform;

        // The reply's joinCount of 2 over the configured 5 fills the label, and the inactive
        // window is turned on.
        Assert.True(Reply(ranking, 2900, "{'result':{'result':0},'joinCount':2,'rank':{'number':3},'ranks':[]}"));
        Assert.True(window.activeSelf);
        Assert.Equal("参赛次数： 2/5", ranking.lblCount.text);
    }

    /// <summary>
    /// One match slot with its name label, photo and background sprites, and three network-state
    /// objects.
    /// </summary>
    static UndergroundMatching Slot()
    {
        UndergroundMatching slot = new GameObject("Slot").AddComponent<UndergroundMatching>();
        slot.lblName = new GameObject("Name").AddComponent<UILabel>();
        slot.sprPhoto = new GameObject("Photo").AddComponent<UISprite>();
        slot.sprBg = new GameObject("Bg").AddComponent<UISprite>();
        slot.netArray = new[] { new GameObject("Wifi"), new GameObject("Carrier"), new GameObject("Offline") };
        return slot;
    }

    [Fact]
    public void UndergroundMatchAddsNamedComputerPlayersToOneServerPlayerThenEnters()
    {
        UseShippedData();
        RandomNameManager.ModelNameFront = null; // the names come from the shipped name table
        StaticInfo.modelSound = null; // no sound table: PlayEffect takes its fixed clip names
        StaticInfo.UIMusicSource = BootTests.Audio<UIAudioMgr>(new string[0], new[] { "Match" }, 2);
        DialogueStatic.GetNpcProperty.modelUserAvatar = new List<DIALOGUENPCCONFIG> { new DIALOGUENPCCONFIG { id = 1, spriteName = "tx1" } }; // as sign-in loads it
        using (ModeServer server = new ModeServer())
        {
            GameObject lobby = new GameObject("UndergroundMatching");
            lobby.AddComponent<UICamera>();
            UndergroundMatchingManager matching = lobby.AddComponent<UndergroundMatchingManager>();
            matching.array = Enumerable.Range(0, 5).Select(i => Slot()).ToArray();
            // One step runs Start, which sends the matching request for uid u1.
            FrameLoop.Step();
            Assert.Equal("u1", (string)server.Frame(CMD.CMD_MATCHINGPLAYER)["uid"]);
            // The server returns a single rival.
            Assert.True(Reply(matching, CMD.CMD_MATCHINGPLAYER, "{'result':{'result':0},'ranks':[{'uid':'u9','name':'Rival'}]}"));

            List<Rank> ranks = UndergroundMatchingManager.speedRespone.ranks;
            // The rival takes the first of the five places and the player the middle one. Computer
            // players with uid "-1" fill the rest.
            Assert.Equal(new[] { "u9", "-1", "u1", "-1", "-1" }, ranks.Select(r => r.uid));
            // Every name a computer player can get is a front name joined to a last name from the
            // shipped tables, and each "-1" entry's name is one of them.
            var names = RandomNameManager.ModelNameFront.SelectMany(f => RandomNameManager.ModelNameLast.Select(l => f.nameFront + l.nameLast));
            Assert.All(ranks.Where(r => r.uid == "-1"), r => Assert.Contains(r.name, names));
            // The manager's index drops below zero once every slot has reported; only then is the
            // enter request sent with the player's uid.
            Assert.True(FrameLoop.RunUntil(() => matching.index < 0, 120), "the slots did not all report");
            Assert.Equal("u1", (string)server.Frame(CMD.CMD_ENTERUNDERGROUND)["uid"]);
            UnityEngine.Object.DestroyImmediate(lobby); // the lobby closes while connected (OnDestroy leaves the network)
        }
    }
}

public class ModeBossTests : ModeScene
{
    [Fact]
    public void BossPanelAsksTimeThenInfoAndStartsBossWhenRepaired()
    {
        using (ModeServer server = new ModeServer())
        {
            StaticInfo.Setting.pn.uid = "p7";
            BossOverManage panel = new GameObject("BossOver").AddComponent<BossOverManage>();
            panel.fixTime = panel.gameObject.AddComponent<UILabel>();
            // The first step runs Start, which asks for the server time.
            FrameLoop.Step();
            server.Frame(CMD.CMD_SERVERTIME);
            // The time reply sets StaticInfo.ServerTime and is followed by the copy-CD request for
            // the profile uid p7.
            Assert.True(Reply(panel, CMD.CMD_SERVERTIME, "{'localTime':'2026-01-02 12:00:00'}"));
            Assert.Equal(new DateTime(2026, 1, 2, 12, 0, 0), StaticInfo.ServerTime, TimeSpan.FromSeconds(5));
            Assert.Equal("p7", (string)server.Frame(CMD.CMD_COPYCDINFO)["uid"]);
            panel.CDTime = 65; // the repair countdown, one tick a second
            panel.ShowTime();
            // 65 s is shown as one minute and 05 seconds, and each call takes one second off.
            Assert.Equal(("1分05秒后[ffffff]修复完毕", 64.0), (panel.fixTime.text, panel.CDTime));
            panel.CDTime = 9;
            panel.ShowTime();
            // Under a minute, only two-digit seconds are shown.
            Assert.Equal("09秒后[ffffff]修复完毕", panel.fixTime.text);
            // No begin request goes out while the countdown runs.
            Assert.Equal(0, server.Count(CMD.CMD_BEGINBOSS));
            panel.CDTime = 0;
            // At zero the begin request goes out with uid u1, not the p7 set above, and race type
            // FREECITY.
            panel.ShowTime();
            JsonData req = server.Frame(CMD.CMD_BEGINBOSS);
            Assert.Equal(("u1", "FREECITY"), ((string)req["uid"], (string)req["racetype"]));
        }
    }
}

public class ModeGuideTests : ModeScene
{
    /// <summary>
    /// One guide step with the given actions, a new serialized step list and the given step string,
    /// plus a new PlayerGuideNet that works on them.
    /// </summary>
    static PlayerGuideNet Guide(int stepId, DoWhat doWhat, string steps)
    {
        StaticInfo.PlayerGuideConfig = new PlayerGuideConfig { GuideConfig = new[] { new GuideConfig { StepID = stepId, DoWhat = doWhat } } };
        StaticInfo.gs = new GuideSerializable();
        StaticInfo.GuideStep = steps;
        return new GameObject("Guide").AddComponent<PlayerGuideNet>();
    }

    /// <summary>
    /// Reply text for saved steps: the step list is serialized inside the request's info field, and
    /// double quotes are swapped for single ones, as the other replies in this file are written.
    /// </summary>
    static string Saved(params string[] steps) =>
        JsonMapper.ToJson(new NET_NEWHANDREQ { info = JsonMapper.ToJson(new GuideSerializable { GuideSteps = steps }) }).Replace('"', '\'');

    [Fact]
    public void GuidePicksNextUnfinishedLevelStep()
    {
        // Two distinct arrays, so Assert.Same tells which step was picked.
        GuideLevelConditoons[] first = { new GuideLevelConditoons() }, second = { new GuideLevelConditoons() };
        StaticInfo.PlayerGuideConfig = new PlayerGuideConfig { GuideConfig = new[] {
            new GuideConfig { StepID = 1, GuideLevelConditoons = first }, new GuideConfig { StepID = 2, GuideLevelConditoons = second } } };
        StaticInfo.GuideStep = "12"; // not step 1
        PlayerGuideManage_mainTask manage = new GameObject("Guide").AddComponent<PlayerGuideManage_mainTask>();
        // The first check takes step 1's conditions and records "1"; the second takes step 2,
        // since 1 is now done, giving "12,1,2".
        manage.CheckGuide();
        Assert.Same(first, manage.LevelConditions);
        manage.CheckGuide();
        Assert.Same(second, manage.LevelConditions);
        Assert.Equal("12,1,2", StaticInfo.GuideStep);
    }

    [Fact]
    public void GuideStepReplyRecordsEnterStepOnce()
    {
        Offline();
        using (ModeServer server = new ModeServer())
        {
            PlayerGuideNet guide = Guide(5, new DoWhat { EnterStep = 7 }, "1,2");
            // Asks for the saved steps with command 57 for uid u1.
            guide.getStep(0, 3);
            Assert.Equal("u1", (string)server.Frame(57)["uid"]);
            // The saved steps 1 and 2 come back, and the step's EnterStep 7 is added to both the
            // string and the serialized list.
            Assert.True(Reply(guide, 57, Saved("1", "2")));
            Assert.Equal("1,2,7", StaticInfo.GuideStep);
            Assert.Equal(new[] { "1", "2", "7" }, StaticInfo.gs.GuideSteps);
            // A reply that already holds 7 returns false and adds nothing.
            Assert.False(Reply(guide, 57, Saved("7")));
            Assert.Equal("1,2,7", StaticInfo.GuideStep);
        }
    }

    [Fact]
    public void GuideUploadAddsFinishStepAndLogsItOnce()
    {
        using (ModeServer server = new ModeServer())
        {
            StaticInfo.Setting.pn.uid = "p7";
            PlayerGuideNet guide = Guide(5, new DoWhat { FnishStep = 1, DefultOnFnishStep = 9, LogID = 77 }, "1,5");
            // The upload first logs the tutorial (2941) with LogID 77 and FnishStep 1 as the step
            // type. It then sends the step list with DefultOnFnishStep 9 appended.
            guide.UPLoadStep();
            JsonData log = server.Frame(2941);
            Assert.Equal(("77", 1), ((string)log["tutorial_id"], (int)log["step_type"]));
            JsonData upload = server.Frame(58);
            Assert.Equal("p7", (string)upload["uid"]);
            Assert.Equal(new[] { "1", "5", "9" }, JsonMapper.ToObject<GuideSerializable>((string)upload["info"]).GuideSteps);
            Assert.Equal("1,5,9", StaticInfo.GuideStep);
            // With 9 already recorded, the upload leaves the steps unchanged and sends no log.
            StaticInfo.GuideStep = "1,9,5";
            guide.UPLoadStep();
            Assert.Equal("1,9,5", StaticInfo.GuideStep);
            Assert.Equal(0, server.Count(2941));
        }
    }
}
