/*
 * Connects the in-game HUD buttons to the race brain. Start sets the pause sprite for the mode,
 * registers click and press callbacks, hides the two special buttons, makes sure a
 * BossNetWorkStrengthen exists on the root and preloads two prefabs. While a turn button is held,
 * its flag stays set, and FixedUpdate turns the car on every physics step. FixedUpdate also
 * registers this manager with brain.uiControl. The strengthen buttons allow only one request at a
 * time, guarded by _isNetWork, and Process applies the reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGamingBtnManage : MonoBehaviour
{
    /// <summary>
    /// Lives on the root object and sends strengthen requests. It is found or added lazily by
    /// InitBossNetWorkStrengthen.
    /// </summary>
    private BossNetWorkStrengthen bossNetWorkStrengthen;

    public GameObject LeftArrowBtn;
    public GameObject RightArrowBtn;

    public GameObject DanqiBtn;
    public GameObject WeaponBtn;
    public GameObject CameraBtn;
    public GameObject PauseBtn;
    public GameObject FriendHelpBtn;

    public GameObject StrengthenGoldBtn;
    public GameObject StrengthenDiamondBtn;

    public UILabel WeaponCount;
    public UILabel LabSpeed;

    public UICommonBtn BanYueBtn;
    public UICommonBtn ChongCiBtn;
    
    /// <summary>
    /// Set on press and cleared on release or by ResetBtn. FixedUpdate reads it on every step.
    /// </summary>
    private bool isClickTurnL;      //是否按下的标识
    private bool isClickTurnR;
 
    private Brain brain
    {
        get;
        set;
    }

    private string _itemID;

    /// <summary>
    /// Static hook that ManageCallback runs from the turn, nitrogen, weapon and friend-help
    /// handlers.
    /// </summary>
    public static Action TurnBtnNewBieCallback;
    private UICoolTime _chongciCD;

    private AssetbundleCacher tipAssetbundleCacher;
    private AssetbundleCacher springTipAssetbundleCacher;

    /// <summary>
    /// True while no strengthen request is pending. Sending clears it, and the reply handlers set
    /// it again.
    /// </summary>
    private bool _isNetWork = true;

    void Start()
    {
        // In Arena, Hurricane and Boss modes the pause button shows the exit sprite; in every
        // other mode it shows the stop sprite.
        if (StaticInfo.GameModel == StaticInfo.ModelType.Arena ||
            StaticInfo.GameModel == StaticInfo.ModelType.Hurricane ||
            StaticInfo.GameModel == StaticInfo.ModelType.Boss)
        {
            PauseBtn.GetComponentInChildren<UISprite>().spriteName = "Game_tuichu";
        }
        else
        {
            PauseBtn.GetComponentInChildren<UISprite>().spriteName = "Game_stop";
        }

        //添加按钮回调
        BtnCallBack.SetCallBack(PauseBtn, ClickPauseCallback);
        //增加按钮长按
        BtnCallBack.SetOnPressCallBack(LeftArrowBtn, ClickLeftCallback);
        BtnCallBack.SetOnPressCallBack(RightArrowBtn, ClickRightCallback);

        BtnCallBack.SetCallBack(CameraBtn, ClickCameraCallback);
        BtnCallBack.SetCallBack(DanqiBtn, ClickDanqiCallback);
        BtnCallBack.SetCallBack(WeaponBtn, ClickWeaponCallback);
        BtnCallBack.SetCallBack(FriendHelpBtn, ClickFriendHelpCallback);
        BtnCallBack.SetCallBack(StrengthenDiamondBtn, GoldStrengthen);
        BtnCallBack.SetCallBack(StrengthenGoldBtn, DiamondStrengthen);
       
        BanYueBtn.SetCallBack(BanYueCallback);
        ChongCiBtn.SetCallBack(ChongCiCallback);

        ChongCiBtn.SetActive(false);
        BanYueBtn.SetActive(false);

        // Run here so the component already exists before the first strengthen click.
        InitBossNetWorkStrengthen();

        PreLoad();
    }

    void FixedUpdate()
    {
        // The brain is fetched lazily on each step until StaticInfo.brain is available.
        if (brain == null)
        {
            brain = StaticInfo.brain;
        }

        //修复UI控制按钮为空
        if (brain != null)
        {
            //控制按钮单例设置
            if (StaticInfo.brain.uiControl != null && StaticInfo.brain.uiControl.btnManage == null)
            {
                StaticInfo.brain.uiControl.btnManage = this;
            }

            //左打方向盘
            if (isClickTurnL)
            {
                StaticInfo.brain.uiControl.PlayerTurnL();
            }
            //右打方向盘
            if (isClickTurnR)
            {
                StaticInfo.brain.uiControl.PlayerTurnR();
            }
        }
    }

    void OnDestroy()
    {
        tipAssetbundleCacher = null;
        springTipAssetbundleCacher = null;
    }

    private void PreLoad()
    {
        // Each cacher is filled only when its prefab load completes, and it stays null until then.
        UIPrefabManager.share.LoadPrefabsAtOnce(new string[] {"BallonTipContainer"}, (obj, args) =>
        {
            tipAssetbundleCacher = UIPrefabManager.share.GetAssetbundleCacher("BallonTipContainer");
        });

        UIPrefabManager.share.LoadPrefabsAtOnce(new string[] { "SpringTip" }, (obj, args) =>
        {
            springTipAssetbundleCacher = UIPrefabManager.share.GetAssetbundleCacher("SpringTip");
        });

    }

    private void InitBossNetWorkStrengthen()
    {
        if (bossNetWorkStrengthen == null)
        {
            // Reuses the component on the root if one is there, and otherwise adds one.
            bossNetWorkStrengthen = transform.root.GetComponent<BossNetWorkStrengthen>();
            if (bossNetWorkStrengthen == null)
            {
                bossNetWorkStrengthen = transform.root.gameObject.AddComponent<BossNetWorkStrengthen>(); //登录奖励获取网络
            }
        }
    }

    public void ClickPauseCallback(GameObject obj)
    {
        // Pausing is ignored before operation starts, after the game ends, while the car is in the
        // Die status, or when the game is already paused.
        if (!StaticInfo.IsBeginOperationStatus || !StaticInfo.brain.isOperationGame) //没开始 不能按摆暂停
        {
            return;
        }

        if (StaticInfo.brain.isGameEnd)
        {
            return;
        }

        if (StaticInfo.brain.carContorl.carStatus.curStatus == (int)CarStatus.status.Die) //碎掉了  感谢游戏
        {
            return;
        }

        if (!StaticInfo.IsPauseGame)
        {
            StaticInfo.brain.uiLogic.PauseGame(true);
        }
    }

    public void ClickCameraCallback(GameObject obj)
    {
        StaticInfo.brain.uiControl.ChangeCamera();
        SetCameraBtnLab();
    }

    public void SetCameraBtnLab()
    {
        // The label is one-based: camera type 0 shows "1".
        CameraBtn.GetComponentInChildren<UILabel>().text = (StaticInfo.CameraType + 1).ToString();
    }

    public void ClickLeftCallback(GameObject go, bool state)
    {
        if (StaticInfo.brain == null)
        {
            return;
        }

        // The newbie hook runs before the isNewTip check, so the tutorial sees the press even when
        // turning is blocked.
        ManageCallback();
        if (InGameNewTip.isNewTip)
        {
            return;
        }
        if (state)
        {
            isClickTurnL = true;
        }
        else
        {

            isClickTurnL = false;
            // On release the flag clears and uiControl is told through SkipPressTurn.
            StaticInfo.brain.uiControl.SkipPressTurn();
        }
    }

    public void ClickRightCallback(GameObject go, bool state)
    {
        if (StaticInfo.brain == null)
        {
            return;
        }

        ManageCallback();
        if (InGameNewTip.isNewTip)
        {
            return;
        }
        if (state)
        {
            isClickTurnR = true;
        }
        else
        {
            isClickTurnR = false;
            StaticInfo.brain.uiControl.SkipPressTurn();
        }
    }

    public void ClickDanqiCallback(GameObject obj)
    {
        ManageCallback();
        // The null checks use the cached brain, while the call goes through StaticInfo.brain.
        if (brain != null && brain.uiControl != null)
        {
            StaticInfo.brain.uiControl.PlayerOpenNitrogen();
        }
    }

    public void ClickWeaponCallback(GameObject obj)
    {
        ManageCallback();
        if (brain != null && brain.uiControl != null)
        {
            StaticInfo.brain.uiControl.FireWeapon();
        }
    }

    public void ClickFriendHelpCallback(GameObject obj)
    {
        ManageCallback();
        if (brain != null && brain.uiControl != null)
        {
            StaticInfo.brain.changeCarFuntion.OpenChangeCar();
        }
    }

    public void GoldStrengthen(GameObject obj)
    {
        // A second click is ignored while a request is pending.
        if (!_isNetWork)
        {
            return;
        }
        _isNetWork = false;

        // Item "1" leads Process to BuyProperty_1; any other id leads to BuyProperty_2.
        _itemID = "1";
        NetWorkStrengthen();
    }

    public void DiamondStrengthen(GameObject obj)
    {
        if (!_isNetWork)
        {
            return;
        }
        _isNetWork = false;

        _itemID = "2";
        NetWorkStrengthen();
    }

    public void BanYueCallback(GameObject obj)
    {
    }

    public void ChongCiCallback(GameObject obj)
    {
        (StaticInfo.brain.gamePattern as ChallengePattern).StarDeathRacing();
    }

    private void NetWorkStrengthen()
    {
        InitBossNetWorkStrengthen();
        // Process receives the reply to this request.
        bossNetWorkStrengthen.BossRequestStrengthen(_itemID, Process);
    }

    /// <summary>
    /// Reply handler keyed by command. For the boss strengthen command, result 0 applies the bought
    /// property and shows a success balloon, any other result opens the boss tool window, and both
    /// cases allow a new request.
    /// </summary>
    private void CallBack(short cmd, object obj)
    {
        if (cmd == CMD.CMD_BOSSSTRENGTHEN)
        {
            Debug.LogError("boss强化回来!");
            HResult hResult = obj as HResult;
            if (hResult.result == 0)
            {
                if (_itemID == "1")
                {
                    (StaticInfo.brain.gamePattern as BossPattern).BuyProperty_1();
                }
                else
                {
                    (StaticInfo.brain.gamePattern as BossPattern).BuyProperty_2();
                }

                BalloonTipContainer _tip = new BalloonTipContainer(GameObject.Find("AnchorCenter"));
                _tip.CloseBoxCollider();
                _tip.OpenOneTip("强化成功");
            }
            else
            {
                CommonConfirm.ShowWindowForBossTool(hResult.result, GameObject.Find("AnchorCenter"));
            }
            _isNetWork = true;
        }
    }

    /// <summary>
    /// Passing active false hides the label, but the text is still updated.
    /// </summary>
    public void SetWeaponCount(int count, bool active = true)
    {
        WeaponCount.text = count.ToString();
        WeaponCount.gameObject.SetActive(active);
        
    }

    public void SetSpeed(int speed)
    {
        LabSpeed.text = speed.ToString();
    }

    private void ManageCallback()
    {
        if (TurnBtnNewBieCallback != null)
        {
            TurnBtnNewBieCallback();
        }
    }

    public void ResetBtn()
    {
        isClickTurnL = false;
        isClickTurnR = false;
    }

    /// <summary>
    /// A result of 0 means success. The property bought depends on _itemID, and hResult.text is
    /// read as a hurt buff amount. A success or failure tip is shown, and _isNetWork is reset in
    /// both branches.
    /// </summary>
    public void Process(object data)
    {
        HResult hResult = data as HResult;
        if (hResult.result == 0) //成功
        {
            if (_itemID == "1")
            {
                (StaticInfo.brain.gamePattern as BossPattern).BuyProperty_1();
            }
            else
            {
                (StaticInfo.brain.gamePattern as BossPattern).BuyProperty_2();
            }

            string stata = hResult.text;
            try
            {
                // If the text is not a number, the exception is swallowed: no buff is added, but
                // the success tip still shows.
                float result = float.Parse(stata);
                (StaticInfo.brain.gamePattern as BossPattern).AddHurtBuff(result, true);
            }
            catch (Exception)
            {
            }

            GameObject AnchorCenter = GameObject.Find("AnchorCenter");
            List<string> _stringList = new List<string>();
            _stringList.Add("强化成功");
            NetWorkTool.AddCommonTip(AnchorCenter, _stringList);
        }
        else
        {
            GameObject AnchorCenter = GameObject.Find("AnchorCenter");
            List<string> _stringList = new List<string>();
            _stringList.Add("强化失败");
            NetWorkTool.AddCommonTip(AnchorCenter, _stringList);
        }
        _isNetWork = true;
    }
}
