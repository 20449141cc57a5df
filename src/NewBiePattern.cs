/*
 * Scripts the tutorial race as a chain of modes. Init places the player and a guide NPC on
 * straight road, and the Common mode runs until the player reaches the guide config's distance. A
 * dialog then switches to the Boss mode, which steps a boss through the states Ready, ComeOn and
 * Common. Once the boss is dead and the player is 20 units past it, a success dialog leads to
 * EndWait and a scene change. Helper timers and state machines for attack waves, boss health,
 * end-game NPC escort and random road selection share fields such as bossDieTime and
 * randRoadCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBiePattern : GamePattern
{
	/// <summary>
	/// Boss stages stepped by AloneBossUpdate. CheckBossIsTriggerCar sets Impact.
	/// </summary>
	public enum AloneBossStatus
	{
		Ready,
		ComeOn,
		Common,
		Invincible,
		Impact
	}

	/// <summary>
	/// Stages of the end-game escort. ChangeEndGameNpcLogic handles the setup of each stage and
	/// EndGameNpcUpdate the per-frame work.
	/// </summary>
	private enum EndGameNpcLogic
	{
		NotBegin,
		Init,
		In,
		Wait
	}

	public enum NewBieModel
	{
		Common,
		Boss,
		DisposeAiNpc,
		EndWait
	}

	/// <summary>
	/// The random road cycle runs common pieces, then a transition piece, then tunnel pieces, then
	/// a transition piece again.
	/// </summary>
	private enum RandRoadType
	{
		Common,
		Tunnel,
		ExcessiveTunnel
	}

	private NewBiePattern.NewBieModel curNewBieModel;

	private CarControl carContorl;

	private BossControl bossControl;

	private GuideLevelConf guideLevelConf;

	private NpcControl newBieNpc;

	private CreateRoad createRoad;

	public bool isCreateEditRoad;

	private bool isCreateAcceleratingRibbon = true;

	private bool isOnlyOpenCamera = true;

	private float aloneCDTime;

	private int aloneOrderID;

	/// <summary>
	/// The number of attack-NPC waves CreatePlaneLogic allows before it sets isChangeBossHp.
	/// </summary>
	private int maxShowOrder = 2;

	private bool isChangeBossHp;

	private bool InitBossGuideEnd = true;

	/// <summary>
	/// Shared by BossGuideEndLogic and BossOrderLogic. Whichever of them sets it last controls when
	/// the boss's HP is forced to 0.
	/// </summary>
	private float bossDieTime;

	private bool isCreateOnly = true;

	/// <summary>
	/// The first attack wave lasts 8.5 seconds. Later waves are reset to 7.5 seconds.
	/// </summary>
	private float dieAtkNpcTime = 8.5f;

	private float delayedCreateNpcTime;

	private GameObject planeObj;

	private NewBiePattern.EndGameNpcLogic curEndGameNpcLogic;

	private int randRoadCount;

	private string randRoadCommonName = string.Empty;

	private NewBiePattern.RandRoadType curRandRoadType;

	private bool inAndOutTunnel = true;

	private bool isInitRandRoad = true;

	public NewBiePattern.AloneBossStatus curAloneBossStatus
	{
		get;
		set;
	}

	/// <summary>
	/// Places the player in lane 2 at z 0 and the guide NPC "Rico", and shows the player in 2nd
	/// place. The guide config must set endPointPos before CreateLitterMap, because the map is
	/// built from that distance. Two straight pieces are laid in advance, and small-map logic stays
	/// off until BeginGame.
	/// </summary>
	public override void Init(Brain brain)
	{
		this.brain = brain;
		this.createRoad = brain.createRoad;
		this.carContorl = brain.carContorl;
		brain.CreatePlayer(2, 0f);
		brain.createObj.isCreateSceneObj = false;
		brain.carContorl.carWeaponProperty = new CarWeaponProperty(4000f, CarWeaponProperty.ShowType.LaserGun);
		brain.InitCreateNpcData(StaticInfo.SelectLevelIndex.ToString());
		StaticInfo.Setting.pn.nickName = "我";
		this.newBieNpc = brain.CreateCareerAINPC(0, 3, 0f, "Rico");
		this.newBieNpc.carMaxHp = 5000f;
		this.newBieNpc.def = 100f;
		this.newBieNpc.maxSpeed = brain.carContorl.maxSpeed;
		brain.playerRankNum = 2;
		brain.uiLogic.infoUIManage.OpenRanking(brain.playerRankNum);
		brain.uiLogic.infoUIManage.MyGamingBegin.SetInActiveTask();
		this.guideLevelConf = NetWorkTool.CreateGameObject<GuideLevelConf>();
		GuideLevelConf.IsCameraFeature = true;
		this.guideLevelConf.Init(brain, this);
		brain.endPointPos = this.guideLevelConf.levelAnmationConfig.distance;
		this.CreateLitterMap();
		this.createRoad.CreateForeverStraightRoad("M_S_09");
		this.createRoad.CreateForeverStraightRoad("M_S_09");
		this.isCreateEditRoad = false;
		brain.isOpenOriginAndEnd = false;
		this.isSmallMapLogic = false;
		this.ChangeNewBieModel(NewBiePattern.NewBieModel.Common);
	}

	public void AnimationCallback()
	{
		this.brain.StartCoroutine(this.StartGame());
	}

	/// <summary>
	/// Pauses the game through the static flag, waits 3 seconds, then opens the opening dialog. Its
	/// callback, GuideGame, plays the movement hint.
	/// </summary>
	public IEnumerator StartGame()
	{
		StaticInfo.IsPauseGame = true;
		yield return new WaitForSeconds(3f);
		NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameFront, new EventDelegate.Callback(this.GuideGame), true, "NewbiePoint");
		yield break;
	}

	public override void Update()
	{
		switch (this.curNewBieModel)
		{
		case NewBiePattern.NewBieModel.Common:
			// In Common mode, reaching the end distance opens the dialog whose callback unpauses,
			// clears effects and switches to Boss. Until then, roads come from the career builder
			// or the M_S_09 straight piece, depending on isCreateEditRoad.
			if (!this.brain.isGameEnd)
			{
				if (this.brain.checkOriginAndEndDis >= this.brain.endPointPos)
				{
					NewbieTool.CreateDialogueFactory("2001", DialogueStatic.GameState.gameFailure, new EventDelegate.Callback(() =>
					{
						StaticInfo.IsPauseGame = false;
						this.brain.uiLogic.infoUIEffect.FalseAllEffect();
						this.ChangeNewBieModel(NewBiePattern.NewBieModel.Boss);
					}), true, "NewbiePoint");
				}
			}
			if (this.isCreateEditRoad)
			{
				this.createRoad.CreateCareerRoad();
			}
			else
			{
				this.createRoad.CreateForeverStraightRoad("M_S_09");
			}
			break;
		// The guide NPC races ahead at 2.5 times the player's top speed. When it is more than 100
		// units ahead, it is destroyed, the player's controls unlock and a dialog leads into Boss.
		case NewBiePattern.NewBieModel.DisposeAiNpc:
			if (this.newBieNpc != null && this.newBieNpc.gameObject != null)
			{
				this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 2.5f;
				if (this.newBieNpc.transform.position.z - this.brain.carContorl.transform.position.z > 100f)
				{
					this.brain.NeedDestroyObj(this.newBieNpc.gameObject);
					this.brain.carContorl.isLockBtn = false;
					NewbieTool.CreateDialogueFactory("2001", DialogueStatic.GameState.gameFront, new EventDelegate.Callback(() =>
					{
						this.ChangeNewBieModel(NewBiePattern.NewBieModel.Boss);
					}), false, "NewbiePoint");
				}
				// While the NPC shares the player's lane, it steers away. From lane 0 it goes
				// right, from the last lane it goes left, and in between it picks a side at
				// random.
				if (this.newBieNpc.wheelID == this.brain.carContorl.wheelID)
				{
					this.newBieNpc.isLockBtn = false;
					if (this.newBieNpc.wheelID < this.brain.carContorl.wheelID || this.newBieNpc.wheelID > this.brain.carContorl.wheelID)
					{
						this.newBieNpc.continuousPressWheel = false;
					}
					else if (this.newBieNpc.wheelID <= 0)
					{
						this.newBieNpc.ControlWheelRight();
					}
					else if (this.newBieNpc.wheelID >= this.newBieNpc.wheelPosX.Length - 1)
					{
						this.newBieNpc.ControlWheelLeft();
					}
					else if (UnityEngine.Random.Range(0, 2) == 0)
					{
						this.newBieNpc.ControlWheelLeft();
					}
					else
					{
						this.newBieNpc.ControlWheelRight();
					}
				}
			}
			this.createRoad.CreateForeverStraightRoad("M_S_013");
			break;
		case NewBiePattern.NewBieModel.Boss:
			this.AloneBossUpdate();
			this.createRoad.CreateForeverStraightRoad("M_S_013");
			break;
		case NewBiePattern.NewBieModel.EndWait:
			this.createRoad.CreateForeverStraightRoad("M_S_013");
			break;
		}
	}

	/// <summary>
	/// Triggers the bomb effect and death for every car that is neither the player nor an AINPC.
	/// Each such car is cast to NpcControl, so all of them must be that type.
	/// </summary>
	private void DestroyAllNpc()
	{
		for (int i = 0; i < this.brain.carLists.Count; i++)
		{
			if (this.brain.carLists[i] != null)
			{
				if (this.brain.carLists[i].carType != CarControl.CarType.Player)
				{
					if (this.brain.carLists[i].carType != CarControl.CarType.AINPC)
					{
						NpcControl npcControl = (NpcControl)this.brain.carLists[i];
						npcControl.carEffect.OpenBombEffect();
						npcControl.ChangeDieState(this.brain.carContorl, CarControl.DieStateDir.Front, CarControl.AccountType.Common, 0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Lays a ribbon in each of lanes 0 to 4 at the given z. It works on the first call only,
	/// because the flag is then cleared for good.
	/// </summary>
	private void CreateAccelerating(float z)
	{
		if (this.isCreateAcceleratingRibbon)
		{
			for (int i = 0; i < 5; i++)
			{
				this.brain.CreateAcceleratingRibbon(i, z, null);
			}
			this.isCreateAcceleratingRibbon = false;
		}
	}

	private void GuideGame()
	{
		this.brain.uiLogic.infoUIManage.GamingMove.Play();
	}

	public void CarActive(bool Active)
	{
		this.brain.carContorl.gameObject.SetActive(Active);
	}

	public GameObject GetCarContorl()
	{
		return this.brain.carContorl.gameObject;
	}

	public void SetCarSpeed()
	{
		this.brain.carContorl.speed = 220f;
	}

	public void NpcActive(bool Active)
	{
		this.newBieNpc.gameObject.SetActive(Active);
	}

	public GameObject GetAiNpcContorl()
	{
		return this.newBieNpc.gameObject;
	}

	/// <summary>
	/// Speed helpers for the guide NPC are all set relative to the player's top speed: 1.2 times
	/// here, 0.95 times in SetNpcMaxSpeed and 0.1 times in SubNpcSpeed.
	/// </summary>
	public void InitShowNpc()
	{
		this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 1.2f;
		this.newBieNpc.speed = this.newBieNpc.maxSpeed;
	}

	public void SetNpcMaxSpeed()
	{
		this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 0.95f;
	}

	public void SubNpcSpeed()
	{
		this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 0.1f;
	}

	/// <summary>
	/// Builds the guide minimap from endPointPos and tracks only the player's car on it.
	/// </summary>
	public void CreateLitterMap()
	{
		this.brain.map = new LitterMap();
		this.brain.map.CreateGuideMap(this.brain.uiLogic.GamingPanel, this.brain.endPointPos, 1);
		this.brain.carLitterMapSpeed = new CarControl[1];
		this.brain.carLitterMapSpeed[0] = this.brain.carContorl;
	}

	public void BeginGame()
	{
		this.brain.isOpenOriginAndEnd = true;
		this.isSmallMapLogic = true;
	}

	/// <summary>
	/// Stores the mode, then runs that mode's one-time setup. Common and EndWait need no setup,
	/// DisposeAiNpc boosts the cars ahead of the player and moves the guide NPC, and Boss prepares
	/// the boss stage.
	/// </summary>
	public void ChangeNewBieModel(NewBiePattern.NewBieModel type)
	{
		this.curNewBieModel = type;
		switch (this.curNewBieModel)
		{
		case NewBiePattern.NewBieModel.Common:
			break;
		case NewBiePattern.NewBieModel.DisposeAiNpc:
			for (int i = 0; i < this.brain.carLists.Count; i++)
			{
				CarControl carControl = this.brain.carLists[i];
				if (carControl != null)
				{
					// Every car ahead of the player gets 2.5 times the player's top speed, matches
					// the player's current speed, gets 5 times the player's acceleration and has
					// its controls locked. This lets those cars pull away.
					if (carControl.transform.position.z > this.brain.carContorl.transform.position.z)
					{
						carControl.maxSpeed = this.brain.carContorl.maxSpeed * 2.5f;
						carControl.speed = this.brain.carContorl.speed;
						carControl.acceleration = this.brain.carContorl.acceleration * 5f;
						carControl.isLockBtn = true;
					}
				}
			}
			this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 2.5f;
			this.newBieNpc.speed = this.brain.carContorl.speed;
			this.newBieNpc.acceleration = this.brain.carContorl.acceleration * 5f;
			this.newBieNpc.isLockBtn = true;
			// Moves the NPC out of the player's lane. With five lanes, an NPC in lane 0 goes to 1,
			// an NPC in lane 4 goes to 3, and an NPC in lane 2 goes to 3.
			if (this.newBieNpc.wheelID == this.brain.carContorl.wheelID)
			{
				if (this.newBieNpc.wheelID <= 0)
				{
					this.newBieNpc.wheelID += 1;
				}
				else if (this.newBieNpc.wheelID >= this.newBieNpc.wheelPosX.Length - 1)
				{
					this.newBieNpc.wheelID--;
				}
				else
				{
					this.newBieNpc.wheelID += 1;
				}
			}
			// An NPC behind the player is placed 15 units behind the player in its lane, so it has
			// to overtake.
			if (this.newBieNpc.transform.position.z < this.brain.carContorl.transform.position.z)
			{
				this.newBieNpc.transform.position = new Vector3(this.newBieNpc.wheelPosX[this.newBieNpc.wheelID], 0f, this.brain.carContorl.transform.position.z - 15f);
			}
			break;
		case NewBiePattern.NewBieModel.Boss:
			this.InitBossModel();
			break;
		}
	}

	private void InitBossModel()
	{
		this.CommonalityInitBoss();
	}

	/// <summary>
	/// Sets the boss stage to Ready and prepares boss spawning data. It also removes the minimap,
	/// the ranking and the timer from the screen.
	/// </summary>
	private void CommonalityInitBoss()
	{
		this.curAloneBossStatus = NewBiePattern.AloneBossStatus.Ready;
		this.brain.createObj.InitBossCreateData();
		this.brain.map.DestroyMap();
		this.brain.uiLogic.infoUIManage.CloseRanking();
		this.brain.uiLogic.infoUIManage.OpenTime(false);
	}

	/// <summary>
	/// Re-reads the player's car each frame. Boss-mode objects spawn only while the player is not
	/// dead.
	/// </summary>
	public void AloneBossUpdate()
	{
		this.carContorl = this.brain.carContorl;
		if (this.carContorl.carStatus.curStatus != (int)CarStatus.status.Die)
		{
			this.brain.createObj.BossPatternCreateObj();
		}
		switch (this.curAloneBossStatus)
		{
		case NewBiePattern.AloneBossStatus.Ready:
		{
			// With aloneOrderID at 0, the player's car gets a BossPlayingMethod component after
			// 0.2 seconds and the boss comes on. At 1 the ID moves to 2, and at 2 ComeOn follows
			// after 1 second in total.
			if (this.aloneOrderID != 0)
			{
				if (this.aloneOrderID != 1)
				{
					if (this.aloneOrderID == 2)
					{
						this.aloneCDTime += Time.deltaTime;
						if (this.aloneCDTime >= 1f)
						{
							this.curAloneBossStatus = NewBiePattern.AloneBossStatus.ComeOn;
						}
					}
				}
				else
				{
					this.aloneOrderID++;
				}
			}
			else
			{
				this.aloneCDTime += Time.deltaTime;
				if (this.aloneCDTime >= 0.2f)
				{
					BossPlayingMethod bossPlayingMethod = this.carContorl.gameObject.AddComponent<BossPlayingMethod>();
					bossPlayingMethod.carControl = this.carContorl;
					this.carContorl.bossPlay = bossPlayingMethod;
					this.aloneCDTime = 0f;
					this.curAloneBossStatus = NewBiePattern.AloneBossStatus.ComeOn;
				}
			}
			break;
		}
		// Runs for a single frame. It spawns boss 2001 80 units ahead of the player with charge
		// and eruption turned off, sets up the HP bar, shows tip 40 and moves on to Common.
		case NewBiePattern.AloneBossStatus.ComeOn:
			this.brain.CreateBoss();
			this.brain.bossControl.InitAloneBossData(2001);
			this.brain.bossControl.ChangeBeginType(BossControl.BeginType.NotIn);
			this.brain.bossControl.isAllowCharge = false;
			this.brain.bossControl.isAllowEruption = false;
			this.brain.bossControl.transform.position = new Vector3(0f, 0f, this.carContorl.transform.position.z + 80f);
			this.bossControl = this.brain.bossControl;
			this.brain.uiLogic.InitBossHp((int)this.brain.bossControl.carHp, (int)this.brain.bossControl.carMaxHp);
			NewbieTool.CreateGuideMethodTipFactory(40, new EventDelegate.Callback(() =>
			{
			}));
			this.curAloneBossStatus = NewBiePattern.AloneBossStatus.Common;
			break;
		case NewBiePattern.AloneBossStatus.Common:
			this.BossGuideEndLogic();
			this.brain.uiLogic.infoUIManage.CloseBossHp();
			if (this.brain.bossControl != null && this.brain.bossControl.curBeginType == BossControl.BeginType.Common)
			{
				NewbieTool.CreatePlayingMethodTipFactory(10, null);
			}
			// The win requires the boss to be flagged dead and its HP to be at or below 0. The
			// camera switch happens once, when the player is 5 units past the boss.
			if (!this.brain.isGameEnd && this.brain.bossControl.isBossDie && this.brain.bossControl.carHp <= 0.0)
			{
				this.brain.carContorl.DestroyAllCar();
				if (this.isOnlyOpenCamera)
				{
					if (this.brain.carContorl.transform.position.z > this.brain.bossControl.transform.position.z + 5f)
					{
						this.brain.uiLogic.GamingPanel.SetActive(false);
						this.brain.carContorl.OpenConfCamera();
						this.isOnlyOpenCamera = false;
					}
				}
				// At 20 units past the boss, the success dialog opens and the mode becomes
				// EndWait. AloneBossUpdate then stops running, so the dialog is created only once.
				if (this.brain.carContorl.transform.position.z > this.brain.bossControl.transform.position.z + 20f)
				{
					int selectLevelIndex = StaticInfo.SelectLevelIndex;
					NewbieTool.CreateDialogueFactory(selectLevelIndex.ToString(), DialogueStatic.GameState.gameSucceed, new EventDelegate.Callback(this.ReturnGame), false, "NewbiePoint");
					this.ChangeNewBieModel(NewBiePattern.NewBieModel.EndWait);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Sets the stage to Impact whenever the player is less than 20 units ahead of the boss, or
	/// anywhere behind it.
	/// </summary>
	private void CheckBossIsTriggerCar()
	{
		if (this.carContorl != null && this.bossControl != null)
		{
			if (this.carContorl.transform.position.z - this.bossControl.transform.position.z < 20f)
			{
				this.curAloneBossStatus = NewBiePattern.AloneBossStatus.Impact;
			}
		}
	}

	/// <summary>
	/// Takes the follow camera off the player's car, then changes scene after 2 seconds.
	/// </summary>
	private void ReturnGame()
	{
		this.brain.carContorl.cFollow.transform.parent = null;
		this.brain.StartCoroutine(this.ChangeSecen());
	}

	private IEnumerator ChangeSecen()
	{
		yield return new WaitForSeconds(2f);
		UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.ExitGame);
		yield break;
	}

	/// <summary>
	/// When isChangeBossHp is set, the boss's HP drops to 400, and 10 seconds later it is forced to
	/// 0.
	/// </summary>
	private void BossOrderLogic()
	{
		if (this.isChangeBossHp)
		{
			this.bossControl.carHp = 400.0;
			this.bossDieTime = 10f;
			this.isChangeBossHp = false;
		}
		if (this.bossDieTime > 0f)
		{
			this.bossDieTime -= Time.deltaTime;
			if (this.bossDieTime <= 0f)
			{
				this.bossControl.carHp = 0.0;
			}
		}
	}

	/// <summary>
	/// On its first call, this starts a 30-second limit. When the limit runs out, the boss's HP is
	/// set to 0, which allows the win check in AloneBossUpdate to pass.
	/// </summary>
	private void BossGuideEndLogic()
	{
		if (this.InitBossGuideEnd)
		{
			this.bossDieTime = 30f;
			this.InitBossGuideEnd = false;
		}
		if (this.bossDieTime > 0f)
		{
			this.bossDieTime -= Time.deltaTime;
			if (this.bossDieTime <= 0f)
			{
				this.bossControl.carHp = 0.0;
			}
		}
	}

	/// <summary>
	/// Once the boss reaches its Common begin type, the countdown starts and launches ICreateNpc.
	/// isCreateOnly ensures one launch per wave.
	/// </summary>
	private void CreateAtkNpcLogic()
	{
		if (this.bossControl.curBeginType == BossControl.BeginType.Common)
		{
			if (this.isCreateOnly)
			{
				this.delayedCreateNpcTime -= Time.deltaTime;
				if (this.delayedCreateNpcTime <= 0f)
				{
					this.brain.StartCoroutine(this.ICreateNpc());
					this.isCreateOnly = false;
				}
			}
		}
	}

	/// <summary>
	/// Spawns seven attack NPCs, one every 0.3 to 1 second, each using a random prefab from the
	/// three names. The lane is rolled again until it differs from the player's lane. When the
	/// player is in one of lanes 0 to 4, four lanes are always valid.
	/// </summary>
	private IEnumerator ICreateNpc()
	{
		int i = 0;
		while (i < 7)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 1f));
			string[] npcName = new string[]
			{
				"NpcContorl_PTC",
				"NpcContorl_Police",
				"NpcContorl_Mafia"
			};
			int wheelId = UnityEngine.Random.Range(0, 5);
			while (wheelId == this.brain.carContorl.wheelID)
			{
				wheelId = UnityEngine.Random.Range(0, 5);
			}
			this.brain.CreateGuideBossNpc(npcName[UnityEngine.Random.Range(0, npcName.Length)], wheelId);
			i++;
		}
		yield break;
	}

	/// <summary>
	/// When each wave's timer expires, all cars are destroyed and one is taken off maxShowOrder.
	/// Starting from 2, the first expiry leaves 1 and schedules a second wave 2 seconds later with
	/// a 7.5-second timer. The second expiry leaves 0 and sets isChangeBossHp.
	/// </summary>
	private void CreatePlaneLogic()
	{
		if (this.dieAtkNpcTime > 0f)
		{
			this.dieAtkNpcTime -= Time.deltaTime;
			if (this.dieAtkNpcTime <= 0f)
			{
				this.brain.carContorl.DestroyAllCar();
				this.maxShowOrder--;
				if (this.maxShowOrder <= 0)
				{
					this.isChangeBossHp = true;
				}
				else
				{
					this.isCreateOnly = true;
					this.delayedCreateNpcTime = 2f;
					this.dieAtkNpcTime = 7.5f;
				}
			}
		}
	}

	private void ChangeEndGameNpcLogic(NewBiePattern.EndGameNpcLogic type)
	{
		this.curEndGameNpcLogic = type;
		switch (this.curEndGameNpcLogic)
		{
		// Puts the NPC one lane to the right of the player and clamps the lane. With five lanes, a
		// player in lane 4 gives 5, which is clamped to 3. The NPC starts 10 units behind the
		// player and then moves to In.
		case NewBiePattern.EndGameNpcLogic.Init:
		{
			this.newBieNpc.wheelID = this.brain.carContorl.wheelID;
			this.newBieNpc.wheelID++;
			if (this.newBieNpc.wheelID <= 0)
			{
				this.newBieNpc.wheelID = 1;
			}
			if (this.newBieNpc.wheelID >= this.newBieNpc.wheelPosX.Length)
			{
				this.newBieNpc.wheelID = this.newBieNpc.wheelPosX.Length - 2;
			}
			this.newBieNpc.transform.position = new Vector3(this.newBieNpc.wheelPosX[this.newBieNpc.wheelID], 0f, this.brain.carContorl.transform.position.z - 10f);
			this.ChangeEndGameNpcLogic(NewBiePattern.EndGameNpcLogic.In);
			break;
		}
		case NewBiePattern.EndGameNpcLogic.In:
			this.newBieNpc.isLockBtn = true;
			this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 1.25f;
			this.newBieNpc.speed = this.brain.carContorl.speed;
			break;
		}
	}

	private void EndGameNpcUpdate()
	{
		switch (this.curEndGameNpcLogic)
		{
		// The NPC chases at 1.25 times the player's top speed. Once it is less than 3 units
		// behind, the success dialog opens and the NPC moves to Wait, where it matches the
		// player's speed.
		case NewBiePattern.EndGameNpcLogic.In:
			this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed * 1.25f;
			if (this.brain.carContorl.transform.position.z - this.newBieNpc.transform.position.z < 3f)
			{
				this.brain.uiLogic.GamingPanel.SetActive(false);
				NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameSucceed, new EventDelegate.Callback(delegate
				{
					UISkipScript.SkipSceneChange(UISkipScript.Type.Cover, UISkipScript.SkipSceneType.ExitGame);
				}), false, "NewbiePoint");
				this.ChangeEndGameNpcLogic(NewBiePattern.EndGameNpcLogic.Wait);
			}
			break;
		case NewBiePattern.EndGameNpcLogic.Wait:
			this.newBieNpc.maxSpeed = this.brain.carContorl.maxSpeed;
			this.newBieNpc.speed = this.brain.carContorl.speed;
			break;
		}
	}

	/// <summary>
	/// The first call picks the common piece name and a count of 6 to 10. Each mode returns its
	/// piece for count calls, switching on the last one. For a count of 6, that gives six common
	/// pieces, then "M_S_SD", then 2 or 3 "M_S_05" tunnel pieces, then "M_S_SD" again, and then
	/// common pieces with a freshly chosen name.
	/// </summary>
	public string RoadRand()
	{
		string roadName = string.Empty;
		if (this.isInitRandRoad)
		{
			this.ChangeRandRoadType(NewBiePattern.RandRoadType.Common);
			this.randRoadCommonName = this.brain.createRoad.SetDIYRoadOdds(100, 0);
			this.isInitRandRoad = false;
		}
		switch (this.curRandRoadType)
		{
		case NewBiePattern.RandRoadType.Common:
			if (this.randRoadCount <= 1)
			{
				this.inAndOutTunnel = true;
				this.ChangeRandRoadType(NewBiePattern.RandRoadType.ExcessiveTunnel);
			}
			this.randRoadCount--;
			roadName = this.randRoadCommonName;
			break;
		case NewBiePattern.RandRoadType.Tunnel:
			if (this.randRoadCount <= 1)
			{
				this.inAndOutTunnel = false;
				this.ChangeRandRoadType(NewBiePattern.RandRoadType.ExcessiveTunnel);
			}
			this.randRoadCount--;
			roadName = "M_S_05";
			break;
		case NewBiePattern.RandRoadType.ExcessiveTunnel:
			roadName = "M_S_SD";
			if (this.inAndOutTunnel)
			{
				this.ChangeRandRoadType(NewBiePattern.RandRoadType.Tunnel);
			}
			else
			{
				this.ChangeRandRoadType(NewBiePattern.RandRoadType.Common);
				this.randRoadCommonName = this.brain.createRoad.SetDIYRoadOdds(100, 0);
			}
			break;
		}
		return roadName;
	}

	/// <summary>
	/// The integer Random.Range excludes the upper bound, so common runs are 6 to 10 pieces and
	/// tunnel runs 2 to 3. ExcessiveTunnel leaves the count unchanged, because it always lasts one
	/// piece.
	/// </summary>
	private void ChangeRandRoadType(NewBiePattern.RandRoadType type)
	{
		this.curRandRoadType = type;
		switch (type)
		{
		case NewBiePattern.RandRoadType.Common:
			this.randRoadCount = UnityEngine.Random.Range(6, 11);
			break;
		case NewBiePattern.RandRoadType.Tunnel:
			this.randRoadCount = UnityEngine.Random.Range(2, 4);
			break;
		}
	}

	private void CreateRoadLogic()
	{
		this.brain.createRoad.InitDIYRoadLogic();
		this.brain.createRoad.CreateDIYRoad();
	}
}
