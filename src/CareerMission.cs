/*
 * Tracks the objectives of one career race level for the player car. InitMission looks up the
 * configuration row for a mission type, fills the counters, limits and end models that type uses,
 * and appends the type to missionIDList. InitMissionConnect then runs one pass that builds the
 * task labels, and MissionUpdate repeats that pass each time it is called while play is running.
 * Each pass goes through MissionLogic, which advances timers or distance checks, refreshes the
 * labels and may end the game through PassEndPanel; MoreMissionTimeLogic takes over ending in the
 * composite time or distance modes. The public Add and Sub methods take in kills, collisions,
 * pickups and overtakes, MissionFinish turns the counters into a verdict, and
 * InitPassLevelEvaluate with DetectionStarLevelAndPerformance turns the finished run into a one to
 * three star grade.
 */
using System.Collections.Generic;
using UnityEngine;
using Framework.Data;

/// <summary>
/// One instance holds the state of every mission type side by side. Only the fields of the types
/// passed to InitMission are filled, and the rest keep their defaults.
/// </summary>
public class CareerMission
{
	#region auto value

	/// <summary>
	/// 任务限制开始时长
	/// </summary>
	private float limitTime = 50f;

	/// <summary>
	/// 可生成检查点
	/// </summary>
	private bool isCanCreateCheckPoint = true;

	/// <summary>
	/// 特技超车，连续成功的时间限制/秒
	/// </summary>
	private float comboCovertakeTime = 3f;

	/// <summary>
	/// 赛车手，连续成功的时间限制/秒
	/// </summary>
	private float comboKillTime = 5f;

	/// <summary>
	/// 配置被boss命中不可超过的次数
	/// </summary>
	private int confHurtByBoss = -1;

	#endregion

	/// <summary>
	/// The game controller this class reads and writes throughout. The player car, the UI, the mini
	/// map, brain.endPointPos, brain.checkOriginAndEndDis and the isGameEnd flag all come through
	/// it.
	/// </summary>
	private Brain brain;

    /// <summary>
    /// Consulted when a single mission has passed, so that a boss at the end can hold back the win
    /// panel. The knockout verdict also reads the player control through it.
    /// </summary>
    private CareerPattern cPattern;

	/// <summary>
	/// levelEvaluateList starts as three null slots, and InitPassLevelEvaluate must fill them
	/// before any grading parses them. isExecuteMission starts true, so MissionUpdate shows the
	/// timer and runs mission work from its first call.
	/// </summary>
	public CareerMission(Brain b, CareerPattern cp)
	{
		this.brain = b;
		this.cPattern = cp;
		this.levelEvaluateList = new string[3];
		this.isExecuteMission = true;
	}

	/// <summary>
	/// 一道关卡的数据
	/// </summary>
	/// <value>The model level data.</value>
	public ModelLevelData modelLevelData
	{
		// Must be assigned before InitConfHurtByBoss or GetRewardBagID read it.
		get;
		set;
	}

	/// <summary>
	/// 当前任务索引
	/// </summary>
	/// <value>The current mission I.</value>
	public int curMissionID
	{
		// Overwritten by every InitMission call, so with several missions it holds the last type
		// passed. DetectionStarLevelAndPerformance grades by this value alone.
		get;
		private set;
	}

	/// <summary>
	/// 是否可以执行任务
	/// </summary>
	/// <value><c>true</c> if this instance is execute mission; otherwise, <c>false</c>.</value>
	public bool isExecuteMission
	{
		// When false, MissionUpdate hides the timer and skips all mission work. Every end-of-game
		// path sets it to false.
		get;
		set;
	}

	private List<int> missionIDList
	{
		// Mission type IDs in the order InitMission received them. A type's position in this list
		// is the label index that MissionLogic, the tip dictionary and the name arrays use, and
		// entry 0 alone chooses the guide tip and the single-mission verdict.
		get;
		set;
	}

	/// <summary>
	/// 任务文本组
	/// </summary>
	/// <value>The name of the mission.</value>
	public string[] missionName {
        // Rebuilt by MissionLogic from the task tip's title, value and end text at the same index.
        // It must hold at least missionCount entries, or the write throws.
        get;
        set;
    }

	/// <summary>
	/// 任务文本输了组
	/// </summary>
	/// <value>The name of the lost mission.</value>
	public string[] lostMissionName {
		// Same layout as missionName, but the value part is shown in red while the mission is
		// still open. Only the completed branches show it plain.
		get;
		set;
	}

	/// <summary>
	/// 任务数
	/// </summary>
	/// <value>The mission count.</value>
	public int missionCount {
        // Number of missionIDList entries walked by each pass and by CheckFinishMission. It is set
        // from outside and not kept in step with the list, so it must not exceed the number of
        // InitMission calls.
        get;
        set;
    }

	/// <summary>
	/// 检查点追梦结束游戏
	/// </summary>
	/// <value><c>true</c> if is check point end game; otherwise, <c>false</c>.</value>
	public bool isCheckPointEndGame
	{
		// Raised by the checkpoint and distance-race branches once the car is past the finish.
		// MissionUpdate uses it once: it calls PassEndPanel and then clears the flag.
		get;
		set;
	}

	/// <summary>
	/// Exposes the NPC type that a ColliderTarget mission counts. InitSpecificCollider copies it
	/// from specificColliderID.
	/// </summary>
	public int killNpcTypeID
	{
		get;
		set;
	}

	/// <summary>
	/// 是否执行采集任务
	/// </summary>
	/// <value><c>true</c> if is gather mission; otherwise, <c>false</c>.</value>
	public bool isGatherMission
	{
		// Becomes true only in InitGather, so code outside this class can tell that a gather
		// mission is running.
		get;
		set;
	}

    #region more mission
    /// <summary>
    /// Only means each mission ends itself through PassEndPanel or RuningEndPoint. The other three
    /// make IsCheckMoreMission true, which turns those paths and LimitTimeCount off and leaves
    /// ending to MoreMissionTimeLogic. MoreDisOrTime does nothing there.
    /// </summary>
    public enum MoreMissionType
    {
		/// <summary>
		/// 独立任务
		/// </summary>
        Only,
		/// <summary>
		/// 时间型复合任务
		/// </summary>
        MoreTime,
		/// <summary>
		/// 距离型辅合任务
		/// </summary>
        MoreDis,
		/// <summary>
		/// 时间和距离型复合任务
		/// </summary>
		MoreDisOrTime,
    }

    public MoreMissionType curMissionType
    {
        get;
        set;
    }

	public ModelLimitPickGoods modelLimitPickGoods
	{
		get;
		private set;
	}
    #endregion

    #region 任务的逻辑
    /// <summary>
    /// Runs the per-mission pass once, guarded by isInitTaskFont. maxMissionLabText is set to
    /// missionCount first, so each mission's SetMissLabText call adds one new label line; later
    /// passes only update values. Clearing isInitTaskFont also lets LimitTimeCount start counting
    /// down.
    /// </summary>
    public void InitMissionConnect()
	{
		if (isInitTaskFont)
		{
			maxMissionLabText = missionCount;

			for (int i = 0; i < missionCount; i++)
			{
                MissionLogic(i, missionIDList[i]);
            }

			MoreMissionTimeLogic();

			isInitTaskFont = false;
		}
	}

	/// <summary>
	/// Order of the checks matters. Nothing runs before StaticInfo.IsBeginOperationStatus or while
	/// the car is dead, and the timer is hidden while missions are paused. After the game has ended
	/// the per-mission pass is skipped, but a pending isCheckPointEndGame is still turned into the
	/// end panel.
	/// </summary>
	public void MissionUpdate()
	{
		if (!StaticInfo.IsBeginOperationStatus)
		{
			return;
		}

		if (brain.carContorl.carStatus.curStatus == (int)CarStatus.status.Die)
		{
			return;
		}

		// The timer's visibility is reset on every call, so it follows isExecuteMission, which
		// every end path switches off.
		if (!isExecuteMission)
		{
			brain.uiLogic.infoUIManage.OpenTime(false);
			return;
		}
		else
		{
			brain.uiLogic.infoUIManage.OpenTime(true);
		}

        if (isTimeResurgence) 
        {
			return;
        }


		// The per-mission pass and the composite timer stop once brain.isGameEnd is set, so the
		// counters keep the final values that grading reads.
		if (!brain.isGameEnd)
		{
			for (int i = 0; i < missionCount; i++)
			{
                MissionLogic(i, missionIDList[i]);
            }

			this.MoreMissionTimeLogic();
		}

        // Checked after the pass, so a finish detected during this same call ends the game at
        // once.
        if (isCheckPointEndGame)
        {
            PassEndPanel();
            isCheckPointEndGame = false;
        }
	}

	/// <summary>
	/// 显示任务游戏引导提示
	/// </summary>
	/// <param name="callback">Callback.</param>
	public void ShowMissionGuideTip(EventDelegate.Callback callback)
	{
        // Only the first registered mission type chooses the tip, so missionIDList must hold at
        // least one entry or indexing throws.
        ShowMissionGuideTip(missionIDList[0], callback);
	}

	/// <summary>
	/// Shows at most one guide tip per instance, because isInitGuideTip is cleared on the first
	/// call. A second call does nothing, not even invoke the callback. Each listed type maps to a
	/// fixed tip index for NewbieTool, and the two score types share one.
	/// </summary>
	private void ShowMissionGuideTip(int ID, EventDelegate.Callback callback)
	{
		if (isInitGuideTip)
		{
			isInitGuideTip = false;

			switch (ID)
			{
				case (int)MissionType.GetFirst:
					NewbieTool.CreatePlayingMethodTipFactory(1, callback);
					break;
				case (int)MissionType.Checkpoint:
					NewbieTool.CreatePlayingMethodTipFactory(3, callback);
					break;
				case (int)MissionType.ThrillingOvertake:
					NewbieTool.CreatePlayingMethodTipFactory(6, callback);
					break;
				case (int)MissionType.LimitPickGoods:
					NewbieTool.CreatePlayingMethodTipFactory(7, callback);
					break;
				case (int)MissionType.Securicar:
					NewbieTool.CreatePlayingMethodTipFactory(5, callback);
					break;
				case (int)MissionType.Killer:
					NewbieTool.CreatePlayingMethodTipFactory(0, callback);
					break;
				case (int)MissionType.LimitHp:
					NewbieTool.CreatePlayingMethodTipFactory(13, callback);
					break;
				case (int)MissionType.LiveGame:
					NewbieTool.CreatePlayingMethodTipFactory(2, callback);
					break;
				case (int)MissionType.CheckpointSpeed:
					NewbieTool.CreatePlayingMethodTipFactory(9, callback);
					break;
				case (int)MissionType.ComboOvertake:
					NewbieTool.CreatePlayingMethodTipFactory(12, callback);
					break;
				case (int)MissionType.ComboKiller:
					NewbieTool.CreatePlayingMethodTipFactory(11, callback);
					break;
				case (int)MissionType.LimitTimeScore:
				case (int)MissionType.LimitEndScore:
					NewbieTool.CreatePlayingMethodTipFactory(4, callback);
					break;
				case (int)MissionType.AloneBoss:
					NewbieTool.CreatePlayingMethodTipFactory(10, callback);
					break;
				case (int)MissionType.Konckout:
					NewbieTool.CreatePlayingMethodTipFactory(28, callback);
					break;
				case (int)MissionType.Team:
					NewbieTool.CreatePlayingMethodTipFactory(30, callback);
					break;
				case (int)MissionType.Emergency:
					NewbieTool.CreatePlayingMethodTipFactory(29, callback);
					break;
				case (int)MissionType.DisposeAlarm:
					NewbieTool.CreatePlayingMethodTipFactory(27, callback);
					break;
				// No tip exists for this type, so the continuation runs at once and the caller is
				// not left waiting for a tip to close.
				default:
					if (callback != null)
					{
						callback();
					}
					break;
			}		
		}
	}

	/// <summary>
	/// 追求时间和距离游戏结束
	/// </summary>
	private void PassMoreEndPanle()
	{
		// Ends a composite mission: the player wins only if every registered mission passes
		// CheckFinishMission at this moment.
		bool win = false;
		if (CheckFinishMission())
		{
			win = true;
		}
		else
		{
			win = false;
		}

		// The same shutdown used by every end path: stop mission work, mark the game ended and
		// restore normal game speed before the end panel opens.
		isExecuteMission = false;
		brain.isGameEnd = true;
		Time.timeScale = 1.0f;
		brain.uiLogic.CareerPatternEnd(UILogic.EndPanelType.Common, win);
	}

	/// <summary>
	/// Ends a single-mission game. In composite modes it returns at once. When the first mission
	/// has passed but cPattern reports that an end boss is being triggered, it returns without
	/// ending so that the boss encounter can run. The win flag comes from missionIDList[0] only.
	/// </summary>
	private void PassEndPanel()
	{
		if (IsCheckMoreMission())
		{
			return;
		}

		bool win = false;
		if (CheckOnlyFinisMission())
		{
			if (cPattern.IsTriggerEndAloneBoss())
			{
				return;
			}

			win = true;
		}
		else
		{
			win = false;
		}

		isExecuteMission = false;
		brain.isGameEnd = true;
		Time.timeScale = 1.0f;
		brain.uiLogic.CareerPatternEnd(UILogic.EndPanelType.Common, win);
	}

	/// <summary>
	/// 根据时间结束游戏
	/// </summary>
	private void PassEndPanel(UILogic.EndPanelType ueType)
	{
		// Forces an end with the chosen panel type. The win argument passed on is always false, so
		// callers tell outcomes apart only by ueType: CertainlyWin from MoreMissionTimeLogic, and
		// CertainlyLost on a missed checkpoint, a too-slow checkpoint or a boss hit limit.
		isExecuteMission = false;
		brain.isGameEnd = true;
		Time.timeScale = 1.0f;

		brain.uiLogic.CareerPatternEnd(ueType, false);
	}

    private bool isTimeResurgence = false;

	/// <summary>
	/// 判断是否可以重生
	/// </summary>
	public void TimeResurgence()
	{
		// Ends the game through PassEndPanel. MissionLogic calls it when a timer runs out or the
		// end distance is reached, and PassEndPanel decides win or loss from the first mission's
		// verdict.
		PassEndPanel();
	}

