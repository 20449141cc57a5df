using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UILogic : MonoBehaviour, INetworkProcessor
{
        
        Brain brain;

        CarControl carControl;

        public GameObject uiPrefabsAnchor;
        public GameObject uiPrefabsAnchorEffect;

        //容器管理     
        private GameObject curLoading;

        /// <summary>
        /// 功能界面管理
        /// </summary>
        public GameInfoUIManage infoUIManage = null;

        /// <summary>
        /// 功能界面特效管理
        /// </summary>
        public GameInfoUIEffect infoUIEffect = null;

        //炫耀按钮
        public GameObject flauntBtn;

        //游戏界面
        public GameObject GamingPanel;

        //结算界面
        public GameObject newEndPanel;

        public NewSettlementUIManage newEndPanelManage;

        /// <summary>
        /// 推荐赛结算UI
        /// </summary>
        private GameObject promotionEventPanel;

        /// <summary>
        /// 推荐赛结算UI脚本
        /// </summary>
        private SettlementNetPlayer promotionEventManage;

        //暂停界面
        public GameObject PausePanel;

        /// <summary>
        /// 组队暂停
        /// </summary>
        public PuaseUIData pauseUIData = null;

        public GameObject qteLogic;

        //判断玩家是否成功闯关(结算时判断)
        private bool isPassLevel;

        private ValueInfoCtrl infoCtrl = null;

        public GameObject windownAnchor = null;

        public enum EndPanelType{Common, CertainlyWin, CertainlyLost}

        public StoryScript storyManage { get; set; }

        private bool isLost;

        private float delayResetPauseTime = 0;

        private bool isDelayResetPause;
        private EndPanelType curEndPanelType;
        private bool[] isPassMission;
        private List<string> missionUID;
        private bool isMissionFinish;
        private bool isShowPanelUI;
        private float showPanelUICDTime;
        public bool isHpGuide { get; set; }
        public bool Enabled { get { return true; } set { } }

        private bool isCreatedCareerPatternEnd = false;
        private bool isDelayedShowEndPanel = false;

        private List<LeagueTotalityData> toDataList;
        private List<int> cardIConList;

        private float comboShowTime;

        private UIToolTiming buffCDTiming;

        //hp受击特效时间
        private float hpHurtEffectTime;
        //尾部气体小火特效
        private GameObject laserFireTipEffectObj;
        //积分
        private GameObject challengeScore;
        private UIChallengeScore uiChallengeScore;
        //检查点UI
        private GameObject challengeCheckPoint;
        private UIChallengeCheckPoint uiChallengeCheckPoint;
        private HurtNumController showChallengeScore;

        private UICoolTime uiCoolTime;

        private GameObject bossResurgenceUI;

        bool isBossEndGame = false;

        private float lastCarHP = -1;

        /// <summary>
        /// Network replies come back here. Cmd 45 answers the level-pass request and 41 the
        /// level-fail request. Both send the daily-task upload (542) when they succeed, and the 542
        /// reply releases the waiting end panel. Returning true marks the message as handled.
        /// </summary>
        public bool Process(CSocketMsg msg)
        {
            switch(msg.Header.Cmd)
            {  
                case CMD.CMD_LEVELBONUS_REQUEST: //主线胜利                      
                    {
                        NET_LEVELBONUS_REQUEST response = msg.ToObject<NET_LEVELBONUS_REQUEST>();
                        // A result of 0 is success. Any other result sends the pass request again
                        // from PassGameCallBack, so a server that keeps failing keeps getting
                        // resent requests.
                        if (response.result == 0)
                        {
                            NetworkMono.CloseWait();
                            StaticInfo.titleSaveValue = null;
                            // The daily-task upload is sent only after the level result is
                            // accepted, so the 542 reply always follows a successful 45 or 41.
                            UpdateDailyTaskData(StaticInfo.Secret);
                            isLost = false;
                        }
                        else
                        {
                            this.PassGameCallBack();
                        }
                        return true;
                    }
                case CMD.CMD_LOST_LEVEL: //主线失败                      
                    {
                        NET_LOST_LEVEL response = msg.ToObject<NET_LOST_LEVEL>();
                        // isLost is set on both branches. ShowNewEndPanel uses it to schedule the
                        // guide check, and clears it again.
                        if (response.result == 0)
                        {
                            isLost = true;
                            NetworkMono.CloseWait();
                            newEndPanelManage.SetPerfectPerformanceParent(false);
                            StaticInfo.titleSaveValue = null;

                            UpdateDailyTaskData(StaticInfo.Secret);
                        }
                        else
                        {
                            isLost = true;
                            // On failure the lost-level request is sent again with the same data.
                            this.LostGameCallBack();
                        }
                        return true;
                    }
                case CMD.CMD_UPLOADDAILYTASKDATA:
                    {

                        // Only Career and AloneBoss react to this reply. Setting
                        // isDelayedShowEndPanel ends the polling loop in IDelayedShowEndPanel.
                        // Clearing isCreatedCareerPatternEnd lets a later CareerPatternEnd call
                        // build the end screen again.
                        if (StaticInfo.GameModel == StaticInfo.ModelType.Common || StaticInfo.GameModel == StaticInfo.ModelType.AloneBoss)
                        {
                            isDelayedShowEndPanel = true;
                            isCreatedCareerPatternEnd = false;
                        }

                        // This case breaks instead of returning true, so the method returns false
                        // for 542.
                        break;
                    }
                case CMD.CMD_BOSSHURTRANK:
                    {                        
                        LeaderBordFreeCity bossRank = msg.ToObject<LeaderBordFreeCity>();                  
                        // isBossEndGame was stored by CreateBossEndUI before the rank request was
                        // sent, so the panel shows the end state the caller asked for.
                        this.CreateBossEnd(bossRank.rank.hurtValue.ToString(), bossRank.rank.number.ToString(), isBossEndGame);
                        return true;
                    }
            }
            return false;
        }
           
        void OnDestroy()
        {
            // Pairs with the registration in Start so that a destroyed UI no longer receives
            // socket messages.
            CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        }

        // Use this for initialization
        void Start()
        {
            CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
            if (StaticInfo.PlayerGuideprefab != null)
            {
               StaticInfo.PlayerGuideprefab.transform.position = uiPrefabsAnchor.transform.position;
            }
        }

        public void Init()
        {
            // Init must run before PromotionGoToEnd, because toDataList is created here and
            // cleared there.
            isCreateEndPanelData = true;
               
            infoCtrl = new ValueInfoCtrl();

            toDataList = new List<LeagueTotalityData>();
        }

        public void CreateStorePanelUI()
        {
            GameObject g = GameObject.Instantiate(Resources.Load("UI/StorySystem/StorySystem")) as GameObject;
            g.transform.parent = this.uiPrefabsAnchor.transform;
            g.transform.localScale = uiPrefabsAnchor.transform.localScale;
            g.transform.localPosition = new Vector3(0, 0, 0);
            storyManage = g.GetComponent<StoryScript>();
            storyManage.HideShaderCollider(false);
        }

        // Update is called once per frame
        void Update()
        {
#if UNITY_EDITOR
            if (brain != null && Input.GetKeyDown(KeyCode.I))
            {
                brain.isGameEnd = true;
                CareerPatternEnd(EndPanelType.CertainlyWin, true);
            }
            //test UIBossOver
            if (brain != null && Input.GetKeyDown(KeyCode.P))
            {
                this.CreateBossEndUI(false);
            }
#endif
        }

        void OnGUI()
        {

        }

        void FixedUpdate()
        {
            // Any open window under windownAnchor closes the network wait indicator.
            if (windownAnchor != null && windownAnchor.transform.childCount > 0)
            {
                NetworkMono.CloseWait();
            }
            // brain is picked up lazily. The tick that first finds it only stores it, and the
            // per-frame UI work begins on the next tick.
            if (brain == null)
            {
                brain = StaticInfo.brain;
            }
            else
            {
                // carControl is read again on every tick, so a car swapped on brain is followed.
                // Until a car exists, none of the updates below run.
                carControl = StaticInfo.brain.carContorl;
                if (carControl == null)
                {
                    return;
                }

                AtkTipEffectLogic();
                SetPlayerHp();
                SetPlayerNitrogen();
                ResetPauseLogic();
                // The end screen starts when this countdown reaches zero. ICareerPatternEnd sets
                // it to 2 seconds, and the win or lose animation gets the same duration.
                if (isShowPanelUI)
                {
                    showPanelUICDTime -= Time.deltaTime;
                    if (showPanelUICDTime <= 0)
                    {
                        InEndGame();
                        isShowPanelUI = false;
                    }
                }

                // Hides the combo label once the time set by ComboShow has elapsed. A time of zero
                // or less leaves the label as it is.
                if (comboShowTime > 0)
                {
                    comboShowTime -= Time.deltaTime;
                    if (comboShowTime <= 0)
                    {
                        infoUIManage.ComboScore.gameObject.SetActive(false);
                    }
                }
                HpHurtEffectLogic();
            }
        }

        public void SetPlayerHp()     
        {
            // The bar is redrawn only when HP changes. The starting value of -1 forces the first
            // draw as long as carHp never equals -1. Both overloads share lastCarHP.
            if (lastCarHP != carControl.carHp)
            {
                infoUIManage.GamingProgress.SetHp(carControl.carHp, carControl.carMaxHp);
                lastCarHP = carControl.carHp;
            }
        }

        public void SetPlayerHp(CarControl car)
        {
            if (lastCarHP != car.carHp)
            {
                infoUIManage.GamingProgress.SetHp(car.carHp, car.carMaxHp);
                lastCarHP = car.carHp;
            }
        }

        //氮气
        public void SetPlayerNitrogen()
        {
            infoUIManage.GamingProgress.SetDanqi(carControl.carNitrogen.curNitrogen, carControl.carNitrogen.maxNitrogen);
        }

        public void SetPlayerNitrogen(CarControl car)
        {
            infoUIManage.GamingProgress.SetDanqi(car.carNitrogen.curNitrogen, car.carNitrogen.maxNitrogen);
        }

        public void OpenDoubleKill(bool b, int num)
        {
            infoUIManage.OpenDoubleKillParent(b, num);
        }

        public void CreateLoading()
        {
            if (curLoading == null)
            {
                curLoading = Instantiate(StaticInfo.GamingLoadingPrefabs) as GameObject;
                // The loading screen is parked at -10000, -10000, out of view, rather than at the
                // origin.
                curLoading.transform.position = new Vector3(-10000, -10000, 0);
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, this always instantiates a new object and replaces
        /// curLoading without destroying the previous one.
        /// </summary>
        public void CreateLoading(GameObject obj)
        {
            curLoading = Instantiate(obj) as GameObject;
            curLoading.transform.position = new Vector3(-10000, -10000, 0);

            curLoading.name = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
        }

        public void DestroyLoading()
        {
            // Unused resources are released only when a loading screen actually existed.
            if (curLoading)
            {
                Destroy(curLoading);
                ABLoader.instance.ClearUnusedResource();
            }
        }

        public bool IsShowQTEUI()
        {
            // True while any of the four directional QTE prompts is active.
            if (infoUIManage.isUpQTE || infoUIManage.isDownQTE || infoUIManage.isLeftQTE || infoUIManage.isRightQTE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 0 is up, 1 is down, 2 is left and 3 is right. Any other value changes nothing.
        /// </summary>
        public void CreateQTEController(int type)
        {
            switch (type)
            {
                case 0:
                    infoUIManage.isUpQTE = true;
                    break;
                case 1:
                    infoUIManage.isDownQTE = true;
                    break;
                case 2:
                    infoUIManage.isLeftQTE = true;
                    break;
                case 3:
                    infoUIManage.isRightQTE = true;
                    break;
            }
        }
        public void DestoryQTEController()
        {
            infoUIManage.isUpQTE = false;
            infoUIManage.isDownQTE = false;
            infoUIManage.isLeftQTE = false;
            infoUIManage.isRightQTE = false;
        }

        private void ResetPauseLogic()
        {
            // Counts down the resume delay set when unpausing. The game stays paused until the
            // delay runs out, and pausing again before then cancels the countdown.
            if (delayResetPauseTime > 0 && isDelayResetPause)
            {
                delayResetPauseTime -= Time.deltaTime;
                if (delayResetPauseTime <= 0)
                {
                    StaticInfo.IsPauseGame = false;
                }
            }
        }
        public void PauseGame(bool b)
        {
            // A second pause request while already paused is ignored. An unpause request always
            // passes this check.
            if (StaticInfo.IsPauseGame && b)
            {
                return;
            }
            if (brain == null)
            {             
               return;
            }
            if (brain.isGameEnd)
            {
                return;
            }
            // Pause is refused before control is handed to the player, on the guide level, during
            // dialogue, during QTE or wheel moves, at car status 12, while changing cars, during
            // the jump-airplane phases of death racing, and while ranking accounting is running.
            if (!brain.isOperationGame || !StaticInfo.IsBeginOperationStatus)
            {
                return;
            }
            if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex)
            {
                return;
            }           
            if (DialogueManage.isActive)
            {
                return;
            }
            if (carControl != null)
            {
                if (carControl.isInQTE || carControl.isWheelL || carControl.isWheelR || carControl.carStatus.curStatus == (int)CarStatus.status.Die)
                {
                    return;
                }
            }
            if (carControl.isChangeCar)
            {
                return;
            }
            if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
            {
                if (((ChallengePattern)brain.gamePattern).deathRacingAction != null)
                { 
                    if(brain.carContorl.curJumpAirplaneType == CarControl.JumpAirplaneType.GoUp||brain.carContorl.curJumpAirplaneType == CarControl.JumpAirplaneType.GoDown)
                    {
                        return;
                    }
                }             
            }
            if (RankingAccountManager.isAccount)
            {
                return;
            }
            PausePanel.SetActive(b);
            if (b)
            {
                // Pause count and total pause time go into the game log. The closed timer value is
                // truncated to int before it is added.
                this.carControl.gamelogTime.pauseTime.Start();
                this.carControl.gamelog.pause_times++;
                GamingPanel.SetActive(false);
            }
            else
            {
                this.carControl.gamelog.pause_duration += (int)this.carControl.gamelogTime.pauseTime.Close();
                GamingPanel.SetActive(true);
            }
            if (!b)
            {
                // Hurricane, Arena and Team never set IsPauseGame to true, so the simulation keeps
                // running behind the panel. Other modes play the resume animation and unpause only
                // after 3 seconds.
                switch (StaticInfo.GameModel)
                {
                    case StaticInfo.ModelType.Hurricane:
                    case StaticInfo.ModelType.Arena:
                    case StaticInfo.ModelType.Team:
                        StaticInfo.IsPauseGame = false;
                        break;
                    default:
                        infoUIManage.MyGamingBegin.PlayPause();
                        delayResetPauseTime = 3;
                        isDelayResetPause = true;
                        break;
                }
            }
            else
            {
                isDelayResetPause = false;
                switch (StaticInfo.GameModel)
                {
                    case StaticInfo.ModelType.Hurricane:
                    case StaticInfo.ModelType.Arena:
                    case StaticInfo.ModelType.Team:
                        StaticInfo.IsPauseGame = false;
                        break;
                    default:
                        StaticInfo.IsPauseGame = true;
                        break;
                }

            }
        }
        

        private void InEndGame()
        {
            // Outside the guide level, the wait indicator stays up until IDelayedShowEndPanel sees
            // the 542 reply.
            if (StaticInfo.SelectLevelIndex != StaticInfo.GuideLevelIndex)
            {
                NetworkMono.StartWait();
                StartCoroutine(IDelayedShowEndPanel());
            }
          
            StaticInfo.IsPauseGame = false;
        }

        public bool isCareerGuideLevelEnd { get; set; }

        #region  金库生存结束界面
        public void CareerPatternEnd(EndPanelType EPType, bool isPassGame)
        {            
            ICreatePatterEnd(EPType, isPassGame);
        }
        #endregion

        private void ICreatePatterEnd(EndPanelType EPType, bool isPassGame)
        {           
            // Cleared before the duplicate-call guard, so continuous wheel pressing stops even
            // when the end screen already exists.
            brain.carContorl.continuousPressWheel = false;
            // The end screen is built once. Later calls are ignored until a 542 reply in Career or
            // AloneBoss resets the flag.
            if (isCreatedCareerPatternEnd)
            {                
                return;
            }
            if (isPassGame)
            {
                // The end-of-level dialogue runs first, and its callback starts the end sequence.
                // The win branch also turns on the win animation.
                NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameSucceed ,()=>
                {
                    StaticInfo.IsPauseGame = false;                   
                    GamingPanel.SetActive(false);                   
                    infoUIManage.setWinAnima(true);
                    infoUIManage.winAnimaMoveSciprt.enabled = true;
                    GamingPanel.SetActive(false);
                    StartCoroutine(ICareerPatternEnd(EPType, isPassGame));   
                }, true, "NewbiePoint");
            }
            else
            {
                NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameFailure, () =>
               {                    
                   StaticInfo.IsPauseGame = false;                  
                   GamingPanel.SetActive(false);
                   StartCoroutine(ICareerPatternEnd(EPType, isPassGame));
               }, true, "NewbiePoint");
            }
            // Set right after the dialogue is requested, before its callback runs, so a second
            // call made during the dialogue is also ignored.
            isCreatedCareerPatternEnd = true;

        }

        /// <summary>
        /// The result is reported to the server at once through CreateEndPanel. The win or lose
        /// panel opens 1.2 seconds later, and FixedUpdate starts the end screen 2 seconds after
        /// this call.
        /// </summary>
        public IEnumerator ICareerPatternEnd(EndPanelType EPType, bool isPassGame)
        {
            curEndPanelType = EPType;
            showPanelUICDTime = 2.0f;
            isShowPanelUI = true;
            isMissionFinish = isPassGame;
            CreateEndPanel();            
            if (isPassGame)
            {                         
                yield return new WaitForSeconds(1.2f);
            }
            else
            {
                yield return new WaitForSeconds(1.2f);
            }

            switch (curEndPanelType)
            {
                case EndPanelType.Common:
                    {
                        if (isMissionFinish)
                        {
                            infoUIManage.setWinPanelActive(showPanelUICDTime);
                        }
                        else
                        {
                            infoUIManage.setLosePanelActive(showPanelUICDTime);
                        }
                        break;
                    }
                case EndPanelType.CertainlyWin:
                {
                    infoUIManage.setWinPanelActive(showPanelUICDTime);
                    break;
                }
                case EndPanelType.CertainlyLost:
                {
                    infoUIManage.setLosePanelActive(showPanelUICDTime);
                    break;
                }
            }
        }

        //设置结算页面接口（仅主线模式）
        private void CreateEndPanel()
        {
            // CertainlyWin and CertainlyLost override the mission outcome. Common uses it.
            bool isPassGame = false;
            if (curEndPanelType == EndPanelType.Common)
            {
                isPassGame = isMissionFinish;
            }
            else if (curEndPanelType == EndPanelType.CertainlyWin)
            {
                isPassGame = true;
            }
            else if (curEndPanelType == EndPanelType.CertainlyLost)
            {
                isPassGame = false;
            }
            isPassLevel = isPassGame;

            newEndPanelManage.setWinOrLose(isPassGame, isCareerGuideLevelEnd);
            GamingPanel.SetActive(false);

            newEndPanelManage.loseSettlemntBtnKind(brain.careerMission.curMissionID);

            // The guide level reports nothing to the server and shows the end panel straight away.
            // Other levels send 45 or 41 and wait for the reply chain.
            if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex)
            {
                NetworkMono.CloseWait();
                newEndPanel.SetActive(true);
                FileOperation.SaveProfile();
            }
            else
            {
                if (isPassLevel)
                {
                    PassGameCallBack();
                }
                else
                {
                    LostGameCallBack();
                }
                EndPanelReward();
            }
        }

        private IEnumerator IDelayedShowEndPanel() 
        {           
            // Polls once per frame until the 542 reply sets isDelayedShowEndPanel. The flag is
            // never cleared here, so a later run of this coroutine continues at once.
            while (true)
            {
                if (!isDelayedShowEndPanel)
                {
                    yield return 0;
                }
                else
                {
                    break;
                }
            }
            NetworkMono.CloseWait();
            this.ShowNewEndPanel();
        }

        public void NewBieEndGame()
        {
            newEndPanelManage.setWinOrLose(false, true);
            newEndPanel.SetActive(true);
            GamingPanel.SetActive(false);
        }

        /// <summary>
        /// 通关接口
        /// </summary>
        private void PassGameCallBack()
        {
            UserLevelCollecting collect = new UserLevelCollecting();
            collect.gold = brain.curLevelGold;
            collect.diamond = brain.curLevelDiamond;
            collect.accPieces = brain.curLevelDebris;
            // All four piece counts are filled from the same curLevelDebris value.
            collect.lifePieces = brain.curLevelDebris;
            collect.speedPieces = brain.curLevelDebris;
            collect.bodyPieces = brain.curLevelDebris;
            // A title value object is always sent with the pass request, and a new one is created
            // when none is pending. A successful reply clears it again.
            if(StaticInfo.titleSaveValue==null)
            {
                StaticInfo.titleSaveValue = new TitleSaveValue();
            }
            ((CareerPlay)brain.carContorl.gamelog).result = 1;
            LevelBonusRequest(StaticInfo.Setting.Uid, StaticInfo.SelectLevelIndex.ToString(), null, StaticInfo.titleSaveValue, 0, collect, 0, StaticInfo.Secret);
            
        }

        void testCallBack(short cmd, NetState code, object data)
        {
        }

        /// <summary>
        /// 失败接口
        /// </summary>
        private void LostGameCallBack()
        {
            string[] taskIds = new string[1];
            taskIds[0] = string.Empty;
            UserLevelCollecting collect = new UserLevelCollecting();
            collect.gold = brain.curLevelGold;
            collect.diamond = brain.curLevelDiamond;
            collect.accPieces = brain.curLevelDebris;
            collect.lifePieces = brain.curLevelDebris;
            collect.speedPieces = brain.curLevelDebris;
            collect.bodyPieces = brain.curLevelDebris;
            ((CareerPlay)brain.carContorl.gamelog).result = 0;
            LostLevel(StaticInfo.Setting.Uid, StaticInfo.SelectLevelIndex.ToString(), null,StaticInfo.titleSaveValue, 0, collect, 0, StaticInfo.Secret);
        }

        public bool isCreateEndPanelData { get; set; }
        
        private void EndPanelReward() 
        {
            if (isPassLevel)
            {
                // The reward shown comes from ExcessiveRewardProp, indexed by the mission's reward
                // bag ID.
                newEndPanelManage.setPassAward(StaticInfo.ExcessiveRewardProp[brain.careerMission.GetRewardBagID()]);
            }
            else
            {               
                string mission1 = null;
                string mission2 = null;
                string mission3 = null;
                // Up to three failed mission names are passed to the panel. Names beyond the array
                // length stay null.
                if (brain.careerMission.lostMissionName[0] != null)
                {
                    mission1 = brain.careerMission.lostMissionName[0];
                }
                if (brain.careerMission.lostMissionName.Length > 1)
                {
                    mission2 = brain.careerMission.lostMissionName[1];
                }
                if (brain.careerMission.lostMissionName.Length > 2)
                {
                    mission3 = brain.careerMission.lostMissionName[2];
                }
                newEndPanelManage.setloseText(mission1, mission2, mission3);
            }
        }

        private void UpdateDailyTaskData(string secret = null)
        {
            string[] type = null;
            int[] value = null;

            // Thirteen parallel slots, where type[i] is the statistic key and value[i] its count.
            // Both arrays are sent as they are.
            type = new string[13];
            value = new int[13];

            type[4] = "keyKillOil";
            type[5] = "keyKillAmbulance";
            type[6] = "keyTravelEverySessionCareer";
            value[4] = brain.statisticsNpcType.OilTankCount;
            value[5] = brain.statisticsNpcType.JHCCount;
            value[6] = (int)brain.statisticsDriveDis;

            type[7] = "keyUserN2o";
            value[7] = carControl.gamelog.gas_use;

            type[0] = "keyOvertakeEverySession";
            type[1] = "keyDestoryPcar";
            type[2] = "keyTravelEverySession";

            type[3] = "destroyCar";
            value[0] = brain.statisticsOvertake;
            value[1] = brain.statisticsWeaponKill;
            value[2] = (int)brain.statisticsDriveDis;
            value[3] = brain.statisticsCollerCar;

            // Slot 7 is filled twice. The later value, statisticsNitrogen, overwrites gas_use and
            // is the one sent.
            type[7] = "keyUserN2o";
            type[8] = "keyUseInvincible";
            type[9] = "keyUseGhost";
            type[10] = "keyUseRoadBar";
            type[11] = "keyUseSoar";
            type[12] = "keyAccBring";

            value[7] = brain.statisticsData.statisticsNitrogen;
            value[8] = brain.statisticsData.statisticsSuper;
            value[9] = brain.statisticsData.statisticsGhost;
            value[10] = brain.statisticsData.statisticsRoadKing;
            value[11] = brain.statisticsData.statisticsInSky;
            value[12] = brain.statisticsData.statisticsAccBand;

            UploadDailyTaskData(StaticInfo.Setting.Uid, type, value, secret, brain.P2Log());
        }

        private void ShowNewEndPanel()
        {
            newEndPanel.SetActive(true);
            // After a loss the guide check runs 2.5 seconds after the panel opens, once per loss.
            if (isLost)
            {
                UnityEngine.Debug.Log(UISkipScript.curSceneType + "<<1213");
                UnityEngine.Debug.Log("checkGuide>>>");
                Invoke("checkGuide", 2.5f);
                isLost = false;
            }
            FileOperation.SaveProfile();
        }

        private void checkGuide()
        {
            StaticInfo.playerguideManage.CheckGuide();
        }

        private IEnumerator IReturnLevelUI()
        {
            yield return new WaitForSeconds(1);
            UISkipScript.SkipSceneChange(UISkipScript.Type.Level, UISkipScript.SkipSceneType.PassGame);
        }

        //设置结算页面接口（闯关赛和英雄赛）
        public void RewardEndShow(int reward)
        {
            
        }

        private void CreatePromotionUI()
        {
            PausePanel.SetActive(false);
            GamingPanel.SetActive(false);

            // The ranked-race result panel is loaded from Resources and placed under
            // uiPrefabsAnchor. The pause and gaming panels are hidden first so they do not overlap
            // it.
            promotionEventPanel = GameObject.Instantiate(Resources.Load("UI/GameInfoUI/OnlinePanel")) as GameObject;
            promotionEventPanel.transform.parent = this.uiPrefabsAnchor.transform;
            promotionEventPanel.transform.position = this.uiPrefabsAnchor.transform.position;
            promotionEventPanel.transform.localScale = this.uiPrefabsAnchor.transform.localScale;

            promotionEventManage = promotionEventPanel.transform.FindChild("scriptControl").GetComponent<SettlementNetPlayer>();

            TitleAchieveCondition.Dispose(0, 1f);
        }

        /// <summary>
        /// 推荐赛的结算回调(正常跑)   
        /// </summary>
        public void PromotionGoToEnd(List<CarPromotionData> carPromotionData)
        {
            this.CreatePromotionUI();
            toDataList.Clear();
            for (int i = 0; i < carPromotionData.Count; i++)
            {
                CarPromotionData carPromotion = carPromotionData[i];
                // Finish position is the list order, starting at 1. KoRaceLevel 2 uses the
                // promotion scoring, and any other level uses the normal scoring.
                carPromotion.playerRankNum = i + 1;
                int totality = 0;
                if (StaticInfo.KoRaceLevel == 2)
                {
                    totality = carPromotion.UploadingPromotionScore();
                }
                else
                {
                    totality = carPromotion.UploadingScore();
                }
                LeagueTotalityData totalData = new LeagueTotalityData();
                totalData.totality = totality;
                totalData.carControl = carPromotion.carControl;
                toDataList.Add(totalData);
            }
            this.TotalityPromotion(toDataList);
            FileOperation.SaveProfile();
        }

        /// <summary>
        /// 推荐赛结算(有玩家死亡)
        /// </summary>
        public void PromotionGoToEnd(List<CarControl>dieCarList, int maxNum)
        {
            this.CreatePromotionUI();
            // The arrays hold places 2 to maxNum, so each has maxNum - 1 entries. They are filled
            // from the end, at index maxNum - 2, because the first car in dieCarList gets the
            // worst rank. For example, with maxNum 6 the first dead car gets rank 6 and goes into
            // index 4.
            string[] rankImage = new string[maxNum - 1];
            string[] nameText = new string[maxNum - 1];
            string[] scoreText = new string[maxNum - 1];

            int num = maxNum - 2;
            int playerCurScore = 0;
            int lastNum = maxNum;
            for (int j = 0; j < dieCarList.Count; j++)
            {
                CarPromotionData carPromoitionData = dieCarList[j].promotionData;
                carPromoitionData.playerRankNum = lastNum;
                lastNum--;
                int totality = 0;
                //推荐赛类型
                if (StaticInfo.KoRaceLevel == 2)
                {
                    totality = carPromoitionData.UploadingPromotionScore();
                }
                else
                {
                    totality = carPromoitionData.UploadingScore();
                }
                //设置玩家的信息
                if (carPromoitionData.Equals(brain.carContorl.promotionData))
                {
                    promotionEventManage.setMyGrade(carPromoitionData.playerRankNum);
                    promotionEventManage.setMyScore(totality.ToString());
                    promotionEventManage.setSettlementLabel1(true, "名次得分 +" + carPromoitionData.numScore);
                    promotionEventManage.setSettlementLabel2(false, string.Empty);
                    promotionEventManage.setSettlementLabel3(false, string.Empty);
                    promotionEventManage.setSettlementLabel4(false, string.Empty);
                    playerCurScore = totality;
                }

                // The first-place block is used only when every car has died, and the last one to
                // die takes it. Otherwise every dead car goes into the lower places.
                if (j == dieCarList.Count - 1 && dieCarList.Count == maxNum)
                {
                    Car car = dieCarList[j].carRanking.carControl.leagueRandPlayer.car;
                    promotionEventManage.setFirstCarLevelAndName(car.CarScale, car.VehicleName);
                    promotionEventManage.setFirstName(dieCarList[j].carRanking.carName);
                    promotionEventManage.setFirstScore(totality.ToString() + "分");
                    promotionEventManage.setFirstCarIcon(NameChangeICon(car.FileName));
                    this.ResetCardIConList();
                    // Three draws without replacement, so the three displayed cards are always
                    // different.
                    promotionEventManage.setFirstOftenCard1(this.GetCardICon().ToString());
                    promotionEventManage.setFirstOftenCard2(this.GetCardICon().ToString());
                    promotionEventManage.setFirstOftenCard3(this.GetCardICon().ToString());
                    promotionEventManage.setFirstSex("0");
                    promotionEventManage.useUid = dieCarList[j].carRanking.carControl.leagueRandPlayer.playerUid;
                    if(this.brain.carContorl.Equals(dieCarList[j].carRanking.carControl))
                    {
                        promotionEventManage.setAddBtnActive(false);
                    }
                }
                else
                {
                    rankImage[num] = "0";
                    nameText[num] = dieCarList[j].carRanking.carName;
                    scoreText[num] = totality.ToString() + "分";
                    num--;
                }
            }
            //最高分角色的还没死
            for (int j = 0; j < lastNum; j++)
            {
                if (j == 0)
                {
                    promotionEventManage.setHotGoing("争夺还在进行中");
                    promotionEventManage.setFirstName("还在进行中...");
                    promotionEventManage.setFirstScore(string.Empty);
                }
                else
                {
                    rankImage[num] = "0";
                    nameText[num] = "还在进行中...";
                    scoreText[num] = string.Empty;
                    num--;
                }
            }
            promotionEventManage.set2To6(rankImage, nameText, scoreText);
            promotionEventManage.EndGame(playerCurScore, 0);
            FileOperation.SaveProfile();
        }

        /// <summary>
        /// 大型对战结算回调(正常跑)   carRanking 0为玩家
        /// </summary>
        public void PromotionGoToEnd(List<CarRanking> carRanking)
        {
            this.CreatePromotionUI();
            toDataList.Clear();
            for (int i = 0; i < carRanking.Count; i++)
            {
                CarPromotionData carPromotion = carRanking[i].carControl.promotionData;
                carPromotion.playerRankNum = i + 1;
                int totality = 0;

                if (StaticInfo.KoRaceLevel == 2)
                {
                    totality = carPromotion.UploadingPromotionScore();
                }
                else
                {
                    totality = carPromotion.UploadingScore();
                }

                LeagueTotalityData totalData = new LeagueTotalityData();
                totalData.totality = totality;
                totalData.carControl = carPromotion.carControl;
                toDataList.Add(totalData);
            }
            this.TotalityPromotion(toDataList);
            FileOperation.SaveProfile();
        }

        private void TotalityPromotion(List<LeagueTotalityData> toDataList)
        {
            // Places after the first are sized from rankingCarList, so toDataList must not hold
            // more cars than that list.
            string[] rankImage = new string[brain.rankingCarList.Count - 1];
            string[] nameText = new string[brain.rankingCarList.Count - 1];
            string[] scoreText = new string[brain.rankingCarList.Count - 1];
            int num = 0;
            int playerCurScore = 0;
            // The order comes from LeagueTotalityData's own comparison. Index 0 after sorting is
            // shown as first place.
            toDataList.Sort();
            //计算总分
            for (int j = 0; j < toDataList.Count; j++)
            {
                int totality = (int)toDataList[j].totality;
                CarPromotionData carPromoitionData = toDataList[j].carControl.promotionData;
                string name = toDataList[j].carControl.leagueRandPlayer.playerName;
                //设置玩家的信息
                if (toDataList[j].carControl.Equals(brain.carContorl))
                {
                    promotionEventManage.setMyGrade(carPromoitionData.playerRankNum);
                    promotionEventManage.setMyScore(totality.ToString());
                    promotionEventManage.setSettlementLabel1(true, "名次得分 +" + carPromoitionData.numScore);
                    promotionEventManage.setSettlementLabel2(false, string.Empty);
                    promotionEventManage.setSettlementLabel3(false, string.Empty);
                    promotionEventManage.setSettlementLabel4(false, string.Empty);

                    playerCurScore = totality;
                }
                if (j == 0)
                {
                    Car car = toDataList[j].carControl.leagueRandPlayer.car;
                    promotionEventManage.setFirstCarLevelAndName(car.CarScale, car.VehicleName);
                    promotionEventManage.setFirstName(name);
                    promotionEventManage.setFirstScore(totality.ToString() + "分");

                    promotionEventManage.setFirstCarIcon(NameChangeICon(car.FileName));

                    this.ResetCardIConList();

                    promotionEventManage.setFirstOftenCard1(this.GetCardICon().ToString());
                    promotionEventManage.setFirstOftenCard2(this.GetCardICon().ToString());
                    promotionEventManage.setFirstOftenCard3(this.GetCardICon().ToString());
                    promotionEventManage.setFirstSex("0");
                    promotionEventManage.useUid = carPromoitionData.carControl.leagueRandPlayer.playerUid;
                    if (this.brain.carContorl.Equals(carPromoitionData.carControl))
                    {
                        promotionEventManage.setAddBtnActive(false);
                    }
                }
                else
                {
                    rankImage[num] = "0";
                    nameText[num] = name;
                    scoreText[num] = totality.ToString() + "分";
                    num++;
                }
            }
            promotionEventManage.set2To6(rankImage, nameText, scoreText);
            promotionEventManage.EndGame(playerCurScore, 0);
        }

        private string NameChangeICon(string carName)
        {
            string carIcon = string.Empty;
            // Player and NPC variants of a model share an icon. Names not listed return an empty
            // string.
            switch (carName)
            {
                case "PlayerControl2":
                case "NpcContorl2":
                    carIcon = "41";
                    break;
                case "PlayerControl3":
                case "NpcContorl3":
                    carIcon = "40";
                    break;
                case "PlayerControl4":
                case "NpcContorl4":
                    carIcon = "39";
                    break;
                case "PlayerControl5":
                case "NpcContorl5":
                    carIcon = "42";
                    break;
                case "PlayerControl7":
                case "NpcContorl7":
                    carIcon = "43";
                    break;
                case "PlayerControl8":
                case "NpcContorl8":
                    carIcon = "44";
                    break;
                case "PlayerControl9":
                case "NpcContorl9":
                    carIcon = "45";
                    break;
            }
            return carIcon;
        }

        private void ResetCardIConList()
        {
            if (cardIConList == null)
            {
                cardIConList = new List<int>();
            }
            cardIConList.Clear();
            // The card pool is 0 to 16. It is refilled before each set of three draws.
            for(int i=0; i < 17; i++)
            {
                cardIConList.Add(i);
            }
        }

        private int GetCardICon()
        {
            // Takes a random card out of the pool. Calling this with an empty pool would fail, so
            // it allows at most 17 draws per reset.
            int index = UnityEngine.Random.Range(0, cardIConList.Count);
            int num = cardIConList[index];
            this.cardIConList.Remove(num);
            return num;
        }

        public void SetGamingMessage(ValueInfoCtrl.State state, int value, GameObject parent = null)
        {
            if (infoCtrl == null)
            {
                infoCtrl = new ValueInfoCtrl();
            }
            // Values of zero or below are shown as 1. TimeAdd shows nothing.
            if (value <= 0)
            {
                value = 1;
            }
            switch (state)
            {
                case ValueInfoCtrl.State.HpAdd:
                    infoCtrl.CreateItem(carControl.gameObject, new Vector3(1.9f, 1.5f, 0), new Vector3(0.02f, 0.02f, 1), state, "+" + value);
                    break;
                case ValueInfoCtrl.State.HpSub:
                    infoCtrl.CreateItem(carControl.gameObject, new Vector3(1.9f, 1f, 0), new Vector3(0.02f, 0.02f, 1), state, "-" + value);
                    break;
                case ValueInfoCtrl.State.DanQiAdd:
                    infoCtrl.CreateItem(carControl.gameObject, new Vector3(-1.9f, 1.3f, 0), new Vector3(0.02f, 0.02f, 1), state, "+" + value);
                    break;
                case ValueInfoCtrl.State.TimeAdd:
                    break;
                case ValueInfoCtrl.State.Score:
                    infoCtrl.CreateItem(infoUIManage.ComboScore.gameObject, new Vector3(0, -30, 0), new Vector3(1, 1, 1), state, "+" + value);
                    break;
                case ValueInfoCtrl.State.LianShaScore:
                    infoCtrl.CreateItem(parent, new Vector3(0, 2, 0), new Vector3(0.03f, 0.03f, 0.03f), state, "+" + value);
                    break;
                case ValueInfoCtrl.State.Player:
                    infoCtrl.CreateItem(carControl.gameObject, new Vector3(0, 2, 0), new Vector3(0.02f, 0.02f, 1), state, "+" + value);
                    break;
                default:
                    break;
            }
        }

        public void SetShielDoperationBtn(bool b)
        {
            infoUIManage.OpenMoveBtn(b);
            infoUIManage.BtnManage.LabSpeed.gameObject.SetActive(b);
            infoUIManage.fireBtn1Parent.SetActive(b);
            infoUIManage.playerHpParent.SetActive(b);
            infoUIManage.QTEBtnStart.gameObject.SetActive(b);

            // Each mode has its own extra buttons. AloneBoss and the modes not listed only toggle
            // the common controls above.
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.Common:
                case StaticInfo.ModelType.Promotion:
                    brain.uiLogic.infoUIManage.BtnManage.DanqiBtn.SetActive(b);
                    break;
                case StaticInfo.ModelType.Boss:
                    infoUIManage.BtnManage.StrengthenGoldBtn.SetActive(b);
                    infoUIManage.BtnManage.StrengthenDiamondBtn.SetActive(b);
                    break;
                case StaticInfo.ModelType.AloneBoss:
                    break;
                case StaticInfo.ModelType.EnduranceChallenge:
                case StaticInfo.ModelType.FireChallenge:
                    brain.uiLogic.infoUIManage.BtnManage.DanqiBtn.SetActive(b);
                    break;
            }
        }

        //激活或关闭长按条
        public void OpenOrCloseQTEBtnStart(bool isOpen)
        {
            infoUIManage.QTEBtnStart.gameObject.SetActive(isOpen);
        }

        //击杀敌人
        public void SetKillTip(CarControl killplayer, CarControl byKillplayer)
        {
            
        }

        public void ComboShow(float time, int count)
        {
            comboShowTime = time;
            infoUIManage.ComboScore.gameObject.SetActive(true);
            infoUIManage.ComboScore.SetScore(count.ToString());
        }

        /// <summary>
        /// 氮气计时器
        /// </summary>
        public void InitBuffCD()
        {
            // The timer is created once, on the car, and turned 89 degrees to face the camera.
            // Each call then restarts it at 1.
            if (buffCDTiming == null)
            {
                buffCDTiming = UITool.CreatGameObjectAssetBundle<UIToolTiming>("ToolTime", this.brain.carContorl.gameObject, new Vector3(0.045f, 0.045f, 0.045f), new Vector3(0f, 0.4f, -1.5f));
                buffCDTiming.gameObject.transform.eulerAngles = new Vector3(89f, 0f, 0f);                
            }
            buffCDTiming.Init(1);
        }

        /// <summary>
        /// 氮气计时器
        /// </summary>
        public void BuffCD(bool b, float step = 0)
        {            
            // Creates the timer the same way as InitBuffCD if the nitrogen countdown is shown
            // before initialisation. step is applied only while the timer is visible.
            if (buffCDTiming == null)
            {
                buffCDTiming = UITool.CreatGameObjectAssetBundle<UIToolTiming>("ToolTime", this.brain.carContorl.gameObject, new Vector3(0.045f, 0.045f, 0.045f), new Vector3(0f, 0.4f, -1.5f));
                buffCDTiming.gameObject.transform.eulerAngles = new Vector3(89f, 0f, 0f);
            }
            buffCDTiming.SetTimingActive(b);
            if (b)
            {
                buffCDTiming.SubStep(step);
            }
        }

        public void HpHurtEffect()
        {
            // Throttles the hurt warning to at most once every 3 seconds. HpHurtEffectLogic counts
            // this down each tick.
            if (hpHurtEffectTime <= 0)
            {
                hpHurtEffectTime = 3;
                CreateAtkTipEffect();
                infoUIManage.createGameInHintStr(carControl.gameObject, new Vector3(0.04f, 0.04f, 0.04f), new Vector3(-0.9f, 2.7f, -0.2f));
            }
        }

        private void HpHurtEffectLogic()
        {
            if (hpHurtEffectTime > 0)
            {
                hpHurtEffectTime -= Time.deltaTime;
            }
        }

        public void CreateAtkTipEffect()
        {
            GamePrefabsLoad.LoadAllPrefabs(this,
                        new string[] { "LaserFireTipEffect" },
                        GamePrefabsLoad.LoadPrefabsType.Weapon,
                        ()=>
            {
                laserFireTipEffectObj = GameObject.Instantiate(GamePrefabsLoad.weaponList["LaserFireTipEffect"]) as GameObject;
                laserFireTipEffectObj.AddComponent<DestroyEffect>().destroyTime = 3;
                Vector3 carPosition = carControl.transform.position;
                // Placed 10 units behind the car on z at ground height. The object destroys itself
                // after 3 seconds.
                laserFireTipEffectObj.transform.position = new Vector3(carPosition.x, 0f, carPosition.z - 10);
            }
                );
        }

        private void AtkTipEffectLogic()
        {            
            if (laserFireTipEffectObj != null)
            {
                Vector3 carPosition = carControl.transform.position;
                // Only z follows the car. x keeps its spawn value.
                laserFireTipEffectObj.transform.position = new Vector3(laserFireTipEffectObj.transform.position.x, 0f, carPosition.z - 10);
            }
        }

        private void InitChallengeScoreTip()
        {
            // CreateChallengeUI must run before SetChallengeSocoreTip, because challengeScore and
            // this controller are created there.
            showChallengeScore = new HurtNumController(challengeScore, Vector3.zero);
        }

        //无限赛加分提示
        public void SetChallengeSocoreTip(int count)
        {
            showChallengeScore.CreateForEndlessScore(count);
        }
        public void CreateChallengeUI()
        {
            challengeScore = UITool.CreatGameObjectAssetBundle("ChallengeScore", GameObject.Find("AnchorTop/MoveControl"), new Vector3(0f, -30f, 0f));
            uiChallengeScore = challengeScore.GetComponentInChildren<UIChallengeScore>();

            challengeCheckPoint = UITool.CreatGameObjectAssetBundle("ChallengeCheckPoint", GamingPanel);
            challengeCheckPoint.transform.position = GamingPanel.transform.position;
            // Placed at GamingPanel's position and then raised by 190 local units. The object
            // stays hidden until a checkpoint opens it.
            challengeCheckPoint.transform.localPosition += new Vector3(0, 190, 0);
            challengeCheckPoint.SetActive(false);
            uiChallengeCheckPoint = challengeCheckPoint.GetComponent<UIChallengeCheckPoint>();

            InitChallengeScoreTip();
        }

        public UIGamingPowerProgress CreateChallengeEnergy()
        {
            UIGamingPowerProgress en = UITool.CreatGameObjectAssetBundle<UIGamingPowerProgress>("GamingPowerProgress",
                        infoUIManage.GamingMove.Tweens[4].gameObject);
            return en;
        }

        public void SetChallengeScore(string s)
        {
            uiChallengeScore.SetScore(s);
        }

        public void OpenChallengeScore(bool b)
        {
            challengeScore.SetActive(b);
        }

        /// <summary>
        /// The point argument is not used. It behaves the same as SetChallengeEventScore.
        /// </summary>
        public void OpenChallengeCheckPoint(string point, string score)
        {
            challengeCheckPoint.SetActive(true);
            uiChallengeCheckPoint.SetParent(GamingPanel);
            uiChallengeCheckPoint.Open(score, new Vector3(0, 200, 0));
        }

        public void SetChallengeEventScore(string score)
        {
            challengeCheckPoint.SetActive(true);
            uiChallengeCheckPoint.SetParent(GamingPanel);
            uiChallengeCheckPoint.Open(score, new Vector3(0, 200, 0));
        }

        public void CloseChallengeCheckPoint()
        {
            challengeCheckPoint.SetActive(false);
        }

        public void ActiveDeathRacingBtn(bool b)
        {
            infoUIManage.BtnManage.ChongCiBtn.SetActive(b);
            // The cool-time component is cached on first use. DeathRacingSetCD and
            // DeathRacingReset need this method to have run first.
            if (uiCoolTime == null)
            {
                uiCoolTime = infoUIManage.BtnManage.ChongCiBtn.GetComponent<UICoolTime>();
            }
            // The nitrogen circle and bar are hidden while the death racing button is shown, and
            // shown again when it is hidden.
            infoUIManage.nitrogenCircleParent.SetActive(!b);
            infoUIManage.GamingProgress.DanqiObj.SetActive(!b);
            infoUIManage.GamingProgress.SprLeft.gameObject.SetActive(!b);
        }

        public void DeathRacingSetCD(float time)
        {
            uiCoolTime.Play(time);
        }

        public void DeathRacingReset()
        {
            uiCoolTime.Reset();
        }

        public void ActiveDDDDDDDD(bool b)
        {
            infoUIManage.BtnManage.BanYueBtn.SetActive(b);
            infoUIManage.nitrogenCircleParent.SetActive(!b);
        }      

        public void CreateBossResurgenceUI()
        {
            NetWorkTool.LoadPrefab("BossOverPanel", uiPrefabsAnchor, (GameObject go, object[] array) =>
            {
                this.bossResurgenceUI = go;
                GamingPanel.SetActive(false);
            });
        }

        public void DeleteBossResurgenceUI()
        {
            GamingPanel.SetActive(true);
            GameObject.Destroy(bossResurgenceUI);
        }

        public void CreateBossEndUI(bool b)
        {    
            // The flag is stored for the 2004 reply, which builds the boss end panel. This
            // requests only rank 1 to 1.
            isBossEndGame = b;
            NetworkMono.StartWait();          
            GetBossHurtRank(StaticInfo.Setting.pn.uid, 1, 1, brain.P2Log());
            
        }

        private void CreateBossEnd(string hurt, string rand, bool isEnd)
        {
            NetWorkTool.LoadPrefab("BossDeadPanel",
                uiPrefabsAnchor,
                (GameObject go, object[] array) =>
                {
                    BossDeadPanelManage deadManage = go.transform.FindChild("ScriptContrl").GetComponent<BossDeadPanelManage>();
                    // Null values become empty strings before they reach the panel labels. This
                    // includes the shared worldBossKillName.
                    hurt = hurt == null ? string.Empty : hurt;
                    StaticInfo.worldBossKillName = StaticInfo.worldBossKillName == null ? string.Empty : StaticInfo.worldBossKillName;
                    rand = rand == null ? string.Empty : rand; 
                    deadManage.setBossDeadInfo(isEnd, StaticInfo.worldBossKillName, hurt, rand);
                }
                 );
            
        }

        #region 右键leagueMatch类型副本
        public void InitShowAngerBtn(int time)
        {
            OpenOrCloseQTEBtnStart(true);
            infoUIManage.QTEBtnStart.Init(time);
            infoUIManage.QTEBtn.Init();           
        }

        public void ShowClickAngerBtn(bool b)
        {
            infoUIManage.QTEBtn.gameObject.SetActive(b);
        }

        public void InitBossHp(int curHp, int maxHp)
        {
            infoUIManage.OpenBossHP(maxHp);
            infoUIManage.BossHp.SetBossHp(curHp);
        }

        public void BossAnger(float anger)
        {
            if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex)
            {
               return;
            }
            infoUIManage.GamingProgress.setNuQiValue(anger);
        }

        public void OpenBossRankCallback()
        {
        }

        public void CloseBossLongClick()
        {
            infoUIManage.QTEBtnStart.CloseLongPass();
        }

        public UIGameBeginTaskTip CreateMissionTip(int index)
        {
            infoUIManage.MyGamingBegin.InitTip(index);
            return infoUIManage.MyGamingBegin;
        }

        #endregion

        #region 倒计时动画控件回调
        /// <summary>
        /// Always returns null. The CountDown is created asynchronously and delivered only through
        /// the callback. Nothing happens if the prefab fails to load.
        /// </summary>
        public CountDown CreateCountDown(Transform parent, Vector3 position, float ratio, float duration, float totleTime, RankingAccountManager manager, System.Action<RankingAccountManager, CountDown> callback)
        {
            NetWorkTool.LoadPrefab("CountDown", parent.gameObject, (GameObject countDownObject) =>
            {
                if (countDownObject != null)
                {
                    countDownObject.transform.parent = parent;
                    countDownObject.transform.localPosition = position;
                    countDownObject.transform.localScale = Vector3.one;

                    CountDown countDown = countDownObject.GetComponent<CountDown>();
                    countDown.position = position;
                    countDown.SetFillRatio(ratio);
                    countDown.timeDuration = duration;
                    countDown.SetTotleTime(totleTime);
                    
                    callback(manager, countDown);
                }
            });

            return null;
        }
        #endregion

        #region 淘汰赛
        public void CreateWeedDown(Transform parent)
        {
            brain.uiLogic.GamingPanel.SetActive(false);
            // The gaming panel is hidden straight away. The elimination prefab appears under
            // parent later, once its load completes.
            NetWorkTool.LoadPrefab("weedOut", (GameObject go) =>
            {
                if (go != null)
                {
                    go.transform.parent = parent;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
            });
        }
        #endregion   

        public bool LevelBonusRequest(string uid, string levelid, string[] taskIds, TitleSaveValue chenghaoRequest, int star, UserLevelCollecting collecting, int bestRecord, string secret)
        {
            NET_LEVELBONUS_REQUEST request = new NET_LEVELBONUS_REQUEST();
            request.uid = uid;
            request.levelid = levelid;
            request.taskIds = taskIds;
            request.chenghaoRequest = chenghaoRequest;
            request.star = star;
            request.collecting = collecting;
            request.bestRecord = bestRecord;
            request.secret = secret;

            // Command 45. The reply is handled in Process.
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_LEVELBONUS_REQUEST, request);
            return true;
        }


        /**
         * 主线当前关卡失败
         */
        public bool LostLevel(string uid, string levelid, string[] taskIds, TitleSaveValue chenghaoRequest, int star, UserLevelCollecting collecting, int bestRecord, string secret)
        {
            NET_LOST_LEVEL request = new NET_LOST_LEVEL();
            request.uid = uid;
            request.levelid = levelid;
            request.chenghaoRequest = chenghaoRequest;
            request.collecting = collecting;
            request.bestRecord = bestRecord;
            request.star = star;
            request.taskIds = taskIds;
            request.secret = secret;
            // Command 41. The reply is handled in Process.
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_LOST_LEVEL, request);
            return true;
        }

        public bool UploadDailyTaskData(string uid, string[] type, int[] value, string secret, string play = null)
        {
            DailyTaskReq request = new DailyTaskReq();
            request.uid = uid;
            request.type = type;
            request.value = value;
            request.secret = secret;
            request.CareerPlay = play;
            // The current game mode is sent as its enum name.
            request.gameModel = StaticInfo.GameModel.ToString();
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPLOADDAILYTASKDATA, request);
            return true;
        }

        /// <summary>
        /// 拿到自己的名次和周围的集合
        /// </summary>
        /// <param name="uid"></param> 玩家ID
        /// <param name="start"></param> 起始位置
        /// <param name="end"></param>  结束位置
        /// <returns></returns>
        public bool GetBossHurtRank(string uid, int start, int end, string play = null)
        {
            BossRequest request = new BossRequest();
            request.uid = uid;
            request.start = start;
            request.end = end;
            request.bossPlay = play;
            // Command 2004. Process turns the reply into the boss end panel.
            CSocketNetwork.sharedNetwork.Send(CMD.CMD_BOSSHURTRANK, request);
            return true;
        }


    }
