/*
 * Holds a small panel that Init shows and its Hide or close button hides, plus a static logout
 * routine that returns to the login flow. Exit disables active cameras and clears UI caches,
 * message lists, server items and each network center. It then resets a long list of StaticInfo
 * fields to null, zero, false or fixed defaults. Finally it destroys the guide object, fires the
 * one-shot Returnevent, clears textures and prefabs, starts loading the "Depot" scene, closes the
 * socket and records the logout and the login scene type.
 */
using UnityEngine;
using System.Collections;

public class ReturnMainFrame : MonoBehaviour {

    public UISprite shade;
    public GameObject btnClose;
    /// <summary>
    /// One-shot hook run near the end of Exit. Exit clears it after calling it, so a handler must
    /// be registered again before each logout.
    /// </summary>
    public static EventDelegate.Callback Returnevent;
    public void Close(GameObject go) {
        StaticInfo.UIMusicSource.PlayEffect(50);
        // SetActive(false) only hides the panel, so Init can show the same instance again.
        gameObject.SetActive(false);
    }

    void Start() {
        // Plain assignment replaces any handlers already on these listeners, so each button runs
        // only Close.
        UIEventListener.Get(transform.Find("Hide").gameObject).onClick = Close;
        UIEventListener.Get(btnClose).onClick = Close;

    }
    public void Init() {
        gameObject.SetActive(true);
    }
    public void SkipLogin() {
        SkipLoginX();
    }

