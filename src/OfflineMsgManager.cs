/*
 * Reacts to server result codes and tears down a session. DoOtherErrorResult logs a message for
 * each code and, through CreateOfflineMessageUI, pauses the game, hides the gaming panel and loads
 * an OfflineMessageUI prefab under the UI anchor. Exit closes the socket, disables cameras, clears
 * caches and network centres, resets most StaticInfo state to defaults, and loads the Depot scene
 * with the login scene type set. ShowTipWindow loads a dismissable TipWindowUI holding the given
 * text. Both UI paths read StaticInfo.brain, which Exit sets to null, so they need a live brain.
 */
using UnityEngine;
using System.Collections;

public class OfflineMsgManager
{
	/// <summary>
	/// Created on the first read of Instance and reused after that.
	/// </summary>
	private static OfflineMsgManager instance;

	private bool isTest=true;//开发测试阶段显示错误代码，为false时，不显示

	public static OfflineMsgManager Instance {
		get {
			if (instance == null) {
				instance = new OfflineMsgManager ();
			}
			return instance;
		}
	}


	public void DoOtherErrorResult(int resultCode)
	{
		// Codes 18 to 21 always show the offline UI and each logs its own message. Any other code
		// logs a generic message and shows the UI only while isTest is true.
		if (resultCode == 18) {
			CreateOfflineMessageUI (resultCode);
			Debug.LogError("秘钥为null");
		}
		else if(resultCode==19)
		{
			CreateOfflineMessageUI (resultCode);
			Debug.LogError("秘钥为错误");
		}
		else if(resultCode==20)
		{
			CreateOfflineMessageUI (resultCode);
			Debug.LogError("上传数据作假，请正常游戏，否则封号");
		}
		else if(resultCode==21)
		{
			CreateOfflineMessageUI (resultCode);
			Debug.LogError("上传数据频率过快");
		}
		else
		{
			// With isTest false, an unrecognised code leaves the game running with no UI, because
			// pausing only happens inside CreateOfflineMessageUI.
			if (isTest) {
				CreateOfflineMessageUI (resultCode);
			}
			Debug.LogError("通过检测点其他异常");
		}
	}



	/// <summary>
	/// Pausing and hiding the gaming panel happen synchronously, before the prefab load, so play
	/// stops even if the load returns null or finishes later.
	/// </summary>
	void CreateOfflineMessageUI (int resultCode)
	{
		//设置游戏暂停
		OfflinePauseGame ();
		//隐藏游戏界面
		Transform parent = StaticInfo.brain.uiLogic.uiPrefabsAnchor.transform;
		StaticInfo.brain.uiLogic.GamingPanel.SetActive (false);
		
		NetWorkTool.LoadPrefab ("OfflineMessageUI", (GameObject go) => {
			// A null prefab leaves the game paused with the gaming panel hidden and nothing shown.
			if (go != null) {
				go.transform.parent = parent;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				// The code text is set only under isTest, and only when the prefab carries an
				// OfflineMessageBtnManager.
				if(isTest)
				{
					OfflineMessageBtnManager omb=go.GetComponent<OfflineMessageBtnManager> ();
					if(omb)
					{
						omb.SetErrorCodeInfo(resultCode.ToString());
					}
				}
			}
		});
	}

	void OfflinePauseGame ()
	{
		// Only sets the flag; pausing takes effect only in code that reads StaticInfo.IsPauseGame.
		StaticInfo.IsPauseGame = true;
	}

