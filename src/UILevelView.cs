/*
 * Runs the level select screen. Awake registers network handlers and publishes the instance. Start
 * loads four effect bundles asynchronously, and each load sets one bit of _levelPrefabndex; once
 * all four are in, the effects are instantiated and a friend info request is sent. Inits, called
 * from other scripts, runs Init to derive the current and newest stage, page and chapter in
 * LevelConfig and to set up the item container, map and top bar. Init also flags which effect
 * sequence Update plays. Update waits for the effects, then either places the current-level effect
 * directly or first plays the opening animation.
 */
using System;
using UnityEngine;

public class UILevelView : MonoBehaviour
{
    public UILabel LabLevelName;
    public UILabel LabIntroduce;
    public GameObject ItemContainer;
    public GameObject BottomBarAnchor;
    public GameObject TopBarAnchor;
    public GameObject WindownAnchor;
    public GameObject Camera;
    public GameObject LevelEffCamera;
    public UIBottomBar UIBottomBar;
    public UIMap M_Map;
    public GameObject OpenLevelEff;
    public GameObject CurOpenLevelEff;
    public GameObject OpenLineEff;
    public GameObject BossLevelEff;
    public UILabel LabStarValue;
    [HideInInspector]
    public int EffIndex;
    [HideInInspector]
    public GameObject LevelEff;

    private LevelItemContainer _itemContainer;
    /// <summary>
    /// Set by Init when a new level has just opened. While it is true, Update plays the opening
    /// effect and then reveals the line and level effects.
    /// </summary>
    private bool _isOpenNewLevel;
    /// <summary>
    /// A one-shot request for Update to place the effects without the opening animation.
    /// </summary>
    private bool _isNoUpdate;
    private Animation _effAnim;
    private CommonCover _cover;
    /// <summary>
    /// Position of the newest stage inside its chapter, set by InitEff. For a non-negative stage it
    /// equals NewStage modulo 8.
    /// </summary>
    private int _lineIndex;
    private GameObject _topObj;
    /// <summary>
    /// Bit mask of the loaded effect bundles, using bits 1, 2, 4 and 8 for GK_01 to GK_04. It is
    /// compared with UISkipScript.NumCount(4) to tell when loading is complete.
    /// </summary>
    private int _levelPrefabndex;

    static public UILevelView Instance;

    #region MonoBehaviour callbacks

    private void Awake()
    {
        // Registers the network handlers before any request is made; OnDestroy unregisters them.
        NetWorkLevel.DefaultCenter().NetWorkRegister();
        Instance = this;
    }
    private void Start()
    {
        UIPrefabManager.share.LoadEffect("E_UI2_GK_01", (senderx, ex) => {
            // Bits are OR-ed in, so the callbacks can arrive in any order and a repeated callback
            // leaves the mask unchanged.
            _levelPrefabndex |= 1;
            LoadLevelPrefabCallback(_levelPrefabndex);
        });
        UIPrefabManager.share.LoadEffect("E_UI2_GK_02", (senderx, ex) => {
            _levelPrefabndex |= 2;
            LoadLevelPrefabCallback(_levelPrefabndex);
        });
        UIPrefabManager.share.LoadEffect("E_UI2_GK_03", (senderx, ex) => {
            _levelPrefabndex |= 4;
            LoadLevelPrefabCallback(_levelPrefabndex);
        });
        UIPrefabManager.share.LoadEffect("E_UI2_GK_04", (senderx, ex) => {
            _levelPrefabndex |= 8;
            LoadLevelPrefabCallback(_levelPrefabndex);
        });
    }

    private void OnDestroy()
    {
        NetWorkLevel.DefaultCenter().NetWorkUnregister();
    }

