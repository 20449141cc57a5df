/*
 * Runs a world boss fight in which the player drives along generated road, can ask the server for
 * a revive after dying and can buy stat boosts. Init registers for socket messages, sets up the UI
 * and player car, and InitCallBack attaches BossPlayingMethod, creates the boss, applies the
 * pending StaticInfo.atkAdd once and prepares the road. Update builds road every frame, spawns
 * objects while the player lives and ends the game either after the boss dies or when the
 * world-boss end flag is raised. RoadRand supplies road names in a repeating cycle of open road
 * and tunnel runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BossPattern : GamePattern, INetworkProcessor
{
    private UIDialogBehaviour uiDialog;

    private bool isInitPlayUIMove = true;

    private CreateRoad createRoad;

    /// <summary>
    /// Segments left in the current Common or Tunnel run; ExcessiveTunnel is always a single
    /// segment and leaves this unchanged.
    /// </summary>
    private int randRoadCount = 0;
    //ExcessiveTunnel 用来构建2条隧道间的路面
    enum RandRoadType { Common, Tunnel, ExcessiveTunnel }
    private RandRoadType curRandRoadType;

    /// <summary>
    /// Road name reused for every segment of a Common run; picked anew each time a Common run
    /// starts.
    /// </summary>
    private string randRoadCommonName = string.Empty;

    /// <summary>
    /// Tells the ExcessiveTunnel segment where to go next: true leads into a Tunnel run, false back
    /// to Common.
    /// </summary>
    private bool inAndOutTunnel = true;

    private bool isInitRandRoad = true;

    /// <summary>
    /// Keeps IEndGame from being started more than once.
    /// </summary>
    private bool isEndGameStarted = false;

    //自动购买道具的var;
    //驱动力车体属性的百分比
    private float prop_1_percentage_=0;
    public float prop_1_once_=10;
    //攻击的百分比
    private float prop_2_percentage_=0;
    /// <summary>
    /// Percent of the baseline attack that each BuyProperty_2 call adds.
    /// </summary>
    public float prop_2_once_ = 10;
    /// <summary>
    /// Percent applied to the baseline acceleration, defense, max speed, max HP and wheel speed in
    /// BuyProperty_2.
    /// </summary>
    public float prop_2_attribute_once_ = 1;
    private float prop_2_attribute_all_=0;
    //购买前的属性值
    private float atkval_bef_;
    private float def_bef_;
    private float max_speed_bef_;
    private float car_max_hp_bef_;
    private float wheel_speed_bef_;
    private float acceleration_bef_;
    private bool need_sav_bef_=true;

    public BossPattern() : base() { }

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

    #region IGameModel 成员

    /// <summary>
    /// Only CMD_COPYDEAD is handled: the reply opens the revive UI and closes the wait indicator
    /// started by OpenFreeCityResurgence. Other commands return false.
    /// </summary>
    public bool Process(CSocketMsg msg)
    {
        short cmd = msg.Header.Cmd;
        switch (cmd)
        {
            case CMD.CMD_COPYDEAD:
                {
                    brain.uiLogic.CreateBossResurgenceUI();
                    NetworkMono.CloseWait();
                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// Counterpart to the registration made in Init.
    /// </summary>
    public void BossPatternUnregister()
    {
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
    }

    #endregion

    /// <summary>
    /// Sets IsBeginOperationStatus true right away, and InitCallBack turns off the begin countdown.
    /// The player must be created before InitCallBack, which reads brain.carContorl.
    /// </summary>
    public void Init(Brain brain, CreateRoad createRoad)
    {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
        this.brain = brain;
        this.createRoad = createRoad;
        StaticInfo.IsBeginOperationStatus = true;
        brain.uiLogic.infoUIManage.GamingProgress.InitNuqi();
        brain.uiLogic.infoUIManage.OpenTime(false);
        brain.uiLogic.infoUIManage.BtnManage.StrengthenGoldBtn.SetActive(true);
        brain.uiLogic.infoUIManage.BtnManage.StrengthenDiamondBtn.SetActive(true);
        brain.CreatePlayer(2, 0);
        InitCallBack();
    }

    void InitCallBack()
    {
        BossPlayingMethod carBossData = brain.carContorl.gameObject.AddComponent<BossPlayingMethod>();
        carBossData.carControl = brain.carContorl;
        brain.carContorl.bossPlay = carBossData;
        brain.carContorl.isExecuteBegin321 = false;
        brain.carContorl.speed = 50f;
        brain.CreateBoss();
        brain.bossControl.InitBossData();
        // StaticInfo.atkAdd is applied to the boss and then reset to 0, so a later Init adds
        // nothing unless it is set again.
        brain.bossControl.AddHurtBuff(StaticInfo.atkAdd, true);
        StaticInfo.atkAdd = 0;
        brain.uiLogic.InitShowAngerBtn((int)brain.bossControl.QTEAngerCDTime);
        brain.uiLogic.InitBossHp((int)brain.bossControl.carHp, (int)brain.bossControl.carMaxHp);
        brain.uiLogic.infoUIManage.SetBossHurt(0);
        brain.uiLogic.infoUIManage.MyGamingBegin.SetInActiveTask(); ;
        createRoad.createObj.InitBossCreateData();
        // Road generation runs twice here, then once per Update.
        CreateRoadLogic();
        CreateRoadLogic();
        if (StaticInfo.worldBossBeginAnim)
        {
            brain.CreateByColliderNpc();
        }
    }

    /// <summary>
    /// Nothing happens until the boss exists. The road step runs every frame, even after the game
    /// ends, while object spawning stops when the player's car is dead.
    /// </summary>
    public void Update()
    {

        if (brain.bossControl == null)
        {
            return;
        }

        // isInitPlayUIMove makes the move animation play once, on the first frame the boss's begin
        // type is Common.
        if (brain.bossControl.curBeginType == BossControl.BeginType.Common && isInitPlayUIMove)
        {
            brain.uiLogic.infoUIManage.GamingMove.Play();
            isInitPlayUIMove = false;
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            brain.bossControl.carHp = 0;
        }
        CreateRoadLogic();
        if (!brain.isGameEnd)
        {
            if (brain.carContorl.carStatus.curStatus != (int)CarStatus.status.Die)
            {
                brain.createObj.BossPatternCreateObj();
            }
            brain.curGameTime += Time.deltaTime;
            // Once the boss is dead with no callback HP left, the game ends after the player
            // passes 10 units beyond it. IEndGame is started only once, and its 1.2 s delay then
            // sets isGameEnd.
            if (brain.bossControl.isBossDie && StaticInfo.worldBossCallBackHp <= 0)
            {
                if (brain.carContorl.transform.position.z > brain.bossControl.transform.position.z + 10 && !isEndGameStarted)
                {
                    isEndGameStarted = true;
                    brain.StartCoroutine(IEndGame());
                }
            }
            else if(StaticInfo.worldBossCallBackHp > 0 && StaticInfo.worldBossEndGame)
            {
                // When callback HP remains and the end flag is raised, the game ends with
                // CreateEndGame(true) and the flag is cleared so this runs once.
                brain.isGameEnd = true;
                CreateEndGame(true);
                StaticInfo.worldBossEndGame = false;
            }
        }
    }

    /// <summary>
    /// After 1.2 s of scaled time it ends the game with CreateEndGame(false), the path taken when
    /// the boss is dead and no callback HP remains.
    /// </summary>
    System.Collections.IEnumerator IEndGame()
    {
        yield return new WaitForSeconds(1.2f);
        brain.isGameEnd = true;
        CreateEndGame(false);
    }

    #region 游戏复活
    void CreateFreeCityUI()
    {
    }

    /// <summary>
    /// Sends the revive request, hides the gaming panel and shows a wait indicator; Process closes
    /// it and opens the revive UI when the CMD_COPYDEAD reply arrives.
    /// </summary>
    public void OpenFreeCityResurgence()
    {
        CopyDead(StaticInfo.Setting.Uid);
        brain.uiLogic.GamingPanel.SetActive(false);
        NetworkMono.StartWait();
    }

    /// <summary>
    /// Sends without waiting and always returns true.
    /// </summary>
    public bool CopyDead(string uid)
    {
        NET_RACEREQ copyDeadReq = new NET_RACEREQ();
        copyDeadReq.uid = uid;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_COPYDEAD, copyDeadReq);
        return true;
    }

    public void ResetFreeCityResurgence()
    {
        brain.uiLogic.DeleteBossResurgenceUI();
    }
    #endregion

    #region  Boss 下战斗结算
    /// <summary>
    /// Opens the boss end screen with the given flag and hides the pause and gaming panels.
    /// </summary>
    public void CreateEndGame(bool b)
    {
        brain.uiLogic.CreateBossEndUI(b);
        brain.uiLogic.PausePanel.SetActive(false);
        brain.uiLogic.GamingPanel.SetActive(false);
    }

    public void ClickBossEnd(GameObject obj)
    {
    }

    void ClickResurgenceEnd(GameObject obj)
    {
    }

    public void ClickResurgenceEnd()
    {
    }
    #endregion

    #region 复活回调
    private void CallBack(short cmd, NetState state, object obj)
    {
        if (state == NetState.ConnectionSuccess)
        {
            switch (cmd)
            {
                case CMD.CMD_COPYDEAD:
                    brain.uiLogic.CreateBossResurgenceUI();
                    break;
            }
        }
        else
        {

        }
    }

    public bool isOpenTipResurgence
    {
        get;
        set;
    }

    void TipResurgence()
    {
        BalloonTipContainer balloonTipContainer = new BalloonTipContainer(brain.uiLogic.GamingPanel);
        balloonTipContainer.AddBalloon("复活成功 +20%怒气 +20%怒气上限");
        balloonTipContainer.Open();
    }

    /// <summary>
    /// Each flag shows the revive balloon and is then cleared; if both are set the balloon is shown
    /// twice.
    /// </summary>
    public void TipResurgenceLogic()
    {
        if (isOpenTipResurgence)
        {
            TipResurgence();
            isOpenTipResurgence = false;
        }
        if (GuardlibertyCityBtnEvent.isUseMoney)
        {
            TipResurgence();
            GuardlibertyCityBtnEvent.isUseMoney = false;
        }
    }

    void TipEndGame()
    {
        UIDialogBehaviour uiDialog = UIDialogFactory.CreateDialog(0, brain.uiLogic.uiPrefabsAnchor);
        uiDialog.transform.parent = brain.uiLogic.uiPrefabsAnchor.transform;
        uiDialog.transform.position = brain.uiLogic.uiPrefabsAnchor.transform.position;
        uiDialog.transform.localScale = brain.uiLogic.uiPrefabsAnchor.transform.localScale;
        uiDialog.Init("比赛时间结束，已关闭入口，下次开快点吧！", "回  城", null, new UIEventListener.VoidDelegate[] { ClickTipEndGame });
        brain.uiLogic.PausePanel.SetActive(false);
        brain.uiLogic.GamingPanel.SetActive(false);
        brain.isGameEnd = true;
    }

    void ClickTipEndGame(GameObject obj)
    {
        UISkipScript.SkipSceneChange(UISkipScript.Type.Boss, UISkipScript.SkipSceneType.ExitGame);
    }
    #endregion

    #region Update
    /// <summary>
    /// Does nothing until the boss exists.
    /// </summary>
    public void AddHurtBuff(float buff, bool isAllBuff=true)
    {
        if (brain.bossControl != null)
        {
            brain.bossControl.AddHurtBuff(buff,isAllBuff);
        }
    }

    /// <summary>
    /// 重写的随机方法
    /// </summary>
    /// <returns></returns>
    public string RoadRand()
    {
        // Produces one road name per call in a cycle: a Common run, one M_S_SD transition, a
        // Tunnel run of M_S_05, another M_S_SD, then a new Common run. The count is checked before
        // it is decremented, so a run yields exactly randRoadCount segments. Example: a Common
        // count of 6 returns the common name six times, switching to ExcessiveTunnel on the sixth
        // call while still returning the common name; then M_S_SD, then a Tunnel run of 2 or 3.
        string roleName = string.Empty;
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
                randRoadCount--;
                roleName = randRoadCommonName;
                break;
            case RandRoadType.Tunnel:
                if (randRoadCount <= 1)
                {
                    inAndOutTunnel = false;
                    ChangeRandRoadType(RandRoadType.ExcessiveTunnel);
                }
                randRoadCount--;
                roleName = "M_S_05";
                break;
            case RandRoadType.ExcessiveTunnel:
                roleName = "M_S_SD";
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
        return roleName;
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so Common runs last 6 to 10 segments and
    /// Tunnel runs 2 or 3.
    /// </summary>
    void ChangeRandRoadType(RandRoadType type)
    {
        curRandRoadType = type;
        switch (type)
        {
            case RandRoadType.Common:
                randRoadCount = UnityEngine.Random.Range(6, 11);
                break;
            case RandRoadType.Tunnel:
                randRoadCount = UnityEngine.Random.Range(2, 4);
                break;
            case RandRoadType.ExcessiveTunnel:
                break;
        }
    }
    #endregion

    void CreateRoadLogic()
    {
        brain.createRoad.InitDIYRoadLogic();
        brain.createRoad.CreateDIYRoad();
    }

    /// <summary>
    /// Snapshots attack, defense, max speed, max HP, wheel speed and acceleration, and clears
    /// need_sav_bef_ so the snapshot is taken only once.
    /// </summary>
    void SaveValueBefBuyProp()
    {
        atkval_bef_ = brain.carContorl.carWeaponProperty.GetCurAtkValue();
        def_bef_ = brain.carContorl.def;
        max_speed_bef_ = brain.carContorl.maxSpeed;
        car_max_hp_bef_ = brain.carContorl.carMaxHp;
        wheel_speed_bef_ = brain.carContorl.wheelSpeed;
        acceleration_bef_ = brain.carContorl.acceleration;
        need_sav_bef_ = false;
    }
    private int ToBuyProperty_1()
    {
        prop_1_percentage_ += prop_1_once_;
        return 0;
    }
    private int ToBuyProperty_2()
    {
        prop_2_percentage_ += prop_2_once_;
        prop_2_attribute_all_ += prop_2_attribute_once_;
        return 0;
    }

    public int BuyProperty_1()
    {
        return 0;
    }

    /// <summary>
    /// Attack rises by prop_2_once_ percent of the baseline on every call, so it accumulates: with
    /// the defaults, 10 calls add 100% of the baseline. The other stats are set, not added, to
    /// baseline × (100 + prop_2_attribute_once_) / 100, so they do not compound: with the default
    /// 1, a baseline acceleration of 20 becomes 20.2 after any number of calls. Always returns 0.
    /// </summary>
    public int BuyProperty_2()
    {
        if (need_sav_bef_)
        {
            SaveValueBefBuyProp();
        }
        float atkval_increment = atkval_bef_ * prop_2_once_ / 100;
        brain.carContorl.carWeaponProperty.AddWeaponAtkValue(brain.carContorl.carWeaponProperty.curShowType, atkval_increment);
        float attribute_scale = (100 + prop_2_attribute_once_) / 100;
        brain.carContorl.acceleration = acceleration_bef_ * (100 + prop_2_attribute_once_) / 100;
        brain.carContorl.def = def_bef_ * (100 + prop_2_attribute_once_) / 100;
        brain.carContorl.maxSpeed = max_speed_bef_ * (100 + prop_2_attribute_once_) / 100;
        brain.carContorl.carMaxHp = car_max_hp_bef_ * (100 + prop_2_attribute_once_) / 100;
        brain.carContorl.wheelSpeed = wheel_speed_bef_ * (100 + prop_2_attribute_once_) / 100;
        return 0;
    }
}
