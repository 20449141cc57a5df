/*
 * Tests the race weapons: a mine, a flash bomb, gatling rounds, a guided missile, a laser, rounds
 * fired at a boss, and a smoke bomb. Each test adds the effect component to a new object, sets its
 * owner (useControl) and attack, and sends OnTriggerEnter or OnTriggerStay messages as physics
 * contacts would. HitPoint supplies a collider two levels down a car. Damage is checked against
 * the 500 hp and the def set on cars from RaceScene's Car. FrameLoop moves time forward for
 * effects that act or vanish after a delay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceWeaponTests : RaceScene
{
    [Fact]
    public void MineHurtsARivalOnceAndCountsOnItsOwnersWeaponLog()
    {
        CarControl player = Car(CarControl.CarType.Player);
        CarControl rival = Car(CarControl.CarType.AINPC, 30f);
        rival.def = 10f;
        GameObject body = new GameObject("BodyCollider");
        body.transform.parent = rival.transform;
        Collider bodyCollider = body.AddComponent<BoxCollider>();
        GameObject playerBody = new GameObject("BodyCollider");
        playerBody.transform.parent = player.transform;

        // The mine belongs to the player, and one step runs before any contact.
        MineEffect mine = new GameObject("Mine").AddComponent<MineEffect>();
        mine.useControl = player;
        mine.atk = 60f;
        FrameLoop.Step();

        // Two contacts come from the same rival and one from the owner's own body. The rival loses
        // 60 − 10 = 50 only once, the owner is untouched, and the 50 is logged on the owner.
        mine.gameObject.SendMessage("OnTriggerEnter", bodyCollider);
        mine.gameObject.SendMessage("OnTriggerEnter", bodyCollider);
        mine.gameObject.SendMessage("OnTriggerEnter", playerBody.AddComponent<BoxCollider>());

        Assert.Equal(450f, rival.carHp);
        Assert.Equal(500f, player.carHp);
        Assert.Equal(50, player.gamelog.weapon_damage);

        // After 60 frames the blast object has been destroyed.
        FrameLoop.Run(60);
        Assert.True(mine == null, "the blast is gone after 1.5 s");
    }
    /// <summary>
    /// Builds WeaponTrigger with a ByLaserGunAtkPos child under the car and returns that child's
    /// collider, the contact the weapon tests send to the effects.
    /// </summary>
    static Collider HitPoint(CarControl car)
    {
        GameObject mount = new GameObject("WeaponTrigger");
        mount.transform.parent = car.transform;
        GameObject hit = new GameObject("ByLaserGunAtkPos");
        hit.transform.parent = mount.transform;
        return hit.AddComponent<BoxCollider>();
    }

    [Fact]
    public void FlashBlindsThePlayerThroughItsCameraAndTellsARivalToReact()
    {
        // The thrower is a third car, so neither the player nor the rival owns the flash.
        CarControl thrower = Car(CarControl.CarType.AINPC, 40f);
        CarControl player = Car(CarControl.CarType.Player);
        player.cFollow = new GameObject("CameraFollow").AddComponent<CameraFollow>();
        CarControl rival = Car(CarControl.CarType.AINPC, 20f);
        rival.createWeapon = rival.gameObject.AddComponent<CarCreateWeapon>();
        GameObject overlay = new GameObject("FlashInjured");
        overlay.AddComponent<FlashBombInjured>();

        FlashBombEffect flash = new GameObject("Flash").AddComponent<FlashBombEffect>();
        flash.useControl = thrower;
        flash.continueTime = 3f;
        flash.injuredEffect = overlay;
        FrameLoop.Run(8);                                       // active from 0.2 s on
        flash.gameObject.SendMessage("OnTriggerEnter", HitPoint(player));
        flash.gameObject.SendMessage("OnTriggerEnter", HitPoint(rival));

        // The player is blinded by an overlay placed under its CameraFollow, lasting continueTime,
        // 3. The rival gets only the isInjuredFlashBomb flag and no overlay.
        FlashBombInjured blind = player.cFollow.GetComponentInChildren<FlashBombInjured>();
        Assert.NotNull(blind);
        Assert.Equal(3f, blind.destroyTime);
        Assert.True(rival.createWeapon.isInjuredFlashBomb);
        Assert.Null(rival.GetComponentInChildren<FlashBombInjured>());
    }

    [Fact]
    public void GunRoundAndMissileHitARivalAndCountOnTheShootersLog()
    {
        // effectList is static and is set to exactly these two entries before the round and the
        // missile are made.
        GamePrefabsLoad.effectList = new Dictionary<string, GameObject>
        {
            { "GatlingGunEffect_01", new GameObject("GatlingGunEffect_01") },
            { "E_PZ_Bomb", new GameObject("E_PZ_Bomb") },
        };
        CarControl player = Car(CarControl.CarType.Player);
        CarControl rival = Car(CarControl.CarType.AINPC, 40f);
        rival.def = 5f;
        rival.speed = 100f;
        Collider target = HitPoint(rival);

        GatlingGunEffect round = new GameObject("Round").AddComponent<GatlingGunEffect>();
        round.useControl = player;
        round.atk = 25f;
        round.isForward = true;
        // The round does 25 − 5 = 20, leaving 480, and is deactivated rather than destroyed.
        round.gameObject.SendMessage("OnTriggerEnter", target);
        Assert.Equal(480f, rival.carHp);
        Assert.False(round.gameObject.activeSelf, "a round is spent on its hit");

        GuidedMissile missile = new GameObject("Missile").AddComponent<GuidedMissile>();
        missile.useControl = player;
        missile.atk = 85f;
        // The missile does 85 − 5 = 80, leaving 400, and slows the rival from 100 to 30; one step
        // lets its destruction take effect. The shooter's log then holds 20 + 80 = 100.
        missile.gameObject.SendMessage("OnTriggerEnter", target);
        FrameLoop.Step();
        Assert.Equal(400f, rival.carHp);
        Assert.Equal(30f, rival.speed, 3);
        Assert.True(missile == null);
        Assert.Equal(100, player.gamelog.weapon_damage);
    }

    [Fact]
    public void LaserHurtsEachCarOnceAndOnlyAtItsStart()
    {
        CarControl rival = Car(CarControl.CarType.AINPC, 40f);
        CarControl late = Car(CarControl.CarType.AINPC, 60f);
        LaserGunEffect beam = new GameObject("Laser").AddComponent<LaserGunEffect>();
        // No useControl is set on the beam and the rival has no def set, so the hit takes the full
        // 50.
        beam.atk = 50f;
        FrameLoop.Step();

        // Enter hurts once; a following Stay from the same car does not hurt again.
        beam.gameObject.SendMessage("OnTriggerEnter", HitPoint(rival));
        beam.gameObject.SendMessage("OnTriggerStay", rival.GetComponentInChildren<BoxCollider>());
        Assert.Equal(450f, rival.carHp);

        FrameLoop.Run(10);                                       // past 0.3 s
        beam.gameObject.SendMessage("OnTriggerEnter", HitPoint(late));
        // A car first touched after that window takes no damage.
        Assert.Equal(500f, late.carHp);

        // The beam reports isFinish after 60 frames in all and is destroyed within 20 more.
        FrameLoop.Run(50);
        Assert.True(beam.isFinish);
        FrameLoop.Run(20);
        Assert.True(beam == null);
    }

    [Fact]
    public void GunRoundsOnTheBossCountTheServersDamageOnTheBossLog()
    {
        // In the Boss model the player's gamelog is a BossPlay, which the final cast relies on.
        StaticInfo.SetGameModel(StaticInfo.ModelType.Boss);
        GamePrefabsLoad.effectList = new Dictionary<string, GameObject> { { "GatlingGunEffect_01", new GameObject("GatlingGunEffect_01") } };
        CarControl player = Car(CarControl.CarType.Player);
        BossControl boss = new GameObject("Boss").AddComponent<BossControl>();
        boss.brain = brain;
        GameObject injure = new GameObject("InjureCollider");
        injure.transform.parent = boss.transform;
        Collider target = injure.AddComponent<BoxCollider>();
        // commDamage is set before SetAllWeaponAtk is called.
        StaticInfo.commDamage = 7;
        boss.SetAllWeaponAtk();

        for (int i = 0; i < 3; i++)
        {
            GatlingGunEffect round = new GameObject("Round").AddComponent<GatlingGunEffect>();
            round.useControl = player;
            round.atk = 40f;
            round.gameObject.SendMessage("OnTriggerEnter", target);
            Assert.False(round.gameObject.activeSelf);
        }

        // boss_damage counts 7 per round, 3 × 7 = 21, not the rounds' own atk of 40.
        Assert.Equal(21, ((BossPlay)player.gamelog).boss_damage);
    }

    [Fact]
    public void SmokeBombFliesAheadLandsAsACloudAndMarksRivalsOnce()
    {
        GameObject prefabs = new GameObject("Prefabs");          // templates, as prefabs are
        // FindObjectOfType skips inactive objects, so with this parent inactive only the fired
        // bomb is found below, never the template.
        prefabs.SetActive(false);
        GameObject mark = new GameObject("SmokeMark");
        mark.transform.parent = prefabs.transform;
        GameObject cloudPrefab = new GameObject("SmokeCloud");
        cloudPrefab.transform.parent = prefabs.transform;
        cloudPrefab.AddComponent<SmokeBombEffect>().effect = mark;
        GameObject bombPrefab = new GameObject("SmokeBomb");
        bombPrefab.transform.parent = prefabs.transform;
        bombPrefab.AddComponent<SmokeBomb>().bombEffect = cloudPrefab;

        CarControl player = Car(CarControl.CarType.Player);
        player.speed = 1f;
        CarControl rival = Car(CarControl.CarType.AINPC, 30f);
        CarCreateWeapon weapon = player.gameObject.AddComponent<CarCreateWeapon>();
        weapon.Init(player);
        weapon.smokeBombModel = bombPrefab;

        weapon.SmokeBombFire();
        weapon.SmokeBombFire();                                  // one bomb at a time
        SmokeBomb bomb = (SmokeBomb)UnityEngine.Object.FindObjectOfType(typeof(SmokeBomb));
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(SmokeBomb)));
        FrameLoop.Run(5);
        // The bound allows 3 per frame, the thrower's speed of 1 plus 2, beyond 1.5: 1.5 + 5 × 3 =
        // 16.5.
        Assert.True(bomb.transform.position.z > 1.5f + 5 * 3f, "it flies 2 faster than its thrower");

        GameObject road = new GameObject("RoadCollider");
        road.transform.position = new Vector3(0, 0, 30);
        // Touching the road collider destroys the bomb and leaves a cloud as a child of the road,
        // at the road's position (0, 0, 30).
        bomb.gameObject.SendMessage("OnTriggerEnter", road.AddComponent<BoxCollider>());
        FrameLoop.Step();
        Assert.True(bomb == null);
        SmokeBombEffect cloud = road.GetComponentInChildren<SmokeBombEffect>();
        Assert.Equal(new Vector3(0, 0, 30), cloud.transform.position);

        Collider rivalHit = HitPoint(rival);
        // Enter and then Stay from the rival add a single SmokeMark clone under it; the thrower's
        // own contact adds none.
        cloud.gameObject.SendMessage("OnTriggerEnter", rivalHit);
        cloud.gameObject.SendMessage("OnTriggerStay", rivalHit);
        cloud.gameObject.SendMessage("OnTriggerEnter", HitPoint(player));
        Assert.Equal(1, rival.transform.Cast<Transform>().Count(t => t.name == "SmokeMark(Clone)"));
        Assert.Equal(0, player.transform.Cast<Transform>().Count(t => t.name == "SmokeMark(Clone)"));
    }
}