	private void ClickSureResurgence()
	{
		isTimeResurgence = false;
		limitTime += showLimitTime * 0.3f;
		brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.TimeAdd, (int)(showLimitTime * 0.3f));
		brain.carContorl.isOpenDecelerate = false;
		brain.uiLogic.infoUIManage.DestoryResurgence();
	}

	private void ClickNotResurgence()
	{
		PassEndPanel();
		brain.uiLogic.infoUIManage.DestoryResurgence();
	}

	/// <summary>
	/// Ends a single-mission game once the player car's z is beyond brain.endPointPos. Composite
	/// modes are skipped, because MoreMissionTimeLogic decides their end. The test is strictly
	/// greater, unlike the &gt;= used by the distance helpers further down.
	/// </summary>
	private void RuningEndPoint()
	{ 
		if (IsCheckMoreMission())
		{
			return;
		}

		if (brain.carContorl.transform.position.z > brain.endPointPos)
		{
			PassEndPanel();
		}
	}


	/// <summary>
	/// Seconds gathered toward the next warning beep. The countdown of limitTime and the composite
	/// countdown both feed it.
	/// </summary>
	private float playTimeDangerSoundTime = 0f;

	/// <summary>
	/// At or below 15 seconds left, it adds frame time and plays the warning about once a second.
	/// With 0.016 s frames, the 63rd call reaches 1.008, plays the sound and resets to 0. Above 15
	/// seconds nothing is gathered, so the first beep comes one second after crossing.
	/// </summary>
	private void PlayTimeDangerSound(float time)
	{
		if (time <= 15)
		{
			playTimeDangerSoundTime += Time.deltaTime;

			if (playTimeDangerSoundTime >= 1)
			{
				StaticInfo.GamingMusicSource.PlayOneShot((int)SessaionMusicFile.TimeDanger);
				playTimeDangerSoundTime = 0f;
			}
		}
	}

	/// <summary>
	/// Counts limitTime down by one frame and reports expiry. It does not count in composite modes
	/// or before the first InitMissionConnect pass. Every call subtracts Time.deltaTime, including
	/// calls made from MissionFinish and the timed Is...Pass helpers. At expiry limitTime is held
	/// at 0, and every later call returns true.
	/// </summary>
	public bool LimitTimeCount()
	{
		if (IsCheckMoreMission())
		{
			return false;
		}

		if (isInitTaskFont)
		{
			return false;
		}

		limitTime -= Time.deltaTime;

		PlayTimeDangerSound(limitTime);

		if (limitTime <= 0.0f)
		{
			limitTime = 0.0f;
			return true;
		}
		return false;
	}

	private bool CheckIsPassLimitTime()
	{
		if (this.brain.carContorl.carDataStatistics.GetOverTake() >= configMaxOvertake)
		{
			return true;
		}

		return false; 
	}

	#region get the first 领先对手取胜
	/// <summary>
	/// 领先获胜,需获胜场次
	/// </summary>
	/// <value>The get first number.</value>
	public int getFirstAICount {
        get;
        set;
    }
    #endregion

    #region 钞车大劫案
    /// <summary>
    /// 钞车上的金钱
    /// </summary>
    /// <value>The securicar coin.</value>
    private int securicarCoinTotality {
        get;
        set;
    }

	/// <summary>
	/// 过关的押金条件
	/// </summary>
	/// <value>The securicar coin condition.</value>
	private int securicarCoinCondition {
		get;
		set;
	}

	/// <summary>
	/// 劫取PCT的经费
	/// </summary>
	/// <value>The securicar steal coin.</value>
	public int securicarStealCoin {
		get;
		set;
	}

	/// <summary>
	/// Removes stolen money from the truck's total and stops it at 0. With a total of 1000 and a
	/// condition of 600, losing 500 leaves 500, so IsSecuricarCoin turns false and the Securicar
	/// branch of MissionLogic ends the game.
	/// </summary>
	public void SubSecuricarCoin(int sub)
	{
		securicarCoinTotality -= sub;
		if (securicarCoinTotality <= 0)
		{
			securicarCoinTotality = 0;
		}
	}

	/// <summary>
	/// The check is inclusive: money exactly equal to the condition still passes.
	/// </summary>
	public bool IsSecuricarCoin()
	{
		if (securicarCoinTotality >= securicarCoinCondition)
		{
			return true;
		}

		return false;
	}
    #endregion
    
    #region 空中加油
    private int inSkyTimeCount
    {
        get;
        set;
    }

    private int lastInSkyTimeCount
    {
        get;
        set;
    }

    private int inSkyTimeCountTotality
    {
        get;
        set;
    }

    private float inSkyPassDistance
    {
        get;
        set;
    }

    /// <summary>
    /// 0-时间间隔，1-距离
    /// </summary>
    /// <value>The in sky pass end model.</value>
    private int inSkyPassEndModel
    {
        get;
        set;
    }

    /// <summary>
    /// Takes a snapshot of limitTime after InitMission has loaded it from the config row, and
    /// clears the in-air counter.
    /// </summary>
    public void InitInSky()
    {
		showLimitTime = limitTime;
        inSkyTimeCount = 0;
        lastInSkyTimeCount = inSkyTimeCount;
    }

    public bool IsInSky()
    {
        if (inSkyTimeCount >= inSkyTimeCountTotality)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds to the in-air count and stops it at the target, so the label never shows more than, for
    /// example, 5/5.
    /// </summary>
    public void AddSkyTimeCount(int count)
    {
        inSkyTimeCount += count;
        if (inSkyTimeCount > inSkyTimeCountTotality)
        {
            inSkyTimeCount = inSkyTimeCountTotality;
        }
    }

    /// <summary>
    /// The distance model ends here once the player car's z reaches brain.endPointPos, which
    /// InitMission sets from PassDistance.
    /// </summary>
    private bool InSkyIsPassDistance()
    {        
        if (brain.carContorl.transform.position.z >= brain.endPointPos)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Model 0 is timed: it passes once the target count is reached and time is left. Because
    /// &amp;&amp; short-circuits, LimitTimeCount runs only when the count is met, and that call
    /// also counts the timer down. In model 1 the count alone decides.
    /// </summary>
    private bool InSkyIsPass()
    {
        if (inSkyPassEndModel == 0 && IsInSky() && !LimitTimeCount())
        {
            return true;
        }

        if (inSkyPassEndModel == 1 && IsInSky())
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 容量有限制
    /// <summary>
    /// 最大HP
    /// </summary>
    /// <value>The check max H.</value>
    private float checkMaxHP
    {
        get;
        set;
    }

    /// <summary>
    /// Sets the HP threshold for LimitHp from the config row's CheckMaxHP.
    /// </summary>
    public void InitCheckMaxHP(float max)
    {
        checkMaxHP = max;
    }

    /// <summary>
    /// LimitHp passes when the car's HP is strictly above the threshold at the moment of the check.
    /// Equal HP fails.
    /// </summary>
    public bool IsCheckMaxHP(CarControl car)
    {
        if (car.carHp > checkMaxHP)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region 整死
    /// <summary>
    /// Takes a snapshot of limitTime and clears the kill count. InitMission calls it after the
    /// timed or distance model has been chosen.
    /// </summary>
    public void InitKill()
    {
		showLimitTime = limitTime;
        killCount = 0;
    }

    public bool IsKillCountTotality()
    {
        if (killCount >= killCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds kills and stops the count at the target, so the Killer label and verdict never go past
    /// it.
    /// </summary>
    public void AddKillCount(int count)
    {
        killCount += count;
        if (killCount > killCountTotality)
        {
            killCount = killCountTotality;
        }
    }

    /// <summary>
    /// Killer and KillerTarget both use this helper. Their distance model ends once the player
    /// car's z reaches brain.endPointPos.
    /// </summary>
    private bool IsPassKillCountDistance()
    {
        if (brain.carContorl.transform.position.z >= brain.endPointPos)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same rule as InSkyIsPass: model 0 needs the target before time runs out and counts the timer
    /// down when it checks, while model 1 needs only the target.
    /// </summary>
    private bool IsPassKillCount()
    {
        if (killEndModel == 0 && IsKillCountTotality() && !LimitTimeCount())
        {
            return true;
        }
        if (killEndModel == 1 && IsKillCountTotality() )
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 专职猎人
    /// <summary>
    /// NPC type IDs whose kills count toward KillerTarget, copied from the config row.
    /// </summary>
    private int[] specificKillID
    {
        get;
        set;
    }

    private int specificKillCount
    {
        get;
        set;
    }

    private int specificKillCountLength
    {
        get;
        set;
    }

    private int lastsSpecificKillCount
    {
        get;
        set;
    }

    private int specificKillCountTotality
    {
        get;
        set;
    }

    public void InitSpecificKill()
    {
		showLimitTime = limitTime;
        specificKillCount = 0;
        lastsSpecificKillCount = 0;
        specificKillCountLength = 1;
    }

    public bool IsSpecificKillCountTotality()
    {
        if (specificKillCount >= specificKillCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts a kill only when id appears in specificKillID; with no list nothing counts. There is
    /// no break, so an ID listed twice adds count once for each match: a list of {3, 3} with id 3
    /// and count 1 adds 2. The total still stops at the target.
    /// </summary>
    public void AddSpecificKillCount(int id, int count)
    {
        if (specificKillID == null)
        {
            return;
        }

        for (int i = 0; i < specificKillID.Length; i++)
        {
            if (specificKillID[i] == id)
            {
                specificKillCount += count;
                if (specificKillCount > specificKillCountTotality)
                {
                    specificKillCount = specificKillCountTotality;
                }
            }
        }
    }

    /// <summary>
    /// Verdict for KillerTarget, using specificKillEndModel: 0 needs the target before time runs
    /// out, and 1 needs the target alone.
    /// </summary>
    private bool IsPassSpecificKillCount()
    {
        if (specificKillEndModel == 0 && IsSpecificKillCountTotality() && !LimitTimeCount())
        {
            return true;
        }
        if (specificKillEndModel == 1 && IsSpecificKillCountTotality())
        {
            return true;
        }
        return false;
    }

    #endregion

    #region 撞出来的将军
    private int colliderCount
    {
        get;
        set;
    }

    private int colliderCountLength
    {
        get;
        set;
    }

    private int lastColliderCount
    {
        get;
        set;
    }

    private int colliderCountTotality
    {
        get;
        set;
    }

    /// <summary>
    /// Collider is always timed, so only the time snapshot and the counter are reset here.
    /// </summary>
    public void InitCollider()
    {
		showLimitTime = limitTime;
        colliderCount = 0;
        lastColliderCount = 0;
        colliderCountLength = 1;
    }

    /// <summary>
    /// Reaching the collision target both completes the Collider label in MissionLogic and passes
    /// MissionFinish.
    /// </summary>
    public bool IsColliderCountTotality()
    {
        if (colliderCount >= colliderCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds collisions and stops the count at the target.
    /// </summary>
    public void AddColliderCount(int count)
    {
        colliderCount += count;
        if (colliderCount > colliderCountTotality)
        {
            colliderCount = colliderCountTotality;
        }
    }

    #endregion

    #region 按首杀的碰撞封神
    private int specificColliderID
    {
        get;
        set;
    }

    private int specificColliderCount
    {
        get;
        set;
    }

    private int specificColliderCountLength
    {
        get;
        set;
    }

    private int lastSpecificColliderCount
    {
        get;
        set;
    }

    private int specificColliderCountTotality
    {
        get;
        set;
    }

    /// <summary>
    /// Copies the counted NPC type to the public killNpcTypeID, so code outside this class can tell
    /// which NPC counts for ColliderTarget.
    /// </summary>
    public void InitSpecificCollider()
    {
        specificColliderCount = 0;
        lastSpecificColliderCount = 0;
        specificColliderCountLength = 1;

        killNpcTypeID = specificColliderID;
		showLimitTime = limitTime;
    }

    public bool IsSpecificColliderCountTotality()
    {
        if (specificColliderCount >= specificColliderCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only collisions with the single configured NPC type count. Unlike specificKillID, this is
    /// one ID rather than a list.
    /// </summary>
    public void AddSpecificColliderCount(int id, int count)
    {
        if (specificColliderID == id)
        {
            specificColliderCount += count;
            if (specificColliderCount > specificColliderCountTotality)
            {
                specificColliderCount = specificColliderCountTotality;
            }
        }
    }
    #endregion

    #region Gather大劫案
    private int gatherCount
    {
        get;
        set;
    }

    private int lastGatherCount
    {
        get;
        set;
    }

    private int gatherCountLength
    {
        get;
        set;
    }

    private int gatherCountTotality
    {
        get;
        set;
    }

	public int gatherTargerID
	{
		get;
		private set;
	}

    /// <summary>
    /// Marks the gather mission as running, then takes the time snapshot and clears the counter.
    /// </summary>
    public void InitGather()
    {
        isGatherMission = true;
        showLimitTime = limitTime;
        gatherCount = 0;
        lastGatherCount = 0;
        gatherCountLength = 1;
    }

    public bool IsGatherCountTotality()
    {
        if (gatherCount >= gatherCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only pickups whose ID equals gatherTargerID count, one per call, and the count stops at the
    /// target.
    /// </summary>
    public void AddGatherCount(int propID)
    {
		if (propID.Equals(gatherTargerID))
		{
	        gatherCount ++;
	        if (gatherCount > gatherCountTotality)
	        {
	            gatherCount = gatherCountTotality;
	        }
		}
    }

	private bool IsPassGatherDistance()
    {
        if (brain.carContorl.transform.position.z >= brain.endPointPos)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Verdict for LimitPickGoods, using gatherEndModel: 0 needs the target before time runs out,
    /// and 1 needs the target alone.
    /// </summary>
    private bool IsPassGather()
    {
		if (gatherEndModel == 0 && IsGatherCountTotality() && !LimitTimeCount())
		{
			return true;
		}

		if (gatherEndModel == 1 && IsGatherCountTotality())
		{
			return true;
		}

        return false;
    }

    #endregion

    #region 极速狂飙
    /// <summary>
    /// 检查点的距离
    /// </summary>
    /// <value>The check point distance.</value>
    public float checkPointDistance
    {
        // Running total along the track to the next checkpoint, compared with
        // brain.checkOriginAndEndDis. InitCheckPointCount adds to this value rather than setting
        // it, so it starts from 0 only on a new instance.
        get;
        set;
    }

    private float lastCheckPointDis
    {
        get;
        set;
    }

	/// <summary>
	/// 检查点的倒数计时
	/// </summary>
	/// <value>The down time check point.</value>
	public float countDonwCheckPoint
	{
		// Seconds left to reach the current checkpoint. It is reloaded from checkPointEveryTime at
		// each checkpoint and counted down by IsCountDonwCheckPoint.
		get;
		set;
	}

    /// <summary>
    /// Index into the per-checkpoint arrays for the checkpoint being approached. It is held at
    /// checkPointCountTotality, and from there nothing new is loaded.
    /// </summary>
    private int checkPoinEveryID
    {
        get;
        set;
    }

    public int checkPointCountTotality
    {
        get;
        set;
    }

    public int checkPointCount
    {
        get;
        set;
    }

    private int lastCheckPointCount
    {
        get;
        set;
    }

    private int checkPointCountLength
    {
        get;
        set;
    }

    /// <summary>
    /// Loads checkpoint 0. Its distance becomes the first target, and its time limit (Checkpoint)
    /// or minimum speed (CheckpointSpeed) is loaded, whichever array is non-null. lastCheckPointDis
    /// records where the first mini-map leg starts. With distances {500, 700} the first target is
    /// 500, and NextCheckPointTime raises it to 1200.
    /// </summary>
    public void InitCheckPointCount()
    {
        checkPointCount = 0;
        lastCheckPointCount = 0;
        checkPointCountLength = 1;

        checkPoinEveryID = 0;
        checkPointDistance += checkPointEveryDistance[checkPoinEveryID];
        if (checkPointEveryTime != null)
        {
            countDonwCheckPoint = checkPointEveryTime[checkPoinEveryID];
            // The timer flash receives a third of the first checkpoint's time; for example, 30
            // seconds gives 10.
            brain.uiLogic.infoUIManage.timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, checkPointEveryTime[0] / 3, 1);
        }

        if (checkPointEverySpeed != null)
        {
            checkPointShowKM = (int)checkPointEverySpeed[checkPoinEveryID];
        }

        lastCheckPointDis = checkPointDistance;
    }

    /// <summary>
    /// Returns true in the failing case, when the car is slower than the required speed. A car at
    /// exactly checkPointShowKM passes. The threshold is the config value truncated to int.
    /// </summary>
    private bool IsCheckPointLimitSpeed()
    {
        if (brain.carContorl.speed >= checkPointShowKM)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 增加记录，以此触发结束条件
    /// </summary>
    /// <param name="count">Count.</param>
    private void AddCheckPointCount(int count)
    {
        // Adds passed checkpoints and stops the count at the total, so the finish test can compare
        // with >= safely.
        checkPointCount += count;
        if (checkPointCount >= checkPointCountTotality)
        {
            checkPointCount = checkPointCountTotality;
        }
    }

    /// <summary>
    /// A negative MaxEnterDecelerationCount turns the deceleration-zone limit off, and then only
    /// the checkpoint count matters. Otherwise every checkpoint must be passed and the number of
    /// entries must not exceed the limit: with a limit of 2, two entries pass and three fail.
    /// </summary>
    private bool IsCheckPointCount()
    {
        int curEnterDecelerationCount = brain.carContorl.carDataStatistics.GetEnterDecelerationCount();
        if (checkPointMaxEnterDecelerationCount < 0)
        {
            if (checkPointCount >= checkPointCountTotality)
            {
                return true;
            }
        }
        else
        {
            if (checkPointCount >= checkPointCountTotality && curEnterDecelerationCount <= checkPointMaxEnterDecelerationCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Becomes true as soon as the entries exceed a non-negative limit. MissionLogic then ends the
    /// game with CertainlyLost.
    /// </summary>
    private bool IsOverMaxEnterDecelerationCount()
    {
		int curEnterDecelerationCount = brain.carContorl.carDataStatistics.GetEnterDecelerationCount();
		if (checkPointMaxEnterDecelerationCount < 0)
		{
			return false;
		}
		else
		{
			if (curEnterDecelerationCount > checkPointMaxEnterDecelerationCount)
			{
				return true;
			}
		}
		return false;
    }

    /// <summary>
    /// CheckpointSpeed verdict. It checks only the deceleration limit, not the checkpoint count; a
    /// checkpoint passed too slowly has already ended the game as CertainlyLost in MissionLogic.
    /// </summary>
    private bool IsPassCheckPointSpeed()
    {
        int curEnterDecelerationCount = brain.carContorl.carDataStatistics.GetEnterDecelerationCount();
        if (checkPointMaxEnterDecelerationCount < 0)
        {
            return true;
        }
        else
        {
            if (curEnterDecelerationCount <= checkPointMaxEnterDecelerationCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Moves to the next checkpoint and adds its distance to the running total. Once the index
    /// reaches checkPointCountTotality nothing more is loaded, so each non-null array needs exactly
    /// that many entries, and checkPointDistance stays at the last checkpoint. MissionLogic uses
    /// that value for the finish test at 5 units beyond it.
    /// </summary>
    private void NextCheckPointTime()
    {
        checkPoinEveryID ++;
        if (checkPoinEveryID > checkPointCountTotality)
        {
            checkPoinEveryID = checkPointCountTotality;
        }

        if (checkPoinEveryID >= checkPointCountTotality)
        {
            return;
        }

        checkPointDistance += checkPointEveryDistance[checkPoinEveryID];
        if (checkPointEveryTime != null)
        {
            countDonwCheckPoint = checkPointEveryTime[checkPoinEveryID];
            // The flash again receives a third of this checkpoint's own time limit.
            brain.uiLogic.infoUIManage.timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, checkPointEveryTime[checkPoinEveryID] / 3, 1);
        }

        if (checkPointEverySpeed != null)
        {
            checkPointShowKM = (int)checkPointEverySpeed[checkPoinEveryID];
        }
    }

	/// <summary>
	/// Counts the current checkpoint's time down by one frame, stops it at 0 and reports expiry. It
	/// returns true on every call after that.
	/// </summary>
	private bool IsCountDonwCheckPoint()
	{
        countDonwCheckPoint -= Time.deltaTime;
        if (countDonwCheckPoint <= 0f)
		{
			countDonwCheckPoint = 0.0f;
			return true;
		}
		return false;
	}

    #endregion

    #region 不能碰撞限制
    /// <summary>
    /// LimitCollider is timed. Takes the time snapshot and clears the collision count.
    /// </summary>
    public void InitAstrictCollider()
    {
		showLimitTime = limitTime;
        astrictColliderCount = 0;
    }

    /// <summary>
    /// True once counted collisions reach the allowed maximum. For LimitCollider this is the losing
    /// condition, so MissionFinish passes on its negation.
    /// </summary>
    public bool IsAstrictColliderCount()
    {
        if (astrictColliderCount >= astrictColliderCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds collisions and stops the count at the maximum.
    /// </summary>
    public void AddAstrictColliderCount(int count)
    {
        astrictColliderCount += count;
        if (astrictColliderCount >= astrictColliderCountTotality)
        {
            astrictColliderCount = astrictColliderCountTotality;
        }
    }
    #endregion

    #region 惊险超车
    /// <summary>
    /// Takes the time snapshot and clears the overtake count. InitMission calls it after the end
    /// model has been chosen.
    /// </summary>
    private void InitOvertakeBackCount()
    {
		showLimitTime = limitTime;
        overtakeBackCount = 0;
    }

    public bool IsOvertakeBackCount()
    {
        if (overtakeBackCount >= overtakeBackCountTotality)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds overtakes and stops the count at the target.
    /// </summary>
    public void AddOvertakeBackCount(int count)
    {
        overtakeBackCount += count;
        if (overtakeBackCount >= overtakeBackCountTotality)
        {
            overtakeBackCount = overtakeBackCountTotality;
        }
    }

    private bool IsPassOverTakeDistance()
    {
        if (brain.carContorl.transform.position.z >= brain.endPointPos)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Model 0 passes as soon as the overtake target is reached, without a time check here. Model 1
    /// also needs the car to have reached brain.endPointPos.
    /// </summary>
    private bool IsPassOverTake()
    {
        if (overtakePassEndModel == 0 && IsOvertakeBackCount())
        {
            return true;
        }

        if (overtakePassEndModel == 1 && IsPassOverTakeDistance() && IsOvertakeBackCount())
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 生死决斗

	/// <summary>
	/// 生死决斗赤裸裸
	/// </summary>
	public void InitLiveValue()
    {
		// The first plane trigger point is the configured distance from the start. LiveGameLogic
		// later moves it relative to the car.
		curLivePlaneDis = livePlaneDis;
	}

	/// <summary>
	/// Sets current HP to liveRemainHp percent of max. liveRemainHp is a float, so a max of 800
	/// with 25 gives 200 rather than 0. InitMission does not call this; it only stores the
	/// percentage.
	/// </summary>
	public void InitLiveHp()
	{
        float liveHp = liveRemainHp / 100;
        brain.carContorl.carHp = brain.carContorl.carMaxHp * liveHp;
	}

	/// <summary>
	/// A two-state cycle. While isCreateLivePlane is true, the next trigger point is kept
	/// livePlaneDis ahead of the car and other scene objects are blocked until the current plane
	/// reports the Out state; then scene creation resumes. When the car reaches the trigger point,
	/// createObj builds a new plane and the cycle restarts. The flag starts false, so the first
	/// plane waits for InitLiveValue's point.
	/// </summary>
	private void LiveGameLogic()
	{
		if (isCreateLivePlane)
		{
            curLivePlaneDis = brain.carContorl.transform.position.z + livePlaneDis;
			curLivePlane = brain.createObj.planeContor;
			if(curLivePlane != null)
			{
				if(curLivePlane.curPlaneModel == ChallengePlaneContor.PlaneModel.Out)
				{
					brain.createObj.isCreateSceneObj = true;
					isCreateLivePlane = false;
				}
				else
				{
					brain.createObj.isCreateSceneObj = false;
				}
			}
		}		
		else
		{ 
			if (brain.carContorl.transform.position.z >= curLivePlaneDis)
			{
				brain.createObj.LiveGamePlane2(livePlaneNextGGDis ,livePlaneFireCount, livePlaneIFDis, livePlaneAtk);
				isCreateLivePlane = true;
			}
		}		
	}

	/// <summary>
	/// A negative limit turns the plane-hit check off. Otherwise only hits strictly above the limit
	/// fail: with a limit of 3, three hits still pass and four fail.
	/// </summary>
	private bool IsOverHurtByPlane()
	{
		int hurtByPlaneCount = brain.carContorl.carDataStatistics.GetHurtByPlaneCount();
		if (confMaxHurtByPlane < 0)
        {
            return false;
        }

        if (hurtByPlaneCount > confMaxHurtByPlane)
		{
			return true;
		}
		return false;
	}
	#endregion

	#region 痛并快乐着
	/// <summary>
	/// Starts the score at 0. Both score modes call this after loading maxScore.
	/// </summary>
	private void InitScore()
    {
        curScore = 0;
    }

    /// <summary>
    /// Adds score as a float and stops it at maxScore, so the label can never read above the
    /// target.
    /// </summary>
    public void AddScore(float score)
    {
        curScore += score;
        if (curScore >= maxScore)
        {
            curScore = maxScore;
        }
    }

    private bool IsAttainScore()
    {
        if (curScore >= maxScore)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds the car's moveSpeedS on every pass, so the score grows with both speed and the number
    /// of passes. At 0.5 per pass, 60 passes give 30 points.
    /// </summary>
    private void AddMeterLogic()
    {
        AddScore(brain.carContorl.moveSpeedS);
    }
    #endregion

    #region 左突右奔中带有个“得瑟”的名词叫疾风迅雷
    /// <summary>
    /// 追求时间或限制时间时创建道具
    /// </summary>
    /// <returns>The pick create prop I.</returns>
    public string GetPickCreatePropID(int i = -1)
    {
        // An i of -1 picks a random entry of pickCreatePropID; integer Random.Range excludes its
        // upper bound, so every index can come up. Any other i is used directly. The config ID
        // maps to a prop prefab name, and unknown IDs give an empty string.
        string propID = string.Empty;
		int createID = 0;

		if (i == -1)
		{
            createID = pickCreatePropID[UnityEngine.Random.Range(0, pickCreatePropID.Length)];
		}
		else
		{
			createID = pickCreatePropID[i];
		}

        switch (createID)
        {
			case (int)PickCreatePropID.Nitrogenbottle:
                propID = "NitrogenbottleProp";
                break;
			case (int)PickCreatePropID.Hp:
                propID = "HpProp";
                break;
			case (int)PickCreatePropID.Money:
                propID = "MoneyProp";
                break;
			case (int)PickCreatePropID.GoldHeap:
				propID = "GoldHeapProp";
                break;
			case (int)PickCreatePropID.BigNitrogenbottle:
				propID = "BigNitrogenbottleProp";
                break;
			case (int)PickCreatePropID.GemBlue:
			    propID = "GemBlueProp";
				break;
			case (int)PickCreatePropID.Debris:
                propID = "DebrisProp";
                break;
            case (int)PickCreatePropID.Wreckage:
			    propID = "WreckageProp";
			    break;
			case (int)PickCreatePropID.GemRed:
				propID = "GemRedProp";
				break;
            default:
                break;
        }
        return propID;
    }

	/// <summary>
	/// 获取创建道具的名称 
	/// </summary>
	/// <returns>The pick create prop name.</returns>
	/// <param name="i">The index.</param>
	private string GetPickCreatePropName(int i)
	{
		// Maps a configured prop ID to the display name used in the task text. Unknown IDs give an
		// empty string.
		string propName = string.Empty;
		switch (pickCreatePropID[i])
		{
			case (int)PickCreatePropID.Nitrogenbottle:
				propName = "氮气瓶";
				break;
			case (int)PickCreatePropID.Hp:
				propName = "血饼";
				break;
			case (int)PickCreatePropID.Money:
				propName = "金币";
				break;
			case (int)PickCreatePropID.GoldHeap:
				propName = "金币堆";
				break;
			case (int)PickCreatePropID.BigNitrogenbottle:
				propName = "大氮气瓶";
				break;
			case (int)PickCreatePropID.GemBlue:
				propName = "钻石";
				break;
			case (int)PickCreatePropID.Debris:
				propName = "碎片";
				break;
			case (int)PickCreatePropID.Wreckage:
				propName = "残骸";
				break;
			case (int)PickCreatePropID.GemRed:
				propName = "红宝石";
				break;
			default:
				break;
		}
		return propName;
	}

    /// <summary>
    /// Picks a random configured NPC ID and maps it to a prefab name. Unknown IDs fall back to the
    /// PTC prefab instead of an empty string.
    /// </summary>
    public string GetPickCreateNpcID()
    {
        string npcID = string.Empty;
        switch (pickCreateNpcID[UnityEngine.Random.Range(0, pickCreateNpcID.Length)])
        {
            case (int)PickCreateNpcID.PTC:
                npcID = "NpcContorl_PTC";
                break;
            case (int)PickCreateNpcID.Bus:
                npcID = "NpcContorl_Bus";
                break;
            case (int)PickCreateNpcID.Police:
                npcID = "NpcContorl_Police";
                break;
            case (int)PickCreateNpcID.Mafia:
                npcID = "NpcContorl_Mafia";
                break;
            case (int)PickCreateNpcID.FCD:
                npcID = "NpcContorl_FCD";
                break;
            case (int)PickCreateNpcID.OilTank:
                npcID = "NpcContorl_OilTank";
                break;
            case (int)PickCreateNpcID.Coach:
                npcID = "NpcContorl_Coach";
                break;
            default:
                npcID = "NpcContorl_PTC";
                break;
        }

        return npcID;
    }

	/// <summary>
	/// 追求时间型复合任务开始记录道具
	/// </summary>
	/// <value><c>true</c> if is begin pick prop; otherwise, <c>false</c>.</value>
	public bool isBeginPickTimeProp
	{
		get;
		private set;
	}

	/// <summary>
	/// npc产生的距离
	/// </summary>
	/// <value>The pick create npc dis.</value>
	public float pickCreateNpcDis
	{
		get;
		private set;
	}

    /// <summary>
    /// 初始化追求时间型复合任务的数量--创建道具的种类
    /// </summary>
    private void InitPickTimeProp()
    {
        // Builds a comma-separated list of the display names into pickTimeShowProp; three IDs give
        // "A,B,C" with no trailing comma. The string starts as null, which C# concatenation treats
        // as empty.
        isBeginPickTimeProp = true;
        pickTimePropCount = 0;

		showLimitTime = limitTime;
		
		for (int i = 0; i < pickCreatePropID.Length; i++)
		{
			pickTimeShowProp += GetPickCreatePropName(i);
			if (i < pickCreatePropID.Length - 1)
			{
				pickTimeShowProp += ",";
			}
		}
    }
	/// <summary>
	/// 增加获得的道具数量
	/// </summary>
	/// <param name="car">Car.</param>
	/// <param name="propID">Prop I.</param>
    public void AddPickTimePropCount(CarControl car, int propID)
    {
        // Counts a pickup only when counting has begun and the ID is in the configured list. Each
        // counted pickup also calls OpenOvertakeCar on the car.
        if (isBeginPickTimeProp)
        {
			for (int i = 0; i < pickCreatePropID.Length; i++)
			{
				if (propID.Equals(pickCreatePropID[i]))
				{
					pickTimePropCount++;
					car.OpenOvertakeCar();
					break;
				}
			}
        }
    }

	/// <summary>
	/// Takes away the drop amount configured for the NPC's NpcSignID, but only while the count is
	/// positive. The result can fall below zero: a count of 1 minus a drop of 3 leaves -2.
	/// </summary>
	public bool SubPickTimePropCount(NpcControl npc)
    {
		bool isSub = false;
        if (pickTimePropCount > 0)
        {
            pickTimePropCount -= pickDropCount[npc.NpcSignID];
			isSub = true;
        }
		return isSub;
    }

	/// <summary>
	/// PickTimeProp verdict, checked after time runs out: the props held must reach the configured
	/// maximum.
	/// </summary>
	private bool IsPickTimeProp()
	{
		if (pickTimePropCount >= maxPickTimePropCount)
		{
			return true;
		}
		return false;
	}
    #endregion

	#region 左突右奔中带有个“得瑟”的和速度有关的名词叫极速如风
	/// <summary>
	/// 没有追求目标型复合任务开始记录道具
	/// </summary>
	/// <value><c>true</c> if is pick end prop; otherwise, <c>false</c>.</value>
	public bool isBeginPickEndProp
	{
		get;
		private set;
	}

	/// <summary>
	/// 道具产生的距离
	/// </summary>
	/// <value>The pick create prop dis.</value>
	public float pickCreatePropDis
	{
		get;
		private set;
	}

	/// <summary>
	/// 初始化没有追求目标型复合任务的数量--创建道具的种类
	/// </summary>
	private void InitPickEndProp()
	{
        // Same name list as InitPickTimeProp, built into pickEndShowProp.
        isBeginPickEndProp = true;
        pickEndPropCount = 0;

		for (int i = 0; i < pickCreatePropID.Length; i++)
		{
			pickEndShowProp += GetPickCreatePropName(i);
			if (i < pickCreatePropID.Length - 1)
			{
				pickEndShowProp += ",";
			}
		}
	}

	/// <summary>
	/// Every pickup counts here, because the prop ID is not checked. Each one raises maxSpeed by
	/// pickEndPropSpeed percent of its current value: 200 with 10 becomes 220.
	/// </summary>
	public void AddPickEndPropCount(CarControl car)
	{
		if (isBeginPickEndProp)
		{
			pickEndPropCount ++;
			car.maxSpeed = car.maxSpeed + pickEndPropSpeed / 100 * car.maxSpeed;
		}
	}

	/// <summary>
	/// Lowers maxSpeed by the same percentage of the current, already raised value. 220 minus 10
	/// percent gives 198, not the starting 200. The count has no lower limit.
	/// </summary>
	public bool SubPickEndPropCount(CarControl car, NpcControl npc)
	{
		bool isSub = false;
        if (pickEndPropCount > 0)
        {
            pickEndPropCount -= pickDropCount[npc.NpcSignID];
			car.maxSpeed = car.maxSpeed - pickEndPropSpeed / 100 * car.maxSpeed;
			isSub = true;
        }
		return isSub;
	}

    /// <summary>
    /// PickEndProp verdict, checked at the end point: the props held must reach the configured
    /// maximum.
    /// </summary>
    private bool IsPickEndProp()
    {
        if (pickEndPropCount >= maxPickEndPropCount)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 追踪NPC
    private void InitComboOvertake()
    {
        comboOvertakeCount = 0;
    }

    /// <summary>
    /// An overtake counts when its NPC type is listed or the list holds a 0, which matches any
    /// type. Each counted overtake restarts the combo window at comboCovertakeTime, 3 seconds by
    /// default. The best streak is kept in showComboOvertake, which the label and the verdict read.
    /// </summary>
    public void AddComboOvertakeCount(int count, int id = 0)
    {
        if (ComboOvertakeNpcTypeID == null)
        {
            return;
        }

        for (int i = 0; i < ComboOvertakeNpcTypeID.Length; i++)
        {
            if (ComboOvertakeNpcTypeID[i].Equals(id) || ComboOvertakeNpcTypeID[i] == 0)
            {
                curComboCovertakeTime = comboCovertakeTime;

                comboOvertakeCount += count;
                if (comboOvertakeCount >= maxComboOvertakeCount)
                {
                    comboOvertakeCount = maxComboOvertakeCount;
                }

                if (showComboOvertake < comboOvertakeCount)
                {
                    showComboOvertake = comboOvertakeCount;
                }
                break;
            }	            
        }
    }

    /// <summary>
    /// Runs the combo window. Once the best streak has reached the target it stops. Otherwise it
    /// counts the window down and sets the current streak to 0 on expiry, leaving the best streak
    /// alone. With overtakes at 0 s and 2 s the streak is 2, and with none by 5 s it drops to 0.
    /// </summary>
    private void ComboOvertakeNpcLogic()
    {
        if (IsComboOvertake())
        {
            return;
        }

        if (curComboCovertakeTime > 0)
        {
            curComboCovertakeTime -= Time.deltaTime;
            if (curComboCovertakeTime <= 0)
            {
                comboOvertakeCount = 0;
            }
        }
    }

    /// <summary>
    /// Judged on the best streak, not the current one, so a broken combo does not undo a target
    /// already reached.
    /// </summary>
    private bool IsComboOvertake()
    {
        if (showComboOvertake >= maxComboOvertakeCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Verdict for ComboOvertake, using comboOvertakeEndModel: 0 needs the target before time runs
    /// out, and 1 needs the target alone.
    /// </summary>
    private bool IsPassComboOvertake()
    {
        if (comboOvertakeEndModel == 0 && IsComboOvertake() && !LimitTimeCount())
        {
            return true;
        }

        if (comboOvertakeEndModel == 1 && IsComboOvertake())
        {
            return true;
        }

        return false;
    }

    private bool IsPassComboOvertakeDistance()
    {           
        return true;
    }
    #endregion

    #region 挡板
	/// <summary>
	/// 碰撞挡板id
	/// </summary>
	/// <value>The limit bar I.</value>
	public int limitBarID
	{
		get; 
		private set;
	}

	public string GetLimitBarStr()
	{
		string str = string.Empty;
        switch (limitBarID)
        {
			case (int)BarType.JinRiXianxing:
				break;
			case (int)BarType.YueYeZeTou:
				break;
			case (int)BarType.BaoFeng:
				break;
			case (int)BarType.PangMenZuDao:
				break;
            default:
                break;
        }

		return str;
	}

	private void InitLimitBar()
	{
		limitBarCount = 0;
	}

    /// <summary>
    /// Counts a bar hit only when its ID equals limitBarID.
    /// </summary>
    public void AddLimitBarCount(int barID)
    {
		if (this.limitBarID.Equals(barID))
		{
        	limitBarCount++;
		}
    }

    /// <summary>
    /// LimitBar passes while hits stay below the maximum. Reaching it, for example 3 of 3, makes
    /// the MissionLogic branch end the game as a loss.
    /// </summary>
    private bool IsLimitBarCount()
    {
        if (limitBarCount < maxLimitBarCount)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 赛车手
	/// <summary>
	/// 指定的NPC id
	/// </summary>
	/// <value>The limit bar I.</value>
	public int[] comboKillNpcTypeID
	{
		get; 
		private set;
	}

	private void InitComboKill()
    {
        comboKillCount = 0;
    }

    /// <summary>
    /// Same scheme as AddComboOvertakeCount: a listed NPC type or a 0 entry counts, the window
    /// restarts at comboKillTime (5 s by default), and the best streak is kept in showComboKill.
    /// </summary>
    public void AddComboKillCount(int id, int count)
    {
        if (comboKillNpcTypeID == null)
        {
            return;
        }

        for (int i = 0; i < comboKillNpcTypeID.Length; i++)
        {
            if (comboKillNpcTypeID[i].Equals(id) || comboKillNpcTypeID[i] == 0)
            {
                curComboKillTime = comboKillTime;

                comboKillCount += count;
                if (comboKillCount >= maxComboKillCount)
                {
                    comboKillCount = maxComboKillCount;
                }

                if (showComboKill < comboKillCount)
                {
                    showComboKill = comboKillCount;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Counts the kill window down and sets the current kill streak to 0 on expiry, until the best
    /// streak has reached the target.
    /// </summary>
    private void ComboKillNpcLogic()
    {
        if (IsComboKillCount())
        {
            return;
        }

        if (curComboKillTime > 0)
        {
            curComboKillTime -= Time.deltaTime;
            if (curComboKillTime <= 0)
            {
                comboKillCount = 0;
            }
        }
    }

    /// <summary>
    /// ComboKiller is judged on the best streak, so it stays passed once reached.
    /// </summary>
    private bool IsComboKillCount()
    {
        if (showComboKill >= maxComboKillCount)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 押出追魂
    /// <summary>
    /// Sets up an elimination race. It turns on isExecuteBegin321 with speed 5, places the start
    /// point and finds the config row by useId; with no match konckoutModel stays null, and
    /// KonckoutLogic then does nothing. It spawns the AI cars, targets CheckPointDistance[0] and
    /// gives each checkpoint a passed flag.
    /// </summary>
    private void KonckoutInit(int useId)
    {
		this.konckoutModel = null;
		this.brain.carContorl.isExecuteBegin321 = true;
		this.brain.carContorl.speed = 5.0f;
		this.brain.CreateOriginPoint(5.0f);
		
		for (int i = 0; i < StaticInfo.ModelKonckout.Length; i++)
		{
            if (StaticInfo.ModelKonckout[i].OtherID.Equals(useId))
			{
                this.konckoutModel = StaticInfo.ModelKonckout[i];
				break;
			}
		}

        if (this.konckoutModel == null)
        {
            return;
        }

        this.brain.CreateAINpcList(this.konckoutModel.AiNpcCount, this.konckoutModel.AiNpcIndexList, 0, false, true);

		this.curKonckoutCheckPointCount = 0;
		this.checkPointIndex = 0;
        this.curKonckoutCheckPointDistance += this.konckoutModel.CheckPointDistance[checkPointIndex];
		this.curKonckoutLastCheckPointDistance = this.curKonckoutCheckPointDistance;
		
        this.isPassCheckPointArray = new bool[this.konckoutModel.CheckPointCountTotality];
		this.CreateCheckPointMap(this.curKonckoutCheckPointDistance);

		brain.uiLogic.infoUIManage.OpenRanking(brain.rankingCarList.Count);
    }

    /// <summary>
    /// Adds passed checkpoints and stops the count at the configured total.
    /// </summary>
    private void AddCurKonckoutCheckPointCount(int count)
    {
        curKonckoutCheckPointCount += count;
        if (curKonckoutCheckPointCount > this.konckoutModel.CheckPointCountTotality)
        {
            curKonckoutCheckPointCount = this.konckoutModel.CheckPointCountTotality;
        }
    }

    /// <summary>
    /// Like NextCheckPointTime: it moves to the next checkpoint, adds its distance to the running
    /// total and resets the mini map to the new leg. At the last checkpoint the index is held and
    /// the distance stays put.
    /// </summary>
    private void CalculateNextCheckPoint()
    {
        this.checkPointIndex ++;
        if (this.checkPointIndex > this.konckoutModel.CheckPointCountTotality)
        {
            this.checkPointIndex = this.konckoutModel.CheckPointCountTotality;
        }

        if (this.checkPointIndex >= this.konckoutModel.CheckPointCountTotality)
        {
            return;
        }

        this.curKonckoutCheckPointDistance += this.konckoutModel.CheckPointDistance[checkPointIndex];

		if (this.curKonckoutCheckPointCount <= this.konckoutModel.CheckPointCountTotality)
		{
			float distance = this.curKonckoutCheckPointDistance - this.curKonckoutLastCheckPointDistance;
			brain.map.ResetMap(this.curKonckoutCheckPointDistance, distance);
			this.curKonckoutLastCheckPointDistance = this.curKonckoutCheckPointDistance;
		}
    }

	/// <summary>
	/// Eliminates one car per call at the first checkpoint after orgionCheckPoint that some car has
	/// reached; the last checkpoint is not used. It sorts the ranking list and checks the cars in
	/// that order. It waits while any car but the last is still before the checkpoint, and
	/// otherwise picks the last car in the list.
	/// </summary>
	private void RemoveLastCarLogic()
	{
		brain.rankingCarList.Sort();
		List<CarRanking> rankingList = brain.rankingCarList;

		bool isNext = false;
		CarRanking carRanking = null;
		float checkLastDis = 0.0f;
		// Rebuilds the running distance up to the checkpoints already used, so the loop below
		// starts at the right total.
		for (int i = 0; i < this.orgionCheckPoint; i++)
        {
        	checkLastDis += this.konckoutModel.CheckPointDistance[i];
        }

		for (int i = this.orgionCheckPoint; i < this.konckoutModel.CheckPointCountTotality - 1; i++)
		{
			checkLastDis += this.konckoutModel.CheckPointDistance[i];
			for (int j = 0; j < rankingList.Count; j++)
			{
                if (rankingList[j].carControl.transform.position.z >= checkLastDis)
                {
					this.isPassCheckPointArray[i] = true;
					break;
                }
			}

			if (this.isPassCheckPointArray[i])
			{
				for (int k = 0; k < rankingList.Count; k++)
				{
                    if (rankingList[k].carControl.transform.position.z < checkLastDis)
                    {
						if (k < rankingList.Count - 1)
						{
                            break;
						}
						else
						{
                            isNext = true;
                            carRanking = rankingList[k];
						}
                    }
					else
					{
                        if (k == rankingList.Count - 1)
                        {
                            isNext = true;
                            carRanking = rankingList[k];
                        }
					}
				}
			}
		}

		// A picked player is not destroyed; with other cars left, isPlayerWin is set. A picked AI
		// car is removed from the ranking and destroyed, and the ranking UI shows the new count.
		// orgionCheckPoint then moves on, so the next call works from the following checkpoint.
		if (isNext)
		{
            if (carRanking.carControl.carType == CarControl.CarType.Player)
            {
            	if (brain.rankingCarList.Count > 1) 
            	{
					isPlayerWin = true;
             	}
            }
            else if (carRanking != null)
			{
				brain.RemoveRankingCarList(carRanking);

				Object.Destroy(carRanking.carControl.gameObject);
				
				carRanking = null;

                brain.uiLogic.infoUIManage.OpenRanking(brain.rankingCarList.Count);
			}

            this.orgionCheckPoint++;
            if (this.orgionCheckPoint > this.konckoutModel.CheckPointCountTotality)
            {
                this.orgionCheckPoint = this.konckoutModel.CheckPointCountTotality;
            }
		}
	}


    /// <summary>
    /// Per-pass knockout driver. Eliminations run first, then the finish test at 5 units beyond the
    /// last checkpoint, then checkpoint advance. Within 350 units of the target brain is asked for
    /// a gate, an end gate when only the last checkpoint is left. The label shows the needed rank
    /// or nothing, and isPlayerWin from an elimination also ends the game.
    /// </summary>
    private void KonckoutLogic(int id)
    {
        if (this.konckoutModel == null)
        {
            return;
        }

		RemoveLastCarLogic();

        if (this.curKonckoutCheckPointCount >= this.konckoutModel.CheckPointCountTotality 
            && brain.checkOriginAndEndDis >= this.curKonckoutCheckPointDistance + 5.0f)
        {
            isCheckPointEndGame = true;
            return;
        }

        if (brain.checkOriginAndEndDis >= this.curKonckoutCheckPointDistance)
        {
			AddCurKonckoutCheckPointCount(1);
			CalculateNextCheckPoint();
        }

        if (brain.checkOriginAndEndDis > this.curKonckoutCheckPointDistance - 350)
        {
            if (curKonckoutCheckPointCount == this.konckoutModel.CheckPointCountTotality - 1)
            {
                this.brain.CreateEndPoint(this.curKonckoutCheckPointDistance);
            }
            else
            {
                this.brain.CreateCheckPoint(this.curKonckoutCheckPointDistance);
            }
        }
        
		if (this.konckoutModel.BeforeRankingIsWin > 0)
		{
			this.SetMissLabText(id, "[44fbf9]" + this.konckoutModel.BeforeRankingIsWin + "[-]");
        }
		else
		{
            this.SetMissLabText(id, string.Empty);
		}

		if (isPlayerWin && !isCheckPointEndGame)
		{
			isCheckPointEndGame = true;
		}

        brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
    }

    /// <summary>
    /// Knockout verdict. Every checkpoint must be counted and the distance reached. When
    /// BeforeRankingIsWin is positive the player's rank must be within it, so 3 lets places 1 to 3
    /// win; otherwise finishing is enough.
    /// </summary>
    private bool IsNotKonckout()
    {
		Debug.LogError("IsNotKonckout " + curKonckoutCheckPointCount + " " + brain.checkOriginAndEndDis + " " + this.curKonckoutCheckPointDistance + " " + cPattern.GetPlayerControl().transform.position.z);

		if (curKonckoutCheckPointCount >= this.konckoutModel.CheckPointCountTotality 
        && brain.checkOriginAndEndDis >= this.curKonckoutCheckPointDistance)
		{
			if (this.konckoutModel.BeforeRankingIsWin > 0)
			{
				if (brain.playerRankNum <= this.konckoutModel.BeforeRankingIsWin)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}
        return false;
    }
    #endregion

    #region 飞葛拉风
    /// <summary>
    /// Team race: teammates take no damage from each other, the player's weapon is changed through
    /// createWeapon.PullWeapon, and the countdown and start point are set up as in the knockout
    /// race. The mini map covers WinDistance. With no config row teamModel stays null, and
    /// TeamLogic does nothing.
    /// </summary>
    private void TeamInit(int useId)
    {
        this.teamModel = null;
        brain.IsNotDamageBetweenTeammater = true;

		brain.carContorl.createWeapon.PullWeapon();

		this.brain.carContorl.isExecuteBegin321 = true;
        this.brain.carContorl.speed = 5.0f;
        this.brain.CreateOriginPoint(5.0f);

        for (int i = 0; i < StaticInfo.ModelTeam.Length; i++)
        {
            if (StaticInfo.ModelTeam[i].OtherID.Equals(useId))
            {
                this.teamModel = StaticInfo.ModelTeam[i];
                break;
            }
        }

        if (this.teamModel == null)
        {
            return;
        }

		this.brain.CreateAINpcList(this.teamModel.AiNpcCount, this.teamModel.AiNpcIndexList, 1, true, false);
        this.CreateCheckPointMap(this.teamModel.WinDistance);

        brain.uiLogic.infoUIManage.OpenRanking(brain.rankingCarList.Count);

        Debug.LogError(" ModelTeam " + this.teamModel.ToString());
    }

    /// <summary>
    /// Finish test at WinDistance plus 5. The end gate is requested from 350 units before
    /// WinDistance, and the label shows WinDistance in the highlight colour.
    /// </summary>
    private void TeamLogic(int id)
    {
        if (this.teamModel == null)
        {
            return;
        }

        if (brain.checkOriginAndEndDis >= this.teamModel.WinDistance + 5.0f)
        {
            isCheckPointEndGame = true;
            return;
        }

        if (brain.checkOriginAndEndDis > this.teamModel.WinDistance - 350)
        {           
            this.brain.CreateEndPoint(this.teamModel.WinDistance);
        }

        this.SetMissLabText(id, "[44fbf9]" + this.teamModel.WinDistance + "[-]");
        brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
    }

    /// <summary>
    /// Team verdict: the travelled distance has reached WinDistance; race position is not checked.
    /// </summary>
    private bool TeamIsPassDestination()
    {
        bool isPass = false;
        if (brain.checkOriginAndEndDis >= this.teamModel.WinDistance)
		{
            isPass = true;
		}
		return isPass;
    }
    #endregion

    #region 警在我后而不舍
    /// <summary>
    /// Pursuit mission. The countdown is turned on only when Is321CountDown is 1, and the mini map
    /// covers WinDistance. createAlarmDistanceIndex is not reset here, so it starts at 0 only on a
    /// new instance.
    /// </summary>
    private void DisposeAlarmInit(int useId)
    {
        this.disposeAlarmModel = null;
        brain.IsNotDamageBetweenTeammater = true;

        this.brain.CreateOriginPoint(5.0f);

        for (int i = 0; i < StaticInfo.ModelDisposeAlarm.Length; i++)
        {
            if (StaticInfo.ModelDisposeAlarm[i].OtherID.Equals(useId))
            {
                this.disposeAlarmModel = StaticInfo.ModelDisposeAlarm[i];
                break;
            }
        }

        if (this.disposeAlarmModel == null)
        {
            return;
        }

        if (this.disposeAlarmModel.Is321CountDown == 1)
        {
            this.brain.carContorl.isExecuteBegin321 = true;
            this.brain.carContorl.speed = 5.0f;
        }
        this.CreateCheckPointMap(this.disposeAlarmModel.WinDistance);
    }

    /// <summary>
    /// Finish test at WinDistance plus 5, then police spawning, then the end gate from 350 units
    /// before the finish. The label shows WinDistance.
    /// </summary>
    public void DisposeAlarmLogic(int id)
    {
        if (this.disposeAlarmModel == null)
        {
            return;
        }

        if (brain.checkOriginAndEndDis >= this.disposeAlarmModel.WinDistance + 5.0f)
        {
            isCheckPointEndGame = true;
            return;
        }

        CreateAlarmLogic();

        if (brain.checkOriginAndEndDis > this.disposeAlarmModel.WinDistance - 350)
        {
            this.brain.CreateEndPoint(this.disposeAlarmModel.WinDistance);
        }

        this.SetMissLabText(id, "[44fbf9]" + this.disposeAlarmModel.WinDistance + "[-]");
        brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
    }

    /// <summary>
    /// Pursuit verdict: the travelled distance has reached WinDistance.
    /// </summary>
    private bool DisposeAlarmIsPassDistance()
    {
        bool isPass = false;
        if (brain.checkOriginAndEndDis >= this.disposeAlarmModel.WinDistance)
        {
            isPass = true;
        }
        return isPass;
    }

    /// <summary>
    /// Spawns at most one police car per pass. The next entry of CreateAlarmDistanceList spawns
    /// once the travelled distance is within CreateAlarmWithPlayer of it: entry 1000 with a lead of
    /// 300 triggers at 700. Only the next index is checked, so the entries must be in ascending
    /// order.
    /// </summary>
    private void CreateAlarmLogic()
    {
        if (this.createAlarmDistanceIndex < this.disposeAlarmModel.CreateAlarmDistanceList.Length 
        && brain.checkOriginAndEndDis >= this.disposeAlarmModel.CreateAlarmDistanceList[this.createAlarmDistanceIndex] - this.disposeAlarmModel.CreateAlarmWithPlayer)
        {
            this.CreateAlarm(this.disposeAlarmModel.CreateAlarmDistanceList[this.createAlarmDistanceIndex]);
            createAlarmDistanceIndex ++;
        }
    }

    /// <summary>
    /// Places a police NPC in a random lane from 0 to 4 at the given z. AlarmNpcID is used directly
    /// as an index into StaticInfo.ModelNpcData. When the spawned object has NpcAI_Alarm, it
    /// receives the pursuit parameters from the config row.
    /// </summary>
    public void CreateAlarm(float positionZ)
    {
        int wheelId = UnityEngine.Random.Range(0, 5);
        ModelNpcData model = StaticInfo.ModelNpcData[this.disposeAlarmModel.AlarmNpcID];
        
        GameObject npcObj = brain.CreateNpc("NpcContorl_Police", 300, wheelId, positionZ, model, 3);
		if (npcObj != null)
		{
			NpcAI_Alarm npcAI_Alarm = npcObj.GetComponent<NpcAI_Alarm>();
            if (npcAI_Alarm != null)
            {
    	        npcAI_Alarm.InitParameter(this.disposeAlarmModel.keepSpeedDistance, this.disposeAlarmModel.startAlarmTime, this.disposeAlarmModel.createNpcDistance, this.disposeAlarmModel.createNpcCount, this.disposeAlarmModel.NpcIdList);
            }
        }
    }
    #endregion

	#region 矛头突击者
	/// <summary>
	/// Ambulance mission, set up like the pursuit mission. checkOrigionIndex is reset only when a
	/// config row is found.
	/// </summary>
	private void EmergencyInit(int useId)
    {
        this.emergencyModel = null;

        this.brain.CreateOriginPoint(5.0f);

        for (int i = 0; i < StaticInfo.ModelEmergency.Length; i++)
        {
			if (StaticInfo.ModelEmergency[i].OtherID.Equals(useId))
            {
                this.emergencyModel = StaticInfo.ModelEmergency[i];
                break;
            }
        }

        if (this.emergencyModel == null)
        {
            return;
        }

        checkOrigionIndex = 0;

        if (this.emergencyModel.Is321CountDown == 1)
        {
            this.brain.carContorl.isExecuteBegin321 = true;
            this.brain.carContorl.speed = 5.0f;
        }
        this.CreateCheckPointMap(this.emergencyModel.WinDistance);
    }

    /// <summary>
    /// Finish test at WinDistance plus 5, then ambulance spawning, then the end gate from 350 units
    /// before the finish.
    /// </summary>
    private void EmergencyLogic(int id)
    {
        if (this.emergencyModel == null)
        {
            return;
        }

        if (brain.checkOriginAndEndDis >= this.emergencyModel.WinDistance + 5.0f)
        {
            isCheckPointEndGame = true;
            return;
        }

        CreateEmergencyLogic();

        if (brain.checkOriginAndEndDis > this.emergencyModel.WinDistance - 350)
        {
			this.brain.CreateEndPoint(this.emergencyModel.WinDistance);
        }

        this.SetMissLabText(id, "[44fbf9]" + this.emergencyModel.WinDistance + "[-]");
        brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
    }

	/// <summary>
	/// Ambulance verdict: the travelled distance has reached WinDistance.
	/// </summary>
	private bool EmergencyIsPassDistance()
    {
        bool isPass = false;
        if (brain.checkOriginAndEndDis >= this.emergencyModel.WinDistance)
        {
            isPass = true;
        }
        return isPass;
    }

    /// <summary>
    /// Unlike the police spawner, this can spawn several ambulances in one pass. It starts at
    /// checkOrigionIndex and keeps spawning while each next entry is within CreateAlarmWithPlayer,
    /// stopping at the first one still too far. Entries 500 and 600 with a lead of 200 both spawn
    /// once the distance reaches 400. CreateAmbulanceRoadIdList must be at least as long as the
    /// distance list.
    /// </summary>
    private void CreateEmergencyLogic()
    {
		for (int i = this.checkOrigionIndex; i < this.emergencyModel.CreateAmbulanceDistanceList.Length; i++)
        {
			if (brain.checkOriginAndEndDis >= this.emergencyModel.CreateAmbulanceDistanceList[i] - this.emergencyModel.CreateAlarmWithPlayer)
			{
				CreateEnergency(this.emergencyModel.CreateAmbulanceRoadIdList[i], this.emergencyModel.CreateAmbulanceDistanceList[i]);
				
				this.checkOrigionIndex++;
				if (this.checkOrigionIndex > this.emergencyModel.CreateAmbulanceRoadIdList.Length)
				{
					this.checkOrigionIndex = this.emergencyModel.CreateAmbulanceRoadIdList.Length;
				}
			}
			else
			{
				break;
			}
		}
    }

	/// <summary>
	/// The lane comes from the config's road list. EmergencyNpcID indexes ModelNpcData directly,
	/// and BloodReturnValue goes to the NpcAI_Emergency component when the spawned object has one.
	/// </summary>
	private void CreateEnergency(int wheelId, float positionZ)
    {
        ModelNpcData model = StaticInfo.ModelNpcData[this.emergencyModel.EmergencyNpcID];
        
        GameObject npcObj = brain.CreateNpc("NpcContorl_JHC", 400, wheelId, positionZ, model, 0);
		if (npcObj != null)
		{
            NpcAI_Emergency npcAI_Emergency = npcObj.GetComponent<NpcAI_Emergency>();
            if (npcAI_Emergency != null)
            {
				npcAI_Emergency.InitParameter(this.emergencyModel.BloodReturnValue);
    		}
		}
	}
	#endregion

	#region 逍遥高架车

	private void ViaductInit(int useId)
	{
        this.viaductModel = null;

        this.brain.CreateOriginPoint(5.0f);

        for (int i = 0; i < StaticInfo.ModelViaduct.Length; i++)
        {
			if (StaticInfo.ModelViaduct[i].OtherID.Equals(useId))
            {
                this.viaductModel = StaticInfo.ModelViaduct[i];
                break;
            }
        }

        if (this.viaductModel == null)
        {
            return;
        }
		
        if (this.viaductModel.Is321CountDown == 1)
        {
            this.brain.carContorl.isExecuteBegin321 = true;
            this.brain.carContorl.speed = 5.0f;
        }
        this.CreateCheckPointMap(this.viaductModel.WinDistance);
    }

    private void ViaductLogic()
    {
        if (this.viaductModel == null)
        {
            return;
        }

        if (brain.checkOriginAndEndDis >= this.viaductModel.WinDistance + 5.0f)
        {
            isCheckPointEndGame = true;
            return;
        }

        if (brain.checkOriginAndEndDis > this.viaductModel.WinDistance - 350)
        {
            this.brain.CreateEndPoint(this.viaductModel.WinDistance);
        }

        brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
    }

	private bool ViaductIsPassDistance()
    {
        bool isPass = false;
        if (brain.checkOriginAndEndDis >= this.viaductModel.WinDistance)
        {
            isPass = true;
        }
        return isPass;
    }
	#endregion

	#region 兔子不吃窝边草
	/// <summary>
	/// Reads the allowed number of boss hits from the boss table chosen by ShowBossType (1, 2 or
	/// 3), with AloneBossID as the index. Any other type leaves -1, which means no limit.
	/// isCreateEndUI is cleared so that the loss panel can open once.
	/// </summary>
	private void InitConfHurtByBoss()
	{
		isCreateEndUI = false;
		int aloneBossID = this.modelLevelData.AloneBossID;
		int bossType = this.modelLevelData.ShowBossType;

		int hurtByBossCount = -1;
		if (bossType == 1)
		{
			ModelAloneBoss modelAloneBoss = StaticInfo.ModelAloneBoss[aloneBossID];
			hurtByBossCount = modelAloneBoss.MaxHurtByBossCount;
		}
		else if (bossType == 2)
		{
			ModelAloneBoss2 modelAloneBoss = StaticInfo.ModelAloneBoss2[aloneBossID];
			hurtByBossCount = modelAloneBoss.MaxHurtByBossCount;
		}
		else if (bossType == 3)
		{
			ModelAloneBoss3 modelAloneBoss = StaticInfo.ModelAloneBoss3[aloneBossID];
			hurtByBossCount = modelAloneBoss.MaxHurtByBossCount;
		}

		this.confHurtByBoss = hurtByBossCount;
	}

	/// <summary>
	/// No limit always passes. Otherwise hits up to the allowance pass: with an allowance of 2, the
	/// third hit fails.
	/// </summary>
	private bool CheckIsPassBoss()
	{
		if (this.confHurtByBoss < 0)
		{
			return true;
		}
		if (this.brain.carContorl.carDataStatistics.GetHurtByBossCount() <= this.confHurtByBoss)
		{
			return true;
		}
		return false;
	}

	public void BossShowTip()
	{
		BossShowTip(0);
	}

	/// <summary>
	/// With no limit the label value is cleared. Otherwise it shows hits/allowed, for example 1/2,
	/// and copies that text into lostMissionName[0], in red once the hits exceed the allowance.
	/// </summary>
	public void BossShowTip(int id)
    {
		if (this.confHurtByBoss < 0)
		{
			this.SetMissLabText(id, string.Empty);
		}
		else
		{
			string tipStr = this.brain.carContorl.carDataStatistics.GetHurtByBossCount() + "/" + this.confHurtByBoss.ToString();
			this.SetMissLabText(id, tipStr);
			SetAloneBossEndTipText(tipStr, this.brain.carContorl.carDataStatistics.GetHurtByBossCount() > this.confHurtByBoss);
		}
    }

    /// <summary>
    /// Per-call entry for the boss mission: it refreshes the tip and opens the CertainlyLost panel
    /// the first time the hit limit is exceeded. isCreateEndUI keeps a second panel from opening.
    /// </summary>
    public void AloneBossMissionUpdate()
    {
        BossShowTip();

        if (!this.CheckIsPassBoss() && !isCreateEndUI)
        {
			isCreateEndUI = true;
        	PassEndPanel(UILogic.EndPanelType.CertainlyLost);
		}
    }

	/// <summary>
	/// Always writes slot 0 of lostMissionName, whatever position the boss mission holds in
	/// missionIDList. Both branches build the same text, and only the red colouring differs.
	/// </summary>
	public void SetAloneBossEndTipText(string value, bool isOverHurtCount)
    {
		if (this.lostMissionName != null)
		{
            UIGameBeginTaskTip gamingTip = brain.uiLogic.infoUIManage.MyGamingBegin;
            string toShow = value;
            if (isOverHurtCount)
            {
				toShow = "[FF0000]" + value + "[-]";
				this.lostMissionName[0] = gamingTip.Titles[0] + toShow + gamingTip.Ends[0];
            }
            else
            {
                this.lostMissionName[0] = gamingTip.Titles[0] + toShow + gamingTip.Ends[0];
			}
		}
    }
	#endregion


	/// <summary>
	/// Label fragments keyed by a mission's index in missionIDList. Two entries are a prefix and
	/// suffix around one value, and 2n entries are n such pairs for composite labels. Using an
	/// index with no key throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int, string[]> gamingMissTip
	{
		get;
		set;
	}
	

	/// <summary>
	/// While maxMissionLabText is positive (the first pass), each call adds a new label line from
	/// the prefix and suffix and uses up one slot. A tip whose length is not 2 produces a
	/// "Conf"/"Error" line instead. The value at index id is then set on every call.
	/// </summary>
	private void SetMissLabText(int id, string changStr = "")
    {
        if (maxMissionLabText > 0)
        {   
			if (this.gamingMissTip[id].Length == 2)
			{
				string missTextOne = this.gamingMissTip[id][0];
				if (missTextOne == null)
				{
					missTextOne = string.Empty;
				}
				string missTextTwo = this.gamingMissTip[id][1];
				if (missTextTwo == null)
				{
					missTextTwo = string.Empty;
				}

                brain.uiLogic.infoUIManage.MyGamingBegin.AddText(missTextOne, changStr, missTextTwo);
			}
			else
			{
                brain.uiLogic.infoUIManage.MyGamingBegin.AddText("Conf", changStr, "Error");
			}

            maxMissionLabText--;
        }

		brain.uiLogic.infoUIManage.MyGamingBegin.SetValue(changStr, id);
    }

	/// <summary>
	/// Builds the composite text with '_' and '~' around each value and swaps them for the
	/// highlight colour tags for display. The raw marked text is returned, so that MissionLogic can
	/// recolour or strip the markers for the lost text. On the first pass the text becomes a new
	/// line; later it replaces value id.
	/// </summary>
	private string SetMissLabText(int id, string[] tipStr)
	{
		string strText = CreateMoreTipString(id, tipStr);

		if (maxMissionLabText > 0)
		{
			string strData = strText.Replace("_", "[44fbf9]");
			strData = strData.Replace("~", "[-]");
			brain.uiLogic.infoUIManage.MyGamingBegin.AddText(string.Empty, strData, string.Empty);
			maxMissionLabText--;
		}
		else
		{
			string strData = strText.Replace("_", "[44fbf9]");
			strData = strData.Replace("~", "[-]");
			brain.uiLogic.infoUIManage.MyGamingBegin.SetValue(strData, id);
		}

		return strText;
	}

	/// <summary>
	/// With fragments {"Reach ", " m", " hits ", ""} and values {"500", "1/3"}, it builds "Reach
	/// _500~ m hits _1/3~". Missing values become confError. An odd fragment count gives
	/// "Conf&lt;id&gt; &lt;first value&gt;Error" instead, which needs tipStr to hold at least one
	/// value.
	/// </summary>
	private string CreateMoreTipString(int id, string[] tipStr)
	{
		int index = 0;
		int isOdd = this.gamingMissTip[id].Length % 2;
		if (0 == isOdd)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			int halfLength = this.gamingMissTip[id].Length / 2;
			for (int i = 0; i < halfLength; i++)
			{
				int num = i * 2;
				string strStart = this.gamingMissTip[id][num];
				if (strStart == null)
				{
					strStart = string.Empty;
				}
				string strEnd = this.gamingMissTip[id][num+1];
				if (strEnd == null)
				{
					strEnd = string.Empty;
				}

				string strData = string.Empty;
				if (index < tipStr.Length)
				{
					strData = tipStr[index];
				}
				else
				{
					strData = "confError";
				}

				sb.Append(strStart);
				sb.Append("_");
				sb.Append(strData);
				sb.Append("~");
				sb.Append(strEnd);

				index ++;
			}

			return sb.ToString();
		}

		return "Conf" + id + " " + tipStr[index] + "Error";
	}

	/// <summary>
	/// Sets the countdown that the MoreTime composite mode uses in place of limitTime.
	/// </summary>
	public void InitMoreMissionTime(float time)
	{
        moreMissionLimitTime = time;
	}

    /// <summary>
    /// True until the first InitMissionConnect pass. While it is true, LimitTimeCount does not
    /// count down, and it also keeps InitMissionConnect from running twice.
    /// </summary>
    private bool isInitTaskFont = true;

    /// <summary>
    /// Cleared by the first guide-tip request, so later requests do nothing.
    /// </summary>
    private bool isInitGuideTip = true;

    private float moreMissionLimitTime;

    /// <summary>
    /// Composite-mode driver. MoreTime counts moreMissionLimitTime down, beeps near the end and, at
    /// 0, ends through PassMoreEndPanle, with the win decided by all missions. MoreDis ends the
    /// same way once the travelled distance is beyond brain.endPointPos. In both modes, finishing
    /// every mission earlier ends with CertainlyWin.
    /// </summary>
    public void MoreMissionTimeLogic()
    {
        switch (curMissionType)
        {
            case MoreMissionType.MoreTime:
				// The timer shows the value from before this frame's decrement.
				brain.uiLogic.infoUIManage.SetTime(moreMissionLimitTime);

                moreMissionLimitTime -= Time.deltaTime;

				if (Input.GetKeyDown(KeyCode.K))
				{
					moreMissionLimitTime = 15;
				}

				PlayTimeDangerSound(moreMissionLimitTime);

				if (moreMissionLimitTime <= 0.0f)
				{
					PassMoreEndPanle();
				}

                if (CheckMoreMission())
				{
					PassEndPanel(UILogic.EndPanelType.CertainlyWin);
				}
                break;
            case MoreMissionType.MoreDis:
				brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                if (brain.checkOriginAndEndDis > brain.endPointPos)
                {
					PassMoreEndPanle();
                }

				if (CheckMoreMission())
				{
					PassEndPanel(UILogic.EndPanelType.CertainlyWin);
				}
                break;
            case MoreMissionType.MoreDisOrTime:
            default:
                break;
        }
    }

	/// <summary>
	/// 用于多种复合任务验证
	/// </summary>
	/// <returns><c>true</c>, if more mission was checked, <c>false</c> otherwise.</returns>
	private bool CheckMoreMission()
	{
		//减轻CPU负担
        if ((Time.frameCount % 3) == 0)
        {
            // Missions are judged only on frames whose frameCount is a multiple of 3, such as 3, 6
            // and 9. On other frames this returns false even if every mission is done, so a
            // composite win can appear up to two frames late.
            if (CheckFinishMission())
            {
                return true;
            }
        }

		return false;
	}

    /// <summary>
    /// True for every mode except Only. PassEndPanel, RuningEndPoint and LimitTimeCount all step
    /// aside when it holds.
    /// </summary>
    private bool IsCheckMoreMission()
    {
        if (curMissionType == MoreMissionType.MoreDis || curMissionType == MoreMissionType.MoreTime || curMissionType == MoreMissionType.MoreDisOrTime)
        {
            return true;
        }
        return false;
    }

    #endregion

	#region 剧情爽
    /// <summary>
    /// 开局初始化配置各种信息
    /// </summary>
    /// <param name="brain">Brain.</param>
    /// <param name="useID">Use I.</param>
    /// <param name="missType">Miss type.</param>
    public void InitMission(Brain brain, int useID, int missType)
    {  
        // Called once per mission type in a level. Each call finds the config row whose OtherID
        // equals useID, copies it into this instance and appends the type to missionIDList. If no
        // row matches, the local stays null and the first field read throws. The brain parameter
        // hides the field here, so unqualified brain means the argument and this.brain the field.
        if (missionIDList == null)
        {
            missionIDList = new List<int>();
        }

        this.curMissionID = missType;
        // The timer flash is set up here for the timed modes and for checkpoint legs in
        // InitCheckPointCount.
        UIEffFlash timeFlash = brain.uiLogic.infoUIManage.timeFlash;

        switch (this.curMissionID)
        {
			case (int)MissionType.GetFirst:
                #region 超车
            ModelGetFirst gf = null;
            for (int i = 0; i < StaticInfo.ModelGetFirst.Length; i ++)
            {
                if (StaticInfo.ModelGetFirst[i].OtherID.Equals(useID))
                {
                    gf = StaticInfo.ModelGetFirst[i];
                    break;
                }
            }

            // The player must finish at or above getFirstNum place. The AI cars are spawned, and
            // the ranking UI shows how many cars are racing.
            this.getFirstNum = gf.GetFirstNum;
            this.getFirstAICount = gf.AiNpcCount;

            this.brain.endPointPos = gf.PassDistance;

            this.brain.CreateAINpcList(gf.AiNpcCount, gf.AiNpcIndexList, 0, false, true);
		    brain.uiLogic.infoUIManage.OpenRanking(brain.rankingCarList.Count);
			// CreateLitterMap reads brain.endPointPos, so the end point must be set first. The map
			// is made only while brain.map is null, so the first mission to build it fixes its
			// length.
			CreateLitterMap();
                #endregion
                break;

                #region 时间随缘
			case (int)MissionType.TimeLimit:
            ModelTimeLimit tl = null;
            for (int i = 0; i <  StaticInfo.ModelTimeLimit.Length; i ++)
            {
                if (StaticInfo.ModelTimeLimit[i].OtherID.Equals(useID))
                {
                    tl = StaticInfo.ModelTimeLimit[i];
                    break;
                }
            }
            // The distance is kept for the label, while limitTime and its snapshot come from the
            // same row.
            showLimitDis = tl.PassDistance;

            this.limitTime = tl.LimitTime;
            this.showLimitTime = this.limitTime;

            this.brain.endPointPos = tl.PassDistance;
			CreateLitterMap();

			timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
                #endregion
                break;

                #region 极速狂飙
            case (int)MissionType.Checkpoint:
            ModelCheckPoint cp = null;

            for (int i = 0; i < StaticInfo.ModelCheckPoint.Length; i++)
            {
                if (StaticInfo.ModelCheckPoint[i].OtherID.Equals(useID))
                {
                    cp = StaticInfo.ModelCheckPoint[i];
                    break;
                }
            }

            // Copies the per-checkpoint arrays. InitCheckPointCount must run before
            // CreateCheckPointMap, because it sets checkPointDistance, which becomes the length of
            // the first mini-map leg.
            this.checkPointEveryDistance = cp.CheckPointDistance;
            this.checkPointEveryTime = cp.CheckPoinLimitTime;
            this.checkPointCountTotality = cp.CheckPointCountTotality;
            this.checkPointMaxEnterDecelerationCount = cp.MaxEnterDecelerationCount;

            this.InitCheckPointCount();
            this.CreateCheckPointMap(this.checkPointDistance);
                #endregion
                break;

				case (int)MissionType.CheckpointSpeed:
	            ModelCheckPointSpeed cps = null;

	            for (int i = 0; i < StaticInfo.ModelCheckPointSpeed.Length; i++)
	            {
	                if (StaticInfo.ModelCheckPointSpeed[i].OtherID.Equals(useID))
	                {
	                    cps = StaticInfo.ModelCheckPointSpeed[i];
	                    break;
	                }
	            }

	            // Same as Checkpoint, but each checkpoint has a minimum speed instead of a time,
	            // so checkPointEveryTime is not assigned here.
	            this.checkPointEveryDistance = cps.CheckPointDistance;
	            this.checkPointEverySpeed = cps.CheckPointLimitSpeed;
	            this.checkPointCountTotality = cps.CheckPointCountTotality;
				this.checkPointMaxEnterDecelerationCount = cps.MaxEnterDecelerationCount;

	            this.InitCheckPointCount();
	            this.CreateCheckPointMap(this.checkPointDistance);
					break;

                #region 惊险超车
			case (int)MissionType.ThrillingOvertake:
            ModelThrillingOvertake to = null;
            for (int i = 0; i < StaticInfo.ModelThrillingOvertake.Length; i ++)
            {
                if (StaticInfo.ModelThrillingOvertake[i].OtherID.Equals(useID))
                {
                    to = StaticInfo.ModelThrillingOvertake[i];
                    break;
                }
            }

            this.limitTime = to.PassTime;
            this.overtakeBackCountTotality = to.OvertakeBackCountTotality;
            this.overtakePassDistance = to.PassDistance;

            // A PassTime above 0 selects the timed model 0. Otherwise model 1 ends at
            // PassDistance, and a mini map of that length is made.
            if (this.limitTime > 0)
            {
                this.overtakePassEndModel = 0;
				timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
            }
            else
            {
                this.overtakePassEndModel = 1;
                this.brain.endPointPos = this.overtakePassDistance;
				CreateLitterMap();
            }

            this.InitOvertakeBackCount();
                #endregion
                break;
			case (int)MissionType.LimitPickGoods:
				for (int i = 0; i < StaticInfo.ModelLimitPickGoods.Length; i++)
				{
					if (StaticInfo.ModelLimitPickGoods[i].OtherID.Equals(useID))
					{
						this.modelLimitPickGoods = StaticInfo.ModelLimitPickGoods[i];
						break;
					}
				}

				// The whole matching row stays public in modelLimitPickGoods. PassTime above 0
				// selects the timed model; otherwise the mission ends at PassDistance.
				this.gatherTargerID = modelLimitPickGoods.GatherTargerID;
				this.limitTime = modelLimitPickGoods.PassTime;
				this.gatherCountTotality = modelLimitPickGoods.GatherCountTotality;

				if (modelLimitPickGoods.PassTime > 0)
				{
					this.gatherEndModel = 0;
					timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
				}
				else
				{
					this.gatherEndModel = 1;
					this.brain.endPointPos = modelLimitPickGoods.PassDistance;
					CreateLitterMap();
				}
				this.InitGather();
				break;
                #region 钞车
			case (int)MissionType.Securicar:
            ModelSecuricar securicar = null;
            for (int i = 0; i < StaticInfo.ModelSecuricar.Length; i ++)
            {
                if (StaticInfo.ModelSecuricar[i].OtherID.Equals(useID))
                {
                    securicar = StaticInfo.ModelSecuricar[i];
                    break;
                }
            }

            // Securicar fails once the remaining money falls below CoinCondition before the end
            // point is reached. StealCoin is kept public for the code that calls SubSecuricarCoin.
            this.securicarCoinTotality = securicar.CoinTotality;
			this.securicarCoinCondition = securicar.CoinCondition;
            this.securicarStealCoin = securicar.StealCoin;
            this.brain.endPointPos = securicar.PassDistance;
			CreateLitterMap();
                #endregion
                break;

                #region 空中加油
			case (int)MissionType.InSky:
            ModelInSky inSky = null;
            for (int i = 0; i < StaticInfo.ModelInSky.Length; i ++)
            {
                if (StaticInfo.ModelInSky[i].OtherID.Equals(useID))
                {
                    inSky = StaticInfo.ModelInSky[i];
                    break;
                }
            }

            this.limitTime = inSky.PassTime;
            this.inSkyPassDistance = inSky.PassDistance;
            this.inSkyTimeCountTotality = inSky.InSkyTimeCountTotality;

            // Same timed-or-distance choice as ThrillingOvertake. InitInSky runs after it, so its
            // snapshot sees the loaded limitTime.
            if (this.limitTime > 0)
            {
                this.inSkyPassEndModel = 0;
				timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
            }
            else 
            {
                this.inSkyPassEndModel = 1;
                this.brain.endPointPos = this.inSkyPassDistance;
				CreateLitterMap();
            }

            this.InitInSky();
                #endregion
                break;

                #region 整死对手
			case (int)MissionType.Killer:
            ModelKiller killer = null;
            for (int i = 0; i < StaticInfo.ModelKiller.Length; i ++)
            {
                if (StaticInfo.ModelKiller[i].OtherID.Equals(useID))
                {
                    killer = StaticInfo.ModelKiller[i];
                    break;
                }
            }

            // Same timed-or-distance choice, driven by killEndModel.
            this.limitTime = killer.PassTime;
            this.killCountTotality = killer.KillCountTotality;

            if (killer.PassTime > 0)
            {
                this.killEndModel = 0;
				timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
            }
            else 
            {
                this.killEndModel = 1;
                this.brain.endPointPos = killer.PassDistance;
				CreateLitterMap();
            }
            this.InitKill();
                #endregion
                break;

                #region 干掉直升机
			case (int)MissionType.KillerTarget:
            ModelKillerTarget t = null;
            for (int i = 0; i < StaticInfo.ModelKillerTarget.Length; i ++)
            {
                if (StaticInfo.ModelKillerTarget[i].OtherID.Equals(useID))
                {
                    t = StaticInfo.ModelKillerTarget[i];
                    break;
                }
            }

            this.limitTime = t.PassTime;
            // Same as Killer, but only kills of the listed NPC types count.
            this.specificKillID = t.KillNpcTypeID;
            this.specificKillCountTotality = t.KillCountTotality;

            if (t.PassTime > 0)
            {
                this.specificKillEndModel = 0;
				timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
            }
            else 
            {
                this.specificKillEndModel = 1;
                this.brain.endPointPos = t.PassDistance;
				CreateLitterMap();
            }
            this.InitSpecificKill();
                #endregion
                break;

                #region 碰撞六星
			case (int)MissionType.Collider:
            ModelCollider collider = null;
            for (int i = 0; i < StaticInfo.ModelCollider.Length; i ++)
            {
                if (StaticInfo.ModelCollider[i].OtherID.Equals(useID))
                {
                    collider = StaticInfo.ModelCollider[i];
                    break;
                }
            }

            // Collider and ColliderTarget are always timed: no end point or mini map is set for
            // them.
            this.limitTime = collider.PassTime;
            this.colliderCountTotality = collider.ColliderCountTotality;

            this.InitCollider();
			timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
                #endregion
                break;

                #region 漫天飞花
			case (int)MissionType.ColliderTarget:
            ModelColliderTarget colliderTarget = null;
            for (int i = 0; i < StaticInfo.ModelColliderTarget.Length; i ++)
            {
                if (StaticInfo.ModelColliderTarget[i].OtherID.Equals(useID))
                {
                    colliderTarget = StaticInfo.ModelColliderTarget[i];
                    break;
                }
            }

            // The counted NPC type also becomes public through InitSpecificCollider.
            this.specificColliderID = colliderTarget.KillNpcTypeID;
            this.specificColliderCountTotality = colliderTarget.ColliderCountTotality;
            this.limitTime = colliderTarget.PassTime;

            this.InitSpecificCollider();
			timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
                #endregion
                break;
            
                #region 容量有限
			case (int)MissionType.LimitHp:
            ModelLimitHp lihp = null;
            for (int i = 0; i < StaticInfo.ModelLimitHp.Length; i ++)
            {
                if (StaticInfo.ModelLimitHp[i].OtherID.Equals(useID))
                {
                    lihp = StaticInfo.ModelLimitHp[i];
                    break;
                }
            }

            // LimitHp is distance based: the HP check is made when the car reaches the end point.
            this.InitCheckMaxHP(lihp.CheckMaxHP);

            this.brain.endPointPos = lihp.PassDistance;
			CreateLitterMap();
                #endregion
                break;

				case (int)MissionType.LimitCollider:
                #region 不能碰撞
	            ModelLimitCollider lc = null;
	            for (int i = 0; i < StaticInfo.ModelLimitCollider.Length; i ++)
	            {
	                if (StaticInfo.ModelLimitCollider[i].OtherID.Equals(useID))
	                {
	                    lc = StaticInfo.ModelLimitCollider[i];
	                    break;
	                }
	            }

	            // Timed. Running out of time is how this mission succeeds, as long as collisions
	            // stayed below the maximum.
	            this.limitTime = lc.PassTime;
	            this.astrictColliderCountTotality = lc.AstrictColliderCountTotality;
	            this.InitAstrictCollider();
				timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
                #endregion
                break;

                #region 生死决斗
				case (int)MissionType.LiveGame:
            ModelLiveGame liveGame = null;
            for (int i = 0; i < StaticInfo.ModelLiveGame.Length; i ++)
            {
                if(StaticInfo.ModelLiveGame[i].OtherID.Equals(useID))
                {
                    liveGame = StaticInfo.ModelLiveGame[i];
                    break;
                }
            }
			// Plane settings are stored for LiveGameLogic. A negative MaxHurtByPlane turns the hit
			// limit off, and the percentage in liveRemainHp is applied only through InitLiveHp.
			this.liveRemainHp = liveGame.LiveRemainHp;
            this.livePlaneDis = liveGame.LivePlaneDis;
            this.livePlaneAtk = liveGame.LivePlaneAtk;
            this.livePlaneNextGGDis = liveGame.LivePlaneNextGGDis;
            this.livePlaneIFDis = liveGame.LivePlaneIFDis;
            this.livePlaneFireCount = liveGame.LivePlaneFireCount;

            this.liveShowDis = liveGame.PassDistance;
            this.confMaxHurtByPlane = liveGame.MaxHurtByPlane;
            this.brain.endPointPos = liveGame.PassDistance;

			CreateLitterMap();
            this.InitLiveValue();
                #endregion
                break;

				case (int)MissionType.LimitBar:
                #region 挡板
				ModelLimitBar lb = null;
				for (int i = 0; i < StaticInfo.ModelLimitBar.Length; i++)
				{
					if (StaticInfo.ModelLimitBar[i].OtherID.Equals(useID))
					{
						lb = StaticInfo.ModelLimitBar[i];
						break;
					}
				}

				// Distance based: hits on the chosen bar are judged when the car reaches the end
				// point.
				this.maxLimitBarCount = lb.MaxLimitBarCount;

				this.brain.endPointPos = lb.PassDistance;
				CreateLitterMap();
				this.InitLimitBar();
                #endregion
                break;

                #region 赛车手
				case (int)MissionType.ComboKiller:
				ModelComboKill ck = null;
				for (int i = 0; i < StaticInfo.ModelComboKill.Length; i++)
				{
					if (StaticInfo.ModelComboKill[i].OtherID.Equals(useID))
					{
						ck = StaticInfo.ModelComboKill[i];
						break;
					}
				}

				// Distance based: the best kill streak must reach MaxComboKillCount by the end
				// point.
				this.maxComboKillCount = ck.MaxComboKillCount;
                this.comboKillNpcTypeID = ck.ComboKillNpcTypeID;

				this.brain.endPointPos = ck.PassDistance;
				CreateLitterMap();
				this.InitComboKill();
                #endregion
                break;

                #region 特技超车
			case (int)MissionType.ComboOvertake:
				ModelComboOvertake co = null;
				for (int i = 0; i < StaticInfo.ModelComboOvertake.Length; i++)
				{
					if (StaticInfo.ModelComboOvertake[i].OtherID.Equals(useID))
					{
						co = StaticInfo.ModelComboOvertake[i];
						break;
					}
				}

                this.maxComboOvertakeCount = co.MaxComboOvertakeCount;
                this.ComboOvertakeNpcTypeID = co.ComboOvertakeNpcTypeID;

				// endPointPos is set even in the timed model, but the mini map is made only in the
				// distance model.
				this.brain.endPointPos = co.PassDistance;
				this.limitTime = co.PassTime;
				this.showLimitTime = this.limitTime;
                
                if (co.PassTime > 0)
                {
                    this.comboOvertakeEndModel = 0;
                    timeFlash.Init(brain.uiLogic.infoUIManage.timeLabel, 15, 1);
                }
                else
                {
                    this.comboOvertakeEndModel = 1;
					CreateLitterMap();
                }
                
                this.InitComboOvertake();
                #endregion
                break;

			case (int)MissionType.PickTimeProp:
                #region 追求时间
			ModelPickTimeProp ptp = null;
			for (int i = 0; i < StaticInfo.ModelPickTimeProp.Length; i++)
			{
				if (StaticInfo.ModelPickTimeProp[i].OtherID.Equals(useID))
				{
					ptp = StaticInfo.ModelPickTimeProp[i];
					break;
				}
			}

			// No end point or mini map is set: this mode ends only on time-out, and the verdict
			// then compares the props held with MaxPickTimePropCount.
			this.limitTime = ptp.PassTime;
			this.maxPickTimePropCount = ptp.MaxPickTimePropCount;
            this.pickCreateNpcDis = ptp.PickCreateNpcDis;
			this.pickCreatePropID = ptp.PickCreatePropID;
			this.pickCreateNpcID = ptp.PickCreateNpcID;
			this.pickDropCount = ptp.PickDropCount;

            this.InitPickTimeProp();
                #endregion
                break;

			case (int)MissionType.PickEndProp:
                #region 追求目标
			ModelPickEndProp pep = null;
			for (int i = 0; i < StaticInfo.ModelPickEndProp.Length; i++)
			{
				if (StaticInfo.ModelPickEndProp[i].OtherID.Equals(useID))
				{
					pep = StaticInfo.ModelPickEndProp[i];
					break;
				}
			}

            // Distance based. Each pickup raises maxSpeed by PickEndPropSpeed percent, and each
            // drop lowers it again.
            this.pickCreatePropDis = pep.PickCreatePropDis;
            this.pickEndPropSpeed = pep.PickEndPropSpeed;
            this.maxPickEndPropCount = pep.MaxPickEndPropCount;
            this.pickCreatePropID = pep.PickCreatePropID;
            this.pickDropCount = pep.PickDropCount;

			this.brain.endPointPos = pep.PassDistance;
			CreateLitterMap();

			this.InitPickEndProp();
                #endregion
                break;

			case (int)MissionType.LimitTimeScore:
                #region 限时积分赛
			ModelAddScore limitScore = null;
			for (int i = 0; i < StaticInfo.ModelAddScore.Length; i++)
			{
				if (StaticInfo.ModelAddScore[i].OtherID.Equals(useID))
				{
					limitScore = StaticInfo.ModelAddScore[i];
					break;
				}
			}

            // Both score modes share the ModelAddScore table. PassTimeOrDis is a time limit here
            // and an end distance in LimitEndScore.
            this.maxScore = limitScore.MaxScore;
            this.addKillScore = limitScore.AddKillScore;
            this.addPutScore = limitScore.AddPutScore;
            this.addMeterScore = limitScore.AddMeterScore;
			this.addOvertakeScore = limitScore.AddOvertakeScore;
            this.limitTime = limitScore.PassTimeOrDis;

			this.InitScore();
                #endregion
                break;

			case (int)MissionType.LimitEndScore:
                #region 限定积分赛
			ModelAddScore endScore = null;
			for (int i = 0; i < StaticInfo.ModelAddScore.Length; i++)
			{
				if (StaticInfo.ModelAddScore[i].OtherID.Equals(useID))
				{
					endScore = StaticInfo.ModelAddScore[i];
					break;
				}
			}

			this.maxScore = endScore.MaxScore;
			this.addKillScore = endScore.AddKillScore;
			this.addPutScore = endScore.AddPutScore;
			this.addMeterScore = endScore.AddMeterScore;
            this.addOvertakeScore = endScore.AddOvertakeScore;
			// The same row's PassTimeOrDis becomes the end point for this distance-based score
			// mode.
			this.brain.endPointPos = endScore.PassTimeOrDis;
			CreateLitterMap();

			this.InitScore();
                #endregion
                break;

			// The boss mission reads its settings from modelLevelData, which must be assigned
			// before this call.
			case (int)MissionType.AloneBoss:
				this.InitConfHurtByBoss();
				break;

			case (int)MissionType.Konckout:
				this.KonckoutInit(useID);
				break;

			case (int)MissionType.Team:
				this.TeamInit(useID);
				break;

			case (int)MissionType.DisposeAlarm:
				this.DisposeAlarmInit(useID);
                break;

			case (int)MissionType.Emergency:
				this.EmergencyInit(useID);
                break;
        }

        // Registers the type, and its position becomes its label index. Calling InitMission twice
        // with one type adds it twice, and both entries then drive the same shared counters.
        this.missionIDList.Add(this.curMissionID);
    }

    /// <summary>
    /// Runs one mission (label index id, type typeId) for one pass. It advances the mission's timer
    /// or distance check, may end the game, and refreshes its label and the main timer. Then it
    /// rebuilds missionName[id] and lostMissionName[id]. isInit stays true while the mission is
    /// open, which turns its value red in the lost text. isUseStars marks composite labels built
    /// with '_' and '~'.
    /// </summary>
    private void MissionLogic(int id, int typeId)
    {
		//优化，减小CPU的波动
		if (Time.fixedTime % 3 == 0)
		{
			return;
		}

        UIEffFlash timeFlash = brain.uiLogic.infoUIManage.timeFlash;
        string strText = string.Empty;
        bool isInit = true;
		bool isUseStars = false;

        switch (typeId)
        {
			// The label shows the place needed. The game ends at the end point, where PassEndPanel
			// checks rank and position.
			case (int)MissionType.GetFirst:
                strText = this.getFirstNum.ToString();
                this.SetMissLabText(id, strText);
                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// While time is left isInit is cleared, so the lost text shows the distance
			// uncoloured. Once time has run out it stays red.
			case (int)MissionType.TimeLimit:
                if (LimitTimeCount())
                {
                    TimeResurgence();
                }
                else
                {
                    isInit = false;
                }
                strText = showLimitDis.ToString();
                this.SetMissLabText(id, strText);
                brain.uiLogic.infoUIManage.SetTime(this.limitTime);

                // The timer flash follows limitTime only in the Only and MoreTime modes.
                if (curMissionType == MoreMissionType.MoreTime || curMissionType == MoreMissionType.Only)
				{
					timeFlash.UpdateFlash(this.limitTime);
				}
                this.RuningEndPoint();
                break;

			// Finish test: every checkpoint counted and the car 5 units beyond the last one. With
			// distances {500, 700}, checkPointDistance stops at 1200, so the game ends at 1205.
			case (int)MissionType.Checkpoint:
                if (checkPointCount >= checkPointCountTotality && brain.checkOriginAndEndDis >= checkPointDistance + 5.0f)
                {
					SignMissionFinish(id);
                    isCheckPointEndGame = true;
                    isInit = false;
                    return;
                }

                // At a checkpoint it plays the sound, picks one of two voice lines, counts the
                // checkpoint and loads the next leg. The mini map is reset to the new leg: going
                // from 500 to 1200 gives a leg of 700.
                if (brain.checkOriginAndEndDis >= checkPointDistance)
                {
					StaticInfo.GamingMusicSource.PlayEffect((int)SessaionSoundFile.AddPoint);
					int random = UnityEngine.Random.Range(0, 2);
					if (random == 0)
					{
						StaticInfo.GamingMusicSource.PlayVoice("PassPoint_1", VoiceType.Common);
					}
					else
					{
						StaticInfo.GamingMusicSource.PlayVoice("PassPoint_5", VoiceType.Common);
					}

                    AddCheckPointCount(1);
                    NextCheckPointTime();
					if (checkPointCount <= checkPointCountTotality)
					{
                        float distance = checkPointDistance - lastCheckPointDis;
                        brain.map.ResetMap(checkPointDistance, distance);
                        lastCheckPointDis = checkPointDistance;
                    }
					// Allows a gate to be placed for the new leg.
					isCanCreateCheckPoint = true;
                }

				// Within 350 units of the target, one gate is placed per leg. surplusDis is how
				// far the car is beyond the 350-unit mark, and it is subtracted from the gate
				// position: with a target of 1200 and the car at 860 the surplus is 10, and the
				// gate goes to 1190. The last checkpoint gets the end gate.
				if (brain.checkOriginAndEndDis > checkPointDistance - 350 && isCanCreateCheckPoint)
				{
                    float surplusDis = brain.checkOriginAndEndDis - (checkPointDistance - 350);
					if (checkPointCount == checkPointCountTotality - 1)
					{
						this.brain.CreateEndPoint(checkPointDistance - surplusDis);
					}
					else
					{
						this.brain.CreateCheckPoint(checkPointDistance - surplusDis);
					}
					isCanCreateCheckPoint = false;
                }

                // Running out of time on a leg ends the game with CertainlyLost.
                if (IsCountDonwCheckPoint())
                {
                    PassEndPanel(UILogic.EndPanelType.CertainlyLost);
                }

                // The label shows the current leg's time limit. With a deceleration limit it
                // becomes a composite label that adds entries/limit.
                if (checkPoinEveryID < checkPointEveryTime.Length)
                {
                    strText = checkPointEveryTime[checkPoinEveryID].ToString();

                    if (checkPointMaxEnterDecelerationCount < 0)
                    {
                        this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                    }
                    else
                    {
						isUseStars = true;
                        strText = this.SetMissLabText(id, 
                                                      new string[]{strText, brain.carContorl.carDataStatistics.GetEnterDecelerationCount() + "/" + checkPointMaxEnterDecelerationCount + "[-]"});
                    }
                }

                // For the lost text, the first '_' marker is dropped when the limit is exceeded
                // and the last one otherwise. After the red recolouring below, only the remaining
                // value is highlighted: the deceleration count when over the limit, and the time
                // otherwise.
                if (IsOverMaxEnterDecelerationCount())
                {
					int startIndex = strText.IndexOf("_");
					if (startIndex != -1)
					{
						strText = strText.Remove(startIndex, 1);
					}

                    PassEndPanel(UILogic.EndPanelType.CertainlyLost);
                }
                else
                {
					int endIndex = strText.LastIndexOf("_");
					if (endIndex != -1)
					{
						strText = strText.Remove(endIndex, 1);
					}
                }


				if (checkPointCount >= checkPointCountLength)
				{
					checkPointCountLength *= 10;
				}

				// The main timer shows the time left on the current leg rather than the game time.
				brain.uiLogic.infoUIManage.SetTime(countDonwCheckPoint);
				timeFlash.UpdateFlash(countDonwCheckPoint);
                break;

			// Same gate and finish logic as Checkpoint, but a checkpoint counts only when the car
			// is strictly beyond it.
			case (int)MissionType.CheckpointSpeed:
                if (checkPointCount >= checkPointCountTotality && brain.checkOriginAndEndDis >= checkPointDistance + 5.0f)
                {
					SignMissionFinish(id);
                    isCheckPointEndGame = true;
                    isInit = false;
                    return;
                }

                if (brain.checkOriginAndEndDis > checkPointDistance)
                {
					StaticInfo.GamingMusicSource.PlayEffect((int)SessaionSoundFile.AddPoint);
					int random = UnityEngine.Random.Range(0, 2);
					if (random == 0)
					{
						StaticInfo.GamingMusicSource.PlayVoice("PassPoint_2", VoiceType.Common);
					}
					else
					{
						StaticInfo.GamingMusicSource.PlayVoice("PassPoint_6", VoiceType.Common);
					}
					// A checkpoint passed below the required speed ends the game with
					// CertainlyLost before it is counted.
					if (IsCheckPointLimitSpeed())
                    {
                        PassEndPanel(UILogic.EndPanelType.CertainlyLost);
                        return;
                    }

                    AddCheckPointCount(1);
                    NextCheckPointTime();
					if (checkPointCount <= checkPointCountTotality)
					{
                        float distance = checkPointDistance - lastCheckPointDis;
                        brain.map.ResetMap(checkPointDistance, distance);
                        lastCheckPointDis = checkPointDistance;
                    }
                    isCanCreateCheckPoint = true;
                }

                if (brain.checkOriginAndEndDis > checkPointDistance - 350 && isCanCreateCheckPoint)
                {
                    float surplusDis = brain.checkOriginAndEndDis - (checkPointDistance - 350);
                    if (checkPointCount == checkPointCountTotality - 1)
                    {
                        this.brain.CreateEndPoint(checkPointDistance - surplusDis);
                    }
                    else
                    {
                        this.brain.CreateCheckPoint(checkPointDistance - surplusDis);
                    }
                    isCanCreateCheckPoint = false;
                }

				// The label shows the required speed of the next checkpoint, with the same
				// composite label when a deceleration limit is set.
				strText = checkPointShowKM.ToString();
				if (checkPointMaxEnterDecelerationCount < 0)
				{
					this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
				}
				else
				{
					isUseStars = true;
					strText = this.SetMissLabText(id, 
					                              new string[]{strText, brain.carContorl.carDataStatistics.GetEnterDecelerationCount() + "/" + checkPointMaxEnterDecelerationCount + "[-]"});

				}
				
				if (IsOverMaxEnterDecelerationCount())
				{
					int startIndex = strText.IndexOf("_");
					if (startIndex != -1)
					{
						strText = strText.Remove(startIndex, 1);
					}
					
					PassEndPanel(UILogic.EndPanelType.CertainlyLost);
				}
				else
				{
					int endIndex = strText.LastIndexOf("_");
					if (endIndex != -1)
					{
						strText = strText.Remove(endIndex, 1);
					}
				}

                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                break;

			// Reaching the overtake target marks the label complete and ends the game at once.
			// Otherwise the timed model ends on time-out and the distance model at the end point,
			// and PassEndPanel decides the result.
			case (int)MissionType.ThrillingOvertake:
                if (IsOvertakeBackCount())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

                if (overtakePassEndModel == 0)
                {
                    if (LimitTimeCount())
                    {
                        TimeResurgence();
                    }
					timeFlash.UpdateFlash(limitTime);
                    brain.uiLogic.infoUIManage.SetTime(this.limitTime);
                }
                else
                {
                    if (IsPassOverTakeDistance())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                }
                strText = overtakeBackCount.ToString() + "/" + overtakeBackCountTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                break;

			// Same flow as ThrillingOvertake for the gather count, with the timed or distance
			// model chosen by gatherEndModel.
			case (int)MissionType.LimitPickGoods:
			if (IsGatherCountTotality())
			{
				SignMissionFinish(id);
				isInit = false;
				PassEndPanel();
			}
			if (gatherEndModel == 0)
			{
				if (LimitTimeCount())
				{
					TimeResurgence();
				}
				brain.uiLogic.infoUIManage.SetTime(this.limitTime);
				timeFlash.UpdateFlash(limitTime);
			}
			else
			{
				if (IsPassGatherDistance())
				{
					TimeResurgence();
				}
				brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
			}
			
			strText = gatherCount.ToString() + "/" + gatherCountTotality.ToString();
			
			this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
			break;


			// This mission ends early on failure: as soon as the money falls below the condition,
			// PassEndPanel runs. With this as the first mission it reports a loss. Reaching the
			// end point otherwise ends it through RuningEndPoint.
			case (int)MissionType.Securicar:
                if (!IsSecuricarCoin())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

				strText = securicarCoinTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                RuningEndPoint();
                break;

			// Reaching the in-air target ends the game at once. Otherwise time-out or the end
			// point ends it, depending on inSkyPassEndModel.
			case (int)MissionType.InSky:
                if (IsInSky())
                {
                    SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

                if (inSkyPassEndModel == 0)
                {
                    if (LimitTimeCount())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(this.limitTime);
					timeFlash.UpdateFlash(limitTime);
                }
                else
                {
                    if (InSkyIsPassDistance())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                }
                strText = inSkyTimeCount.ToString() + "/" + inSkyTimeCountTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                break;

			// Same flow for kills, with killEndModel choosing time-out or end point.
			case (int)MissionType.Killer:
                if (IsKillCountTotality())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

                if (killEndModel == 0)
                {
                    if (LimitTimeCount())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(this.limitTime);
					timeFlash.UpdateFlash(limitTime);
                }
                else
                {
                    if (IsPassKillCountDistance())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                }

                strText = killCount.ToString() + "/" + killCountTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                break;

			// Same flow for kills of the listed NPC types, using specificKillEndModel.
			case (int)MissionType.KillerTarget:
                if (IsSpecificKillCountTotality())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

                if (specificKillEndModel == 0)
                {
                    if (LimitTimeCount())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(this.limitTime);
					timeFlash.UpdateFlash(limitTime);
                }
                else
                {
                    if (IsPassKillCountDistance())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                }

                strText = specificKillCount.ToString() + "/" + specificKillCountTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                break;

			// Time-out is checked before the target. When both happen on one pass, the time-out
			// call ends the game first, and PassEndPanel still grants the win if the count is met.
			case (int)MissionType.Collider:
                if (LimitTimeCount())
                {
                    TimeResurgence();
                }

                if (IsColliderCountTotality())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

				strText = colliderCount.ToString() + "/" + colliderCountTotality.ToString();

                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");

                if (colliderCount >= colliderCountLength)
                {
                    colliderCountLength *= 10;
                }

                brain.uiLogic.infoUIManage.SetTime(this.limitTime);
				timeFlash.UpdateFlash(limitTime);
                break;

			// Same order as Collider, counting only collisions with the configured NPC type.
			case (int)MissionType.ColliderTarget:
                if (LimitTimeCount())
                {
                    TimeResurgence();
                }

                if (IsSpecificColliderCountTotality())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }
                strText = specificColliderCount.ToString() + "/" + specificColliderCountTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");

                if (specificColliderCount >= specificColliderCountLength)
                {
                    specificColliderCountLength *= 10;
                }

                brain.uiLogic.infoUIManage.SetTime(this.limitTime);
				timeFlash.UpdateFlash(limitTime);
                break;

			// The label shows the HP threshold, and the verdict is taken at the end point.
			case (int)MissionType.LimitHp:
                strText = checkMaxHP.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// Time-out is the success path here: PassEndPanel wins while collisions are under the
			// maximum. Reaching the maximum ends the game, and MissionFinish then reports a loss.
			case (int)MissionType.LimitCollider:
                if (LimitTimeCount())
                {
                    PassEndPanel();
                }

                if (IsAstrictColliderCount())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

				strText = astrictColliderCount.ToString() + "/" + astrictColliderCountTotality.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(this.limitTime);
				timeFlash.UpdateFlash(limitTime);
                break;

			// Runs the plane cycle, then shows the end distance, plus hits/allowed when a
			// plane-hit limit is set. Exceeding the limit ends the game, and that count is the
			// part left red in the lost text.
			case (int)MissionType.LiveGame:
                LiveGameLogic();
				if (this.confMaxHurtByPlane < 0)
				{
                    strText = this.liveShowDis.ToString();
                    this.SetMissLabText(id, strText);
                }
                else
                {
					string strBoss = brain.carContorl.carDataStatistics.GetHurtByPlaneCount() + "/" + this.confMaxHurtByPlane.ToString();
					isUseStars = true;
					strText = this.SetMissLabText(id, 
					                              new string[]{this.liveShowDis.ToString(), strBoss});
                }

				if (this.IsOverHurtByPlane())
				{
                    int startIndex = strText.IndexOf("_");
                    if (startIndex != -1)
                    {
                        strText = strText.Remove(startIndex, 1);
                    }
					PassEndPanel();
                }
                else
                {
                    int endIndex = strText.LastIndexOf("_");
                    if (endIndex != -1)
                    {
                        strText = strText.Remove(endIndex, 1);
                    }
                }

                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// Reaching the best-streak target ends the game at once. The timed model ends on
			// time-out and the distance model at the end point. The combo window runs after the
			// label update.
			case (int)MissionType.ComboOvertake:
                if (IsComboOvertake())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

                if (comboOvertakeEndModel == 0)
                {
                    if (LimitTimeCount())
                    {
                        TimeResurgence();
                    }
                    brain.uiLogic.infoUIManage.SetTime(this.limitTime);
					timeFlash.UpdateFlash(limitTime);
                }
                else
                {
                    RuningEndPoint();
                    brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                }

                strText = showComboOvertake.ToString() + "/" + maxComboOvertakeCount.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");

                this.ComboOvertakeNpcLogic();
                break;
                
			// Distance based: reaching the kill-streak target ends the game early; otherwise it
			// ends at the end point.
			case (int)MissionType.ComboKiller:
                if (IsComboKillCount())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }

                strText = showComboKill.ToString() + "/" + maxComboKillCount.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");

                this.ComboKillNpcLogic();

                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// Reaching the bar-hit maximum ends the game, and the verdict counts that as a loss.
			case (int)MissionType.LimitBar:
                if (!IsLimitBarCount())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }
                strText = limitBarCount.ToString() + "/" + maxLimitBarCount.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// Only time-out ends this mode. The verdict then compares the props held with the
			// target.
			case (int)MissionType.PickTimeProp:
                if (LimitTimeCount())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }
                strText = pickTimePropCount.ToString() + "/" + maxPickTimePropCount.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(this.limitTime);
                break;

			// Ends only at the end point, where the props held are compared with the target.
			case (int)MissionType.PickEndProp:
                strText = pickEndPropCount.ToString() + "/" + maxPickEndPropCount.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// Time-out and reaching the score both end the game. AddMeterLogic runs after these
			// checks, so the score gained in this pass is judged on the next one. The label shows
			// the score truncated to int.
			case (int)MissionType.LimitTimeScore:
                if (LimitTimeCount())
                {
                    TimeResurgence();
                }

                if (IsAttainScore())
                {
					SignMissionFinish(id);
                    isInit = false;
                    PassEndPanel();
                }
                this.AddMeterLogic();
                strText = ((int)curScore).ToString() + "/" + maxScore.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(this.limitTime);
                break;

			// Distance-based score: points build up until the end point, and the verdict compares
			// them there.
			case (int)MissionType.LimitEndScore:
                this.AddMeterLogic();
                strText = ((int)curScore).ToString() + "/" + maxScore.ToString();
                this.SetMissLabText(id, "[44fbf9]" + strText + "[-]");
                brain.uiLogic.infoUIManage.SetTime(brain.curGameTime);
                this.RuningEndPoint();
                break;

			// strText is only filled for the lost text. BossShowTip updates the label and slot 0
			// of lostMissionName.
			case (int)MissionType.AloneBoss:
				if (confHurtByBoss >= 0)
				{
					strText = this.brain.carContorl.carDataStatistics.GetHurtByBossCount() + "/" + this.confHurtByBoss.ToString();
				}
				this.BossShowTip(id);
				break;


			case (int)MissionType.Konckout:
				this.KonckoutLogic(id);
				break;

        	case (int)MissionType.Team:
				this.TeamLogic(id);
				break;

			case (int)MissionType.DisposeAlarm:
				this.DisposeAlarmLogic(id);
                break;

			case (int)MissionType.Emergency:
				this.EmergencyLogic(id);
                break;
        }

        UIGameBeginTaskTip gamingTip = brain.uiLogic.infoUIManage.MyGamingBegin;

        // Rebuilt from the task tip's current texts, so it includes the value just set above.
        missionName[id] = gamingTip.Titles[id] + gamingTip.Values[id] + gamingTip.Ends[id];

        if (isInit)
        {
			// Open composite labels get every '_' to '~' span left after the trimming above
			// coloured red. Simple labels are wrapped in red as a whole. Completed missions have
			// their markers removed and are shown plain.
			if (isUseStars)
			{
				strText = strText.Replace("_", "[FF0000]");
				strText = strText.Replace("~", "[-]");
				lostMissionName[id] = gamingTip.Titles[id] + strText + gamingTip.Ends[id];
			}
			else
			{
            	lostMissionName[id] = gamingTip.Titles[id] + "[FF0000]" + strText + "[-]" + gamingTip.Ends[id];
			}
        }
        else
        {
			strText = strText.Replace("_", string.Empty);
			strText = strText.Replace("~", string.Empty);
            lostMissionName[id] = gamingTip.Titles[id] + strText + gamingTip.Ends[id];
        }
    }

    /// <summary>
    /// Marks the label at index id as complete.
    /// </summary>
    private void SignMissionFinish(int id)
    {
        brain.uiLogic.infoUIManage.MyGamingBegin.SetComplete(id);
    }

    /// <summary>
    /// Single-mission verdict: only missionIDList[0] is judged, whatever other missions exist.
    /// </summary>
    private bool CheckOnlyFinisMission()
    {
        bool isComplete = false;
        isComplete = MissionFinish(missionIDList[0]);
        return isComplete;
    }

    /// <summary>
    /// All-missions verdict for the composite modes: each of the first missionCount entries must
    /// pass. With missionCount at 0 it returns true.
    /// </summary>
    private bool CheckFinishMission()
    {
        bool[] isComplete = new bool[this.missionCount];
        for (int i = 0; i < this.missionCount; i++)
        {
            isComplete[i] = false;
        }
        
        for (int i = 0; i < this.missionCount; i++)
        {
            isComplete[i] = MissionFinish(missionIDList[i]);
        }

        int finisCount = 0;
        for (int i = 0; i < this.missionCount; i++)
        {
            if (isComplete[i])
            {
                finisCount++;
            }
        }

        if (finisCount == this.missionCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Verdict for one mission type. The timed verdicts call LimitTimeCount, which counts time down
    /// whenever it is not in a composite mode. Types with no case report false.
    /// </summary>
    private bool MissionFinish(int ID)
    {
        bool isComplete = false;
        switch (ID)
        {
			// The player must be within the required place and have reached the end point.
			case (int)MissionType.GetFirst://2
                if (brain.playerRankNum <= this.getFirstNum)
                {
                    if (brain.carContorl.transform.position.z >= this.brain.endPointPos)
                    {
                        isComplete = true;
                    }
                }
                break;

			// Time must remain and the travelled distance must have reached the end point.
			case (int)MissionType.TimeLimit://1
                if (!LimitTimeCount() && brain.checkOriginAndEndDis >= this.brain.endPointPos)
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.Checkpoint:
                if (this.IsCheckPointCount())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.ThrillingOvertake:
                if (IsPassOverTake())
                {
                    isComplete = true;
                }
                break;
				//20
			case (int)MissionType.LimitPickGoods:
			if (IsPassGather())
			{
				isComplete = true;
			}
			break;

			case (int)MissionType.Securicar:
                if (IsSecuricarCoin())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.InSky:
                if (InSkyIsPass())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.Killer:
                if (IsPassKillCount())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.KillerTarget:
                if (IsPassSpecificKillCount())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.Collider:
                if (IsColliderCountTotality())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.ColliderTarget:
                if (IsSpecificColliderCountTotality())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.LimitHp:
                if (IsCheckMaxHP(brain.carContorl))
                {
                    isComplete = true;
                }
                break;

			// Passes while collisions stay under the maximum.
			case (int)MissionType.LimitCollider:
                if (!this.IsAstrictColliderCount())
                {
                    isComplete = true;
                }
                break;

			// The car must be at the end point without exceeding the plane-hit limit.
			case (int)MissionType.LiveGame:
                if (brain.carContorl.transform.position.z >= this.brain.endPointPos)
                {
                    if (!IsOverHurtByPlane())
                    {
                        isComplete = true;
                    }
                }
                break;

			case (int)MissionType.CheckpointSpeed:
				if (this.IsPassCheckPointSpeed())
				{
                    isComplete = true;
				}
				break;

			case (int)MissionType.ComboOvertake:
                if (IsPassComboOvertake())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.ComboKiller:
                if (IsComboKillCount())
                {
                    isComplete = true;
                }
                break;

			// Passes while bar hits stay below the maximum.
			case (int)MissionType.LimitBar:
                if (IsLimitBarCount())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.PickTimeProp:
                if (IsPickTimeProp())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.PickEndProp:
                if (IsPickEndProp())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.LimitTimeScore:
			case (int)MissionType.LimitEndScore:
                if (IsAttainScore())
                {
                    isComplete = true;
                }
                break;
			
			case (int)MissionType.AloneBoss:
				if (CheckIsPassBoss())
				{
					isComplete = true;
				}
				break;

			case (int)MissionType.Konckout:
                if (IsNotKonckout())
                {
                    isComplete = true;
                }
				break;

			case (int)MissionType.Team:
                if (TeamIsPassDestination())
                {
                    isComplete = true;
                }
                break;

			case (int)MissionType.DisposeAlarm:
                if (DisposeAlarmIsPassDistance())
                {
                    isComplete = true;
                }
                break;

            case (int)MissionType.Emergency:
                isComplete = EmergencyIsPassDistance();
		        break;
        }

        return isComplete;
    }

	#endregion

	#region 评价系统
    /// <summary>
    /// The star grade from 1 to 3 set by the Detection methods. They add to its current value and
    /// do not reset it first.
    /// </summary>
    public int levelStarLevel
    {
        get;
        set;
    }

    /// <summary>
    /// Performance value shown with the grade, as text; levelPerAdd holds its unit suffix.
    /// </summary>
    public string levelPerformance
    {
        get;
        set;
    }

    public string levelPerAdd
    {
        get;
        set;
    }

    /// <summary>
    /// The raw result of the run. The LimitHp and LiveGame grading does not set it.
    /// </summary>
    public int bestRecord
    {
        get;
        set;
    }

    /// <summary>
    /// Lower is better: one star for each threshold the value is at or below, limited to 1 to 3.
    /// With thresholds {100, 90, 75}, a time of 80 meets 100 and 90 for 2 stars, and 120 meets none
    /// but still gets 1.
    /// </summary>
    private void DetectionStarLevelLess(int value)
    {
        for (int i = 0; i < this.levelEvaluateList.Length; i ++)
        {
            int evaluate = System.Int32.Parse(this.levelEvaluateList[i]);
            if (value <= evaluate)
            {
                this.levelStarLevel ++;
            }
        }
        
        if (this.levelStarLevel <= 0)
        {
            this.levelStarLevel = 1;
        }
        
        if (this.levelStarLevel >= 3)
        {
            this.levelStarLevel = 3;
        }
    }

    /// <summary>
    /// Higher is better: one star for each threshold the value reaches. The Securicar thresholds
    /// {600, 750, 850} from a config value of 1000 give 800 coins 2 stars.
    /// </summary>
    private void DetectionStarLevelGreater(int value)
    {
        for (int i = 0; i < this.levelEvaluateList.Length; i ++)
        {
            int evaluate = System.Int32.Parse(this.levelEvaluateList[i]);
            if (value >= evaluate)
            {
                this.levelStarLevel ++;
            }
        }
        
        if (this.levelStarLevel <= 0)
        {
            this.levelStarLevel = 1;
        }
        
        if (this.levelStarLevel >= 3)
        {
            this.levelStarLevel = 3;
        }
    }

    /// <summary>
    /// Three thresholds stored as text and parsed on every use. A null or non-numeric entry makes
    /// Int32.Parse throw.
    /// </summary>
    public string[] levelEvaluateList
    {
        get;
        set;
    }
        
    /// <summary>
    /// Grades by curMissionID alone. Times are curGameTime less 3 seconds, truncated to whole
    /// seconds.
    /// </summary>
    public void DetectionStarLevelAndPerformance()
    {
        switch (this.curMissionID)
        {
			case (int)MissionType.Securicar:
                this.DetectionStarLevelGreater(securicarCoinTotality);

                this.levelPerformance = securicarCoinTotality.ToString();
                this.levelPerAdd = "g";
                this.bestRecord = securicarCoinTotality;
                break;

			case (int)MissionType.Checkpoint:
                // If the run took longer than the first threshold, that threshold is raised to the
                // run time, which still earns one star. Thresholds {100, 90, 75} and a 130 s run
                // become {130, 90, 75}.
                int checkPointTime = (int)(brain.curGameTime - 3.0f);
                int needTime = System.Int32.Parse(this.levelEvaluateList[0]);
                if (checkPointTime > needTime)
                {
                    this.levelEvaluateList[0] = checkPointTime.ToString();
                }
                this.DetectionStarLevelLess(checkPointTime);

                this.levelPerformance = checkPointTime.ToString();
                this.levelPerAdd = "s";
                this.bestRecord = checkPointTime;
                break;

			case (int)MissionType.LimitCollider:
                this.DetectionStarLevelLess(astrictColliderCount);

                this.levelPerformance = astrictColliderCount.ToString();
                this.levelPerAdd = "次";
                this.bestRecord = astrictColliderCount;
                break;

			case (int)MissionType.LimitHp:
			case (int)MissionType.LiveGame:
                // The grade uses the current HP, truncated.
                int curTime = (int)(brain.carContorl.carHp);
                this.DetectionStarLevelGreater(curTime);

                this.levelPerformance = curTime.ToString();
                this.levelPerAdd = "hp";
                break;

			// The shown performance is limited to the first threshold. Thresholds {100, 90, 75}
			// and a 130 s run show 100, while bestRecord keeps 130.
			default:
                int time = (int)(brain.curGameTime - 3.0f);
                this.DetectionStarLevelLess(time);

                int OK_time = time;
                if (time > System.Int32.Parse(this.levelEvaluateList[0]))
                {
                    OK_time = System.Int32.Parse(this.levelEvaluateList[0]);
                }

                this.levelPerformance = OK_time.ToString();
                this.levelPerAdd = "s";
                this.bestRecord = time;
                break;
        }
    }

    /// <summary>
    /// Derives three thresholds from one config value for each type, truncating each product to
    /// int.
    /// </summary>
    public void InitPassLevelEvaluate(int type, int value)
    {
        switch (type)
        {
		// The thresholds fall from the full value, and the third is 80 percent: 120 gives 96.
		case (int)MissionType.GetFirst:
                this.levelEvaluateList[0] = value.ToString();
                this.levelEvaluateList[1] = ((int)(value * 0.9f)).ToString();
                this.levelEvaluateList[2] = ((int)(value * 0.8f)).ToString();
                break;

			// Thresholds rise, to suit higher-is-better grading of the money kept: 1000 gives 600,
			// 750 and 850.
			case (int)MissionType.Securicar:
                this.levelEvaluateList[0] = ((int)(value * 0.6f)).ToString();
                this.levelEvaluateList[1] = ((int)(value * 0.75f)).ToString();
                this.levelEvaluateList[2] = ((int)(value * 0.85f)).ToString();
                break;

			case (int)MissionType.LimitHp:
			case (int)MissionType.LiveGame:
                this.levelEvaluateList[0] = value.ToString();
                // HP thresholds: 100% then 80% then 40%. For example, 200 gives 200/160/80.
                // Grading uses the greater-or-equal rule.
                this.levelEvaluateList[1] = ((int)(value * 0.8f)).ToString();
                this.levelEvaluateList[2] = ((int)(value * 0.4f)).ToString();
                break;

			// Falling thresholds for lower-is-better grading of collisions: 10 gives 10, 6 and 3.
			case (int)MissionType.LimitCollider:
                this.levelEvaluateList[0] = value.ToString();
                this.levelEvaluateList[1] = ((int)(value * 0.6f)).ToString();
                this.levelEvaluateList[2] = ((int)(value * 0.3f)).ToString();
                break;


            // The second threshold is 90 percent and the third 75 percent of the value, truncated:
            // 200 gives 150 as the third.
            default:
                this.levelEvaluateList[0] = value.ToString();
                this.levelEvaluateList[1] = ((int)(value * 0.9f)).ToString();
                this.levelEvaluateList[2] = ((int)(value * 0.75f)).ToString();
                break;
        }
    }

    /// <summary>
    /// StaticInfo.IsFirstPassLevel chooses between the level's first-clear and repeat reward bags.
    /// </summary>
    public string GetRewardBagID()
    {
        if (StaticInfo.IsFirstPassLevel)
        {
            return this.modelLevelData.FirstRewardBagID;
        }
        else
        {
            return this.modelLevelData.ResetRewardBagID;
        }
    }
    #endregion

	#region 小地图
	private void CreateGetFirstMap()
	{
		if (brain.map == null)
		{
			brain.map = new LitterMap();
			brain.map.CreateMap(brain.uiLogic.GamingPanel, brain.endPointPos, getFirstAICount + 1);

			brain.carLitterMapSpeed = new CarControl[getFirstAICount + 1];
			brain.carLitterMapSpeed[0] = brain.carContorl;

			int index = 1;
			for (int i = 0; i < brain.carLists.Count; i++)
			{
				if (brain.carLists[i].carType == CarControl.CarType.AINPC)
				{
					brain.carLitterMapSpeed[index] = brain.carLists[i];
					index++;
				}
			}
		}
	}

	/// <summary>
	/// Creates the mini map only when brain has none, with the given length and the player as the
	/// only tracked car. A later mission cannot resize it.
	/// </summary>
	private void CreateCheckPointMap(float distance)
	{
		if (brain.map == null)
		{
			brain.map = new LitterMap();
			brain.map.CreateMap(brain.uiLogic.GamingPanel, distance, 1);

			brain.carLitterMapSpeed = new CarControl[1];
			brain.carLitterMapSpeed[0] = brain.carContorl;
		}
	}

	/// <summary>
	/// Same as CreateCheckPointMap, but the length is brain.endPointPos, so that value must be set
	/// before the call.
	/// </summary>
	public void CreateLitterMap()
	{
		if (brain.map == null)
		{
			brain.map = new LitterMap();
			brain.map.CreateMap(brain.uiLogic.GamingPanel, brain.endPointPos, 1);

			brain.carLitterMapSpeed = new CarControl[1];
			brain.carLitterMapSpeed[0] = brain.carContorl;
		}
	}
	#endregion

	/// <summary>
	/// Mission type IDs as they arrive in missType and as the config uses them. Every switch here
	/// compares them as ints, so changing a number changes which behaviour a configured type gets.
	/// </summary>
	public enum MissionType
	{
		TimeLimit = 1, 
		GetFirst = 2,
		Securicar = 3,
		InSky = 4,
		LimitHp = 5,
		Killer = 6,
		KillerTarget = 7,
		Collider = 8,
		ColliderTarget = 9,
		LimitCollider = 10,
		LiveGame = 11,
		Checkpoint = 12,
		CheckpointSpeed = 13,
		ThrillingOvertake = 14,
		ComboOvertake = 15,
		ComboKiller = 16,
		LimitBar = 17,
		PickEndProp = 18,
		PickTimeProp = 19,
		LimitPickGoods = 20,
		LimitTimeScore = 21,
		LimitEndScore = 22,
		AloneBoss = 23,
		Konckout = 24,
		Team = 25,
		DisposeAlarm = 26,
		Emergency = 27,
		Viaduct = 28,
	}

	/// <summary>
	/// Snapshot of limitTime taken by the Init helpers before the countdown starts.
	/// </summary>
	private float showLimitTime;
	/// <summary>
	/// End distance shown in the TimeLimit label.
	/// </summary>
	private float showLimitDis;
	private int configMaxOvertake;
	private int getFirstNum;

	private int killCount;
	private int killCountTotality;
	/// <summary>
	/// End model for Killer: 0 is timed and must be met before limitTime runs out, while 1 is
	/// distance based and ends at brain.endPointPos. The other end model fields follow the same
	/// scheme.
	/// </summary>
	private int killEndModel;
	private int specificKillEndModel;
	private int gatherEndModel;

	/// <summary>
	/// Per-checkpoint arrays indexed by checkPoinEveryID. Each non-null one needs
	/// checkPointCountTotality entries.
	/// </summary>
	private float[] checkPointEveryTime;
	private float[] checkPointEveryDistance;
	/// <summary>
	/// A negative value turns the deceleration-zone limit off.
	/// </summary>
	private int checkPointMaxEnterDecelerationCount;
	/// <summary>
	/// Minimum speed at the current checkpoint, truncated to int from checkPointEverySpeed.
	/// </summary>
	private int checkPointShowKM;
	private float[] checkPointEverySpeed;

	private int astrictColliderCount;
	private int astrictColliderCountTotality;

	private int overtakeBackCount;
	private int overtakeBackCountTotality;
	private float overtakePassDistance;
	private int overtakePassEndModel;

	/// <summary>
	/// Absolute z at which the next plane is triggered.
	/// </summary>
	private float curLivePlaneDis;
	private float livePlaneDis;
	private float livePlaneAtk;
	private float livePlaneNextGGDis;
	private float livePlaneIFDis;
	private int livePlaneFireCount;
	private float liveRemainHp;
	private int confMaxHurtByPlane;
	private ChallengePlaneContor curLivePlane;
	private float liveShowDis;
	/// <summary>
	/// True while a plane is active and the trigger point follows the car; false while waiting to
	/// reach the trigger point.
	/// </summary>
	private bool isCreateLivePlane;

	private int[] pickCreateNpcID;
	private int[] pickCreatePropID;
	/// <summary>
	/// Amount taken from the pickup count per NPC, indexed by NpcSignID.
	/// </summary>
	private int[] pickDropCount;
	private int pickTimePropCount;
	private int maxPickTimePropCount;
	private string pickTimeShowProp;
	private int pickEndPropCount;
	private int maxPickEndPropCount;
	private float pickEndPropSpeed;
	private string pickEndShowProp;

	private int comboOvertakeCount;
	/// <summary>
	/// Best combo streak reached; unlike comboOvertakeCount it is never set back to 0.
	/// </summary>
	private int showComboOvertake;
	private int maxComboOvertakeCount;
	/// <summary>
	/// Seconds left in the current combo window; a new overtake resets it to comboCovertakeTime.
	/// </summary>
	private float curComboCovertakeTime;
	private int comboOvertakeEndModel;
	/// <summary>
	/// NPC types that count for ComboOvertake, where a 0 entry matches any type.
	/// </summary>
	private int[] ComboOvertakeNpcTypeID;

	private int limitBarCount;
	private int maxLimitBarCount;

	private int comboKillCount;
	private int showComboKill;
	private int maxComboKillCount;
	private float curComboKillTime;

	/// <summary>
	/// Config row of the running knockout race; null disables both its logic and its setup.
	/// </summary>
	private ModelKonckout konckoutModel;
	private int curKonckoutCheckPointCount;
	private float curKonckoutCheckPointDistance;
	private int checkPointIndex;
	private float curKonckoutLastCheckPointDistance;
	/// <summary>
	/// Number of checkpoints already used for elimination. RemoveLastCarLogic starts its scan after
	/// them.
	/// </summary>
	private int orgionCheckPoint;
	/// <summary>
	/// One flag per checkpoint, set once any car reaches it.
	/// </summary>
	private bool[] isPassCheckPointArray;
	/// <summary>
	/// Set when the player is the car picked for elimination while other cars remain; it ends the
	/// race.
	/// </summary>
	private bool isPlayerWin;

	private ModelTeam teamModel;

	private ModelDisposeAlarm disposeAlarmModel;
	/// <summary>
	/// Next police spawn entry. It advances by one for each spawn.
	/// </summary>
	private int createAlarmDistanceIndex;

	private ModelEmergency emergencyModel;
	/// <summary>
	/// Next ambulance spawn entry. It can advance several times in one pass.
	/// </summary>
	private int checkOrigionIndex;

	private ModelViaduct viaductModel;

	/// <summary>
	/// Keeps the boss loss panel from opening more than once.
	/// </summary>
	private bool isCreateEndUI;

	private int maxScore;

	/// <summary>
	/// Label lines still to be added. InitMissionConnect sets it to missionCount, and each
	/// SetMissLabText call that adds a line lowers it by one.
	/// </summary>
	private int maxMissionLabText;

    /// <summary>
    /// A float, so fractional distance gains add up, while the label shows it truncated.
    /// </summary>
    private float curScore;
    /// <summary>
    /// Score values copied from the ModelAddScore row for the callers of AddScore.
    /// </summary>
    public int addKillScore;
    public int addPutScore;
    public int addMeterScore;
    public int addOvertakeScore;
}
