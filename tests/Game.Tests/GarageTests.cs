/*
 * Drives the garage screens through the game's own classes on a stubbed scene, with fake answers.
 * Player resets the shared statics each test reads: the profile, the menu sounds, the wait overlay
 * and the MonoContext. Msg packs a command and a JSON body into the socket message that the
 * Process and CallBack handlers take. Waiting reads the overlay that opening a request shows. Most
 * tests hand fabricated replies straight to those handlers. The card purchase test instead runs a
 * loopback game server and reads the real request frames. Every test calls Player first, because
 * the statics outlive a single test.
 */
using System.Collections.Generic;
using BrivoRix.Unity3d;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>The garage: upgrade, enhance, car girl, nitro, weapons, card slots, store and VIP.</summary>
public class GarageTests : TestScene
{
    /// <summary>
    /// Creates a bare GameObject and puts it under the parent's transform when one is given, so
    /// built widgets sit in one hierarchy under the object that owns them.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Each call makes a new object with the given name and returns the single component added to
    /// it.
    /// </summary>
    static T Ui<T>(string name, GameObject parent = null) where T : Component { return Go(name, parent).AddComponent<T>(); }

    /// <summary>
    /// Every shared static a garage test reads is replaced here, so nothing carries over from an
    /// earlier test. It sets a new GameSetting whose uid and profile uid are both "u1", an empty
    /// card list and a main-line task of big type 1. It clears the top-bar labels and the shop
    /// diamond reference. The returned profile is the one the test then fills in.
    /// </summary>
    static PlayerProfileNet Player()
    {
        StaticInfo.Setting = new GameSetting();
        StaticInfo.Setting.Uid = StaticInfo.Setting.pn.uid = "u1";
        StaticInfo.Setting.pn.currentChenghao = string.Empty;
        StaticInfo.userCardData = new List<Card>();
        MainLineTaskStatic.GetCurrenTask = new ModelMainLine { id = "9", taskBigType = 1, taskSmallType = "0" };
        TopMessageControl.GoldLabel = TopMessageControl.DiamondLabel = null;
        StoreScript.currnetShopDiamond = null;
        // the menu sounds (clips are engine assets; the player only needs them by name), by their fixed ids
        StaticInfo.modelSound = null;
        // The audio object is left inactive, so the components added to it are not awakened; the
        // three sources and the named clips are what playing a menu sound uses.
        GameObject audio = Go("UIAudio");
        audio.SetActive(false);
        UIAudioMgr sounds = audio.AddComponent<UIAudioMgr>();
        sounds.audioSource = new[] { audio.AddComponent<AudioSource>(), audio.AddComponent<AudioSource>(), audio.AddComponent<AudioSource>() };
        sounds.effectDic = new Dictionary<string, AudioClip>();
        foreach (string n in new[] { "Button_UI", "CloseButton_UI", "GoldButton_UI", "Open_UI", "RewardButton_UI", "Show_Goods", "Warning_UI", "Match" })
            sounds.effectDic[n] = new AudioClip();
        StaticInfo.UIMusicSource = sounds;
        // the network wait overlay, and the key a finished handshake leaves
        NetWait wait = Ui<NetWait>("UIWaitting");
        wait.UIWait = Go("UIWait", wait.gameObject).transform;
        wait.UIWait.gameObject.SetActive(false);
        NetworkMono.mWaitting = wait;
        // The key is only filled when none exists, so a key left by an earlier connection is kept.
        if (DiffieHellmanUtil.getInstanse().secret == null) DiffieHellmanUtil.getInstanse().secret = "12345";
        // One MonoContext serves every test; a second is not made while the shared one exists.
        if (MonoContext.sharedMonoContext == null) Ui<MonoContext>("MonoContext");
        return StaticInfo.Setting.pn;
    }

    /// <summary>
    /// True from the moment a request is opened until its answer has been handled and the overlay
    /// closed.
    /// </summary>
    static bool Waiting { get { return NetworkMono.mWaitting.UIWait.gameObject.activeSelf; } }