    /// <summary>
    /// Runs after each bundle loads, but acts only once the mask matches the complete value. It
    /// then instantiates the four effects under LevelEffCamera at their scales and sends the friend
    /// info request.
    /// </summary>
    private void LoadLevelPrefabCallback(int status)
    {
        if (_levelPrefabndex == UISkipScript.NumCount(4))
        {
            OpenLevelEff = UITool.CreatGameObjectAssetBundle("E_UI2_GK_01", LevelEffCamera, new Vector3(0.9f, 0.9f, 0.9f), Vector3.zero);
            CurOpenLevelEff = UITool.CreatGameObjectAssetBundle("E_UI2_GK_03", LevelEffCamera, new Vector3(0.7f, 0.7f, 0.7f), Vector3.zero);
            OpenLineEff = UITool.CreatGameObjectAssetBundle("E_UI2_GK_02", LevelEffCamera, new Vector3(0.8f, 0.8f, 0.8f), Vector3.zero);
            BossLevelEff = UITool.CreatGameObjectAssetBundle("E_UI2_GK_04", LevelEffCamera, new Vector3(0.8f, 0.8f, 0.8f), Vector3.zero);

            // Sends request 164, with LevelDataHandler.SetFriendInfo as the handler.
            NetWorkSussecc(null);
        }
    }

    private void Update()
    {
        // Nothing below runs until all four effects exist, because every branch uses them.
        if (_levelPrefabndex != UISkipScript.NumCount(4))
            return;

        if (_isNoUpdate)
        {
            _isNoUpdate = false;
            InitEff();
            // The level and line effects are shown only when the displayed page is the one that
            // holds the newest stage.
            if (LevelConfig.NewPager == LevelConfig.CurPager)
            {
                LevelEff.SetActive(true);
                OpenLineEff.SetActive(true);
            }
            MainLineTaskStatic.Callback();
        }
        // First step of the opening sequence. While OpenLevelEff is inactive, it is attached to
        // the item before the newest stage, shown, and its Animation is kept.
        if (_isOpenNewLevel && !OpenLevelEff.activeSelf)
        {
            InitEff();
            // For example, a _lineIndex of 5 attaches the effect to item 4, while a _lineIndex of
            // 0 stays on item 0.
            int index = _lineIndex - 1 < 0 ? _lineIndex : _lineIndex - 1;
            OpenLevelEff.transform.parent = _itemContainer.GetNewLevel(index).gameObject.transform;
            OpenLevelEff.transform.localPosition = Vector3.one;
            OpenLevelEff.SetActive(true);
            _effAnim = OpenLevelEff.GetComponent<Animation>();
        }
        // When the animation stops, the opening effect is hidden and the line and level effects
        // are shown. The cover is then closed; _cover is always set here, because _isOpenNewLevel
        // only becomes true in the Init branch that creates it.
        if (_isOpenNewLevel && !_effAnim.isPlaying)
        {
            _isOpenNewLevel = false;
            OpenLevelEff.SetActive(false);
            OpenLineEff.SetActive(true);
            LevelEff.SetActive(true);
            _cover.Close();
            MainLineTaskStatic.Callback();
        }

        // Consumes the refresh flag and sends the friend info request again.
        if (LevelConfig.IsRefreshLevel)
        {
            LevelConfig.IsRefreshLevel = false;
            NetWorkSussecc(null);
        }
    }

    #endregion

    #region MyRegion

