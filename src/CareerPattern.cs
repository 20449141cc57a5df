/*
 * Runs a career level: it reads the selected level's data, creates the player, and sets up either
 * the guide flow or one or more missions through CareerMission. Its per-frame work is split
 * between Update, which extends the road and ends guide levels or ranks cars on mission levels,
 * and AloneBossUpdate, which lays road and drives the boss through Ready, ComeOn, Invincible,
 * Impact and Common. Boss levels lay road in one of two ways: by the DIY road logic when the boss
 * is there from the start, or by a straight road whose piece names come from a small common/tunnel
 * state machine in RoadRand. Init must run before either update method, since it fills
 * modelLevelData and the mission objects they read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CareerPattern : GamePattern
{
	CarControl carContorl;
	StoryScript story;
	CreateRoad createRoad;
	ModelLevelData modelLevelData;
	CareerMission cMission;
	GameObject bossObj;
	GameObject tempStorySystem;

	/// <summary>
	/// Seconds counted in the Ready phase; it grows from zero up to 1.0 in step 0 and again in step
	/// 2.
	/// </summary>
	float aloneCDTime;
	/// <summary>
	/// Step within the Ready phase, advanced from 0 to 2 by AloneBossUpdate.
	/// </summary>
	int aloneOrderID;
	string randStraightRoadName = string.Empty;
	bool isInitStraightRoad;
	
	/// <summary>
	/// Pieces left before the road type in RoadRand changes; ChangeRandRoadType refills it, except
	/// for ExcessiveTunnel, which leaves it as it is.
	/// </summary>
	int randRoadCount;
	/// <summary>
	/// Tells the ExcessiveTunnel step which way it leads: true goes on into Tunnel, false goes back
	/// to Common.
	/// </summary>
	bool inAndOutTunnel = true;
	RandRoadType curRandRoadType;
	string randRoadCommonName = string.Empty;
	bool isInitRandRoad = true;

	enum RandRoadType
	{
		Common,
		Tunnel,
		ExcessiveTunnel
	}
	
	public enum AloneBossStatus
	{
		Ready,
		ComeOn,
		Common,
		Invincible,
		Impact
	}

	public bool isGuideLevel { get; set; }

	/// <summary>
	/// Takes the level from StaticInfo.SelectLevelIndex and marks it a guide level when that index
	/// equals GuideLevelIndex; the player must exist before InitCallBack, which sets fields on
	/// carContorl.
	/// </summary>
	public void Init(Brain brain, CreateRoad createRoad)
	{
		this.brain = brain;
		this.createRoad = createRoad;
		
		modelLevelData = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
		if(StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex){
			isGuideLevel = true;
		}else{
			isGuideLevel = false;
		}
		
		//创建Player
		brain.CreatePlayer(2, 0);
		carContorl = brain.carContorl;

		//初始化界面
		InitCallBack();
	}

	void InitCallBack()
	{
		StaticInfo.CurrentPlayerID = string.Empty;
		StaticInfo.IsBeginEffectCamera = true;
		StaticInfo.IsBeginOperationStatus = false;
		CloseSmallMapLogic();

		// Only GetFirst stages run the 3-2-1 countdown. Other stages start already moving at
		// speed 50.
		if(modelLevelData.MissionType[0] != (int)CareerMission.MissionType.GetFirst){
			carContorl.isExecuteBegin321 = false;
			carContorl.speed = 50;
		}else{
			carContorl.isWaitBegin321 = true;
			carContorl.isExecuteBegin321 = true;
			brain.CreateOriginPoint(5);
		}
		
		// Collider missions get their NPCs from CreateByColliderNpc; every other first mission
		// type loads NPC data by level index.
		if(modelLevelData.MissionType[0] != (int)CareerMission.MissionType.Collider){
			brain.InitCreateNpcData(StaticInfo.SelectLevelIndex.ToString());
		}else{
			brain.CreateByColliderNpc();
		}
		// A far end point keeps the z check in Update from firing; guide levels and distance
		// missions replace it below.
		brain.endPointPos = 1000000;
		
		if(isGuideLevel){ //新手关卡
			StaticInfo.IsBeginEffectCamera = false;
			StaticInfo.IsBeginOperationStatus = true;

			GameObject obj = GameObject.Instantiate(Resources.Load("Game/GuideLevelConf")) as GameObject;
			GuideLevelConf conf = obj.GetComponent<GuideLevelConf>();
			conf.brain = brain;
			conf.createObj = brain.createObj;
			conf.taskForm = brain.uiLogic.CreateMissionTip(1);
			// Only the text before the first '-' of the first gaming tip is shown on a guide
			// level.
			string[] arr = modelLevelData.MissionGamingTip[0].Split('-');
			conf.taskForm.AddText(arr[0], string.Empty, string.Empty);
			conf.taskForm.SetValue(String.Empty, 0);
			brain.endPointPos = modelLevelData.MissionEndModelValue;

			brain.createObj.isCreateSceneObj = false;
			brain.uiLogic.infoUIManage.GamingMove.Play();
			NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameFront, 
			                                 new EventDelegate.Callback(GuideGame), true, "NewbiePoint");
		}else{ //其它关卡
			int tipNum = modelLevelData.MissionType.Length;
			brain.careerMission = new CareerMission(brain, this);
			cMission = brain.careerMission;
			brain.uiLogic.infoUIManage.MyGamingBegin = brain.uiLogic.CreateMissionTip(tipNum);
			brain.careerMission.missionCount = tipNum;
			brain.careerMission.missionName = new string[tipNum];
			brain.careerMission.lostMissionName = new string[tipNum];
			brain.careerMission.modelLevelData = modelLevelData;
			
			brain.careerMission.gamingMissTip = new Dictionary<int, string[]>();
			for(int i = 0; i < modelLevelData.MissionGamingTip.Length; i++){
				string[] arr = modelLevelData.MissionGamingTip[i].Split('-');
				brain.careerMission.gamingMissTip.Add(i, arr);
			}
			
			// With several missions, MissionEndMode picks how they end: 0 gives a time limit and 1
			// a distance, which becomes the end point and gets a small map. Any other value sets
			// no end type.
			if(tipNum > 1){
				for(int i = 0; i < modelLevelData.MissionType.Length; i++){
					brain.careerMission.InitMission(brain, modelLevelData.MissionUseID[i], modelLevelData.MissionType[i]);
				}

				if(modelLevelData.MissionEndMode == 0){
					brain.careerMission.curMissionType = CareerMission.MoreMissionType.MoreTime;
					brain.careerMission.InitMoreMissionTime(modelLevelData.MissionEndModelValue);
				}else if(modelLevelData.MissionEndMode == 1){
					brain.careerMission.curMissionType = CareerMission.MoreMissionType.MoreDis;
					brain.endPointPos = modelLevelData.MissionEndModelValue;
					brain.careerMission.CreateLitterMap();
				}
			}else if(modelLevelData.MissionType.Length > 0){
				brain.careerMission.curMissionType = CareerMission.MoreMissionType.Only;
				brain.careerMission.InitMission(brain, modelLevelData.MissionUseID[0], modelLevelData.MissionType[0]);
			}
			brain.careerMission.InitMissionConnect();
			
			brain.StartCoroutine(IMissionGuideTip());
			// A level that starts with a boss builds its road with the DIY logic and returns
			// early, so the career road below is never built and isCreateSceneObj is left as it
			// was.
			if(IsTriggerBeginAloneBoss()){
				CreateRoadLogic();
				CreateRoadLogic();
				return;
			}else{
				brain.createObj.isCreateSceneObj = true;
			}
		}
		
		//创建初始道路
		brain.createRoad.CreateCareerRoad();
		brain.createRoad.CreateCareerRoad();
	}

	/// <summary>
	/// Checks once per frame until GamingMusicSource is set, then shows the mission tip once and
	/// stops. The tip's callback pauses the game and opens a dialogue whose own callback,
	/// CommonGame, resumes it.
	/// </summary>
	IEnumerator IMissionGuideTip()
	{
		while(true){
			if(StaticInfo.GamingMusicSource == null){
				yield return 0;
			}else{
				cMission.ShowMissionGuideTip(
					delegate
					{
						StaticInfo.IsPauseGame = true;
						NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameFront, 
						                                 new EventDelegate.Callback(CommonGame), true, "NewbiePoint");
					}
				);
				break;
			}
		}
	}
	/// <summary>
	/// When InitCallBack chose the countdown, the start animation runs as a coroutine with the
	/// value 5; otherwise the plain start plays. Either way the game is unpaused afterwards.
	/// </summary>
	void CommonGame()
	{
		carContorl.isWaitBegin321 = false;
		if(carContorl.isExecuteBegin321){
			brain.StartCoroutine(brain.uiLogic.infoUIManage.MyGamingBegin.PlayStart(5));
		}else{
			brain.uiLogic.infoUIManage.MyGamingBegin.PlayStart();
		}
		StaticInfo.IsPauseGame = false;
	}
	void GuideGame()
	{
		StaticInfo.IsPauseGame = false;
	}

	/// <summary>
	/// The prefab is loaded once and cached in tempStorySystem, and each call creates a new
	/// instance under the gaming panel. The game stays paused until the story's delegate handles
	/// it, and the story is given the one-based level number.
	/// </summary>
	public void SetStoryTalk(string StartStyle, StoryScript.StoryDelegate storyDelegate)
	{
		if(tempStorySystem == null){
			tempStorySystem = Resources.Load("UI/StorySystem/StorySystem") as GameObject;
		}
		GameObject storyObj = GameObject.Instantiate(tempStorySystem) as GameObject;
		storyObj.transform.parent = brain.uiLogic.GamingPanel.transform;
		storyObj.transform.localScale = brain.uiLogic.GamingPanel.transform.localScale;
		storyObj.transform.position = brain.uiLogic.GamingPanel.transform.position;
		story = storyObj.GetComponent<StoryScript>();
		story.storyDelegate = storyDelegate;
		StaticInfo.IsPauseGame = true;
		story.CreateStoryTalk(StartStyle, brain.curLevelIndex + 1);
	}
	
	public void Update()
	{
		// Fetched from brain on every frame, so nothing runs until the player car exists.
		carContorl = brain.carContorl;
		if(carContorl == null){
			return;
		}
		brain.createRoad.CreateCareerRoad();
		
		if(!brain.isGameEnd){
			SmallMapTimeLogic();
			brain.SmallMapLogic();
			
			if(isGuideLevel){
				if(brain.createObj.isCreateSceneObj){
					brain.createObj.CareerPatternCreateObj(true);
				}

				if(StaticInfo.IsBeginOperationStatus){
					brain.curGameTime += Time.deltaTime;
					brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
				}
				
				// A guide level ends as soon as the player's z passes endPointPos, which
				// InitCallBack set from MissionEndModelValue.
				if(brain.carContorl.transform.position.z > brain.endPointPos){
					brain.isGameEnd = true;
					brain.uiLogic.CareerPatternEnd(UILogic.EndPanelType.Common, true);
					Time.timeScale = 1.0f;
				}
			}else{
				if(cMission != null){
					cMission.MissionUpdate();
				}
			
				if(brain.careerMission.isExecuteMission){
					brain.createObj.CareerPatternCreateObj(true);
					
					if(StaticInfo.IsBeginOperationStatus){
						brain.curGameTime += Time.deltaTime;
					}

					// Ranking is redone every third frame. After sorting, the player's index plus
					// one is its rank: at index 0 the rank is 1.
					if(Time.frameCount % 3 == 0){
						if(brain.rankingCarList.Count > 1){
							brain.rankingCarList.Sort();
							for(int i = 0; i < brain.rankingCarList.Count; i++){
								if(brain.rankingCarList[i].Equals(brain.carContorl.carRanking)){
									brain.playerRankNum = i + 1;
									if(brain.uiLogic.infoUIManage.RankingTitle != null){
										brain.uiLogic.infoUIManage.RankingTitle.SetMyRank(brain.playerRankNum);
									}
									break;
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Set only by IsTriggerBeginAloneBoss and never cleared, so once true it keeps AloneBossUpdate
	/// on the DIY road path.
	/// </summary>
	bool isBeginAloneBoss { get; set; }
	bool isEndAloneBoss { get; set; }
	BossControl bossControl { get; set; }

	//是否已经触发Boss开始
	bool IsTriggerBeginAloneBoss()
	{
		if(modelLevelData.ShowAloneBoss == 1){ //来个Boss
			isBeginAloneBoss = true;
		}
		if(isBeginAloneBoss){
			InitNetBossModel();
			return true;
		}
		return false;
	}

	/// <summary>
	/// ShowAloneBoss 2 puts the boss at the end of the level. Setting isInitStraightRoad makes
	/// CreateStraightRoad pick a fresh piece name on its first call.
	/// </summary>
	public bool IsTriggerEndAloneBoss()
	{
		if(modelLevelData.ShowAloneBoss == 2){ //来个Boss
			isEndAloneBoss = true;
			isInitStraightRoad = true;
		}
		if(isEndAloneBoss){
			InitAloneBossModel();
			return true;
		}
		return false;
	}
	
	public AloneBossStatus curAloneBossStatus { get; set; }
	
	void InitAloneBossModel()
	{
		CommonalityInitBoss();
		brain.uiLogic.infoUIManage.setWinNoMoveObj(true, 2);
	}
	void InitNetBossModel()
	{
		CommonalityInitBoss();
	}
	/// <summary>
	/// The boss object is created but kept hidden until the ComeOn state turns it on and
	/// initializes it.
	/// </summary>
	void CommonalityInitBoss()
	{
		StaticInfo.GameModel = StaticInfo.ModelType.AloneBoss;
		curAloneBossStatus = AloneBossStatus.Ready;
		brain.createObj.InitBossCreateData();
		brain.uiLogic.infoUIManage.GamingProgress.InitNuqi();
		brain.uiLogic.infoUIManage.OpenTime(false);
		bossObj = brain.CreateBossNotInit();
		bossObj.SetActive(false); //先把Boss给隐藏掉
	}

	public void AloneBossUpdate()
	{
		// A start boss keeps building DIY road; an end boss uses the endless straight road.
		if(isBeginAloneBoss){
			CreateRoadLogic();
		}else{
			CreateStraightRoad();
		}
		
		carContorl = brain.carContorl;
		if(brain.carContorl.carStatus.curStatus != (int)CarStatus.status.Die){
			brain.createObj.BossPatternCreateObj();
		}
		if(cMission != null){
			cMission.AloneBossMissionUpdate();
		}

		switch(curAloneBossStatus){
		case AloneBossStatus.Ready:			
			// Ready runs in steps: wait 1 second, attach BossPlayingMethod and reset the timer,
			// pass through step 1 for a frame, then wait another second before ComeOn.
			switch(aloneOrderID){
			case 0:
				aloneCDTime += Time.deltaTime;
				carContorl.isBossComeOnNotClickBtn = true;
				if(aloneCDTime >= 1.0f){
					BossPlayingMethod bossPlayMethod = carContorl.gameObject.AddComponent<BossPlayingMethod>();
					bossPlayMethod.carControl = carContorl;
					carContorl.bossPlay = bossPlayMethod;
					aloneCDTime = 0;
					aloneOrderID++;
				}
				break;
				
			case 1:
				aloneOrderID++;
				break;
				
			case 2:
				aloneCDTime += Time.deltaTime;
				if(aloneCDTime >= 1.0f){
					curAloneBossStatus = AloneBossStatus.ComeOn;
				}
				break;
			}
			break;
			
		// Runs for a single frame: it shows the boss, loads its data from AloneBossID, sets up the
		// anger button and HP bar from the boss, then moves to Invincible.
		case AloneBossStatus.ComeOn:
			bossObj.SetActive(true);
			brain.BaseCreateBoss(bossObj);
			brain.bossControl.InitAloneBossData(modelLevelData.AloneBossID);
			bossControl = brain.bossControl;
			
			brain.uiLogic.InitShowAngerBtn((int)brain.bossControl.QTEAngerCDTime);
			brain.uiLogic.InitBossHp((int)brain.bossControl.carHp, (int)brain.bossControl.carMaxHp);
			
			curAloneBossStatus = AloneBossStatus.Invincible;
			break;
			
		case AloneBossStatus.Invincible:			
			CheckBossIsTriggerCar();
			break;
			
		// Steers the player left each frame until wheelID reaches 0, then hands over to Common.
		case AloneBossStatus.Impact:
			carContorl.OnlyTurnLeft();
			if(carContorl.wheelID == 0){
				curAloneBossStatus = AloneBossStatus.Common;
			}
			break;
		case AloneBossStatus.Common: //共通部分
			if(brain.bossControl != null && brain.bossControl.curBeginType == BossControl.BeginType.Common){
				NewbieTool.CreatePlayingMethodTipFactory(10);
			}
			// A win needs the boss dead with HP at or below zero and the player more than 10 units
			// ahead of it on z, so a player just behind a dead boss does not win yet.
			if(!brain.isGameEnd && brain.bossControl.isBossDie && brain.bossControl.carHp <= 0){
				if(brain.carContorl.transform.position.z > brain.bossControl.transform.position.z + 10){
					brain.isGameEnd = true;
					brain.uiLogic.CareerPatternEnd(UILogic.EndPanelType.CertainlyWin, true);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Waits 1.2 seconds of scaled time before ending the game as a sure win.
	/// </summary>
	IEnumerator IEndGame()
	{
		yield return new WaitForSeconds(1.2f);
		brain.isGameEnd = true;
		brain.uiLogic.CareerPatternEnd(UILogic.EndPanelType.CertainlyWin, true);
	}
	
	void CheckBossIsTriggerCar()
	{
		if(carContorl == null || bossControl == null){
			return;
		}
		// A negative gap also counts, so this fires whenever the player is less than 20 units
		// ahead of the boss or anywhere behind it.
		if(carContorl.transform.position.z - bossControl.transform.position.z < 20){
			StaticInfo.GamingMusicSource.PlayEffect(42);
			curAloneBossStatus = AloneBossStatus.Impact;
		}
	}

	void CreateStraightRoad()
	{
		if(isInitStraightRoad){
			randStraightRoadName = RoadRand();
			isInitStraightRoad = false;
		}
		// A new name is drawn each time CreateForeverStraightRoad returns true; until then the
		// same name is passed again.
		if(createRoad.CreateForeverStraightRoad(randStraightRoadName)){
			randStraightRoadName = RoadRand();
		}
	}

	/// <summary>
	/// Cycles Common, transition, Tunnel, transition, Common. With a common count of 4, four calls
	/// return the common name, the count falling 4, 3, 2, 1, 0. Then one call returns "M_S_SD" and
	/// enters Tunnel with count 2. Two calls return "M_S_05", then "M_S_SD" again, and a new common
	/// name and count are drawn.
	/// </summary>
	public string RoadRand()
	{
		string str = string.Empty;
		// The first call starts in Common and draws the common piece name.
		if(isInitRandRoad){
			if(isInitStraightRoad){
				ChangeRandRoadType(RandRoadType.Common);
			}else{
				ChangeRandRoadType(RandRoadType.Common);
			}
			randRoadCommonName = brain.createRoad.SetDIYRoadOdds(100, 0);
			isInitRandRoad = false;
		}
		switch(curRandRoadType){
		case RandRoadType.Common:
			if(randRoadCount <= 1){
				inAndOutTunnel = true;
				ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
			}
			randRoadCount--;
			str = randRoadCommonName;
			break;

		case RandRoadType.Tunnel:
			if(randRoadCount <= 1){
				inAndOutTunnel = false;
				ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
			}
			randRoadCount--;
			str = "M_S_05";
			break;

		case RandRoadType.ExcessiveTunnel:
			str = "M_S_SD";
			if(inAndOutTunnel){
				ChangeRandRoadType(RandRoadType.Tunnel);
			}else{
				ChangeRandRoadType(RandRoadType.Common);
				randRoadCommonName = brain.createRoad.SetDIYRoadOdds(100, 0);
			}
			break;
		}
		return str;
	}
	
	void ChangeRandRoadType(RandRoadType type)
	{
		curRandRoadType = type;
		switch(type){
		case RandRoadType.Common:
			// Integer Random.Range excludes its upper bound, so a common run is 4 to 7 pieces and
			// a tunnel run is always 2.
			randRoadCount = UnityEngine.Random.Range(4, 8);
			break;
		
		case RandRoadType.Tunnel:
			randRoadCount  = UnityEngine.Random.Range(2, 3);
			break;
		
		case RandRoadType.ExcessiveTunnel:
			break;
		}
	}

	
	/// <summary>
	/// InitDIYRoadLogic is called before every CreateDIYRoad, so each call sets up the DIY road
	/// logic again before building.
	/// </summary>
	void CreateRoadLogic()
	{
		brain.createRoad.InitDIYRoadLogic();
		brain.createRoad.CreateDIYRoad();
	}
	
	public CarControl GetPlayerControl()
	{
		return carContorl;
	}
	public List<CarControl> GetNpcList()
	{
		// Returns null, so callers get no NPC list from this pattern.
		return null;
	}
}