    /// <summary>
    /// The body is serialized with LitJson and the command is put in the header, so a handler sees
    /// the message as if it had come off the network.
    /// </summary>
    static CSocketMsg Msg(short cmd, object body)
    {
        return new CSocketMsg { Header = new CMsgHeader { Cmd = cmd }, JsonText = JsonMapper.ToJson(body) };
    }

    /// <summary>
    /// A new success result (code 0) on each read, so one test cannot alter another's copy.
    /// </summary>
    static HResult Ok { get { return new HResult { result = 0 }; } }

    [Fact]
    public void GarageScoreWeighsOwnedCarCardsAndNitro()
    {
        PlayerProfileNet pn = Player();
        pn.pcarList.Add(new UserPcar { CARID = "c1", currentHP = 100, currentSpeed = 50, currentAcc = 2, Controllability = 0.5f });
        StaticInfo.CarData = new[] { new Car { FileName = "F1", HP = 10, Speed = 10, Accelerated = 1, Controllability = 0.1f } };
        StaticInfo.Setting.cardKuangList = new System.Collections.ArrayList {
            new CardKuangInfo { isEquip = true, starLevel = 1 }, new CardKuangInfo { isEquip = true, starLevel = 3 },
            new CardKuangInfo { isEquip = true, starLevel = 5 }, new CardKuangInfo { isEquip = false, starLevel = 4 } };
        StaticInfo.CurrentCarN2O = new UserN2O { n2o_capacity = 100, n2o_restoreRate = 2, n2o_consume = 5, n2o_speed = 3 };
        // Girl and title scores are zeroed so they add nothing beyond the car, card and nitro
        // parts of the expected total.
        StaticInfo.grilScore = StaticInfo.titleScore = 0;

        // The owned car c1 scores 2600, which fits weights of 10, 20, 50 and 1000 on HP, speed,
        // acceleration and control: 100×10 + 50×20 + 2×50 + 0.5×1000 = 2600.
        PerformanceMath.CarMath_Garage("c1", true);
        Assert.Equal(2600, StaticInfo.carScore);
        Assert.Equal(2600 + 400 + 170, PerformanceMath.PerformanceScore_Garage());
        Assert.Equal(2600 + 400 + 170, PerformanceMath.PerformanceScore_Garage());  // cards are not counted twice

        PerformanceMath.CarMath_Garage("F1", false);  // a car not bought scores its catalogue stats
        // The catalogue stats give 10×10 + 10×20 + 1×50 + 0.1×1000 = 450, the same weights as for
        // the owned car.
        Assert.Equal(100 + 200 + 50 + 100, StaticInfo.carScore);

        // Grades are compared by subtraction: "SS" sits three above "b", and the unknown "x"
        // against "d" gives 0.
        Assert.Equal(3, new CarPerformanceLevel("SS") - new CarPerformanceLevel("b"));
        Assert.Equal(0, new CarPerformanceLevel("x") - new CarPerformanceLevel("d"));
    }