    public static void SkipLoginX() {
        // SkipLoginX closes the socket before Exit runs, and Exit closes it once more after the
        // scene load starts.
        CSocketNetwork.sharedNetwork.Close();
        Exit();
    }
    public void ExitCallback(object data) {

    }
    public static void Exit() {
        // FindObjectsOfType returns only active, loaded cameras. Each one is disabled so none
        // keeps rendering the old scene while its state is torn down.
        Camera[] c = (Camera[])Object.FindObjectsOfType(typeof(Camera));
        foreach (Camera cc in c) {
            cc.enabled = false;
        }
        UIPrefabManager.share.ClearGarage();
        UISkipScript.ClearSmartDestoryHandlers();

        MessageFriend.Friend.Clear();
        MessagePower.Power.Clear();
        MessageSystem.Email.Clear();
        Servercontrol.serverItem.Clear();

        // From here StaticInfo is reset field by field, and fields not listed keep their values
        // across logout. Setting becomes null, so any code reading StaticInfo.Setting.pn after
        // Exit needs fresh login data first.
        StaticInfo.isOnceNotice = true;
        StaticInfo.Setting = null;
        StaticInfo.NPCAIType = 0;
        StaticInfo.NPCAIType = 0;
        StaticInfo.IsInitUI = true;
        StaticInfo.GuideOrderIndex = 0;
        StaticInfo.GuideStep = null;
        StaticInfo.playerguideManage = null;
        StaticInfo.PlayerGuideprefab = null;
        StaticInfo.InitUserWeaponList = null;
        StaticInfo.InitConfigurationWeaponList = null;
        StaticInfo.InitWeaponUpgradeInfo = null;

        NetWorkDialyBouns.DefaultCenter().Clean();
        NetWorkLevel.DefaultCenter().Clean();
        NetWorkTreasure.DefaultCenter().Clean();
        NetWorkEndless.DefaultCenter().Clean();
        NetWorkFriend.DefaultCenter().Clean();
        NetWorkArena.DefaultCenter().Clean();
        NetWorkDailyTask.DefaultCenter().Clean();
        NetWorkGaming.DefaultCenter().Clean();
        PushListen.Clean();

        #region 遗留的
        StaticInfo.Setting = null;
        MainLineTaskStatic.isMainLineGuide = false;
        StaticInfo.GamingMusicSource = null;
        StaticInfo.GamingPlayMusicName = "level music2";
        StaticInfo.IsStand_alone = false;
        StaticInfo.IsFirstPassLevel = false;
        StaticInfo.brain = null;
        StaticInfo.WindowShow = null;
        StaticInfo.CarData = null;
        StaticInfo.GirlData = null;
        StaticInfo.CardData = null;
        StaticInfo.GirlStrengthData = null;
        StaticInfo.CardType = null;
        StaticInfo.titleData = null;
        StaticInfo.LevelData = null;
        StaticInfo.NpcData = null;
        StaticInfo.ItemData = null;
        StaticInfo.GoodData = null;
        StaticInfo.WeaponData = null;
        StaticInfo.BagData = null;
        StaticInfo.MChapterConfig = null;
        StaticInfo.newGirlData = null;
        StaticInfo.newCardData = null;
        StaticInfo.userCardData = null;
        StaticInfo.ModelLevelData = null;
        StaticInfo.ModelCheckPoint = null;
        StaticInfo.ModelCheckPointSpeed = null;
        StaticInfo.ModelCollider = null;
        StaticInfo.ModelColliderTarget = null;
        StaticInfo.ModelComboOvertake = null;
        StaticInfo.ModelComboKill = null;
        StaticInfo.ModelGetFirst = null;
        StaticInfo.ModelInSky = null;
        StaticInfo.ModelKiller = null;
        StaticInfo.ModelKillerTarget = null;
        StaticInfo.ModelLimitBar = null;
        StaticInfo.ModelLimitCollider = null;
        StaticInfo.ModelLimitHp = null;
        StaticInfo.ModelLimitPickGoods = null;
        StaticInfo.ModelLiveGame = null;
        StaticInfo.ModelPickEndProp = null;
        StaticInfo.ModelPickTimeProp = null;
        StaticInfo.ModelSecuricar = null;
        StaticInfo.ModelThrillingOvertake = null;
        StaticInfo.ModelTimeLimit = null;
        StaticInfo.ModelAddScore = null;
        StaticInfo.ModelAloneBoss = null;
        StaticInfo.ModelArena = null;
        StaticInfo.ModelHurricane = null;
        StaticInfo.ExcessiveRewardProp = null;
        StaticInfo.ModelPropType = null;
        StaticInfo.ModelNpcCreateType = null;
        StaticInfo.ModelNpcProperty = null;
        StaticInfo.ModelNpcData = null;
        StaticInfo.ModelNpcDataAry = null;
        StaticInfo.ModelNpcAI = null;
        StaticInfo.ModelPropCreateType = null;
        StaticInfo.ModelPropProperty = null;
        StaticInfo.ModelPropPropertyList = null;
        StaticInfo.ModelCreateMap = null;
        StaticInfo.ModelItemCreateType = null;
        StaticInfo.ModelItemProperty = null;
        StaticInfo.ModelChallengeMission = null;
        StaticInfo.ModelChallenge = null;
        StaticInfo.ModelChallengeAddScore = null;
        StaticInfo.ModelChallengePlane = null;
        StaticInfo.ModelChallengeLaser = null;
        StaticInfo.ModelChallengeMine = null;
        StaticInfo.ModelRewardSection = null;
        StaticInfo.ModelDeathRacingScore = null;
        StaticInfo.ModelCameraConfig = null;
        StaticInfo.ModelFixationSceneObj = null;
        StaticInfo.ModelBossWeapon = null;
        StaticInfo.MyChallengeConfig = null;
        StaticInfo.PlayerGuideConfig = null;
        StaticInfo.PlayerUIOpenConfig = null;
        StaticInfo.strength = null;
        StaticInfo.Secret = null;
        StaticInfo.DialyRewardConfig = null;
        StaticInfo.DialyTaskConfig = null;
        StaticInfo.AchievementConfig = null;
        StaticInfo.curGameLevel = null;
        StaticInfo.currentVIPInfo = null;
        // Enum and numeric fields get fixed default values instead of null.
        StaticInfo.GameModel = StaticInfo.ModelType.Common;
        StaticInfo.GameSceneType = StaticInfo.SceneType.China;
        StaticInfo.CameraType = 0;
        //大厅
        MessageNewManager.Email.Clear();     //小喇叭
        StaticInfo.SelectLevelIndex = 0;
        StaticInfo.GuideLevelIndex = 2000;
        StaticInfo.DailyTaskNum = 0;
        StaticInfo.TaskNum = 0;
        StaticInfo.Achievement = 0;
        StaticInfo.IsBeginOperationStatus = false;
        StaticInfo.IsBeginEffectCamera = false;
        StaticInfo.GameTime = 0;
        StaticInfo.IsPauseGame = false;
        //playerinfo
        StaticInfo.CurrentPlayerID = null;
        StaticInfo.PlayerSkinID = 0;
        StaticInfo.PlayerHeadID = null;
        StaticInfo.CurrentCarN2O = null;
        StaticInfo.bossHitMessage = null;
        //促销
        StaticInfo.PromotionEvent = null;
        StaticInfo.PromotionTypeID = 0;
        StaticInfo.cardProperty = null;
        StaticInfo.titleProperty = null;
        StaticInfo.girlProperty = null;
        StaticInfo.girlUpdateProperty = null;
        StaticInfo.carWeaponProperty = null;
        StaticInfo.titleSaveValue = null;
        StaticInfo.LeaguePlayerList = null;
        StaticInfo.StageIDs = null;
        StaticInfo.Difficultys = null;
        StaticInfo.KoConfig = null;
        StaticInfo.HonorConfig = null;
        StaticInfo.UnionConfig = null;
        StaticInfo.BossConfig = null;
        StaticInfo.KoRaceLevel = 0;
        StaticInfo.RaceRank = null;
        StaticInfo.RaceSecret = null;
        StaticInfo.RaceTime = 0.0;
        StaticInfo.RaceOpen = false;
        // The notice and message lists get new empty ArrayLists instead of null, so code that adds
        // to them later needs no null check.
        StaticInfo.noticeList = new System.Collections.ArrayList();
        StaticInfo.noticeTitleList = new System.Collections.ArrayList();
        StaticInfo.systemMessagesList = new System.Collections.ArrayList();
        StaticInfo.isOnceNotice = true;
        StaticInfo.windown = null;
        StaticInfo.noticeManage = null;
        //worldBoss
        StaticInfo.worldBossLevelDifficulty = null;
        StaticInfo.worldBossCallBackHp = 0;
        StaticInfo.worldBossCurHp = 0;
        StaticInfo.worldBossHp = 0;
        StaticInfo.worldBossDef = 0;
        StaticInfo.worldBossKillName = null;
        StaticInfo.worldBossEndGame = false;
        StaticInfo.worldBossResurgence = false;
        StaticInfo.worldBossBeginAnim = false;
        StaticInfo.compareHeadIcon = null;

        StaticInfo.FirstRecharge = null;
        StaticInfo.LuckyDraw = null;
        StaticInfo.OnlineGift = null;
        //成就
        StaticInfo.AchievementData = null;
        //SidMiss
        StaticInfo.ChallengeTools = null;
        StaticInfo.ChallengeRandomTools = null;
        StaticInfo.ChallengeRandomTasks = null;
        StaticInfo.ChallengeHelpInfo = null;
        StaticInfo.IsMyFriendHelp = 0;
        StaticInfo.ChallengeAddition = 0;
        //积分系统
        StaticInfo.carScore = 0;
        StaticInfo.grilScore = 0;
        StaticInfo.titleScore = 0;
        StaticInfo.cardScore = 0;
        StaticInfo.N2OScore = 0;
        StaticInfo.PerformanceScore = 0;
        //全局变量
        StaticInfo.isCallBackGrobal_diamond = false;
        StaticInfo.isCallBackGrobal_gold = false;

        #endregion

        // Removes the scene object named "PlayerGuide" together with its children.
        Destroy(GameObject.Find("PlayerGuide"));

        // Returnevent runs after all the static state above is reset, so its handlers see the
        // cleared values. It is nulled right away, so a second Exit does not run it again.
        if (Returnevent != null) {
            Returnevent();
            Returnevent = null;
        }

        // Textures and prefab caches are cleared only after Returnevent, so its handlers can still
        // reach them.
        TextureManager.ShareTextureManager.Clear();

        UIPrefabManager.share.Clear();

        // LoadLevel does not end this method: the socket close and the flags below still run in
        // this call before the new scene takes over.
        Application.LoadLevel("Depot");
        CSocketNetwork.sharedNetwork.Close();
        // Marks the SDK callback side as logged out and records Login as the current UI scene
        // type.
        BrivoRix.Unity3d.SdkU3dCallbackMessage.isLoginout = true;
        UISkipScript.curSceneType = UISkipScript.Type.Login;
    }
}