    /// <summary>
    /// Four stages make a page and two pages make a chapter. For example, stage 13 gives page 3 (13
    /// / 4) and chapter 1 (3 &gt;&gt; 1).
    /// </summary>
    private void Init()
    {
        _isOpenNewLevel = false;
        bool isCover = false;

        // This branch runs when the previous scene is neither Gaming nor the current scene type.
        // NewStage is then recomputed from the level data.
        if (UISkipScript.LastSceneType != UISkipScript.Type.Gaming
            && UISkipScript.LastSceneType != UISkipScript.curSceneType)
        {
            LevelConfig.NewStage = LevelDataHandler.GetNewStageIndex();
            LevelConfig.NewPager = LevelConfig.NewStage / 4;
            LevelConfig.NewChapter = LevelConfig.NewPager >> 1;
            if (LevelConfig.IsMainTask)
            {
                LevelConfig.IsMainTask = false;
                // A main-task entry keeps CurStage only if that stage is open; otherwise the view
                // jumps to the newest stage.
                if (LevelDataHandler.Data.StageDic[LevelConfig.CurStage].IsOpen)
                {
                    LevelConfig.CurPager = LevelConfig.CurStage / 4;
                    LevelConfig.CurChapter = LevelConfig.CurPager >> 1;
                }
                else
                {
                    LevelConfig.CurStage = LevelConfig.NewStage;
                    LevelConfig.CurPager = LevelConfig.NewPager;
                    LevelConfig.CurChapter = LevelConfig.NewChapter;
                }
            }
            else if (LevelConfig.CurStage == -1)
            {
                // A CurStage of -1 is replaced by the newest stage.
                LevelConfig.CurStage = LevelConfig.NewStage;
                LevelConfig.CurPager = LevelConfig.NewPager;
                LevelConfig.CurChapter = LevelConfig.NewChapter;
            }
            _isNoUpdate = true;
        }
        else
        {
            // Coming from gameplay or the same scene, NewStage is kept as it is and only its page
            // and chapter are derived again.
            LevelConfig.NewPager = LevelConfig.NewStage / 4;
            LevelConfig.NewChapter = LevelConfig.NewPager >> 1;

            if (LevelConfig.IsMainTask)
            {
                LevelConfig.IsMainTask = false;
                LevelConfig.CurStage = LevelConfig.NewStage;
                LevelConfig.CurPager = LevelConfig.NewPager;
                LevelConfig.CurChapter = LevelConfig.NewChapter;
            }

            // When a new level has opened, the view covers the window and jumps to that level's
            // page. Update later plays the opening effect and closes the cover.
            if (LevelDataHandler.IsOpenNew)
            {
                LevelDataHandler.IsOpenNew = false;
                LevelConfig.CurPager = LevelConfig.NewPager;
                LevelConfig.CurChapter = LevelConfig.NewChapter;
                isCover = true;
                _cover = new CommonCover(GameObject.Find("WindownAnchorAndStretch"));
                _cover.Open(2000, 2000, 0.01f, 45);
            }
            else
            {
                _isNoUpdate = true;
            }
        }

        LabStarValue.text = StaticInfo.Setting.pn.star.ToString();
        // A stage state of 1 selects the boss effect; any other state selects the ordinary
        // current-level effect.
        LevelEff = LevelDataHandler.Data.StageDic[LevelConfig.NewStage].State == 1 ? BossLevelEff : CurOpenLevelEff;
        // The container and bottom bar are built on the first Init only. Later calls reuse them
        // and just refresh the item info.
        if(_itemContainer == null)
        {
            _itemContainer = new LevelItemContainer(ItemContainer);
            UIBottomBar.Init(UISkipScript.Type.Level);
        }
        _isOpenNewLevel = isCover;
        _itemContainer.SetItemInfo();
		M_Map.Init(_itemContainer, LabLevelName, LabIntroduce);

        // The top message bar is created once, under TopBarAnchor, and reused on later calls.
        if(_topObj == null)
        {
            _topObj = Instantiate(UISkipScript.TopMessage) as GameObject;
            _topObj.SetActive(true);
            _topObj.name = "TopMessage";
            _topObj.transform.parent = TopBarAnchor.transform;
            _topObj.transform.localScale = Vector3.one;
            _topObj.transform.FindChild("Script/TopMessageControl").gameObject.AddComponent<TopMessageControl>();

            TopMessageControl.camera = Camera;
        }

        if (StaticInfo.playerguideManage != null)
        {
            if (StaticInfo.playerguideManage.arrows != null)
            {
                Destroy(StaticInfo.playerguideManage.arrows);
            }
            // Invoke with zero delay defers checkguide instead of calling it inline.
            Invoke("checkguide", 0);
        }

        //---------主界面显玩家升级时显示的界面
        PlayerUIOpenManage.CheckUI();

        // Consumes IsAgain. It sends request 97 for the current stage's ID, and
        // NetWorkSuccessDoing opens the level info panel when the reply arrives.
        if (LevelDataHandler.IsAgain)
        {
            LevelDataHandler.IsAgain = false;
            NetWorkLevel.DefaultCenter().LevelID = LevelDataHandler.Data.StageDic[LevelConfig.CurStage].ID;
            NetWorkLevel.DefaultCenter().NetWorkingNew(97, NetWorkSuccessDoing);
        }
    }

    private void NetWorkSussecc(object data)
    {
        NetWorkLevel.DefaultCenter().NetWorkingNew(164, LevelDataHandler.SetFriendInfo);
    }
    //----------------新手引导结构体
    private void checkguide()
    {
        StaticInfo.playerguideManage.CheckGuide();
    }