    [Fact]
    public void GarageEnhanceClicksGoAsOneRequestAndCostIsTakenAtOnce()
    {
        PlayerProfileNet pn = Player();
        pn.gold = 500;
        RecordUpgradeCount record = Ui<RecordUpgradeCount>("CarGarageEnhance");
        // Collects each count that the upgrade hands to its send callback, so the test sees both
        // when a request goes out and with what count.
        List<int> sent = new List<int>();

        // what IntensifyCar does for each click: take the cost, count the click
        for (int click = 1; click <= 3; click++)
        {
            // Gold is taken by a delta of −120 per click: 500 − 3×120 = 140 after three clicks.
            RecordUpgradeCount.GoldCallBackGrobal(-120);
            // The material callback sets the pieces to the value given rather than subtracting it:
            // 9, 8 and 7 passed in turn leave 7.
            RecordUpgradeCount.MaterialCallBackGrobal(10 - click, "lifePieces");
            record.Upgrade(n => sent.Add(n), UpgradeType.CarHP, click);
            // Three frames after a click are not enough for the batched send, so all three clicks
            // stay pending together.
            FrameLoop.Run(3);
        }
        Assert.Equal(500 - 3 * 120, pn.gold);
        Assert.Equal(7, pn.lifePieces);
        Assert.Empty(sent);

        // Within 60 more frames the pending clicks go out as one request carrying 3, the count
        // passed with the last click, and the wait overlay opens.
        Assert.True(FrameLoop.RunUntil(() => sent.Count > 0, 60));
        Assert.Equal(new[] { 3 }, sent);
        Assert.True(Waiting);

        // a click that meets the main-line task (strengthen HP) is sent at once
        MainLineTaskStatic.GetCurrenTask = new ModelMainLine { id = "5", taskBigType = 2, taskSmallType = "3" };
        // Sent with 1 although this click passes 4, so the batched count restarted after the
        // earlier send.
        record.Upgrade(n => sent.Add(n), UpgradeType.CarHP, 4);
        Assert.Equal(new[] { 3, 1 }, sent);
        // A defence click under the same task goes out within 30 frames, also counted as 1.
        record.Upgrade(n => sent.Add(n), UpgradeType.CarDefence, 1);
        FrameLoop.Run(30);
        Assert.Equal(new[] { 3, 1, 1 }, sent);
    }

    [Fact]
    public void GarageUpgradeOfLifeCostsTheLifeStarLevelsPieces()
    {
        PlayerProfileNet pn = Player();
        (pn.gold, pn.lifePieces) = (5000, 10);
        NetTip tip = UiDialogTests.BuildNetTip();
        StaticInfo.CarData = new[] { new Car { FileName = "Car01" } };
        pn.pcarList.Add(new UserPcar { CARID = "c1", FileName = "Car01", userCarScale = "A", lifeStarLevel = 1, accStarLevel = 3 });
        // Cost rows are matched by the car's grade and a star level: row A/1 asks 50 pieces, row
        // A/3 asks 5. An HP upgrade must take the row for lifeStarLevel 1; the row for
        // accStarLevel 3 would ask only 5, which the 10 held would cover.
        GarageConfiguration.m_StrengthCostData = JsonMapper.ToObject("{\"strengthCarEntitie\":[" +
            "{\"userCarScale\":\"A\",\"strengthLevel\":1,\"strengthCostDesc\":50,\"strengthCostGold\":100}," +
            "{\"userCarScale\":\"A\",\"strengthLevel\":3,\"strengthCostDesc\":5,\"strengthCostGold\":100}]}");

        Ui<CarGarageUpgrade>("CarGarageUpgrade").onUpgradeHP();
        Assert.Equal("材料不足", tip.TipText.GetComponent<UILabel>().text);  // 50 pieces at life level 1, not 5 at acc level 3
    }

    [Fact]
    public void GarageCarPushReplacesTheOwnedCarOfThatFile()
    {
        PlayerProfileNet pn = Player();
        pn.pcarList.Add(new UserPcar { CARID = "c1", FileName = "Car01", lifeStarLevel = 1 });
        // Same CARID c1 as the owned entry and a file name differing only in case: the entry at
        // index 0 is replaced in place rather than duplicated.
        CallBackGrobal.Process(Msg(3203, new UserPcar { CARID = "c1", FileName = "CAR01", lifeStarLevel = 2 }));
        // A car not yet owned is appended after it, giving two entries.
        CallBackGrobal.Process(Msg(3203, new UserPcar { CARID = "c3", FileName = "Car03" }));
        Assert.Equal(2, pn.pcarList.Count);
        Assert.Equal(2, ((UserPcar)pn.pcarList[0]).lifeStarLevel);
        Assert.Equal("c3", ((UserPcar)pn.pcarList[1]).CARID);
    }

