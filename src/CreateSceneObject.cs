/*
 * Spawns items, obstacles, pickups and NPC traffic ahead of the player car, paced by distances
 * summed from the car's per-tick movement. Public per-mode entry methods add that movement to a
 * distance counter and call spawners. Each spawner compares the counter with its own next-spawn
 * threshold, places objects by lane index and a z offset ahead of the car, then pushes its
 * threshold forward. Level configuration is read lazily from StaticInfo dictionaries and cached in
 * fields. FixedUpdate keeps the car reference current and counts down the fire-sea window that
 * holds back speed strips, goods and some NPCs. Lane pools are refilled before a batch, and draws
 * that remove a lane keep one lane per object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 创建场景物品
/// </summary>
public partial class CreateSceneObject : MonoBehaviour
{
    /// <summary>
    /// Central game object that this component asks to instantiate each spawned object; the player
    /// car, car and prop lists, and mission data are also read from it.
    /// </summary>
    public Brain brain;
    public CreateRoad createRoad;				//创建路

    /// <summary>
    /// Refreshed from brain in FixedUpdate and CreateNPC; the entry methods return early while it
    /// is still null.
    /// </summary>
    private CarControl carControl;				//玩家车辆控制
    /// <summary>
    /// Pool of free lane indices 0..4, refilled by ResetLastRoadID and drained as lanes are picked,
    /// so a batch that removes its picks never puts two objects in one lane.
    /// </summary>
    private List<int> lastRoadID;				//保存上次车道id
    /// <summary>
    /// Main spawn odometer: the sum of moveSpeedS over entry-method calls while spawning is on and
    /// no special road is active. Item, goods, NPC and pickup thresholds all compare against it.
    /// </summary>
    private float createObjDistance;			//创建时参考移动的距离
    /// <summary>
    /// Lets the parameterless InitModelFixationScene run once; the int overload also clears it on
    /// its first call.
    /// </summary>
    private bool isInitFixationScene = true;	//是否开启固定场景初始化
    /// <summary>
    /// Remaining distance of the fire-sea window; AddFireSeaShow sets it to 300 and
    /// FireSeaShowLogic counts it down to 0 each fixed step.
    /// </summary>
    private float fireSeaShowDis;				//火海出现时间

    #region 创建类型
    /// <summary>
    /// State of the ChangeFixation machine; only Fixation and Common are assigned here, with Common
    /// set when the plan is first loaded.
    /// </summary>
    private CreateType curCreateType;
    //创建类型
    private enum CreateType
    {
        FixationModule, //固定模组
        Fixation,       //固定
        Common,         //普通
    }
    #endregion

    #region 固定创建值
    /// <summary>
    /// Scripted spawn plan for the level: start and end points of fixed sections, plus parallel
    /// CreateDis, CreateObjID, CreatePosID and CreateValueID arrays walked by one index.
    /// </summary>
    private ModelFixationSceneObj fixationSceneObj;
    /// <summary>
    /// Index of the next fixed section in StarCreatePoint/EndCreatePoint; it advances when a
    /// section ends and is not reset when the plan is swapped.
    /// </summary>
    private int fixationPointID = 0;
    /// <summary>
    /// Distance since the plan was loaded or swapped, compared with the current section's start and
    /// end points.
    /// </summary>
    private float checkChangeFixation;

    private ModelFixationSceneObj ModelFixationModuleData;
    /// <summary>
    /// Distance counter for CreateFixationModuleLogic, used in place of fixationObjDis.
    /// </summary>
    private float fixationModuleDis;
    /// <summary>
    /// Index of the next plan entry; shared by the module and fixed-scene spawners and reset to 0
    /// when a section starts.
    /// </summary>
    private int getFixationObjID;
    /// <summary>
    /// Distance travelled inside the current fixed section; an entry spawns once this reaches its
    /// CreateDis value.
    /// </summary>
    private float fixationObjDis;
    #endregion

    #region 道具类
    //创建值
    private int[] createItemPos = new int[] { 450, 500, 600 };
    /// <summary>
    /// Level item config (intervals, item IDs and weights) read by CreateItem; loaded lazily or
    /// swapped by ChallengePatternChangeObj.
    /// </summary>
    private ModelItemCreateType modelItemCreateType;
    /// <summary>
    /// itemId, showItemOdds, itemPosCount, itemHP and itemHurt are parallel tables indexed together
    /// by TeamCreateItem. The odds add up to exactly 100, so every roll of 0..99 picks an entry.
    /// </summary>
    private int[] itemId = new int[] { 1, 2, 10, 11, 12, 13 };
    private int[] showItemOdds = new int[] { 16, 16, 16, 17, 17, 18 };
    private int[] itemPosCount = new int[] { 2, 2, 1, 3, 3, 2 };
    private float[] itemHP = new float[] { 1, 1, 1, 10, 1, 1 };
    private float[] itemHurt = new float[] { 1, 1, 1, 100, 500, 100 };
    private int SlopeType;
    /// <summary>
    /// Next item threshold, shared by CreateItem and TeamCreateItem. 0 would mean unscheduled, but
    /// the field starts at 160, so the first item batch comes once the odometer passes 160.
    /// </summary>
    private float AddItemDis = 160;
    /// <summary>
    /// Starts true. After something clears it, FixedUpdate accumulates cardsShowTime and sets it
    /// back to true once 40 seconds have built up.
    /// </summary>
    private bool isShowCards = true;

    //---------------  
    //宝箱选择
    private bool isShowBeginBox;
    //出现距离
    private float AddGoodsDis = 0;
    //道具类型
    private ModelPropCreateType modelPropCreateType;
    //创建道具的类型
    private int createGoodsType;
    private float cardsShowTime;
    #endregion

    #region Npc类
    //创建值
    private float AddNpcDis = 0;
    /// <summary>
    /// Level NPC config (intervals, NPC IDs, data IDs and weights) read by CreateNPC and CreateNpc.
    /// </summary>
    private ModelNpcCreateType modelNpcCreateType;
    /// <summary>
    /// Free NPC slots. Each key is a row 0..2 whose z offset is row times createNpcSpace, and each
    /// value lists the free lanes 0..4 in that row. Built lazily by ResetNpcCreatePos.
    /// </summary>
    private Dictionary<int, List<int>> npcCreatePos;
    /// <summary>
    /// Row spacing for npcCreatePos; CreateNPC sets it to a third of a configured interval.
    /// </summary>
    private float createNpcSpace = 18;
    /// <summary>
    /// Placement pattern chosen by InitNpcCreatePos: 0 draws from npcCreatePos, while 1..3 use the
    /// fixed npcPosX/npcPosZ triples.
    /// </summary>
    private int npcPosType;
    /// <summary>
    /// Next entry to hand out from npcPosX/npcPosZ; shared with the escort coroutine.
    /// </summary>
    private int npcPosID;
    private float[] npcPosX;
    private float[] npcPosZ;

    //----------------
    private string[] MRCarNames = new string[] { "NpcContorl_PTC", "NpcContorl_Coach", "NpcContorl_Police", "NpcContorl_FCD" };
    //平台点击解锁前面的车辆自动向后边的平台移动
    public string MRCarName { get; set; }
    #endregion

    #region 重要物品(巡逻兵)
    //创建类型
    private int createCoinCount;
    /// <summary>
    /// Makes CreateCoin draw its first random threshold only once.
    /// </summary>
    private bool isCreateCoinInit = true;           //初始化状态
    /// <summary>
    /// Next CreateCoin threshold; each new one is drawn between the previous one and the level end.
    /// </summary>
    private float curCreateCoinDis;                 //创建距离
    /// <summary>
    /// Next SpecialCreateCoin threshold; 0 means not yet scheduled.
    /// </summary>
    private float specialCreateCoinDis;             //限制模式创建距离
    /// <summary>
    /// Fallback interval used when the mission has no limit-pick config; the debris and HP
    /// counterparts below play the same role.
    /// </summary>
    private float specialCreateCoinMaxDis = 300;    //最大创建距离
    /// <summary>
    /// Length of one debris segment: the level end divided by debrisCount.
    /// </summary>
    private float debrisDisDis;                     //间隔距离
    /// <summary>
    /// Random threshold for the next debris piece inside its segment.
    /// </summary>
    private float createRandDebrisDis;              //随机创建
    /// <summary>
    /// Segment count; CreateDebris recomputes it from the level's expected time on its first call.
    /// </summary>
    private int debrisCount = 4;                    //创建数量
    /// <summary>
    /// Index of the next debris segment; it is 1 right after initialisation.
    /// </summary>
    private int nextDebrisID;                       //下一单位
    private bool isCreateDebrisInit = true;
    private float specialCreateDebrisDis;              //限制模式创建距离传
    private float specialCreateDebrisMaxDis = 300;     //最大创建距离
    private float specialCreateHPDis;                  //限制模式创建距离
    private float specialCreateHPMaxDis = 300;         //最大创建距离
    /// <summary>
    /// The weapon and slope spawners use the first field of each pair as the running threshold and
    /// add the second as the interval, so weapons come every 350 and slopes every 300.
    /// </summary>
    private float specialCreateWeaponDis = 350;        //强制创建道具
    private float specialCreateWeaponMaxDis = 350;     //强制创建道具
    private float specialCreateSlopeDis = 300;         //强制创建跳板
    private float specialCreateSlopeMaxDis = 300;      //强制创建跳板
    //-------------------
    //蓝宝石创建
    private bool isInitCreateBlue = true;   //初始化
    /// <summary>
    /// Decided once per level by CreateGemBlue and cleared after the gem spawns.
    /// </summary>
    private bool isSureCreateBlue;          //此次关卡创建蓝宝石
    /// <summary>
    /// Odometer value at which the blue gem appears.
    /// </summary>
    private float randCreateBluePos;        //蓝宝石创建距离
    //金元宝创建
    private bool isInitGoldHeap = true;
    /// <summary>
    /// Random odometer value at which the single gold heap appears.
    /// </summary>
    private float goldHeapCreateDis;
    /// <summary>
    /// Gold heaps spawned this level; CreateGoldHeap stops at 1.
    /// </summary>
    private int sureCreateGoldHeapCount;    //每隔关卡最多创建2个
    /// <summary>
    /// Lane pool for red gem clusters, refilled to 0..4 before each cluster.
    /// </summary>
    private List<int> createGemRedPos;
    /// <summary>
    /// Next red gem threshold; 0 means unscheduled. wreckageCurDis works the same way for wreckage.
    /// </summary>
    private float gemRedCurDis;
    private float wreckageCurDis;
    private List<int> createWreckagePos;    //随机创建位置
    #endregion

    #region 幽灵 狂暴
    //狂暴
    private float curCardSuperDis;          //当前创建距离
    /// <summary>
    /// Prefab cached after the first Resources.Load, so later cards only instantiate.
    /// </summary>
    private GameObject cardSuperObj;
    //幽灵
    private float curCardGhostDis;
    /// <summary>
    /// Ghost-card interval and first threshold; SetMaxCardGhostDis can change it.
    /// </summary>
    private float maxCardGhostDis = 600;    //创建的最大距离
    private GameObject cardGhostObj;
    #endregion

    #region 限时道具
    private float curPickTimePropDis;
    /// <summary>
    /// Next threshold for mission end-type pickups; 0 means unscheduled.
    /// </summary>
    private float curPickEndPropDis;
    #endregion

    #region Boss道具创建
    /// <summary>
    /// Separate odometer for boss modes, advanced only by BossPatternCreateObj.
    /// </summary>
    private float bossCreateDistance;   //创建时参考移动的距离
    /// <summary>
    /// Next HP threshold and its interval, both set by InitBossCreateData.
    /// </summary>
    private float AddBossHpDis;
    private float createBossHpDis;
    /// <summary>
    /// Next weapon threshold and its interval, both set by InitBossCreateData.
    /// </summary>
    private float AddBossWeaponDis;
    private float createBossWeaponDis;
    #endregion

    #region 挑战模式
    /// <summary>
    /// Odometer for CreateChallengaObj, fed by carControl.speed rather than moveSpeedS.
    /// </summary>
    private float challengaCreateDistance;
    /// <summary>
    /// Next challenge coin threshold; it advances by 200 per coin.
    /// </summary>
    private float createChallengeCoinDis = 200;
    #endregion

    #region 人物相关属性
    /// <summary>
    /// Gates every increment of createObjDistance and of the fixed-plan distances. It defaults to
    /// false, so nothing accumulates until it is set.
    /// </summary>
    public bool isCreateSceneObj { get; set; }
    /// <summary>
    /// Gates boss-mode spawning; Awake turns it on.
    /// </summary>
    public bool isCreateBossObj { get; set; }
    //开始重置创建
    void Awake()
    {
        isCreateBossObj = true;
    }
    #endregion

    #region 初始化
    void Start()
    {
        // npcCreatePos is left null here and built by ResetNpcCreatePos, which the NPC paths call
        // before drawing from it.
        lastRoadID = new List<int>();
        createGemRedPos = new List<int>();
        createWreckagePos = new List<int>();
        // Starts the special-road counter at zero for CheckSpecialRoad.
        delayCheckRoadDis = 0;
    }
    #endregion

    #region Update
    void Update()
    {

    }

    void FixedUpdate()
    {
        // Nothing runs until the brain reports the game in progress. A pause freezes the fire-sea
        // countdown and the card timer.
        if (!brain.isOperationGame) { return; }
        if (StaticInfo.IsPauseGame) { return; }
        //初始化玩家属性
        carControl = brain.carContorl;
        //火海的出现逻辑
        FireSeaShowLogic();
        //分支强制创建武器
        CreateBranchWeaponLogic();
        // The card timer only runs while isShowCards is false. Inside FixedUpdate, Time.deltaTime
        // is the fixed step, so 40 means about 40 seconds of unpaused play.
        if (!isShowCards)
        {
            cardsShowTime += Time.deltaTime;
            if (cardsShowTime >= 40)
            {
                isShowCards = true;
            }
            else
            {
                isShowCards = false;
            }
        }
    }
    #endregion

    #region 设置固定创建场景关卡
    //设置当前关卡固定创建场景的属性
    private void InitModelFixationScene()
    {
        // Runs once; later calls do nothing. If the level has no plan entry, fixationSceneObj
        // stays null and ChangeFixation never leaves Common.
        if (isInitFixationScene)
        {
            //从静态类中获取当前关卡固定场景的属性
            if (StaticInfo.ModelFixationSceneObj.ContainsKey(StaticInfo.SelectLevelIndex))
            {
                //设置场景属性
                fixationSceneObj = StaticInfo.ModelFixationSceneObj[StaticInfo.SelectLevelIndex];
            }
            checkChangeFixation = 0;
            //默认创建普通物品
            curCreateType = CreateType.Common;

            //隔开固定场景初始化
            isInitFixationScene = false;
        }
    }
    //设置当前关卡固定创建场景的属性
    public void InitModelFixationScene(int id)
    {
        // The first call also sets Common and closes the parameterless initialiser; later calls
        // only swap the plan. An unknown id keeps the current plan. Every call restarts the
        // section distance at 0 but leaves fixationPointID unchanged.
        if (isInitFixationScene)
        {
            //从静态类中获取当前关卡固定场景的属性
            if (StaticInfo.ModelFixationSceneObj.ContainsKey(id))
            {
                //设置场景属性
                fixationSceneObj = StaticInfo.ModelFixationSceneObj[id];
            }
            //默认创建普通物品
            curCreateType = CreateType.Common;
            //隔开固定场景初始化
            isInitFixationScene = false;
        }
        else
        {
            if (StaticInfo.ModelFixationSceneObj.ContainsKey(id))
            {
                //设置场景属性
                fixationSceneObj = StaticInfo.ModelFixationSceneObj[id];
            }
        }
        checkChangeFixation = 0;

        Debug.LogError("Id = "+id);
    }
    //固定模式创建--切换模式到固定场景,固定场景切换模式到普通场景
    private void ChangeFixation()
    {
        // The first call loads the level plan. checkChangeFixation then grows by moveSpeedS on
        // every call, whether or not spawning is enabled.
        InitModelFixationScene();
        //初始化切换状态
        checkChangeFixation += brain.carContorl.moveSpeedS;
        float checkPosDis = 0;
        // Example: with StarCreatePoint {500} and EndCreatePoint {800}, the state stays Common
        // until the distance reaches 500. InitFixationValue then restarts the plan walk and the
        // state becomes Fixation. At 800 the state returns to Common with fixationPointID 1, and
        // because 1 equals the array length no further section starts.
        switch (curCreateType)
        {
            case CreateType.Fixation:
                //读取数据获取创建类型切换是否结束
                checkPosDis = fixationSceneObj.EndCreatePoint[fixationPointID];
                if (checkChangeFixation >= checkPosDis)
                {
                    //下一组数据
                    fixationPointID++;
                    curCreateType = CreateType.Common;
                }
                break;
            case CreateType.Common:
                if (fixationSceneObj != null)
                {
                    // Once every start point has been used, the plan stays in Common.
                    if (fixationPointID < fixationSceneObj.StarCreatePoint.Length)
                    {
                        //读取数据是否进入固定模式
                        checkPosDis = fixationSceneObj.StarCreatePoint[fixationPointID];
                        if (checkChangeFixation >= checkPosDis)
                        {
                            //设置固定场景开始
                            InitFixationValue();
                            curCreateType = CreateType.Fixation;
                        }
                    }
                }
                break;
        }
    }
    #endregion

    #region Boss 模式
    public void BossPatternCreateObj()
    {
        // Boss spawning waits for a car, a boss, and the boss being in its Common begin phase.
        if (carControl == null) { return; }
        if (brain.bossControl == null) { return; }
        if (brain.bossControl.curBeginType != BossControl.BeginType.Common) { return; }
        if (isCreateBossObj)
        {
            // Boss and AloneBoss advance bossCreateDistance, then spawn HP and then weapons. Other
            // modes spawn nothing here.
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.Boss:
                case StaticInfo.ModelType.AloneBoss:
                    if (isCreateBossObj)
                    {
                        bossCreateDistance += carControl.moveSpeedS;
                    }
                    //创建血量道具
                    BossCreateHp();
                    //创建武器道具
                    BossCreateWeapon();
                    break;
                // Newbie mode skips HP and places a weapon in all five lanes at every weapon
                // threshold.
                case StaticInfo.ModelType.NewBie:
                    //特殊
                    bossCreateDistance += carControl.moveSpeedS;
                    BossCreateWeapon(true);
                    break;
            }
        };
    }
    #endregion

    #region 挑战模式
    public void ChallengePatternCreateObj()
    {
        if (carControl == null) { return; }
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die) { return; }
        // The car is re-read from brain after the null and death checks, so a replaced car is used
        // from this call on.
        carControl = brain.carContorl;
        //地图内容创建
        ChangeFixation();
        // ChangeFixation has just run, so the state tested here already reflects this call's
        // distance.
        switch (curCreateType)
        {
            // Inside a fixed section the scripted plan replaces all random spawning, and
            // createObjDistance does not grow.
            case CreateType.Fixation:
                //固定场景模式
                CreateFixationObjLogic();
                break;
            case CreateType.Common:
                if (isCreateSceneObj && !CheckSpecialRoad())
                {
                    createObjDistance += carControl.moveSpeedS;
                }

                //---------------------------
                CreateItem();
                CreateGoods();
                CreateNPC();
                // Challenge coins come every 200 units of createObjDistance.
                CreateChallengeCoin();
                break;
        }
    }
    /// <summary>
    /// Swaps in the item, goods and NPC configs stored under id; a missing key keeps the current
    /// config. Thresholds such as AddItemDis are kept, so the new intervals apply from the next
    /// scheduled spawn onward.
    /// </summary>
    public void ChallengePatternChangeObj(int id)
    {
        //创建道具类
        if (StaticInfo.ModelItemCreateType.ContainsKey(id.ToString()))
        {
            modelItemCreateType = StaticInfo.ModelItemCreateType[id.ToString()];
        }
        //创建模型
        if (StaticInfo.ModelPropCreateType.ContainsKey(id.ToString()))
        {
            modelPropCreateType = StaticInfo.ModelPropCreateType[id.ToString()];
        }
        //创建npc
        if (StaticInfo.ModelNpcCreateType.ContainsKey(id.ToString()))
        {
            modelNpcCreateType = StaticInfo.ModelNpcCreateType[id.ToString()];
        }
    }
    //测试模式 编辑器内置文件
    public void TestPatternCreateObj()
    {
        // Test mode uses the Team spawner unchanged.
        TeamPatternCreateObj();
    }
    //生存模式
    public void CareerPatternCreateObj(bool isSignificanceObj = true)
    {
        // A missing or dead car skips both the map content and the mission extras.
        if (carControl == null) { return; }
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die) { return; }
        //地图内容创建
        ChangeFixation();
        CreateStepObjLogic();
        switch (curCreateType)
        {
            case CreateType.Fixation:
                //固定场景模式
                CreateFixationObjLogic();
                break;
            case CreateType.Common:
                if (isCreateSceneObj && !CheckSpecialRoad())
                {
                    createObjDistance += carControl.moveSpeedS;
                }
                //------------------------------
                //创建道具
                CreateItem();
                //创建模型
                CreateGoods();
                //创建NPC
                CreateNPC();
                //创建金币
                if (isSignificanceObj) 
                { 
                    // Gold heap and blue gem run only when isSignificanceObj is true; each spawns
                    // at most once per level.
                    CreateGoldHeap();
                    CreateGemBlue();
                }
                break;
        }
        // Mission extras run in both fixed and common states. They compare against
        // createObjDistance, which does not grow during fixed sections.
        if (brain.careerMission != null)
        {
            //根据任务类型进行内容创建
            switch (brain.careerMission.curMissionID)
            {
                // Mission 20 is a gather mission, and gatherTargerID selects what to seed; targets
                // 1, 4, 5 and 6 add nothing here. Missions 19 and 18 drive the timed and end-type
                // pickups.
                case 20:
                    switch (brain.careerMission.gatherTargerID)
                    {
                        case 1://采集汽油
                            break;
                        case 2://采集HP
                            SpecialCreateHP();
                            break;
                        case 3://采集钱币
                            SpecialCreateCoin();
                            break;
                        case 4://采集宝石
                            break;
                        case 5://采集蓝宝石
                            break;
                        case 6://采集金元宝
                            break;
                        case 7://采集零件
                            SpecialCreateDebris();
                            break;
                        case 8://采集残骸
                            CreateWreckage();
                            break;
                        case 9://采集赤红宝石
                            CreateGemRed();
                            break;
                    }
                    break;
                case 19://限时道具
                    CreatePickTimeProp();
                    break;
                case 18://终极道具
                    CreatePickEndProp();
                    break;
            }
        }
    }
    //Team模式
    public void SetTeamCreateObjId(int id)
    {

    }
    public void TeamPatternCreateObj()
    {
        if (carControl == null) { return; }
        if (carControl.carStatus.curStatus == (int)CarStatus.status.Die) { return; }
        //设置模式
        if (isCreateSceneObj && !CheckSpecialRoad())
        {
            createObjDistance += carControl.moveSpeedS;
        }
        //------------------------------
        CreateStepObjLogic();
        // Team mode draws items from the built-in tables instead of level config, and spawns no
        // NPCs.
        TeamCreateItem();
        CreateGoods();
    }

    #endregion

    #region 创建道具

    //Team模式
    private void TeamCreateItem()
    {
        // 0 marks an unscheduled threshold; in Team mode the interval is one of 450, 500 or 600.
        if (AddItemDis == 0)
        {
            //初始化
            AddItemDis = createItemPos[Random.Range(0, createItemPos.Length)];
        }
        // After a batch, a fresh interval is added to the old threshold, not to the current
        // odometer. If the odometer is already past the new threshold, the next call spawns again.
        if (createObjDistance > AddItemDis)
        {
            // Objects are placed 180 units ahead of the car along z.
            float checkPos = carControl.transform.position.z + 180;

            // Weighted pick: rand 0..99 walks the cumulative odds 16, 32, 48, 65, 82, 100. For
            // example, rand 50 falls in [48, 65), giving index 3 and item 11: three hurdles with
            // hp 10 and attack 100.
            int rand = Random.Range(0, 100);
            int maxdis = 0;
            int lastdis = 0;
            for (int i = 0; i < itemId.Length; i++)
            {
                lastdis = maxdis;
                maxdis += showItemOdds[i];
                if (rand >= lastdis && rand < maxdis)
                {
                    BarrierControl barrier = null;
                    int iD = itemId[i];
                    int createCount = itemPosCount[i];
                    int preCreatePosID = -1;
                    for (int j = 0; j < createCount; j++)
                    {
                        // A lane equal to the previous one is moved to a neighbour, inward at the
                        // edges and to a random side otherwise. Consecutive objects therefore
                        // differ in lane, though non-consecutive ones may repeat.
                        int createPosID = Random.Range(0, carControl.wheelPosX.Length);
                        if (preCreatePosID == createPosID)
                        {
                            if (createPosID == 0)
                            {
                                createPosID += 1;
                            }
                            else if (createPosID == carControl.wheelPosX.Length - 1)
                            {
                                createPosID -= 1;
                            }
                            else
                            {
                                int createoffSet = Random.Range(0, 2);
                                if (createoffSet > 0)
                                {
                                    createPosID += 1;
                                }
                                else
                                {
                                    createPosID -= 1;
                                }
                            }
                        }
                        preCreatePosID = createPosID;
                        switch (iD)
                        {
                            // The return in cases 1 and 2 leaves the method before AddItemDis is
                            // advanced. While the fire sea or a branch road lasts, the same
                            // threshold triggers a new draw on every call.
                            case 1:
                                //加速带
                                if (IsHaveFireSea()) { return; }
                                brain.CreateAcceleratingRibbon(createPosID, checkPos);
                                break;
                            case 2:
                                //减速带
                                if (IsHaveFireSea()) { return; }
                                brain.CreateDecelerationStrip(createPosID, checkPos);
                                break;
                            // The fire barrier ignores the drawn lane and restarts the 300-unit
                            // fire-sea window, which then holds back speed strips, goods and some
                            // NPCs.
                            case 10:
                                //火障碍
                                brain.CreateSeaFireBarrier(2, checkPos);
                                //关闭火海出现
                                AddFireSeaShow();
                                break;
                            // Hurdles are kept off the two edge lanes and staggered 100 units
                            // apart by batch index j.
                            case 11:
                                //跨栏
                                if (createPosID == 0)
                                {
                                    createPosID += 1;
                                }
                                if (createPosID == carControl.wheelPosX.Length - 1)
                                {
                                    createPosID -= 1;
                                }
                                barrier = brain.CreateHurdleBarrier(createPosID, checkPos + j * 100);
                                if (barrier != null)
                                {
                                    barrier.hp = itemHP[i];
                                    barrier.atk = itemHurt[i];
                                }
                                break;
                            case 12:
                                //电网
                                barrier = brain.CreateBangaloreBarrier(createPosID, checkPos);
                                if (barrier != null)
                                {
                                    barrier.hp = itemHP[i];
                                    barrier.atk = itemHurt[i];
                                }
                                break;
                            case 13:
                                //水泥路障
                                barrier = brain.CreateConcreteWallBarrier(createPosID, checkPos);
                                if (barrier != null)
                                {
                                    barrier.hp = itemHP[i];
                                    barrier.atk = itemHurt[i];
                                }
                                break;
                        }
                    }
                    //清除电网残留数据
                    brain.ClearTempBangaloreList();
                    break;
                }
            }
            //重新获取下次产生道具的距离
            AddItemDis += createItemPos[Random.Range(0, createItemPos.Length)];

        }
    }
    #endregion

    #region 特殊道路提前检测判定
    //是否在特殊道路
    public float delayCheckRoadDis { get; set; }
    /// <summary>
    /// While either auto-wheel flag is set, each call adds moveSpeedS to delayCheckRoadDis and
    /// reports a special road only in [220, 900). At moveSpeedS 2 that covers calls 110 to 449,
    /// during which spawn distances stop growing. Callers test isCreateSceneObj first, so the
    /// counter only moves while spawning is on. Nothing here resets it after Start.
    /// </summary>
    private bool CheckSpecialRoad()
    {
        if (brain.createRoad.autoWheelL || brain.createRoad.autoWheelR)
        {
            delayCheckRoadDis += carControl.moveSpeedS;
            if (delayCheckRoadDis >= 220 && delayCheckRoadDis < 900)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 火海的出现逻辑
    //开启出现火海时间
    private void AddFireSeaShow()
    {
        fireSeaShowDis = 300;
    }
    //当前是否可以出现加速带和减速带
    private bool IsHaveFireSea()
    {
        //距离内
        if (fireSeaShowDis != 0)
        {
            // Inside the fire-sea window; FireSeaShowLogic clamps the distance to exactly 0, so
            // any nonzero value means the window is still open.
            return true;
        }
        //分支横行范围
        if (createRoad.isInBranchRoad)
        {
            // Branch roads count as a fire sea too, so the same spawns are held back there.
            return true;
        }
        return false;
    }
    //火海的出现逻辑
    private void FireSeaShowLogic()
    {
        //距离内
        if (fireSeaShowDis > 0)
        {
            // Example: starting at 300 with moveSpeedS 4, the window closes after 75 fixed steps.
            fireSeaShowDis -= carControl.moveSpeedS;
            if (fireSeaShowDis <= 0)
            {
                fireSeaShowDis = 0;
            }
        }
    }
    #endregion

    #region 分支强制创建武器
    private void CreateBranchWeaponLogic()
    {
        // On entering a branch road, one weapon goes in each of the five lanes, 240 ahead. The
        // flag is then cleared, so this happens once per entry.
        if (createRoad.isOnlyInBranchRoad)
        {
            for (int i = 0; i < 5; i++)
            {
                ConfigWeapon(i, carControl.transform.position.z + 240);
            }
            createRoad.isOnlyInBranchRoad = false;
        }
    }
    #endregion

    #region 固定模组
    //固定模组创建
    private void CreateFixationModuleLogic()
    {
        // Walks the same plan as CreateFixationObjLogic but measures with fixationModuleDis; both
        // advance the shared getFixationObjID.
        if (isCreateSceneObj && !CheckSpecialRoad())
        {
            fixationModuleDis += carControl.moveSpeedS;
        }
        //进行创建的当前模块固定场景
        if (getFixationObjID >= fixationSceneObj.CreateDis.Length)
        {
            getFixationObjID = 0;
            fixationObjDis = 0;
            return;
        }
        if (fixationModuleDis >= fixationSceneObj.CreateDis[getFixationObjID])
        {
            //创建道具
            int createValueID = fixationSceneObj.CreateValueID[getFixationObjID];
            if (getFixationObjID > fixationSceneObj.CreatePosID.Length - 1)
            {
                return;
            }
            int wheelID = fixationSceneObj.CreatePosID[getFixationObjID];
            float z = carControl.transform.position.z + 180;
            FixationObjectType(fixationSceneObj.CreateObjID[getFixationObjID], wheelID, z, createValueID);
            getFixationObjID++;
        }
    }
    #endregion

    #region 固定场景
    //固定创建
    private void CreateFixationObjLogic()
    {
        // At most one plan entry spawns per call; entries whose CreateDis is already passed come
        // out on consecutive calls.
        if (fixationSceneObj == null) { return; }
        if (isCreateSceneObj && !CheckSpecialRoad())
        {
            fixationObjDis += carControl.moveSpeedS;
        }
        //进行创建的当前模块固定场景
        if (getFixationObjID >= fixationSceneObj.CreateDis.Length)
        {
            // After the last entry the walk restarts at index 0 with distance 0, so a section that
            // outlasts the plan repeats it.
            getFixationObjID = 0;
            fixationObjDis = 0;
            return;
        }
        // CreateDis holds distances from the start of the section, not gaps between entries. With
        // CreateDis {50, 120}, the first entry spawns at 50 and the second at 120.
        if (fixationObjDis >= fixationSceneObj.CreateDis[getFixationObjID])
        {
            //创建道具
            int createValueID = fixationSceneObj.CreateValueID[getFixationObjID];
            if (getFixationObjID > fixationSceneObj.CreatePosID.Length - 1)
            {
                return;
            }
            // CreatePosID gives the lane. CreateValueID is read only as the NPC data ID for the
            // NPC cases.
            int wheelID = fixationSceneObj.CreatePosID[getFixationObjID];
            float z = carControl.transform.position.z + 180;
            FixationObjectType(fixationSceneObj.CreateObjID[getFixationObjID], wheelID, z, createValueID);
            getFixationObjID++;
        }
    }
    //初始化
    private void InitFixationValue()
    {
        getFixationObjID = 0;
        fixationObjDis = 0;
    }
    //创建的物品属性
    private void FixationObjectType(int id, int x, float z, int npcDataId)
    {
        // Maps a plan object ID to one spawn call at lane x and position z; IDs outside 1..44
        // spawn nothing.
        switch (id)
        {
            //------------------------------
            //Item
            case 1:
                brain.CreateGoods("NitrogenbottleProp", x, z);
                break;
            case 2:
                brain.CreateGoods("HpProp", x, z);
                break;
            case 3:
                brain.CreateGoods("MoneyProp", x, z);
                break;
            case 4:
                brain.CreateGoods("GoldHeapProp", x, z);
                break;
            case 5:
                brain.CreateGoods("BigNitrogenbottleProp", x, z);
                break;
            case 6:
                brain.CreateGoods("GemBlueProp", x, z);
                break;
            case 7:
                brain.CreateGoods("DebrisProp", x, z);
                break;
            case 8:
                brain.CreateGoods("WreckageProp", x, z);
                break;
            case 9:
                brain.CreateGemRed(x, z);
                break;
            //-------------------------
            case 10://武器
                ConfigWeapon(x, z);
                break;
            //-----------------
            //道具
            case 11:
                //无敌
                brain.CreateGoods("SuperProp", x, z);
                break;
            case 12:
                //疾风
                brain.CreateGoods("RoadKingProp", x, z);
                break;
            case 13:
                brain.CreateGoods("GhostProp", x, z);
                break;
            //---------------------------
            //Npc
            case 14:
                //普通车
                CreateFixationNpc("NpcContorl_PTC", x, z, npcDataId);
                break;
            case 15:
                //普通车
                CreateFixationNpc("NpcContorl_Bus", x, z, npcDataId);
                break;
            case 16:
                //警车
                CreateFixationNpc("NpcContorl_Police", x, z, npcDataId);
                break;
            case 17:
                //大货车
                CreateFixationNpc("NpcContorl_Mafia", x, z, npcDataId);
                break;
            case 18:
                //NPC金币
                CreateFixationNpc("NpcContorlCoin", x, z, npcDataId);
                break;
            case 19:
                //NPC女
                CreateFixationNpc("NpcContorl_FCD", x, z, npcDataId);
                break;
            case 20:
                //NPC油罐
                CreateFixationNpc("NpcContorl_OilTank", x, z, npcDataId);
                break;
            case 21:
                //NPC公交
                CreateFixationNpc("NpcContorl_Coach", x, z, npcDataId);
                break;
            case 22:
                //NPC警察
                CreateFixationNpc("NpcContorl_JYC", x, z, npcDataId);
                break;
            //---------------------------
            case 23:
                //加速带
                brain.CreateAcceleratingRibbon(x, z);
                break;
            case 24:
                //减速带
                brain.CreateDecelerationStrip(x, z);
                break;
            case 25:
                //腾翼跳板
                brain.CreateSlope(0, x, z);
                break;
            case 26:
                //沙漠飞艇
                brain.CreateSlope(1, x, z);
                break;
            // Obstacle cases take their stats from fixed ModelItemProperty entries rather than
            // from the plan.
            case 27:
                //巨石碾压
                brain.CreateBigForklift(x, z, StaticInfo.ModelItemProperty[6]);
                break;
            case 28:
                //车辆撞击
                brain.CreateBarrier(1, x, z, null, StaticInfo.ModelItemProperty[7]);
                break;
            case 29:
                //火箭炮
                brain.CreateBarrier(1, x, z, null, StaticInfo.ModelItemProperty[8]);
                break;
            case 30:
                //飞机出击
                brain.CreateBarrier(1, x, z, null, StaticInfo.ModelItemProperty[9]);
                break;
            // The tutorial plane ignores x and z and is always created with attack 1000.
            case 31:
                //新手引导创建飞机 教学用
                GuideGamePlane(1000);
                break;
            case 32:
                //路障
                brain.CreateBangaloreBarrier(x, z, StaticInfo.ModelItemProperty[12]);
                break;
            case 33:
                //火海
                brain.CreateSeaFireBarrier(x, z, StaticInfo.ModelItemProperty[10]);
                AddFireSeaShow();
                break;
            case 34:
                //栏杆
                brain.CreateHurdleBarrier(x, z, StaticInfo.ModelItemProperty[11]);
                break;
            case 35:
                //沙漠滑板
                brain.CreateSlope(3, x, z);
                break;
            case 36:
                //炮台
                brain.CreateTurret(x, z);
                break;
            case 37:
                //滚石(猴子)
                brain.CreateGiantBarrier(0, x, z, null);
                break;
            case 38:
                //旋木
                brain.CreateGiantBarrier(1, x, z, null);
                break;
            case 39:
                //NPC警察
                CreateFixationNpc("NpcContorl_JHJYC", x, z, npcDataId);
                break;
            case 40:
                //NPC车祸
                CreateFixationNpc("NpcContorl_Cure", x, z, npcDataId);
                break;
            case 41:
                //NPC踩油门
                CreateFixationNpc("NpcContorl_ZWKC", x, z, npcDataId);
                break;
                //----------------------
            case 42:
                CreateFixationNpc("AirplaneProp", x, z, npcDataId);
                break;
                //------------------------------
            case 43:
                //NPC回复符文
                brain.CreateGoods("RecoverRuneProp", x, z);
                break;
            case 44:
                //沙漠滑板
                brain.CreateSlope(3, x, z);
                break;
        }
    }
    //固定场景Npc创建
    private void CreateFixationNpc(string fileName, int wheelID, float z, int npcID)
    {
        // npcID must be a key of ModelNpcData. The NPC is created with 0 in the slot that
        // CreateNpc fills with NpcType.
        ModelNpcData npcProperty = StaticInfo.ModelNpcData[npcID];
        brain.CreateNpc(fileName, 0, wheelID, z, npcProperty);
    }
    #endregion

    #region 普通创建
    #region 道具
    public void CreateItem()
    {
        //对当前关卡的创建道具进行判定
        if (modelItemCreateType == null)
        {
            // The two challenge modes skip the level lookup, so they get items only after
            // ChallengePatternChangeObj sets a config.
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.EnduranceChallenge:
                case StaticInfo.ModelType.FireChallenge:
                    break;
                default:
                    if (StaticInfo.ModelItemCreateType.ContainsKey(StaticInfo.SelectLevelIndex.ToString()))
                    {
                        modelItemCreateType = StaticInfo.ModelItemCreateType[StaticInfo.SelectLevelIndex.ToString()];
                    }
                    break;
            }
        }
        // Newbie mode never spawns random items.
        if (modelItemCreateType == null || StaticInfo.GameModel == StaticInfo.ModelType.NewBie) { return; }
        if (AddItemDis == 0)
        {
            //初始化
            AddItemDis = modelItemCreateType.CreateDistance[Random.Range(0, modelItemCreateType.CreateDistance.Length)];
        }
        if (createObjDistance >= AddItemDis)
        {
            float checkPos = carControl.transform.position.z + 180;

            // Weighted pick over ShowItemOdds with rand 0..99. If the odds add up to less than
            // 100, high rolls pick nothing; that batch is skipped but still rescheduled.
            int rand = Random.Range(0, 100);
            int maxdis = 0;
            int lastdis = 0;
            for (int i = 0; i < modelItemCreateType.ShowItemID.Length; i++)
            {
                lastdis = maxdis;
                maxdis += modelItemCreateType.ShowItemOdds[i];
                if (rand >= lastdis && rand < maxdis)
                {
                    BarrierControl barrier = null;
                    int iD = modelItemCreateType.ShowItemID[i];
                    ModelItemProperty itemProperty = StaticInfo.ModelItemProperty[iD];
                    // ItemPos entries list lanes joined by '-'; for example "0-2-4" puts one
                    // object in each of lanes 0, 2 and 4. Every part must parse as an int.
                    string itemPos = itemProperty.ItemPos[Random.Range(0, itemProperty.ItemPos.Length)];
                    string[] createPos = itemPos.Split('-');
                    for (int j = 0; j < createPos.Length; j++)
                    {
                        int wheelPosX = int.Parse(createPos[j]);
                        switch (iD)
                        {
                            // As in TeamCreateItem, the return skips the rescheduling at the end,
                            // so the roll repeats on later calls until the window closes.
                            case 1:
                                //加速带
                                if (IsHaveFireSea()) { return; }
                                brain.CreateAcceleratingRibbon(wheelPosX, checkPos);
                                break;
                            case 2:
                                //减速带
                                if (IsHaveFireSea()) { return; }
                                brain.CreateDecelerationStrip(wheelPosX, checkPos);
                                break;
                            case 3:
                                //斜坡
                                brain.CreateSlope(0, wheelPosX, checkPos);
                                break;
                            case 4:
                                brain.CreateSlope(1, wheelPosX, checkPos);
                                break;
                            case 5:
                                brain.CreateSlope(0, wheelPosX, checkPos);
                                break;
                            case 6:
                                //巨石碾压
                                brain.CreateBigForklift(wheelPosX, checkPos, itemProperty);
                                break;
                            case 7:
                                //车辆撞击
                                brain.CreateBarrier(0, wheelPosX, checkPos, null, itemProperty);
                                break;
                            case 8:
                                //火箭炮
                                brain.CreateBarrier(1, wheelPosX, checkPos, null, itemProperty);
                                break;
                            case 9:
                                //飞机出击
                                brain.CreateBoxBarrier(wheelPosX, checkPos, itemProperty);
                                break;
                            case 10:
                                //火障碍
                                brain.CreateSeaFireBarrier(wheelPosX, checkPos, itemProperty);
                                //关闭火海出现
                                AddFireSeaShow();
                                break;
                            // Hurdles from one pattern are spaced 100 units apart by their index
                            // j.
                            case 11:
                                //跨栏
                                barrier = brain.CreateHurdleBarrier(wheelPosX, checkPos + j * 100, itemProperty);
                                if (barrier != null)
                                {
                                    // The configured hp and damage are also written onto the
                                    // returned barrier.
                                    barrier.hp = itemProperty.ItemHp;
                                    barrier.atk = itemProperty.ItemHurt;
                                }
                                break;
                            case 12:
                                //电网
                                barrier = brain.CreateBangaloreBarrier(wheelPosX, checkPos, itemProperty);
                                if (barrier != null)
                                {
                                    barrier.hp = itemProperty.ItemHp;
                                    barrier.atk = itemProperty.ItemHurt;
                                }
                                break;
                            case 13:
                                //水泥路障
                                barrier = brain.CreateConcreteWallBarrier(wheelPosX, checkPos, itemProperty);
                                if (barrier != null)
                                {
                                    barrier.hp = itemProperty.ItemHp;
                                    barrier.atk = itemProperty.ItemHurt;
                                }
                                break;

                            case 15:
                                //炮台
                                brain.CreateTurret(wheelPosX, checkPos, itemProperty);
                                break;
                            case 16:
                                //旋转球(旋转悬挂木桩)
                                brain.CreateGiantBarrier(0, wheelPosX, checkPos, itemProperty);
                                break;
                            case 17:
                                //滚石
                                brain.CreateGiantBarrier(1, wheelPosX, checkPos, itemProperty);
                                break;
                            case 19:
                                //沙漠滑板
                                brain.CreateSlope(3, wheelPosX, checkPos);
                                break;
                        }
                    }
                    break;
                }
            }
            //重新获取下次产生道具的距离
            AddItemDis += modelItemCreateType.CreateDistance[Random.Range(0, modelItemCreateType.CreateDistance.Length)];

        }
    }
    #endregion
    #region 创建模型物品
    public void CreateGoods()
    {
        //对创建模型进行处理
        if (modelPropCreateType == null)
        {
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.EnduranceChallenge:
                case StaticInfo.ModelType.FireChallenge:
                    break;
                default:
                    if (StaticInfo.ModelPropCreateType.ContainsKey(StaticInfo.SelectLevelIndex.ToString()))
                    {
                        modelPropCreateType = StaticInfo.ModelPropCreateType[StaticInfo.SelectLevelIndex.ToString()];
                    }
                    break;
            }
        }
        // Without a goods config nothing is placed, and AddGoodsDis stays unscheduled.
        if (modelPropCreateType == null) { return; }
        //系统创建开始
        if (AddGoodsDis == 0)
        {
            //初始化
            AddGoodsDis = modelPropCreateType.CreateDistance[Random.Range(0, modelPropCreateType.CreateDistance.Length)];
        }
        if (createObjDistance >= AddGoodsDis)
        {
            //判定火海
            if (IsHaveFireSea())
            {
                // During a fire sea the batch is dropped but the threshold still advances, so
                // these goods are skipped rather than postponed.
                AddGoodsDis += modelPropCreateType.CreateDistance[Random.Range(0, modelPropCreateType.CreateDistance.Length)];
                return;
            }
            //创建随机数量
            int createCount = CreatePropRandCount();
            //创建类型选择
            createGoodsType = Random.Range(0, 2);
            //清空
            ResetLastRoadID();

            // The goods count comes from CreatePropRandCount and the lane pool is refilled to
            // 0..4. Each pick removes its lane, so every good in the batch gets its own lane, and
            // the count must not exceed five.
            switch (createGoodsType)
            {
                case 0://全随机
                    for (int j = 0; j < createCount; j++)
                    {
                        int randLastID = Random.Range(0, lastRoadID.Count);
                        CreatePropType(lastRoadID[randLastID], carControl.transform.position.z + 180);
                        //清除重复
                        lastRoadID.RemoveAt(randLastID);
                    }
                    break;
                case 1://Z轴全随机
                    // Case 1 staggers goods into two rows, 170 and 200 ahead, alternating by batch
                    // index.
                    int[] zPosID = new int[] { 0, 1, 0, 1, 0 };
                    for (int j = 0; j < createCount; j++)
                    {
                        int randLastID = Random.Range(0, lastRoadID.Count);
                        CreatePropType(lastRoadID[randLastID], carControl.transform.position.z + zPosID[j] * 30 + 170);
                        //清除重复
                        lastRoadID.RemoveAt(randLastID);
                    }
                    break;
            }

            AddGoodsDis += modelPropCreateType.CreateDistance[Random.Range(0, modelPropCreateType.CreateDistance.Length)];
        }
    }
    //随机生成道具数量
    private int CreatePropRandCount()
    {
        // Returns the weighted index plus one, or 0 when the roll lies past the weights. With
        // RandCount {50, 30, 20}, rand 60 falls in [50, 80), so 2 goods.
        int rand = Random.Range(0, 100);
        int maxdis = 0;
        int lastdis = 0;
        for (int i = 0; i < modelPropCreateType.RandCount.Length; i++)
        {
            lastdis = maxdis;
            maxdis += modelPropCreateType.RandCount[i];
            if (rand < maxdis && rand >= lastdis)
            {
                return i + 1;
            }
        }
        return 0;
    }
    //独立创建的 方向和物品
    private void CreatePropType(int wheelID, float z)
    {
        // Rolls 1..100 against the cumulative ShowPropOdds. The loop has no break, but the ranges
        // do not overlap, so at most one prop spawns.
        int rand = Random.Range(1, 101);
        int maxdis = 0;
        int lastdis = 0;
        for (int i = 0; i < modelPropCreateType.ShowPropOdds.Length; i++)
        {
            lastdis = maxdis;
            maxdis += modelPropCreateType.ShowPropOdds[i];
            if (rand < maxdis && rand >= lastdis)
            {
                int iD = modelPropCreateType.ShowPropID[i];
                ModelPropProperty propProperty = StaticInfo.ModelPropProperty[iD];
                switch (propProperty.PropFileName)
                {
                    // A WeaponProp entry becomes a pickup matching the car's weapon, and HpProp is
                    // replaced by RecoverRuneProp.
                    case "WeaponProp":
                        ConfigWeapon(wheelID, z);
                        break;
                    default:
                        string fileName = propProperty.PropFileName;
                        if (fileName.Equals("HpProp"))
                        {
                            fileName = "RecoverRuneProp";
                        }
                        brain.CreateGoods(fileName, wheelID, z);
                        break;
                }

            }
        }
    }
    //派到武器
    private void ConfigWeapon(int wheelID, float z)
    {
        // Each of the three weapon show types creates the same pickup with 0 as the last argument;
        // any other show type places nothing.
        switch (brain.carContorl.carWeaponProperty.curShowType)
        {
            case CarWeaponProperty.ShowType.GatlingGun:
                brain.CreateCanPickUpWeapon(wheelID, z, 0);
                break;
            case CarWeaponProperty.ShowType.GuidedMissile:
                brain.CreateCanPickUpWeapon(wheelID, z, 0);
                break;
            case CarWeaponProperty.ShowType.LaserGun:
                brain.CreateCanPickUpWeapon(wheelID, z, 0);
                break;
        }
    }
    #endregion
    #region 创建Npc
    public void CreateNPC()
    {
        //初始化玩家车辆属性
        carControl = brain.carContorl;
        //对npc的数据进行判定
        if (modelNpcCreateType == null)
        {
            switch (StaticInfo.GameModel)
            {
                case StaticInfo.ModelType.EnduranceChallenge:
                case StaticInfo.ModelType.FireChallenge:
                    break;
                default:
                    if (StaticInfo.ModelNpcCreateType.ContainsKey(StaticInfo.SelectLevelIndex.ToString()))
                    {
                        modelNpcCreateType = StaticInfo.ModelNpcCreateType[StaticInfo.SelectLevelIndex.ToString()];
                    }
                    break;
            }
            // While no config is loaded, the threshold is reset to 10 on every call, so the first
            // NPC waits for the odometer to reach 10.
            AddNpcDis = 10;
        }
        if (modelNpcCreateType == null) { return; }
        if (createObjDistance >= AddNpcDis)
        {
            //对当前玩家车辆的速度进行判定
            if (carControl.specialCDTime != 0 && carControl.specialCDTime < 0.5f)
            {
                // A special cooldown between 0 and 0.5 triggers a burst. The lane grid is refilled
                // and three type-200 cars appear 90 ahead, 0.1 s apart, with the next check 60
                // later.
                ResetNpcCreatePos();
                StartCoroutine(CreateMRNpc(3, carControl.transform.position.z + 90, 200));
                AddNpcDis += 60;
            }
            else
            {
                //Npc创建间距设置
                createNpcSpace = modelNpcCreateType.CreateDistance[Random.Range(0, modelNpcCreateType.CreateDistance.Length)] / 3;
                // The row spacing and this threshold come from two independent draws; an interval
                // of 90 gives rows at 0, 30 and 60. A new NPC is skipped while the brain lists 14
                // or more cars, or while CheckNpCreachMaxCount reports full.
                AddNpcDis += modelNpcCreateType.CreateDistance[Random.Range(0, modelNpcCreateType.CreateDistance.Length)];
                //判定是否满级
                if (brain.carLists.Count < 14 && !CheckNpCreachMaxCount())
                {
                    //正常npc车辆
                    CreateNpc(carControl.transform.position.z + 180);
                }
            }
        }
    }

    //创建电脑模式的npc数据
    private void CreateNpc(float posZ)
    {
        //火障碍阻挡npc生成
        if (IsHaveFireSea() && brain.carLists.Count > 2) { return; }
        //配置npc类型
        InitNpcCreatePos();
        // During a fire sea, NPCs are held back only while the brain lists more than two cars. The
        // first position of the chosen pattern goes to the main NPC, and the escort coroutine
        // takes the next ones.
        float[] posData = GetNpcCreatePos();
        if (posData == null) { return; }
        //产生true的创建哪个npc类型
        int rand = Random.Range(0, 100);
        int maxdis = 0;
        int lastdis = 0;
        for (int i = 0; i < modelNpcCreateType.NpcShowID.Length; i++)
        {
            lastdis = maxdis;
            maxdis += modelNpcCreateType.NpcOdds[i];
            if (rand >= lastdis && rand < maxdis)
            {
                int npcPropertyId = modelNpcCreateType.NpcShowID[i];
                int npcDataId = modelNpcCreateType.NpcDataID[i];
                string npcFileName = StaticInfo.ModelNpcProperty[npcPropertyId].NpcFileName;
                ModelNpcData npcProperty = StaticInfo.ModelNpcData[npcDataId];

                int npcType = npcProperty.NpcType;
                //创建npc车辆
                brain.CreateNpc(npcFileName, npcType, (int)posData[0], posZ + posData[1], npcProperty);
                //判定是否创建交通灯跟随车辆
                int trafficType = 0;
                // NPC types 5 and 6 get no escort; other types get 1 to 3 escort cars, started in
                // a coroutine.
                if (npcType == 5 || npcType == 6)
                {
                    //不产生--警车 or npcTruck 
                }
                else
                {
                    //NPc编队 生成
                    MRCarName = MRCarNames[Random.Range(0, MRCarNames.Length)];
                    // MRCarName feeds RandCreateNpcType; the escort cars here are always
                    // NpcContorl_PTC with type 100.
                    trafficType = Random.Range(1, 4);
                    StartCoroutine(CreateMRNpc(trafficType, posZ));
                }
                break;
            }
        }
    }

    //Npc创建位置
    private void InitNpcCreatePos()
    {
        // Pattern 0 is free random placement, and 1..3 are fixed formations of three (lane, z
        // offset) pairs. Pattern 2, for example, gives lane 0 at -30, lane 1 at -10 and lane 2 at
        // +10.
        npcPosType = Random.Range(0, 4);
        npcPosID = 0;
        switch (npcPosType)
        {
            case 0:
                ResetNpcCreatePos();
                break;
            case 1:
                npcPosX = new float[] { 1, 2, 3 };
                npcPosZ = new float[] { -30, 0, -30 };
                break;
            case 2:
                npcPosX = new float[] { 0, 1, 2 };
                npcPosZ = new float[] { -30, -10, 10 };
                break;
            case 3:
                npcPosX = new float[] { 2, 3, 4 };
                npcPosZ = new float[] { 10, -10, -30 };
                break;
        }
    }

    //获取npc创建位置
    private float[] GetNpcCreatePos()
    {
        switch (npcPosType)
        {
            case 0:
                return NpcPosType0();
            case 1:
            case 2:
            case 3:
                // A formation hands out three positions: the main car and two escorts use all of
                // them, and a third escort gets null and is skipped.
                if (npcPosID >= npcPosX.Length) { return null; }
                float[] posData = new float[] { npcPosX[npcPosID], npcPosZ[npcPosID] };
                npcPosID++;
                return posData;
        }
        return null;
    }
    //获取npc创建位置数据-随机
    private float[] NpcPosType0()
    {
        // Picks a random row and lane, with z equal to row times createNpcSpace; row 2 at spacing
        // 18 gives 36. The slot is then removed, rows left empty are dropped, and an empty grid
        // yields null.
        if (npcCreatePos.Count <= 0) { return null; }
        float[] posData = new float[2];
        int zRandID = Random.Range(0, npcCreatePos.Count);
        int xRandID = Random.Range(0, npcCreatePos[zRandID].Count);
        int x = npcCreatePos[zRandID][xRandID];
        float z = zRandID * createNpcSpace;
        posData[0] = x;
        posData[1] = z;
        //清除数据
        npcCreatePos[zRandID].RemoveAt(xRandID);
        if (npcCreatePos[zRandID].Count == 0)
        {
            npcCreatePos.Remove(zRandID);
        }
        return posData;
    }

    //创建交通警
    private IEnumerator CreateMRNpc(int count, float posZ)
    {
        // Each escort waits 0.2 s and reads npcPosType and npcPosID when it resumes, so a later
        // InitNpcCreatePos call changes which positions it gets.
        for (int i = 0; i < count; i++)
        {
            yield return new WaitForSeconds(0.2f);
            float[] pos = GetNpcCreatePos();
            if (pos != null)
            {
                brain.CreateNpc("NpcContorl_PTC", 100, (int)pos[0], posZ + pos[1]);
            }
        }
    }

    //平台特殊创建npc的方式
    private IEnumerator CreateMRNpc(int count, float posZ, int type)
    {
        // Each car waits 0.1 s and takes a random free slot from the grid that the caller
        // refilled, removing it so no two cars share a slot.
        for (int i = 0; i < count; i++)
        {
            yield return new WaitForSeconds(0.1f);
            //随机出创建 
            int zRandID = Random.Range(0, npcCreatePos.Count);
            int xRandID = Random.Range(0, npcCreatePos[zRandID].Count);
            int x = npcCreatePos[zRandID][xRandID];
            float z = zRandID * createNpcSpace;
            //创建
            brain.CreateNpc("NpcContorl_PTC", type, x, posZ + z);
            //清除数据
            npcCreatePos[zRandID].RemoveAt(xRandID);
            if (npcCreatePos[zRandID].Count == 0)
            {
                npcCreatePos.Remove(zRandID);
            }
        }
    }

    //获取随机Npc车辆
    private void RandCreateNpcType(int id, int wheelID, float z)
    {
        // Falls back to NpcContorl_PTC until CreateNpc has chosen an escort name.
        if (MRCarName == null || MRCarName == string.Empty)
        {
            //默认npc
            MRCarName = "NpcContorl_PTC";
        }
        brain.CreateNpc(MRCarName, id, wheelID, z);
    }

    //回合开始创建Npc
    public void BossStatusCreateNpc()
    {
        // Four waves at 90, 120, 150 and 180 ahead of the car, each of 1 to 4 cars; the grid is
        // refilled before every wave.
        for (int i = 0; i < 4; i++)
        {
            //对玩家进行洗牌
            ResetNpcCreatePos();
            int npcCount = Random.Range(1, 5);
            float jarfardPosZ = brain.carContorl.transform.position.z + 90 + 30 * i;
            for (int j = 0; j < npcCount; j++)
            {
                int zRandID = Random.Range(0, npcCreatePos.Count);
                int xRandID = Random.Range(0, npcCreatePos[zRandID].Count);
                int x = npcCreatePos[zRandID][xRandID];
                float z = zRandID * createNpcSpace;
                //位置配置完成--创建npc 普通npc
                RandCreateNpcType(100, x, z + jarfardPosZ);
            }
        }
    }

    //重置Npc车辆数据
    private void ResetNpcCreatePos()
    {
        // Builds three rows, keys 0..2, of five lanes each (15 slots), reusing the dictionary
        // after the first call.
        if (npcCreatePos == null)
        {
            npcCreatePos = new Dictionary<int, List<int>>();
        }
        else
        {
            npcCreatePos.Clear();
        }
        for (int i = 0; i < 3; i++)
        {
            List<int> xPos = new List<int>();
            for (int j = 0; j < 5; j++)
            {
                xPos.Add(j);
            }
            npcCreatePos.Add(i, xPos);
        }
    }
    //是否创建满了Npc
    private bool CheckNpCreachMaxCount()
    {
        // Counts non-player cars whose z is below the player's z plus 100, which includes cars
        // behind the player; more than 8 means full.
        int count = 0;
        foreach (CarControl carInfo in brain.carLists)
        {
            if (carInfo.carType != CarControl.CarType.Player)
            {
                if (carInfo.transform.position.z < carControl.transform.position.z + 100)
                {
                    count++;
                }
            }
        }
        if (count > 8)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 创建金币
    //创建的口令值的基础
    private void CreateCoin()
    {
        // The first threshold is drawn between the current value (0 at start) and the level end;
        // each later one is drawn between the previous threshold and the level end.
        if (isCreateCoinInit)
        {
            //创建距离的初始化
            float randCreateDis = Random.Range(curCreateCoinDis, brain.endPointPos);
            curCreateCoinDis = randCreateDis;
            isCreateCoinInit = false;
        }
        // At most two coins per level, each in a random lane 180 ahead.
        if (createCoinCount < 2)
        {
            if (createObjDistance > curCreateCoinDis)
            {
                int wheelPosID = Random.Range(0, 5);
                brain.CreateGoods("CoinProp", wheelPosID, carControl.transform.position.z + 180);
                //随机
                float randCreateDis = Random.Range(curCreateCoinDis, brain.endPointPos);
                curCreateCoinDis = randCreateDis;
                createCoinCount++;
            }
        }
    }

    //限制模式创建金币
    private void SpecialCreateCoin()
    {
        //限制模式中重要物品创建--走任务的配置参数
        ModelLimitPickGoods limitPickProperty = brain.careerMission.modelLimitPickGoods;
        //限制模式内容
        if (limitPickProperty != null)
        {
            // The mission's limit-pick intervals are used when present, otherwise the fixed 300.
            // The same pattern schedules debris and HP.
            if (specialCreateCoinDis == 0)
            {
                //初始距离
                specialCreateCoinDis = limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
            }
        }
        else
        {
            if (specialCreateCoinDis == 0)
            {
                //初始距离
                specialCreateCoinDis = specialCreateCoinMaxDis;
            }
        }
        if (createObjDistance > specialCreateCoinDis)
        {
            int wheelPosID = Random.Range(0, 5);
            // Coins go 200 ahead in a random lane.
            brain.CreateGoods("CoinProp", wheelPosID, carControl.transform.position.z + 200);
            //获取下一次生成进度
            if (limitPickProperty != null)
            {
                specialCreateCoinDis += limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
            }
            else
            {
                specialCreateCoinDis += specialCreateCoinMaxDis;
            }
        }
    }

    #endregion

    #region 创建零件
    private void CreateDebris()
    {
        if (isCreateDebrisInit)
        {
            // Example: expectedTime 120 and endPointPos 2000 give 4 segments of 500. The first
            // piece falls in [0, 500), and after each piece the next threshold is drawn in [n*500,
            // (n+1)*500) for the current n.
            debrisCount = (int)(brain.levelImmobi.expectedTime / 30);
            debrisDisDis = (brain.endPointPos / debrisCount);
            createRandDebrisDis = Random.Range(0, debrisDisDis);
            nextDebrisID += 1;
            isCreateDebrisInit = false;
        }
        // nextDebrisID is 1 after initialisation, so with 4 segments pieces spawn while it is 1, 2
        // and 3: three pieces in all.
        if (nextDebrisID < debrisCount)
        {
            if (createObjDistance > createRandDebrisDis)
            {
                float displace = nextDebrisID * debrisDisDis;
                createRandDebrisDis = Random.Range(displace, debrisDisDis + displace);

                int wheelPosID = Random.Range(0, 5);
                brain.CreateGoods("DebrisProp", wheelPosID, carControl.transform.position.z + 200);
                //获取下一次生成进度
                nextDebrisID += 1;
            }
        }
    }
    private void SpecialCreateDebris()
    {
        //限制模式中重要物品创建--走任务的配置参数
        ModelLimitPickGoods limitPickProperty = brain.careerMission.modelLimitPickGoods;
        //限制模式内容
        if (limitPickProperty != null)
        {
            if (specialCreateDebrisDis == 0)
            {
                //初始距离
                specialCreateDebrisDis = limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
            }
        }
        else
        {
            if (specialCreateDebrisDis == 0)
            {
                //初始距离
                specialCreateDebrisDis = specialCreateDebrisMaxDis;
            }
        }
        if (createObjDistance > specialCreateDebrisDis)
        {
            int wheelPosID = Random.Range(0, 5);
            // Places a column of five pieces in one lane, 5 units apart, from 180 to 200 ahead.
            for (int i = 0; i < 5; i++)
            {
                brain.CreateGoods("DebrisProp", wheelPosID, carControl.transform.position.z + 180 + i * 5);
            }
            //获取下一次生成进度
            if (limitPickProperty != null)
            {
                specialCreateDebrisDis += limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
            }
            else
            {
                specialCreateDebrisDis += specialCreateDebrisMaxDis;
            }
        }
    }

    #endregion

    #region 创建HP
    private void SpecialCreateHP()
    {
        //限制模式中重要物品创建--走任务的配置参数
        ModelLimitPickGoods limitPickProperty = brain.careerMission.modelLimitPickGoods;
        //限制模式内容
        if (limitPickProperty != null)
        {
            if (specialCreateHPDis == 0)
            {
                //初始距离
                specialCreateHPDis = limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
            }
        }
        else
        {
            if (specialCreateHPDis == 0)
            {
                //初始距离
                specialCreateHPDis = specialCreateHPMaxDis;
            }
        }
        // Same scheduling as SpecialCreateCoin, placing one HP pickup 180 ahead.
        if (createObjDistance > specialCreateHPDis)
        {
            int wheelPosID = Random.Range(0, 5);
            brain.CreateGoods("HpProp", wheelPosID, carControl.transform.position.z + 180);
            //获取下一次生成进度
            if (limitPickProperty != null)
            {
                specialCreateHPDis += limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
            }
            else
            {
                specialCreateHPDis += specialCreateHPMaxDis;
            }
        }
    }

    #endregion

    #region 创建蓝宝石
    //强制创建道具
    public bool isSpecialCreateWeapon { get; set; }
    private void SpecialCreateWeapon()
    {
        // The first weapon comes after 350, then one every further 350, in a random lane.
        if (createObjDistance > specialCreateWeaponDis)
        {
            int wheelPosID = Random.Range(0, 5);
            ConfigWeapon(wheelPosID, carControl.transform.position.z + 180);
            specialCreateWeaponDis += specialCreateWeaponMaxDis;
        }
    }
    //强制创建跳板
    public bool isSpecialCreateSlope { get; set; }
    private void SpecialCreateSlope()
    {
        if (createObjDistance > specialCreateSlopeDis)
        {

            int wheelPosID = Random.Range(0, 5);
            // This local array shadows the SlopeType field; slope variant 0 or 2 is chosen with
            // even odds.
            int[] SlopeType = new int[] { 0, 2 };
            int randType = Random.Range(0, SlopeType.Length);
            brain.CreateSlope(SlopeType[randType], wheelPosID, carControl.transform.position.z + 180);
            specialCreateSlopeDis += specialCreateSlopeMaxDis;
        }
    }
    #endregion

    #region 创建Gem13
    public bool isSpecialCreateGemBlue { get; set; }
    private void CreateGemBlue()
    {
        if (isInitCreateBlue)
        {
            //init
            int rand = Random.Range(0, 101);
            // rand is 0..100, so 81..100 (20 of 101 values) plans a gem, at a random distance from
            // 100 up to the level end.
            if (rand > 80)
            {
                isSureCreateBlue = true;
                randCreateBluePos = Random.Range(100, brain.endPointPos);
            }
            else
            {
                isSureCreateBlue = false;
            }
            isInitCreateBlue = false;
        }
        if (isSureCreateBlue && createObjDistance > randCreateBluePos)
        {
            int wheelPosID = Random.Range(0, 5);
            brain.CreateGoods("GemBlueProp", wheelPosID, carControl.transform.position.z + 180);
            // Cleared after spawning, so at most one blue gem per level.
            isSureCreateBlue = false;
        }
    }
    #endregion

    #region 创建GoldHeap
    public bool isSpecialCreateGoldHeap { get; set; }
    private void CreateGoldHeap()
    {
        if (isInitGoldHeap)
        {
            // One heap per level, placed between 100 and 200 short of the level end.
            goldHeapCreateDis = Random.Range(100, brain.endPointPos - 200);
            isInitGoldHeap = false;
        }
        if (sureCreateGoldHeapCount < 1)
        {
            if (createObjDistance >= goldHeapCreateDis)
            {
                int wheelPosID = Random.Range(0, 5);
                brain.CreateGoods("GoldHeapProp", wheelPosID, carControl.transform.position.z + 180);
                sureCreateGoldHeapCount++;
            }
        }
    }
    #endregion

    #region 创建GemRed 和 Wreckage
    private void CreateGemRed()
    {
        // Requires the mission's limit-pick config, whose intervals schedule each cluster.
        ModelLimitPickGoods limitPickProperty = brain.careerMission.modelLimitPickGoods;
        if (gemRedCurDis == 0)
        {
            gemRedCurDis = limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
        }
        if (createObjDistance >= gemRedCurDis)
        {
            createGemRedPos.Clear();
            for (int i = 0; i < 5; i++)
            {
                createGemRedPos.Add(i);
            }
            // Three distinct lanes out of five each get three gems 6 units apart, nine gems per
            // cluster.
            for (int i = 0; i < 3; i++)
            {
                int randPosID = Random.Range(0, createGemRedPos.Count);
                for (int j = 0; j < 3; j++)
                {
                    brain.CreateGemRed(createGemRedPos[randPosID], carControl.transform.position.z + 180 + j * 6);
                }
                createGemRedPos.Remove(createGemRedPos[randPosID]);
            }
            //获取下次产生进度
            gemRedCurDis += limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
        }
    }
    private void CreateWreckage()
    {
        ModelLimitPickGoods limitPickProperty = brain.careerMission.modelLimitPickGoods;
        if (wreckageCurDis == 0)
        {
            wreckageCurDis = limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
        }
        if (createObjDistance >= wreckageCurDis)
        {
            createWreckagePos.Clear();
            for (int i = 0; i < 5; i++)
            {
                createWreckagePos.Add(i);
            }
            for (int i = 0; i < 3; i++)
            {
                int randPosID = Random.Range(0, createWreckagePos.Count);
                for (int j = 0; j < 3; j++)
                {
                    // Same layout as the red gems, with 2f passed as an extra argument to
                    // CreateGoods.
                    brain.CreateGoods("WreckageProp", createWreckagePos[randPosID], carControl.transform.position.z + 180 + j * 6, 2f);
                }
                createWreckagePos.Remove(createWreckagePos[randPosID]);
            }
            //获取下次产生进度
            wreckageCurDis += limitPickProperty.CreateDistance[Random.Range(0, limitPickProperty.CreateDistance.Length)];
        }
    }
    #endregion

    #region 创建狂暴卡
    private void CreateCardSuper()
    {
        // First card at 300, then one every 350.
        if (curCardSuperDis == 0)
        {
            curCardSuperDis = 300;
        }
        if (createObjDistance >= curCardSuperDis)
        {
            CreateCardSuperModel();
            curCardSuperDis += 350;
        }
    }
    //创建的内容
    private void CreateCardSuperModel()
    {
        if (cardSuperObj == null)
        {
            // The prefab is loaded once and reused; each card is a new instance placed in a random
            // lane 180 ahead and added to propLists.
            cardSuperObj = Resources.Load("Game/Item/SuperProp1") as GameObject;
        }
        GameObject obj = Instantiate(cardSuperObj) as GameObject;
        obj.name = cardSuperObj.name;
        obj.transform.position = new Vector3(brain.CreatePos(Random.Range(0, 5)), 0, carControl.transform.position.z + 180);
        brain.propLists.Add(obj);
    }
    #endregion

    #region 创建幽灵卡
    public void SetMaxCardGhostDis(float maxDis)
    {
        // Changes the interval for future ghost cards; called before the first card, it also sets
        // the first threshold.
        maxCardGhostDis = maxDis;
    }
    private void CreateCardGhost()
    {
        // The first threshold equals one interval, so with the default 600 the cards appear at
        // 600, 1200, 1800 and so on.
        if (curCardGhostDis == 0)
        {
            curCardGhostDis = maxCardGhostDis;
        }
        if (createObjDistance >= curCardGhostDis)
        {
            CreateCardGhostModel();
            curCardGhostDis += maxCardGhostDis;
        }
    }
    //创建的内容
    private void CreateCardGhostModel()
    {
        if (cardGhostObj == null)
        {
            cardGhostObj = Resources.Load("Game/Item/GhostProp1") as GameObject;
        }
        GameObject obj = Instantiate(cardGhostObj) as GameObject;
        obj.name = cardGhostObj.name;
        obj.transform.position = new Vector3(brain.CreatePos(Random.Range(0, 5)), 0, carControl.transform.position.z + 180);
        brain.propLists.Add(obj);
    }
    #endregion

    #region 限时类道具
    void CreatePickTimeProp()
    {

    }
    //终点类道具
    void CreatePickEndProp()
    {
        // The mission's pickCreatePropDis is both the first threshold and the interval. If it is
        // 0, the threshold stays 0 and every call spawns.
        if (curPickEndPropDis == 0)
        {
            curPickEndPropDis = brain.careerMission.pickCreatePropDis;
        }
        if (createObjDistance >= curPickEndPropDis)
        {
            //创建物品
            brain.CreateGoods(brain.careerMission.GetPickCreatePropID(-1), Random.Range(0, 5), brain.carContorl.transform.position.z + 180);
            //获取距离
            curPickEndPropDis += brain.careerMission.pickCreatePropDis;
        }
    }
    #endregion
    #endregion

    #region boss创建
    //在玩家跑路是创建奖励
    //初始化数据
    public void InitBossCreateData()
    {
        // HP pickups start at 1000 of boss distance and repeat every 1000; weapons come at once
        // (threshold 0) and then every 400.
        AddBossHpDis = 1000;
        createBossHpDis = 1000;
        AddBossWeaponDis = 0;
        createBossWeaponDis = 400;
    }

    //创建血量道具
    public void BossCreateHp()
    {
        if (bossCreateDistance >= AddBossHpDis)
        {
            //清空Road
            ResetLastRoadID();
            //血量产生概率 4% ,20%,30% ,40%,6%
            int createRate = Random.Range(0, 100);
            // With createRate 0..99: 91..99 gives 1 pickup, 61..90 gives 2, 21..60 gives 3, 1..20
            // gives 4, and 0 gives none. A roll of 75 places 2 HP pickups in distinct lanes, 200
            // ahead.
            int minRate = 0;
            if (createRate > 90)
            {
                //4%
                minRate = 1;
            }
            else if (createRate > 60)
            {
                //2O%
                minRate = 2;
            }
            else if (createRate > 20)
            {
                //3O%
                minRate = 3;
            }
            else if (createRate > 0)
            {
                //4O%
                minRate = 4;
            }
            //优惠范围
            for (int i = 0; i < minRate; i++)
            {
                int yhlsID = Random.Range(0, lastRoadID.Count);
                brain.CreateGoods("HpProp", lastRoadID[yhlsID], carControl.transform.position.z + 200);
                lastRoadID.RemoveAt(yhlsID);
            }
            AddBossHpDis += createBossHpDis;
        }
    }
    //创建武器道具
    public void BossCreateWeapon(bool isShowFiveRoad = false)
    {
        if (bossCreateDistance >= AddBossWeaponDis)
        {
            //清空Road
            ResetLastRoadID();
            int minRate = 0;
            if (isShowFiveRoad)
            {
                // Five-lane mode fills every lane.
                minRate = 5;
            }
            else
            {
                //注意漏洞
                //产生武器概率 4% ,20%,30% ,40%,6%
                int createRate = Random.Range(0, 100);
                // Same bands as BossCreateHp: 1 to 4 weapons, none on a roll of 0.
                if (createRate > 90)
                {
                    //4%
                    minRate = 1;
                }
                else if (createRate > 60)
                {
                    //2O%
                    minRate = 2;
                }
                else if (createRate > 20)
                {
                    //3O%
                    minRate = 3;
                }
                else if (createRate > 0)
                {
                    //4O%
                    minRate = 4;
                }
            }

            //优惠范围
            for (int i = 0; i < minRate; i++)
            {
                int yhlsID = Random.Range(0, lastRoadID.Count);
                float z = carControl.transform.position.z + 180;
                // Each supported weapon type yields the same pickup; any other type uses up the
                // lane without placing anything.
                switch (brain.carContorl.carWeaponProperty.curShowType)
                {
                    case CarWeaponProperty.ShowType.GatlingGun:
                        brain.CreateCanPickUpWeapon(lastRoadID[yhlsID], z, 0);
                        break;
                    case CarWeaponProperty.ShowType.GuidedMissile:
                        brain.CreateCanPickUpWeapon(lastRoadID[yhlsID], z, 0);
                        break;
                    case CarWeaponProperty.ShowType.LaserGun:
                        brain.CreateCanPickUpWeapon(lastRoadID[yhlsID], z, 0);
                        break;
                }
                lastRoadID.RemoveAt(yhlsID);
            }
            AddBossWeaponDis += createBossWeaponDis;
        }
    }

    #endregion

    #region 挑战模式
    //挑战模式创建金币
    private void CreateChallengeCoin()
    {
        // After a large distance jump, one coin comes per call until the threshold catches up.
        if (createObjDistance >= createChallengeCoinDis)
        {
            int wheelPosID = Random.Range(0, 5);
            brain.CreateChallengeCoin(wheelPosID, carControl.transform.position.z + 180);

            createChallengeCoinDis += 200;
        }
    }
    #endregion

    #region 耐久模式
    //创建物品
    private void CreateChallengaObj()
    {
        if (isCreateSceneObj && !CheckSpecialRoad())
        {
            // Advances only while spawning is on and no special road is active.
            challengaCreateDistance += carControl.speed;
        }
    }

    private void CreateChallengeIntegral()
    {

    }
    #endregion

    #region 处理类
    //重置幸运位置
    private void ResetLastRoadID()
    {
        // Refills the lane pool with 0..4 in order; pickers draw random indices from it and remove
        // what they use.
        lastRoadID.Clear();
        for (int i = 0; i < 5; i++)
        {
            lastRoadID.Add(i);
        }
    }
    #endregion
    #region 生存模式 AI
    //生存长距离模式---AI是否强制产生
    public bool isSpecialCreateAINpc { get; set; }

    /// <summary>
    /// Lane and z offset for AI number i; the five entries limit the AI count to five.
    /// </summary>
    private int[] commonAINpcX = new int[] { 1, 3, 0, 4, 2 };
    private int[] commonAINpcY = new int[] { 4, 4, 8, 8, 12 };

    public void CreateLevelAINpc()
    {
        //创建进攻成功AI
        int count = StaticInfo.brain.careerMission.getFirstAICount;
        // Example: a count of 3 places AIs in lanes 1, 3 and 0 at 4, 4 and 8 ahead, and the player
        // starts at rank 4.
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                brain.CreateCareerAINPC(i, commonAINpcX[i], brain.carContorl.transform.position.z + commonAINpcY[i]);
            }
            brain.playerRankNum = count + 1;
            brain.uiLogic.infoUIManage.OpenRanking(brain.playerRankNum);
        }
    }
    #endregion
    #region 引导模式---飞机
    public PlaneContorl curPlaneContorl { get; private set; }

    public void GuideGamePlane(float atk, bool isNotDie = false)
    {
        //预先加载
        string[] prefabName = new string[]
						{
						    "PlaneContorl",
						    "PlaneNpcGuidedMissile"
						};
        // Setup runs in the callback once both prefabs are loaded. The plane starts with
        // isPlayerFire false, which SetPanelFireMaxCount can change, and is tracked in planeLists.
        GamePrefabsLoad.LoadAllPrefabs(this, prefabName, GamePrefabsLoad.LoadPrefabsType.Weapon, () =>
        {
            //内存中创建
            GameObject planeObj = Instantiate(GamePrefabsLoad.weaponList["PlaneContorl"]) as GameObject;
            curPlaneContorl = planeObj.GetComponent<PlaneContorl>();
            curPlaneContorl.GMatk = atk;
            //初始化状态类型
            curPlaneContorl.isPlayerFire = false;
            curPlaneContorl.isNotDie = isNotDie;
            //设置追踪导弹
            curPlaneContorl.npcGuidedMissileModel = GamePrefabsLoad.weaponList["PlaneNpcGuidedMissile"];
            //播放声音
            StaticInfo.GamingMusicSource.PlaySource("Helicopter");
            //暂时替代 不需要太多内存
            brain.planeLists.Add(planeObj);
        });
    }
    #endregion
    #region
    private bool isCreateLivePlane = true;
    public ChallengePlaneContor planeContor { get; private set; }
    //无尽模式飞机
    public void LiveGamePlane2(float nextTriggerDis, int fireMaxCount, float intervalFireDis, float atk)
    {
        // Allows one load at a time: the flag is restored only inside the callback, so calls made
        // while a load is pending are ignored.
        if (isCreateLivePlane)
        {
            isCreateLivePlane = false;

            string[] prefabName = new string[]
						{
						    "LivePlaneContorl",
						    "LivePlaneGuidedMissile"
						};
            GamePrefabsLoad.LoadAllPrefabs(this, prefabName, GamePrefabsLoad.LoadPrefabsType.Weapon, () =>
            {
                //内存中创建
                GameObject planeObj = Instantiate(GamePrefabsLoad.weaponList["LivePlaneContorl"]) as GameObject;
                planeContor = planeObj.GetComponent<ChallengePlaneContor>();
                //设置追踪导弹
                planeContor.guidedMissileObj = GamePrefabsLoad.weaponList["LivePlaneGuidedMissile"];
                planeContor.brain = brain;

                //飞机是否出现
                planeContor.nextTriggerDis = nextTriggerDis;
                //场上npc最大数量
                planeContor.fireMaxCount = fireMaxCount;
                //发射导弹间隔
                planeContor.intervalFireDis = intervalFireDis;
                //设置攻击力
                planeContor.GGAtk = atk;
                //只是发射导弹
                planeContor.isNotFireAllNpc = true;
                //--------------------
                //暂时替代 不需要太多内存
                brain.createAtLists.Add(planeObj);
                // Tracked in both createAtLists and planeLists.
                brain.planeLists.Add(planeObj);
                //进入下次加载
                isCreateLivePlane = true;
            });
        }
    }
    //当行手动开启无尽飞机
    public void SetPanelFireMaxCount(bool b, int count)
    {
        // Affects only the plane made by GuideGamePlane, not the live plane.
        if (curPlaneContorl != null)
        {
            curPlaneContorl.SetfireMaxCount(count);
            curPlaneContorl.isPlayerFire = b;
        }
    }
    #endregion

    #region 楼梯式创建
    //初始化的高度
    private bool isStepCreateObj { get; set; }
    //初始化这次行走的值
    public void InitStepCreateObj(float high)
    {
        // Sets the flag that OutStepCreateObj clears.
        isStepCreateObj = true;
    }
    //退出楼梯式行走位置
    public void OutStepCreateObj()
    {
        isStepCreateObj = false;
    }
    //阶梯式场景创建
    public void CreateStepObjLogic()
    {
    }
    #endregion
}
