/*
 * Runs one challenge-mode session on top of the shared Brain. Init picks a random challenge table
 * and a random scoring table, builds the UI, the minimap and the first roads, and Update then
 * drives every frame. In the Common state the car's distance grows toward the cumulative
 * brain.endPointPos. Passing it awards score, HP and speed, moves the next checkpoint further out,
 * may schedule a random event and uploads progress. Random events (plane, mine, laser, reward
 * lane, wait, hurricane) are switched through ChangeRandomEventType. At the end,
 * UpLoadChallengeEnd sends the score, and the replies arriving in Process chain into a daily-task
 * upload and then the settlement panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Acts as an INetworkProcessor: Init registers it with the shared socket network, and Process
/// receives the challenge, daily-task and checkpoint replies.
/// </summary>
public class ChallengePattern : GamePattern,INetworkProcessor
{
    /// <summary>
    /// 这是一个传回检查点的密钥
    /// </summary>
    private string verify;
    /// <summary>
    /// 检查点数量
    /// </summary>
	public int checkPointCount{ get ; set ;}
    /// <summary>
    /// 分数
    /// </summary>
    public int score { get; set; }
    /// <summary>
    /// Row of the scoring table picked at random in Init for the whole session; its Distance,
    /// RandEvent and SubEvent values drive distance and event scoring.
    /// </summary>
    public ModelChallengeAddScore mChallengeScore { get; private set; }
    /// <summary>
    /// 随机事件受击计数
    /// </summary>
    public int randEventHurtCount{ get ; set;}
    /// <summary>
    /// 通过对方助战角色加分
    /// </summary>
    private NpcControl friendNpcControl;
    /// <summary>
    /// Distance driven in the Common state since the session began. It is never reset, because
    /// brain.endPointPos is cumulative and the two are compared directly.
    /// </summary>
    private float curCheckPointDis;
    /// <summary>
    /// Every score change goes through here so the game log and the score property stay in step;
    /// ShowSocre pushes the new total to the UI at most every 0.1 s.
    /// </summary>
    public void AddScore(int addScore, EndAddType addType = EndAddType.BaseScore)
    {
        brain.carContorl.gamelog.AddScore(addScore, addType);
        score += addScore;
    }
    /// <summary>
    /// 地图对象
    /// </summary>
    private GameObject mapObj;
    /// <summary>
    /// 挑战模式任务
    /// </summary>
    private ChallengeMission cMission;
    /// <summary>
    /// 挑战模式数据模型
    /// </summary>
    private ModelChallenge mChallenge;

    /// <summary>
    /// 检测点距离
    /// </summary>
    private int checkPointDistanceID;
    /// <summary>
    /// 检测点其他ID
    /// </summary>
    private int checkPointOtherID;
	/// <summary>
	/// 挑战模式 创建对象表
	/// </summary>
	private int challengeCreateObjID;
    /// <summary>
    /// 特殊事件触发表
    /// </summary>
    private int showEventId;
    /// <summary>
    /// 特殊事件类型id
    /// </summary>
    private int eventTypeId = -1;
    /// <summary>
    /// 事件延迟时间
    /// </summary>
    private float eventDelayTime;
    /// <summary>
    ///随机事件触发次数
    /// </summary>
    public int triggerEventCount{ get ; set;}
    /// <summary>
    /// 随机事件类型
    /// </summary>
    public enum RandomEventType
    {
        Common,
        Plane,
        Mine,
        Laser,
        Boss,
        Wait,
        Reward,
        Hurricane,
    }

    /// <summary>
    /// 当前随机事件类型
    /// </summary>
    public RandomEventType curRandomEvent{ get; private set;}
    /// <summary>
    /// 事件触发
    /// </summary>
    private void EventTrigger()
    {
        // Runs once per checkpoint passed. It rolls 0–99 and schedules an event only when the roll
        // is at or above the odds; for example, odds 30 trigger on rolls 30..99, a 70% chance. On
        // a miss the same odds row is reused at the next checkpoint.
        int odds = mChallenge.ShowEventOdds[showEventId];
        int anObj = Random.Range(0, 100);
        if (anObj >= odds)
        {
            // OpenEventTrigger counts this delay down, so the event starts 5 seconds after the
            // checkpoint.
            eventDelayTime = 5f;
            showEventId++;
            // eventTypeId starts at -1, so the first successful roll reads ShowEventType[0]. Both
            // indices are then clamped, which makes the last row repeat for all later checkpoints.
            eventTypeId++;
            if (eventTypeId >= mChallenge.ShowEventType.Length)
            {
                eventTypeId = mChallenge.ShowEventType.Length - 1;
            }
            if (showEventId >= mChallenge.ShowEventOdds.Length)
            {
                showEventId = mChallenge.ShowEventOdds.Length - 1;
            }
        }
    }

    /// <summary>
    /// Seconds left in the Wait state before Update switches to Reward.
    /// </summary>
    private float waitTime;

    /// <summary>
    /// 开启特殊事件
    /// </summary>
    private void OpenEventTrigger()
    {
        // When the delay reaches zero the event fires once. If a Hurricane is running or an
        // airplane jump is in progress at that moment, the early return leaves eventDelayTime at
        // or below zero, so that event does not start.
        if (eventDelayTime > 0f)
        {
            eventDelayTime -= Time.deltaTime;
            if (eventDelayTime <= 0f)
            {
                if (curRandomEvent == RandomEventType.Hurricane)
                {
                    return;
                }
                // Events start only while the car is not in an airplane jump.
                if (brain.carContorl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait)
                {
                    return;
                }

                // The configured type selects the event. Type 0 draws 0–2 at random to pick laser,
                // plane or airplane props, types 1–4 pick plane, laser, airplane props or boss
                // directly, and any other value does nothing.
                switch (mChallenge.ShowEventType[eventTypeId])
                {
                    case 0:
                        int ac = Random.Range(0, 3);
                        switch (ac)
                        {
                            case 0:
                                ChangeRandomEventType(RandomEventType.Laser);
                                break;
                            case 1:
                                ChangeRandomEventType(RandomEventType.Plane);
                                break;
                            case 2:
                                CreateAirplaneProp();
                                break;
                            case 3:
                                ChangeRandomEventType(RandomEventType.Boss);
                                break;
                            default:
                                break;
                        }
                        break;
                    case 1:
                        ChangeRandomEventType(RandomEventType.Plane);
                        break;
                    case 2:
                        ChangeRandomEventType(RandomEventType.Laser);
                        break;
                    case 3:
                        CreateAirplaneProp();
                        break;
                    case 4:
                        ChangeRandomEventType(RandomEventType.Boss);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 改变随机事件类型
    /// </summary>
    public void ChangeRandomEventType(RandomEventType type)
    {
        // Sets the new state and does its setup. Plane, mine and laser load their prefabs
        // asynchronously, hide the minimap, clear the hit count and hide the score panel. Common
        // shows the minimap again. Wait starts a 3-second timer and the event-score distance.
        // Reward rebuilds the rune lanes. Hurricane creates the death-racing action.
        curRandomEvent = type;
        switch (curRandomEvent)
        {
            case RandomEventType.Common:
                mapObj.SetActive(true);
                break;
            case RandomEventType.Boss:
                break;
            case RandomEventType.Plane:
                CreateChallengePlane();
                mapObj.SetActive(false);
                randEventHurtCount = 0;
                brain.uiLogic.OpenChallengeScore(false);
                break;
            case RandomEventType.Mine:
                CreateChallengeMine();
                mapObj.SetActive(false);
                randEventHurtCount = 0;
                brain.uiLogic.OpenChallengeScore(false);
                break;
            case RandomEventType.Laser:
                CreateChallengeLaser();
                mapObj.SetActive(false);
                randEventHurtCount = 0;
                brain.uiLogic.OpenChallengeScore(false);
                break;
            case RandomEventType.Reward:
                InitRewardSection();
                break;
            case RandomEventType.Wait:
                waitTime = 3f;
                OpenEventScore();
                break;
            case RandomEventType.Hurricane:
                // Only one death-racing action exists at a time. Update sets it back to null when
                // it finishes, which lets a later Hurricane build a new one.
                if (deathRacingAction == null)
                {
                    brain.uiLogic.ActiveDeathRacingBtn(true);
                    deathRacingAction = new ChallengeDeathRacingAction(brain, this);
                    brain.uiLogic.DeathRacingReset();
                    deathRacingCDTime = 0f;
                }
                break;
        }
	}

    /// <summary>
    /// Created last in InitCallBack. Update ticks it when it is not null, and the end of a
    /// Hurricane calls EnergyZero on it.
    /// </summary>
    public ChallengeMassacreManager energyManager { get; private set; }

    public ChallengePlaneContor planeContor { get; set; }
    public bool Enabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }

    [HideInInspector]
    private bool isEnabled = true;
    public ChallengeDeathRacingAction deathRacingAction { get; private set; }

    /// <summary>
    /// 创建随机事件自动搜索对象（飞机）
    /// </summary>
    private void CreateChallengePlane()
    {
		// Loads the named prefabs into GamePrefabsLoad.challengeList. The delegate runs after
		// loading, which is why ICreateChallengePlane can index that dictionary by the same names.
		GamePrefabsLoad.LoadAllPrefabs(brain,new string[]{"PlaneContorlChallenge","PlaneChallengeGuidedMissile"},GamePrefabsLoad.LoadPrefabsType.Challenge,
			delegate() {
                ICreateChallengePlane();
            });
    }

    private void ICreateChallengePlane(){
		// Only one plane controller exists at a time. triggerEventCount is shared by the plane,
		// mine and laser builders and selects the row of each table, clamped to that table's last
		// row; for example, 3 plane rows and a count of 5 give row 2.
		if (planeContor == null)
		{
			if (triggerEventCount > StaticInfo.ModelChallengePlane.Length - 1)
			{
				triggerEventCount = StaticInfo.ModelChallengePlane.Length - 1;
			}
			ModelChallengePlane m = StaticInfo.ModelChallengePlane[triggerEventCount];
			GameObject cObj = Object.Instantiate(GamePrefabsLoad.challengeList["PlaneContorlChallenge"]) as GameObject;
			planeContor = cObj.GetComponent<ChallengePlaneContor>();
			// The controller receives the missile prefab, the brain, this pattern and the row's
			// attack and firing values before it is registered in brain.createAtLists.
			planeContor.guidedMissileObj = GamePrefabsLoad.challengeList["PlaneChallengeGuidedMissile"];
			planeContor.brain = brain;
			planeContor.pattern = this;
			planeContor.GGAtk = m.LivePlaneAtk;
			planeContor.nextTriggerDis = m.LivePlaneNextGGDis;
			planeContor.fireMaxCount = m.LivePlaneFireCount;
			planeContor.intervalFireDis = m.LivePlaneIFDis;
			brain.createAtLists.Add(cObj);
			// Incremented after use, so the next event of any kind reads the next row.
			triggerEventCount++;
		}
	}

    /// <summary>
    /// 挑战地雷
    /// </summary>
    private ChallengeMineContorl mineContor { get; set; }

    /// <summary>
    /// 创建地雷
    /// </summary>
    private void CreateChallengeMine()
    {
		// Same load-then-build pattern as the plane: the delegate runs after the three mine
		// prefabs are in challengeList.
		GamePrefabsLoad.LoadAllPrefabs(brain,new string[]{"MineContorlChallenge","ChallengeMine","ChallengeMineEffect"},GamePrefabsLoad.LoadPrefabsType.Challenge,
			delegate() {
                ICreateChallengeMine();
            });
    }

	private void ICreateChallengeMine(){
		// Only one mine controller at a time; its row comes from the shared triggerEventCount,
		// clamped to the last mine row.
		if (mineContor == null)
		{
			if (triggerEventCount > StaticInfo.ModelChallengeMine.Length - 1)
			{
				triggerEventCount = StaticInfo.ModelChallengeMine.Length - 1;
			}
			ModelChallengeMine m = StaticInfo.ModelChallengeMine[triggerEventCount];
            GameObject cObj = Object.Instantiate(GamePrefabsLoad.challengeList["MineContorlChallenge"]) as GameObject;
			mineContor = cObj.GetComponent<ChallengeMineContorl>();
			mineContor.brain = brain;
			mineContor.pattern = this;
			mineContor.atk = m.MineAtk;
			mineContor.triggerCreateDis = m.MineCreateDis;
			mineContor.fireMaxCount = m.MaxFrieCount;
			brain.createAtLists.Add(cObj);
			triggerEventCount++;
		}
	}

    /// <summary>
    /// 激光对象
    /// </summary>
    private ChallengeLaserContorl laserContorl;
    private GameObject challengePlaneObj;
    private GameObject challengeMineObj;
    private GameObject challengeLaserObj;
    /// <summary>
    /// 创建激光
    /// </summary>
    private void CreateChallengeLaser()
    {
		// Loads four laser-related prefabs and builds the controller in the completion delegate.
		GamePrefabsLoad.LoadAllPrefabs(brain,new string[]{ "PlaneChallengeLaser","LaserContorlChallenge","LaserGunEffectChallenge","SmokeBombBomb"},GamePrefabsLoad.LoadPrefabsType.Challenge,
			delegate() {
                ICreateChallengeLaser();
            });
    }

	private void ICreateChallengeLaser(){
		// Only one laser controller at a time; its row comes from the shared triggerEventCount,
		// clamped to the last laser row.
		if (laserContorl == null)
		{
			if (triggerEventCount > StaticInfo.ModelChallengeLaser.Length - 1)
			{
				triggerEventCount = StaticInfo.ModelChallengeLaser.Length - 1;
			}
			ModelChallengeLaser m = StaticInfo.ModelChallengeLaser[triggerEventCount];
            GameObject cObj = Object.Instantiate(GamePrefabsLoad.challengeList["LaserContorlChallenge"]) as GameObject;
			laserContorl = cObj.GetComponent<ChallengeLaserContorl>();
			laserContorl.brain = brain;
			laserContorl.pattern = this;
			laserContorl.atk = m.LaserAtk;
			laserContorl.triggerCreateDis = m.LaserCreateDis;
			laserContorl.fireMaxCount = m.MaxFrieCount;
			brain.createAtLists.Add(cObj);
			triggerEventCount++;
		}
	}

    /// <summary>
    /// 检测点最后位置
    /// </summary>
    private float lastPointPos;
    /// <summary>
    /// 初始化创建对象ID
    /// </summary>
    private void InitChallengeDis()
    {
        // The object-creation table starts at 1000 and SetChallengeDis advances it by one per
        // checkpoint, up to 1009.
        challengeCreateObjID = 1000;
		brain.InitCreateNpcData(challengeCreateObjID.ToString());
		brain.createObj.ChallengePatternChangeObj(challengeCreateObjID);
		brain.createObj.InitModelFixationScene(challengeCreateObjID);
        checkPointDistanceID = 0;
        // The first checkpoint lies at CheckPointDistance[0]. lastPointPos holds the same value,
        // so the first minimap reset gets it as both the end point and the segment length.
        brain.endPointPos = mChallenge.CheckPointDistance[checkPointDistanceID];
        lastPointPos = brain.endPointPos;
        if (brain.map != null)
        {
            brain.map.ResetMap(brain.endPointPos, lastPointPos);
        }
    }

    /// <summary>
    /// 是否开始计时事件得分
    /// </summary>
    private bool isOpenEventSocre;
    private float curEventSocreDis;

    /// <summary>
    /// 开始计时事件得分
    /// </summary>
    private void OpenEventScore()
    {
        // Starts the distance counter that EventScoreLogic turns into the event reward.
        isOpenEventSocre = true;
        curEventSocreDis = 0f;
    }

    /// <summary>
    /// 计时事件得分逻辑
    /// </summary>
    private void EventScoreLogic()
    {
        // EventScoreLogic runs every frame whatever the state. Once 180 units of per-frame
        // distance have built up, it pays RandEvent minus SubEvent for each hit taken. For
        // example, 500 − 3 × 50 = 350. The result is not clamped, so enough hits give a negative
        // award.
        if (isOpenEventSocre)
        {
            curEventSocreDis += brain.carContorl.moveSpeedS;
            if (curEventSocreDis >= 180f)
            {
                brain.uiLogic.infoUIEffect.ActiveChallengeEventEffect(true);
                brain.uiLogic.OpenChallengeScore(true);
                // This local score hides the score property; AddScore receives only the event
                // award.
                int score = mChallengeScore.RandEvent - randEventHurtCount * mChallengeScore.SubEvent;
                /// 计算奖励事件得分
                AddScore(score);
                brain.uiLogic.SetChallengeEventScore(score.ToString());
                randEventHurtCount = 0;
                isOpenEventSocre = false;
            }
        }
    }

    /// <summary>
    /// 奖励事件通道ID
    /// </summary>
    private int rewardSectionID;
    /// <summary>
    /// 奖励通道位置信息
    /// </summary>
    private List<string[]> rewardSectionPos;
    /// <summary>
    /// Distance into the reward lane at which rune spawning stops.
    /// </summary>
    private float rewardSectionEndDis;
    /// <summary>
    /// Distance driven since the reward lane began.
    /// </summary>
    private float curRewardSectionDis;
    /// <summary>
    /// Spacing between rune rows.
    /// </summary>
    private float rewardCreateDis;
    /// <summary>
    /// Distance at which the next rune row spawns.
    /// </summary>
    private float curRewardCreateDis;

    /// <summary>
    /// 初始化奖励事件通道
    /// </summary>
    private void InitRewardSection()
    {
        // Reuses the list across reward events. The queue string holds rows split on '-' and lanes
        // split on ','. For example, "1,0,2-0,1,0" gives two rows, and the first spawns rune type
        // 0 in lane 0 and rune type 1 in lane 2.
        if (rewardSectionPos == null)
        {
            rewardSectionPos = new List<string[]>();
        }
        else
        {
            rewardSectionPos.Clear();
        }
        ModelRewardSection m = StaticInfo.ModelRewardSection[0];
        string[] queue = m.Queue.Split(new char[] { '-' });
        for (int i = 0; i < queue.Length; i++)
        {
            string[] section = queue[i].Split(new char[] { ',' });
            rewardSectionPos.Add(section);
        }
        rewardSectionID = 0;
        curRewardSectionDis = 0;
        rewardSectionEndDis = m.EndDis;
        rewardCreateDis = m.SpaceDis;
        // The first row spawns after one full spacing, not at the start of the lane.
        curRewardCreateDis = rewardCreateDis;
    }

    /// <summary>
    /// 奖励事件逻辑
    /// </summary>
    private void RewardSectionLogic()
    {
        // Spawning stops at EndDis, and 180 units later the state returns to Common with scene
        // objects re-enabled. For example, with EndDis 1000 and spacing 100, rows spawn at 100
        // through 900 and Common resumes at 1180. At most one row spawns per frame.
        curRewardSectionDis += brain.carContorl.moveSpeedS;
        bool canCreate = true;
        if (curRewardSectionDis >= rewardSectionEndDis)
        {
            canCreate = false;
        }
        if (curRewardSectionDis >= rewardSectionEndDis + 180)
        {
            brain.createObj.isCreateSceneObj = true;
            ChangeRandomEventType(RandomEventType.Common);
        }

        if (canCreate)
        {
            if (curRewardSectionDis >= curRewardCreateDis)
            {
                for (int i = 0; i < rewardSectionPos[rewardSectionID].Length; i++)
                {
                    string r = rewardSectionPos[rewardSectionID][i];
                    // A lane holding "1" spawns rune type 0 and "2" spawns type 1, 180 units ahead
                    // of the car; any other text leaves the lane empty.
                    if (r.Equals("1"))
                    {
                        brain.CreateRune(0, i, brain.carContorl.transform.position.z + 180f);
                    }
                    else if (r.Equals("2"))
                    {
                        brain.CreateRune(1, i, brain.carContorl.transform.position.z + 180f);
                    }
                }
                rewardSectionID++;
                // Rows repeat from the first once the queue runs out.
                if (rewardSectionID >= rewardSectionPos.Count)
                {
                    rewardSectionID = 0;
                }
                curRewardCreateDis += rewardCreateDis;
            }
        }
    }

    /// <summary>
    /// 创建飞机道具
    /// </summary>
    private void CreateAirplaneProp()
    {
        // No props are spawned while a death-racing action is active. Otherwise one AirplaneProp
        // is placed in each of lanes 0–4, 180 units ahead.
        if (deathRacingAction != null)
        {
            return;
        }
        for (int i = 0; i < 5; i++)
        {
            brain.CreateGoods("AirplaneProp", i, brain.carContorl.transform.position.z + 180f);
        }
    }

    /// <summary>
    /// 降低距离计时
    /// </summary>
    private float subDisTime;
    /// <summary>
    /// 当前玩家行驶距离
    /// </summary>
    private float curPlayerDis;
    /// <summary>
    /// 持续减少生命计时
    /// </summary>
    private float subHpTime;

    /// <summary>
    /// 开始无敌
    /// </summary>
    private float openSuperTime;

    /// <summary>
    /// 刷新分数计时
    /// </summary>
    private float showSocreTime;

    /// <summary>
    /// 飞车补偿
    /// </summary>
    private int addEndScore;
    /// <summary>
    /// 好友助战
    /// </summary>
    private int addFriendScore;

    /// <summary>
    /// 挑战模式对应数据类型 通用对象库
    /// </summary>
	private ChallengeBalanceInfo challengeBalanceInfo;

    /// <summary>
    /// 是否开启警告
    /// </summary>
    private bool isWarn;
    /// <summary>
    /// Seconds left on a timed warning; WarnLogic closes the warning when it reaches zero.
    /// </summary>
    private float warnTime;

    /// <summary>
    /// 随机障碍样式数量
    /// </summary>
    private int randRoadCount;
    /// <summary>
    /// 障碍样式类型
    /// </summary>
    private enum RandRoadType
    {
        Common,
        Tunnel,
        ExcessiveTunnel,
    }
    /// <summary>
    /// 当前障碍样式类型
    /// </summary>
    private RandRoadType curRandRoadType;
    /// <summary>
    /// Makes the first RoadRand call enter the Common phase and pick its road name.
    /// </summary>
    private bool isInitRandRoad = true;
    /// <summary>
    /// 隧道对象是否可以出现
    /// </summary>
    private bool inAndOutTunnel = true;
    /// <summary>
    /// One road name is picked per Common phase and reused for every piece in it.
    /// </summary>
    private string randRoadCommonName = string.Empty;

    /// <summary>
    /// 轮胎障碍物是否允许创建
    /// </summary>
    private bool isAllowWheelRoad;
    /// <summary>
    /// 是否可以生成轮子地图
    /// </summary>
    private bool isBeginWheelRoad;

    /// <summary>
    /// 特斯拉急速CD
    /// </summary>
    private float deathRacingCDTime;

    public bool Process(CSocketMsg msg)
    {
        // Replies chain together. A successful challenge-data reply triggers CallNet's daily-task
        // upload, and that reply opens the settlement panel with the stored balance info, so the
        // settlement cannot appear before both uploads answer. The method returns false for
        // commands it does not handle.
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_UPDATECHALLENGEDATA:
                {
                    challengeBalanceInfo = msg.ToObject<ChallengeBalanceInfo>();

                    if (challengeBalanceInfo.result.result == 0)
                    {
                        CallNet();

                    }
                    else
                    {
                        DoOtherErrorResult(challengeBalanceInfo.result.result);
                    }
                    return true;
                }
            case CMD.CMD_UPLOADDAILYTASKDATA:
                CreateChallengeEnd(challengeBalanceInfo);
                return true;
            case CMD.CMD_CHALLENGEPASSCHECKPOINT:
                DoPassCheckPointRespon(msg);
                return true;
            default:
                return false;
        }
    }
    ~ChallengePattern()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }
    /// <summary>
    /// 游戏内容初始化
    /// </summary>
    public void Init(Brain brain, CreateRoad createRoad,ChallengeMission cMission)
    {
        // Starting verify string; DoPassCheckPointRespon replaces it with each non-empty server
        // reply.
        verify = StaticInfo.challengeVerify;
        this.brain = brain;
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        // One random challenge row and one random scoring row are kept for the whole session.
        mChallenge = StaticInfo.ModelChallenge[Random.Range(0, StaticInfo.ModelChallenge.Length)];
        mChallengeScore = StaticInfo.ModelChallengeAddScore[Random.Range(0, StaticInfo.ModelChallengeAddScore.Length)];
        brain.CreatePlayer(2, 0);
        InitCallBack();
        // cMission is assigned after InitCallBack; Update checks it for null before use.
        this.cMission = cMission;
    }
    /// <summary>
    /// 游戏内容回调
    /// </summary>
    private void InitCallBack()
    {
        // Sets up the start state: camera effect on, player operation off until the countdown,
        // speed 50, the challenge UI and a minimap for the player car alone.
        StaticInfo.IsBeginEffectCamera = true;
        StaticInfo.IsBeginOperationStatus = false;
        brain.uiLogic.infoUIManage.MyGamingBegin.PlayStart();
        brain.carContorl.isExecuteBegin321 = false;
        brain.carContorl.speed = 50f;
        brain.uiLogic.infoUIManage.OpenTime(false);
        brain.uiLogic.CreateChallengeUI();
        brain.map = new LitterMap();
        // The map is built with the current endPointPos; InitChallengeDis later resets it to the
        // first checkpoint distance.
        mapObj = brain.map.CreateMap(brain.uiLogic.GamingPanel, brain.endPointPos, 1);
        brain.carLitterMapSpeed = new CarControl[1];
        brain.carLitterMapSpeed[0] = brain.carContorl;
        brain.map.InitPoint();
        brain.map.SetPoint("1");
        curRandomEvent = RandomEventType.Common;

        brain.createObj.isCreateSceneObj = true;
        // Two road pieces are generated up front; after that Update calls this every frame outside
        // a Hurricane.
        CreateRoadLogic();
        CreateRoadLogic();
        InitChallengeDis();
        energyManager = new ChallengeMassacreManager(mChallenge, this);
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public void Update()
    {
        // The Z, X and C keys force a plane event, a laser event or airplane props.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            ChangeRandomEventType(RandomEventType.Plane);
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            ChangeRandomEventType(RandomEventType.Laser);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            CreateAirplaneProp();
        }
        if (Input.GetKey(KeyCode.O))
        { 
        }

        if (cMission != null)
        {
            cMission.MissionUpdate();
        }

        if (energyManager != null)
        {
            energyManager.Update();
        }
        // These per-frame steps run in every state, before the state switch below.
        GuideTip();
        OpenEventTrigger();
        ShowSocre();
        EventScoreLogic();
        DesthRacingCDLoigc();
        SuperLogic();
        if (curRandomEvent != RandomEventType.Hurricane)
        {
            CreateRoadLogic();
        }
        // The state machine runs only until brain.isGameEnd is set.
        if (!brain.isGameEnd)
        {
            switch (curRandomEvent)
            {
                case RandomEventType.Reward:
                    RewardSectionLogic();
                    break;
                case RandomEventType.Wait:
                    // After 3 seconds of Wait, the mission's random-event count goes up by one and
                    // the reward lane begins.
                    waitTime -= Time.deltaTime;
                    if (waitTime <= 0)
                    {
                        /// 任务事件+1
                        brain.challengeMission.AddRandEventCount();
                        ChangeRandomEventType(RandomEventType.Reward);
                    }
                    break;
                case RandomEventType.Hurricane:
                    // When the hurricane action reports it is finished, the state returns to
                    // Common, the button is hidden, energy is zeroed and the action is dropped so
                    // a new one can be built later.
                    if (deathRacingAction != null)
                    {
                        deathRacingAction.Update();
                        if (deathRacingAction.isFinishDeathRacing)
                        {
                            ChangeRandomEventType(RandomEventType.Common);
                            brain.uiLogic.ActiveDeathRacingBtn(false);
                            energyManager.EnergyZero();
                            deathRacingAction = null;
                        }
                    }
                    break;
                case RandomEventType.Common:
                    // Before player operation begins, nothing in the Common state runs, including
                    // the game timer.
                    if (!StaticInfo.IsBeginOperationStatus)
                    {
                        return;
                    }
                    SubDisLogic();
                    // moveSpeedS is added once per frame, so it acts as the distance covered in
                    // that frame.
                    curCheckPointDis += brain.carContorl.moveSpeedS;
                    brain.SmallMapLogic();
                    if (StaticInfo.IsBeginOperationStatus)
                    {
                        brain.curGameTime += Time.deltaTime;
                    }
                    brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                    // Within 250 units of the goal, the checkpoint is placed at the car's z plus
                    // the remaining distance, again each frame. For example, goal 3000, driven
                    // 2800, car z 500 places it at z 700.
                    if (curCheckPointDis >= brain.endPointPos - 250f)
                    {
                        brain.CreateCheckPoint(brain.endPointPos - curCheckPointDis + brain.carContorl.transform.position.z);
                    }
                    // On passing, the game plays a sound, picks one of two voices at random,
                    // grants HP, speed and score, and moves the goal outward. Only then do the
                    // counters advance.
                    if (curCheckPointDis >= brain.endPointPos)
                    {
                        StaticInfo.GamingMusicSource.PlayEffect(34, false);
                        int passPoint = Random.Range(0, 2);
                        if (passPoint == 0)
                        {
                            StaticInfo.GamingMusicSource.PlayVoice("PassPoint_3", VoiceType.Common);
                        }
                        else
                        {
                            StaticInfo.GamingMusicSource.PlayVoice("Accelerate_4", VoiceType.Common);
                        }
                        OpenSuper(2f);
                        SetChallengeDis();
                        AddSpeed();
                        AddCarHp();

                        // The checkpoint reward index is clamped; with five reward entries and
                        // checkPointOtherID 7, entry 4 is used.
                        int scoreId = Mathf.Min(checkPointOtherID, mChallenge.AddCheckPointScore.Length - 1);
                        this.AddScore(mChallenge.AddCheckPointScore[scoreId], EndAddType.BaseScore);
                        // The UI numbers checkpoints from one, so the first pass shows 1.
                        brain.uiLogic.OpenChallengeCheckPoint((checkPointCount + 1).ToString(), mChallenge.AddCheckPointScore[scoreId].ToString());
                        ///必须在 SetChallengeDis 之后加，否则从SetChallengeDis获得的数据会错一个
                        checkPointOtherID++;
                        // After increment, checkPointCount equals the number of checkpoints
                        // passed; the minimap then labels the next one.
                        checkPointCount++;
                        brain.map.SetPoint((checkPointCount + 1).ToString());
                        EventTrigger();
                        // Uploads with the new count, so the stage sent equals the checkpoints
                        // passed.
                        UploadPassCheckPointInfo(checkPointCount);
                    }
                    // Scene objects are created every Common frame after the checkpoint handling.
                    brain.createObj.ChallengePatternCreateObj();
                    break;
            }
        }
    }

    private void GuideTip()
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        // Tips appear only while the player is operating and the game is not paused.
        if (!StaticInfo.IsBeginOperationStatus || !brain.isOperationGame)
        {
            return;
        }
        NewbieTool.CreatePlayingMethodTipFactory((int)CanQuitNewbieGuidPlayingMethodTipViewType.Challenge_FireBtn);
        // The low-HP tip needs a visible fire button and HP at or below 30% of max; for example,
        // max 1000 shows it at 300.
        if (brain.uiLogic.infoUIManage.fireBtn2Parent.activeInHierarchy && (brain.carContorl.carHp <= brain.carContorl.carMaxHp * 0.3f))
            NewbieTool.CreatePlayingMethodTipFactory((int)CanQuitNewbieGuidPlayingMethodTipViewType.Challenge_FireBtnLowHp);
    }
    /// <summary>
    /// 重设检查点
    /// </summary>
    public void ResetCheckPoint()
    {
        // Uses the same remaining-distance formula as the checkpoint placement in Update.
        brain.SetCheckPoint(brain.endPointPos - curCheckPointDis + brain.carContorl.transform.position.z);
    }
    /// <summary> 
    /// 设置挑战距离
    /// </summary>
    private void SetChallengeDis()
    {
        // Advances the object-creation table by one per checkpoint, capped at 1009, so from the
        // tenth checkpoint on the table stays fixed.
        challengeCreateObjID++;
        if (challengeCreateObjID >= 1009)
        {
            challengeCreateObjID = 1009;
        }
		brain.createObj.ChallengePatternChangeObj(challengeCreateObjID);
		brain.InitCreateNpcData(challengeCreateObjID.ToString());
		brain.createObj.InitModelFixationScene(challengeCreateObjID);
        // The distance index is clamped, so the last distance repeats. For example,
        // [1000,1500,2000] gives goals 1000, 2500, 4500, 6500 and so on.
        checkPointDistanceID++;
        if (checkPointDistanceID >= mChallenge.CheckPointDistance.Length)
        {
            checkPointDistanceID = mChallenge.CheckPointDistance.Length - 1;
        }
        brain.endPointPos += mChallenge.CheckPointDistance[checkPointDistanceID];
        if (brain.map != null)
        {
            // The minimap receives the new end point and the length of the segment just added.
            float newDis = brain.endPointPos - lastPointPos;
            brain.map.ResetMap(brain.endPointPos, newDis);
            lastPointPos = brain.endPointPos;
        }
    }

    /// <summary>
    /// 降低距离逻辑
    /// </summary>
    private void SubDisLogic()
    {
        // Distance score is paused while the car is dead.
        if (brain.carContorl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            return;
        }
        curPlayerDis += brain.carContorl.moveSpeedS;
        subDisTime += Time.deltaTime;
        // Every 0.3 s, each whole Distance unit becomes one point and the remainder carries over.
        // For example, with Distance 100 and 350 driven, 3 points are added and 50 is kept.
        // Because the loop uses >, exactly 100 stays until more is driven.
        if (subDisTime >= 0.3f)
        {
            int score = 0;
            if (mChallengeScore.Distance == 0)
            {
                // A zero Distance returns before the loop and before subDisTime is reset, so no
                // distance score is ever given.
                return;
            }
            while (curPlayerDis > mChallengeScore.Distance)
            {
                score++;
                curPlayerDis -= mChallengeScore.Distance;
            }
            AddScore(score);
            subDisTime = 0;
        }
    }

    /// <summary>
    /// 持续减少生命
    /// </summary>
    private void SubHpLogic()
    {
        // Drains HP once per second unless the car is dead or IsCarArms is set. The amount comes
        // from SubHpCheckPoint at the current checkpoint index, clamped to the last entry.
        if (brain.carContorl.carStatus.curStatus != (int)CarStatus.status.Die
            && !brain.carContorl.IsCarArms)
        {
            subHpTime += Time.deltaTime;
            if (subHpTime >= 1f)
            {
                int hpId = checkPointOtherID;
                if (hpId >= mChallenge.SubHpCheckPoint.Length)
                {
                    hpId = mChallenge.SubHpCheckPoint.Length - 1;
                }
                brain.carContorl.carHp -= mChallenge.SubHpCheckPoint[hpId];
                // At zero HP, friend help is tried first, then the car's ChallengeFunDieSprint,
                // and only if both fail does the car die.
                if (brain.carContorl.carHp <= 0f)
                {
                    ///接入“听不够”英灵检查
                    if (brain.IsDieChallengeUseFriend())
                    {
                    }
                    else if (brain.carContorl.ChallengeFunDieSprint())
                    {
                    }
                    else
                    {
                        brain.carContorl.ChangeDieState(CarControl.DieStateDir.Front);
                    }
                }
                subHpTime = 0f;
            }
        }
    }
    /// <summary>
    /// 开启无敌
    /// </summary>
    /// <param name="time"></param>
    private void OpenSuper(float time)
    {
    }
    /// <summary>
    /// 开启无敌逻辑
    /// </summary>
    private void SuperLogic()
    {
        // When openSuperTime runs out, both invincibility flags on the car are cleared.
        if (openSuperTime > 0f)
        {
            openSuperTime -= Time.deltaTime;
            if (openSuperTime <= 0f)
            {
                brain.carContorl.SetForeverSuper(false);
                brain.carContorl.IsCarSuper = false;
            }
        }
    }
    /// <summary>
    /// 加速
    /// </summary>
    private void AddSpeed()
    {
        // Each checkpoint adds 10% of max speed, capped at max. For example, with max 200, 150
        // becomes 170 and 195 becomes 200.
        brain.carContorl.speed += brain.carContorl.maxSpeed * 0.1f;
        if (brain.carContorl.speed >= brain.carContorl.maxSpeed)
        {
            brain.carContorl.speed = brain.carContorl.maxSpeed;
        }
    }
    /// <summary>
    /// 增加汽车生命
    /// </summary>
    private void AddCarHp()
    {
        // HP reward per checkpoint, with the index clamped to the last entry.
        brain.carContorl.AddCarHp(mChallenge.AddHpCheckPoint[Mathf.Min(checkPointOtherID, mChallenge.AddHpCheckPoint.Length - 1)]);
    }
    /// <summary>
    /// Starts at -1 so the first check always pushes the score, even a score of 0.
    /// </summary>
    private int lastScore = -1;
    /// <summary>
    /// 刷新显示分数逻辑
    /// </summary>
    private void ShowSocre()
    {
        // The UI is refreshed at most every 0.1 s, and only when the score has changed.
        showSocreTime += Time.deltaTime;
        if (showSocreTime >= 0.1f)
        {
            if (lastScore != score)
            {
                brain.uiLogic.SetChallengeScore(score.ToString());
                lastScore = score;
            }
            showSocreTime = 0;
        }
    }

    /// <summary>
    /// 创建挑战结算界面
    /// </summary>
    private void CreateChallengeEnd(ChallengeBalanceInfo cbInfo)
    {
        // The panel loads asynchronously. The delegate reads score when it runs, which by then
        // includes the bonuses and multiplier from UpLoadChallengeEnd.
        NetWorkTool.LoadPrefab("ChallengePanel", brain.uiLogic.uiPrefabsAnchor, delegate(GameObject go, object[] array)
        {
            challengeSettlementManage cMan = go.transform.FindChild("scriptControl").GetComponent<challengeSettlementManage>();
            cMan.setCurRanking(cbInfo.rank.number.ToString());
            float addEnd = 0f;
            // The car bonus and the friend bonus are shown together as one added figure.
            if (addEndScore != 0)
            {
                addEnd = addEndScore;
            }
            if (addFriendScore != 0)
            {
                //设置好友助战信息
                cMan.setFriendAdd(StaticInfo.IsMyFriendHelp == 1, StaticInfo.ChallengeHelpInfo.user.nickName);
                addEnd += addFriendScore;
            }
            else {
                cMan.setFriendAdd(false, string.Empty);
            }
            if (addEnd != 0f)
            {
                cMan.scoreAdd(true, (int)addEnd);
            }
            else
            {
                cMan.scoreAdd(false, 0);
            }
            // A score equal to the server's maximum counts as a new personal high.
            if (cbInfo.maxScore > score)
            {
                //历史最高
                cMan.setHisHigh(false);
            }
            else
            {
                //本次跑出的最高成绩
                cMan.setHisHigh(true);
            }
            //设置是否是本周最高
            cMan.setWeekHigh(cbInfo.isBest);
            cMan.setHistoryHighScore(cbInfo.maxScore.ToString());
            cMan.setCurScore(score.ToString());
            cMan.setGoCKPT((checkPointCount + 1).ToString());
            cMan.setSettlementNum((checkPointCount + 1).ToString());

            //计算通关奖励 通关奖励包配置金币系数
            int rewardGold = 0;
            string rewardBagID = brain.challengeMission.GetRewardBagID();

            // An empty bag ID means no bag gold. Otherwise the gold-type entries set rewardGold; a
            // later match overwrites an earlier one instead of adding to it.
            if (!rewardBagID.Equals(string.Empty))
            {
                ExcessiveRewardProp bag = StaticInfo.ExcessiveRewardProp[rewardBagID];
                for (int i = 0; i < bag.RewardType.Length; i++)
                {
                    ModelPropType r = StaticInfo.ModelPropType[bag.RewardType[i]];
                    int rc = bag.RewardCount[i];
                    switch (r.BigType)
                    {
                        case (int)GamingStaticData.PropBigType.Gold:
                            switch (r.SmallType)
                            {
                                case (int)GamingStaticData.PropDiamond.Gold:
                                    rewardGold = rc;
                                    break;
                            }
                            break;
                    }
                }
            }

            int addCoin = rewardGold + brain.curLevelGold;
            // Pass coins are 50 + 300 × (log10(score) − 3), kept between 50 and 2000. For example,
            // 10000 gives 350 and 100000 gives 650. A score of 1000 or less, including 0 where
            // Log10 is negative infinity, gives 50.
            int realAddCoin = (int)Mathf.Min(2000, Mathf.Max(50, 50 + 300 * (Mathf.Log10(score) - 3)));
            // The shown award adds the formula coins, the bag gold and the gold collected in the
            // level.
            cMan.setPassAward(realAddCoin + addCoin);

            brain.uiLogic.GamingPanel.SetActive(false);
        });
    }

    /// <summary>
    /// 结算并且上传结果c传输到服务器
    /// </summary>
    public void UpLoadChallengeEnd()
    {
        // The order matters. First the car's bonus score is added, then its coin bonus joins the
        // level gold, then the friend multiplier scales the total before upload. For example,
        // score 10000 with addition 0.15 becomes 11500 and shows a friend bonus of 15.
        brain.uiLogic.GamingPanel.SetActive(false);
        int addEnd = brain.carContorl.GetChallengeFunScore(score);
        addEndScore = (int)brain.carContorl.GetAddScoreValue();
        if (addEnd != 0)
        {
            score += addEnd;
        }

        int addCoin = brain.carContorl.GetChallengeFunCoin(brain.curLevelGold);
        brain.curLevelGold += addCoin;

        if (StaticInfo.ChallengeAddition != 0f)
        {
            addFriendScore = (int)(StaticInfo.ChallengeAddition * 100f);
            if (addFriendScore == 0)
            {
                // A nonzero addition that truncates to 0, such as 0.004, still shows a friend
                // bonus of 1.
                addFriendScore = 1;
            }
        }
        // Gold is sent as a single item entry built from "1=" and the level's gold total.
        string[] itemIds = new string[1] { "1=" + brain.curLevelGold };
        int oldScore = score;
        score = (int)(score * (1f + StaticInfo.ChallengeAddition));
        brain.carContorl.gamelog.SetScore(oldScore, score);
        // The reply arrives in Process as CMD_UPDATECHALLENGEDATA and leads on to the daily-task
        // upload.
        UpdateChallengeData(StaticInfo.Setting.Uid, brain.challengeMission.missionID.ToString(),
            brain.challengeMission.GetMissionValue(), score, itemIds, brain.P2Log());
    }

    /// <summary>
    /// 网络回调
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="nc"></param>
    /// <param name="data"></param>
    private void CallBack(short cmd, NetState code, object data)
    {
        // Replies are handled only on a connection success. A nonzero result shows a retry frame
        // that calls CallNet again.
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_UPDATECHALLENGEDATA:
                    {
                        challengeBalanceInfo = (ChallengeBalanceInfo)data;
                        if (challengeBalanceInfo.result.result == 0)
                        {
                            CallNet();
                        }
                        else
                        {
                            NetworkMonoTip.ShowFrame(code, CallNet);
                        }
                        break;
                    }
                case CMD.CMD_UPLOADDAILYTASKDATA:
                    NetworkMono.CloseWait();
                    CreateChallengeEnd(challengeBalanceInfo);
                    break;

            }
        }

    }


    /// <summary>
    /// Builds 13 parallel key and value entries of session statistics for the daily-task upload.
    /// </summary>
    private void CallNet()
    {
        //上传结束每日任务
        string[] s = null;
        int[] i = null;

        //超越车辆
        //击毁P车
        //个人生涯_安全行驶里程
        //击毁挑战模式敌车
        //击毁油罐车
        //击毁救护车
        s = new string[13];
        i = new int[13];

        s[4] = "keyKillOil";
        s[5] = "keyKillAmbulance";
        s[6] = "keyTravelEverySessionCareer";
        i[4] = brain.statisticsNpcType.OilTankCount;
        i[5] = brain.statisticsNpcType.JHCCount;
        i[6] = (int)brain.statisticsDriveDis;
        //氮气点亮次数，无敌星使用次数，幽灵车使用次数，开路者使用次数，加速光波使用次数
        s[7] = "keyUserN2o";
        i[7] = brain.carContorl.gamelog.gas_use;
        s[0] = "keyOvertakeEverySession";
        s[1] = "keyDestoryPcar";
        s[2] = "keyTravelEverySessionChallenge";
        s[3] = "destroyCar";
        i[0] = brain.statisticsOvertake;
        i[1] = brain.statisticsWeaponKill;
        i[2] = (int)brain.statisticsDriveDis;
        i[3] = brain.statisticsCollerCar;
        s[7] = "keyUserN2o";
        s[8] = "keyUseInvincible";
        s[9] = "keyUseGhost";
        s[10] = "keyUseRoadBar";
        s[11] = "keyUseSoar";
        s[12] = "keyAccBring";
        // Index 7 is set twice; this later value from statisticsData replaces the game-log gas
        // count set earlier.
        i[7] = brain.statisticsData.statisticsNitrogen;
        i[8] = brain.statisticsData.statisticsSuper;
        i[9] = brain.statisticsData.statisticsGhost;
        i[10] = brain.statisticsData.statisticsRoadKing;
        i[11] = brain.statisticsData.statisticsInSky;
        i[12] = brain.statisticsData.statisticsAccBand;

        // Sent with a null secret; the reply opens the settlement panel through Process.
        UploadDailyTaskData(StaticInfo.Setting.Uid, s, i, null, brain.P2Log());
    }

    public bool UploadDailyTaskData(string uid, string[] type, int[] value, string secret, string play = null)
    {

        // Packs the daily-task request with the current game model and always returns true once
        // sent.
        DailyTaskReq dReq = new DailyTaskReq();
        dReq.uid = uid;
        dReq.type = type;
        dReq.value = value;
        dReq.secret = secret;
        dReq.CareerPlay = play;
        dReq.gameModel = StaticInfo.GameModel.ToString();

        CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPLOADDAILYTASKDATA, dReq);
        return true;
    }



    /// <summary>
    /// 开启警告，并改变显示图片
    /// </summary>
    private void OpenWarn(float time,string sp)
    {
        // A timed warning shows the sprite and starts the countdown that WarnLogic closes.
        brain.uiLogic.infoUIManage.setWarnSp(true, sp);
        SetWarn(true, time);
    }
    /// <summary>
    /// 打开警告
    /// </summary> 
    public void OpenWarn(string sp)
    {
        brain.uiLogic.infoUIManage.setWarnSp(true,sp);
    }
    /// <summary>
    /// 关闭警告
    /// </summary>
    public void CloseWarn()
    {
        brain.uiLogic.infoUIManage.setWarnSp(false, string.Empty);
    }

    private void SetWarn(bool b, float time)
    {
        isWarn = b;
        warnTime = time;
    }

    private void WarnLogic()
    {
        // Counts the timed warning down and closes it once it reaches zero.
        if (isWarn)
        {
            warnTime -= Time.deltaTime;
            if (warnTime <= 0f)
            {
                CloseWarn();

                isWarn = false;
            }
        }
    }

    /// <summary>
    /// Returns the next road piece name. The phases cycle Common, then ExcessiveTunnel, Tunnel,
    /// ExcessiveTunnel and back to Common, and every ExcessiveTunnel returns "M_S_SD". A Common
    /// phase yields 7–9 pieces of its chosen name; for example, starting at 7, the piece that sees
    /// 1 switches phase but still returns the common name, giving seven. A Tunnel phase yields 3
    /// pieces.
    /// </summary>
    public string RoadRand()
    {
        string name = string.Empty;
        if (isInitRandRoad)
        {
            ChangeRandRoadType(RandRoadType.Common);
            randRoadCommonName = brain.createRoad.SetDIYRoadOdds(100, 0);
            isInitRandRoad = false;
        }
        switch (curRandRoadType)
        {
            case RandRoadType.Common:
                if (randRoadCount <= 1)
                {
                    inAndOutTunnel = true;
                    ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
                }
                else
                {

                }
                randRoadCount--;
                name = randRoadCommonName;
                break;
            case RandRoadType.Tunnel:
                if (randRoadCount <= 1)
                {
                    inAndOutTunnel = false;
                    ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
                }
                randRoadCount--;
                // A wheel piece can replace "M_S_05" only from the second tunnel piece on, once
                // per tunnel. It also needs the car more than 600 units before the goal, the
                // Common event and at least one piece left. The offered name is kept only if it is
                // a wheel road.
                if ((isBeginWheelRoad) && (isAllowWheelRoad))
                {
                    if (brain.carContorl.transform.position.z < brain.endPointPos - 600f && curRandomEvent == RandomEventType.Common && randRoadCount > 0)
                    {
                        name = brain.createRoad.SetDIYRoadOdds(100, 0);
                        if (name.Equals("RoadWheelL") || name.Equals("RoadWheelR"))
                        {
                            isAllowWheelRoad = false;
                        }
                        else
                        {
                            name = "M_S_05";
                        }
                    }
                    else
                    {
                        name = "M_S_05";
                    }
                }
                else
                {
                    name = "M_S_05";
                }
                isBeginWheelRoad = true;
                break;
            case RandRoadType.ExcessiveTunnel:
                name = "M_S_SD";
                if (inAndOutTunnel)
                {
                    ChangeRandRoadType(RandRoadType.Tunnel);
                }
                else
                {
                    ChangeRandRoadType(RandRoadType.Common);
                    randRoadCommonName = brain.createRoad.SetDIYRoadOdds(100, 0);
                }
                break;
        }
        return name;
    }
    private void ChangeRandRoadType(RandRoadType type)
    {
        curRandRoadType = type;
        switch (curRandRoadType)
        {
            case RandRoadType.Common:
                // Random.Range with ints excludes the upper bound, so this gives 7–9 pieces and
                // the tunnel range below gives exactly 3.
                randRoadCount = Random.Range(7, 10);
                break;
            case RandRoadType.Tunnel:
                // Each new tunnel allows one wheel piece again and blocks it on the tunnel's first
                // piece.
                isAllowWheelRoad = true;
                isBeginWheelRoad = false;
                randRoadCount = Random.Range(3, 4);
                break;
            case RandRoadType.ExcessiveTunnel:
                break;
        }
    }

    /// <summary>
    /// 创建地图
    /// </summary>
    public void CreateRoadLogic()
    {
        brain.createRoad.InitDIYRoadLogic();
        brain.createRoad.CreateDIYRoad();
    }

    /// <summary>
    /// 判断是否处于随机事件
    /// </summary>
    /// <returns></returns>
    public bool IsAtRandEvent()
    {
        // Any state other than Common counts as a random event, including Wait, Reward, Boss and
        // Hurricane.
        if (curRandomEvent != RandomEventType.Common)
        {
            return true;
        }
        return false;
    }

    public bool UpdateChallengeData(string uid, string taskID, int taskValue, int score, string[] itmeids, string player)
    {
        // Sends the final upload. A null verify is sent as empty, the stage is checkPointCount +
        // 1, and the gold is the level total. The score parameter hides the score property here.
        ChallengeRequest req = new ChallengeRequest();
        req.uid = uid;
        req.taskid = taskID;
        req.taskValue = taskValue;
        req.score = score;
        if (string.IsNullOrEmpty(verify))
        {
            verify = string.Empty;
        }
        req.secret = verify;
        req.stage = checkPointCount + 1;
        req.gold = brain.curLevelGold;
        req.endlessPlay = player;

        CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPDATECHALLENGEDATA, req);
        return true;
    }


    public void StarDeathRacing()
    {
        // The boost works only during a hurricane action that reports IsChangeMap, and only after
        // the previous 8-second cooldown has run out.
        if (deathRacingAction != null && deathRacingAction.IsChangeMap() && deathRacingCDTime <= 0)
        {
            deathRacingCDTime = 8f;
            brain.uiLogic.DeathRacingSetCD(deathRacingCDTime);
            brain.carContorl.OpenCarSpecialSpeed();
        }
    }

    private void DesthRacingCDLoigc()
    {
        if (deathRacingCDTime > 0)
        {
            deathRacingCDTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 通过检查点上传数据
    /// </summary>
    /// <param name="iStage"></param>
    private void UploadPassCheckPointInfo(int iStage)
    {
        // Sends the current score, the stage passed, the level gold and the latest verify string;
        // the reply is handled in DoPassCheckPointRespon.
        Debug.LogError("通过检测点上传数据 " + StaticInfo.Setting.Uid + " " + score + " " + iStage + " " + brain.curLevelGold);
        ChallengeRequest req = new ChallengeRequest();
        req.uid = StaticInfo.Setting.Uid;
        req.score = score;
        if (string.IsNullOrEmpty(verify))
        {
            verify = string.Empty;
        }
        req.secret = verify;
        req.stage = iStage;
        req.gold = brain.curLevelGold;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_CHALLENGEPASSCHECKPOINT, req);
    }
    /// <summary>
    /// 通关检查点上传数据返回处理
    /// </summary>
    /// <param name="msg"></param>
    private void DoPassCheckPointRespon(CSocketMsg msg)
    {
        // On success, a non-empty text replaces verify, and the next checkpoint or final upload
        // sends it. Any nonzero result goes to the shared error handler.
        HResult hr = msg.ToObject<HResult>();
        Debug.LogError("通过检测点上传数据返回结果的处理 " + hr.result);
        if (hr.result == 0)
        {
            ///服务器下发的密钥
            if (!string.IsNullOrEmpty(hr.text))
            {
                verify = hr.text;
            }
        }
        else
        {
            DoOtherErrorResult(hr.result);
        }
    }

    private void DoOtherErrorResult(int resultCode)
    {
        // Passes the result code to OfflineMsgManager for handling.
        OfflineMsgManager.Instance.DoOtherErrorResult(resultCode);
    }
}