    [Fact]
    public void GarageGirlListReplyArmsTheEquippedCopilotSkill()
    {
        Player();
        StaticInfo.GameModel = StaticInfo.ModelType.Common;
        // The skill values differ in their first number, 2 against 3, so the ammo pick count below
        // shows which girl was armed.
        StaticInfo.GirlData = new[] { new Girl { ID = "4", SkillValue = "2,1" }, new Girl { ID = "10", SkillValue = "3,0.5" } };
        MainwindownBehaviour main = Ui<MainwindownBehaviour>("Mainwindown");

        UserGirlResponse reply = new UserGirlResponse { result = Ok, girList = new List<UserGirl> {
            new UserGirl { ID = "10", GIRLID = "g-1", isEquip = false }, new UserGirl { ID = "4", GIRLID = "g-2", isEquip = true } } };
        Assert.True(main.Process(Msg(CMD.CMD_GETGIRLS, reply)));

        CarGirlProperty girl = StaticInfo.girlProperty;
        Assert.Equal(CarGirlProperty.GirlType.Unti, girl.curGirlType);
        Assert.Equal("g-2", girl.GID);
        // Two allowed picks and then a refusal fits girl 4's first skill number, 2, not girl 10's
        // 3. The equipped girl in the reply is armed, though she is listed second.
        Assert.True(girl.IsAmmoPickCount());
        Assert.True(girl.IsAmmoPickCount());
        Assert.False(girl.IsAmmoPickCount());
    }

    /// <summary>
    /// Builds one nitro upgrade row with every widget it drives, and a panel whose four rows all
    /// point to that same object and whose button arrays are empty. One frame runs their Start. The
    /// table reply then fixes the cost and the step: 100 gold base, 50 more per level, 0.5 restore
    /// per level, 10 levels.
    /// </summary>
    NosAttributeScript NitroRow(N2oProperty type)
    {
        NosAttributeScript row = Ui<NosAttributeScript>("RecoverRate");
        row.TypeName = type;
        GameObject g = row.gameObject;
        row.nosLevel = Ui<UILabel>("Level", g).gameObject; row.nosContent = Ui<UILabel>("Content", g).gameObject;
        row.nosProgressBar = Ui<UISlider>("Progress", g).gameObject; row.upProgressBar = Ui<UISlider>("Up", g).gameObject;
        row.nosAddButton = Go("Add", g); row.nosConfirmButton = Go("Confirm", g); row.MaxInfo = Go("Max", g);
        row.PlayerEffs = Go("Effect", g); row.nosUpLevel = Go("UpLevel", g); row.displayExpendGold = Ui<UILabel>("Gold", g);
        NitrogenScript panel = Ui<NitrogenScript>("NitrogenPanel");
        panel.Speed = panel.RecoverRate = panel.MaxReserves = panel.ExpendRate = row.gameObject;
        panel.SpeedBtn = panel.RecoverRateBtn = panel.MaxReservesBtn = panel.ExpendRateBtn = new GameObject[0];
        FrameLoop.Run(1);
        // the game's answer to the table request Start made (N2Oinit, cmd 532)
        row.CallBack(532, NetState.ConnectionSuccess, new NET_N2OINIT { initGold = 100, incGold = 50, incRestore = 0.5f, maxLevel = 10 });
        return row;
    }

