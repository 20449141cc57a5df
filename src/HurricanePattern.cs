/*
 * Runs a race mode that starts the player and networked rivals on a five-slot grid and ranks them
 * as they go. Init places the cars, then sets up the countdown, the UI and the road builder.
 * Update then advances the game clock, ranking, road building and account updates each frame while
 * play is active. Each car's position is recorded once when it first passes the end point. Results
 * go to the server as fire-and-forget socket messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HurricanePattern : GamePattern, INetworkProcessor
{
	[HideInInspector]
	private bool isEnabled = true;

	private UIDialogBehaviour uiDialog;

	private PatternRandCreateRoad patternRandCreateRoad;

	private RankingAccountManager accountManager;

	private ModelHurricane modelHurricane;

	private float gameTime;

	private List<float> npcRandPosZ;

	private List<int> npcRandPosX;

	private int playerRankCount;

	private Dictionary<CarControl, int> saveRankNumList;

	public bool Enabled
	{
		get
		{
			return this.isEnabled;
		}
		set
		{
			this.isEnabled = value;
		}
	}

	/// <summary>
	/// Claims exactly two command codes by returning true for them and false for any other code. It
	/// reads only the header command, not the payload.
	/// </summary>
	public bool Process(CSocketMsg msg)
	{
		bool result;
		short cmd = msg.Header.Cmd;
		if (cmd != 2923)
		{
			if (cmd != 2902)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// The order of these calls matters. CreateCar must run first so the player exists and
	/// playerRankCount is final. CreatePlayerCallBack then builds patternRandCreateRoad and sets
	/// endPointPos, which the two CreateRoadLogic calls and RankLogic both rely on.
	/// </summary>
	public void Init(Brain brain, CreateRoad createRoad)
	{
		this.modelHurricane = StaticInfo.ModelHurricane[0];
		this.brain = brain;
		this.accountManager = new RankingAccountManager();
		this.accountManager.SetBrain(this.brain);
		this.accountManager.SetAwardArray(this.modelHurricane.AwardBagId);
		this.CreateCar();
		this.CreatePlayerCallBack();
		brain.InitCreateNpcData(StaticInfo.SelectLevelIndex.ToString());
		this.RankLogic();
		this.patternRandCreateRoad.CreateRoadLogic();
		this.patternRandCreateRoad.CreateRoadLogic();
	}

	/// <summary>
	/// Waits 5 seconds, then starts the start animation. It runs as a coroutine on the Brain,
	/// started from CreatePlayerCallBack.
	/// </summary>
	private IEnumerator IStar321()
	{
		yield return new WaitForSeconds(5f);
		this.brain.uiLogic.infoUIManage.MyGamingBegin.PlayStart();
		yield break;
	}

	/// <summary>
	/// Nothing advances while the game is paused or before operation begins. Once the game ends the
	/// clock and object spawning stop, but ranking, road building and account updates keep running.
	/// </summary>
	public void Update()
	{
		if (!StaticInfo.IsPauseGame)
		{
			if (StaticInfo.IsBeginOperationStatus && this.brain.isOperationGame)
			{
				if (!this.brain.isGameEnd)
				{
					this.gameTime += Time.deltaTime;
					this.brain.uiLogic.infoUIManage.SetTime(this.gameTime);
					this.brain.createObj.HurricanePatternCreateObj();
				}
				// Ranking is recomputed only on even frames.
				if (Time.frameCount % 2 == 0)
				{
					this.RankLogic();
				}
				if (this.patternRandCreateRoad != null)
				{
					this.patternRandCreateRoad.CreateRoadLogic();
				}
				this.accountManager.Update();
			}
		}
	}

	/// <summary>
	/// Sorts rankingCarList by its elements' own ordering and reads each car's place as its index
	/// plus one. The player's place goes to playerRankNum and the ranking title. Any car whose z
	/// has reached endPointPos has its current place saved.
	/// </summary>
	private void RankLogic()
	{
		if (StaticInfo.brain.carContorl != null)
		{
			if (this.brain.rankingCarList.Count > 1)
			{
				this.brain.rankingCarList.Sort();
				for (int i = 0; i < this.brain.rankingCarList.Count; i++)
				{
					if (this.brain.rankingCarList[i].Equals(this.brain.carContorl.carRanking))
					{
						this.brain.playerRankNum = i + 1;
						if (this.brain.uiLogic.infoUIManage.RankingTitle != null)
						{
							this.brain.uiLogic.infoUIManage.RankingTitle.SetMyRank(this.brain.playerRankNum);
						}
					}
					if (this.brain.rankingCarList[i] != null)
					{
						if (this.brain.rankingCarList[i] != null)
						{
							if (this.brain.rankingCarList[i].carControl != null)
							{
								if (this.brain.rankingCarList[i].carControl.transform.position.z >= this.brain.endPointPos)
								{
									this.SetSaveRankNum(this.brain.rankingCarList[i].carControl, i + 1);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds five paired start slots, where lane i goes with the i-th z offset. The player takes a
	/// random slot, and each rival then takes a random slot from those left. For example, if the
	/// player rolls slot 2, it starts in lane 2 at z 1, and four slots remain.
	/// </summary>
	private void CreateCar()
	{
		this.npcRandPosZ = new List<float>();
		this.npcRandPosZ.Add(7f);
		this.npcRandPosZ.Add(4f);
		this.npcRandPosZ.Add(1f);
		this.npcRandPosZ.Add(-2f);
		this.npcRandPosZ.Add(-5f);
		this.npcRandPosX = new List<int>();
		for (int i = 0; i < 5; i++)
		{
			this.npcRandPosX.Add(i);
		}
		// Random.Range with ints excludes the upper bound, so slot is a valid index into the
		// remaining slots.
		int slot = UnityEngine.Random.Range(0, this.npcRandPosZ.Count);
		this.brain.CreatePlayer(this.npcRandPosX[slot], this.npcRandPosZ[slot]);
		this.brain.carContorl.isExecuteBegin321 = true;
		this.accountManager.SetCarControl(this.brain.carContorl);
		this.npcRandPosX.RemoveAt(slot);
		this.npcRandPosZ.RemoveAt(slot);
		this.playerRankCount++;
		// The speedRespone rank at index 2 gets no NPC. Every other rank spawns one.
		SpeedRespone speedRespone = UndergroundMatchingManager.speedRespone;
		if (speedRespone != null)
		{
			for (int i = 0; i < speedRespone.ranks.Count; i++)
			{
				if (i != 2)
				{
					slot = UnityEngine.Random.Range(0, this.npcRandPosZ.Count);
					// A rank with no base info, or with uid "-1", gets a generated car. Its stats
					// are copied from the player's car, and it gets a random skin from 0 to 2.
					if (speedRespone.ranks[i].baseInfo == null || speedRespone.ranks[i].uid == "-1")
					{
						speedRespone.ranks[i].baseInfo = new UserBaseInfo();
						speedRespone.ranks[i].baseInfo.userPcar = new UserPcar();
						UserPcar userPcar = speedRespone.ranks[i].baseInfo.userPcar;
						userPcar.CarSkinID = UnityEngine.Random.Range(0, 3);
						userPcar.currentDefense = this.brain.carContorl.def;
						userPcar.currentSpeed = this.brain.carContorl.maxSpeed;
						userPcar.currentAcc = this.brain.carContorl.acceleration;
						userPcar.currentHP = this.brain.carContorl.carMaxHp;
						userPcar.Controllability = this.brain.carContorl.wheelSpeed;
						speedRespone.ranks[i].baseInfo.userGirl = new UserGirl();
						speedRespone.ranks[i].baseInfo.userWeapon = StaticInfo.Setting.pn.userWeaponObj;
					}
					NpcControl npcControl = this.brain.CreateAINPC(i, speedRespone.ranks[i].baseInfo.userPcar, this.npcRandPosX[slot], this.npcRandPosZ[slot], speedRespone.ranks[i].name, false);
					npcControl.InitEquipGirl(speedRespone.ranks[i].baseInfo.userGirl);
					npcControl.InitWeaponProperty(speedRespone.ranks[i].baseInfo.userWeapon);
					this.accountManager.SetNpcCarControl(npcControl, false);
					this.playerRankCount++;
					this.npcRandPosX.RemoveAt(slot);
					this.npcRandPosZ.RemoveAt(slot);
				}
			}
		}
	}

	/// <summary>
	/// Sets up the race after the cars exist. The player's rank starts at the total car count, so
	/// the player is shown last until RankLogic runs. Operation stays off until the countdown flow
	/// turns it on.
	/// </summary>
	private void CreatePlayerCallBack()
	{
		this.brain.StartCoroutine(this.IStar321());
		this.brain.uiLogic.infoUIManage.OpenTime(true);
		this.brain.uiLogic.infoUIManage.MyGamingBegin.SetInActiveTask();
		StaticInfo.IsBeginEffectCamera = true;
		StaticInfo.IsBeginOperationStatus = false;
		this.brain.CreateOriginPoint(5f);
		this.brain.playerRankNum = this.playerRankCount;
		this.brain.uiLogic.infoUIManage.OpenRanking(this.playerRankCount);
		this.patternRandCreateRoad = new PatternRandCreateRoad(this.brain);
		this.brain.endPointPos = this.modelHurricane.EndPosition;
	}

	/// <summary>
	/// Returns null until CreatePlayerCallBack has created the road builder.
	/// </summary>
	public string RoadRand()
	{
		string result;
		if (this.patternRandCreateRoad != null)
		{
			result = this.patternRandCreateRoad.RoadRand();
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Keeps only the first place recorded for each car. A car that changes place after crossing
	/// the end point keeps its original number.
	/// </summary>
	private void SetSaveRankNum(CarControl car, int num)
	{
		if (this.saveRankNumList == null)
		{
			this.saveRankNumList = new Dictionary<CarControl, int>();
		}
		if (!this.saveRankNumList.ContainsKey(car))
		{
			this.saveRankNumList.Add(car, num);
		}
	}

	/// <summary>
	/// Uploads a zero score for the current user to both the hurricane and arena endpoints.
	/// </summary>
	private void EndGame()
	{
		NetworkMono.StartWait();
		NetworkMono.CloseWait();
		this.UpLoadingHurricane(StaticInfo.Setting.Uid, 0.0, 1, null);
		this.UpLoadingArena(StaticInfo.Setting.Uid, 0.0, string.Empty, false, null);
	}

	private void CallBack(short cmd, NetState code, object data)
	{
	}

	/// <summary>
	/// Returns true as soon as the message is handed to the socket. It does not wait for a reply or
	/// report a failure.
	/// </summary>
	public bool UpLoadingArena(string uid, double score, string taid, bool success, string playLog = null)
	{
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPLOADINGARENA, new ArenaRequest
		{
			uid = uid,
			score = score,
			taid = taid,
			success = success,
			arenaPlay = playLog
		});
		return true;
	}

	/// <summary>
	/// Like UpLoadingArena, this returns true right after sending, whatever the outcome.
	/// </summary>
	public bool UpLoadingHurricane(string uid, double score, int num, string underPlay = null)
	{
		CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPLOADINGHURRICANE, new SpeddRequest
		{
			uid = uid,
			score = score,
			num = num,
			underPlay = underPlay
		});
		return true;
	}
}
