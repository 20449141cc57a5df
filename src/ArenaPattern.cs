/*
 * Runs a one-on-one arena race between the player's car and an AI car built from the opponent in
 * ArenaConfig.ArenaPlayerInfo. Init registers for socket messages, takes the first arena model and
 * creates both cars, then sets up the countdown, timer, score holder, road generator and mini map;
 * Update reads these fields, so Init must come first. On each active frame Update counts the timer
 * down, refreshes score and rank and tests the end conditions; once they hold, Account picks the
 * winner, computes the final score and uploads it. Process turns the server's reply into an
 * account model and loads the end panel, which unregisters this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ArenaPattern : GamePattern, INetworkProcessor
{
    private UIDialogBehaviour uiDialog;

    private CarControl carControl;

    private CarControl otherCarControl;

    /// <summary>
    /// Seconds left in the match; starts at modelArena.WinTime and is clamped at 0 by ShowTime.
    /// </summary>
    private float curGameTime = 0;

    public ModelArena modelArena;

    private bool isAddHPOnCheckPoint = false;

    private bool isAddScoreOnCheckPoint = false;

    private float curCheckPointDis = 0;

    private PatternRandCreateRoad patternRandCreateRoad;

    private bool isGameWin = false;

    private bool isCalculateScore = true;

    /// <summary>
    /// Opponent's nickname, set only when CheckIsAccount ends the match because the opponent's car
    /// died; a non-empty value selects the SetWinAccount overload that shows a name.
    /// </summary>
    private string killName = "";

    /// <summary>
    /// Holds the running score read by ShowScore and Account; the same object is stored on the
    /// player's car as carControl.arenaPatternData.
    /// </summary>
    private CarArenaModeData patternData;

    /// <summary>
    /// Final score sent to the server: the raw running score on a loss, or the result of
    /// CalculateLastScore on a win.
    /// </summary>
    private float lastScore = 0;

    #region IGameModel 成员
    public ArenaPattern() : base() { }

    public bool Enabled
    {
        get
        {
            return true;
        }
        set
        {

        }
    }

    /// <summary>
    /// Handles only CMD_UPLOADINGARENA and returns false for any other command. A result code of 0
    /// means success: the rank before and after, a defense score with negative values turned into
    /// 0, and gold and diamond awards under keys "1" and "2" go into the model shown by the end
    /// panel; any other code goes to the offline error handler.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        switch (msg.Header.Cmd)
        {
            case CMD.CMD_UPLOADINGARENA:
                {
                    ArenaRespone arenaRespone = msg.ToObject<ArenaRespone>();
                    if (arenaRespone.result.result == 0)
                    {
                        ArenaAccountModel accountModel = null;
                        accountModel = new ArenaAccountModel();
                        Debug.LogError("sr.rank.number " + arenaRespone.rank.number + " " + arenaRespone.oldRank);
                        accountModel.afterRanking = arenaRespone.rank.number;
                        accountModel.beforeRanking = arenaRespone.oldRank;
                        float score = 0f;
                        if (arenaRespone.score <= 0f)
                        {
                            score = 0f;
                        }
                        else
                        {
                            score = (float)arenaRespone.score;
                        }
                        accountModel.defense = score;
                        accountModel.AddAward(1 + "", arenaRespone.gold);
                        accountModel.AddAward(2 + "", arenaRespone.diamond);
                        CreateEndPanel(this.isGameWin, this.killName, accountModel);
                    }
                    else
                    {
                        OfflineMsgManager.Instance.DoOtherErrorResult(arenaRespone.result.result);
                    } return true;
                }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// The arena model is read before CreateCar and CreatePlayerCallBack because they use its
    /// WinTime and WinDistance.
    /// </summary>
    public void Init(Brain brain, CreateRoad createRoad)
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        modelArena = StaticInfo.ModelArena[0];
        this.brain = brain;
        CreateCar();
        CreatePlayerCallBack();
    }

    void Test()
    {
        if (Input.GetKey(KeyCode.K))
        {
            otherCarControl.carStatus.curStatus = (int)CarStatus.status.Die;
        }
    }

    /// <summary>
    /// Does nothing while paused or before operation starts. After the match ends, only the road
    /// generator keeps running.
    /// </summary>
    public void Update()
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }
        if (!StaticInfo.IsBeginOperationStatus || !brain.isOperationGame)
        {
            return;
        }

        if (!brain.isGameEnd)
        {
            brain.SmallMapLogic();
            curCheckPointDis += brain.carContorl.moveSpeedS;
            brain.createObj.ArenaPatternCreateObj();
            ShowScore();
            ShowTime();
            // Account sets brain.isGameEnd, so this block and the upload run only once per match.
            if (CheckIsAccount())
            {
                Account();
            }
            // On every fifth frame the ranking list is sorted and the player's 1-based index
            // becomes the shown rank; the return after finding it also skips the road step below
            // for that frame.
            if (Time.frameCount % 5 == 0 && brain.rankingCarList.Count > 1)
            {
                brain.rankingCarList.Sort();
                for (int i = 0; i < brain.rankingCarList.Count; i++)
                {
                    if (brain.rankingCarList[i].Equals(brain.carContorl.carRanking))
                    {
                        brain.playerRankNum = i + 1;
                        if (brain.uiLogic.infoUIManage.RankingTitle != null)
                        {
                            brain.uiLogic.infoUIManage.RankingTitle.SetMyRank(brain.playerRankNum);
                        }
                        return;
                    }
                }
            }
        }

        if (patternRandCreateRoad != null)
        {
            patternRandCreateRoad.CreateRoadLogic();
        }
    }

    void CreateCar()
    {
        //创建我的车辆
        int pos = UnityEngine.Random.Range(2, 4);
        brain.CreatePlayer(pos, 0);
        brain.carContorl.isExecuteBegin321 = true;
        //创建对手车辆
        NpcControl npcOtherCarControl = brain.CreateAINPC(0, ArenaConfig.ArenaPlayerInfo.userPcar, (pos == 2 ? 3 : 2), 0, ArenaConfig.ArenaPlayerInfo.user.nickName, true);
        npcOtherCarControl.InitEquipGirl(ArenaConfig.ArenaPlayerInfo.userGirl);
        npcOtherCarControl.InitWeaponProperty(ArenaConfig.ArenaPlayerInfo.userWeapon);
        otherCarControl = npcOtherCarControl;
    }
    void CreatePlayerCallBack()
    {
        brain.StartCoroutine(IStar321());
        brain.uiLogic.infoUIManage.OpenTime(true);
        brain.uiLogic.infoUIManage.MyGamingBegin.SetInActiveTask();
        StaticInfo.IsBeginEffectCamera = true;
        // Update stays idle while this flag is false.
        StaticInfo.IsBeginOperationStatus = false;
        brain.CreateOriginPoint(5f);
        brain.playerRankNum = 2;
        brain.uiLogic.infoUIManage.OpenRanking(brain.playerRankNum);
        InitShowTime();
        // carControl is taken from brain here, so CreateCar must have run first; the new
        // CarArenaModeData becomes the shared score holder.
        carControl = brain.carContorl;
        carControl.arenaPatternData = new CarArenaModeData(this, brain.uiLogic, carControl);
        patternData = carControl.arenaPatternData;
        patternRandCreateRoad = new PatternRandCreateRoad(brain);
        patternRandCreateRoad.CreateRoadLogic();
        patternRandCreateRoad.CreateRoadLogic();

        brain.InitCreateNpcData(StaticInfo.SelectLevelIndex.ToString());
        // Must be set before CreateLitterMap, which draws the guide map up to this distance;
        // CheckIsAccount also compares both cars' z positions against it.
        brain.endPointPos = modelArena.WinDistance;
        CreateLitterMap();
    }

    /// <summary>
    /// Waits 5 seconds of scaled game time, then plays the start animation.
    /// </summary>
    System.Collections.IEnumerator IStar321()
    {
        yield return new WaitForSeconds(5f);
        brain.uiLogic.infoUIManage.MyGamingBegin.PlayStart();
    }

    public void CreateLitterMap()
    {
        brain.map = new LitterMap();
        brain.map.CreateGuideMap(brain.uiLogic.GamingPanel, brain.endPointPos, 1);
        brain.carLitterMapSpeed = new CarControl[1];
        brain.carLitterMapSpeed[0] = brain.carContorl;
    }

    void InitShowTime()
    {
        curGameTime = modelArena.WinTime;
        brain.uiLogic.infoUIManage.SetTime(curGameTime);
    }

    /// <summary>
    /// Subtracts the frame time from the remaining time. Example: with WinTime 90, after 90 seconds
    /// of frames the value reaches 0 and stays there, which ends the match in CheckIsAccount.
    /// </summary>
    void ShowTime()
    {
        curGameTime -= Time.deltaTime;
        if (curGameTime <= 0)
        {
            curGameTime = 0;
        }
        brain.uiLogic.infoUIManage.SetTime(curGameTime);
    }

    void AddCarHp()
    {
        if (isAddHPOnCheckPoint)
        {
        }
    }

    void AddScore()
    {
        if (isAddScoreOnCheckPoint && patternData != null)
        {
        }
    }

    void UpdateCheckPoint()
    {
    }

    /// <summary>
    /// Returns null until CreatePlayerCallBack has created the road generator.
    /// </summary>
    public string RoadRand()
    {
        if (patternRandCreateRoad != null)
        {
            return patternRandCreateRoad.RoadRand();
        }
        return null;
    }

    #region 结算相关
    /// <summary>
    /// 检查是否结算
    /// </summary>
    bool CheckIsAccount()
    {
        // The tests run in order and stop at the first match, so killName is set only when neither
        // car has reached endPointPos, time remains and the player's car is alive. Example: if the
        // player crosses the finish in the same frame the opponent dies, true is returned at the
        // first position test and killName stays empty.
        if (otherCarControl == null)
        {
            return false;
        }
        if (carControl == null)
        {
            return false;
        }
        if (carControl.transform.position.z >= brain.endPointPos)
        {
            return true;
        }
        if (otherCarControl.transform.position.z >= brain.endPointPos)
        {
            return true;
        }
        if (curGameTime <= 0)
        {
            return true;
        }
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            return true;
        }
        if (otherCarControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            killName = ArenaConfig.ArenaPlayerInfo.user.nickName;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The player wins if the opponent's car is dead; otherwise, if the player's car is alive and
    /// the timer has not gone above WinTime, the player wins by being at or ahead of the opponent's
    /// z position, so a tie goes to the player. A dead player facing a live opponent loses. On a
    /// win the base award is WinIntegral when the challenged score is above the player's, else
    /// WinIntegralChallengeAfter, and the player's buttons are locked while the car slows.
    /// </summary>
    void Account()
    {
        brain.isGameEnd = true;
        Time.timeScale = 1;
        if (otherCarControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            this.isGameWin = true;
        }
        if (!isGameWin
            && carControl.carStatus.curStatus != (int)CarStatus.status.Die
            && curGameTime <= modelArena.WinTime)
        {
            if (carControl.transform.position.z >= otherCarControl.transform.position.z)
            {
                isGameWin = true;
            }
        }

        brain.rankingCarList.Sort();
        if (isGameWin)
        {
            float playerWinIntegral = 0;
            if (ArenaConfig.currentChallengeScore > ArenaConfig.currentPlayerScore)
            {
                playerWinIntegral = this.modelArena.WinIntegral;
            }
            else
            {
                playerWinIntegral = this.modelArena.WinIntegralChallengeAfter;
            }
            CalculateLastScore(patternData.GetScore(), playerWinIntegral);
            carControl.isLockBtn = true;
            carControl.isOpenDecelerate = true;
        }
        else
        {
            lastScore = patternData.GetScore();
        }
        UploadInfo(StaticInfo.Setting.Uid, lastScore, ArenaConfig.ArenaPlayerInfo.user.uid, isGameWin);
    }

    /// <summary>
    /// Negative running scores count as 0. A time bonus of ceil(min(50, 5000 / elapsed − 40)) is
    /// added, where elapsed is WinTime minus the remaining time: 50 s gives 60, capped to 50; 125 s
    /// gives 0; 200 s gives −15, so a slow win lowers the score. The award rises by a tenth of the
    /// score gap, kept between 0 and 5: a gap of 30 adds 3, 80 adds 5, a negative gap adds 0.
    /// </summary>
    void CalculateLastScore( float score, float winScore)
    {
        if (score < 0)
        {
            score = 0;
        }
        if (isCalculateScore)
        {
            score += Mathf.CeilToInt(Mathf.Min(50f, (5000f / ((float)(this.modelArena.WinTime - this.curGameTime))) - 40f));
            float scoreGap = (float)(ArenaConfig.currentChallengeScore - ArenaConfig.currentPlayerScore);
            float bonus = Mathf.Max(0f, Mathf.Min(5f, scoreGap / 10f));
            winScore += bonus;
        }
        lastScore = score + winScore;
    }

    void ShowScore()
    {
        brain.uiLogic.infoUIManage.setJJC(true, patternData.GetScore().ToString());
    }

    public void KillNpcAddScore()
    {
    }
    #endregion

    /// <summary>
    /// The car's game log must be an ArenaPlay, or the cast throws. The log keeps the score
    /// truncated to an int, while the request carries the double value; taid is the opponent's uid.
    /// </summary>
    void UploadInfo(string uid, double score, string taid, bool success)
    {
        ArenaPlay playlog = (ArenaPlay)carControl.gamelog;
        playlog.enemy_role_id = ArenaConfig.ArenaPlayerInfo.user.uid;
        playlog.score = (int)score;
        playlog.result = success ? 1 : 0;
        UpLoadingArena(uid, score, taid, success, carControl.brain.P2Log());
    }

    void response(short cmd, NetState code, object data)
    {
        NetworkMono.CloseWait();
        if (code == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_UPLOADINGARENA:
                    {
                        ArenaRespone arenaRespone = (ArenaRespone)data;
                        ArenaAccountModel accountModel = null;
                        if (isGameWin)
                        {
                            accountModel = new ArenaAccountModel();
                            Debug.LogError("sr.rank.number " + arenaRespone.rank.number + " " + arenaRespone.oldRank);
                            accountModel.afterRanking = arenaRespone.rank.number;
                            accountModel.beforeRanking = arenaRespone.oldRank;
                            accountModel.defense = lastScore;
                            accountModel.AddAward(1 + "", arenaRespone.gold);
                            accountModel.AddAward(2 + "", arenaRespone.diamond);
                        }
                        CreateEndPanel(this.isGameWin, this.killName, accountModel);
                    } break;
            }
        }
        else
        { }
    }

    /// <summary>
    /// Hides the gaming panel and loads the end panel asynchronously. Unregistering happens inside
    /// the load callback, even when loading yields null, so this object stays registered until
    /// loading finishes.
    /// </summary>
    public void CreateEndPanel(bool isSuccess, string killName, ArenaAccountModel model)
    {
        if (brain != null && brain.uiLogic != null)
        {
            brain.uiLogic.GamingPanel.SetActive(false);
        }
        NetWorkTool.LoadPrefab("ArenaEndPanel", (GameObject go) =>
        {
            if (go != null)
            {
                go.transform.parent = brain.uiLogic.uiPrefabsAnchor.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                ArenaEndPanelManager arenaEndPanelManager = go.GetComponent<ArenaEndPanelManager>();
                // A win with a kill name uses the overload that shows the opponent's name; every
                // loss uses SetFailAccount.
                if (isSuccess)
                {
                    if (!string.IsNullOrEmpty(killName))
                    {
                        arenaEndPanelManager.SetWinAccount(killName, model);
                    }
                    else
                    {
                        arenaEndPanelManager.SetWinAccount(model);
                    }
                }
                else
                {
                    arenaEndPanelManager.SetFailAccount(model);
                }
            }
            CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        });
    }

    /// <summary>
    /// Sends the request without waiting and always returns true; the reply comes back through
    /// Process. The secret is StaticInfo.ArenaVerify, or an empty string when that is null or
    /// empty.
    /// </summary>
    public bool UpLoadingArena(string uid, double score, string taid, bool success, string playLog = null)
    {
        ArenaRequest req = new ArenaRequest();
        req.uid = uid;
        req.score = score;
        req.taid = taid;
        req.success = success;
        req.arenaPlay = playLog;
        string secret = string.Empty;
        if (!string.IsNullOrEmpty(StaticInfo.ArenaVerify))
        {
            secret = StaticInfo.ArenaVerify;
        }
        req.secret = secret;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPLOADINGARENA, req);
        return true;
    }
}
