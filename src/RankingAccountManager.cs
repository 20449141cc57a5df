/*
 * Scores the hurricane race for the player car and the registered NPC cars, ranks them and reports
 * the player's result to the server. Setup goes through SetBrain, SetCarControl, SetAwardArray and
 * SetNpcCarControl, after which Update accumulates Time.deltaTime and so expects one call per
 * frame. As soon as CheckIsAccount sees the player dead or any car past brain.endPointPos, Account
 * builds one RankingAccountModel per car, starts a 10-second countdown and uploads once, guarded
 * by isUpload. The server's upload reply reaches Process, which opens the result panel, and every
 * later refresh pushes the sorted list to it. When the countdown runs out, brain.isGameEnd flips
 * and EndGame closes the race, sending an eliminated player through WeedOutAccount.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 飓风（排行榜） 计分逻辑
/// </summary>
public class RankingAccountManager:INetworkProcessor {
  
    public bool Enabled {
        get{ return isEnabled;}
        set{ isEnabled = value;}
    }
    /// <summary>
    /// 模式组件容器
    /// </summary>
    protected Brain brain;
    /// <summary>
    /// The player's car. Settlement, the upload and the weed-out path all read its position and
    /// status, so it must be set through SetCarControl before Update runs.
    /// </summary>
    protected CarControl carControl;
    /// <summary>
    /// 用于记录每一个车子对于的排名model
    /// </summary>
    protected Dictionary<CarControl, RankingAccountModel> rankingAccountModelDictionary;
    /// <summary>
    /// NPC cars keyed to the partner flag given to SetNpcCarControl. NormalAccount casts each key
    /// to NpcControl, so only NpcControl instances may be added.
    /// </summary>
    protected Dictionary<CarControl, bool> carControlDictionary = new Dictionary<CarControl, bool>();
    /// <summary>
    /// 记录所有的排名的奖励
    /// </summary>
    protected int[] awardArray;
    /// <summary>
    /// Maps a zero-based slot index of awardArray to its reward entry. Slots whose key is absent
    /// from StaticInfo.ExcessiveRewardProp are simply missing, so GetAward returns null for them.
    /// </summary>
    private Dictionary<int, ExcessiveRewardProp> awardDictionary = new Dictionary<int, ExcessiveRewardProp>();
    /// <summary>
    /// Race seconds, advanced only while StaticInfo.IsBeginOperationStatus is true; every model's
    /// time is stamped from it.
    /// </summary>
    protected float gameingTime;
    /// <summary>
    /// Makes the reward, model and countdown setup in Account run once.
    /// </summary>
    protected bool isInitAcountFinished;
    protected bool isWeedOut;
    /// <summary>
    /// Counts every transition of any car, NPC or player, into Finished inside UpdateOneCarState,
    /// and its value at upload time is sent as the player's ranking. For instance, if two NPCs
    /// finish first, the player's own transition raises it to 3 and 3 is uploaded.
    /// </summary>
    protected int playerRanking;
    /// <summary>
    /// -1 means not rolled yet; callers store CalculateDimondCount's first result here, including
    /// 0, and it is returned unchanged afterwards.
    /// </summary>
    protected int diamondCount=-1;
    /// <summary>
    /// Set by the first UploadInfo call; it blocks every later upload and the weed-out path.
    /// </summary>
    protected bool isUpload;
    protected HurricaneSettlementManage hurricaneSettlementManage;
    public System.Action UpLoadInfo;
    /// <summary>
    /// Static, so it is shared by all instances. It is set while the result panel or the weed-out
    /// screen is up, and cleared by SetBrain, GotoIndex and WeedOutBtn.Back.
    /// </summary>
    public static bool isAccount = false;
    /// <summary>
    /// Registers for socket replies as soon as it is built, so Process can see the 2902 upload
    /// reply; it unregisters once the result panel loads, the player is eliminated or it is
    /// destroyed.
    /// </summary>
    public RankingAccountManager() {
        CSocketNetwork.sharedNetwork.RegisterNetworkProcessor(this);
    }
    [HideInInspector]
    bool isEnabled = true;
    #region implemented abstract members of INetworkProcesser
    /// <summary>
    /// Handles only the hurricane upload reply and returns false for every other command. A reply
    /// that fails to parse shows a dialog with the raw JSON and header fields and returns false. A
    /// parsed result of 0 opens the result panel, any other result goes to OfflineMsgManager's
    /// error handler, and both cases return true.
    /// </summary>
    public bool Process (CSocketMsg msg)
    {
        Debug.LogError("服务器返回"+msg.Header.Cmd);
        switch(msg.Header.Cmd){
            case CMD.CMD_UPLOADINGHURRICANE:
                string tStr = msg.JsonText + " " + msg.Header.Cmd + " " + msg.Header.Seq + " " + msg.Header.Length;

                HResult fg = null;
                try
                {
                    fg = msg.ToObject<HResult>();
                }
                catch (System.Exception)
                {
                    NetworkMono.Show("确定", tStr,
                        delegate
                        {
                        });
                    return false;
                }
                if (null == fg)
                {
                    return false;
                }
                if (fg.result == 0)
                {
                    
                    CreateHurricaneEnd();
                }
                else
                {
                    OfflineMsgManager.Instance.DoOtherErrorResult(fg.result);
                }
                return true;
        }
        return false;
    }
    #endregion
    #region MonoBehaviour
    /// <summary>
    /// While the race runs, the settlement and countdown steps happen only once CheckIsAccount
    /// holds. All models are refreshed after Account, so newly finished cars get the current time.
    /// Once brain.isGameEnd is set, for example by CountDownLogic, only EndGame runs each frame.
    /// </summary>
    public void Update()
    {
        if (brain.isGameEnd == false)
        {
            CalculateGameTime();
            if (CheckIsAccount())
            {
                Account();
                //countDown计时
                CountDownLogic();
            }
            UpdateAllCarState();
        }
        else
        {
            EndGame();
        }

    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    public void EndGame()
    {
        // A living player without a result panel gets a final refresh, in which unfinished cars
        // become WeedOut because the game has ended. Account then takes its game-end branch into
        // WeedOutAccount, which does nothing if an upload already went out. A dead player goes
        // straight to WeedOutAccount. Both paths repeat every frame, so the isWeedOut and isUpload
        // flags keep them one-shot.
        if (carControl.carStatus.curStatus != (int)CarStatus.status.Die)
        {
            if (hurricaneSettlementManage == null)
            {
                UpdateAllCarState();
                Account();
            }

        }
        else
        {
            WeedOutAccount();
        }
    }
    /// <summary>
    /// Destroys the result panel's GameObject, drops both car dictionaries and the player and brain
    /// references, and unregisters from the socket. Update must not run afterwards, because it
    /// dereferences brain.
    /// </summary>
    public virtual void Destroy()
    {
        if (hurricaneSettlementManage != null)
        {
            MonoBehaviour.Destroy(hurricaneSettlementManage.gameObject);

        }
        if (rankingAccountModelDictionary != null)
        {
            rankingAccountModelDictionary.Clear();
            rankingAccountModelDictionary = null;
        }
        if (carControlDictionary != null)
        {
            carControlDictionary.Clear();
            carControlDictionary = null;
        }
        CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        carControl = null;
        brain = null;

    }
    #endregion
    /// <summary>
    /// 游戏时间
    /// </summary>
    void CalculateGameTime()
    {
        if (StaticInfo.IsBeginOperationStatus)
        {
            gameingTime += Time.deltaTime;
        }
    }
    /// <summary>
    /// 计算掉线
    /// </summary>
    /// <returns></returns>
    bool CalculateLostConnection(CarControl control)
    {
        // Used once per NPC when the models are first built. Dead cars and cars already past the
        // finish never drop out. Any other car drops when a 0–100 roll exceeds 99, roughly a 1
        // percent chance. A dropped car stays LostConnection, because later refreshes pass that
        // state back in.
        float probability = UnityEngine.Random.Range(0, 100f);
        if (control.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            return false;
        }
        if (control.transform.position.z >= brain.endPointPos)
        {
            return false;
        }
        if (probability > 99f)
        {
            return true;
        }
        return false;

    }
    /// <summary>
    /// 判断是否结算
    /// </summary>
    /// <returns></returns>
    protected virtual bool CheckIsAccount()
    {
        // Settlement starts on the first frame where the player is dead, the player is past
        // brain.endPointPos, or any registered NPC is. A missing player car keeps it false.
        if (carControl == null)
        {
            return false;
        }
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            return true;
        }
        Vector3 pos = carControl.transform.position;
        if (pos.z >= brain.endPointPos)
        {
            return true;
        }
        foreach (CarControl control in carControlDictionary.Keys)
        {
            if (control != null)
            {
                Vector3 contorrolPos = control.transform.position;
                if (contorrolPos.z >= brain.endPointPos)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 结算
    /// </summary>
    protected void Account()
    {
        //玩家淘汰
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            // A dead player is settled through EndGame's WeedOutAccount path instead, so nothing
            // here runs for it.
            return;
        }
        //进入结算状态
        if (isInitAcountFinished == false)
        {
            // The first pass loads rewards, builds one model per car and starts the countdown, all
            // once. LoadAllAward needs awardArray to be set beforehand.
            isInitAcountFinished = true;
            LoadAllAward();
            //构造所有车的RankingAccountModel
            NormalAccount();
            InitCountDown();
            //玩家到达重点,不需要弹框，上传数据
            if (carControl.transform.position.z >= brain.endPointPos)
            {
                // A player already past the finish at this moment uploads right away.
                // CloseCountDown is called again 0.2 s later, which closes the countdown if
                // SetContDown has stored it by then.
                UploadInfo(gameingTime, playerRanking);
                brain.StartCoroutine(YieldCloseCountDown());
            }
        }
        //游戏提前结束
        if (brain.isGameEnd == true)
        {
            // Once the race has ended, the player is treated as eliminated. WeedOutAccount uploads
            // a failed result unless one was already uploaded.
            WeedOutAccount();
            return;
        }
        //未到终点,玩家到达终点，且未创建结算界面。
        if (carControl.transform.position.z >= brain.endPointPos && hurricaneSettlementManage == null)
        {
            // Covers a player who reached the finish after settlement began: its model is marked
            // Finished, which bumps playerRanking, and then the result is uploaded. The indexer
            // relies on NormalAccount having stored the player's model. UploadInfo's isUpload
            // guard turns repeats on later frames into no-ops.
            RankingAccountModel playModel = rankingAccountModelDictionary[carControl];
            UpdateOneCarState(carControl, false, ref playModel);
            UploadInfo(gameingTime, playerRanking);
        }
       



    }
    System.Collections.IEnumerator YieldCloseCountDown()
    {
        yield return  new WaitForSeconds(0.2f);
        CloseCountDown();
    }

    void RequestRevive()
    {
        RequestReviveInfo(StaticInfo.Setting.Uid);
    }
    /// <summary>
    /// 创建一个结算界面
    /// </summary>
    void CreateHurricaneEnd()
    {
        // Opens the result panel only if none exists. It hides the in-race panel and loads the
        // RankingEndPanel prefab asynchronously. Once the prefab arrives, it is parented under the
        // UI anchor with zero offset and unit scale, and the first sorted list is pushed with this
        // manager attached.
        if (hurricaneSettlementManage == null)
        {
            brain.uiLogic.GamingPanel.SetActive(false);
            NetWorkTool.LoadPrefab("RankingEndPanel", (GameObject go) =>
            {
                if (go != null)
                {
                    isAccount = true;
                    go.transform.parent = brain.uiLogic.uiPrefabsAnchor.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    hurricaneSettlementManage = go.GetComponent<HurricaneSettlementManage>();
                    CallShowRaningList(true);

                }
                // Stops listening for socket replies whether or not the prefab loaded.
                CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this); 

                
            }); 
        }
       
    }
    
    /// <summary>
    /// 初始化资源
    /// </summary>
    void NormalAccount()
    {

        // Called once from Account. The player's model goes in first: it is flagged as the player,
        // named from the profile, and given a diamond count if it has already finished. Add throws
        // if the player car was also registered through SetNpcCarControl.
        rankingAccountModelDictionary = new Dictionary<CarControl, RankingAccountModel>();

        //初始化玩家的数据
        if (carControl != null)
        {
            RankingAccountModel playModel = new RankingAccountModel(RankingState.unfinished, gameingTime);
            UpdateOneCarState(carControl, false, ref playModel);
            playModel.SetIsPlayer(true);
            playModel.SetName(StaticInfo.Setting.pn.nickName);
            if (playModel.GetState() == RankingState.Finished)
            {
                diamondCount = CalculateDimondCount();
                playModel.SetDiamondCount(diamondCount);
            }
            rankingAccountModelDictionary.Add(carControl, playModel);

        }
        //初始化npc 车子的数据
        
        if (carControlDictionary != null)
        {
            
            foreach (CarControl control in carControlDictionary.Keys)
            {
                // Each NPC's drop-out is rolled here, once. The cast to NpcControl throws for any
                // other CarControl type.
                RankingAccountModel npcModel = new RankingAccountModel(RankingState.unfinished, gameingTime);
                UpdateOneCarState(control, CalculateLostConnection(control), ref npcModel);
                npcModel.SetName(((NpcControl)control).aiNpcName);

                rankingAccountModelDictionary.Add(control, npcModel);
            }
        }

    }
    /// <summary>
    /// 飓风上传
    /// </summary>
    public void UploadInfo(float time, int ranking,bool isSuccess = true)
    {
        // One-shot upload. The first call closes the countdown, writes the ranking into the
        // player's game log, and sends time, ranking, success flag and log text; every later call
        // is ignored. WeedOutAccount passes isSuccess false, while the finish paths keep the
        // default true.
        if (!isUpload)
        {
            isUpload = true;
            CloseCountDown();
            ((UnderPlay)brain.carContorl.gamelog).result = ranking;
            UpLoadingHurricane(StaticInfo.Setting.Uid, time, ranking,isSuccess, carControl.brain.P2Log());
        }
    }
    /// <summary>
    /// Reacts only to a successful connection. It closes the wait dialog, then opens the result
    /// panel after an upload or the revive dialog after a revive-info request. Arena uploads and
    /// any other state do nothing.
    /// </summary>
    void CallBack(short cmd, NetState code, System.Object data)
    {
        Debug.Log("上传回来 "+cmd+" "+code);
        if (code == NetState.ConnectionSuccess)
        {
            NetworkMono.CloseWait();
            switch (cmd)
            {
                case CMD.CMD_UPLOADINGHURRICANE:
                    CreateHurricaneEnd();
                    break;
                case CMD.CMD_UPLOADINGARENA:
                    break;
                case CMD.CMD_REQUESTREVIVEINFO:
                    brain.uiLogic.infoUIManage.CreateResurgence(4, (1) + (string.Empty), true, new System.Action(ReviveSuccess), new System.Action(ReviveFail));
                    break;
            }
        }
    }
    void ReviveSuccess()
    {
    }
    void ReviveFail()
    {
        Debug.Log("复活失败!");
    }
    /// <summary>
    /// Loads all award.
    /// </summary>
    void LoadAllAward()
    {
        // Each awardArray entry becomes a string key looked up in StaticInfo.ExcessiveRewardProp,
        // and the reward is stored under the entry's index. For example, if only the first of two
        // entries exists as a key, slot 0 is filled and GetAward(1) returns null. A second run
        // would throw on the duplicate index, which Account's isInitAcountFinished guard prevents.
        for (int i = 0; i < awardArray.Length; i++)
        {
            string key = awardArray[i].ToString();
            if (StaticInfo.ExcessiveRewardProp.ContainsKey(key))
            {
                ExcessiveRewardProp prop = StaticInfo.ExcessiveRewardProp[key];

                awardDictionary.Add(i, prop);

            }
        }
    }
    public ExcessiveRewardProp GetAward(int ranking)
    {
        if (awardDictionary.ContainsKey(ranking))
        {
            return awardDictionary[ranking];
        }
        return null;
    }
    /// <summary>
    /// Updates the state of all car.
    /// </summary>
    public void UpdateAllCarState(){

        // Before settlement no models exist, so this only asks the panel to refresh, which itself
        // needs a panel. Afterwards each model is re-evaluated, and cars already LostConnection
        // stay so. Once the player's model is Finished, it gets the cached diamond roll.
        if (rankingAccountModelDictionary != null)
        {
			foreach(CarControl car in rankingAccountModelDictionary.Keys){
                RankingAccountModel model = rankingAccountModelDictionary[car];
                UpdateOneCarState(car, model.GetState() == RankingState.LostConnection ? true : false,ref model);

                RankingAccountModel PlayModel = rankingAccountModelDictionary[car];
                if (car == carControl && PlayModel.GetState() == RankingState.Finished)
                {
                    diamondCount = CalculateDimondCount();
                    PlayModel.SetDiamondCount(diamondCount);
                }
			}
		}
		CallShowRaningList();
	}
    /// <summary>
    /// 更新单个车子
    /// </summary>
    /// <param name="car">Car.</param>
    void UpdateOneCarState(CarControl control, bool isLost,ref RankingAccountModel model)
    {
        // Models already Finished, WeedOut or LostConnection are frozen here, so their time stays
        // at the moment they stopped, which is what CompareTo ranks by.
        if (control != null)
        {
            //如果状态是淘汰和掉线就不计算
            if(model !=null && 
                (model.GetState() == RankingState.Finished
                ||model.GetState() == RankingState.WeedOut
                ||model.GetState() == RankingState.LostConnection))
            {                
                return;
            }
            RankingState state;

            // The checks run in priority order. A dead car is WeedOut even if flagged lost, and a
            // lost car stays lost even past the finish. Next, crossing brain.endPointPos finishes
            // the car, bumps playerRanking and locks its controls. Any other car becomes WeedOut
            // once the game has ended, and otherwise stays unfinished.
            if (control.carStatus.curStatus == (int)CarStatus.status.Die)
            {
                state = RankingState.WeedOut;
            }
            else if (isLost)
            {
                state = RankingState.LostConnection;
            }else if (control.transform.position.z >= brain.endPointPos)
            {
                playerRanking++;
                state = RankingState.Finished;
                control.isOpenDecelerate = true;
                control.isLockBtn = true;
            }
            else
            {
                if (brain.isGameEnd)
                {
                    state = RankingState.WeedOut;

                }
                else
                {
                    state = RankingState.unfinished;
                    
					

                }
            }
            // Every non-frozen update restamps the time, so all unfinished cars carry the same
            // current gameingTime and tie on it in CompareTo.
            if(model!=null){
                model.SetState(state);
                model.SetTime(gameingTime);
            }
        }
    }
    /// <summary>
    /// 飓风里面调用
    /// </summary>
    void CallShowRaningList(bool isInit = false)
    {
		// Does nothing until the result panel exists. The first push after loading passes this
		// manager to the panel; later pushes pass only the sorted list.
		if (hurricaneSettlementManage != null)
        {
            //排序
            List<RankingAccountModel> list = SortModel();
            if (isInit == true)
            {
                hurricaneSettlementManage.UpdateRankingList(list, this);
            }
            else
            {
                hurricaneSettlementManage.UpdateRankingList(list); 
            }
		}
	}
    /// <summary>
    /// 排序
    /// </summary>
    /// <returns>The model.</returns>
    List<RankingAccountModel> SortModel()
    {
        // Copies the models into a list and sorts it with RankingAccountModel.CompareTo, so index
        // 0 is the best-placed car.
        RankingAccountModel[] models = new RankingAccountModel[rankingAccountModelDictionary.Values.Count];
        //拷贝过来
        rankingAccountModelDictionary.Values.CopyTo(models, 0);
        List<RankingAccountModel> list = new List<RankingAccountModel>();
        list.AddRange(models);
        //排序，小的在前面
        list.Sort();
        return list;
    }
    /// <summary>
    /// 淘汰的结算方式
    /// </summary>
    void WeedOutAccount()
    {
        // Runs once, and only if no upload happened, so a player who already uploaded a finish is
        // never eliminated afterwards. It locks the player's controls, uploads a failed result
        // with the current count, shows the weed-out UI, stops socket handling and returns to the
        // underground scene after 5 seconds.
        UnityEngine.Debug.Log("WeedOutAccount " + isWeedOut + " " + isUpload);
        //淘汰并且没有上传
        if (!isWeedOut && !isUpload)
        {
            isWeedOut = true;
            carControl.isLockBtn = true;
            carControl.isOpenDecelerate = true;
            UploadInfo(gameingTime, playerRanking,false);
            CloseCountDown();

            Debug.Log("你已被淘汰!");
            brain.StartCoroutine(GotoIndex());
            isAccount = true;
            brain.uiLogic.CreateWeedDown(brain.uiLogic.uiPrefabsAnchor.transform);
            CSocketNetwork.sharedNetwork.UnregisterNetworkProcessor(this);
        }


    }
    /// <summary>
    /// Clears the shared isAccount flag before the scene change; WeedOutBtn.Back does the same
    /// without the delay.
    /// </summary>
    IEnumerator GotoIndex()
    {
        yield return new WaitForSeconds(5);
        isAccount = false;
        UISkipScript.SkipSceneChange(UISkipScript.Type.Underground, UISkipScript.SkipSceneType.GoOnLoad);

    }
    //计算钻石数量
    int CalculateDimondCount()
    {
        // A 0–100 roll above 95, about a 5 percent chance, gives 1 to 10 diamonds, since the
        // integer Random.Range excludes 11; otherwise the count is 0. Once a value is stored in
        // diamondCount, it is returned without rolling again.
        if (diamondCount >= 0)
        {
            return diamondCount;
        }
        float probability = UnityEngine.Random.Range(0, 100f);
        int count = 0;
        if (probability > 95)
        {
            count = UnityEngine.Random.Range(1, 11);
        }
        return count;

    }
    #region 倒计时
	private GameObject countDownAssetObject;
	private bool isInitCountDown = false;
	/// <summary>
	/// Seconds left, counted down from 10 by CountDownLogic.
	/// </summary>
	private float curCountDown;
	/// <summary>
	/// Records a close requested before the CountDown widget arrived, so that SetContDown can apply
	/// it.
	/// </summary>
	private bool immediatelyCloseCountDown;
	public CountDown countDown;
    /// <summary>
    /// Starts the countdown once, at 10 seconds, and asks the UI to build the widget above the
    /// anchor. The widget comes back later through SetContDown.
    /// </summary>
    void InitCountDown()
    {
        if (!isInitCountDown)
        {

			isInitCountDown = true;
			curCountDown = 10f;
            brain.uiLogic.CreateCountDown(brain.uiLogic.uiPrefabsAnchor.transform, Vector3.up * 190f,2f,0.2f,10f, this, SetContDown);
        }
    }
	/// <summary>
	/// Stores the widget on the manager passed back, then applies any close that was requested
	/// earlier.
	/// </summary>
	void SetContDown(RankingAccountManager manager, CountDown countDown)
	{
		manager.countDown = countDown;
		if(immediatelyCloseCountDown){
			CloseCountDown();
		}
	}
	//倒计时逻辑
	void CountDownLogic(){
		// Driven only from Update while settlement holds. When curCountDown drops below 0, for
		// example after 500 frames of 0.02 s, it ends the game and the next Update hands control
		// to EndGame.
		if(isInitCountDown){
			if(curCountDown >= 0){
				curCountDown -= Time.deltaTime;
			}
			if(curCountDown < 0)
            {
                //结束游戏
                
                brain.isGameEnd = true;
            }
        }
    }
	void CloseCountDown()
	{
		if(countDown != null){
			
			countDown.CloseCountDown();
		}
		else {
			immediatelyCloseCountDown = true;
		}
	}
	
	/// <summary>
	/// Loads the CountDown bundle through UIPrefabManager once and caches its main asset; it runs
	/// as a coroutine started on brain.
	/// </summary>
	IEnumerator PreloadCountDownAsset(){
        if (countDownAssetObject == null)
        {
            yield return brain.StartCoroutine(UIPrefabManager.share.LoadOne("CountDown"));
            countDownAssetObject = (GameObject)UIPrefabManager.share.GetAssetbundleCacher("CountDown").MainAsset;
        }
    }

    #endregion
    public void SetCarControl(CarControl control)
    {
        carControl = control;
    }
    /// <summary>
    /// Recreates the dictionary if it was cleared to null, for example by Destroy. A car already
    /// registered is ignored, so it keeps its first partner flag.
    /// </summary>
    public void SetNpcCarControl(CarControl control,bool isPartner)
    {
        if (carControlDictionary == null)
        {
            carControlDictionary = new Dictionary<CarControl, bool>();
        }
        if (!carControlDictionary.ContainsKey(control))
        {
            carControlDictionary.Add(control, isPartner);
        }
    }
    /// <summary>
    /// A null or empty array is ignored, and the previous array is kept.
    /// </summary>
    public void SetAwardArray(int[] array)
    {
        if (array != null&&array.Length>0)
        {
            awardArray = array;
        }
    }
    /// <summary>
    /// Also resets the shared isAccount flag, so a new race starts with it false.
    /// </summary>
    public void SetBrain(Brain b)
    {
        isAccount = false;
        brain = b;

    }
    /// <summary>
    /// 上传飓风信息
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="score"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public bool UpLoadingHurricane(string uid, double score, int num,bool isSuccess, string underPlay = null)
    {
        // Builds the upload request from the arguments, adds the stored hurricane verification
        // value when one is set, and sends it. The reply arrives later through Process, and the
        // method returns true unconditionally.
        SpeddRequest paramsSending = new SpeddRequest();
        paramsSending.isSuccess = isSuccess;
        paramsSending.uid = uid;
        paramsSending.score = score;
        paramsSending.num = num;
        paramsSending.underPlay = underPlay;
        string secret = string.Empty;
        if (!string.IsNullOrEmpty(StaticInfo.HurricaneVerify))
        {
            secret = StaticInfo.HurricaneVerify;
        }
        paramsSending.secret = secret;
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_UPLOADINGHURRICANE, paramsSending);

        return true;
    }
    /// <summary>
    /// 请求复活
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool RequestReviveInfo(string uid)
    {
        // Sends a request carrying only the uid and returns true unconditionally.
        SpeddRequest paramsSending = new SpeddRequest();
        paramsSending.uid = uid;
        Debug.Log("RequestReviveInfo " + paramsSending.uid);
        CSocketNetwork.sharedNetwork.Send(CMD.CMD_REQUESTREVIVEINFO, paramsSending);

        return true;
    }
}
