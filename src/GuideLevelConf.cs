/*
 * Drives a scripted tutorial level in two phases. First, a camera state machine (CameraFeature)
 * moves a temporary anchor object and the player's car along the road, then hands over to
 * dialogues; it ticks only after the intro text animation calls AnimationCallback. Second, after
 * FinishStory starts the game, LevelConditionsLogic walks the guide manager's conditions in order.
 * It uses the distance accumulated in checkGuideDis to spawn objects, steer the car to a lane and
 * trigger guide checks, and MoveCarLogic carries out the steering.
 */
using UnityEngine;
using System.Collections;

// 是一个动画层，拿来做引导的
public class GuideLevelConf : MonoBehaviour
{
    /// <summary>
    /// Static gate read in FixedUpdate: while it is false, the condition and steering logic run;
    /// FinishStory sets it false.
    /// </summary>
    public static bool IsCameraFeature = false;

    private CarControl carControl;


    /// <summary>
    /// Intro states in the order the code moves through them: InitHighSpeed, HighSpeeding,
    /// InitShowCar, ShowCaring, ReturnCamera, Wait, FinishStory, WaitNextStory, Stop. InitShowNpc
    /// leads to ShowNpcing and then OneByOne. Each Init* state switches on at once, so
    /// CameraFeatureLogic never runs with one.
    /// </summary>
    public enum CameraFeature
    {
        Wait = 0,
        InitHighSpeed,
        HighSpeeding,
        InitShowCar,
        ShowCaring,
        ReturnCamera,
        InitShowNpc,
        ShowNpcing,
        FinishStory,
        WaitNextStory,
        OneByOne,
        Stop
    }

    public Brain brain { get; set; }
    public CreateSceneObject createObj { get; set; }
    public UIGameBeginTaskTip taskForm { get; set; }

    /// <summary>
    /// Stays false until AnimationCallback; until then FixedUpdate returns early, so the intro
    /// stays frozen in HighSpeeding.
    /// </summary>
    private bool isFinishStory { get; set; }

    /// <summary>
    /// One-shot flags for the current condition, set together when it is entered: spawn its
    /// objects, apply its lane lock, run its guide check. Each clears itself once its action is
    /// done.
    /// </summary>
    private bool isCreateGuideObj = false;
    private bool isLockBtnMove = false;
    private bool isCheckGuide = false;

    /// <summary>
    /// Grows by carControl.moveSpeedS each unpaused physics step and is reset to 0 only in
    /// FinishStory, so every condition distance is measured from the same start.
    /// </summary>
    private float checkGuideDis;

    // 这个玩家关卡引导管理器非常宏观，串联的 小引导
    private PlayerGuideManage_mainTask guideManage;

    private GuideLevelConditoons[] levelConditions;

    // 关卡条件 ID号
    private int levelConditionsID;

    public LevelAnimationConfig levelAnmationConfig { get; private set; }


    /// <summary>
    /// guideManage must be set before its conditions and animation config are read, and
    /// ChangeCameraFeature(InitHighSpeed) needs levelAnmationConfig, createObj and nbPattern
    /// already assigned.
    /// </summary>
    public void Init(Brain brain, NewBiePattern nbPattern)
    {
        this.brain = brain;
        this.createObj = brain.createObj;

        this.nbPattern = nbPattern;

        this.isFinishStory = false;

        // 玩家引导管理
        this.guideManage = StaticInfo.playerguideManage;
        StaticInfo.GuideStep += "1";

        // 检查并上报 
        guideManage.CheckGuide();

        // 关卡条件
        this.levelConditions = guideManage.LevelConditions;
        this.levelAnmationConfig = guideManage.levelAnmationConfig;
        this.levelConditionsID = 0;

        StaticInfo.GuideStep += "1";

        // The label loads asynchronously; its ListTextAlpha plays the configured text and is given
        // AnimationCallback, which lets FixedUpdate start the intro.
        NetWorkTool.LoadPrefab("Label", GameObject.Find("GuidePanel"), (GameObject go) =>
        {
            go.AddComponent<ListTextAlpha>().Init(
            levelAnmationConfig.anmationText,
            levelAnmationConfig.anmationSpeed,
            AnimationCallback );
        });

        ChangeCameraFeature(GuideLevelConf.CameraFeature.InitHighSpeed);

        // 检查并上报
        guideManage.CheckGuide();
    }


    private void Start()
    {

    }

    // 动画结束回调
    public void AnimationCallback()
    {
        isFinishStory = true;
        StaticInfo.IsPauseGame = false;
    }

