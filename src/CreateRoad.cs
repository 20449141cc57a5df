/*
 * Builds the race track ahead of the car piece by piece: each road prefab is instantiated at the
 * world position of the previous piece's "End" child, and pieces left far behind the camera are
 * destroyed. Three public entry points feed it. CreateCareerRoad walks a scripted name list in
 * modelCreateMap and can jump between main and branch maps through InBranch. CreateDIYRoad asks
 * the current game pattern for random names. CreateForeverStraightRoad repeats one name. A
 * RoadWheelL or RoadWheelR piece switches the generator into a turn state until its auto wheel
 * reports IsFinish. InitCreateRoad must run before any of these. A prefab missing from roadLists
 * is loaded asynchronously and the call retried later, while the road name also drives a delayed
 * change of skybox, lightmap, fog and bloom.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 生成道路
/// </summary>
public class CreateRoad : MonoBehaviour
{
    //------------------------------------道具地图Start

    const string OutSkirtsPath = "Game/Road/JiaoWai/";                  ///郊外路面路径

    const string SeabedPath = "Game/Road/HaiDi/";                      ///海底路面路径

    const string ChinaPath = "Game/Road/ZhongGuoFeng/";                ///中国风路面路径

    const string SugarbushPath = "Game/Road/M_S_D/";                    ///沙漏特别赛道路径



    /// <summary>
    /// 大脑
    /// </summary>
    public Brain brain;

    /// <summary>
    /// 场景创建
    /// </summary>
    public CreateSceneObject createObj;

    /// <summary>
    /// Parent for straight pieces and step obstacles; pieces placed during a turn are parented to
    /// the auto wheel instead.
    /// </summary>
    public GameObject roadParent;

    GameObject lastRoadObj;

    /// <summary>
    /// Name picked just before roadName in CreateNextRoad; used to resolve "-" entries and to
    /// detect entering or repeating "M_S_Branch".
    /// </summary>
    string lastRoadName = string.Empty;                                 ///上一个道路名称

    /// <summary>
    /// Road name for the scripted path; it is both the roadLists key and the switch key in
    /// EditorStraightRoadCallBack2.
    /// </summary>
    string roadName = string.Empty;                                     ///道路名称

    /// <summary>
    /// Together with isRightRoad and isLeftRoad this is the generator state; EditorRoad and
    /// DITEditorRoad test straight first, then right, then left, and the callbacks and wheel-finish
    /// code flip them as a set.
    /// </summary>
    bool isStraightRoad = true;                                         ///是直线道路

    bool isRoadPath = true;                                             ///是道路路径

    /// <summary>
    /// Lets CreateNextRoad pick a new name only once per piece: it is cleared after picking and set
    /// again only once the prefab was found and instantiated, so a piece still loading keeps its
    /// name and createMapID does not advance.
    /// </summary>
    bool isCreateNextRoad = true;                                       ///是创建下一条道路

    /// <summary>
    /// Piece that was current when the next piece was chosen; after two consecutive "M_S_Branch"
    /// names EditorRoad closes this piece's BranchTunnel end.
    /// </summary>
    GameObject lastRoad;                                                ///上一条道路对象

    /// <summary>
    /// Name of the road most recently chosen by whichever generation path is running.
    /// </summary>
    public string curUseRoadName { get; set; }                          ///当前的道路名称

    /// <summary>
    /// Name-to-prefab cache; Start points it at the GamePrefabsLoad.mapList dictionary when that
    /// exists, and CheckRoadMainObj adds entries after loading.
    /// </summary>
    public Dictionary<string, GameObject> roadLists { get; set; }       ///道路列表

    public GameObject endPoint { get; set; }                            ///终点所在道路（弃用）

    /// <summary>
    /// Refreshed from brain.carContorl on every generation call; while it is null nothing is built.
    /// </summary>
    public CarControl player { get; set; }                              ///玩家小车

    /// <summary>
    /// Pieces created along the current turn. Creation only happens while the list is empty, so a
    /// turn normally holds one piece, and the list is cleared when the wheel finishes.
    /// </summary>
    List<GameObject> turnRightObjs;                                     ///右转弯列表
    List<GameObject> turnLeftObjs;                                      ///左转弯

    /// <summary>
    /// Where the next turn piece goes: first the End of the wheel's first child, then the End of
    /// each turn piece placed.
    /// </summary>
    Vector3 roadRightEndPos;                                            ///右转路面终点坐标    
    Vector3 roadLeftEndPos;                                             ///左转路面终点坐标

    /// <summary>
    /// True while a right-turn wheel is active; cleared when autoWheelR.IsFinish() returns true.
    /// </summary>
    bool isRightRoad;                                                   ///转弯道路

    bool isLeftRoad;                                                    ///转弯道路

    /// <summary>
    /// AutoWheelL on the first child of the RoadWheelL piece; left-turn pieces are parented to it
    /// and its IsFinish ends the turn.
    /// </summary>
    public AutoWheelL autoWheelL { get; set; }                          ///左边自动轮盘

    public AutoWheelR autoWheelR { get; set; }                          ///右边自动轮盘

    string[] tempName;                                                  ///存取特殊道路的名字

    /// <summary>
    /// Set when "M_S_Branch" follows "M_S_Branch"; consumed by the next straight placement in
    /// EditorRoad.
    /// </summary>
    bool isRepetitionBranchRoad = false;                                ///是否重复刷新分支道路

    /// <summary>
    /// Last "SWheel" piece placed; FixedUpdate clears it once the camera passes 100 units before
    /// autoSWheelPos.
    /// </summary>
    public GameObject autoSWheel { get; set; }
    /// <summary>
    /// Position tested by FixedUpdate against the camera's z.
    /// </summary>
    Vector3 autoSWheelPos { get; set; }

    //------------------------------------通用地图Start

    ModelCreateMap modelCreateMap;                                     ///创建地图模式

    ModelCreateMap lastModelCreateMap;                                 ///上一个模式

    /// <summary>
    /// Index in modelCreateMap.MapName of the next piece. It only advances after a piece is
    /// instantiated and wraps to 0 at the end: with 5 names, after index 4 is placed it becomes 5,
    /// and the next CreateNextRoad resets it and nextBranchID to 0.
    /// </summary>
    int createMapID = 0;                                               ///创建地图索引

    /// <summary>
    /// Most recently placed piece; when a turn finishes it becomes the turn piece the straight road
    /// continues from.
    /// </summary>
    public GameObject curRoad { get; private set; }                    ///当前的道路

    /// <summary>
    /// Anchor for the next straight piece. InitCreateRoad sets it to (0, -0.03, -200), and each
    /// straight piece moves it to that piece's End. Turn pieces leave it unchanged until the wheel
    /// finishes.
    /// </summary>
    public Vector3 roadEndPos { get; set; }                            ///直线路面终点坐标

    /// <summary>
    /// Every created piece in creation order; the cleanup loops remove from index 0, the earliest
    /// created.
    /// </summary>
    public List<GameObject> roadObjs { get; set; }                     ///已创建的道路列表

    //------------------------------------通用地图END   

    int nextBranchID = 0;                  ///下个分支索引

    //------------------------------------控制随机Start

    bool isInitDIYRoad = true;                                           ///是初始化DIY按赔率创建道路逻辑

    /// <summary>
    /// Name the DIY path is trying to build. It survives across calls while its prefab loads, and
    /// DIYMethod clears it after a piece carrying RoadAttribute.
    /// </summary>
    string DIYRoadName = string.Empty;                                   ///DIY道路名称

    /// <summary>
    /// True means the DIY path picks a fresh random name on its next creation; false while waiting
    /// for the already chosen prefab, so the same name is retried.
    /// </summary>
    bool isDIYRandRoad = true;                                           ///是创建Diy删除道路

    /// <summary>
    /// Turn names SetDIYRoadOdds chooses from when the roll favours a wheel.
    /// </summary>
    string[] wheelList;                                                  ///轮盘道路名数组

    /// <summary>
    /// Straight names for SetDIYRoadOdds: every loaded map name except the two wheels and the
    /// specific special pieces excluded in InitDIYRoadLogic.
    /// </summary>
    List<string> forthrightList;                                         ///直线正常道路名列表

    //------------------------------------控制随机END

    //---------------各种模式脚本Start

    ChallengePattern cPattern;              ///挑战赛模式

    /// <summary>
    /// These pattern fields cache brain.gamePattern cast to the mode's type; SetDIYRoadName fills
    /// each one the first time its mode asks for a road name.
    /// </summary>
    PromotionPattern pPattern;              ///晋升赛模式

    BossPattern bPattern;                   ///挑战大黄蜂模式(单人)

    CareerPattern careerPattern;            ///挑战大黄蜂模式(生涯)

    HurricanePattern hurricanePattern;      ///龙卷风模式

    ArenaPattern arenaPattern;              ///竞技场模式

    NewBiePattern newBiePattern;            ///新手模式

    //---------------各种模式脚本END

    //--------------------environment图集

    public enum EnvironmentType         ///环境类型
    {
        /// <summary>
        /// InitEnvironment and EnvironmentLogic pick a value from the road name, and
        /// ChangetEnvironment maps it to a skybox material, a lightmap texture and a fog color.
        /// </summary>
        Wood,                           ///原木
        Bamboo,                         ///竹子  
        City,                           ///城市
        Tunnel,                         ///隧道
        Bridge,                         ///立交桥
        Volcano,                        ///火山
        Glacier,                        ///冰川
        Desert,                         ///沙漠
        Cauliflower,                    ///花椰菜
        Autodrome,                      ///没赛车道
        StoneForest,                    ///石林
        Snow,                           ///雪地
        Windstorm1,                     ///黄沙场景
        Windstorm2,                     ///沙漠场景
        Windstorm3,                     ///草原场景
        Hurricane,                      ///龙卷风
        Hurricane2,                     ///龙卷风2
        Mechanical,                     ///机械城市
        Office,                         ///办公楼
        Windstorm4                      ///黄沙场景 - 大飓风 - 整体偏灰黄
    }

    /// <summary>
    /// 环境类型
    /// </summary>
    EnvironmentType curEnvironmentType = EnvironmentType.Wood;

    /// <summary>
    /// Skybox materials per environment, assigned to RenderSettings.skybox by ChangetEnvironment
    /// and ChangeSkyBox; DestroyEnvironment sets them all to null.
    /// </summary>
    public Material woodMaterial;

    public Material cityMaterial;

    public Material bridgeMaterial;

    public Material tunnelMaterial;

    public Material volcanoMaterial;

    public Material glacierMaterial;

    public Material desertMaterial;

    public Material cauliflowerMaterial;

    public Material autodromeMaterial;

    public Material stoneForestMaterial;

    public Material snowMaterial;

    public Material bambooMaterial;

    public Material windstorm1Material;

    public Material windstorm2Material;

    public Material windstorm3Material;

    public Material hurricaneMaterial;

    public Material hurricane2Material;

    public Material mechanicalMaterial;

    public Material officeMaterial;

    public Material windstorm4Material;
    //平行光贴图

    public Texture2D woodText;

    /// <summary>
    /// Textures handed to LightMapChange as the far lightmap for each environment.
    /// </summary>
    public Texture2D cityText;

    public Texture2D tunnelText;

    public Texture2D bridgelText;

    public Texture2D volcanoText;

    public Texture2D glacierText;

    public Texture2D desertText;

    public Texture2D cauliflowerText;

    public Texture2D autodromeText;

    public Texture2D stoneForestText;

    public Texture2D snowText;

    public Texture2D bambooText;

    public Texture2D windstorm1Text;

    public Texture2D windstorm2Text;

    public Texture2D windstorm3Text;

    public Texture2D hurricaneText;

    public Texture2D hurricane2Text;

    public Texture2D mechanicalText;

    public Texture2D officeText;

    public Texture2D windstorm4Text;

    /// <summary>
    /// True while a change of environment is armed and waits for the car to reach environmentDis.
    /// </summary>
    private bool isOpenEnvironmentLogic = false;                    ///是开启环境逻辑

    /// <summary>
    /// Road name whose environment is applied or pending; a different incoming name arms the next
    /// change.
    /// </summary>
    string environmentRaodName = string.Empty;                      ///环境道路名称

    /// <summary>
    /// Car z at which the armed change fires: 300 units before the z of the piece current when it
    /// was armed.
    /// </summary>
    float environmentDis = 0f;                                      ///环境道路距离

    /// <summary>
    /// While true, the first InitEnvironment call applies the environment at once; after that,
    /// changes go only through EnvironmentLogic's delayed path.
    /// </summary>
    bool isInitEnvironment = true;                                  ///是初始化环境

    private GameObject step3Obj = null;

    private GameObject step5Obj = null;

    /// <summary>
    /// Running sum of the car's moveSpeedS over CreateCommonStep calls. It is never reset, so
    /// StepDis entries act as cumulative thresholds.
    /// </summary>
    private float curCreateStepDis = 0f;

    /// <summary>
    /// Index into the modelCreateMap step arrays of the next obstacle to spawn.
    /// </summary>
    private int curCreateStepID = 0;

    /// <summary>
    /// False while CheckRoadMainObj has a prefab load in flight; only one road load is started at a
    /// time.
    /// </summary>
    bool isInitRoad = true;                                         ///是初始化道路

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Takes the loader's dictionary itself, so prefabs already loaded by GamePrefabsLoad are
        // found without another load.
        roadLists = GamePrefabsLoad.mapList;                                  ///道路列表
        if (roadLists == null)
        {
            roadLists = new Dictionary<string, GameObject>();
        }

        // Modes in this group leave modelCreateMap null. For them only the DIY and
        // forever-straight paths, which never read it, can run without a null dereference.
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.Promotion:         ///晋升赛模式

            case StaticInfo.ModelType.Boss:              ///挑战大黄蜂（单人）

            case StaticInfo.ModelType.EnduranceChallenge:///挑战大黄蜂（生涯）

            case StaticInfo.ModelType.FireChallenge:     ///火燃大赛模式

            case StaticInfo.ModelType.Hurricane:         ///龙卷风模式

            case StaticInfo.ModelType.Arena:             ///竞技场模式
                break;
            default:
                // Main map keyed by the selected level index as a string, for example level 3
                // reads key "3"; InBranch uses the same key to return from a branch.
                modelCreateMap = StaticInfo.ModelCreateMap[StaticInfo.SelectLevelIndex.ToString()];
                break;
        }
    }


    /// <summary>
    /// 初始化创建道路
    /// </summary>
    public void InitCreateRoad()
    {
        // All three generation paths append to these lists, so this must run before the first
        // Create call.
        roadObjs = new List<GameObject>();
        turnRightObjs = new List<GameObject>();
        turnLeftObjs = new List<GameObject>();
        // The first piece starts 200 units behind the origin in z and slightly below ground level.
        roadEndPos = new Vector3(0, -0.03f, -200f);
        isStraightRoad = true;
    }


    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Only clears the SWheel marker; road creation is driven by the public Create methods, not by
    /// this loop.
    /// </summary>
    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
        {
            return;
        }

        // Stays idle unless operation has begun globally or the brain reports the game as
        // operating.
        if (!StaticInfo.IsBeginOperationStatus && !brain.isOperationGame)
        {
            return;
        }

        player = brain.carContorl;
        if (player == null)
        {
            return;
        }

        if (autoSWheel != null)
        {
            // Example: with autoSWheelPos.z at 500, the marker is dropped once the camera's z
            // exceeds 400.
            if (brain.cameraFollow.transform.position.z > autoSWheelPos.z - 100)
            {
                autoSWheel = null;
            }
        }
    }

    /// <summary>
    /// 创建生涯道路
    /// </summary>
    public void CreateCareerRoad()
    {
        player = brain.carContorl;
        if (player == null)
        {
            return;
        }

        // After the game ends, only the current roadName is repeated as endless straight road and
        // scene objects stop spawning; before that, obstacles and the scripted map are advanced.
        if (brain.isGameEnd)
        {
            CreateForeverStraightRoad(roadName);
            createObj.isCreateSceneObj = false;
        }
        else
        {
            CreateCommonStep();     ///创建通用障碍物事件
            EditorRoad();
        }
    }

    /// <summary>
    /// 创建DIY道路
    /// </summary>
    public void CreateDIYRoad()
    {
        player = brain.carContorl;
        if (player == null)
        {
            return;
        }

        // Random road path; its creation distance is measured from the camera rather than the
        // player.
        DITEditorRoad();
    }

    /// <summary>
    /// 判断道路正常
    /// </summary>
    private void InitRoadPath()
    {
        if (isRoadPath)
        {
            isRoadPath = false;
        }
    }

    /// <summary>
    /// 直线路面
    /// </summary>
    private void EditorStraightRoadCallBack2(GameObject mainAssets)
    {
        // Used for every scripted piece, including the wheel pieces, which take the turn cases
        // below.
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        curRoad.transform.position = roadEndPos;
        curRoad.transform.parent = roadParent.transform;

        // The switch is keyed on the resolved road name, so a "-" entry that repeats a turn
        // still takes the turn branch.
        switch (roadName)
        {
            default:
                // A straight piece moves the anchor to its own End so the next piece joins flush.
                roadEndPos = curRoad.transform.FindChild("End").position;
                isStraightRoad = true;

                // Remembers an "SWheel" piece and its end so FixedUpdate can release it once the
                // camera gets close.
                if (mainAssets.name.Equals("SWheel"))
                {
                    autoSWheel = curRoad;
                    autoSWheelPos = curRoad.transform.FindChild("End").position;
                }
                break;
            case "RoadWheelL":                                  ///左转弯
                // A wheel piece does not move roadEndPos. Turn pieces start at the End of the
                // wheel's first child, and the straight road only resumes from a turn piece once
                // the wheel finishes.
                Transform lw = curRoad.transform.GetChild(0);
                autoWheelL = lw.GetComponent<AutoWheelL>();
                roadLeftEndPos = lw.FindChild("End").position;
                isStraightRoad = false;
                isLeftRoad = true;
                break;
            case "RoadWheelR":                                 ///右转弯
                Transform rw = curRoad.transform.GetChild(0);
                autoWheelR = rw.GetComponent<AutoWheelR>();
                roadRightEndPos = rw.FindChild("End").position;
                isStraightRoad = false;
                isRightRoad = true;
                break;
        }

        // Incremented only after a successful instantiate, so a prefab still loading never makes
        // the map skip an entry.
        createMapID++;
        EditorMethod();
    }

    /// <summary>
    /// 右转弯路面回调
    /// </summary>
    private void EditorRightRoadCallBack(GameObject mainAssets)
    {
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        // Turned 90 degrees about Y so the piece runs along the right-turn direction; the anchor
        // then moves to this piece's End.
        curRoad.transform.localEulerAngles = new Vector3(0, 90, 0);
        curRoad.transform.position = roadRightEndPos;
        roadRightEndPos = curRoad.transform.FindChild("End").position;
        // Parented to the wheel so it follows the wheel's transform while turning; EditorRoad
        // unparents it when the wheel finishes.
        curRoad.transform.parent = autoWheelR.transform;

        turnRightObjs.Add(curRoad);

        createMapID++;
        EditorMethod();
    }

    /// <summary>
    /// 左转弯路面回调
    /// </summary>
    private void EditorLeftRoadCallBack(GameObject mainAssets)
    {
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        // 270 degrees about Y is the mirror of the right turn's 90.
        curRoad.transform.localEulerAngles = new Vector3(0, 270, 0);
        curRoad.transform.position = roadLeftEndPos;
        roadLeftEndPos = curRoad.transform.FindChild("End").position;
        curRoad.transform.parent = autoWheelL.transform;

        turnLeftObjs.Add(curRoad);

        createMapID++;
        EditorMethod();
    }

    /// <summary>
    /// 创建道路Edit通用方法 
    /// </summary>
    private void EditorMethod()
    {
        // Common tail of the three scripted callbacks: every placed piece is tracked for cleanup.
        roadObjs.Add(curRoad);
    }

    /// <summary>
    /// 编辑道路
    /// </summary>
    private void EditorRoad()
    {
        InitRoadPath();
        // Cleanup runs only every third frame to spread the cost.
        if (Time.frameCount % 3 == 0)
        {
            for (int i = 0; i < roadObjs.Count; i++)
            {
                if (roadObjs[i] == null)
                {
                    Destroy(roadObjs[i]);
                }
                else if (roadObjs[i] != null)
                {
                    // When a piece is more than 600 units behind the camera in z, the list head is
                    // destroyed and removed, keeping the list in creation order.
                    if (brain.cameraFollow.transform.position.z - roadObjs[i].transform.position.z > 600)
                    {
                        Destroy(roadObjs[0]);
                        roadObjs.RemoveAt(0);
                    }
                }
            }
        }

        if (isStraightRoad)
        {
            // Builds once the player is within 400 units of the anchor; for example, with the
            // anchor at z 1000 a piece is added when the player passes z 600.
            if (player.transform.position.z + 400 > roadEndPos.z)
            {
                CreateNextRoad();

                // If the prefab is still loading the call ends here, skipping the environment
                // check, and the same name is tried again next call because isCreateNextRoad is
                // still false.
                if (!CheckRoadMainObj(roadName)) return;

                isCreateNextRoad = true;
                EditorStraightRoadCallBack2(roadLists[roadName]);

                // The piece just placed follows a repeated branch, so the earlier piece's
                // BranchTunnel has its end closed.
                if (isRepetitionBranchRoad)
                {
                    BranchTunnel bt = null;
                    if (lastRoad != null)
                    {
                        bt = lastRoad.GetComponent<BranchTunnel>();

                        if (bt != null)
                        {
                            bt.isCloseEnd = true;
                        }
                    }

                    isRepetitionBranchRoad = false;
                }

            }
        }
        else if (isRightRoad)
        {
            // On finish the straight road continues from the End of the first turn piece. Pieces
            // are unparented so they keep their world placement independent of the wheel, and the
            // state returns to straight.
            if (autoWheelR.IsFinish())
            {
                curRoad = turnRightObjs[0];
                roadEndPos = curRoad.transform.FindChild("End").position;
                foreach (GameObject go in turnRightObjs)
                {
                    go.transform.parent = null;
                }
                turnRightObjs.Clear();
                isStraightRoad = true;
                isRightRoad = false;
                autoWheelR = null;      ///销毁自动盘
                // Resets a distance counter in the scene object creator after a turn ends.
                brain.createObj.delayCheckRoadDis = 0f;
            }
            else if (turnRightObjs.Count < 1)
            {
                IEditorCreateRightRoad();
            }
        }
        else if (isLeftRoad)
        {
            if (autoWheelL.IsFinish())
            {
                curRoad = turnLeftObjs[0];
                roadEndPos = curRoad.transform.FindChild("End").position;
                foreach (GameObject go in turnLeftObjs)
                {
                    go.transform.parent = null;
                }
                turnLeftObjs.Clear();
                isStraightRoad = true;
                isLeftRoad = false;
                autoWheelL = null;
                brain.createObj.delayCheckRoadDis = 0f;
            }
            else if (turnLeftObjs.Count < 1)
            {
                IEditorCreateLeftRoad();
            }
        }


        // Runs on every call so an armed environment change can fire as the car advances.
        EnvironmentLogic(roadName);
    }

    /// <summary>
    /// 直线下一个路面的判断
    /// </summary>
    private void CreateNextRoad()
    {
        // Skipped while a previously chosen name is still waiting for its prefab.
        if (isCreateNextRoad)
        {

            // Wrapping restarts the map and its branch sequence together.
            if (createMapID >= modelCreateMap.MapName.Length)
            {
                createMapID = 0;
                nextBranchID = 0;
            }

            lastRoadName = roadName;
            roadName = modelCreateMap.MapName[createMapID];

            // "-" repeats the previous entry; MapName {"M_S_01", "-", "M_S_02"} yields M_S_01,
            // M_S_01, M_S_02.
            if (roadName.Equals("-"))
            {
                roadName = lastRoadName;
            }

            // isInBranchRoad is true for every "M_S_Branch" piece and false otherwise.
            if (roadName.Equals("M_S_Branch"))      ///长按格式道路
            {
                isInBranchRoad = true;
            }
            else
            {
                isInBranchRoad = false;
            }

            // Set only on the step into a branch run; nothing here clears it.
            if (!lastRoadName.Equals("M_S_Branch") && roadName.Equals("M_S_Branch"))      ///进入分支路面
            {
                isOnlyInBranchRoad = true;
            }

            // Two branch pieces in a row flag the next straight placement to close the earlier
            // tunnel.
            if (lastRoadName.Equals("M_S_Branch") && roadName.Equals("M_S_Branch"))
            {
                isRepetitionBranchRoad = true;
            }

            curUseRoadName = roadName;

            // Has an effect only on the very first name; later changes go through
            // EnvironmentLogic.
            InitEnvironment(roadName);                          ///初始化环境

            isCreateNextRoad = false;

            // Captures the piece before the one about to be built, for the BranchTunnel close.
            lastRoad = curRoad;
        }
    }

    /// <summary>
    /// 设置直线下一个路面路面
    /// </summary>
    private void IEditorCreateRightRoad()
    {
        // Picks the next scripted name and builds it as a right-turn piece; a prefab still loading
        // makes it retry on a later call.
        CreateNextRoad();

        if (!CheckRoadMainObj(roadName)) return;

        isCreateNextRoad = true;
        EditorRightRoadCallBack(roadLists[roadName]);
    }

    private void IEditorCreateLeftRoad()
    {
        CreateNextRoad();

        if (!CheckRoadMainObj(roadName)) return;

        isCreateNextRoad = true;
        EditorLeftRoadCallBack(roadLists[roadName]);
    }

    #region 创建分支道路类型地图
    /// <summary>
    /// 在分支
    /// </summary>
    public bool isInBranch { get; set; }

    /// <summary>
    /// 分支返回的道路
    /// </summary>
    private int branchReturnRoadID { get; set; }

    /// <summary>
    /// 是分支道路
    /// </summary>
    public bool isInBranchRoad { get; private set; }

    /// <summary>
    /// 刚MS_Branch
    /// </summary>
    public bool isOnlyInBranchRoad { get; set; }

    /// <summary>
    /// 初始化分支
    /// </summary>
    public void InBranch()
    {
        // An index past the end of BranchID, or a negative one, leaves the map unchanged.
        if (nextBranchID > modelCreateMap.BranchID.Length - 1)
        {
            return;
        }

        if (nextBranchID < 0)
        {
            return;
        }

        // With IsMainOrBranch 0 the current map is the main map: switch to branch map BranchID[n]
        // starting at BranchRoadID[n] and store BranchReturnRoadID[n]. For example, {"5"}, {2},
        // {7} jumps to map "5" at index 2 and later returns to the main map at index 7.
        if (modelCreateMap.IsMainOrBranch == 0)
        {
            string mapName = modelCreateMap.BranchID[nextBranchID];
            createMapID = modelCreateMap.BranchRoadID[nextBranchID];
            branchReturnRoadID = modelCreateMap.BranchReturnRoadID[nextBranchID];
            modelCreateMap = StaticInfo.ModelCreateMap[mapName];
            // Setting roadName directly means a piece whose name is already pending uses the new
            // map's entry; otherwise CreateNextRoad reads this same entry next.
            roadName = modelCreateMap.MapName[createMapID];

            // Advanced only on entering a branch, so each branch entry in the main map is used
            // once per lap.
            nextBranchID++;
        }
        else if (modelCreateMap.IsMainOrBranch == 1)
        {
            // IsMainOrBranch 1 marks a branch map: go back to the level's main map at the index
            // stored on entry.
            createMapID = branchReturnRoadID;
            modelCreateMap = StaticInfo.ModelCreateMap[StaticInfo.SelectLevelIndex.ToString()];
            roadName = modelCreateMap.MapName[createMapID];
        }

    }
    #endregion

    #region 编辑DIY用到道路
    /// <summary>
    /// 初始化DIY赔率创建道路的逻辑
    /// </summary>
    public void InitDIYRoadLogic()
    {
        // Runs once: the name lists are built from the loader's names as they stand on the first
        // call.
        if (isInitDIYRoad)
        {
            wheelList = new string[]{
            "RoadWheelL",               ///左轮盘
            "RoadWheelR"                ///右轮盘
            };

            forthrightList = new List<string>();
            for (int i = 0; i < GamePrefabsLoad.mapName.Length; i++)
            {
                string temp = GamePrefabsLoad.mapName[i];
                // Wheels and these special pieces are kept out of the straight pool; turns come
                // only through wheelList.
                if (temp != "RoadWheelL" &&
                    temp != "RoadWheelR" &&
                    temp != "M_S_05" &&
                    temp != "M_S_SD" &&
                    temp != "M_S_Branch" && 
                    temp != "M_S_029")
                {
                    forthrightList.Add(temp);
                }
            }

            isInitDIYRoad = false;
        }
    }

    /// <summary>
    /// 设置DIY赔率
    /// </summary>
    /// <param name="forthrightOdds">直线道路赔率</param>
    /// <param name="wheelOdds">轮盘道路赔率</param>
    public string SetDIYRoadOdds(int forthrightOdds, int wheelOdds)
    {
        InitDIYRoadLogic();

        string name = string.Empty;
        // rand is 0 to 99. With forthrightOdds 70, rolls 71 to 99 pick a wheel and 0 to 70 a
        // straight piece; wheelOdds matters only as zero (never a wheel) or non-zero.
        int rand = UnityEngine.Random.Range(0, 100);

        if (rand > forthrightOdds && wheelOdds != 0)
        {
            int randIndex = UnityEngine.Random.Range(0, wheelList.Length);
            name = wheelList[randIndex];
        }
        else
        {
            int randIndex = UnityEngine.Random.Range(0, forthrightList.Count);
            name = forthrightList[randIndex];
        }

        return name;
    }


    /// <summary>
    /// 设置DIY道路名称
    /// </summary>
    private string SetDIYRoadName()
    {
        // Common and any mode not listed return an empty name. Every other mode asks its pattern's
        // RoadRand, caching the cast pattern on first use.
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.Common:
                break;
            case StaticInfo.ModelType.Promotion:
                if (pPattern == null)
                {
                    pPattern = (StaticInfo.brain.gamePattern as PromotionPattern);
                }
                return pPattern.RoadRand();
            case StaticInfo.ModelType.EnduranceChallenge:
            case StaticInfo.ModelType.FireChallenge:
                if (cPattern == null)
                {
                    cPattern = (StaticInfo.brain.gamePattern as ChallengePattern);
                }
                return cPattern.RoadRand();
            case StaticInfo.ModelType.Boss:
                if (bPattern == null)
                {
                    bPattern = (StaticInfo.brain.gamePattern as BossPattern);
                }
                return bPattern.RoadRand();

            case StaticInfo.ModelType.AloneBoss:
                if (careerPattern == null)
                {
                    careerPattern = (StaticInfo.brain.gamePattern as CareerPattern);
                }
                return careerPattern.RoadRand();
            case StaticInfo.ModelType.Hurricane:
                if (hurricanePattern == null)
                {
                    hurricanePattern = (HurricanePattern)StaticInfo.brain.gamePattern;
                }
                return hurricanePattern.RoadRand();

            case StaticInfo.ModelType.Arena:
                if (arenaPattern == null)
                {
                    arenaPattern = (ArenaPattern)StaticInfo.brain.gamePattern;
                }
                return arenaPattern.RoadRand();

            case StaticInfo.ModelType.NewBie:
                if (newBiePattern == null)
                {
                    newBiePattern = (NewBiePattern)StaticInfo.brain.gamePattern;
                }
                return newBiePattern.RoadRand();
        }

        return string.Empty;
    }

    /// <summary>
    /// 直线路面
    /// </summary>
    private void DIYStraightRoadCallBack(GameObject mainAssets)
    {
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        curRoad.transform.position = roadEndPos;

        // Keyed on the prefab name. Turn pieces turn off scene-object spawning for the duration of
        // the turn, and a straight piece turns it back on.
        switch (mainAssets.name)
        {
            case "RoadWheelL":                                  ///左转弯
                Transform lw = curRoad.transform.GetChild(0);
                autoWheelL = lw.GetComponent<AutoWheelL>();
                roadLeftEndPos = lw.FindChild("End").position;
                isStraightRoad = false;
                isLeftRoad = true;
                createObj.isCreateSceneObj = false;
                break;
            case "RoadWheelR":                                 ///右转弯
                Transform rw = curRoad.transform.GetChild(0);
                autoWheelR = rw.GetComponent<AutoWheelR>();
                roadRightEndPos = rw.FindChild("End").position;
                isStraightRoad = false;
                isRightRoad = true;
                createObj.isCreateSceneObj = false;
                break;
            default:
                // Only straight pieces move the anchor; a wheel leaves it at the wheel's start
                // until the turn ends.
                roadEndPos = curRoad.transform.FindChild("End").position;
                if (mainAssets.name.Equals("SWheel"))
                {
                    autoSWheel = curRoad;
                    autoSWheelPos = curRoad.transform.FindChild("End").position;
                }
                isStraightRoad = true;
                createObj.isCreateSceneObj = true;
                break;
        }

        // Parented after the switch; the DIY callbacks share DIYMethod as their tail.
        curRoad.transform.parent = roadParent.transform;
        DIYMethod();
    }

    private void DIYRightRoadCallBack(GameObject mainAssets)
    {
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        // Same rotation, placement and anchor advance as the scripted right-turn callback.
        curRoad.transform.localEulerAngles = new Vector3(0, 90, 0);
        curRoad.transform.position = roadRightEndPos;
        roadRightEndPos = curRoad.transform.FindChild("End").position;

        if (mainAssets.name.Equals("SWheel"))
        {
            autoSWheel = curRoad;
            Vector3 endPos = curRoad.transform.FindChild("End").position;
            autoSWheelPos = endPos + new Vector3(0, 0, endPos.x);
        }

        // Follows the right wheel until DITEditorRoad unparents it on finish.
        curRoad.transform.parent = autoWheelR.transform;

        turnRightObjs.Add(curRoad);

        DIYMethod();
    }

    private void DIYLeftRoadCallBack(GameObject mainAssets)
    {
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        curRoad.transform.localEulerAngles = new Vector3(0, 270, 0);
        // Placed at the left anchor with a 270-degree turn, then the anchor moves to its End.
        curRoad.transform.position = roadLeftEndPos;
        roadLeftEndPos = curRoad.transform.FindChild("End").position;

        if (mainAssets.name.Equals("SWheel"))
        {
            autoSWheel = curRoad;
            Vector3 endPos = curRoad.transform.FindChild("End").position;
            autoSWheelPos = endPos + new Vector3(0, 0, endPos.x);
        }

        curRoad.transform.parent = autoWheelL.transform;

        turnLeftObjs.Add(curRoad);

        DIYMethod();
    }

    /// <summary>
    /// 创建道路Edit通用方法 
    /// </summary>
    private void DIYMethod()
    {
        // Tracks the piece for cleanup like the scripted path.
        roadObjs.Add(curRoad);

        //特殊道路清除道路名字
        RoadAttribute ra = curRoad.GetComponent<RoadAttribute>();

        // After a piece with RoadAttribute the name is blanked, so curUseRoadName becomes empty
        // and the environment switch finds no match until a new name is drawn.
        if (ra != null)
        {
            DIYRoadName = string.Empty;
        }
    }

    /// <summary>
    /// 编辑道路
    /// </summary>
    private void DITEditorRoad()
    {
        InitRoadPath();
        // Cleanup here runs on every call, with a 500-unit distance behind the camera.
        for (int i = 0; i < roadObjs.Count; i++)
        {
            if (roadObjs[i] == null)
            {
                Destroy(roadObjs[i]);
            }
            else if (roadObjs[i] != null)
            {
                if (brain.cameraFollow.transform.position.z - roadObjs[i].transform.position.z > 500)
                {
                    Destroy(roadObjs[0]);
                    roadObjs.RemoveAt(0);
                }
            }
        }

        if (isStraightRoad)
        {
            // Builds when the anchor is less than 350 units ahead of the camera.
            if (roadEndPos.z < brain.cameraFollow.transform.position.z + 350)
            {
                // A name is drawn only once per piece; if its prefab is missing, later calls keep
                // the same name until it loads.
                if (isDIYRandRoad)
                {
                    DIYRoadName = SetDIYRoadName();         ///首次创建道路名称
                    lastRoad = curRoad;
                    isDIYRandRoad = false;
                }

                if (!CheckRoadMainObj(DIYRoadName))
                {
                    return;
                }

                isDIYRandRoad = true;
                DIYStraightRoadCallBack(roadLists[DIYRoadName]);
                // Forces scene-object spawning on after any straight-path placement, including one
                // that just started a turn.
                createObj.isCreateSceneObj = true;
            }
        }
        else if (isRightRoad)
        {
            if (autoWheelR.IsFinish())
            {
                // Continues from the last turn piece; with one piece per turn this is the same
                // piece the scripted path uses.
                curRoad = turnRightObjs[turnRightObjs.Count - 1];
                roadEndPos = curRoad.transform.FindChild("End").position;
                foreach (GameObject go in turnRightObjs)
                {
                    go.transform.parent = null;
                }
                turnRightObjs.Clear();
                isStraightRoad = true;
                isRightRoad = false;
                autoWheelR = null;      ///销毁自动盘
                brain.createObj.delayCheckRoadDis = 0f;
            }
            else if (turnRightObjs.Count < 1)
            {
                // roadEndPos still marks the wheel's start, so the turn piece appears once the
                // camera is within 100 units of it; a wheel at z 800 gets its piece after the
                // camera passes z 700.
                if (roadEndPos.z < brain.cameraFollow.transform.position.z + 100)
                {
                    IDIYCreateRightRoad();
                }
            }
        }
        else if (isLeftRoad)
        {
            if (autoWheelL.IsFinish())
            {
                curRoad = turnLeftObjs[turnLeftObjs.Count - 1];
                roadEndPos = curRoad.transform.FindChild("End").position;
                foreach (GameObject go in turnLeftObjs)
                {
                    go.transform.parent = null;
                }
                turnLeftObjs.Clear();
                isStraightRoad = true;
                isLeftRoad = false;
                autoWheelL = null;
                brain.createObj.delayCheckRoadDis = 0f;
            }
            else if (turnLeftObjs.Count < 1)
            {
                if (roadEndPos.z < brain.cameraFollow.transform.position.z + 100)
                {
                    IDIYCreateLeftRoad();
                }
            }
        }

        // Refreshed every call, and the environment follows the pending DIY name.
        curUseRoadName = DIYRoadName;
        InitEnvironment(DIYRoadName);                          ///初始化环境
        EnvironmentLogic(DIYRoadName);
    }

    private void IDIYCreateRightRoad()
    {
        // Draws a new name only when the previous one has been built.
        if (isDIYRandRoad)
        {
            DIYRoadName = SetDIYRoadName();     ///间隔循环重新设置随机的道路名称
            lastRoad = curRoad;
            isDIYRandRoad = false;
        }


        if (!CheckRoadMainObj(DIYRoadName))
        {
            return;
        }

        // Marks the name as used so the next creation draws again.
        isDIYRandRoad = true;
        DIYRightRoadCallBack(roadLists[DIYRoadName]);
    }

    private void IDIYCreateLeftRoad()
    {
        if (isDIYRandRoad)
        {
            // Left-turn counterpart, sharing the retry rule.
            DIYRoadName = SetDIYRoadName();
            lastRoad = curRoad;
            isDIYRandRoad = false;
        }

        if (!CheckRoadMainObj(DIYRoadName))
        {
            return;
        }

        isDIYRandRoad = true;
        DIYLeftRoadCallBack(roadLists[DIYRoadName]);
    }
    #endregion

    #region 编辑单一道路(无限直线)

    /// <summary>
    /// 座位无限直线道路销毁的计时器
    /// </summary>
    private float foreverStraightRoadDestoryTime = 20f;

    /// <summary>
    /// 创建无限直线的道路，当时间到某处生成，前面的道路便销毁
    /// </summary>
    /// <param name="rName">模式名</param>
    public bool CreateForeverStraightRoad(string rName)
    {
        // Returns false without building while there is no car.
        player = brain.carContorl;
        if (player == null)
        {
            return false;
        }

        InitRoadPath();

        bool isRoad = true;
        // In NewBie mode, cleanup is held off until a 20-second countdown, reduced by
        // Time.deltaTime per call, runs out. The countdown never restarts once clamped at zero.
        if (StaticInfo.GameModel == StaticInfo.ModelType.NewBie)
        {
            foreverStraightRoadDestoryTime -= Time.deltaTime;
            if (foreverStraightRoadDestoryTime > 0)
            {
                isRoad = false;
            }

            if (foreverStraightRoadDestoryTime <= 0.0f)
            {
                foreverStraightRoadDestoryTime = 0.0f;
            }
        }

        if (isRoad)
        {
            for (int i = 0; i < roadObjs.Count; i++)
            {
                if (roadObjs[i] == null)
                {
                    Destroy(roadObjs[i]);
                }
                else if (brain.cameraFollow.transform.position.z - roadObjs[i].transform.position.z > 400)
                {
                    Destroy(roadObjs[0]);
                    roadObjs.RemoveAt(0);
                }
            }
        }



        bool isCreate = false;

        // Builds when the anchor is less than 400 units ahead of the camera.
        if (roadEndPos.z < brain.cameraFollow.transform.position.z + 400)
        {
            lastRoad = curRoad;

            // A missing prefab returns false before the environment is updated; the load result is
            // picked up on a later call.
            if (!CheckRoadMainObj(rName)) return false;


            CreateSpecialStraightRoadCarllBack(roadLists[rName]);

            curUseRoadName = rName;


            isCreate = true;
        }

        // InitEnvironment acts only on the very first call, then EnvironmentLogic tracks changes.
        InitEnvironment(rName);                          ///初始化环境

        EnvironmentLogic(rName);


        // True only when a piece was placed during this call.
        if (isCreate) return true;
        return false;

    }

    /// <summary>
    /// No turn handling here: any prefab is placed straight and its End becomes the anchor.
    /// </summary>
    private void CreateSpecialStraightRoadCarllBack(GameObject mainAssets)
    {
        curRoad = Instantiate(mainAssets) as GameObject;
        curRoad.name = mainAssets.name;
        curRoad.transform.position = roadEndPos;
        curRoad.transform.parent = roadParent.transform;

        roadEndPos = curRoad.transform.FindChild("End").position;
        roadObjs.Add(curRoad);
    }

    #endregion


    #region 环境控制
    /// <summary>
    /// 销毁环境
    /// </summary>
    public void DestroyEnvironment()
    {
        // Only drops references. A later ChangetEnvironment would set a null skybox and a null
        // lightmap.
        woodMaterial = null;
        cityMaterial = null;
        bridgeMaterial = null;
        tunnelMaterial = null;
        volcanoMaterial = null;
        glacierMaterial = null;
        desertMaterial = null;
        cauliflowerMaterial = null;
        autodromeMaterial = null;
        stoneForestMaterial = null;
        snowMaterial = null;
        bambooMaterial = null;
        windstorm1Material = null;
        windstorm2Material = null;
        windstorm3Material = null;
        hurricaneMaterial = null;
        hurricane2Material = null;
        mechanicalMaterial = null;
        officeMaterial = null;
        windstorm4Material = null;

        woodText = null;
        cityText = null;
        tunnelText = null;
        bridgelText = null;
        volcanoText = null;
        glacierText = null;
        desertText = null;
        cauliflowerText = null;
        autodromeText = null;
        stoneForestText = null;
        snowText = null;
        bambooText = null;
        windstorm1Text = null;
        windstorm2Text = null;
        windstorm3Text = null;
        hurricaneText = null;
        hurricane2Text = null;
        mechanicalText = null;
        officeText = null;
        windstorm4Text = null;
    }

    /// <summary>
    /// 初始化环境
    /// </summary>
    /// <param name="name">传入道路名称</param>
    void InitEnvironment(string name)
    {
        // The first name applies its environment at once. A name with no case still uses up this
        // one-time initialisation and leaves the environment as it was.
        if (isInitEnvironment)
        {
            environmentRaodName = name;
            isOpenEnvironmentLogic = false;
            // This name-to-environment table is repeated in EnvironmentLogic; a new road name
            // needs a case in both.
            switch (name)
            {
                case "M_S_01":
                    ChangetEnvironment(EnvironmentType.Bamboo);
                    break;
                case "M_S_02":
                    ChangetEnvironment(EnvironmentType.City);
                    break;
                case "M_S_03":
                    ChangetEnvironment(EnvironmentType.Wood);
                    break;
                case "M_S_05":
                    ChangetEnvironment(EnvironmentType.Tunnel);
                    break;
                case "M_S_09":
                    ChangetEnvironment(EnvironmentType.Bridge);
                    break;
                case "M_S_08":
                    ChangetEnvironment(EnvironmentType.Volcano);
                    break;
                case "M_S_011":
                    ChangetEnvironment(EnvironmentType.Glacier);
                    break;
                case "M_S_07":
                    ChangetEnvironment(EnvironmentType.Desert);
                    break;
                case "M_S_012":
                    ChangetEnvironment(EnvironmentType.Cauliflower);
                    break;
                case "M_S_010":
                    ChangetEnvironment(EnvironmentType.Autodrome);
                    break;
                case "M_S_013":
                    ChangetEnvironment(EnvironmentType.StoneForest);
                    break;
                case "M_S_06":
                    ChangetEnvironment(EnvironmentType.Snow);
                    break;
                case "M_S_026":
                    ChangetEnvironment(EnvironmentType.Windstorm1);
                    break;
                case "M_S_027":
                    ChangetEnvironment(EnvironmentType.Windstorm2);
                    break;
                case "M_S_028":
                    ChangetEnvironment(EnvironmentType.Windstorm3);
                    break;
                case "M_S_029":
                    ChangetEnvironment(EnvironmentType.Hurricane);
                    break;
                case "M_S_030":
                    ChangetEnvironment(EnvironmentType.Hurricane2);
                    break;
                case "M_S_020":
                    ChangetEnvironment(EnvironmentType.Office);
                    break;
                case "M_S_031":
                    ChangetEnvironment(EnvironmentType.Mechanical);
                    break;
                case "M_S_032":
                    ChangetEnvironment(EnvironmentType.Windstorm4);
                    break;
            }
            isInitEnvironment = false;
        }
    }

    /// <summary>
    /// 环境的判断
    /// </summary>
    /// <param name="name">传入道路名称</param>
    void EnvironmentLogic(string name)
    {
        // Nothing happens until InitEnvironment has run and a piece exists.
        if (isInitEnvironment) return;
        if (curRoad == null) return;
        if (!isOpenEnvironmentLogic)
        {
            // A new name arms the change 300 units before the current piece's z; with curRoad at z
            // 1200 the switch fires when the car reaches z 900.
            if (environmentRaodName != name)
            {
                environmentRaodName = name;
                environmentDis = curRoad.transform.position.z - 300;       ///减去300米为停止点
                isOpenEnvironmentLogic = true;
            }
        }
        else
        {
            // While a change is armed, newer names are ignored. After it fires, the next differing
            // name arms the next change.
            if (brain.carContorl.transform.position.z >= environmentDis)
            {
                isOpenEnvironmentLogic = false;

                switch (environmentRaodName)
                {
                    case "M_S_01":
                        ChangetEnvironment(EnvironmentType.Bamboo);
                        break;
                    case "M_S_02":
                        ChangetEnvironment(EnvironmentType.City);
                        break;
                    case "M_S_03":
                        ChangetEnvironment(EnvironmentType.Wood);
                        break;
                    case "M_S_05":
                        ChangetEnvironment(EnvironmentType.Tunnel);
                        break;
                    case "M_S_09":
                        ChangetEnvironment(EnvironmentType.Bridge);
                        break;

                    case "M_S_08":
                        ChangetEnvironment(EnvironmentType.Volcano);
                        break;

                    case "M_S_011":
                        ChangetEnvironment(EnvironmentType.Glacier);
                        break;

                    case "M_S_07":
                        ChangetEnvironment(EnvironmentType.Desert);
                        break;
                    case "M_S_012":
                        ChangetEnvironment(EnvironmentType.Cauliflower);
                        break;
                    case "M_S_010":
                        ChangetEnvironment(EnvironmentType.Autodrome);
                        break;
                    case "M_S_013":
                        ChangetEnvironment(EnvironmentType.StoneForest);
                        break;
                    case "M_S_06":
                        ChangetEnvironment(EnvironmentType.Snow);
                        break;
                    case "M_S_026":
                        ChangetEnvironment(EnvironmentType.Windstorm1);
                        break;
                    case "M_S_027":
                        ChangetEnvironment(EnvironmentType.Windstorm2);
                        break;
                    case "M_S_028":
                        ChangetEnvironment(EnvironmentType.Windstorm3);
                        break;
                    case "M_S_029":
                        ChangetEnvironment(EnvironmentType.Hurricane);
                        break;
                    case "M_S_030":
                        ChangetEnvironment(EnvironmentType.Hurricane2);
                        break;
                    case "M_S_020":
                        ChangetEnvironment(EnvironmentType.Office);
                        break;
                    case "M_S_031":
                        ChangetEnvironment(EnvironmentType.Mechanical);
                        break;
                    case "M_S_032":
                        ChangetEnvironment(EnvironmentType.Windstorm4);
                        break;
                }
            }
        }

    }

    /// <summary>
    /// 改变环境
    /// </summary>
    /// <param name="type">环境类型</param>
    void ChangetEnvironment(EnvironmentType type)
    {
        // Each case sets the skybox, the lightmap and the fog color; bloom is set only for the
        // types before Hurricane, so the last five keep the previous bloom values.
        curEnvironmentType = type;

        switch (curEnvironmentType)
        {
            case EnvironmentType.Wood:
            {
                SetBloomAndLensFlares(0.6f, 3, 5.1f);                              ///木头场景参数
                RenderSettings.skybox = woodMaterial;
                LightMapChange(woodText);
                RenderSettings.fogColor = new Color(0.61960787f, 0.5803922f, 0.08627451f, 1);
            }
            break;
            case EnvironmentType.City:
            {
                SetBloomAndLensFlares(0.4f, 2, 5.41f);                            ///城市场景参数
                RenderSettings.skybox = cityMaterial;
                LightMapChange(cityText);
                RenderSettings.fogColor = new Color(0.08235294f, 0.25490198f, 0.5019608f, 1);
            }
            break;
            case EnvironmentType.Tunnel:
            {
                SetBloomAndLensFlares(0.5f, 2, 0.1f);
                RenderSettings.skybox = tunnelMaterial;
                LightMapChange(tunnelText);
                RenderSettings.fogColor = new Color(0.07450981f, 0.2f, 0.44705883f, 1);
            }
            break;
            case EnvironmentType.Bridge:
            {
                SetBloomAndLensFlares(0.45f, 1, 1.2f);
                RenderSettings.skybox = bridgeMaterial;
                LightMapChange(bridgelText);
                RenderSettings.fogColor = new Color(0.3254902f, 0.32941177f, 0.42745098f, 1f);
            }
            break;
            case EnvironmentType.Volcano:
            {
                SetBloomAndLensFlares(0.48f, 1, 0.1f);
                RenderSettings.skybox = volcanoMaterial;
                LightMapChange(volcanoText);
                RenderSettings.fogColor = new Color(0.07450981f, 0.2f, 0.44705883f, 1f);
            }
            break;
            case EnvironmentType.Glacier:
            {
                SetBloomAndLensFlares(0.8f, 2, 0.1f);
                RenderSettings.skybox = glacierMaterial;
                LightMapChange(glacierText);
                RenderSettings.fogColor = new Color(0.11372549f, 0.43137255f, 0.7411765f, 1f);
            }
            break;
            case EnvironmentType.Desert:
            {
                SetBloomAndLensFlares(0.55f, 2, 6.16f);
                RenderSettings.skybox = desertMaterial;
                LightMapChange(desertText);
                RenderSettings.fogColor = new Color(0.5372549f, 0.32156864f, 0.15686275f, 1f);
            }
            break;
            case EnvironmentType.Cauliflower:
            {
                SetBloomAndLensFlares(0.75f, 3, 1.1f);
                RenderSettings.skybox = cauliflowerMaterial;
                LightMapChange(cauliflowerText);
                RenderSettings.fogColor = new Color(0.40392157f, 0.45490196f, 0.07450981f, 1f);
            }
            break;
            case EnvironmentType.Autodrome:
            {
                SetBloomAndLensFlares(0.7f, 2, 3.8f);
                RenderSettings.skybox = autodromeMaterial;
                LightMapChange(autodromeText);
                RenderSettings.fogColor = new Color(0.28627452f, 0.5176471f, 0.72156864f, 1f);
            }
            break;
            case EnvironmentType.StoneForest:
            {
                SetBloomAndLensFlares(0.8f, 1, 3f);
                RenderSettings.skybox = stoneForestMaterial;
                LightMapChange(stoneForestText);
                RenderSettings.fogColor = new Color(0.31764707f, 0.7294118f, 0.627451f, 1f);
            }
            break;
            case EnvironmentType.Snow:
            {
                SetBloomAndLensFlares(0.6f, 3, 5.7f);
                RenderSettings.skybox = snowMaterial;
                LightMapChange(snowText);
                RenderSettings.fogColor = new Color(0.31764707f, 0.4f, 0.45490196f, 1f);
            }
            break;
            case EnvironmentType.Bamboo:
            {
                SetBloomAndLensFlares(0.6f, 2, 0.4f);
                RenderSettings.skybox = bambooMaterial;
                LightMapChange(bambooText);
                RenderSettings.fogColor = new Color(0.0627451f, 0.23921569f, 0.47843137f, 1f);
            }
            break;
            case EnvironmentType.Windstorm1:
            {
                SetBloomAndLensFlares(0.55f, 3, 4.1f);
                RenderSettings.skybox = windstorm1Material;
                LightMapChange(windstorm1Text);
                RenderSettings.fogColor = new Color(0.25490198f, 0.1882353f, 0.3882353f, 1f);
            }
            break;
            case EnvironmentType.Windstorm2:
            {
                SetBloomAndLensFlares(0.4f, 3, 10f);
                RenderSettings.skybox = windstorm2Material;
                LightMapChange(windstorm2Text);
                RenderSettings.fogColor = new Color(0.24313726f, 0.2901961f, 0.34509805f, 1f);
            }
            break;
            case EnvironmentType.Windstorm3:
            {
                SetBloomAndLensFlares(0.4f, 2, 1.5f);
                RenderSettings.skybox = windstorm3Material;
                LightMapChange(windstorm3Text);
                RenderSettings.fogColor = new Color(0.21568628f, 0.27450982f, 0.32941177f, 1f);
            }
            break;
            case EnvironmentType.Hurricane:
            {
                RenderSettings.skybox = hurricaneMaterial;
                LightMapChange(hurricaneText);
                RenderSettings.fogColor = new Color(0.627451f, 0.54509807f, 0.6392157f, 1f);
            }
            break;
            case EnvironmentType.Hurricane2:
            {
                RenderSettings.skybox = hurricane2Material;
                LightMapChange(hurricane2Text);
                RenderSettings.fogColor = new Color(0.38039216f, 0.43137255f, 0.5019608f, 1);
            }
            break;
            case EnvironmentType.Mechanical:
            {
                RenderSettings.skybox = mechanicalMaterial;
                LightMapChange(mechanicalText);
                RenderSettings.fogColor = new Color(0.101960786f, 0.30588236f, 0.5058824f, 1);
            }
            break;
            case EnvironmentType.Office:
            {
                RenderSettings.skybox = officeMaterial;
                LightMapChange(officeText);
                RenderSettings.fogColor = new Color(0.039215688f, 0.105882354f, 0.42745098f, 1);
            }
            break;
            case EnvironmentType.Windstorm4:
            {
                RenderSettings.skybox = windstorm4Material;
                LightMapChange(windstorm4Text);
                RenderSettings.fogColor = new Color(0.050980393f, 0.22745098f, 0.4117647f, 1f);
            }
            break;
        }
    }

    /// <summary>
    /// 按当前环境改变天空盒
    /// </summary>
    void ChangeSkyBox()
    {
        // Reapplies only the skybox for the stored type, leaving lightmap, fog and bloom
        // untouched.
        switch (curEnvironmentType)
        {
            case EnvironmentType.Wood:
                RenderSettings.skybox = woodMaterial;
                break;
            case EnvironmentType.City:
                RenderSettings.skybox = cityMaterial;                          ///城市场景参数
                break;
            case EnvironmentType.Tunnel:
                RenderSettings.skybox = tunnelMaterial;
                break;
            case EnvironmentType.Bridge:
                RenderSettings.skybox = bridgeMaterial;
                break;
            case EnvironmentType.Volcano:
                RenderSettings.skybox = volcanoMaterial;
                break;
            case EnvironmentType.Glacier:
                RenderSettings.skybox = glacierMaterial;
                break;
            case EnvironmentType.Desert:
                RenderSettings.skybox = desertMaterial;
                break;
            case EnvironmentType.Cauliflower:
                RenderSettings.skybox = cauliflowerMaterial;
                break;
            case EnvironmentType.Autodrome:
                RenderSettings.skybox = autodromeMaterial;
                break;
            case EnvironmentType.StoneForest:
                RenderSettings.skybox = stoneForestMaterial;
                break;
            case EnvironmentType.Snow:
                RenderSettings.skybox = snowMaterial;
                break;
            case EnvironmentType.Bamboo:
                RenderSettings.skybox = bambooMaterial;
                break;
            case EnvironmentType.Windstorm1:
                RenderSettings.skybox = windstorm1Material;
                break;
            case EnvironmentType.Windstorm2:
                RenderSettings.skybox = windstorm2Material;
                break;
            case EnvironmentType.Windstorm3:
                RenderSettings.skybox = windstorm3Material;
                break;
            case EnvironmentType.Hurricane:
                RenderSettings.skybox = hurricaneMaterial;
                break;
            case EnvironmentType.Hurricane2:
                RenderSettings.skybox = hurricane2Material;
                break;
            case EnvironmentType.Mechanical:
                RenderSettings.skybox = mechanicalMaterial;
                break;
            case EnvironmentType.Office:
                RenderSettings.skybox = officeMaterial;
                break;
            case EnvironmentType.Windstorm4:
                RenderSettings.skybox = windstorm4Material;
                break;
        }
    }

    /// <summary>
    /// 设置灯的光效贴图
    /// </summary>
    void LightMapChange(Texture2D texts)
    {
        // Replaces the scene's whole lightmap array with a one-entry array holding this texture as
        // its far map.
        LightmapData[] _tempLights = new LightmapData[1];
        LightmapData data = new LightmapData();
        data.lightmapFar = texts;
        _tempLights[0] = data;
        LightmapSettings.lightmaps = _tempLights;
    }

    /// <summary>
    /// 设置光束参数
    /// </summary>
    /// <param name="bloomThreshhold">光束阀值</param>
    /// <param name="bloomBlurIterations">光束扩散范围</param>
    /// <param name="sepBlurSpread">光束局部扩散范围</param>
    void SetBloomAndLensFlares(float bloomThreshhold, int bloomBlurIterations, float sepBlurSpread)
    {
        // Writes directly into the flares component on the follow camera.
        brain.cameraFollow.flares.bloomThreshhold = bloomThreshhold;
        brain.cameraFollow.flares.bloomBlurIterations = bloomBlurIterations;
        brain.cameraFollow.flares.sepBlurSpread = sepBlurSpread;
    }
    #endregion

    #region 生成障碍物Step3  Step5  预制需要加载进来
    public void CreateCommonStep()
    {
        // Once every StepDis entry is used, no more obstacles spawn.
        if (curCreateStepID >= modelCreateMap.StepDis.Length)
        {
            return;
        }

        // A zero distance halts obstacle spawning at this index for good, since the index never
        // advances.
        if (modelCreateMap.StepDis[curCreateStepID] == 0)
        {
            return;
        }
        // With StepDis {50, 120} and moveSpeedS 10 per call, the first obstacle spawns on call 5
        // (sum 50) and the second on call 12 (sum 120); at most one spawns per call.
        curCreateStepDis += brain.carContorl.moveSpeedS;

        if (curCreateStepDis >= modelCreateMap.StepDis[curCreateStepID])
        {
            CreateStep(curCreateStepID);
            curCreateStepID++;
        }

    }



    public void CreateStep(int count)
    {
        // Both obstacle prefabs are loaded through the loader, and the callback builds the
        // obstacle with the count captured by the lambda.
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "M_S_Step3", "M_S_Step5" }, GamePrefabsLoad.LoadPrefabsType.Map, () =>
            {
                GameObject stepObj = null;
                float posx = 0;
                string stepName = modelCreateMap.StepName[count];
                // Step3 lane from StepCreatePos: 0, 1 and 2 give x 0, 3.7 and 7.4; any other value
                // keeps x 0. Step5 always sits at x 0.
                if (stepName.Equals("Step3"))
                {
                    stepObj = Instantiate(GamePrefabsLoad.mapList["M_S_Step3"]) as GameObject;
                    int createIndex = modelCreateMap.StepCreatePos[count];
                    switch (createIndex)
                    {
                        case 0:
                            posx = 0.0f;
                            break;
                        case 1:
                            posx = 3.7f;
                            break;
                        case 2:
                            posx = 7.4f;
                            break;
                    }
                }
                else
                {
                    stepObj = Instantiate(GamePrefabsLoad.mapList["M_S_Step5"]) as GameObject;
                }

                // Placed 180 units ahead of the car's z at the moment the callback runs.
                stepObj.transform.position = new Vector3(posx, 0, brain.carContorl.transform.position.z + 180);
                var temp = stepObj.GetComponent<CreateStep>();
                temp.stepShowCount = modelCreateMap.StepShowCout[count];
                temp.posX = posx;
                temp.brain = brain;
                temp.stepJumpDis = modelCreateMap.StepJumpDis[count];
                // The tip flag is per map, not per step, so it applies to every obstacle of the
                // map.
                if (modelCreateMap.StepIsShowTipUI == 1)
                {
                    temp.SetIsShowTip(true);
                }

                stepObj.transform.parent = roadParent.transform;
            });
    }
    #endregion

    /// <summary>
    /// 销毁道路
    /// </summary>
    public void DestroyAllRoad()
    {
        // Destroys every piece but keeps the list length, leaving null entries behind.
        for (int i = 0; i < roadObjs.Count; i++)
        {
            Destroy(roadObjs[i]);
            roadObjs[i] = null;
        }
    }

    /// <summary>
    /// 取道路名
    /// </summary>
    public string GetRoadName()
    {
        // Returns the name of the most recently added piece, or an empty string when there is no
        // list or it is empty.
        if (roadObjs == null)
        {
            return string.Empty;
        }

        if (roadObjs.Count <= 0)
        {
            return string.Empty;
        }

        return roadObjs[roadObjs.Count - 1].name;
    }

    private bool CheckRoadMainObj(string roadName)
    {
        // A missing prefab starts one asynchronous load and reports false; callers keep their
        // pending name and try again on later calls.
        if (!roadLists.ContainsKey(roadName))
        {
            // While a load is in flight, requests for any other missing name just return false
            // without starting a second load.
            if (isInitRoad)
            {
                isInitRoad = false;
                GamePrefabsLoad.LoadAllPrefabs(this, new string[] { roadName }, GamePrefabsLoad.LoadPrefabsType.Map, () =>
                    {
                        isInitRoad = true;
                        // The key check keeps Add from throwing if the name is already in the
                        // dictionary when the callback runs.
                        if (!roadLists.ContainsKey(roadName))
                        {
                            roadLists.Add(roadName, GamePrefabsLoad.mapList[roadName]);
                        }
                    });
            }
            return false;
        }

        return true;
    }
}
