/*
 * Provides RaceScene, the shared base for race tests, and tests of car logic built on it. The
 * constructor resets static game state and creates a Brain with empty car, prop and barrier lists.
 * It publishes that Brain as StaticInfo.brain and steps one frame. Car then builds a car with its
 * animator, status, effect and nitrogen parts, 500 hp and lanes at x −4, 0 and 4, and registers it
 * with the Brain. The tests cover the game-log kind for each game model, hit damage, speed,
 * nitrogen, the rebound status and the MoveToLane and LeaveLane orders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>A race scene as far as the tests need it: the Brain object and cars on it.</summary>
public abstract class RaceScene : TestScene
{
    /// <summary>
    /// Shared with the subclasses; every car made by Car points at it and is added to its carLists.
    /// </summary>
    protected readonly Brain brain;

    protected RaceScene()
    {
        // StaticInfo is static and survives between tests, so each scene resets the pause,
        // operation and game-model flags before anything reads them.
        StaticInfo.IsPauseGame = false;
        StaticInfo.IsBeginOperationStatus = true;
        StaticInfo.SetGameModel(StaticInfo.ModelType.Common);
        brain = new GameObject("Brain").AddComponent<Brain>();
        brain.isOperationGame = true;
        brain.isGameEnd = false;
        brain.IsNotDamageBetweenTeammater = false;
        brain.carLists = new List<CarControl>();
        brain.propLists = new List<GameObject>();
        brain.barrierLists = new List<GameObject>();
        StaticInfo.brain = brain;
        FrameLoop.Step();
    }

    protected CarControl Car(CarControl.CarType type, float z = 0f) { return Car<CarControl>(type, z); }

    /// <summary>
    /// Generic so a test can add a CarControl subclass. The component goes on a fresh object named
    /// after the car type, placed at (0, 0, z).
    /// </summary>
    protected T Car<T>(CarControl.CarType type, float z = 0f) where T : CarControl
    {
        GameObject go = new GameObject(type.ToString());
        go.transform.position = new Vector3(0f, 0f, z);
        T car = go.AddComponent<T>();
        car.carType = type;
        car.brain = brain;
        // The parts refer to each other, so they are wired before use: the status gets the
        // animator, and the effect and nitrogen get the car.
        car.carAnimator = go.AddComponent<CarAnimator>();
        car.carAnimator.animator = go.AddComponent<Animator>();
        car.carStatus = go.AddComponent<CarStatus>();
        car.carStatus.carAnimator = car.carAnimator;
        car.carEffect = go.AddComponent<CarEffect>();
        car.carEffect.carControl = car;
        car.carNitrogen = go.AddComponent<CarNitrogen>();
        car.carNitrogen.Init(car);
        // The lane tests' wheelID values 0 to 2 and the results of GetLane refer to these three x
        // positions.
        car.wheelPosX = new[] { -4f, 0f, 4f };
        // 500 hp is the baseline the damage checks count down from; for example, 500 − 80 = 420.
        car.carMaxHp = car.carHp = 500f;
        brain.carLists.Add(car);
        // Only a Player car becomes brain.carContorl, and a later Player car replaces an earlier
        // one.
        if (type == CarControl.CarType.Player)
            brain.carContorl = car;
        return car;
    }
}

public class RaceGameLogTests : RaceScene
{
    [Fact]
    public void GameLogKindFollowsTheGameModel()
    {
        var kinds = new Dictionary<StaticInfo.ModelType, Type>
        {
            { StaticInfo.ModelType.Common, typeof(CareerPlay) },
            { StaticInfo.ModelType.AloneBoss, typeof(CareerPlay) },
            { StaticInfo.ModelType.EnduranceChallenge, typeof(EndlessPlay) },
            { StaticInfo.ModelType.Boss, typeof(BossPlay) },
            { StaticInfo.ModelType.Arena, typeof(ArenaPlay) },
            { StaticInfo.ModelType.Hurricane, typeof(UnderPlay) },
            { StaticInfo.ModelType.NewBie, typeof(GameLog) },
        };
        // The model is set before each Car call because the expected gamelog type depends on the
        // model in force when the car is built. Common and AloneBoss share CareerPlay, and NewBie
        // gets the base GameLog.
        foreach (var kind in kinds)
        {
            StaticInfo.SetGameModel(kind.Key);
            Assert.Equal(kind.Value, Car(CarControl.CarType.Player).gamelog.GetType());
        }
    }
}

public class RaceCarTests : RaceScene
{
    [Fact]
    public void HitKindDecidesTheDamageARivalTakes()
    {
        CarControl player = Car(CarControl.CarType.Player);
        CarControl rival = Car(CarControl.CarType.AINPC, 20f);
        rival.def = 20f;

        // Attack minus defence: 100 − 20 = 80 off, leaving 420. The 80 is logged on the attacker's
        // weapon_damage.
        rival.SubCarHp(CarControl.SubCarType.Attack, 100f, CarControl.SubCarLogType.Attack, player);
        Assert.Equal(420f, rival.carHp);
        Assert.Equal(80, player.gamelog.weapon_damage);

        rival.SubCarHp(CarControl.SubCarType.Attack, 10f);      // defence above the hit: 5% of it
        Assert.Equal(419.5f, rival.carHp);
        rival.SubCarHp(CarControl.SubCarType.Common, 10f);      // at least 1
        Assert.Equal(418.5f, rival.carHp);
        rival.SubCarHp(CarControl.SubCarType.FixedDamage, 18.5f); // no defence
        Assert.Equal(400f, rival.carHp);

        // A ghost car takes no damage. Neither does a teammate of the attacker while
        // IsNotDamageBetweenTeammater is set, so hp stays at 400 through both hits.
        rival.IsCarGhost = true;
        rival.SubCarHp(CarControl.SubCarType.FixedDamage, 50f);
        rival.IsCarGhost = false;
        brain.IsNotDamageBetweenTeammater = true;
        rival.carTeamType = player.carTeamType;
        rival.SubCarHp(CarControl.SubCarType.Attack, 100f, CarControl.SubCarLogType.Attack, player);
        Assert.Equal(400f, rival.carHp);

        // A hit larger than the remaining hp leaves 0, not a negative value.
        rival.SubCarHp(CarControl.SubCarType.FixedDamage, 1000f);
        Assert.Equal(0f, rival.carHp);
    }

    [Fact]
    public void SpeedClimbsToTopSpeedSuperAddsTenPercentAndBrakingStops()
    {
        CarControl rival = Car(CarControl.CarType.AINPC);
        Rigidbody body = rival.gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        // useGravity false keeps the car on the normal speed path; gravity is turned on later for
        // the case in which speed is left alone.
        rival.maxSpeed = 100f;
        rival.acceleration = 20f;

        for (int i = 0; i < 3000; i++) rival.CarSpeedChange();  // as each physics step does
        // 3000 steps bring the speed from 0 to within 1 of maxSpeed. The per-step move,
        // moveSpeedS, is speed × 0.03 / 3.6.
        Assert.InRange(rival.speed, 99f, 100f);
        Assert.Equal(rival.speed * 0.03f / 3.6f, rival.moveSpeedS, 3);
        float z = rival.transform.position.z;
        rival.CarSpeedChange();
        // One more step moves the car forward in z by exactly moveSpeedS.
        Assert.Equal(z + rival.moveSpeedS, rival.transform.position.z, 3);

        rival.IsCarSuper = true;
        for (int i = 0; i < 3000; i++) rival.CarSpeedChange();
        // Super raises the cap by 10%: 100 × 1.1 = 110.
        Assert.InRange(rival.speed, 109f, 110f);

        rival.IsCarSuper = false;
        rival.isOpenDecelerate = true;
        for (int i = 0; i < 21; i++) rival.CarSpeedChange();    // 5 off per step
        // From about 110, 21 steps at 5 each take off 105, leaving roughly 5. Two more steps end
        // at 0, not below it.
        Assert.InRange(rival.speed, 1f, 10f);
        rival.CarSpeedChange();
        rival.CarSpeedChange();
        Assert.InRange(rival.speed, 0f, 0.01f);

        body.useGravity = true;                                  // a wreck is left to physics
        rival.isOpenDecelerate = false;
        // With gravity on and braking off, a step leaves speed unchanged.
        float stopped = rival.speed;
        rival.CarSpeedChange();
        Assert.Equal(stopped, rival.speed);
    }

    [Fact]
    public void NitrogenRefillsWhileOffDrainsWhileOnAndLogsOnlyWhatFits()
    {
        CarControl rival = Car(CarControl.CarType.AINPC);
        // Capacity 100, refill rate 30 and use rate 60. The per-step amounts in the comments
        // below, 1 and 2, keep that same 1 : 2 ratio, so both use the same frameAdjust.
        rival.carNitrogen.InitNpcNitrogen(new UserN2O { currentN2o_capacity = 100, currentN2o_restoreRate = 30f, currentN2o_consume = 60f });
        rival.carNitrogen.curNitrogen = 99f;

        rival.carNitrogen.NitrogenUpdate();                      // refill 30 * 0.02 * frameAdjust = 1
        Assert.Equal(100f, rival.carNitrogen.curNitrogen, 3);
        rival.carNitrogen.NitrogenUpdate();
        // At the 100 capacity, a further refill step changes nothing.
        Assert.Equal(100f, rival.carNitrogen.curNitrogen, 3);

        rival.isOpenAcceleration = true;
        rival.accelerationLevel = 1;
        rival.carNitrogen.NitrogenUpdate();                      // drain 60 * 0.02 * frameAdjust = 2
        Assert.Equal(98f, rival.carNitrogen.curNitrogen, 3);
        // A step that would drain 2 from 1 stops at 0 and turns isOpenAcceleration off.
        rival.carNitrogen.curNitrogen = 1f;
        rival.carNitrogen.NitrogenUpdate();
        Assert.Equal(0f, rival.carNitrogen.curNitrogen);
        Assert.False(rival.isOpenAcceleration, "an empty meter closes the boost");

        CarControl player = Car(CarControl.CarType.Player);
        player.carNitrogen.maxNitrogen = 100f;
        player.carNitrogen.curNitrogen = 80f;
        // AddPercentageNitrogen returns what it added. From 80, the first call adds all 15 (95),
        // then only 5 fits below 100. Each call counts one gas_bottle and adds its amount to
        // gas_add: 15 + 5 = 20.
        Assert.Equal(15f, player.carNitrogen.AddPercentageNitrogen(15f));
        Assert.Equal(5f, player.carNitrogen.AddPercentageNitrogen(15f));
        Assert.Equal(2, player.gamelog.gas_bottle);
        Assert.Equal(20, player.gamelog.gas_add);
    }

    [Fact]
    public void ReboundEndsAfterAtMostOneAndAHalfSecondsAndDeadCarsTakeNoInjury()
    {
        CarStatus status = Car(CarControl.CarType.AINPC).carStatus;
        status.SetReboundLeft();
        status.SetReboundRight();                                // only from Run: no restart
        Assert.Equal((int)CarStatus.status.Rebound, status.curStatus);
        // Rebound still holds after 44 steps and has ended after 46, so the switch back to Run
        // falls between them.
        for (int i = 0; i < 44; i++) { FrameLoop.Step(); status.StatusUpdate(); }
        Assert.Equal((int)CarStatus.status.Rebound, status.curStatus);
        for (int i = 0; i < 2; i++) { FrameLoop.Step(); status.StatusUpdate(); }
        Assert.Equal((int)CarStatus.status.Run, status.curStatus);

        // Once Die is set, later injury calls do not replace it.
        status.SetDie();
        status.SetLeftInjured();
        status.SetInjured();
        status.StatusUpdate();
        Assert.Equal((int)CarStatus.status.Die, status.curStatus);
    }

    [Fact]
    public void MoveToLaneSteersUntilTheCarIsInTheLane()
    {
        CarControl player = Car(CarControl.CarType.Player);
        player.wheelID = 0;
        // The player is in lane 0 and is ordered to lane 2, on its right. One update presses
        // right, holds the wheel and logs one right turn, and the order is not done yet.
        var order = new MoveToLane(player, 2);
        order.CarryOut();
        order.Update();
        Assert.True(player.IsTurnR());
        Assert.True(player.continuousPressWheel);
        Assert.Equal(1, player.gamelog.right_times);
        Assert.False(order.IsDone);

        player.wheelID = 2;                                      // as the lane movement gets there
        // wheelID is set by hand. Once it equals the target lane, the order completes and releases
        // the wheel.
        order.Update();
        Assert.True(order.IsDone);
        Assert.False(player.continuousPressWheel);

        // GetLane measures an item against the lanes at −4, 0 and 4. At x −3.5 the item is 0.5
        // from the −4 lane and gives 0; at x 2 it is midway between 0 and 4 and gives −1.
        GameObject item = new GameObject("item");
        item.transform.position = new Vector3(-3.5f, 0f, 0f);
        Assert.Equal(0, MoveToLane.GetLane(player, item));
        item.transform.position = new Vector3(2f, 0f, 0f);
        Assert.Equal(-1, MoveToLane.GetLane(player, item));
    }

    [Fact]
    public void LeaveLaneSteersOffAnEdgeLaneInward()
    {
        CarControl rival = Car(CarControl.CarType.AINPC);
        rival.wheelID = 2;
        // From lane 2, the right-hand edge, the car steers left, and the order is done once it
        // reaches lane 1.
        var order = new LeaveLane(rival, 2);
        order.CarryOut();
        order.Update();
        Assert.True(rival.IsTurnL());
        Assert.False(order.IsDone);
        rival.wheelID = 1;
        order.Update();
        Assert.True(order.IsDone);

        // The wheel flag is cleared by hand before the second order; from lane 0, the left edge,
        // that order steers right.
        rival.continuousPressWheel = false;
        rival.wheelID = 0;
        order = new LeaveLane(rival, 0);
        order.CarryOut();
        order.Update();
        Assert.True(rival.IsTurnR());
    }
}