    [Fact]
    public void GarageNitroRestoreUpgradeCostsGoldAndTakesTheServerNitro()
    {
        PlayerProfileNet pn = Player();
        // One gold short of the 250 that the upgrade costs at this level.
        pn.gold = 249;
        UserN2O n2o = StaticInfo.CurrentCarN2O = new UserN2O { N2OID = "n1", currentRestoreRatiotime = 3, limitRestoreRatio = 10, n2o_restoreRate = 2f };
        NosAttributeScript row = NitroRow(N2oProperty.RESTORE);
        // The level label shows the nitro's currentRestoreRatiotime, 3.
        Assert.Equal("Lv.3", row.nosLevel.GetComponent<UILabel>().text);
        Assert.True(row.nosAddButton.activeSelf, "3 of 10 is not the limit");

        // The cost is the base plus the step per current level, 100 + 50×3 = 250, and the preview
        // adds the 0.5 step to the rate of 2.
        row.AddBtnClick();
        Assert.Equal("250", row.displayExpendGold.text);
        Assert.Equal("2%/s→ [cc6633]2.5%/s", row.nosContent.GetComponent<UILabel>().text);
        row.gameObject.SendMessage("ConfirmClick");  // 249 gold: only the gold dialog (a prefab, not here)
        Assert.False(Waiting);
        // No request was opened and the car's nitro object is still the same one.
        Assert.Same(n2o, StaticInfo.CurrentCarN2O);

        pn.gold = 250;
        // With exactly 250 gold the confirm opens a request and the overlay.
        row.ConfirmClick();
        Assert.True(Waiting);
        UserN2O upgraded = new UserN2O { N2OID = "n1", currentRestoreRatiotime = 4, limitRestoreRatio = 10, n2o_restoreRate = 2.5f };
        // The answer to the strengthen request (cmd 642) carries the upgraded nitro.
        row.CallBack(642, NetState.ConnectionSuccess, new NET_STRENGTHEN_N2O { result = Ok, n2o = upgraded });
        Assert.False(Waiting);
        // The server's object replaces the local one rather than the local one being edited, and
        // the level label follows its currentRestoreRatiotime of 4.
        Assert.Same(upgraded, StaticInfo.CurrentCarN2O);
        Assert.Equal("Lv.4", row.nosLevel.GetComponent<UILabel>().text);
        Assert.Equal(250, TopMessageControl.gold_num);
        // Level 4 of a limit of 10 keeps the add button shown.
        Assert.True(row.nosAddButton.activeSelf);
    }

    /// <summary>
    /// Builds a card button manager with three slot boxes. Each box gets its index, a link back to
    /// the manager, a UIButton and every sprite, label and panel the slot logic sets. One frame
    /// runs Start, so each box takes its state from the current car.
    /// </summary>
    static CarGarageCardBoxLogic[] CardSlots()
    {
        CardButtonManege manage = Ui<CardButtonManege>("CardButtons");
        manage.boxList = new GameObject[3];
        CarGarageCardBoxLogic[] boxes = new CarGarageCardBoxLogic[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject go = Go("Box" + i, manage.gameObject);
            go.AddComponent<UIButton>();
            CarGarageCardBoxLogic box = boxes[i] = go.AddComponent<CarGarageCardBoxLogic>();
            box.index = i; box.cbm = manage;
            box.icon = Ui<UISprite>("Icon", go); box.cardStar = Ui<UISprite>("Star", go); box.lockSpr = Ui<UISprite>("Lock", go);
            box.cardLevel = Ui<UILabel>("Level", go); box.sellText = Ui<UILabel>("Text", go); box.sellBtnText = Ui<UILabel>("Price", go);
            box.sellPanel = Go("SellPanel", go); box.lockBtn = Go("LockButton", go); box.tipFather = Go("Tips", go);
            manage.boxList[i] = go;
        }
        manage.boxListObj = new GameObject[0];
        FrameLoop.Run(1);
        return boxes;
    }