	public void Exit () {
//		改变游戏设置
		CSocketNetwork.sharedNetwork.Close ();
		// Every active Camera found is disabled rather than destroyed.
		Object[] cameras = (Object.FindObjectsOfType (typeof(Camera)));
		foreach (Camera cam in cameras) {
			cam.enabled = false;
		}
		//清理车库
		UIPrefabManager.share.ClearGarage();
		// Session caches (smart-destroy handlers, friend, power, mail and server lists) are
		// cleared before the StaticInfo fields are reset.
		UISkipScript.ClearSmartDestoryHandlers ();
		MessageFriend.Friend.Clear();//清空一天的好友信息缓存
		MessagePower.Power.Clear();//清空一天的好友体力
		MessageSystem.Email.Clear ();
		Servercontrol.serverItem.Clear ();//清空服务器列表selectManager中的这个数据
		StaticInfo.isOnceNotice = true;
		StaticInfo.Setting = null;
		StaticInfo.NPCAIType = 0;

		StaticInfo.NPCAIType = 0;
		StaticInfo.IsInitUI = true;
		StaticInfo.GuideOrderIndex = 0;
		StaticInfo.GuideStep = null;
		StaticInfo.playerguideManage=null;
		StaticInfo.PlayerGuideprefab = null;
		StaticInfo.InitUserWeaponList = null;
		StaticInfo.InitConfigurationWeaponList = null;
		StaticInfo.InitWeaponUpgradeInfo = null;
		StaticInfo.ArenaVerify = string.Empty;
		StaticInfo.HurricaneVerify = string.Empty;
		StaticInfo.challengeVerify = string.Empty;
		//进入游戏之前
		NetWorkDialyBouns.DefaultCenter().Clean();
		NetWorkLevel.DefaultCenter().Clean();
		NetWorkTreasure.DefaultCenter().Clean();
		NetWorkEndless.DefaultCenter().Clean();
		NetWorkFriend.DefaultCenter().Clean();
		NetWorkArena.DefaultCenter().Clean();
		NetWorkDailyTask.DefaultCenter().Clean();
		NetWorkGaming.DefaultCenter().Clean();
		PushListen.Clean();
		StaticInfo.Setting = null;
		MainLineTaskStatic.isMainLineGuide = false;
		StaticInfo.GamingMusicSource = null;
		// The music name is restored to a default string rather than set to null, unlike most
		// fields around it.
		StaticInfo.GamingPlayMusicName = "level music2";
		StaticInfo.IsStand_alone = false;
		StaticInfo.IsFirstPassLevel = false;
		// From this point brain is null, so ShowTipWindow, or DoOtherErrorResult with a code that
		// shows UI, would dereference null until brain is set again.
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
		
		// Game mode, scene type and camera type return to their defaults.
		StaticInfo.GameModel = StaticInfo.ModelType.Common;
		StaticInfo.GameSceneType = StaticInfo.SceneType.China;
		StaticInfo.CameraType = 0;
		
		MessageNewManager.Email.Clear();//清空系统邮件标志数为0
		StaticInfo.SelectLevelIndex = 0;
		
		// The guide level index resets to 2000, not 0.
		StaticInfo.GuideLevelIndex = 2000;
		
		StaticInfo.DailyTaskNum = 0;
		StaticInfo.TaskNum = 0;
		StaticInfo.Achievement = 0;
		
		StaticInfo.IsBeginOperationStatus = false;
		StaticInfo.IsBeginEffectCamera = false;
		StaticInfo.GameTime = 0.0f;
		StaticInfo.IsPauseGame = false;
		
		StaticInfo.CurrentPlayerID = null;
		StaticInfo.PlayerSkinID = 0;
		StaticInfo.PlayerHeadID = null;
		StaticInfo.CurrentCarN2O = null;
		
		StaticInfo.bossHitMessage = null;
		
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
		StaticInfo.RaceTime = 0;
		StaticInfo.RaceOpen = false;

		// The notice lists are replaced with new empty ArrayLists rather than null, so any later
		// reader finds them empty.
		StaticInfo.noticeList = new System.Collections.ArrayList ();
		StaticInfo.noticeTitleList = new System.Collections.ArrayList ();
		StaticInfo.systemMessagesList = new System.Collections.ArrayList ();
		StaticInfo.isOnceNotice = true;
		StaticInfo.windown = null;
		StaticInfo.noticeManage = null;

		StaticInfo.worldBossLevelDifficulty = null;
		StaticInfo.worldBossCallBackHp = 0;
		StaticInfo.worldBossCurHp = 0;
		StaticInfo.worldBossHp = 0;
		StaticInfo.worldBossDef  = 0;
		StaticInfo.worldBossKillName = null;
		StaticInfo.worldBossEndGame = false;
		StaticInfo.worldBossResurgence = false;
		StaticInfo.worldBossBeginAnim = false;

		StaticInfo.compareHeadIcon = null;

		StaticInfo.FirstRecharge = null;
		StaticInfo.LuckyDraw = null;
		StaticInfo.OnlineGift = null;
		StaticInfo.AchievementData = null;

		// Challenge
		StaticInfo.ChallengeTools = null;
		StaticInfo.ChallengeRandomTools = null;
		StaticInfo.ChallengeRandomTasks = null;
		StaticInfo.ChallengeHelpInfo = null;
		StaticInfo.IsMyFriendHelp = 0;
		StaticInfo.ChallengeAddition = 0f;
		StaticInfo.carScore = 0;
		StaticInfo.grilScore = 0;
		StaticInfo.titleScore = 0;
		StaticInfo.cardScore = 0;
		StaticInfo.N2OScore = 0;
		StaticInfo.PerformanceScore = 0;

		StaticInfo.isCallBackGrobal_diamond = false;
		StaticInfo.isCallBackGrobal_gold = false;

		// The scene object named PlayerGuide is destroyed, then the texture and UI prefab caches
		// are cleared.
		Object.Destroy (GameObject.Find("PlayerGuide"));
		TextureManager.ShareTextureManager.Clear ();//清空图片管理
		UIPrefabManager.share.Clear ();
		
		// Application.LoadLevel finishes the switch at the end of the frame, so the lines after it
		// still run in this call: they close the socket again, flag the SDK logout and set the
		// scene type to Login.
		Application.LoadLevel ("Depot");
		CSocketNetwork.sharedNetwork.Close ();
		BrivoRix.Unity3d.SdkU3dCallbackMessage.isLoginout = true;
		UISkipScript.curSceneType = UISkipScript.Type.Login;
	}

	public void ShowTipWindow(string showText)
	{
		CreateTipWindowUI (showText);
	}


	/// <summary>
	/// Unlike the offline UI, this path neither pauses nor hides the gaming panel; the window stays
	/// up until its button is clicked.
	/// </summary>
	void CreateTipWindowUI (string showText)
	{
		Transform parent = StaticInfo.brain.uiLogic.uiPrefabsAnchor.transform;		
		NetWorkTool.LoadPrefab ("TipWindowUI", (GameObject go) => {
			if (go != null) {
				go.transform.parent = parent;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				// Only the first UILabel and the first UIButton found in the prefab's hierarchy
				// are used.
				UILabel label=go.GetComponentInChildren<UILabel>();
				if(label!=null)
				{
					label.text=showText;
				}
				UIButton btn =go.GetComponentInChildren<UIButton>();
				if(btn!=null)
				{
					EventDelegate.Add (btn.onClick, delegate() {
						// Unity's equality reports a destroyed window as null, so Destroy is
						// skipped once the window is gone.
						if(go!=null)
							Object.Destroy(go);
					});
				}
			}
		});
	}
}