    /// <summary>
    /// Shows the line and level effects when isActive is true and hides them when it is false. The
    /// container line at _lineIndex gets the opposite state. UIMap passes whether the displayed
    /// page is the newest one.
    /// </summary>
    public void SetEffLine(bool isActive)
    {
        _itemContainer.SetLineActive(_lineIndex, !isActive);
        OpenLineEff.SetActive(isActive);
        LevelEff.SetActive(isActive);
    }

    /// <summary>
    /// Moves the current stage, page and chapter to the newest ones. It then re-inits the first
    /// item with the chapter's first stage index; chapter 2, for example, gives 16.
    /// </summary>
    public void RefreshLevel()
    {
        LevelConfig.NewStage = LevelDataHandler.GetNewStageIndex();
        LevelConfig.NewPager = LevelConfig.NewStage / 4;
        LevelConfig.NewChapter = LevelConfig.NewPager >> 1;
        LevelConfig.CurStage = LevelConfig.NewStage;
        LevelConfig.CurPager = LevelConfig.NewPager;
        LevelConfig.CurChapter = LevelConfig.NewChapter;
        _itemContainer.GetNewLevel(0).Init(LevelConfig.CurChapter * 8);
        // The old effect is hidden before LevelEff is reassigned, so switching between the boss
        // and normal effects leaves nothing stale on screen.
        LevelEff.SetActive(false);
        LevelEff = LevelDataHandler.Data.StageDic[LevelConfig.NewStage].State == 1 ? BossLevelEff : CurOpenLevelEff;
        InitEff();
        LevelEff.SetActive(true);
        OpenLineEff.SetActive(true);
        SetEffLine(true);
        LabStarValue.text = StaticInfo.Setting.pn.star.ToString();
    }

    private void InitEff()
    {
        // For example, NewStage 13 in chapter 1 gives a _lineIndex of 5 and an EffIndex of 3.
        _lineIndex = LevelConfig.NewStage - LevelConfig.NewChapter * 8;
        EffIndex = LevelConfig.NewPager;
        _itemContainer.SetLineActive(_lineIndex, false);

        LevelEff.transform.parent = _itemContainer.GetNewLevel(_lineIndex).gameObject.transform;
        // The boss effect sits 13 units above its item; the normal effect sits at the item's
        // origin.
        LevelEff.transform.localPosition = LevelEff == BossLevelEff ? new Vector3(0, 13, 0) : Vector3.zero;
        OpenLineEff.transform.parent = _itemContainer.GetNewLevel(_lineIndex).gameObject.transform;
        // Even stages get the line effect flipped and placed at y -60. Odd stages get it unrotated
        // at y 63.
        if (LevelConfig.NewStage % 2 == 0)
        {
            OpenLineEff.transform.localRotation = Quaternion.Euler(0,180, 180);
            OpenLineEff.transform.localPosition = new Vector3(-185,-60, 0);
        }
        else
        {
            OpenLineEff.transform.localRotation = Quaternion.identity;
            OpenLineEff.transform.localPosition = new Vector3(-185,63, 0);
        }
    }

    /// <summary>
    /// Loads the three panel prefabs together, then creates LevelInfo under WindownAnchor. A
    /// non-negative MainJumpDiff is used once and then reset to -1.
    /// </summary>
    private static void NetWorkSuccessDoing(object data)
    {
        string[] ss = { "LevelInfo", "LevelReward", "SwitchLevelTypeBtn" };
        UIPrefabManager.share.LoadPrefabsAtOnce(ss, (senderx3, ex3) => {
            UILevelInfo uilevelInfo = UITool.CreatGameObjectAssetBundle<UILevelInfo>("LevelInfo", GameObject.Find("WindownAnchor"), new Vector3(0, 40, 0));
            if (LevelConfig.MainJumpDiff >= 0)
            {
                uilevelInfo.MainJumpInit(LevelConfig.CurStage, LevelConfig.MainJumpDiff);
                LevelConfig.MainJumpDiff = -1;
            }
            else
            {
                uilevelInfo.Init(LevelConfig.CurStage);
            }
        });
    }
    #endregion

    /// <summary>
    /// Static entry point for other scripts. It does nothing until a view has run Awake.
    /// </summary>
    public static void Inits()
    {
        if (Instance != null)
        {
            Instance.Init();
        }
    }
}
