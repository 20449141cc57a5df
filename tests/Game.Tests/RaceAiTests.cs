/*
 * Drives racing AI components through simulated frames in a RaceScene and checks the speeds, lane
 * changes and state flags they leave behind. The first class covers several behaviours: a rival
 * whose advisors are ranked by priority, ordinary NPCs matching the player's speed, the listener's
 * dodge, overtake and lane-change rolls, and a chain of lane orders run one after another. The
 * second class writes a Lua table into the streaming assets folder and checks what
 * LoadNpcParameter copies into StaticInfoAI. Each test builds its own cars and advances time only
 * through FrameLoop, so the order of setup steps and the frame counts matter.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceAiTests : RaceScene
{
    [Fact]
    public void RivalAsksItsAdvisorsInPriorityOrder()
    {
        CarControl player = Car(CarControl.CarType.Player, 100f);
        CarControl rival = Car(CarControl.CarType.AINPC, 0f);
        rival.wheelID = 1;
        rival.maxSpeed = 100f;
        // Nitrogen capacity 100 and restore rate 10 feed the recSpeed value checked after the
        // speed-up.
        rival.carNitrogen.InitNpcNitrogen(new UserN2O { currentN2o_capacity = 100, currentN2o_restoreRate = 10f });
        // Lower priority numbers are asked first, so dodge at 1 outranks every other advisor, and
        // a dodge probability of 100 makes its roll always succeed.
        var config = new AIConfig { respondTime = 0.1f, dodgePriority = 1, dodgeProbability = 100,
            attackPriority = 2, itemPriority = 3, trapPriority = 4, takeOverPriority = 5, blockPriority = 6 };
        rival.gameObject.AddComponent<AI>().Initialize(rival, config);
        FrameLoop.Run(2);                                        // the AI's environment starts up
        AIEnviroment.RaceStarted();
        // Sets the private start time 10 s in the past by reflection, so the AI sees a race that
        // has already been running rather than one that just began.
        FieldInfo start = typeof(AIEnviroment).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance);
        start.SetValue(GameObject.Find("AIEnviroment").GetComponent<AIEnviroment>(), DateTime.Now.AddSeconds(-10));

        // A fresh car counts as attacked: the dodge advisor (priority 1) answers before the
        // speed advisor and the car steers out of its lane.
        FrameLoop.Run(10);
        Assert.True(rival.IsTurnL() || rival.IsTurnR());
        // Dodging steers the car but leaves its top speed at the starting 100.
        Assert.Equal(100f, rival.maxSpeed);

        // Out of the lane and no longer attacked: the rival 100 behind the player speeds up.
        rival.wheelID = 2;
        // Clears the sub-type the dodge left behind, so the car no longer counts as attacked.
        rival.ResetSubCarType();
        FrameLoop.Run(10);
        // The boost lifts the top speed 10 to 20 percent above 100.
        Assert.InRange(rival.maxSpeed, 110f, 120f);
        // Expected recovery is restore rate 10 × 0.02 × frameAdjustValue × 1.5, compared to four
        // decimal places.
        Assert.Equal(10f * 0.02f * StaticInfo.frameAdjustValue * 1.5f, rival.carNitrogen.recSpeed, 4);

        // At z 60 the rival is 40 behind the player at 100, which the test treats as caught up.
        rival.transform.position = new Vector3(0f, 0f, 60f);     // caught up: no new boost
        // 160 frames outlast the boost, so the top speed must fall back to 100.
        FrameLoop.Run(160);                                      // the boost lasts 4 to 5 s
        Assert.Equal(100f, rival.maxSpeed);
    }

    [Fact]
    public void NpcFarBehindCatchesUpAndFarAheadWaitsForThePlayer()
    {
        CarControl player = Car(CarControl.CarType.Player, 500f);
        player.maxSpeed = 50f;
        NpcControl npc = Car<NpcControl>(CarControl.CarType.NPC, 0f);
        npc.maxSpeed = 40f;
        npc.gameObject.AddComponent<NPC_Detector>();

        FrameLoop.Step();
        // The player's 50 is faster than the NPC's 40, so the expected speed is 1.3 × 50 = 65.
        Assert.Equal(65f, npc.maxSpeed, 3);                      // 1.3 x the faster of the two

        // z 470 is 30 behind the player at 500.
        npc.transform.position = new Vector3(0, 0, 470);         // caught up: own speed again
        FrameLoop.Step();
        Assert.Equal(40f, npc.maxSpeed);

        // z 650 is 150 ahead of the player; either the NPC's own 40 or a reduced 35 passes.
        npc.transform.position = new Vector3(0, 0, 650);         // far ahead: slowed below the player
        FrameLoop.Step();
        Assert.Contains(npc.maxSpeed, new[] { 40f, 35f });
    }

    [Fact]
    public void NpcDodgesAnObstacleWhenItsDodgeRollComesUp()
    {
        GameObject car = new GameObject("Npc");
        NPC_AIListeners ai = car.AddComponent<NPC_AIListeners>();
        ai.nd = car.AddComponent<NPC_Detector>();
        // A disabled detector cannot overwrite the state flags the test sets by hand.
        ai.nd.enabled = false;
        ai.Dodge_impactRate = 100;   // every roll dodges
        // One step lets the components start before any flag is set.
        FrameLoop.Step();

        ai.nd.sd = NPC_Detector.stateCar_Dodge.DodgeLeft;
        FrameLoop.Step();
        Assert.IsType<NPC_Behavior_Dodge>(ai.NPCState_List[0]);
        Assert.Equal(NPC_AIListeners.NPC_AIState.Enter, ai.Npcstate_now);
        // The flag is left at DodgeLeft rather than cleared once the dodge state is entered.
        Assert.Equal(NPC_Detector.stateCar_Dodge.DodgeLeft, ai.nd.sd);
    }

    [Fact]
    public void NpcStandsDownFromAnOvertakeOrLaneChangeWhoseRollFails()
    {
        GameObject car = new GameObject("Npc");
        NPC_AIListeners ai = car.AddComponent<NPC_AIListeners>();
        ai.nd = car.AddComponent<NPC_Detector>();
        ai.nd.enabled = false;
        ai.overtake_rate = 0;    // with changeRoad_rate 0, every roll fails
        FrameLoop.Step();

        ai.nd.so = NPC_Detector.stateCar_Overtake.overtake;
        ai.nd.cr = NPC_Detector.ChangeRoad.CD;
        FrameLoop.Step();
        // The failed overtake roll sends so back to Idle, while cr, already on cooldown, is left
        // alone.
        Assert.Equal((NPC_Detector.stateCar_Overtake.Idle, NPC_Detector.ChangeRoad.CD), (ai.nd.so, ai.nd.cr));

        ai.nd.cr = NPC_Detector.ChangeRoad.changeRoad;
        ai.nd.so = NPC_Detector.stateCar_Overtake.CD;
        FrameLoop.Step();
        // Mirror case: the failed lane-change roll resets cr to Idel, and the overtake cooldown
        // stays.
        Assert.Equal((NPC_Detector.stateCar_Overtake.CD, NPC_Detector.ChangeRoad.Idel), (ai.nd.so, ai.nd.cr));
    }

    [Fact]
    public void DyingNpcDoesNotDodge()
    {
        NpcControl npc = Car<NpcControl>(CarControl.CarType.NPC, 0f);
        NpcDodge dodge = new GameObject("Dodge").AddComponent<NpcDodge>();
        dodge.carControl = npc;
        FrameLoop.Step();
        // The car is marked dead after its first step and before the obstacle is sighted.
        npc.carStatus.curStatus = (int)CarStatus.status.Die;
        dodge.isExistObj = dodge.isOpenDodge = true;
        FrameLoop.Step();
        Assert.True(dodge.isExistObj && dodge.isOpenDodge);   // the sighting is not used up
    }

    [Fact]
    public void ChainRunsItsOrdersOneAfterAnother()
    {
        CarControl rival = Car(CarControl.CarType.AINPC);
        rival.wheelID = 1;
        // The rival in lane 1 gets two orders: move to lane 2, then to lane 0. CarryOut starts the
        // chain and each Update advances it.
        var chain = new JudgementChain().Chain(new MoveToLane(rival, 2)).Chain(new MoveToLane(rival, 0));
        chain.CarryOut();
        chain.Update();
        // Lane 2 lies to the right of lane 1.
        Assert.True(rival.IsTurnR());

        rival.wheelID = 2;
        // This Update sees lane 2 reached, finishes the first order and starts the second; the
        // next Update does the steering.
        chain.Update();                                          // first done, second started
        chain.Update();
        Assert.True(rival.IsTurnL());
        Assert.False(chain.IsDone);

        rival.wheelID = 0;
        chain.Update();
        // The chain reports done only once its last order is done.
        Assert.True(chain.IsDone);
    }
}

public class RaceNpcParameterTests : RaceScene
{
    /// <summary>
    /// Lua source returning a table of functions, each key mapped to row(id). A loaded row
    /// therefore shows which key was read: id is n × 10 + level for NPCn keys and just the level
    /// for the player and difficulty keys. maxspeed is 140 + id and AILevel_1 is id.
    /// </summary>
    const string Script = @"
local function row(id)
  return function()
    return { id = id, model_1 = 'car_a', model_2 = 'car_b', model_3 = 'car_c', model_4 = 'car_d',
      impacteRate = 0.25, dodgeRate = 0.5, attackRate = 0.1, overtrackRate = 0.2, changeRate = 0.3,
      n2oRate = 0.4, destroy_front = 60, destroy_buttom = 40, mimHP = 100, maxHP = 300,
      minspeed = 80, maxspeed = 140 + id, changeRoadCD = 2, refushRange = 500, lifeTime = 90,
      speedup = 1.5, slowspeed = 0.5, Hit_times = 3, destroy_distance = 30, CDSetting_Time = 5,
      font_destroy = 60, buttom_destroy = 40, acceleratedspeed = 20,
      AILevel_1 = id, AILevel_2 = 2, AILevel_3 = 3, AILevel_4 = 4 }
  end
end
local t = {}
for n = 1, 10 do for l = 1, 4 do t['NPC' .. n .. '_Level_' .. l .. '_Paremeter'] = row(n * 10 + l) end end
for l = 1, 4 do
  t['NPCPlayer_Level_' .. l .. '_Paremeter'] = row(l)
  t['Difficulty_level_' .. l .. '_Paremeter'] = row(l)
end
t.AIdetection_OL_Paremeter = row(0)
for l = 1, 7 do t['AILevel_OL' .. l .. '_Paremeter'] = row(l) end
return t
";

    [Fact]
    public void NpcParametersComeFromTheLuaScriptInTheBundle()
    {
        Directory.CreateDirectory(Application.streamingAssetsPath);
        // The script is written as plain text under the bundle's file name.
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "NPCRateLua.unity3d"), Script);
        // Nulling the cached parameters lets the loads below fill them afresh.
        StaticInfoAI.npc1_p = null;
        StaticInfoAI.npcdifficulty = null;

        LoadNpcParameter loader = new GameObject("LoadNpcParameter").AddComponent<LoadNpcParameter>();
        // Five frames give the loader time to read the script before the level calls.
        FrameLoop.Run(5);
        loader.LoadNPC1_Level(2);
        loader.NPCDifficulty_Level(3);

        Assert.Equal(12, StaticInfoAI.npc1_p.NPC1_Leve_ID);
        Assert.Equal("car_c", StaticInfoAI.npc1_p.NPC1_Leve_Model_3);
        // NPC1 level 2 reads row 12, so maxspeed = 140 + 12 = 152.
        Assert.Equal(152.0, StaticInfoAI.npc1_p.NPC1_Leve_maxSpeed);
        Assert.Equal(0.3, StaticInfoAI.npc1_p.NPC1_Leve_chageRate);
        Assert.Equal(100.0, StaticInfoAI.npc1_p.NPC1_Leve_minHP);
        // Difficulty level 3 reads row(3), whose AILevel_1 is its id, 3.
        Assert.Equal(3.0, StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_1);

        loader.LoadNPC1_Level(4);                                // the first level loaded stays
        Assert.Equal(12, StaticInfoAI.npc1_p.NPC1_Leve_ID);

        StaticInfoAI.npc4_p = null;
        loader.LoadNPC4_Level(1);                                // each NPC reads its own function
        // NPC4 level 1 reads row(41).
        Assert.Equal(41, StaticInfoAI.npc4_p.NPC4_Leve_ID);
    }
}