    /// <summary>
    /// Hides the timer, task tip, HP and nitrogen bar, and the camera and pause buttons.
    /// </summary>
    private void SetShieldUI()
    {
        brain.uiLogic.infoUIManage.OpenTime(false);
        brain.uiLogic.infoUIManage.MyGamingBegin.SetInActiveTask();
        brain.uiLogic.infoUIManage.HpAndNitrogen.gameObject.SetActive(false);
        brain.uiLogic.infoUIManage.cameraBtn.gameObject.SetActive(false);
        brain.uiLogic.infoUIManage.pauseBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// The car reference is re-read every step. While the game is paused, the condition and
    /// steering logic still run but checkGuideDis does not grow.
    /// </summary>
    private void FixedUpdate()
    {
		carControl = brain.carContorl;

        if (carControl == null) 
        {
            return;
        }

        if (!isFinishStory)
        {
            return;
        }

        CameraFeatureLogic();

        if (!IsCameraFeature)
        {
            LevelConditionsLogic();
            MoveCarLogic();
            if (StaticInfo.IsPauseGame)
            {
                return;
            }
            checkGuideDis += carControl.moveSpeedS;
        }
    }

    /// <summary>
    /// Example: condition 0 has NextDis 100 and condition 1 has NextDis 250. The step where
    /// checkGuideDis reaches 100 sets the three flags and moves to condition 1. The next step
    /// spawns condition 1's objects and applies its lock and check rules, and moving on to
    /// condition 2 waits for 250 in total.
    /// </summary>
    private void LevelConditionsLogic()
    {
        if (levelConditionsID >= levelConditions.Length)
        {
            return;
        }
        GuideLevelConditoons temp = levelConditions[levelConditionsID];

        if (isCreateGuideObj)
        {
            // 创建物体
            if (temp.ShowObjectPos != null)
            {
                // Objects spawn 180 units ahead of the car, one per lane id in ShowObjectPos;
                // ShowObject selects what to spawn, and values without a case spawn nothing.
                float z = carControl.transform.position.z + 180;
                for (int i = 0; i < temp.ShowObjectPos.Length; i++)
                {
                    int wheelId = temp.ShowObjectPos[i];

                    switch (temp.ShowObject)
                    {
                        case 1:
                            brain.CreateGoods("NitrogenbottleProp", wheelId, z);
                            break;
                        case 2:
                            brain.CreateGoods ("HpProp", wheelId, z);
                            break;
                        case 3:
                            brain.CreateGoods("MoneyProp", wheelId, z);
				            break;
                        case 4:
                            brain.CreateGoods("GoldHeapProp", wheelId, z);
				            break;
                        case 5:
                            brain.CreateGoods("BigNitrogenbottleProp", wheelId, z);
				            break;
                        case 6:
                            brain.CreateGoods("GemBlueProp", wheelId, z);
				            break;
                        case 7:
                            brain.CreateGoods("DebrisProp", wheelId, z);
				            break;
                        case 8:
                            brain.CreateGoods("WreckageProp", wheelId, z);
				            break;
                        case 9:
				            break;
                        case 10:
				            brain.CreateCanPickUpWeapon(wheelId, z);
				            break;
                        case 11:
                            brain.CreateNpc("NpcContorl_PTC", 100, wheelId, z);
				            break;
                        case 12:
                            brain.CreateNpc("NpcContorl_Bus", 100, wheelId, z);
				            break;
                        case 13:
                            brain.CreateNpc("NpcContorl_Police", 100, wheelId, z);
				            break;
                        case 14:
                            brain.CreateNpc("NpcContorl_Mafia", 5, wheelId, z);
				            break;
                        case 15:
                            brain.CreateNpc("NpcContorl_FCD", 100, wheelId, z);
				            break;
                        case 16:
                            brain.CreateNpc("NpcContorl_Coach", 100, wheelId, z);
				            break;
                        case 17:
				            brain.CreateAcceleratingRibbon(wheelId, z);
				            break;
                        case 18:
				            brain.CreateDecelerationStrip(wheelId, z);
				            break;
                        case 19:
				            brain.CreateSlope(0, wheelId, z);
				            break;
                        case 20:
				            brain.CreateSlope(1, wheelId, z);
				            break;
                        case 21:
				            brain.CreateBigForklift(wheelId, z);
				            break;
                        case 22:
				            brain.CreateBarrier(0, wheelId, z);
				            break;
                        case 23:
                            break;
                        case 24:
                            brain.CreateNpc("NpcContorl_JHJYC", 7, wheelId, z);
				            break;
                        case 25:
				            break;
                        case 26:
				            break;
                        case 27:
                            break;
                    }
                }

                // Type 23 builds a guide plane once after the loop rather than per lane, and only
                // when ShowObjectPos is not null.
                if (temp.ShowObject == 23)
                {
                    brain.createObj.GuideGamePlane(200);
                }
            }
            isCreateGuideObj = false;
        }

        // Re-evaluated every step, so the current condition keeps overriding scene object
        // generation: IsCreateObj 0 turns it on and any other value turns it off.
        if (temp.IsCreateObj == 0)
        {
            createObj.isCreateSceneObj = true;
        }
        else
        {
            createObj.isCreateSceneObj = false;
        }

        if (isLockBtnMove)
        {
            // IsLockBtn 1 waits until checkGuideDis reaches lockBtnDis, then steers to movePos.
            // Any other value releases a lock at once. The flag stays set while waiting.
            if (temp.IsLockBtn == 1)
            {
                if (checkGuideDis >= (temp.lockBtnDis))
                {
                    ConstraintMoveCar(temp.movePos);
                    isLockBtnMove = false;
                }
            }
            else
            {
                ClearMoveCar();
                isLockBtnMove = false;
            }
        }

        if (isCheckGuide)
        {
            if (temp.CheckGuideDis == -1)
            {
                isCheckGuide = false;
            }
            else if (checkGuideDis >= (temp.CheckGuideDis))
            {
                guideManage.CheckGuide();
                isCheckGuide = false;
            }
        }

        // Advancing here arms the flags for the next condition. After the last one, the early
        // return above stops all condition logic, including the IsCreateObj override.
        if (checkGuideDis >= (temp.NextDis))
        {
            isCreateGuideObj = true;
            isLockBtnMove = true;
            isCheckGuide = true;
            levelConditionsID++;
        }
    }

    /// <summary>
    /// Locks the car's buttons and picks a direction from its lane: 0 (left) when wheelID is above
    /// the target, 1 (right) when below, 2 when already there. Example: wheelID 3 and target 1
    /// gives 0, so MoveCarLogic calls WheelLeft each step until wheelID is 1.
    /// </summary>
    public void ConstraintMoveCar(int wheelID)
    {
        carControl.isLockBtn = true;
        moveCarWheelID = wheelID;
        if (carControl.wheelID > wheelID)
        {
            moveCarDir = 0;
        }
        else if (carControl.wheelID < wheelID)
        {
            moveCarDir = 1;
        }
        else
        {
            moveCarDir = 2;
        }

        isConstraintMoveCar = true;
    }

    private IEnumerator IOpenConstraintMoveCar()
    {
        yield return new WaitForSeconds(0.2f);
        isConstraintMoveCar = true;
    }

    /// <summary>
    /// Acts only on a locked car: unlocks it and cancels any steering in progress.
    /// </summary>
    public void ClearMoveCar()
    {
        // 如果车子被锁定了
        if (carControl.isLockBtn)
        {
            // 解锁
            carControl.isLockBtn = false;
            isConstraintMoveCar = false;
        }
    }

    private bool isLockMoveCar = false;
    private bool isConstraintMoveCar = false;
    private int moveCarWheelID = 0;
    private int moveCarDir;

    /// <summary>
    /// Direction 2 ends the constraint at once, and reaching the target lane ends it too. The
    /// buttons stay locked after arrival; in this class only ClearMoveCar and the ShowNpcing
    /// dialogue callback clear isLockBtn.
    /// </summary>
    private void MoveCarLogic()
    {
        if (isLockMoveCar)
        {
            return;
        }

        if (carControl == null)
        {
            return;
        }

		if (isConstraintMoveCar)
        {
            // 向左
            if (moveCarDir == 0)
            {
                carControl.WheelLeft();
            }
            // 向右
            else if (moveCarDir == 1)
            {
                carControl.WheelRight();
            }
            // 不移动
            else if (moveCarDir == 2)
            {
                carControl.continuousPressWheel = false;
                isConstraintMoveCar = false;
            }

            // 如果移动到指定的目标车轮ID处，停止左右移动
			if (carControl.wheelID == moveCarWheelID)
            {
                carControl.continuousPressWheel = false;
                isConstraintMoveCar = false;
            }
        }    
    }

    public CameraFeature curCameraFeature { get; private set; }

    private GameObject cameraFeatureObj;
    private float cameraMoveTime;
    private float carMoveTime;
    private float dialogueFactoryTime;


    NewBiePattern nbPattern;

    private void ChangeCameraFeature(CameraFeature feature)
    {
        curCameraFeature = feature;

        switch (curCameraFeature)
        {
            case CameraFeature.Wait:
                break;
            case CameraFeature.InitHighSpeed:
                createObj.isCreateSceneObj = false;
                nbPattern.CarActive(false);
                nbPattern.NpcActive(false);
                
                // Turns off scene object creation and hides car and NPC. Then creates the anchor
                // at the origin and parents the follow camera to it, so moving the anchor moves
                // the view.
                cameraFeatureObj = Instantiate(Resources.Load("Game/GuideCameraFeature")) as GameObject;
                cameraFeatureObj.name = "GuideCameraFeature";
                cameraFeatureObj.transform.position = Vector3.zero;
                brain.cameraFollow.InitGuideCameraConfig(levelAnmationConfig.moveCameraID, cameraFeatureObj);
                
                cameraMoveTime = levelAnmationConfig.cameraMoveTime;
                brain.cameraFollow.transform.parent = cameraFeatureObj.transform;
                ChangeCameraFeature(CameraFeature.HighSpeeding);
                break;
            case CameraFeature.HighSpeeding:
                break;
            case CameraFeature.InitShowCar:
                nbPattern.CarActive(true);
                brain.cameraFollow.playerContorl = null;
                // The car is placed 15 units behind the anchor, and cameraFollow's playerContorl
                // is cleared so the anchor keeps steering the view.
                nbPattern.GetCarContorl().transform.position = cameraFeatureObj.transform.position + new Vector3(0, 0, -15f);
                carMoveTime = levelAnmationConfig.carMoveTime;
                ChangeCameraFeature(CameraFeature.ShowCaring);
                break;
            case CameraFeature.ShowCaring:
                break;

            case CameraFeature.ReturnCamera:
				brain.cameraFollow.InitGuideCameraConfig(levelAnmationConfig.moveCameraReturnID);
                brain.cameraFollow.transform.parent = cameraFeatureObj.transform;
                dialogueFactoryTime = 2.5f;
                break;
            case CameraFeature.InitShowNpc:
                // Opens dialogue "2001". Its callback unpauses the game, places the NPC at ground
                // height 10 units behind the car in z and calls nbPattern.InitShowNpc.
                NewbieTool.CreateDialogueFactory("2001", DialogueStatic.GameState.gameSucceed, () =>
                {
                    StaticInfo.IsPauseGame = false;
                    nbPattern.NpcActive(true);
                    nbPattern.GetAiNpcContorl().transform.position = new Vector3(nbPattern.GetAiNpcContorl().transform.position.x, 0, nbPattern.GetCarContorl().transform.position.z - 10);
                    nbPattern.InitShowNpc();
                }, true, "NewbiePoint");
                ChangeCameraFeature(CameraFeature.ShowNpcing);
                break;
            case CameraFeature.ShowNpcing:
                break;
            case CameraFeature.FinishStory:
                break;
            case CameraFeature.WaitNextStory:
                break;
            case CameraFeature.OneByOne:
                nbPattern.SetNpcMaxSpeed();
                createObj.isCreateSceneObj = true;
                break;
            case CameraFeature.Stop:
                break;
        }
    }

	/// <summary>
	/// Translate moves a fixed amount per physics step. At Unity's default 0.02 s step, a
	/// cameraSpeed of 1 covers 50 units per second. The timers count down by Time.deltaTime, which
	/// is the physics step inside FixedUpdate.
	/// </summary>
	private  void CameraFeatureLogic()
    {
        switch (curCameraFeature)
        {
            case CameraFeature.Wait:
                cameraFeatureObj.transform.Translate(Vector3.forward * levelAnmationConfig.carSpeed);
                nbPattern.GetCarContorl().transform.Translate(Vector3.forward * levelAnmationConfig.carSpeed);
                break;
            case CameraFeature.InitHighSpeed:
                break;

            case CameraFeature.HighSpeeding:
                // When the timer runs out, the state switches to ShowCaring, but the rest of this
                // case still runs for this step.
                cameraMoveTime -= Time.deltaTime;
                if (cameraMoveTime <= 0)
                {
                    ChangeCameraFeature(CameraFeature.InitShowCar);
                }

                cameraFeatureObj.transform.Translate(Vector3.forward * levelAnmationConfig.cameraSpeed);
                nbPattern.CarActive(true);
                nbPattern.GetCarContorl().transform.position = cameraFeatureObj.transform.position + new Vector3(0, 0, -15f);
                break;
            case CameraFeature.InitShowCar:
                break;
            case CameraFeature.ShowCaring:
                // Until the car catches up with the anchor, the anchor keeps cameraSpeed and the
                // timer is held. Once the car is level or ahead, the anchor drops to carSpeed and
                // carMoveTime counts down.
                if (nbPattern.GetCarContorl().transform.position.z >= cameraFeatureObj.transform.position.z)
                {
                    carMoveTime -= Time.deltaTime;
                    if (carMoveTime <= 0)
                    {
                        ChangeCameraFeature(CameraFeature.ReturnCamera);
                    }
                    cameraFeatureObj.transform.Translate(Vector3.forward * levelAnmationConfig.carSpeed);
                }
                else
                {
                    cameraFeatureObj.transform.Translate(Vector3.forward * levelAnmationConfig.cameraSpeed);
                }
                nbPattern.GetCarContorl().transform.Translate(Vector3.forward * levelAnmationConfig.carSpeed);
                break;
            case CameraFeature.ReturnCamera:
                cameraFeatureObj.transform.Translate(Vector3.forward * levelAnmationConfig.carSpeed);
                nbPattern.GetCarContorl().transform.Translate(Vector3.forward * levelAnmationConfig.carSpeed);
                dialogueFactoryTime -= Time.deltaTime;
                // After 2.5 s the state goes to Wait, where car and anchor keep driving at
                // carSpeed until the pre-game dialogue callback moves on to FinishStory.
                if (dialogueFactoryTime <= 0)
                {
                    ChangeCameraFeature(CameraFeature.Wait);
                    NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameFront, () =>
                    {
                        ChangeCameraFeature(CameraFeature.FinishStory);
                    }, false, "NewbiePoint");
                }
                break;

                
            // Arms the first condition's flags with distance reset to 0, gives the camera back to
            // the car, starts the game and removes the anchor. The next step passes through
            // WaitNextStory to Stop, after which only MoveConfigCamera runs here.
            case CameraFeature.FinishStory:
                isCreateGuideObj = true;
                isLockBtnMove = true;
                isCheckGuide = true;
                checkGuideDis = 0;

                brain.uiLogic.infoUIManage.GamingMove.Play();
                brain.cameraFollow.playerContorl = nbPattern.GetCarContorl();
                nbPattern.SetCarSpeed();
                nbPattern.BeginGame();
                nbPattern.isCreateEditRoad= true;
			    brain.cameraFollow.gameObject.transform.parent = null; 
                
                Destroy(cameraFeatureObj);
                cameraFeatureObj = null;

                IsCameraFeature = false;
                ChangeCameraFeature(CameraFeature.WaitNextStory);
                break;
            case CameraFeature.InitShowNpc:
                break;
            case CameraFeature.ShowNpcing:
                // isCreateDialogueOneByOne makes this fire once: when the NPC reaches the car's z,
                // the failure-state dialogue opens. Its callback releases the car, resets its turn
                // flags, disarms the condition flags and switches to OneByOne.
                if (isCreateDialogueOneByOne)
                {
                    if (nbPattern.GetAiNpcContorl().transform.position.z >= nbPattern.GetCarContorl().transform.position.z)
                    {
                        isCreateDialogueOneByOne = false;
                        NewbieTool.CreateDialogueFactory(StaticInfo.SelectLevelIndex.ToString(), DialogueStatic.GameState.gameFailure, () =>
                        {
                            brain.carContorl.isLockBtn = false;
                            StaticInfo.IsPauseGame = false;
                            brain.carContorl.continuousPressWheel = false;
                            brain.carContorl.isTurnR = false;
                            brain.carContorl.isTurnL = false;
                            brain.carContorl.isReplyR = true;
                            brain.carContorl.isReplyL = true;
                            isCreateGuideObj = false;
                            isLockBtnMove = false;
                            isCheckGuide = false;
                            ChangeCameraFeature(CameraFeature.OneByOne);
                        }, true, "NewbiePoint");
                    }
                }
                break;
            case CameraFeature.WaitNextStory:
                ChangeCameraFeature(CameraFeature.Stop);
                break;
            case CameraFeature.OneByOne:
                break;

        }
        brain.cameraFollow.MoveConfigCamera();
    }

    private bool isCreateDialogueOneByOne = true;
}
