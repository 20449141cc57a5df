/*
 * Runs one race session: it sets the game up in stages after loading, hands the rules of each mode
 * to a pattern object, and spawns and tracks cars, NPCs, barriers, pickups and effects on a
 * five-lane road. FixedUpdate moves setup forward one stage per tick. Once the game runs and is
 * not paused, it counts game time, releases the start after a countdown, updates the end markers,
 * runs the pattern and, every fifth tick, culls tracked objects behind the player. Many spawners
 * build their object inside a prefab-load callback, so the object appears later. DestroyGame tears
 * the session down once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class Brain : MonoBehaviour
{
	/// <summary>
	/// Parent for most spawned cars, barriers and pickups; spawners place the object in world space
	/// first and then re-parent it here.
	/// </summary>
	public GameObject createObjParent;
	public CreateSceneObject createObj;
	public CreateRoad createRoad;
	public CameraFollow cameraFollow;
	public UILogic uiLogic;
	public UIControl uiControl;
	public LevelConfiguraton levelConfig;
	public LevelImmobilization levelImmobi;
	public GameObject gatlingGunEffectMountPoint;
	public GameObject gatlingGunSparkMountPoint;
	/// <summary>
	/// Default parent for the explosion effects that CreateBigBombEffect spawns, unless that call
	/// passes another parent.
	/// </summary>
	public GameObject bombEffectMountPoint;
	public float curGameTime
	{
		get;
		set;
	}
	
	/// <summary>
	/// Every car in the session, the player included. FixedUpdate drops null entries and destroys
	/// plain NPCs whose MyDestory returns true. DestroyAllPropList and DestroyGame destroy every
	/// entry.
	/// </summary>
	public List<CarControl> carLists
	{
		get;
		set;
	}
	
	/// <summary>
	/// Pickups in play. Each one is destroyed by the periodic cull once it is more than 50 units
	/// behind the player on Z.
	/// </summary>
	public List<GameObject> propLists
	{
		get;
		set;
	}
	
	public List<GameObject> createAtLists
	{
		get;
		set;
	}
	
	public List<GameObject> planeLists
	{
		get;
		set;
	}
	
	/// <summary>
	/// Weapon pickups and goods added by CreateCanPickUpWeapon and CreateGoods; randomRobObject
	/// draws from this list.
	/// </summary>
	public List<GameObject> robPropLists
	{
		get;
		set;
	}
	
	public List<GameObject> fireTipEffectLists
	{
		get;
		set;
	}
	
	/// <summary>
	/// Needs at least one entry: the integer Random.Range(0, Count) has an exclusive upper bound
	/// and returns 0 when Count is 0, which would index an empty list.
	/// </summary>
	public GameObject randomRobObject
	{
		get
		{
			return this.robPropLists[UnityEngine.Random.Range(0, this.robPropLists.Count)];
		}
	}
	
	/// <summary>
	/// Road obstacles in play, except sea fire, which has its own list. The periodic cull removes
	/// an obstacle once it is more than 50 units behind the player.
	/// </summary>
	public List<GameObject> barrierLists
	{
		get;
		set;
	}
	
	/// <summary>
	/// Ranking entries. CreatePlayer and the AI racer spawners add one per car, and
	/// RemoveRankingCarList takes one out.
	/// </summary>
	public List<CarRanking> rankingCarList
	{
		get;
		set;
	}
	
	public List<CarPromotionData> promotionCarList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Set true in Awake. Together with isOperationGame, this gates the staged setup in
	/// FixedUpdate.
	/// </summary>
	public bool isDownLoadFinish
	{
		get;
		set;
	}
	
	/// <summary>
	/// Turns true on the tick after staged setup completes. All gameplay work in FixedUpdate is
	/// skipped until then.
	/// </summary>
	public bool isOperationGame
	{
		get;
		set;
	}
	
	public bool IsNotDamageBetweenTeammater
	{
		get;
		set;
	}
	
	/// <summary>
	/// While true, FixedUpdate stops all sound effects each tick and the cull destroys all sea fire
	/// at once instead of only distant fire.
	/// </summary>
	public bool isGameEnd
	{
		get;
		set;
	}
	
	public CareerMission careerMission
	{
		get;
		set;
	}
	
	public ChallengeMission challengeMission
	{
		get;
		set;
	}
	
	/// <summary>
	/// Built only in the endurance and fire challenge modes when StaticInfo.ChallengeHelpInfo is
	/// set; null otherwise.
	/// </summary>
	public ChangeCarFunction changeCarFuntion
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Rule object for the current mode. FixedUpdate casts it to the concrete type that matches
	/// StaticInfo.GameModel, so the mode and the pattern type must agree.
	/// </summary>
	public GamePattern gamePattern
	{
		get;
		set;
	}
	
	public BossControl bossControl
	{
		get;
		set;
	}
	
	public LitterMap map
	{
		get;
		set;
	}
	
	/// <summary>
	/// SmallMapLogic reads only element 0 of this array.
	/// </summary>
	public CarControl[] carLitterMapSpeed
	{
		get;
		set;
	}
	
	/// <summary>
	/// Copied into the game log as money_gain by P2Log.
	/// </summary>
	public int curLevelGold
	{
		get;
		set;
	}
	
	public int curLevelDiamond
	{
		get;
		set;
	}
	
	public int curLevelDebris
	{
		get;
		set;
	}
	
	/// <summary>
	/// Set by InitGame3 in Common mode from the selected level index.
	/// </summary>
	public int curLevelIndex
	{
		get;
		set;
	}
	
	/// <summary>
	/// Distance at which the end point is due. OriginAndEnd spawns the end marker 350 units before
	/// this, and IsCanReconnection compares the travelled distance against it.
	/// </summary>
	public float endPointPos
	{
		get;
		set;
	}
	
	/// <summary>
	/// The player car. Nearly every spawner reads its position, speed or stats, so CreatePlayer has
	/// to run before any of them.
	/// </summary>
	public CarControl carContorl
	{
		get;
		set;
	}

	/// <summary>
	/// Player car stats handed over by the loading step. When it is null, CreatePlayer falls back
	/// to built-in default stats.
	/// </summary>
	private UserPcar currentCarMessage
	{
		get;
		set;
	}
	
	public int playerRankNum
	{
		get;
		set;
	}
	
	public List<GameObject> gatlingGunEffectList
	{
		get;
		set;
	}
	
	public List<GameObject> gatlingGunSparkList
	{
		get;
		set;
	}
	
	public List<GameObject> bombEffectList
	{
		get;
		set;
	}
	
	/// <summary>
	/// NPC prefab file name mapped to stats, filled by InitCreateNpcData or InitCreateAiNpcData.
	/// CreateNpc and CreateGuideBossNpc return null for names missing from it.
	/// </summary>
	public Dictionary<string,  ModelNpcData> createModelNpcData
	{
		get;
		set;
	}
	
	public int statisticsOvertake
	{
		get;
		set;
	}
	
	public int statisticsWeaponKill
	{
		get;
		set;
	}
	
	public float statisticsDriveDis
	{
		get;
		set;
	}
	
	public int statisticsCollerCar
	{
		get;
		set;
	}
	
	public StatisticsData statisticsData
	{
		get;
		private set;
	}
	
	public StatisticsNpcType statisticsNpcType
	{
		get;
		private set;
	}

	/// <summary>
	/// Goods values keyed by prop file name, built in InitGame2. Spawners copy these values into
	/// PropControl.addValue.
	/// </summary>
	private Dictionary<string,  ModelPropProperty> goodsDataDictonary;
	/// <summary>
	/// Prefab names that the AI racer spawners index with their car index argument.
	/// </summary>
	public string[] AINpcCarName;
	public string initPlayerCarName = string.Empty;
	/// <summary>
	/// Prefab names that CreateBossNpc chooses from at random.
	/// </summary>
	private string[] bossNpcName = new string[]
	{
		"NpcContorl_PTC",
		"NpcContorl_FCD",
		"NpcContorl_Mafia"
	};
	public GameObject endPointObj;
	/// <summary>
	/// Single end marker instance; CreateEndPoint does nothing once this is set.
	/// </summary>
	private GameObject curEndPointObj;
	public GameObject originPoint;
	/// <summary>
	/// Single start marker instance; OriginAndEnd destroys it after 20 units of travel.
	/// </summary>
	private GameObject curOriginPoint;
	private GameObject curCheckPoint;
	public GameObject airshipContorl;
	public GameObject fireBalloonContorl;
	/// <summary>
	/// Stage counter for InitGame, moving from 0 to 3 with one step per FixedUpdate.
	/// </summary>
	private int initOrderID;
	private bool isInitGame;
	/// <summary>
	/// Lane index mapped to the most recent bangalore barrier in that lane. Newly created
	/// bangalores use it to link with barriers in the lanes beside them.
	/// </summary>
	private Dictionary<int,  BarrierControl> tempBangaloreList;
	/// <summary>
	/// Guide tip ids waiting to be shown, kept in step with barrierGuideTirggerDis by index.
	/// </summary>
	private List<int> barrierGuideIndex;
	/// <summary>
	/// Remaining distance before each queued guide tip is shown.
	/// </summary>
	private List<float> barrierGuideTirggerDis;
	/// <summary>
	/// The one arms NPC currently alive. CreateNpc refuses a second NPC with the same name.
	/// </summary>
	private GameObject armsNpcObj;
	private int specialNpcRandId;
	/// <summary>
	/// Lane and Z that CreateSpecialNPC stores for CreateSpecialNpcCallBack to read.
	/// </summary>
	private float specialNpcZ;
	/// <summary>
	/// Free lanes for the current wave in CreateByColliderNpc, refilled with 1 to 4 by
	/// ResetColNpcIndex.
	/// </summary>
	private List<int> byColNpcIndex;
	private float createFlotageCDTime;
	/// <summary>
	/// Seconds elapsed and seconds required between flying objects spawned by FlotageLogic.
	/// </summary>
	private float createFlotageMaxTime;
	private int guidedMissileSoundCount;
	/// <summary>
	/// Call counters that let the missile sounds play on only one call in each group of calls.
	/// </summary>
	private int guidedMissileBombCount;
	/// <summary>
	/// Makes FlotageLogic roll its first interval on its first call.
	/// </summary>
	private bool initFlotage = true;
	/// <summary>
	/// Cleared at the end of DestroyGame so that a second call returns at once.
	/// </summary>
	private bool isExecuteDestroyGame = true ;
	
	private void Awake()
	{
		Application.targetFrameRate = 30;
		// No download wait is needed here, so this is set at once; FixedUpdate can then start the
		// staged setup on its next tick.
		this.isDownLoadFinish = true;
		LoadingLogic.AddProgressValue(30f);
	}
	
	private void Start()
	{
		// The loading screen stays up until FixedUpdate sees isInitGame and calls DestroyLoading.
		this.uiLogic.CreateLoading();
	}
	
	/// <summary>
	/// Fills the player's game log with this session's totals and serialises it to JSON with
	/// LitJson. It returns null when the log object's type does not match the current mode, and an
	/// empty string for modes without a case here.
	/// </summary>
	public string P2Log()
	{
		string result = string.Empty;
		this.carContorl.gamelog.duration = (int)StaticInfo.GameTime;
		this.carContorl.gamelog.destroy_cars = this.statisticsCollerCar;
		this.carContorl.gamelog.distance = (int)this.statisticsDriveDis;
		this.carContorl.gamelog.money_gain = this.curLevelGold;
		// Divides the stored value in place, so the log object keeps the scaled number after this
		// call.
		this.carContorl.gamelog.gas_restore /= 100;
		switch (StaticInfo.GameModel)
		{
		case StaticInfo.ModelType.Common:
		case StaticInfo.ModelType.AloneBoss:
		{
			// Career and AloneBoss sessions both need a CareerPlay log; any other log type makes
			// the method return null.
			if (!(this.carContorl.gamelog is CareerPlay))
			{
				return null;
			}
			CareerPlay careerPlay = (CareerPlay)this.carContorl.gamelog;
			careerPlay.secret = StaticInfo.Secret;
			careerPlay.custom_id = StaticInfo.SelectLevelIndex;
			// Groups of four levels share one star count. For example, level index 9 gives 9 / 4 =
			// 2 in integer division, then 2 + 1 = 3.
			careerPlay.custom_star = StaticInfo.SelectLevelIndex / 4 + 1;
			result = JsonMapper.ToJson(careerPlay);
			break;
		}
		case StaticInfo.ModelType.EnduranceChallenge:
		{
			if (!(this.carContorl.gamelog is EndlessPlay))
			{
				return null;
			}
			EndlessPlay endlessPlay = (EndlessPlay)this.carContorl.gamelog;
			result = JsonMapper.ToJson(endlessPlay);
			break;
		}
		case StaticInfo.ModelType.Boss:
		{
			if (!(this.carContorl.gamelog is BossPlay))
			{
				return null;
			}
			BossPlay bossPlay = (BossPlay)this.carContorl.gamelog;
			result = JsonMapper.ToJson(bossPlay);
			break;
		}
		case StaticInfo.ModelType.Arena:
		{
			if (!(this.carContorl.gamelog is ArenaPlay))
			{
				return null;
			}
			ArenaPlay arenaPlay = (ArenaPlay)this.carContorl.gamelog;
			result = JsonMapper.ToJson(arenaPlay);
			break;
		}
		case StaticInfo.ModelType.Hurricane:
		{
			if (!(this.carContorl.gamelog is UnderPlay))
			{
				return null;
			}
			UnderPlay underPlay = (UnderPlay)this.carContorl.gamelog;
			result = JsonMapper.ToJson(underPlay);
			break;
		}
		}
		return result;
	}
	
	/// <summary>
	/// First setup stage. It creates every tracking list and the statistics objects, which
	/// CreatePlayer and all spawners need before they add to them. It then initialises the UI and
	/// publishes this component through StaticInfo.brain.
	/// </summary>
	private void InitGame1()
	{
		this.statisticsNpcType = new StatisticsNpcType();
		this.statisticsData = new StatisticsData();
		this.carLists = new List<CarControl>();
		this.propLists = new List<GameObject>();
		this.robPropLists = new List<GameObject>();
		this.barrierLists = new List<GameObject>();
		this.rankingCarList = new List<CarRanking>();
		this.promotionCarList = new List<CarPromotionData>();
		this.createAtLists = new List<GameObject>();
		this.seaFireList = new List<GameObject>();
		this.fireTipEffectLists = new List<GameObject>();
		this.planeLists = new List<GameObject>();
		this.gatlingGunEffectList = new List<GameObject>();
		this.gatlingGunSparkList = new List<GameObject>();
		this.bombEffectList = new List<GameObject>();
		this.uiLogic.Init();
		StaticInfo.brain = this;
	}
	
	/// <summary>
	/// Builds the goods value table and resets pause, game time and end state for a new run. It
	/// always returns true. Add throws if two entries share a PropFileName.
	/// </summary>
	private bool InitGame2()
	{
		this.goodsDataDictonary = new Dictionary<string,  ModelPropProperty>();
		for (int i = 0; i < StaticInfo.ModelPropPropertyList.Length; i++)
		{
			this.goodsDataDictonary.Add(StaticInfo.ModelPropPropertyList[i].PropFileName, StaticInfo.ModelPropPropertyList[i]);
		}
		StaticInfo.IsPauseGame = false;
		StaticInfo.GameTime = 0f;
		this.isGameEnd = false;
		return true;
	}
	
	/// <summary>
	/// Road setup must come before the pattern is initialised in InitGame5, because that step
	/// receives createRoad.
	/// </summary>
	private void InitGame3()
	{
		this.createRoad.InitCreateRoad();
		int selectLevelIndex = StaticInfo.SelectLevelIndex;
		if (StaticInfo.GameModel == StaticInfo.ModelType.Common)
		{
			this.curLevelIndex = selectLevelIndex;
			// Level selections from 1000 upward are mapped back down. For example, 1005 becomes
			// level index 5.
			if (selectLevelIndex >= 1000)
			{
				this.curLevelIndex = selectLevelIndex - 1000;
			}
		}
	}
	
	/// <summary>
	/// The audio prefab loads asynchronously. Until the callback runs, StaticInfo.GamingMusicSource
	/// is not set, and methods that use it without a null check will fail.
	/// </summary>
	private void InitGame4()
	{
		AudioABLoad.Instance.LoadPrefab("GamingAudioSource",  delegate( object sender,  EventArgs e)
		{
			GameObject obj = AudioABLoad.Instance.Create("GamingAudioSource");
			StaticInfo.GamingMusicSource = obj.GetComponent<GameMusicSource>();
			StaticInfo.GamingMusicSource.Init();
			StaticInfo.GamingMusicSource.PlayMusic(StaticInfo.GamingPlayMusicName);
		} );
	}
	
	/// <summary>
	/// Creates the pattern for the current mode and initialises it. Promotion has no case here, yet
	/// FixedUpdate casts gamePattern to PromotionPattern in that mode, so its pattern must come
	/// from elsewhere.
	/// </summary>
	private void InitGame5()
	{
		this.isOpenOriginAndEnd = true;
		switch (StaticInfo.GameModel)
		{
		case StaticInfo.ModelType.NewBie:
			this.gamePattern = new NewBiePattern();
			this.gamePattern.Init(this);
			break;
		case StaticInfo.ModelType.Test:
		{
			this.gamePattern = new TestPattern();
			TestPattern testPattern = (TestPattern)this.gamePattern;
			testPattern.Init(this);
			break;
		}
		case StaticInfo.ModelType.Common:
		{
			// Common and the challenge modes keep a pattern that is already assigned and only run
			// Init on it again.
			if (this.gamePattern == null)
			{
				this.gamePattern = new CareerPattern();
			}
			CareerPattern careerPattern = (CareerPattern)this.gamePattern;
			careerPattern.Init(this, this.createRoad);
			break;
		}
		case StaticInfo.ModelType.ChallengeLetter:
		{
			this.gamePattern = new ComparePattern();
			ComparePattern comparePattern = (ComparePattern)this.gamePattern;
			comparePattern.Init(this, this.createRoad);
			break;
		}
		case StaticInfo.ModelType.Boss:
		{
			this.gamePattern = new BossPattern();
			BossPattern bossPattern = (BossPattern)this.gamePattern;
			bossPattern.Init(this, this.createRoad);
			break;
		}
		case StaticInfo.ModelType.AloneBoss:
			// AloneBoss builds nothing here, while FixedUpdate expects a CareerPattern in
			// gamePattern for that mode.
			break;
		case StaticInfo.ModelType.EnduranceChallenge:
		case StaticInfo.ModelType.FireChallenge:
		{
			if (this.gamePattern == null)
			{
				this.gamePattern = new ChallengePattern();
			}
			ChallengePattern challengePattern = (ChallengePattern)this.gamePattern;
			// A fresh mission object is made on every call, even when the pattern is reused.
			this.challengeMission = new ChallengeMission(this);
			challengePattern.Init(this, this.createRoad, this.challengeMission);
			// With helper info present, the second fire button shows the helper's avatar and a
			// ChangeCarFunction is built so the player can switch to the friend's car.
			if (StaticInfo.ChallengeHelpInfo != null)
			{
				this.uiLogic.infoUIManage.fireBtn2Parent.SetActive(true);
				// Takes the second UISprite under the button, index 1; at least two must exist.
				UISprite helperAvatar = this.uiLogic.infoUIManage.fireBtn2.GetComponentsInChildren<UISprite>()[1];
				helperAvatar.spriteName = UITool.GetAvatarString(StaticInfo.ChallengeHelpInfo.user.avatar);
				GameObject changeCarObject = UnityEngine.Object.Instantiate(Resources.Load("Game/ChangeCarFunction")) as GameObject;
				this.changeCarFuntion = changeCarObject.GetComponent<ChangeCarFunction>();
				this.changeCarFuntion.brian = this;
				this.changeCarFuntion.cFollow = this.cameraFollow;
				this.changeCarFuntion.carControl = this.carContorl;
				this.changeCarFuntion.cPattern = (ChallengePattern)this.gamePattern;
				this.changeCarFuntion.InitFriendCar(this);
			}
			break;
		}
		case StaticInfo.ModelType.Hurricane:
		{
			this.gamePattern = new HurricanePattern();
			HurricanePattern hurricanePattern = (HurricanePattern)this.gamePattern;
			hurricanePattern.Init(this, this.createRoad);
			break;
		}
		case StaticInfo.ModelType.Arena:
		{
			this.gamePattern = new ArenaPattern();
			ArenaPattern arenaPattern = (ArenaPattern)this.gamePattern;
			arenaPattern.Init(this, this.createRoad);
			break;
		}
		}
	}
	
	private void InitGame6()
	{
	}
	
	/// <summary>
	/// Staged setup, run once per FixedUpdate tick until isInitGame is set. Nothing happens until
	/// LoadingController allows the brain to load.
	/// </summary>
	private void InitGame()
	{
		if (!LoadingController.isCanLoadBrain)
		{
			return;
		}
		switch (this.initOrderID)
		{
		case 0:
			// Stage 0 creates the containers.
			this.InitGame1();
			this.initOrderID++;
			break;
		case 1:
			// Stage 1 copies the player car prefab name, the player stats and the AI car names
			// produced by loading.
			this.initPlayerCarName = LoadingController.loadGameRes.initPlayerCarName;
			this.currentCarMessage = LoadingController.loadGameRes.currentCarMessage;
			this.AINpcCarName = LoadingController.loadGameRes.AINpcCarName;
			this.initOrderID++;
			break;
		case 2:
			// Stage 2 runs the remaining setup in order: goods, road, audio, pattern.
			this.InitGame2();
			this.InitGame3();
			this.InitGame4();
			this.InitGame5();
			this.InitGame6();
			this.initOrderID++;
			break;
		case 3:
			// Stage 3 repeats on every call until FixedUpdate sees the flag and switches to
			// gameplay.
			this.isInitGame = true;
			break;
		}
	}
	
	/// <summary>
	/// Rebuilds createModelNpcData for a spawn-table id. NpcShowID and NpcDataID are parallel
	/// arrays: each pair maps an NPC file name to its stats. An id that is unknown, or a null
	/// table, leaves the dictionary empty.
	/// </summary>
	public void InitCreateNpcData(string id)
	{
		if (this.createModelNpcData == null)
		{
			this.createModelNpcData = new Dictionary<string,  ModelNpcData>();
		}
		else
		{
			this.createModelNpcData.Clear();
		}
		ModelNpcCreateType modelNpcCreateType = null;
		if (StaticInfo.ModelNpcCreateType != null && StaticInfo.ModelNpcCreateType.ContainsKey(id))
		{
			modelNpcCreateType = StaticInfo.ModelNpcCreateType[id];
		}
		if (modelNpcCreateType != null)
		{
			for (int i = 0; i < modelNpcCreateType.NpcShowID.Length; i++)
			{
				ModelNpcData modelNpcData = StaticInfo.ModelNpcData[modelNpcCreateType.NpcDataID[i]];
				ModelNpcProperty modelNpcProperty = StaticInfo.ModelNpcProperty[modelNpcCreateType.NpcShowID[i]];
				// When two entries share a file name, the first one's stats are kept.
				if (!this.createModelNpcData.ContainsKey(modelNpcProperty.NpcFileName))
				{
					this.createModelNpcData.Add(modelNpcProperty.NpcFileName, modelNpcData);
				}
			}
		}
	}
	
	/// <summary>
	/// Same as InitCreateNpcData, except that the id must exist in StaticInfo.ModelNpcCreateType; a
	/// missing key makes the indexer throw instead of leaving the dictionary empty.
	/// </summary>
	public void InitCreateAiNpcData(string id)
	{
		if (this.createModelNpcData == null)
		{
			this.createModelNpcData = new Dictionary<string,  ModelNpcData>();
		}
		else
		{
			this.createModelNpcData.Clear();
		}
		ModelNpcCreateType modelNpcCreateType = null;
		modelNpcCreateType = StaticInfo.ModelNpcCreateType[id];
		if (modelNpcCreateType != null)
		{
			for (int i = 0; i < modelNpcCreateType.NpcShowID.Length; i++)
			{
				ModelNpcData modelNpcData = StaticInfo.ModelNpcData[modelNpcCreateType.NpcDataID[i]];
				ModelNpcProperty modelNpcProperty = StaticInfo.ModelNpcProperty[modelNpcCreateType.NpcShowID[i]];
				if (!this.createModelNpcData.ContainsKey(modelNpcProperty.NpcFileName))
				{
					this.createModelNpcData.Add(modelNpcProperty.NpcFileName, modelNpcData);
				}
			}
		}
	}
	
	/// <summary>
	/// Records the player id and then spawns the player at Z 0.
	/// </summary>
	public void CreatePlayer(string name, int wheelID)
	{
		StaticInfo.CurrentPlayerID = name;
		this.CreatePlayer(wheelID, 0f);
	}
	
	/// <summary>
	/// Spawns the player car from initPlayerCarName and puts it in the chosen lane at posZ. It
	/// copies in stats, ties the car to the camera and the UI, and registers it for ranking and
	/// tracking. wheelID must be between 0 and 4.
	/// </summary>
	public void CreatePlayer(int wheelID, float posZ = 0)
	{
		GameObject playerCar = null;
		string nickName = StaticInfo.Setting.pn.nickName;
		playerCar = UIPrefabManager.share.Create(this.initPlayerCarName);
		this.carContorl = playerCar.GetComponent<CarControl>();
		this.carContorl.carType = CarControl.CarType.Player;
		this.carContorl.GetCarRelyOnScript();
		// Fallback stats when loading supplied no car data.
		if (this.currentCarMessage == null)
		{
			this.carContorl.acceleration = 27.5f;
			this.carContorl.maxSpeed = 269f;
			this.carContorl.carMaxHp = 14000f;
			this.carContorl.wheelSpeed = 22f;
			this.carContorl.def = 2500f;
		}
		else
		{
			this.carContorl.acceleration = this.currentCarMessage.currentAcc;
			this.carContorl.maxSpeed = this.currentCarMessage.currentSpeed;
			this.carContorl.carMaxHp = this.currentCarMessage.currentHP;
			this.carContorl.wheelSpeed = this.currentCarMessage.Controllability;
			this.carContorl.def = this.currentCarMessage.currentDefense;
			this.carContorl.carSkinID = this.currentCarMessage.CarSkinID;
		}
		StaticInfo.CameraType = StaticInfo.Setting.CameraType;
		// Controllability is stored divided by 50. For example, the default 22 becomes 0.44; every
		// NPC spawner applies the same scaling.
		this.carContorl.wheelSpeed /= 50f;
		playerCar.name = "PlayerControl";
		this.carContorl.cFollow = this.cameraFollow;
		this.carContorl.groundHigh = 0f;
		this.carContorl.brain = this;
		this.carContorl.isSurnResurgence = true;
		this.carContorl.carEffect.SpeedLines = this.cameraFollow.SpeedLines;
		this.cameraFollow.carControl = this.carContorl;
		this.cameraFollow.playerContorl = playerCar;
		this.carContorl.wheelID = wheelID;
		// Lane X positions, indexed 0 to 4 from left to right and 3.7 apart. CreatePos uses the
		// same table.
		this.carContorl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		playerCar.transform.position = new Vector3(this.carContorl.wheelPosX[this.carContorl.wheelID], this.carContorl.groundHigh, posZ);
		// The camera angle is applied only after the camera has a reference to this car.
		this.carContorl.cFollow.ChangeCameraAngle();
		this.uiLogic.infoUIManage.BtnManage.SetCameraBtnLab();
		this.carContorl.carRanking = new CarRanking();
		this.carContorl.carRanking.carName = nickName;
		this.carContorl.carRanking.carControl = this.carContorl;
		this.rankingCarList.Add(this.carContorl.carRanking);
		this.carLists.Add(this.carContorl);
		// Promotion races need promotion data and a league player profile for the results; the
		// challenge modes need challenge data tied to the ChallengePattern.
		switch (StaticInfo.GameModel)
		{
		case StaticInfo.ModelType.Promotion:
			this.carContorl.promotionData = new CarPromotionData();
			this.carContorl.promotionData.carControl = this.carContorl;
			this.promotionCarList.Add(this.carContorl.promotionData);
			this.carContorl.leagueRandPlayer = new LeagueRandPlayer();
			if (this.currentCarMessage == null)
			{
				this.carContorl.leagueRandPlayer.car = null;
			}
			else
			{
				this.carContorl.leagueRandPlayer.car = new Car();
				this.carContorl.leagueRandPlayer.car.FileName = this.currentCarMessage.FileName;
				this.carContorl.leagueRandPlayer.car.CarScale = this.currentCarMessage.CarScale;
				this.carContorl.leagueRandPlayer.car.VehicleName = this.currentCarMessage.VehicleName;
			}
			this.carContorl.leagueRandPlayer.playerName = nickName;
			this.carContorl.leagueRandPlayer.loadingHeadIcon = LeagueRandPlayer.GetHeadIconName(StaticInfo.Setting.pn.avatar);
			break;
		case StaticInfo.ModelType.EnduranceChallenge:
		case StaticInfo.ModelType.FireChallenge:
			this.carContorl.challengeData = new CarChallengeData(this);
			this.carContorl.challengeData.cPattern = (ChallengePattern)this.gamePattern;
			break;
		}
		// Init runs after all stats and references above are set.
		this.carContorl.Init();
		this.uiLogic.SetPlayerHp(this.carContorl);
		this.uiLogic.SetPlayerNitrogen(this.carContorl);
	}
	
	/// <summary>
	/// Key presses spawn test content ahead of the player: V an explosion 120 units ahead, N sea
	/// fire 180 ahead in lane 0, F12 and F11 NPCs 65 ahead in lane 2. Each needs carContorl to
	/// exist.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.V))
		{
			GameObject bombEffect = UnityEngine.Object.Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb2"]) as GameObject;
			bombEffect.transform.position = new Vector3(0f, 0f, this.carContorl.transform.position.z + 120f);
		}
		if (Input.GetKeyDown(KeyCode.N))
		{
			this.CreateSeaFireBarrier(0, this.carContorl.transform.position.z + 180f, null);
		}
		if (Input.GetKeyDown(KeyCode.F12))
		{
			this.CreateNpc("NpcContorl_OilTank", 0, 2, this.carContorl.transform.position.z + 65f, null, 0);
		}
		if (Input.GetKeyDown(KeyCode.F11))
		{
			this.CreateNpc("NpcContorl_JHC", 0, 2, this.carContorl.transform.position.z + 65f, null, 0);
		}
	}
	
	private void FixedUpdate()
	{
		// Until setup completes, each tick either runs the next InitGame stage or, once isInitGame
		// is set, closes the loading screen and enables gameplay.
		if (this.isDownLoadFinish && !this.isOperationGame)
		{
			if (this.isInitGame)
			{
				this.uiLogic.DestroyLoading();
				UISkipScript.isAgainGame = false;
				LoadingLogic.ResetProgress();
				this.isOperationGame = true;
			}
			else
			{
				this.InitGame();
			}
		}
		if (!this.isOperationGame)
		{
			return;
		}
		if (StaticInfo.IsPauseGame)
		{
			return;
		}
		// Game time grows only while the game runs unpaused, so the start countdown below pauses
		// with the game.
		StaticInfo.GameTime += Time.deltaTime;
		if (!StaticInfo.IsBeginOperationStatus)
		{
			// The race starts after 3.2 seconds plus a delay for each mode: 5 seconds for
			// Hurricane, Arena and career levels whose first mission type is 2, 24 or 25, and none
			// for other modes.
			float startDelay = 0f;
			switch (StaticInfo.GameModel)
			{
			case StaticInfo.ModelType.Hurricane:
			case StaticInfo.ModelType.Arena:
				startDelay = 5f;
				break;
			case StaticInfo.ModelType.Common:
			{
				ModelLevelData modelLevelData = StaticInfo.ModelLevelData[StaticInfo.SelectLevelIndex];
				int missionType = modelLevelData.MissionType[0];
				switch (missionType)
				{
				case 2:
				case 24:
				case 25:
					startDelay = 5f;
					break;
				default:
					startDelay = 0f;
					break;
				}
				break;
			}
			}
			// For example, in Arena the race starts once GameTime passes 3.2 + 5 = 8.2 seconds.
			if (StaticInfo.GameTime > 3.2f + startDelay)
			{
				StaticInfo.IsBeginOperationStatus = true;
				AIEnviroment.RaceStarted();
			}
		}
		if (this.isGameEnd)
		{
			// Runs on every tick after the end, so sound effects stay stopped.
			StaticInfo.GamingMusicSource.StopAllEffect();
		}
		this.OriginAndEnd();
		this.BarrierGuideTipLogic();
		if (this.gamePattern != null)
		{
			// Each mode's pattern is cast to its concrete type before Update. In AloneBoss mode,
			// AloneBossUpdate is called on the career pattern instead.
			switch (StaticInfo.GameModel)
			{
			case StaticInfo.ModelType.NewBie:
				this.gamePattern.Update();
				break;
			case StaticInfo.ModelType.Test:
			{
				TestPattern testPattern = (TestPattern)this.gamePattern;
				testPattern.Update();
				break;
			}
			case StaticInfo.ModelType.Common:
			{
				CareerPattern careerPattern = (CareerPattern)this.gamePattern;
				careerPattern.Update();
				break;
			}
			case StaticInfo.ModelType.Promotion:
			{
				PromotionPattern promotionPattern = (PromotionPattern)this.gamePattern;
				promotionPattern.Update();
				break;
			}
			case StaticInfo.ModelType.Boss:
			{
				BossPattern bossPattern = (BossPattern)this.gamePattern;
				bossPattern.Update();
				break;
			}
			case StaticInfo.ModelType.AloneBoss:
			{
				CareerPattern careerPattern2 = (CareerPattern)this.gamePattern;
				careerPattern2.AloneBossUpdate();
				break;
			}
			case StaticInfo.ModelType.EnduranceChallenge:
			case StaticInfo.ModelType.FireChallenge:
			{
				ChallengePattern challengePattern = (ChallengePattern)this.gamePattern;
				challengePattern.Update();
				break;
			}
			case StaticInfo.ModelType.Hurricane:
			{
				HurricanePattern hurricanePattern = (HurricanePattern)this.gamePattern;
				hurricanePattern.Update();
				break;
			}
			case StaticInfo.ModelType.Arena:
			{
				ArenaPattern arenaPattern = (ArenaPattern)this.gamePattern;
				arenaPattern.Update();
				break;
			}
			}
		}
		// The cleanup below runs on every fifth rendered frame rather than on every fixed tick.
		if (Time.frameCount % 5 == 0)
		{
			for (int i = 0; i < this.carLists.Count; i++)
			{
				// Destroyed objects compare equal to null in Unity, so entries destroyed elsewhere
				// are pruned here.
				if (this.carLists[i] == null)
				{
					this.carLists.RemoveAt(i);
				}
				else if (this.carLists[i].carType != CarControl.CarType.AINPC && this.carLists[i].carType != CarControl.CarType.Player)
				{
					NpcControl npcControl = (NpcControl)this.carLists[i];
					if (npcControl.MyDestory())
					{
						UnityEngine.Object.Destroy(this.carLists[i].gameObject);
						this.carLists.RemoveAt(i);
					}
				}
			}
			for (int j = 0; j < this.propLists.Count; j++)
			{
				if (this.propLists[j] == null)
				{
					this.propLists.RemoveAt(j);
				}
				else
				{
					// Negative means the pickup is behind the player. For example, a pickup at Z
					// 100 while the player is at 160 gives -60 and is destroyed.
					float offsetZ = this.propLists[j].transform.position.z - this.carContorl.transform.position.z;
					if (offsetZ < -50f)
					{
						UnityEngine.Object.Destroy(this.propLists[j]);
						this.propLists.RemoveAt(j);
					}
				}
			}
			for (int k = 0; k < this.createAtLists.Count; k++)
			{
				if (this.createAtLists[k] == null)
				{
					this.createAtLists.RemoveAt(k);
				}
			}
			for (int l = 0; l < this.robPropLists.Count; l++)
			{
				if (this.robPropLists[l] == null)
				{
					this.robPropLists.RemoveAt(l);
				}
			}
			for (int m = 0; m < this.barrierLists.Count; m++)
			{
				if (this.barrierLists[m] == null)
				{
					this.barrierLists.RemoveAt(m);
				}
				else
				{
					float offsetZ = this.barrierLists[m].transform.position.z - this.carContorl.transform.position.z;
					if (offsetZ < -50f)
					{
						UnityEngine.Object.Destroy(this.barrierLists[m]);
						this.barrierLists.RemoveAt(m);
					}
				}
			}
			// After the game ends, all sea fire is destroyed at once; before that, only fire far
			// behind is removed.
			if (this.isGameEnd)
			{
				for (int n = 0; n < this.seaFireList.Count; n++)
				{
					UnityEngine.Object.Destroy(this.seaFireList[n]);
				}
				this.seaFireList.Clear();
			}
			else
			{
				for (int i = 0; i < this.seaFireList.Count; i++)
				{
					if (this.seaFireList[i] == null)
					{
						this.seaFireList.RemoveAt(i);
					}
					else
					{
						// Fire is destroyed once it is more than 400 units behind. For example, a
						// player at 1000 and fire at 550 gives 1000 - 550 - 300 = 150, which is
						// over 100, so the fire goes.
						float distanceBehind = this.carContorl.transform.position.z - this.seaFireList[i].transform.position.z - 300f;
						if (distanceBehind > 100f)
						{
							UnityEngine.Object.Destroy(this.seaFireList[i]);
							this.seaFireList.RemoveAt(i);
						}
					}
				}
			}
			if (this.planeLists != null)
			{
				for (int i = 0; i < this.planeLists.Count; i++)
				{
					if (this.planeLists[i] == null)
					{
						this.planeLists.RemoveAt(i);
					}
				}
			}
			// Runes are pruned only once they are null; DestoryRuneObj nulls them without removing
			// them from the list.
			if (this.runeObjList != null)
			{
				for (int i = 0; i < this.runeObjList.Count; i++)
				{
					if (this.runeObjList[i] == null)
					{
						this.runeObjList.RemoveAt(i);
					}
				}
			}
			if (this.fireTipEffectLists != null)
			{
				for (int i = 0; i < this.fireTipEffectLists.Count; i++)
				{
					if (this.fireTipEffectLists[i] == null)
					{
						this.fireTipEffectLists.RemoveAt(i);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Updates the minimap marker for the first car in carLitterMapSpeed unless that car is dead.
	/// The array must hold at least one element whenever map is set.
	/// </summary>
	public void SmallMapLogic()
	{
		if (this.map != null && this.carLitterMapSpeed[0].carStatus.curStatus != (int)CarStatus.status.Die)
		{
			this.map.MapMarkUpdate(this.carLitterMapSpeed[0]);
		}
	}
	
	/// <summary>
	/// Destroys and clears planes, fire warning effects, all cars (the player included), pickups
	/// and barriers. Sea fire, runes and createAtLists are left alone.
	/// </summary>
	public void DestroyAllPropList()
	{
		for (int i = 0; i < this.planeLists.Count; i++)
		{
			UnityEngine.Object.Destroy(this.planeLists[i]);
			this.planeLists[i] = null;
		}
		this.planeLists.Clear();
		for (int j = 0; j < this.fireTipEffectLists.Count; j++)
		{
			UnityEngine.Object.Destroy(this.fireTipEffectLists[j]);
			this.fireTipEffectLists[j] = null;
		}
		this.fireTipEffectLists.Clear();
		for (int k = 0; k < this.carLists.Count; k++)
		{
			if (this.carLists[k] != null)
			{
				UnityEngine.Object.Destroy(this.carLists[k].gameObject);
			}
			this.carLists[k] = null;
		}
		this.carLists.Clear();
		for (int l = 0; l < this.propLists.Count; l++)
		{
			UnityEngine.Object.Destroy(this.propLists[l]);
			this.propLists[l] = null;
		}
		this.propLists.Clear();
		for (int m = 0; m < this.robPropLists.Count; m++)
		{
			UnityEngine.Object.Destroy(this.robPropLists[m]);
			this.robPropLists[m] = null;
		}
		this.robPropLists.Clear();
		for (int n = 0; n < this.barrierLists.Count; n++)
		{
			UnityEngine.Object.Destroy(this.barrierLists[n]);
			this.barrierLists[n] = null;
		}
		this.barrierLists.Clear();
	}
	
	/// <summary>
	/// Loads the weapon pickup prefab and then spawns it in lane randId, half a unit above posY.
	/// The pickup goes into both pickup lists, so it is culled and can also be chosen by
	/// randomRobObject.
	/// </summary>
	public void CreateCanPickUpWeapon(int randId, float posZ, float posY = 0f)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"PropWeapon"
		}, GamePrefabsLoad.LoadPrefabsType.Prop,  delegate
		{
			GameObject weaponProp = UnityEngine.Object.Instantiate(GamePrefabsLoad.propList["PropWeapon"]) as GameObject;
			weaponProp.name = "PropWeapon";
			float posX = this.CreatePos(randId);
			weaponProp.transform.position = new Vector3(posX, posY + 0.5f, posZ);
			this.propLists.Add(weaponProp);
			this.robPropLists.Add(weaponProp);
			weaponProp.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Builds the object at once, without a load callback, so the ChallengeGuideMissile prefab must
	/// already be loaded in challengeList.
	/// </summary>
	public void CreateChallengeWeapon(int randId, float posZ)
	{
		GameObject missile = UnityEngine.Object.Instantiate(GamePrefabsLoad.challengeList["ChallengeGuideMissile"]) as GameObject;
		missile.name = "ChallengeGuideMissile";
		float posX = this.CreatePos(randId);
		missile.transform.position = new Vector3(posX, 0.5f, posZ);
		this.propLists.Add(missile);
		missile.transform.parent = this.createObjParent.transform;
	}
	
	/// <summary>
	/// Loads the prefab at assetPath and places it in lane randId, named after the prefab unless a
	/// name is given. It is tracked in barrierLists, and its BarrierControl is handed to callBack
	/// for type-specific setup. An empty path returns without loading.
	/// </summary>
	private BarrierControl CreateBarrier(string assetPath,  string name,  int randId,  float posZ,  Action<BarrierControl> callBack)
	{
		if (string.IsNullOrEmpty(assetPath))
		{
			return null;
		}
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			assetPath
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject prefab = GamePrefabsLoad.barrierList[assetPath];
			if (prefab != null)
			{
				GameObject barrier = UnityEngine.Object.Instantiate(prefab) as GameObject;
				if (string.IsNullOrEmpty(name))
				{
					barrier.name = prefab.name;
				}
				else
				{
					barrier.name = name;
				}
				float posX = this.CreatePos(randId);
				barrier.transform.position = new Vector3(posX, 0f, posZ);
				this.barrierLists.Add(barrier);
				BarrierControl barrierCtrl = barrier.GetComponent<BarrierControl>();
				if (callBack != null)
				{
					callBack(barrierCtrl);
				}
			}
		} );
		// The barrier exists only once the load callback runs, so this always returns null;
		// callers receive the BarrierControl through callBack.
		return null;
	}

	/// <summary>
	/// Same as the lane-based overload, but it places the barrier at a raw X coordinate instead of
	/// a lane.
	/// </summary>
	private BarrierControl CreateBarrier(string assetPath,  string name,  float posX,  float posZ,  Action<BarrierControl> callBack)
	{
		if (string.IsNullOrEmpty(assetPath))
		{
			return null;
		}
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			assetPath
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject prefab = GamePrefabsLoad.barrierList[assetPath];
			if (prefab != null)
			{
				GameObject barrier = UnityEngine.Object.Instantiate(prefab) as GameObject;
				if (string.IsNullOrEmpty(name))
				{
					barrier.name = prefab.name;
				}
				else
				{
					barrier.name = name;
				}
				barrier.transform.position = new Vector3(posX, 0f, posZ);
				this.barrierLists.Add(barrier);
				BarrierControl barrierCtrl = barrier.GetComponent<BarrierControl>();
				if (callBack != null)
				{
					callBack(barrierCtrl);
				}
			}
		} );
		return null;
	}
	/// <summary>
	/// Sea fire is kept apart from barrierLists, so it survives until 400 units behind the player
	/// rather than 50.
	/// </summary>
	public List<GameObject> seaFireList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Spawns sea fire in lane randId at posZ and queues guide tip 36. Damage and hit points come
	/// from the item model when one is given; otherwise only the hit points are set, to 1. The
	/// method returns null; the fire exists only after the load.
	/// </summary>
	public BarrierControl CreateSeaFireBarrier(int randId,  float posZ,  ModelItemProperty itemPropertyModel = null)
	{
		string path = "SeaFireBarrier";
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			path
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject prefab = GamePrefabsLoad.barrierList[path];
			if (prefab != null)
			{
				GameObject seaFire = UnityEngine.Object.Instantiate(prefab) as GameObject;
				BarrierControl barrierCtrl = seaFire.GetComponent<BarrierControl>();
				if (barrierCtrl != null && itemPropertyModel != null)
				{
					barrierCtrl.atk = itemPropertyModel.ItemHurt;
					barrierCtrl.hp = itemPropertyModel.ItemHp;
				}
				else
				{
					barrierCtrl.hp = 1f;
				}
				seaFire.name = prefab.name;
				float posX = this.CreatePos(randId);
				seaFire.transform.position = new Vector3(posX, 0f, posZ);
				this.seaFireList.Add(seaFire);
				seaFire.transform.parent = this.createObjParent.transform;
			}
			// The guide tip is queued even when the prefab lookup gives null.
			this.IsBarrierGuide(36);
		} );
		return null;
	}
	
	/// <summary>
	/// Hurdle stats and the move under createObjParent apply only when an item model is given;
	/// otherwise the prefab values stay and the hurdle is not re-parented.
	/// </summary>
	public BarrierControl CreateHurdleBarrier(int randId,  float posZ,  ModelItemProperty itemPropertyModel = null)
	{
		string assetPath = "HurdleBarrier";
		BarrierControl result = this.CreateBarrier(assetPath, null, randId, posZ,  delegate(BarrierControl barrierCtrl)
		{
			if (barrierCtrl != null && itemPropertyModel != null)
			{
				barrierCtrl.hp = itemPropertyModel.ItemHp;
				barrierCtrl.atk = itemPropertyModel.ItemHurt;
				barrierCtrl.transform.parent = this.createObjParent.transform;
			}
		} );
		return result;
	}
	
	/// <summary>
	/// Creates the lane map for bangalore barriers if it does not exist yet.
	/// </summary>
	private void CreateTempBangaloreList()
	{
		if (this.tempBangaloreList == null)
		{
			this.tempBangaloreList = new Dictionary<int,  BarrierControl>();
		}
	}
	
	/// <summary>
	/// Records ctrl as the newest bangalore barrier in its lane, replacing any earlier one. A null
	/// ctrl is ignored.
	/// </summary>
	private void SetTempBangaloreList(int randId,  BarrierControl ctrl)
	{
		if (ctrl == null)
		{
			return;
		}
		if (this.tempBangaloreList == null)
		{
			this.tempBangaloreList = new Dictionary<int,  BarrierControl>();
		}
		if (this.tempBangaloreList.ContainsKey(randId))
		{
			this.tempBangaloreList.Remove(randId);
		}
		this.tempBangaloreList.Add(randId, ctrl);
	}
	
	/// <summary>
	/// Call this between rows of bangalore barriers so that a new row does not link to barriers
	/// from an earlier row.
	/// </summary>
	public void ClearTempBangaloreList()
	{
		if (this.tempBangaloreList != null)
		{
			this.tempBangaloreList.Clear();
		}
	}
	
	/// <summary>
	/// Spawns a bangalore barrier and links it both ways to any recorded bangalore in the lane to
	/// its left or right. It then records itself for its lane.
	/// </summary>
	public BarrierControl CreateBangaloreBarrier(int randId,  float posZ,  ModelItemProperty itemPropertyModel = null)
	{
		string assetPath = "BangaloreBarrier";
		BarrierControl result = this.CreateBarrier(assetPath, null, randId, posZ,  delegate(BarrierControl bc)
		{
			bc.SetIsBangalore();
			if (itemPropertyModel != null)
			{
				bc.hp = itemPropertyModel.ItemHp;
				bc.atk = itemPropertyModel.ItemHurt;
			}
			if (this.tempBangaloreList != null)
			{
				// For example, placing lane 2 when lanes 1 and 3 are recorded links the new
				// barrier with both of them, while a barrier recorded in lane 4 is ignored.
				foreach (int current in this.tempBangaloreList.Keys)
				{
					if (randId + 1 == current && bc != null)
					{
						bc.SetBorderBarrier(this.tempBangaloreList[current]);
						this.tempBangaloreList[current].SetBorderBarrier(bc);
					}
					if (randId - 1 == current && bc != null)
					{
						bc.SetBorderBarrier(this.tempBangaloreList[current]);
						this.tempBangaloreList[current].SetBorderBarrier(bc);
					}
				}
			}
			bc.transform.parent = this.createObjParent.transform;
			this.SetTempBangaloreList(randId, bc);
		} );
		return result;
	}
	
	/// <summary>
	/// Concrete walls are marked to collapse; stats from an item model are applied when one is
	/// given.
	/// </summary>
	public BarrierControl CreateConcreteWallBarrier(int randId,  float posZ,  ModelItemProperty itemPropertyModel = null)
	{
		string assetPath = "ConcreteWallBarrier";
		BarrierControl result = this.CreateBarrier(assetPath, null, randId, posZ,  delegate(BarrierControl barrierCtrl)
		{
			if (barrierCtrl != null)
			{
				barrierCtrl.SetIsCollapse();
				if (itemPropertyModel != null)
				{
					barrierCtrl.hp = itemPropertyModel.ItemHp;
					barrierCtrl.atk = itemPropertyModel.ItemHurt;
				}
				barrierCtrl.transform.parent = this.createObjParent.transform;
			}
		} );
		return result;
	}
	
	/// <summary>
	/// Passes no callback, so the barrier keeps the prefab's hit points and damage and is not
	/// re-parented under createObjParent.
	/// </summary>
	public BarrierControl CreateConcreteBarrier(int randId,  float posZ)
	{
		string assetPath = "ConcreteBarrier";
		return this.CreateBarrier(assetPath, null, randId, posZ, null);
	}

	/// <summary>
	/// Places the barrier at a raw X coordinate and sets its hit points and damage to 1.
	/// </summary>
	public BarrierControl CreateConcreteBarrier(float posX,  float posZ)
	{
		string assetPath = "ConcreteBarrier";
		return this.CreateBarrier(assetPath, null, posX, posZ,  delegate(BarrierControl barrierCtrl)
		{
			if (barrierCtrl != null)
			{
				barrierCtrl.hp = 1f;
				barrierCtrl.atk = 1f;
				barrierCtrl.transform.parent = this.createObjParent.transform;
			}
		} );
	}
	
	/// <summary>
	/// Default hit points are 1000 when no item model is given.
	/// </summary>
	public void CreateBoxBarrier(int randId,  float posZ,  ModelItemProperty mip = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"BoxBarrier"
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject barrier = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["BoxBarrier"]) as GameObject;
			barrier.name = "BoxBarrier";
			float posX = this.CreatePos(randId);
			barrier.transform.position = new Vector3(posX, 0f, posZ);
			this.barrierLists.Add(barrier);
			BarrierControl barrierCtrl = barrier.GetComponent<BarrierControl>();
			if (mip != null)
			{
				barrierCtrl.hp = mip.ItemHp;
				barrierCtrl.atk = mip.ItemHurt;
			}
			else
			{
				barrierCtrl.hp = 1000f;
			}
			barrier.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// barId 0 spawns Barrier3 and any other value spawns Barrier4. Both prefabs are loaded on
	/// every call, and item stats apply only when mip is given.
	/// </summary>
	public void CreateBarrier(int barId,  int randId,  float posZ,  GameObject parent = null,  ModelItemProperty mip = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"Barrier3",
			"Barrier4"
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject barrier = null;
			if (barId == 0)
			{
				barrier = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["Barrier3"]) as GameObject;
				barrier.name = "Barrier3";
			}
			else
			{
				barrier = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["Barrier4"]) as GameObject;
				barrier.name = "Barrier4";
			}
			float posX = this.CreatePos(randId);
			barrier.transform.position = new Vector3(posX, 0f, posZ);
			this.barrierLists.Add(barrier);
			barrier.transform.parent = this.createObjParent.transform;
			if (mip != null)
			{
				BarrierControl barrierCtrl = barrier.GetComponent<BarrierControl>();
				barrierCtrl.hp = mip.ItemHp;
				barrierCtrl.atk = mip.ItemHurt;
			}
		} );
	}
	
	public void CreateAcceleratingRibbon(int randId,  float posZ,  GameObject parent = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"AcceleratingRibbon"
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject ribbon = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["AcceleratingRibbon"]) as GameObject;
			ribbon.name = "AcceleratingRibbon";
			float posX = this.CreatePos(randId);
			// With a parent, the ribbon is placed in the parent's local space and takes its
			// rotation. It is then re-parented under createObjParent, and Unity keeps the world
			// position on that re-parent.
			if (parent == null)
			{
				ribbon.transform.position = new Vector3(posX, 0f, posZ);
			}
			else
			{
				ribbon.transform.localEulerAngles = parent.transform.localEulerAngles;
				ribbon.transform.parent = parent.transform;
				ribbon.transform.localPosition = new Vector3(posX, 0f, posZ);
			}
			this.barrierLists.Add(ribbon);
			ribbon.transform.parent = this.createObjParent.transform;
			// Queues guide tip 37 for the accelerating ribbon.
			this.IsBarrierGuide(37);
		} );
	}
	
	/// <summary>
	/// Works like CreateAcceleratingRibbon with the deceleration prefab, and queues guide tip 38.
	/// </summary>
	public void CreateDecelerationStrip(int randId,  float posZ,  GameObject parent = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"DecelerationStrip"
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject strip = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["DecelerationStrip"]) as GameObject;
			strip.name = "DecelerationStrip";
			float posX = this.CreatePos(randId);
			if (parent == null)
			{
				strip.transform.position = new Vector3(posX, 0f, posZ);
			}
			else
			{
				strip.transform.localEulerAngles = parent.transform.localEulerAngles;
				strip.transform.parent = parent.transform;
				strip.transform.localPosition = new Vector3(posX, 0f, posZ);
			}
			this.barrierLists.Add(strip);
			strip.transform.parent = this.createObjParent.transform;
			this.IsBarrierGuide(38);
		} );
	}
	
	/// <summary>
	/// The forklift is turned 180 degrees to face the player. When an item model is given, its hit
	/// points are fixed at 100000 and only the damage comes from the model.
	/// </summary>
	public void CreateBigForklift(int randId,  float posZ,  ModelItemProperty mip = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"BigForklift"
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject forklift = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["BigForklift"]) as GameObject;
			forklift.name = "BigForklift";
			float posX = this.CreatePos(randId);
			forklift.transform.position = new Vector3(posX, 0f, posZ);
			forklift.transform.eulerAngles = new Vector3(forklift.transform.eulerAngles.x, 180f, forklift.transform.eulerAngles.z);
			this.barrierLists.Add(forklift);
			if (mip != null)
			{
				BarrierControl barrierCtrl = forklift.GetComponent<BarrierControl>();
				barrierCtrl.hp = 100000f;
				barrierCtrl.atk = mip.ItemHurt;
			}
			forklift.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Slopes are not placed on the named road pieces or while either automatic wheel object of the
	/// road is active.
	/// </summary>
	public void CreateSlope(int randSlopeType,  int randId,  float posZ,  GameObject parent = null)
	{
		if (this.createRoad.curUseRoadName.Equals("M_S_Branch") || this.createRoad.curUseRoadName.Equals("M_S_SD") || this.createRoad.curUseRoadName.Equals("M_S_05") || this.createRoad.autoWheelL != null || this.createRoad.autoWheelR != null)
		{
			return;
		}
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"SlopeBarrier",
			"SlopeBarrier2",
			"SlopeBarrierRotation"
		}, GamePrefabsLoad.LoadPrefabsType.Barrier,  delegate
		{
			GameObject slope = null;
			// Type 0 spawns the plain slope, 1 the second slope and 3 the rotating slope, which
			// also queues guide tip 39.
			switch (randSlopeType)
			{
			case 0:
				slope = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["SlopeBarrier"]) as GameObject;
				break;
			case 1:
				slope = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["SlopeBarrier2"]) as GameObject;
				// The second slope cannot sit in an edge lane: lane 0 moves to lane 1 and lane 4
				// moves to lane 3.
				if (randId == 0)
				{
					randId = 1;
				}
				else if (randId == 4)
				{
					randId = 3;
				}
				break;
			case 3:
				slope = UnityEngine.Object.Instantiate(GamePrefabsLoad.barrierList["SlopeBarrierRotation"]) as GameObject;
				this.IsBarrierGuide(39);
				break;
			}
			float posX = this.CreatePos(randId);
			slope.transform.position = new Vector3(posX, 0f, posZ);
			this.barrierLists.Add(slope);
			slope.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Loads the turret from the challenge prefab set and places it in lane randId. Default hit
	/// points are 1000 when no item model is given.
	/// </summary>
	public void CreateTurret(int randId,  float posZ,  ModelItemProperty mip = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"TurretBarrier"
		}, GamePrefabsLoad.LoadPrefabsType.Challenge,  delegate
		{
			GameObject turret = UnityEngine.Object.Instantiate(GamePrefabsLoad.challengeList["TurretBarrier"]) as GameObject;
			float posX = this.CreatePos(randId);
			turret.transform.position = new Vector3(posX, 0f, posZ);
			this.barrierLists.Add(turret);
			BarrierControl barrierCtrl = turret.GetComponent<BarrierControl>();
			if (mip != null)
			{
				barrierCtrl.hp = mip.ItemHp;
				barrierCtrl.atk = mip.ItemHurt;
			}
			else
			{
				barrierCtrl.hp = 1000f;
			}
			turret.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Warns and then drops a giant obstacle in the player's current lane, 180 units ahead; the
	/// randId argument is overwritten with that lane. Type 0 gives a bomb with one warning. Any
	/// other type gives a truck with two warnings covering two lanes.
	/// </summary>
	public void CreateGiantBarrier(int type,  int randId,  float posZ,  ModelItemProperty mip = null)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"RedFlickerTipEffect"
		}, GamePrefabsLoad.LoadPrefabsType.Challenge,  delegate
		{
			randId = this.carContorl.wheelID;
			GameObject warning = UnityEngine.Object.Instantiate(GamePrefabsLoad.challengeList["RedFlickerTipEffect"]) as GameObject;
			float posX = this.CreatePos(randId);
			warning.transform.position = new Vector3(posX, 0f, this.carContorl.transform.position.z + 180f);
			warning.transform.parent = this.createObjParent.transform;
			if (type == 0)
			{
				StartCoroutine(this.CreateGiantBomb(randId, new GameObject[]
				{
					warning
				}, null));
			}
			else
			{
				GameObject secondWarning = UnityEngine.Object.Instantiate(GamePrefabsLoad.challengeList["RedFlickerTipEffect"]) as GameObject;
				// The second warning goes in the next lane to the right; lanes 3 and 4 pair with
				// each other. For example, lane 1 pairs with 2, and lane 4 pairs with 3.
				int secondLane = randId;
				secondLane++;
				if (randId == 3)
				{
					secondLane = 4;
				}
				else if (randId == 4)
				{
					secondLane = 3;
				}
				posX = this.CreatePos(secondLane);
				secondWarning.transform.position = new Vector3(posX, 0f, this.carContorl.transform.position.z + 180f);
				secondWarning.transform.parent = this.createObjParent.transform;
				StartCoroutine(this.CreateGiantTruck(randId, new GameObject[]
				{
					warning,
					secondWarning
				}, null));
			}
		} );
	}
	
	/// <summary>
	/// After 2 seconds, spawns the giant truck 180 units ahead of where the player is at that
	/// moment and starts removing the warnings. Damage comes from item property 17 unless mip is
	/// given.
	/// </summary>
	private IEnumerator CreateGiantTruck(int randId,  GameObject[] obj,  ModelItemProperty mip = null)
	{
		yield return new WaitForSeconds(2f);
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"GiantTruck"
		}, GamePrefabsLoad.LoadPrefabsType.Challenge,  delegate
		{
			GameObject truck = UnityEngine.Object.Instantiate(GamePrefabsLoad.challengeList["GiantTruck"]) as GameObject;
			GiantBombControl bombCtrl = truck.GetComponent<GiantBombControl>();
			if (mip != null)
			{
				bombCtrl.atk = mip.ItemHurt;
			}
			else
			{
				bombCtrl.atk = StaticInfo.ModelItemProperty[17].ItemHurt;
			}
			// The truck spans two lanes, so it starts no further right than lane 3 and is shifted
			// half a lane right. For example, lane 3 gives X 3.7 + 1.85 = 5.55, between lanes 3
			// and 4.
			if (randId >= 4)
			{
				randId = 3;
			}
			float posX = this.CreatePos(randId);
			posX += 1.85f;
			truck.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			truck.transform.position = new Vector3(posX, 0f, this.carContorl.transform.position.z + 180f);
			this.barrierLists.Add(truck);
			StartCoroutine(this.DestoryRedFlickerTipEffect(obj));
			truck.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// After 2 seconds, spawns the giant bomb in one lane, 180 units ahead of the player at that
	/// moment. Damage comes from item property 16 unless mip is given.
	/// </summary>
	private IEnumerator CreateGiantBomb(int randId,  GameObject[] obj,  ModelItemProperty mip = null)
	{
		yield return new WaitForSeconds(2f);
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"GiantBomb"
		}, GamePrefabsLoad.LoadPrefabsType.Challenge,  delegate
		{
			GameObject bomb = UnityEngine.Object.Instantiate(GamePrefabsLoad.challengeList["GiantBomb"]) as GameObject;
			GiantBombControl bombCtrl = bomb.GetComponent<GiantBombControl>();
			if (mip != null)
			{
				bombCtrl.atk = mip.ItemHurt;
			}
			else
			{
				bombCtrl.atk = StaticInfo.ModelItemProperty[16].ItemHurt;
			}
			float posX = this.CreatePos(randId);
			bomb.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			bomb.transform.position = new Vector3(posX, 0f, this.carContorl.transform.position.z + 180f);
			this.barrierLists.Add(bomb);
			StartCoroutine(this.DestoryRedFlickerTipEffect(obj));
			bomb.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Removes the warning effects 1 second after the obstacle appears, that is, about 3 seconds
	/// after the warnings were shown.
	/// </summary>
	private IEnumerator DestoryRedFlickerTipEffect(GameObject[] obj)
	{
		yield return new WaitForSeconds(1f);
		int i = 0;
		while (i < obj.Length)
		{
			UnityEngine.Object.Destroy(obj[i]);
			i++;
		}
		yield break;
	}
	/// <summary>
	/// Queues guide tip id with a trigger distance of 180, but only when NewbieTool says that guide
	/// is open. An id already waiting is not added again.
	/// </summary>
	private void IsBarrierGuide(int id)
	{
		if (NewbieTool.IsOpenGameGuide(id, false))
		{
			if (this.barrierGuideIndex == null)
			{
				this.barrierGuideIndex = new List<int>();
			}
			if (this.barrierGuideTirggerDis == null)
			{
				this.barrierGuideTirggerDis = new List<float>();
			}
			for (int i = 0; i < this.barrierGuideIndex.Count; i++)
			{
				if (this.barrierGuideIndex[i] == id)
				{
					return;
				}
			}
			this.barrierGuideIndex.Add(id);
			this.barrierGuideTirggerDis.Add(180f);
		}
	}
	
	/// <summary>
	/// Counts down each queued tip's distance by the player's per-tick movement while the player is
	/// on the ground, within ±0.2 in height. At 60 or less, the tip is shown and removed from both
	/// lists.
	/// </summary>
	private void BarrierGuideTipLogic()
	{
		if (this.barrierGuideIndex == null || this.barrierGuideTirggerDis == null)
		{
			return;
		}
		for (int i = 0; i < this.barrierGuideTirggerDis.Count; i++)
		{
			if (this.carContorl.groundHigh < 0.2f && this.carContorl.groundHigh > -0.2f)
			{
				// For example, at 2 units per tick a tip queued at 180 is shown after 60 grounded
				// ticks, when 180 - 120 = 60.
				if ((this.barrierGuideTirggerDis[i] = this.barrierGuideTirggerDis[i] - this.carContorl.moveSpeedS) <= 60f)
				{
					NewbieTool.CreatePlayingMethodTipFactory(this.barrierGuideIndex[i], null);
					this.barrierGuideIndex.RemoveAt(i);
					this.barrierGuideTirggerDis.RemoveAt(i);
				}
			}
		}
	}
	
	/// <summary>
	/// Career logs count the red gem as prop 9 before it is built. Magnet gems get the flag that
	/// GoldCoin reads.
	/// </summary>
	public void CreateGemRed(int randId,  float posZ,  bool isMagnet = false)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"GemRedProp"
		}, GamePrefabsLoad.LoadPrefabsType.Prop,  delegate
		{
			if (this.carContorl.gamelog.isCareerPlay())
			{
				((GameOutput)this.carContorl.gamelog).AddCreateProp(9);
			}
			GameObject gem = UnityEngine.Object.Instantiate(GamePrefabsLoad.propList["GemRedProp"]) as GameObject;
			gem.name = "GemRedProp";
			float posX = this.CreatePos(randId);
			gem.transform.position = new Vector3(posX, 0f, posZ);
			if (isMagnet)
			{
				gem.GetComponent<GoldCoin>().isMagnet = true;
			}
			this.propLists.Add(gem);
			gem.transform.parent = this.createObjParent.transform;
		} );
	}
	/// <summary>
	/// Runes spawned by CreateRune; created on first use and pruned of nulls in FixedUpdate.
	/// </summary>
	public List<GameObject> runeObjList
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Destroys every rune and nulls its slot, leaving the list length as it was; FixedUpdate later
	/// removes the null slots.
	/// </summary>
	public void DestoryRuneObj()
	{
		if (this.runeObjList == null)
		{
			return;
		}
		for (int i = 0; i < this.runeObjList.Count; i++)
		{
			UnityEngine.Object.Destroy(this.runeObjList[i]);
			this.runeObjList[i] = null;
		}
	}
	
	/// <summary>
	/// Type 0 spawns a small rune and type 1 a big one. The rune's value comes from the goods
	/// table, or 1 when the table has no entry. It is tracked both as a pickup and in runeObjList.
	/// </summary>
	public void CreateRune(int type,  int randId,  float posZ,  bool isMagnet = false)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"RuneSmall",
			"RuneBig"
		}, GamePrefabsLoad.LoadPrefabsType.Prop,  delegate
		{
			GameObject rune = null;
			string runeName = string.Empty;
			if (type == 0)
			{
				runeName = "RuneSmall";
			}
			else if (type == 1)
			{
				runeName = "RuneBig";
			}
			rune = UnityEngine.Object.Instantiate(GamePrefabsLoad.propList[runeName]) as GameObject;
			rune.name = runeName;
			if (this.goodsDataDictonary.ContainsKey(runeName))
			{
				rune.GetComponent<PropControl>().addValue = this.goodsDataDictonary[runeName].Value;
			}
			else
			{
				rune.GetComponent<PropControl>().addValue = 1f;
			}
			float posX = this.CreatePos(randId);
			rune.transform.position = new Vector3(posX, 0f, posZ);
			this.propLists.Add(rune);
			rune.GetComponent<GoldCoin>().isMagnet = isMagnet;
			if (this.runeObjList == null)
			{
				this.runeObjList = new List<GameObject>();
			}
			this.runeObjList.Add(rune);
			rune.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Records the spawn in career or endless game logs, then loads and places the named pickup.
	/// Its value is taken from the goods table, and it is tracked in both pickup lists.
	/// </summary>
	public void CreateGoods(string fileName,  int randId,  float posZ,  float posY = 0f,  GameObject parent = null)
	{
		// Log counting happens when the spawn is requested, before the prefab has loaded. For
		// example, a GoldHeapProp adds 10 to both money_come and money_bonus.
		if (this.carContorl.gamelog.isCareerPlay() || this.carContorl.gamelog.isEndlessPlay())
		{
			switch (fileName)
			{
			case "NitrogenbottleProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(1);
				break;
			case "HpProp":
			case "RecoverRuneProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(2);
				break;
			case "MoneyProp":
				((GameOutput)this.carContorl.gamelog).money_bonus++;
				this.carContorl.gamelog.money_come++;
				break;
			case "CoinProp":
				((GameOutput)this.carContorl.gamelog).money_bonus++;
				this.carContorl.gamelog.money_come += 8;
				break;
			case "GoldHeapProp":
				this.carContorl.gamelog.money_come += 10;
				((GameOutput)this.carContorl.gamelog).money_bonus += 10;
				break;
			case "BigNitrogenbottleProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(5);
				break;
			case "GemBlueProp":
				((GameOutput)this.carContorl.gamelog).yuanbao_bonus++;
				break;
			case "DebrisProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(7);
				break;
			case "WreckageProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(8);
				break;
			case "GhostProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(21);
				break;
			case "RoadKingProp":
				((GameOutput)this.carContorl.gamelog).AddCreateProp(22);
				break;
			}
		}
		// A request for HpProp spawns the RecoverRuneProp prefab, which both pickups share.
		if (fileName.Equals("HpProp"))
		{
			fileName = "RecoverRuneProp";
		}
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			fileName
		}, GamePrefabsLoad.LoadPrefabsType.Prop,  delegate
		{
			GameObject prop = UnityEngine.Object.Instantiate(GamePrefabsLoad.propList[fileName]) as GameObject;
			prop.name = fileName;
			if (this.goodsDataDictonary.ContainsKey(fileName))
			{
				// CoinProp is a group of coins: each child coin receives the MoneyProp value
				// rather than a value of its own.
				if (fileName.Equals("CoinProp"))
				{
					for (int i = 0; i < prop.transform.childCount; i++)
					{
						prop.transform.GetChild(i).GetComponent<PropControl>().addValue = this.goodsDataDictonary["MoneyProp"].Value;
					}
				}
				else
				{
					PropControl propControl = prop.GetComponent<PropControl>();
					if (propControl != null)
					{
						propControl.addValue = this.goodsDataDictonary[fileName].Value;
					}
				}
			}
			else
			{
				// When the goods table has no entry, the root PropControl must exist, because this
				// branch does not check for null.
				prop.GetComponent<PropControl>().addValue = 1f;
			}
			float posX = this.CreatePos(randId);
			prop.transform.position = new Vector3(posX, posY, posZ);
			this.propLists.Add(prop);
			this.robPropLists.Add(prop);
			prop.transform.parent = this.createObjParent.transform;
		} );
	}

	/// <summary>
	/// Value per coin, read from the MoneyProp goods entry on each CoinPropChallenge spawn.
	/// </summary>
	private float challengeCoinValue;
	/// <summary>
	/// Spawns a coin group for the challenge modes, gives each child coin the MoneyProp value, and
	/// adds 3 to the log's money_come.
	/// </summary>
	public void CreateChallengeCoin(int randId,  float posZ)
	{
		GamePrefabsLoad.LoadAllPrefabs(this, new string[]
		{
			"CoinPropChallenge"
		}, GamePrefabsLoad.LoadPrefabsType.Prop,  delegate
		{
			this.challengeCoinValue = this.goodsDataDictonary["MoneyProp"].Value;
			GameObject coins = UnityEngine.Object.Instantiate(GamePrefabsLoad.propList["CoinPropChallenge"]) as GameObject;
			coins.name = "CoinPropChallenge";
			for (int i = 0; i < coins.transform.childCount; i++)
			{
				coins.transform.GetChild(i).GetComponent<PropControl>().addValue = this.challengeCoinValue;
			}
			float posX = this.CreatePos(randId);
			coins.transform.position = new Vector3(posX, 0f, posZ);
			this.propLists.Add(coins);
			this.carContorl.gamelog.money_come += 3;
			coins.transform.parent = this.createObjParent.transform;
		} );
	}
	
	/// <summary>
	/// Builds a slower NPC for the collider waves, at 52% of the player's top speed and 40% of the
	/// acceleration, with the player's hit points. It is destroyed once 100 units behind.
	/// </summary>
	private void CreateByColliderNpc(string fileName,  int randId,  float z)
	{
		GameObject npc = UIPrefabManager.share.Create(fileName);
		NpcControl npcControl = npc.GetComponent<NpcControl>();
		npcControl.GetCarRelyOnScript();
		npcControl.carMaxHp = this.carContorl.carMaxHp;
		npcControl.brain = this;
		npcControl.maxSpeed = this.carContorl.maxSpeed * 0.52f;
		npcControl.acceleration = this.carContorl.acceleration * 0.4f;
		npcControl.carType = CarControl.CarType.NPC;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.wheelID = randId;
		npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
		npcControl.myDestoryPosZ = -100f;
		npcControl.isSurnResurgence = false;
		this.carLists.Add(npcControl);
		npc.transform.parent = this.createObjParent.transform;
	}
	
	/// <summary>
	/// Spawns an NPC car by prefab name using the stats in createModelNpcData, or those in mnd when
	/// given, whose NpcType then replaces type. The type selects the car type, the AI component,
	/// the start position and the cull distance. It returns null when a same-named arms NPC exists,
	/// when no stats are found, or when the prefab cannot be created.
	/// </summary>
	public GameObject CreateNpc(string fileName,  int type,  int randId,  float z,  ModelNpcData mnd = null,  int carTeamType = 0)
	{
		if (this.armsNpcObj != null && this.armsNpcObj.name.Equals(fileName))
		{
			return null;
		}
		ModelNpcData modelNpcData = null;
		GameObject npc = null;
		if (mnd == null)
		{
			if (this.createModelNpcData.ContainsKey(fileName))
			{
				modelNpcData = this.createModelNpcData[fileName];
			}
		}
		else
		{
			modelNpcData = mnd;
			type = mnd.NpcType;
		}
		if (modelNpcData == null)
		{
			return null;
		}
		float speed = modelNpcData.MaxSpeed;
		float acceleration = modelNpcData.MaxAcceleration;
		// Controllability uses the same divide-by-50 scale as the player.
		float controllability = modelNpcData.MaxControllability / 50f;
		float hp = modelNpcData.MaxHp;
		float defense = modelNpcData.MaxDefense;
		npc = UIPrefabManager.share.Create(fileName);
		if (npc == null)
		{
			return null;
		}
		NpcControl npcControl = npc.GetComponent<NpcControl>();
		NpcCheckJump npcCheckJump = npc.GetComponentInChildren<NpcCheckJump>();
		if (npcCheckJump != null)
		{
			npcCheckJump.SetNpcControl(npcControl);
		}
		npcControl.GetCarRelyOnScript();
		npc.name = fileName;
		npcControl.brain = this;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.groundHigh = 0f;
		npcControl.wheelID = randId;
		npcControl.def = defense;
		npcControl.acceleration = acceleration;
		npcControl.maxSpeed = speed;
		npcControl.carMaxHp = hp;
		npcControl.wheelSpeed = controllability;
		npcControl.myDestoryPosZ = -50f;
		// This prefab is always treated as the arms NPC type, whatever type was requested.
		if (fileName.Equals("NpcContorl_JHJYC"))
		{
			type = 7;
		}
		npcControl.npcType = type;
		// npcType has already been stored, but while the player is still under Z 80, every NPC
		// takes the passive type 100 branch below.
		if (this.carContorl.transform.position.z < 80f && type != 100)
		{
			type = 100;
		}
		npcControl.carType = CarControl.CarType.NPC;
		npcControl.runeTypeEffect = CarEffect.RuneType.Noting;
		switch (type)
		{
		case 400:
		{
			npcControl.runeTypeEffect = CarEffect.RuneType.Recover;
			NpcAI_Emergency npcAI_Emergency = npc.AddComponent<NpcAI_Emergency>();
			npcAI_Emergency.InitNpcAI(this.carContorl, npcControl);
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 300:
		{
			npcControl.runeTypeEffect = CarEffect.RuneType.Warning;
			NpcAI_Alarm npcAI_Alarm2 = npc.AddComponent<NpcAI_Alarm>();
			npcAI_Alarm2.InitNpcAI(this.carContorl, npcControl);
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 200:
		{
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			// Type 200 crawls at a tenth of the player's current speed and is removed 5 units
			// behind.
			npcControl.maxSpeed = this.carContorl.speed * 0.1f;
			npcControl.myDestoryPosZ = -5f;
			break;
		}
		case 100:
		{
			// Type 100 is a passive car removed 8 units behind; this particular prefab drives at
			// half speed.
			if (fileName.Equals("NpcContorl_JYC"))
			{
				npcControl.maxSpeed = speed * 0.5f;
			}
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			npcControl.myDestoryPosZ = -8f;
			break;
		}
		case 0:
		{
			NpcAI_Normal npcAI_Normal = npc.AddComponent<NpcAI_Normal>();
			npcAI_Normal.InitNpcAI(this.carContorl, npcControl);
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 1:
		{
			npcControl.carType = CarControl.CarType.Collider;
			NPC_2_AI_ImpactCar nPC_2_AI_ImpactCar = npc.AddComponent<NPC_2_AI_ImpactCar>();
			nPC_2_AI_ImpactCar.hitRate = (float)StaticInfoAI.npc2_p.NPC2_Leve_impacteRate;
			nPC_2_AI_ImpactCar.hitCD_setting_Time = (float)StaticInfoAI.npc2_p.NPC2_Leve_cdsetting_time;
			// Type 1 rams from behind: it ignores z and starts 50 units behind the player, with
			// its hit rate and cooldown taken from the NPC2 AI settings.
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, this.carContorl.transform.position.z - 50f);
			break;
		}
		case 2:
		{
			npcControl.carType = CarControl.CarType.Collider;
			NpcAI_CrashBySide npcAI_CrashBySide = npc.AddComponent<NpcAI_CrashBySide>();
			npcAI_CrashBySide.InitNpcAI(this.carContorl, npcControl);
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 3:
		case 4:
		{
			npcControl.carType = CarControl.CarType.Thief;
			// Thief NPCs take their steal amount from careerMission, which must be set before
			// spawning types 3 and 4.
			npcControl.thiefCount = this.careerMission.securicarStealCoin;
			NpcAI_CrashBySide npcAI_CrashBySide2 = npc.AddComponent<NpcAI_CrashBySide>();
			npcAI_CrashBySide2.InitNpcAI(this.carContorl, npcControl);
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 5:
		{
			npcControl.carType = CarControl.CarType.Attack;
			if (!fileName.Equals("NpcContorl_Bus"))
			{
				npcControl.runeTypeEffect = CarEffect.RuneType.Attack;
			}
			NpcAI_WeaponAtk npcAI_WeaponAtk = npc.AddComponent<NpcAI_WeaponAtk>();
			npcAI_WeaponAtk.InitNpcAI(this.carContorl, npcControl, this, modelNpcData, true);
			// Only one weapon is fitted, checked in the order gatling, then laser, then guided
			// missile.
			if (modelNpcData.IsGatlingGun == 1)
			{
				npcAI_WeaponAtk.TakeWeapon(CarWeapon.WeaponTyep.GatlingGun, false);
			}
			else if (modelNpcData.IsLaserGun == 1)
			{
				npcAI_WeaponAtk.TakeWeapon(CarWeapon.WeaponTyep.LaserGun, false);
			}
			else if (modelNpcData.IsGuidedMissile == 1)
			{
				npcAI_WeaponAtk.TakeWeapon(CarWeapon.WeaponTyep.GuidedMissle, false);
			}
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 6:
		{
			npcControl.carType = CarControl.CarType.Attack;
			if (!fileName.Equals("NpcContorl_Bus"))
			{
				npcControl.runeTypeEffect = CarEffect.RuneType.Attack;
			}
			NpcAI_WeaponAtk npcAI_WeaponAtk2 = npc.AddComponent<NpcAI_WeaponAtk>();
			npcAI_WeaponAtk2.InitNpcAI(this.carContorl, npcControl, this, modelNpcData, false);
			if (modelNpcData.IsGatlingGun == 1)
			{
				npcAI_WeaponAtk2.TakeWeapon(CarWeapon.WeaponTyep.GatlingGun, true);
			}
			else if (modelNpcData.IsLaserGun == 1)
			{
				npcAI_WeaponAtk2.TakeWeapon(CarWeapon.WeaponTyep.LaserGun, true);
			}
			// Type 6 chases from behind: it starts 50 units behind the player and is removed 100
			// units behind.
			z = this.carContorl.transform.position.z - 50f;
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			npcControl.myDestoryPosZ = -100f;
			break;
		}
		case 7:
		{
			// Remembering the arms NPC blocks further same-named spawns until this object is
			// destroyed.
			this.armsNpcObj = npc;
			this.armsNpcObj.name = fileName;
			npcControl.carType = CarControl.CarType.ArmsNpc;
			speed = this.carContorl.maxSpeed * 0.3f;
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 8:
		{
			GameObject oilTankTrigger = UnityEngine.Object.Instantiate(Resources.Load("Game/OilTankBombTrigger")) as GameObject;
			oilTankTrigger.transform.parent = npc.transform;
			oilTankTrigger.transform.position = npc.transform.position;
			OilTankBombTrigger oilTankBombTrigger = oilTankTrigger.GetComponent<OilTankBombTrigger>();
			oilTankBombTrigger.npcControl = npcControl;
			oilTankBombTrigger.brain = this;
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 9:
		{
			npcControl.runeTypeEffect = CarEffect.RuneType.Warning;
			NpcAI_Alarm npcAI_Alarm = npc.AddComponent<NpcAI_Alarm>();
			npcAI_Alarm.InitNpcAI(this.carContorl, npcControl);
			// Alarm cars of type 9 can also call in planes, using the three settings passed here.
			npcAI_Alarm.InitCallPlane(50f, 10f, 4500f);
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 10:
		{
			npcControl.runeTypeEffect = CarEffect.RuneType.Recover;
			NpcAI_Cure npcAI_Cure = npc.AddComponent<NpcAI_Cure>();
			npcAI_Cure.npcControl = npcControl;
			npcAI_Cure.brain = this;
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		case 11:
		{
			NpcAI_Barrier npcAI_Barrier = npc.AddComponent<NpcAI_Barrier>();
			GameObject truckTrigger = UnityEngine.Object.Instantiate(Resources.Load("Game/BarrierTruckTrigger")) as GameObject;
			truckTrigger.transform.parent = npc.transform;
			truckTrigger.transform.position = npc.transform.position;
			BarrierTruckTrigger barrierTruckTrigger = truckTrigger.GetComponent<BarrierTruckTrigger>();
			barrierTruckTrigger.npcControl = npcControl;
			barrierTruckTrigger.npcAiBar = npcAI_Barrier;
			npcAI_Barrier.npcControl = npcControl;
			npcAI_Barrier.barrierTruckTrigger = truckTrigger;
			// The barrier truck hits with a fixed damage of 3000.
			npcAI_Barrier.atk = 3000f;
			npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
			break;
		}
		}
		// The team is set and the car is tracked for every type, including the ones not listed
		// above.
		npcControl.SetCurCarTeamType(carTeamType);
		npcControl.isSurnResurgence = false;
		this.carLists.Add(npcControl);
		npc.transform.parent = this.createObjParent.transform;
		return npc;
	}
	
	/// <summary>
	/// Spawns a guide boss NPC that copies the player's acceleration, current speed and handling,
	/// with 100 hit points and no defence. It gets a guide AI moving toward moveWheelID and one
	/// weapon chosen at random. Its weapon and overtake triggers are switched off.
	/// </summary>
	public GameObject CreateGuideBossNpc(string fileName,  int moveWheelID)
	{
		ModelNpcData modelNpcData = null;
		GameObject npc = null;
		if (this.createModelNpcData.ContainsKey(fileName))
		{
			modelNpcData = this.createModelNpcData[fileName];
		}
		if (modelNpcData == null)
		{
			return null;
		}
		npc = UIPrefabManager.share.Create(fileName);
		if (npc == null)
		{
			return null;
		}
		NpcControl npcControl = npc.GetComponent<NpcControl>();
		NpcCheckJump npcCheckJump = npc.GetComponentInChildren<NpcCheckJump>();
		if (npcCheckJump != null)
		{
			npcCheckJump.SetNpcControl(npcControl);
		}
		npcControl.GetCarRelyOnScript();
		npc.name = fileName;
		npcControl.brain = this;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.groundHigh = 0f;
		npcControl.wheelID = 0;
		npcControl.def = 0f;
		npcControl.acceleration = this.carContorl.acceleration;
		npcControl.maxSpeed = this.carContorl.speed;
		npcControl.carMaxHp = 100f;
		npcControl.wheelSpeed = this.carContorl.wheelSpeed;
		npcControl.carType = CarControl.CarType.Attack;
		NpcAI_Guide npcAI_Guide = npc.AddComponent<NpcAI_Guide>();
		npcAI_Guide.brain = this;
		npcAI_Guide.npcControl = npcControl;
		npcAI_Guide.movePosID = moveWheelID;
		// The integer Random.Range(1, 3) returns 1 or 2, choosing gatling or laser.
		int weaponRoll = UnityEngine.Random.Range(1, 3);
		if (weaponRoll == 1)
		{
			npcControl.npcAttack = new List<NpcAttack>();
			npcControl.npcAttack.Add(this.CreateNpcGatlingGun(npcControl, 50f, true));
		}
		else if (weaponRoll == 2)
		{
			npcControl.npcAttack = new List<NpcAttack>();
			npcControl.npcAttack.Add(this.CreateNpcLaserGun(npcControl, 300f, true));
		}
		else if (weaponRoll == 3)
		{
			this.ResetFireGMPosList();
			npcControl.npcAttack = new List<NpcAttack>();
			for (int i = 0; i < 2; i++)
			{
				NpcAttack item = this.CreateNpcGuidedMissile(i, npcControl, 250f, true);
				npcControl.npcAttack.Add(item);
			}
		}
		npcControl.myDestoryPosZ = -200f;
		npcControl.weaponTrigger.SetActive(false);
		npcControl.overtakeTrigger.SetActive(false);
		this.carLists.Add(npcControl);
		npc.transform.parent = this.createObjParent.transform;
		return npc;
	}
	
	/// <summary>
	/// Spawns one of the boss NPC prefabs at random in lane wheelID at z, with random stats and one
	/// weapon whose damage comes from the matching argument. It is destroyed once 50 units behind.
	/// </summary>
	public NpcControl CreateBossNpc(int wheelID,  float z,  float gatlingAtk,  float guidedMissileAtk,  float laserAtk)
	{
		string name = this.bossNpcName[UnityEngine.Random.Range(0, this.bossNpcName.Length)];
		GameObject npc = UIPrefabManager.share.Create(name);
		NpcControl npcControl = npc.GetComponent<NpcControl>();
		npcControl.GetCarRelyOnScript();
		npc.name = name;
		npcControl.brain = this;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.groundHigh = 0f;
		npcControl.wheelID = wheelID;
		npcControl.def = UnityEngine.Random.Range(60, 100);
		npcControl.acceleration = UnityEngine.Random.Range(27f, 30f);
		npcControl.maxSpeed = UnityEngine.Random.Range(130f, 150f);
		npcControl.carMaxHp = 250f;
		// The integer range 25 to 29 divided by 50 gives handling between 0.5 and 0.58.
		npcControl.wheelSpeed = UnityEngine.Random.Range(25, 30) / 50f;
		npcControl.myDestoryPosZ = -50f;
		int weaponRoll = UnityEngine.Random.Range(1, 3);
		if (weaponRoll == 1)
		{
			npcControl.npcAttack = new List<NpcAttack>();
			npcControl.npcAttack.Add(this.CreateNpcGatlingGun(npcControl, gatlingAtk, false));
		}
		else if (weaponRoll == 2)
		{
			npcControl.npcAttack = new List<NpcAttack>();
			npcControl.npcAttack.Add(this.CreateNpcLaserGun(npcControl, laserAtk, false));
		}
		else if (weaponRoll == 3)
		{
			this.ResetFireGMPosList();
			npcControl.npcAttack = new List<NpcAttack>();
			for (int i = 0; i < 2; i++)
			{
				NpcAttack item = this.CreateNpcGuidedMissile(i, npcControl, guidedMissileAtk, false);
				npcControl.npcAttack.Add(item);
			}
		}
		npcControl.carType = CarControl.CarType.BossNpc;
		npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
		npcControl.isSurnResurgence = false;
		this.carLists.Add(npcControl);
		npc.transform.parent = this.createObjParent.transform;
		return npcControl;
	}

	/// <summary>
	/// Lanes still free to be assigned as missile targets; CreateNpcGuidedMissile takes one lane
	/// per launcher.
	/// </summary>
	public List<int> fireGMPosList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Adds lanes 0 to 4 to the pool. Existing entries are kept, because the list is not cleared.
	/// </summary>
	public void ResetFireGMPosList()
	{
		if (this.fireGMPosList == null)
		{
			this.fireGMPosList = new List<int>();
		}
		for (int i = 0; i < 5; i++)
		{
			this.fireGMPosList.Add(i);
		}
	}
	
	/// <summary>
	/// Creates the special NPC prefab at once, then sets it up through the callback using the
	/// stored lane and Z.
	/// </summary>
	public void CreateSpecialNPC(string fileName,  int randId,  float z)
	{
		this.specialNpcRandId = randId;
		this.specialNpcZ = z;
		GameObject mianAssets = UIPrefabManager.share.Create(fileName);
		this.CreateSpecialNpcCallBack(mianAssets);
	}
	
	/// <summary>
	/// Configures a special NPC: it matches the player's speed and acceleration, has 80% of the
	/// player's defence and the big-car hit points, and carries a coin or nitrogen reward. Its AI
	/// listeners are set to ram half the time, always dodge and never attack.
	/// </summary>
	private void CreateSpecialNpcCallBack(GameObject mianAssets)
	{
		GameObject npc = mianAssets;
		NpcControl npcControl = npc.GetComponent<NpcControl>();
		npcControl.GetCarRelyOnScript();
		npcControl.carType = CarControl.CarType.Special;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.groundHigh = 0f;
		npcControl.wheelID = this.specialNpcRandId;
		npc.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, this.specialNpcZ);
		npcControl.GetComponent<NPC_Detector>().brain = this;
		npcControl.def = this.carContorl.def * 0.8f;
		npcControl.myDestoryPosZ = -200f;
		NPC_AIListeners listeners = npcControl.GetComponent<NPC_AIListeners>();
		listeners.impact_Rate = 50;
		listeners.attack_Rate = 0;
		listeners.N2o_Rate = 0;
		listeners.Dodge_impactRate = 100;
		npcControl.carMaxHp = this.levelImmobi.bigCarHP;
		// The coin car pays the GoldHeapProp value; any other special car pays the
		// BigNitrogenbottleProp value. Both entries must be in the goods table.
		if (mianAssets.name.Equals("NpcContorlCoin"))
		{
			npcControl.GetComponent<NPCSpecial>().InitSpecialObj(0.6f, 10);
			npcControl.GetComponent<NPCSpecial>().isCoinCar = true;
			npcControl.GetComponent<NPCSpecial>().AddValue = (int)this.goodsDataDictonary["GoldHeapProp"].Value;
		}
		else
		{
			npcControl.GetComponent<NPCSpecial>().InitSpecialObj(0.6f, 10);
			npcControl.GetComponent<NPCSpecial>().isCoinCar = false;
			npcControl.GetComponent<NPCSpecial>().AddValue = (int)this.goodsDataDictonary["BigNitrogenbottleProp"].Value;
		}
		npcControl.brain = this;
		npcControl.acceleration = this.carContorl.acceleration;
		npcControl.maxSpeed = this.carContorl.maxSpeed;
		npcControl.wheelSpeed = 0.28f;
		npcControl.isSurnResurgence = false;
		this.carLists.Add(npcControl);
	}
	
	public void CreateAINPC(LeagueRandPlayer leagueRandPlayer,  int randId,  float z,  bool isNotResurgence)
	{
	}
	
	/// <summary>
	/// Spawns a networked or league AI racer from AINpcCarName[i] with stats copied from userPcar.
	/// Hurricane and Arena attach the AI component with a named config; other modes attach the net
	/// AI manager. It returns null when the jump checker cannot bind.
	/// </summary>
	public NpcControl CreateAINPC(int i,  UserPcar userPcar,  int randId,  float z,  string npcName,  bool isNotResurgence)
	{
		GameObject aiCar = UIPrefabManager.share.Create(this.AINpcCarName[i]);
		aiCar.name = userPcar.FileName;
		CarControl carControl = aiCar.GetComponent<CarControl>();
		// The prefab's CarControl is removed and replaced by an NpcControl on the same object.
		UnityEngine.Object.Destroy(carControl);
		carControl = null;
		NpcControl npcControl = aiCar.AddComponent<NpcControl>();
		npcControl.carType = CarControl.CarType.AINPC;
		npcControl.GetCarRelyOnScript();
		npcControl.carNitrogen.InitNpcNitrogen(StaticInfo.CurrentCarN2O);
		npcControl.carLevel = userPcar.CarLevel;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.groundHigh = 0f;
		npcControl.wheelID = randId;
		aiCar.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
		switch (StaticInfo.GameModel)
		{
		case StaticInfo.ModelType.Hurricane:
		{
			AI aI = aiCar.AddComponent<AI>();
			aI.Initialize(npcControl, AIConfigFactory.GetConfig("地下狂飙AI"));
			break;
		}
		case StaticInfo.ModelType.Arena:
		{
			AI aI2 = aiCar.AddComponent<AI>();
			aI2.Initialize(npcControl, AIConfigFactory.GetConfig("竞技场AI"));
			break;
		}
		default:
		{
			NpcControlNetAIManage npcControlNetAIManage = aiCar.AddComponent<NpcControlNetAIManage>();
			npcControlNetAIManage.myControl = npcControl;
			break;
		}
		}
		if (npcControl.carCheckObj != null)
		{
			// The player's jump checker is swapped for the NPC version; if binding fails, the car
			// is destroyed.
			CarCheckJump carCheckJump = npcControl.carCheckObj.GetComponent<CarCheckJump>();
			if (carCheckJump != null)
			{
				UnityEngine.Object.Destroy(carCheckJump);
			}
			if (!npcControl.carCheckObj.AddComponent<NpcCheckJump>().SetNpcControl(npcControl))
			{
				UnityEngine.Object.Destroy(aiCar);
				return null;
			}
		}
		npcControl.brain = this;
		npcControl.speed = 0f;
		npcControl.carSkinID = userPcar.CarSkinID;
		npcControl.def = userPcar.currentDefense;
		npcControl.maxSpeed = userPcar.currentSpeed;
		npcControl.acceleration = userPcar.currentAcc;
		npcControl.carMaxHp = userPcar.currentHP;
		npcControl.wheelSpeed = userPcar.Controllability / 50f;
		npcControl.carRanking = new CarRanking();
		npcControl.carRanking.carName = npcName;
		npcControl.aiNpcName = npcName;
		npcControl.carRanking.z = aiCar.transform.position.z;
		npcControl.carRanking.carControl = npcControl;
		this.rankingCarList.Add(npcControl.carRanking);
		npcControl.isSurnResurgence = true;
		npcControl.isNotResurgence = isNotResurgence;
		// Promotion races also track this racer's promotion data under its name.
		if (StaticInfo.GameModel == StaticInfo.ModelType.Promotion)
		{
			npcControl.promotionData = new CarPromotionData();
			npcControl.promotionData.carControl = npcControl;
			npcControl.promotionData.carName = npcName;
			this.promotionCarList.Add(npcControl.promotionData);
		}
		this.carLists.Add(npcControl);
		aiCar.transform.parent = this.createObjParent.transform;
		return npcControl;
	}
	
	/// <summary>
	/// Spawns aiNpcCount career AI racers, placing the first four in distinct lanes other than lane
	/// 2, with a random Z between -5 and 5 unless positionZ is given. Each extra racer is spawned
	/// through a recursive single-car call in a random outer lane, 10 units behind the last car
	/// already placed there. aiNpcIndexList needs one entry per racer.
	/// </summary>
	public void CreateAINpcList(int aiNpcCount, int[] aiNpcIndexList, int carTeamType = 0, bool beginIsPullGun = false, bool isSurnResurgence = false, float positionZ = -10001, int wheelId = -1)
	{
		List<float> list = new List<float>();

		int count = 0;
		// Lane to Z of the cars placed by this call, used to stack the extra racers behind them.
		Dictionary<int ,float> dicWheelId = new Dictionary<int , float>();
		
		// Values of positionZ below -10000 mean that no fixed Z was given.
		if (aiNpcCount > 4)
		{
			count = aiNpcCount - 4;
			aiNpcCount = 4;
		}
		for (int i = 0; i < aiNpcCount; i++)
		{
			list.Add(UnityEngine.Random.Range(-5f, 5f));
		}
		// Four lanes remain: 0, 1, 3 and 4. Each car removes the lane it takes, so at most four
		// distinct lanes are used per call.
		List<int> list2 = new List<int>();
		for (int j = 0; j < 5; j++)
		{
			if (j != 2)
			{
				list2.Add(j);
			}
		}
		for (int k = 0; k < aiNpcCount; k++)
		{
			int randAiNpcCarIndex  = UnityEngine.Random.Range(0, this.AINpcCarName.Length);
			int item = UnityEngine.Random.Range(0, list.Count);
			int index = UnityEngine.Random.Range(0, list2.Count);
			ModelAINpcData modelAINpcData = null;
			if (StaticInfo.ModelAINpcData.ContainsKey(aiNpcIndexList[k]))
			{
				modelAINpcData = StaticInfo.ModelAINpcData[aiNpcIndexList[k]];
				modelAINpcData.BeginIsPullGun = beginIsPullGun;
			}
			float ai_Z;
			if (positionZ < -10000f)
			{
				ai_Z = list[item];
			}
			else
			{
				ai_Z = positionZ;
			}
			if (k > 3)
			{
				ai_Z -= 5f;
			}
			int aiNpcWheelId;
			if (wheelId < 0)
			{
				aiNpcWheelId = list2[index];
			}
			else
			{
				aiNpcWheelId = wheelId;
			}
			// Lanes here are unique because each chosen lane is removed from the free list.
			dicWheelId.Add(aiNpcWheelId,ai_Z);
			string npcName = RandomNameManager.DiceName;
			NpcControl npcControl = this.CreateCareerAINPC(randAiNpcCarIndex, aiNpcWheelId, ai_Z, modelAINpcData, carTeamType, npcName);
			if (npcControl != null)
			{
				npcControl.isSurnResurgence = isSurnResurgence;
			}
			list.RemoveAt(item);
			list2.RemoveAt(index);
		}
		if (count > 0)
		{
			// Extra racers go only to the four outer lanes and use aiNpcIndexList from index 4
			// onward.
			int[] source = new int[]
			{
				0,
				1,
				3,
				4
			};
			int nextIndex = 4;
			for (int l = 0; l < count; l++)
			{
				int[] aiNpcIndexListNew = new int[]
				{
					aiNpcIndexList[nextIndex]
				};
				int randomWheelId = UnityEngine.Random.Range(0, source.Length);
				randomWheelId = source[randomWheelId];
				
				
				float repeatZOffset = 0.0f;
				// For example, with six racers: if the first extra lands in lane 1, where a car
				// sits at Z 3, it spawns at -7. If the second extra also picks lane 1, it spawns
				// at -17. A lane with no recorded car gives Z 0.
				if (dicWheelId.ContainsKey(randomWheelId))
				{
					repeatZOffset = dicWheelId[randomWheelId];
					repeatZOffset-= 10f;
					dicWheelId[randomWheelId] = repeatZOffset;
				}
				this.CreateAINpcList(1, aiNpcIndexListNew, carTeamType, beginIsPullGun, isSurnResurgence,repeatZOffset, randomWheelId);
				nextIndex++;
			}
		}
	}
	
	/// <summary>
	/// Spawns a career AI racer whose stats vary randomly around the player's, with a random skin
	/// from 0 to 2 and the career AI config. It adds a dodge collider, a weapon and a league
	/// profile, and registers for ranking with an empty name. It returns null when the jump checker
	/// cannot bind.
	/// </summary>
	public NpcControl CreateCareerAINPC(int i,  int randId,  float z,  string nameNpc = "")
	{
		GameObject aiCar = UIPrefabManager.share.Create(this.AINpcCarName[i]);
		aiCar.name = "NpcControl";
		CarControl carControl = aiCar.GetComponent<CarControl>();
		UnityEngine.Object.Destroy(carControl);
		carControl = null;
		NpcControl npcControl = aiCar.AddComponent<NpcControl>();
		npcControl.carType = CarControl.CarType.AINPC;
		npcControl.GetCarRelyOnScript();
		npcControl.carNitrogen.InitNpcNitrogen(StaticInfo.CurrentCarN2O);
		int skinId = UnityEngine.Random.Range(0, 3);
		npcControl.carSkinID = skinId;
		npcControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl.groundHigh = 0f;
		npcControl.wheelID = randId;
		aiCar.transform.position = new Vector3(npcControl.wheelPosX[npcControl.wheelID], npcControl.groundHigh, z);
		AI aI = aiCar.AddComponent<AI>();
		aI.Initialize(npcControl, AIConfigFactory.GetConfig("生涯模式AI"));
		if (npcControl.carCheckObj != null)
		{
			CarCheckJump carCheckJump = npcControl.carCheckObj.GetComponent<CarCheckJump>();
			if (carCheckJump != null)
			{
				UnityEngine.Object.Destroy(carCheckJump);
			}
			if (!npcControl.carCheckObj.AddComponent<NpcCheckJump>().SetNpcControl(npcControl))
			{
				UnityEngine.Object.Destroy(aiCar);
				return null;
			}
		}
		GameObject dodgeCollider = UnityEngine.Object.Instantiate(Resources.Load("Game/DodgeColliderNpc")) as GameObject;
		dodgeCollider.transform.position = aiCar.transform.position;
		dodgeCollider.transform.parent = aiCar.transform;
		NpcDodge npcDodge = dodgeCollider.GetComponent<NpcDodge>();
		npcDodge.carControl = npcControl;
		npcControl.frontNpcDodge = npcDodge;
		npcControl.brain = this;
		npcControl.speed = 0f;
		npcControl.def = this.carContorl.def * UnityEngine.Random.Range(0.7f, 1.4f);
		// The spread scales with StaticInfo.frameAdjustValue. For example, with a value of 100,
		// top speed falls within ±2.4 of the player's.
		float d = 0.024f * StaticInfo.frameAdjustValue;
       
		float speed = UnityEngine.Random.Range( this.carContorl.maxSpeed - d , this.carContorl.maxSpeed + d );
		npcControl.maxSpeed = speed;
		float d2 = 0.001f * StaticInfo.frameAdjustValue;
		      
		float acceleration = UnityEngine.Random.Range( this.carContorl.acceleration - d2 , this.carContorl.acceleration + d2);
		npcControl.acceleration = acceleration;
		// Hit points fall within ±8 of the player's maximum.
		float hp = UnityEngine.Random.Range( this.carContorl.carMaxHp - 8f  , this.carContorl.carMaxHp + 8f);
		npcControl.carMaxHp = hp;
		float d3 = 0.1f * StaticInfo.frameAdjustValue;

		float controllability = UnityEngine.Random.Range( this.carContorl.wheelSpeed - d3  , this.carContorl.wheelSpeed + d3);
		npcControl.wheelSpeed = controllability;
		
		npcControl.isSurnResurgence = true;
		npcControl.carRanking = new CarRanking();
		
		
		
		
		npcControl.InitWeaponProperty();
		npcControl.InitEquipGirl();
		LeagueRandPlayer.ResetAINameID();
		string name = LeagueRandPlayer.GetRandName();
		LeagueRandPlayer leagueRandPlayer = new LeagueRandPlayer();
		leagueRandPlayer.loadingHeadIcon = LeagueRandPlayer.GetHeadIconName();
		leagueRandPlayer.playerName = name;
		npcControl.leagueRandPlayer = leagueRandPlayer;
		npcControl.carRanking.carName = string.Empty;
		npcControl.aiNpcName = nameNpc;
		npcControl.carRanking.z = aiCar.transform.position.z;
		npcControl.carRanking.carControl = npcControl;
		this.rankingCarList.Add(npcControl.carRanking);
		this.carLists.Add(npcControl);
		aiCar.transform.parent = this.createObjParent.transform;
		return npcControl;
	}
	
	/// <summary>
	/// Spawns a career AI racer with stats from aiNpcData through NpcControlAIManage. When
	/// aiNpcData is null, it uses the overload that randomises stats around the player's and only
	/// adds the team.
	/// </summary>
	public NpcControl CreateCareerAINPC(int i,  int randId,  float z,  ModelAINpcData aiNpcData, int curTeamType, string nameNpc = "")
	{
		if (aiNpcData == null)
		{
		    NpcControl npcControl = this.CreateCareerAINPC(i, randId, z, nameNpc);
			if (npcControl != null){
				npcControl.SetCurCarTeamType(curTeamType);
			}
			return npcControl;
		}
		GameObject aiCar = UIPrefabManager.share.Create(this.AINpcCarName[i]);
		aiCar.name = "NpcControl";
		CarControl carControl = aiCar.GetComponent<CarControl>();
		UnityEngine.Object.Destroy(carControl);
		carControl = null;
		NpcControl npcControl2 = aiCar.AddComponent<NpcControl>();
		npcControl2.carType = CarControl.CarType.AINPC;
		npcControl2.SetCurCarTeamType(curTeamType);
		npcControl2.GetCarRelyOnScript();
		npcControl2.carNitrogen.InitNpcNitrogen(StaticInfo.CurrentCarN2O);
		int skinId = UnityEngine.Random.Range(0, 3);
		npcControl2.carSkinID = skinId;
		npcControl2.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		npcControl2.groundHigh = 0f;
		npcControl2.wheelID = randId;
		aiCar.transform.position = new Vector3(npcControl2.wheelPosX[npcControl2.wheelID], npcControl2.groundHigh, z);
		NpcControlAIManage npcControlAIManage = aiCar.AddComponent<NpcControlAIManage>();
		npcControlAIManage.Initialize(this.carContorl, npcControl2);
		if (npcControl2.carCheckObj != null)
		{
			CarCheckJump carCheckJump = npcControl2.carCheckObj.GetComponent<CarCheckJump>();
			if (carCheckJump != null)
			{
				UnityEngine.Object.Destroy(carCheckJump);
			}
			if (!npcControl2.carCheckObj.AddComponent<NpcCheckJump>().SetNpcControl(npcControl2))
			{
				UnityEngine.Object.Destroy(aiCar);
				return null;
			}
		}
		GameObject dodgeCollider = UnityEngine.Object.Instantiate(Resources.Load("Game/DodgeColliderNpc")) as GameObject;
		dodgeCollider.transform.position = aiCar.transform.position;
		dodgeCollider.transform.parent = aiCar.transform;
		NpcDodge npcDodge = dodgeCollider.GetComponent<NpcDodge>();
		npcDodge.carControl = npcControl2;
		npcControl2.frontNpcDodge = npcDodge;
		npcControl2.brain = this;
		this.SetNpcData(npcControl2, aiNpcData);
		npcControl2.isSurnResurgence = true;
		npcControl2.carRanking = new CarRanking();
		npcControl2.InitEquipGirl();
		LeagueRandPlayer.ResetAINameID();
		string name = LeagueRandPlayer.GetRandName();
		LeagueRandPlayer leagueRandPlayer = new LeagueRandPlayer();
		leagueRandPlayer.loadingHeadIcon = LeagueRandPlayer.GetHeadIconName();
		leagueRandPlayer.playerName = name;
		npcControl2.leagueRandPlayer = leagueRandPlayer;
		npcControl2.carRanking.carName = string.Empty;
		npcControl2.aiNpcName = nameNpc;
		npcControl2.carRanking.z = aiCar.transform.position.z;
		npcControl2.carRanking.carControl = npcControl2;
		this.rankingCarList.Add(npcControl2.carRanking);
		this.carLists.Add(npcControl2);
		aiCar.transform.parent = this.createObjParent.transform;
		return npcControl2;
	}
	
	/// <summary>
	/// Copies the fixed stats from the AI data and fits at most one weapon with the data's damage,
	/// drawing it at once if BeginIsPullGun is set.
	/// </summary>
	private void SetNpcData(NpcControl npcC,  ModelAINpcData aiNpcData)
	{
		npcC.speed = 0f;
		npcC.def = aiNpcData.MaxDefense;
		npcC.maxSpeed = aiNpcData.MaxSpeed;
		npcC.acceleration = aiNpcData.MaxAcceleration;
		npcC.carMaxHp = aiNpcData.MaxHp;
		npcC.wheelSpeed = aiNpcData.MaxControllability / 50f;
		UserWeapon userWeapon = null;
		// The checks are not exclusive, so a later flag wins: laser over missile, and missile over
		// gatling.
		if (aiNpcData.IsGatlingGun == 1)
		{
			userWeapon = new UserWeapon();
			userWeapon.id = "1";
		}
		if (aiNpcData.IsGuidedMissile == 1)
		{
			userWeapon = new UserWeapon();
			userWeapon.id = "2";
		}
		if (aiNpcData.IsLaserGun == 1)
		{
			userWeapon = new UserWeapon();
			userWeapon.id = "3";
		}
		if (userWeapon != null)
		{
			userWeapon.atk = aiNpcData.NpcWeaponAtk;
			npcC.InitWeaponProperty(userWeapon);
			if (aiNpcData.BeginIsPullGun)
			{
				npcC.createWeapon.PullWeapon();
			}
		}
	}
	
	/// <summary>
	/// Builds a gatling gun on the NPC's weapon mount with the given damage. A forward gun is
	/// turned 180 degrees about Y from the mount's rotation. The NpcGatlingGun prefab must already
	/// be in weaponList.
	/// </summary>
	private NpcAttack CreateNpcGatlingGun(NpcControl npcC,  float atk,  bool isForward = false)
	{
		NpcAttack result = null;
		GameObject gatlingGun = UnityEngine.Object.Instantiate(GamePrefabsLoad.weaponList["NpcGatlingGun"]) as GameObject;
		result = gatlingGun.GetComponent<NpcAttack>();
		result.curWeaponType = NpcAttack.WeaponType.Gatling;
		NpcAttackGatling gatling = gatlingGun.GetComponent<NpcAttackGatling>();
		gatling.isForward = isForward;
		gatling.useControl = npcC;
		gatling.atk = atk;
		result.npcAttackGatling = gatling;
		gatlingGun.transform.parent = npcC.npcWeaponMountPoint.transform;
		gatlingGun.transform.position = npcC.npcWeaponMountPoint.transform.position;
		gatlingGun.transform.localScale = new Vector3(1f, 1f, 1f);
		if (isForward)
		{
			gatlingGun.transform.eulerAngles = npcC.npcWeaponMountPoint.transform.eulerAngles + new Vector3(0f, 180f, 0f);
		}
		else
		{
			gatlingGun.transform.eulerAngles = npcC.npcWeaponMountPoint.transform.eulerAngles;
		}
		return result;
	}
	
	/// <summary>
	/// Builds a laser gun on the NPC's weapon mount. Forward and backward aiming use opposite local
	/// rotations.
	/// </summary>
	private NpcAttack CreateNpcLaserGun(NpcControl npcC,  float atk,  bool isForward = false)
	{
		NpcAttack result = null;
		GameObject laserGun = UnityEngine.Object.Instantiate(GamePrefabsLoad.weaponList["NpcLaserGun"]) as GameObject;
		result = laserGun.GetComponent<NpcAttack>();
		result.curWeaponType = NpcAttack.WeaponType.Laser;
		NpcAttackLaser laser = laserGun.GetComponent<NpcAttackLaser>();
		laser.useControl = npcC;
		laser.atk = atk;
		result.npcAttackLaser = laser;
		laserGun.transform.parent = npcC.npcWeaponMountPoint.transform;
		laserGun.transform.position = npcC.npcWeaponMountPoint.transform.position;
		laserGun.transform.localScale = new Vector3(1f, 1f, 1f);
		if (isForward)
		{
			laserGun.transform.localEulerAngles = new Vector3(0f, 90f, 90f);
		}
		else
		{
			laserGun.transform.localEulerAngles = new Vector3(0f, -90f, -90f);
		}
		return result;
	}
	
	/// <summary>
	/// Builds one guided missile launcher beside the mount and gives it a target lane taken from
	/// fireGMPosList. ResetFireGMPosList must have filled that list first, and each launcher uses
	/// up one lane.
	/// </summary>
	private NpcAttack CreateNpcGuidedMissile(int i,  NpcControl npcC,  float atk,  bool isForward = false)
	{
		NpcAttack result = null;
		GameObject missileLauncher = UnityEngine.Object.Instantiate(GamePrefabsLoad.weaponList["NpcGuidedMissile"]) as GameObject;
		result = missileLauncher.GetComponent<NpcAttack>();
		result.curWeaponType = NpcAttack.WeaponType.GuidedMissile;
		NpcAttackGuidedMissile guidedMissile = missileLauncher.GetComponent<NpcAttackGuidedMissile>();
		guidedMissile.isForward = isForward;
		guidedMissile.useControl = npcC;
		guidedMissile.atk = atk;
		// Launcher i is offset on X by -1 + 2i, so launcher 0 sits 1 unit left of the mount and
		// launcher 1 sits 1 unit right.
		Vector3 mountPos = npcC.npcWeaponMountPoint.transform.position + new Vector3(-1 + i * 2, 0f, 0f);
		guidedMissile.pos = mountPos;
		int index = UnityEngine.Random.Range(0, this.fireGMPosList.Count);
		guidedMissile.firePosX = npcC.wheelPosX[this.fireGMPosList[index]];
		this.fireGMPosList.RemoveAt(index);
		result.npcAttackGM = guidedMissile;
		missileLauncher.transform.parent = npcC.npcWeaponMountPoint.transform;
		missileLauncher.transform.position = mountPos;
		missileLauncher.transform.eulerAngles = npcC.npcWeaponMountPoint.transform.eulerAngles + new Vector3(270f, 0f, 0f);
		missileLauncher.transform.localScale = new Vector3(1f, 1f, 1f);
		return result;
	}
	
	/// <summary>
	/// Spawns the boss prefab and then positions and wires it in one step.
	/// </summary>
	public void CreateBoss()
	{
		GameObject boss = this.CreateBossNotInit();
		this.BaseCreateBoss(boss);
	}
	
	/// <summary>
	/// Picks the boss prefab by BossNameIndex: 2 and 3 choose the numbered variants, and any other
	/// value chooses the base one. It parents the boss under createObjParent without positioning
	/// it.
	/// </summary>
	public GameObject CreateBossNotInit()
	{
		int bossNameIndex = GamePrefabsLoad.BossNameIndex;
		string bossName = "BossControl";
		if (bossNameIndex == 2)
		{
			bossName = "BossControl2";
		}
		else if (bossNameIndex == 3)
		{
			bossName = "BossControl3";
		}
		GameObject boss = UnityEngine.Object.Instantiate(GamePrefabsLoad.bossList[bossName]) as GameObject;
		boss.transform.parent = this.createObjParent.transform;
		return boss;
	}
	
	/// <summary>
	/// Spawns three waves of collider NPCs ahead of the player, at 10 to 19, 15 to 19 and 20 to 29
	/// units. Each wave uses distinct lanes from 1 to 4 and random NPC prefabs.
	/// </summary>
	public void CreateByColliderNpc()
	{
		this.ResetColNpcIndex();
		// The loop bound is rolled again on every check, so each wave holds one to three cars and
		// never uses up the four lanes.
		for (int i = 0; i < UnityEngine.Random.Range(1, 4); i++)
		{
			int index = UnityEngine.Random.Range(0, this.byColNpcIndex.Count);
			string fileName = GamePrefabsLoad.npcName[UnityEngine.Random.Range(0, GamePrefabsLoad.npcName.Length)];
			this.CreateByColliderNpc(fileName, this.byColNpcIndex[index], this.carContorl.transform.position.z + UnityEngine.Random.Range(10, 20));
			this.byColNpcIndex.RemoveAt(index);
		}
		this.ResetColNpcIndex();
		for (int j = 0; j < UnityEngine.Random.Range(1, 4); j++)
		{
			int index2 = UnityEngine.Random.Range(0, this.byColNpcIndex.Count);
			string fileName2 = GamePrefabsLoad.npcName[UnityEngine.Random.Range(0, GamePrefabsLoad.npcName.Length)];
			this.CreateByColliderNpc(fileName2, this.byColNpcIndex[index2], this.carContorl.transform.position.z + UnityEngine.Random.Range(15, 20));
			this.byColNpcIndex.RemoveAt(index2);
		}
		this.ResetColNpcIndex();
		for (int k = 0; k < UnityEngine.Random.Range(1, 4); k++)
		{
			int index3 = UnityEngine.Random.Range(0, this.byColNpcIndex.Count);
			string fileName3 = GamePrefabsLoad.npcName[UnityEngine.Random.Range(0, GamePrefabsLoad.npcName.Length)];
			this.CreateByColliderNpc(fileName3, this.byColNpcIndex[index3], this.carContorl.transform.position.z + UnityEngine.Random.Range(20, 30));
			this.byColNpcIndex.RemoveAt(index3);
		}
	}
	
	/// <summary>
	/// Refills the free lane list with lanes 1 to 4, leaving lane 0 out.
	/// </summary>
	private void ResetColNpcIndex()
	{
		if (this.byColNpcIndex == null)
		{
			this.byColNpcIndex = new List<int>();
		}
		else
		{
			this.byColNpcIndex.Clear();
		}
		for (int i = 1; i < 5; i++)
		{
			this.byColNpcIndex.Add(i);
		}
	}
	
	/// <summary>
	/// Wires the boss to this component and the player car and sets its entry. In Boss mode with
	/// the entry animation, it starts 75 units behind the player. Without the animation, it starts
	/// 80 units ahead of the player's position before the player is moved back to the origin. Other
	/// modes always use the entry from behind.
	/// </summary>
	public void BaseCreateBoss(GameObject boss)
	{
		this.bossControl = boss.GetComponent<BossControl>();
		this.bossControl.wheelPosX = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		this.bossControl.brain = this;
		this.bossControl.carContorl = this.carContorl;
		if (StaticInfo.GameModel == StaticInfo.ModelType.Boss)
		{
			if (StaticInfo.worldBossBeginAnim)
			{
				this.bossControl.ChangeBeginType(BossControl.BeginType.In);
				boss.transform.position = new Vector3(0f, 0f, this.carContorl.transform.position.z - 75f);
			}
			else
			{
				this.bossControl.ChangeBeginType(BossControl.BeginType.NotIn);
				boss.transform.position = new Vector3(0f, 0f, this.carContorl.transform.position.z + 80f);
				this.carContorl.transform.position = new Vector3(0f, 0f, 0f);
			}
			this.bossControl.pattern = (BossPattern)this.gamePattern;
		}
		else
		{
			this.bossControl.ChangeBeginType(BossControl.BeginType.In);
			boss.transform.position = new Vector3(0f, 0f, this.carContorl.transform.position.z - 75f);
		}
	}
	
	/// <summary>
	/// Destroying the component leaves the boss GameObject in the scene.
	/// </summary>
	public void DestroyBossControl()
	{
		UnityEngine.Object.Destroy(this.bossControl);
		this.bossControl = null;
	}
	
	/// <summary>
	/// Turns lane index 0 to 4 into its X position. For example, lane 3 gives 3.7. Any other index
	/// throws IndexOutOfRangeException.
	/// </summary>
	public float CreatePos(int id)
	{
		float[] array = new float[]
		{
			-7.4f,
			-3.7f,
			0f,
			3.7f,
			7.4f
		};
		return array[id];
	}
	
	/// <summary>
	/// Call once per frame. Every 25 to 29 seconds, chosen at random again each time, it spawns an
	/// airship or a fire balloon and tells it which kind it is.
	/// </summary>
	public void FlotageLogic()
	{
		if (this.initFlotage)
		{
			this.createFlotageMaxTime = UnityEngine.Random.Range(25, 30);
			this.initFlotage = false;
		}
		this.createFlotageCDTime += Time.deltaTime;
		if (this.createFlotageCDTime >= this.createFlotageMaxTime)
		{
			this.createFlotageMaxTime = UnityEngine.Random.Range(25, 30);
			this.createFlotageCDTime = 0f;
			// The integer Random.Range(1, 3) gives 1, which spawns the airship, or 2, which spawns
			// the fire balloon.
			int flotageType = UnityEngine.Random.Range(1, 3);
			GameObject flotage = null;
			if (flotageType < 2)
			{
				if (this.airshipContorl != null)
				{
					flotage = UnityEngine.Object.Instantiate(this.airshipContorl) as GameObject;
				}
			}
			else if (this.fireBalloonContorl != null)
			{
				flotage = UnityEngine.Object.Instantiate(this.fireBalloonContorl) as GameObject;
			}
			if (flotage != null)
			{
				FlyObjContorl flyObj = flotage.GetComponent<FlyObjContorl>();
				flyObj.type = flotageType;
			}
		}
	}
	
	/// <summary>
	/// Places the start marker at z, only when none exists.
	/// </summary>
	public void CreateOriginPoint(float z)
	{
		if (this.curOriginPoint == null)
		{
			this.curOriginPoint = UnityEngine.Object.Instantiate(this.originPoint) as GameObject;
			this.curOriginPoint.transform.position = new Vector3(0f, 0f, z);
			this.curOriginPoint.transform.parent = this.createObjParent.transform;
		}
	}
	
	/// <summary>
	/// Creates the checkpoint at z on first use and moves it to z on later calls.
	/// </summary>
	public void CreateCheckPoint(float z)
	{
		if (this.curCheckPoint == null)
		{
			this.curCheckPoint = UnityEngine.Object.Instantiate(Resources.Load("Game/Road/CheckPoint")) as GameObject;
			this.curCheckPoint.transform.position = new Vector3(0f, 0f, z);
			this.curCheckPoint.transform.parent = this.createObjParent.transform;
		}
		else{
			this.curCheckPoint.transform.position = new Vector3(0f, 0f, z);
		}

	}
	
	/// <summary>
	/// Moves the start marker, not the checkpoint, to z when the start marker exists.
	/// </summary>
	public void SetCheckPoint(float z)
	{
		if (this.curOriginPoint != null)
		{
			this.curOriginPoint.transform.position = new Vector3(0f, 0f, z);
		}
	}
	
	/// <summary>
	/// Places the end marker at z, only when none exists.
	/// </summary>
	public void CreateEndPoint(float z)
	{
		if (this.curEndPointObj == null)
		{
			this.curEndPointObj = UnityEngine.Object.Instantiate(this.endPointObj) as GameObject;
			this.curEndPointObj.transform.position = new Vector3(0f, 0f, z);
			this.curEndPointObj.transform.parent = this.createObjParent.transform;
		}
	}
	
	/// <summary>
	/// Enables OriginAndEnd; InitGame5 sets it for every mode.
	/// </summary>
	public bool isOpenOriginAndEnd
	{
		get;
		set;
	}
	
	/// <summary>
	/// Distance the player has travelled, summed from moveSpeedS each time OriginAndEnd runs.
	/// </summary>
	public float checkOriginAndEndDis
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Adds up the player's travel, removes the start marker after 20 units, and places the end
	/// marker once the player is within 350 units of endPointPos. This applies in NewBie, Common,
	/// Hurricane and Arena modes.
	/// </summary>
	public void OriginAndEnd()
	{
		if (!this.isOpenOriginAndEnd)
		{
			return;
		}
		if (this.carContorl == null)
		{
			return;
		}
		this.checkOriginAndEndDis += this.carContorl.moveSpeedS;
		if (this.curOriginPoint != null && this.checkOriginAndEndDis >= 20f)
		{
			UnityEngine.Object.Destroy(this.curOriginPoint);
		}
		switch (StaticInfo.GameModel)
		{
		case StaticInfo.ModelType.NewBie:
			if (this.checkOriginAndEndDis > this.endPointPos - 350f)
			{
				// In NewBie mode the marker goes 350 units ahead of the player's Z, since
				// endPointPos + (z - endPointPos + 350) = z + 350. For example, a player at 1000
				// gets the marker at 1350.
				float d = this.carContorl.transform.position.z - this.endPointPos + 350f;
				this.CreateEndPoint(this.endPointPos + d);
			}
			break;
		case StaticInfo.ModelType.Common:
		case StaticInfo.ModelType.Hurricane:
		case StaticInfo.ModelType.Arena:
			if (this.checkOriginAndEndDis > this.endPointPos - 350f)
			{
				this.CreateEndPoint(this.endPointPos);
			}
			break;
		}
	}
	
	/// <summary>
	/// Spawns the large explosion at pos with the given scale under the bomb mount point, or under
	/// parent when one is given. It does nothing if the effect table is missing or has no entry for
	/// the effect.
	/// </summary>
	public void CreateBigBombEffect(Vector3 pos,  Vector3 scale,  GameObject parent = null)
	{
		if (GamePrefabsLoad.effectList == null)
		{
			return;
		}
		if (GamePrefabsLoad.effectList.ContainsKey("E_PZ_Bomb2"))
		{
			GameObject bombEffect = UnityEngine.Object.Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb2"]) as GameObject;
			bombEffect.transform.position = pos;
			bombEffect.transform.parent = this.bombEffectMountPoint.transform;
			bombEffect.transform.localScale = scale;
			if (parent != null)
			{
				bombEffect.transform.parent = parent.transform;
			}
		}
	}
	
	public void ReleaseMemory()
	{
	}
	
	/// <summary>
	/// When the player dies while driving the friend's car, it resets the car swap and returns
	/// true; otherwise it returns false.
	/// </summary>
	public bool IsDieChallengeUseFriend()
	{
		if (this.changeCarFuntion != null && this.changeCarFuntion.isUseFriendCar && this.carContorl.carHp <= 0f)
		{
			this.changeCarFuntion.ResetChangeCar();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Tears down the session once. It resets the player's girl property values, clears the loading
	/// handoff, and swaps back from a friend's car if one is in use. It destroys planes, the boss,
	/// cars, pickups and barriers, unregisters network patterns for Boss and the challenge modes,
	/// drops the pattern and destroys the road environment.
	/// </summary>
	public void DestroyGame()
	{
	    if ( !isExecuteDestroyGame )
	   {
	        return ;
	   }
	   if ( carContorl.girlProperty != null ){
	        carContorl.girlProperty.ResetValue();
	   }
	   
		LoadingController.loadGameRes = null;
		LoadingController.isCanLoadBrain = false;
		if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
		{
			if (this.changeCarFuntion != null && this.changeCarFuntion.isUseFriendCar)
			{
				// The player's own car is restored from the swap object before all cars are
				// destroyed, and the friend's car is destroyed separately.
				this.carContorl = this.changeCarFuntion.carControl;
				this.cameraFollow.playerContorl = this.carContorl.gameObject;
				this.cameraFollow.carControl = this.carContorl;
				UnityEngine.Object.Destroy(this.changeCarFuntion.friendCarControl.gameObject);
				this.changeCarFuntion.friendCarControl = null;
			}
		}
		for (int i = 0; i < this.planeLists.Count; i++)
		{
			UnityEngine.Object.Destroy(this.planeLists[i]);
			this.planeLists[i] = null;
		}
		if (this.bossControl != null)
		{
			UnityEngine.Object.Destroy(this.bossControl.gameObject);
			this.bossControl = null;
		}
		for (int j = 0; j < this.carLists.Count; j++)
		{
			if (this.carLists[j] != null)
			{
				UnityEngine.Object.Destroy(this.carLists[j].gameObject);
				this.carLists[j] = null;
			}
		}
		for (int k = 0; k < this.createAtLists.Count; k++)
		{
			if (this.createAtLists[k] != null)
			{
				// Pickups, barriers and createAtLists objects are destroyed immediately rather
				// than at the end of the frame; cars and planes use the deferred Destroy.
				UnityEngine.Object.DestroyImmediate(this.createAtLists[k]);
				this.createAtLists[k] = null;
			}
		}
		for (int l = 0; l < this.propLists.Count; l++)
		{
			if (this.propLists[l] != null)
			{
				UnityEngine.Object.DestroyImmediate(this.propLists[l]);
				this.propLists[l] = null;
			}
		}
		for (int m = 0; m < this.barrierLists.Count; m++)
		{
			if (this.barrierLists[m] != null)
			{
				UnityEngine.Object.DestroyImmediate(this.barrierLists[m]);
				this.barrierLists[m] = null;
			}
		}
		// Prefab cache clearing waits 0.2 seconds, through ClearNpcAndCar.
		StartCoroutine(this.ClearNpcAndCar());
		switch (StaticInfo.GameModel)
		{
		case StaticInfo.ModelType.Common:
			break;
		case StaticInfo.ModelType.Boss:
		{
			CSocketNetwork sharedNetwork = CSocketNetwork.sharedNetwork;
			BossPattern processor = (BossPattern)this.gamePattern;
			// The Boss and challenge patterns were registered as network processors and must be
			// unregistered before gamePattern is dropped.
			sharedNetwork.UnregisterNetworkProcessor(processor);
			break;
		}
		case StaticInfo.ModelType.EnduranceChallenge:
		case StaticInfo.ModelType.FireChallenge:
		{
			CSocketNetwork sharedNetwork2 = CSocketNetwork.sharedNetwork;
			ChallengePattern processor2 = (ChallengePattern)this.gamePattern;
			sharedNetwork2.UnregisterNetworkProcessor(processor2);
			break;
		}
		case StaticInfo.ModelType.Hurricane:
			break;
		case StaticInfo.ModelType.Arena:
			break;
		}
		this.gamePattern = null;
		this.createRoad.DestroyEnvironment();
		this.isExecuteDestroyGame = false;
	}
	
	/// <summary>
	/// After 0.2 seconds, clears cached car prefabs other than the current one, then clears the NPC
	/// prefabs.
	/// </summary>
	private IEnumerator ClearNpcAndCar()
	{
		yield return new WaitForSeconds(0.2f);
		UIPrefabManager.share.ClearCarsWithoutCurrent();
		GamePrefabsLoad.ClearNpc();
		yield break;
	}
	
	/// <summary>
	/// Plays the countdown voice and its sound effect, only when the music source has loaded.
	/// </summary>
	public void Begin321Sound()
	{
		if (StaticInfo.GamingMusicSource != null)
		{
			StaticInfo.GamingMusicSource.PlayVoice("threetwoonego", VoiceType.Common);
			StaticInfo.GamingMusicSource.PlayEffect(38, false);
		}
	}
	
	/// <summary>
	/// Plays the missile launch sound on the first of every four calls, that is, on calls 1, 5, 9
	/// and so on.
	/// </summary>
	public void PlaneGuidedMissileSound()
	{
		if (this.guidedMissileSoundCount == 0)
		{
			StaticInfo.GamingMusicSource.PlayEffect(67, false);
		}
		this.guidedMissileSoundCount++;
		if (this.guidedMissileSoundCount >= 4)
		{
			this.guidedMissileSoundCount = 0;
		}
	}
	
	/// <summary>
	/// Plays the missile impact sound on the first of every three calls, that is, on calls 1, 4, 7
	/// and so on.
	/// </summary>
	public void PlaneGuidedMissileBombSound()
	{
		if (this.guidedMissileBombCount == 0)
		{
			StaticInfo.GamingMusicSource.PlayEffect(26, false);
		}
		this.guidedMissileBombCount++;
		if (this.guidedMissileBombCount >= 3)
		{
			this.guidedMissileBombCount = 0;
		}
	}
	
	/// <summary>
	/// Stops the music and plays a random one of three win voices plus the win sound, or the fail
	/// voice and fail sound.
	/// </summary>
	public void AccountSound(bool isWin)
	{
		if (StaticInfo.GamingMusicSource != null)
		{
			StaticInfo.GamingMusicSource.StopMusic();
			if (isWin)
			{
				int voiceRoll = UnityEngine.Random.Range(0, 3);
				if (voiceRoll == 0)
				{
					StaticInfo.GamingMusicSource.PlayVoice("Win_1", VoiceType.Common);
				}
				else if (voiceRoll == 1)
				{
					StaticInfo.GamingMusicSource.PlayVoice("Win_2", VoiceType.Common);
				}
				else
				{
					StaticInfo.GamingMusicSource.PlayVoice("Win_3", VoiceType.Common);
				}
				StaticInfo.GamingMusicSource.PlayOneShot(32);
			}
			else
			{
				StaticInfo.GamingMusicSource.PlayVoice("Failed", VoiceType.Common);
				StaticInfo.GamingMusicSource.PlayOneShot(33);
			}
		}
	}
	
	/// <summary>
	/// Returns true when the session is paused, has ended, has passed endPointPos, or the player
	/// car is dead.
	/// </summary>
	public bool IsCanReconnection()
	{
		if (StaticInfo.IsPauseGame)
		{
			return true;
		}
		if (this.isGameEnd)
		{
			return true;
		}
		if (this.checkOriginAndEndDis >= this.endPointPos)
		{
			return true;
		}
		if (this.carContorl != null && this.carContorl.carStatus.curStatus == (int)CarStatus.status.Die)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Destroys the given Unity object through the engine.
	/// </summary>
	public void NeedDestroyObj(UnityEngine.Object obj)
	{
		UnityEngine.Object.Destroy(obj);
		obj = null;
	}
	
	/// <summary>
	/// Unity calls this on focus changes. It pauses the game on every change, whether focus is
	/// gained or lost.
	/// </summary>
	private void OnApplicationFocus()
	{
		this.uiLogic.PauseGame(true);
	}
	
	/// <summary>
	/// Instantiates the minimap from Resources at once and passes it to the callback when one is
	/// given.
	/// </summary>
	public void CreateMinMap(Action<GameObject> createFinishCallBack)
	{
		GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("UI/MinMap/MinMap")) as GameObject;
		if (createFinishCallBack != null)
		{
			createFinishCallBack(obj);
		}
	}
	
	/// <summary>
	/// Removes the entry only when the list holds it.
	/// </summary>
	public void RemoveRankingCarList(CarRanking carRanking)
	{
		if (this.rankingCarList.Contains(carRanking))
		{
			this.rankingCarList.Remove(carRanking);
		}
	}
	
	/// <summary>
	/// Fills AINpcCarName with the 15 player car prefab names formed from the listed ids.
	/// </summary>
	public void InitAllCarName()
	{
		string[] carIds = new string[]
		{
			"2",
			"3",
			"4",
			"5",
			"7",
			"8",
			"9",
			"10",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19"
		};
		this.AINpcCarName = new string[carIds.Length];
		for (int i = 0; i < carIds.Length; i++)
		{
			this.AINpcCarName[i] = "G_PlayerControl" + carIds[i];
		}
	}
	
	/// <summary>
	/// Drops the AI car name table; an empty or null table is left as it is.
	/// </summary>
	public void ClearAllCarName()
	{
		if (this.AINpcCarName != null && this.AINpcCarName.Length > 0)
		{
			this.AINpcCarName = null;
		}
	}
}