    [Fact]
    public void GarageCardSlotUnlockCostsFiftyThenAHundredDiamonds()
    {
        PlayerProfileNet pn = Player();
        pn.diamond = 60;
        pn.currentCar = "c1";
        // One unlocked slot: box 0 is empty and boxes 1 and 2 are locked.
        UserPcar car = new UserPcar { CARID = "c1", FileName = "Car01", currentSlotCount = 1 };
        pn.pcarList.Add(car);
        CarGarageCardBoxLogic[] slots = CardSlots();
        Assert.Equal(CarGarageCardBoxLogic.BOX_STATE._empty, slots[0].state);
        Assert.Equal(CarGarageCardBoxLogic.BOX_STATE._lock, slots[1].state);

        // Clicking a locked box puts its unlock price on the sell button: 50 for the second slot.
        slots[1].cilckCardBox();
        Assert.Equal("50", slots[1].sellBtnText.text);
        // With 60 diamonds the purchase is sent, and the car's slot count is raised to 2 before
        // the server answers.
        slots[1].buyBox();
        Assert.True(Waiting);
        Assert.Equal(2, car.currentSlotCount);
        // The success answer turns box 1 empty while box 2 stays locked, so only the bought slot
        // changes.
        Assert.True(slots[1].Process(Msg(CMD.CMD_ADDCARD, Ok)));
        Assert.Equal(CarGarageCardBoxLogic.BOX_STATE._empty, slots[1].state);
        Assert.Equal(CarGarageCardBoxLogic.BOX_STATE._lock, slots[2].state);

        // the third slot costs 100: with 60 diamonds the lack dialog (a prefab) is all it does
        slots[2].cilckCardBox();
        Assert.Equal("100", slots[2].sellBtnText.text);
        // 100 is above the 60 held: the slot count and the box state are left as they were.
        slots[2].gameObject.SendMessage("buyBox");
        Assert.Equal(2, car.currentSlotCount);
        Assert.Equal(CarGarageCardBoxLogic.BOX_STATE._lock, slots[2].state);
    }

    [Fact]
    public void GarageCardIsBoughtOnTheServerOnlyWithEnoughMoney()
    {
        PlayerProfileNet pn = Player();
        (pn.gold, pn.diamond) = (100, 30);
        StaticInfo.currentVIPInfo = new GiftBag { vipLevel = 2, discount = 0.8 };
        NetTip tip = UiDialogTests.BuildNetTip();
        // the card shop (its Start builds the shop from prefabs: not run here) and one card's button
        BuyCardsUIManage shop = Ui<BuyCardsUIManage>("BuyCards");
        // Disabled so its Start does not run.
        shop.enabled = false;
        (shop.SucceedTip, shop.Effs) = (Go("SucceedTip", shop.gameObject), Go("Effs", shop.gameObject));
        UILabel succeed = Ui<UILabel>("Text", shop.SucceedTip);
        shop.Effs.SetActive(false);
        Cards_BtnEvent button = Ui<Cards_BtnEvent>("Cards_01_Style");
        (button.CurrentCard, button.starNum) = (button.gameObject, 3);
        button.CardName = Ui<UILabel>("CardName", button.gameObject).gameObject;
        button.CardName.GetComponent<UILabel>().text = "Nitro";

        // 50 diamonds at the 0.8 discount is 40, more than the 30 held, so no request is made and
        // only the tip shows.
        button.card = new Card { ID = "c8", CutDiamond = 50 };
        button.BuyCardMethod();
        Assert.False(Waiting);
        Assert.Equal("钻石或金币不够，无法购买！", tip.TipText.GetComponent<UILabel>().text);

        // A game server on loopback, keyed with the secret the client holds, so the transporter's
        // frames can be read and answered.
        using (NetworkGameServer server = new NetworkGameServer { Secret = DiffieHellmanUtil.getInstanse().secret })
        {
            SocketTransporter transporter = SocketTransporter.getInstanse();
            transporter.Connect("127.0.0.1", server.Port, (sender, args) => { });
            server.Accept();
            // the NetworkMonoTest prefab's NetworkMono hands the network's answers to the main thread
            // (answers queued by earlier tests' requests are dropped first, as in a fresh game)
            typeof(NetworkMono).GetField("NetDel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            tip.GetComponent<NetworkMono>().StartCoroutine("disposeEvent");
            try
            {
                // 30 at the 0.8 discount is 24, within the 30 held, so this card goes to the
                // server.
                button.card = new Card { ID = "c9", CutDiamond = 30 };
                button.BuyCardMethod();
                Assert.True(Waiting);
                NetworkGameServer.Frame buy;
                while ((buy = server.Read()).Cmd != CMD.CMD_GAIN_CARD) { }  // requests earlier tests left queued go first
                // The request names the current card; the refused c8 never reached the server.
                Assert.Equal(("u1", "c9"), ((string)buy.Json["uid"], (string)buy.Json["cardId"]));  // not c8
                Card bought = new Card { ID = "c9", CARDID = "pc-1", CutDiamond = 30, CheckCardType = true };
                // The answer reuses the request's sequence number so the client pairs it with the
                // buy.
                server.Write(CMD.CMD_GAIN_CARD, buy.Seq, JsonMapper.ToJson(new BuyCardResult { result = Ok, mycard = new[] { bought } }));
                // Waits until the answer has been run on the main thread and has added the card.
                Assert.True(SocialScene.Until(() => pn.cardList.Count > 0));
            }
            finally
            {
                // Closing the socket and dropping the event handler in finally keeps this
                // connection from reaching later tests, even when an assertion fails.
                transporter.SocketDispose();
                transporter.CancelEventHandle();
            }
        }
        Assert.False(Waiting);
        Assert.Equal("pc-1", ((Card)Assert.Single(pn.cardList)).CARDID);
        Assert.Equal(24, TopMessageControl.diamond_num);  // 30 diamonds at the member discount of 0.8
        // The success tip is shown, with the name that the card button displayed.
        Assert.True(shop.SucceedTip.activeSelf);
        Assert.Contains("Nitro", succeed.text);
    }

    [Fact]
    public void GarageWeaponListReplyKeepsOwnedWeapons()
    {
        PlayerProfileNet pn = Player();
        // w-2 is the equipped weapon, already at its max strength of 10.
        pn.userCurrentWeaponID = "w-2";
        WeaponNet net = Ui<WeaponNet>("NetScript");
        List<UserWeapon> owned = new List<UserWeapon> {
            new UserWeapon { id = "1", weapondId = "w-1", strengthLevel = 3, maxStrengthLevel = 10 },
            new UserWeapon { id = "2", weapondId = "w-2", strengthLevel = 10, maxStrengthLevel = 10 } };

        // The list reply is handled, the owned weapons are kept in the order received, and the
        // follow-up requests open the wait.
        Assert.True(net.Process(Msg(661, new WeaponResponse { result = Ok, userWeapons = owned })));
        Assert.Equal(new[] { "w-1", "w-2" }, net.UserWeaponList.ConvertAll(w => w.weapondId).ToArray());
        Assert.True(Waiting, "asks the equipped weapon's info and the catalogue");

        // a player without weapons: the reply only asks the catalogue and keeps the list
        Assert.False(net.Process(Msg(661, new WeaponResponse { result = Ok })));
        Assert.Equal(2, net.UserWeaponList.Count);

        // an error answer before the shop window is built: the wait closes and the error is told
        NetTip tip = UiDialogTests.BuildNetTip();
        Ui<WeaponManager>("ControlScript").WaitCollider = Go("WaitingCollider");
        // Result code 3 is still handled (true): the wait closes and the tip shows that code's
        // error text.
        Assert.True(net.Process(Msg(661, new WeaponResponse { result = new HResult { result = 3 } })));
        Assert.False(Waiting);
        Assert.Equal("系统内部错误", tip.TipText.GetComponent<UILabel>().text);
    }

    [Fact]
    public void GarageStoreDiamondOrderIsCreditedOnlyOncePaid()
    {
        PlayerProfileNet pn = Player();
        // Two buy counters, both "0"; the purchase below should bump the second.
        pn.arrayBuyInfo = new[] { new GiftHandler { Count = "0" }, new GiftHandler { Count = "0" } };
        Ui<SdkU3dCallbackMessage>("PersistentObject");
        // The SDK's callbacks go to the object named PersistentObject, so a handler under that
        // name exists before the module is set.
        SdkU3d.setCallbackModule("PersistentObject");
        GoldItemScript item = Ui<GoldItemScript>("2");
        item.CurrentIndex = 2;
        item.Discount = Ui<UILabel>("Discount", Go("Award", item.gameObject));
        FrameLoop.Run(1);
        // A new order id each run, so an order marked paid in one run is not seen as paid in
        // another.
        string orderId = "order-" + System.Guid.NewGuid().ToString("N");
        NET_BUYRESPONSE order = new NET_BUYRESPONSE { result = Ok, value = 515, orderInfo = new GenerateOrderInfo { id = orderId } };

        // the server made the order; the SDK answers it unpaid: nothing goes on
        Assert.True(item.Process(Msg(CMD.CMD_BUYDIAMOND, order)));
        // No confirm request goes out while the order is unpaid, and nothing is credited.
        Assert.False(Waiting);
        Assert.Equal(0, pn.recharge);

        // paid: the game asks its server to confirm the order, and the server's push credits it
        SdkU3d.TestSetOrderPaid(orderId);
        // The same order reply now leads to a confirm request, shown by the wait.
        item.Process(Msg(CMD.CMD_BUYDIAMOND, order));
        Assert.True(Waiting);
        // The credit arrives as a server push (3300) through CallBackGrobal, not as the answer to
        // the item's request: recharge becomes the pushed 515 and the second buy counter reads
        // "1".
        CallBackGrobal.Process(Msg(3300, new NET_BUYRESPONSE { result = Ok, value = 515, vipUpgrade = true }));
        Assert.Equal(515, pn.recharge);
        Assert.Equal("1", pn.arrayBuyInfo[1].Count);
    }

    [Fact]
    public void GarageStaminaPurchaseIsLimitedByVipLevel()
    {
        PlayerProfileNet pn = Player();
        // Prices by purchase count: 50 for the first and 100 for the second.
        StaticInfo.strength_buy_cost = new List<PowerBuyPriceItem> {
            new PowerBuyPriceItem { cost = 50, strengthValue = 120 }, new PowerBuyPriceItem { cost = 100, strengthValue = 120 } };
        // Only VIP level 1 has a row, allowing 4 buys.
        StaticInfo.vipInfo = new List<VIPCONFIG> { new VIPCONFIG { vipLevel = 1, buyStrengthNum = 4 } };
        ShopPower power = Ui<ShopPower>("ShopPowerWindow");
        Go("Hide", power.gameObject);
        power.tipPoint = Go("Tips", power.gameObject);
        power.lblDiamond = Ui<UILabel>("Diamond", power.gameObject);
        power.lblArray = new[] { Ui<UILabel>("Text0", power.gameObject).gameObject, Ui<UILabel>("Text1", power.gameObject).gameObject };
        FrameLoop.Run(1);

        // currentCount is the number of buys already made.
        ShopPower.currentCount = 1;
        pn.vipLevel = 0;
        Assert.Equal(1, power.GetSurPlusCount());
        pn.vipLevel = 1;
        // At VIP 1 the allowance is 4, so 4 − 1 = 3 remain.
        Assert.Equal(3, power.GetSurPlusCount());
        ShopPower.currentCount = 5;
        power.Init(0);
        Assert.Equal("[e025c9]100", power.lblDiamond.text);  // past the table the last price holds

        // Five made against an allowance of 4: no request goes out.
        power.gameObject.SendMessage("Btn_ShopPower");  // none left: the refusal dialog is a prefab
        Assert.False(Waiting);
        ShopPower.currentCount = 0;
        // With none made, a purchase request is sent.
        power.Btn_ShopPower();
        Assert.True(Waiting);
    }
}
