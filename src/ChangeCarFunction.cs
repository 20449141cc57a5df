/*
 * Swaps the player's car for a helper car built from challenge-help data, and later swaps it back,
 * easing the camera across each swap. OpenChangeCar starts a summon after checking the game,
 * pattern and car state. ChangeCar captures the outgoing car's position, lane, speeds and camera
 * gap and enters In. FixedUpdate eases a camera target forward; IngChangeCar moves every brain,
 * camera and ranking reference to the incoming car, and EndChangeCar swaps the two role fields and
 * returns to Wait. The assistance countdown or ResetChangeCar triggers the swap back.
 * InitFriendCar must build the helper before the first running FixedUpdate copies it in.
 */
using UnityEngine;

public class ChangeCarFunction : MonoBehaviour
{
    /// <summary>
    /// Cleared by Init after it copies the two car properties into the role fields, so that copy
    /// happens once.
    /// </summary>
    public bool isInit = true;
    #region 缓存变量
    /// <summary>
    /// myCarControl is the car driving or leaving and changeCarControl the one waiting.
    /// EndChangeCar swaps them after every swap.
    /// </summary>
    private CarControl myCarControl;
    private CarControl changeCarControl;
    /// <summary>
    /// Easing factor for the camera target. It restarts at 1 for each swap and drops by 0.03 per
    /// step to a floor of 0.8.
    /// </summary>
    private float interpolation = 1;
    private Vector3 tempCarPos;// 临时车位置
    private int tempCarWheelID;
    private float tempCarMoveSpeed;
    private float tempCarSpeed;

    private float movePosZ;// 缓冲过程重赋值位移构造用
    /// <summary>
    /// Camera-to-car z gap captured when a swap starts. The Out state ends once the incoming car
    /// regains it.
    /// </summary>
    private float CamAndCarDis;
    #endregion
    //自己车
    public CarControl carControl { get; set; }
    //求助车
    public CarControl friendCarControl { get; set; }
    private ChangeState curChangeState;
    //队员切入状态
    public enum ChangeState
    {
        In, Out, Wait
    }

    private void Start()
    {
        curChangeState = ChangeState.Wait;

        // Only the first help entry of the challenge config is used. Its num caps the number of
        // summons, and its assistantTime sets how long each one lasts.
        challengeHelp = StaticInfo.MyChallengeConfig.challengeHelp[0];
        showFriendNum = challengeHelp.num;

        isUseFriendCar = false;
    }

    public Brain brian { get; set; }

    public ChallengePattern cPattern { get; set; }

    private ChallengeHelp challengeHelp;
    private int showFriendNum;

    private float showFrendTime;

    private void Init()
    {
        if (isInit) {
            myCarControl = carControl;
            changeCarControl = friendCarControl;

            isInit = false;
        }
    }

    private void Update()
    {
    }

    public CameraFollow cFollow { get; set; }

    private bool isCloseChange;

    private void FixedUpdate()
    {
        // While the game is not operating or is paused, nothing advances, so a swap or a drop-in
        // freezes partway.
        if (!brian.isOperationGame || !StaticInfo.IsBeginOperationStatus)
        {
            return;
        }
        if (StaticInfo.IsPauseGame) {
            return;
        }

        // Init expects carControl and friendCarControl to be set already.
        Init();
        //友方车，进入时处理登场逻辑
        ComeOnFriendCarLogic();
        switch (curChangeState) {
            //切入
            case ChangeState.In:
                // Example: 1 → 0.97 → … → 0.82, and the seventh step gives 0.79, clamped to 0.8.
                // From then on the target moves at 80% of the captured per-step speed.
                interpolation -= 0.03f;
                if (interpolation <= 0.8f) {
                    interpolation = 0.8f;
                }
                movePosZ += tempCarMoveSpeed * interpolation;
                tempCarPos = new Vector3(tempCarPos.x, tempCarPos.y, movePosZ);
                // The outgoing car counts as gone once its z is less than 5 ahead of the camera.
                if (myCarControl.transform.position.z < cFollow.transform.position.z + 5) {
                    IngChangeCar(myCarControl, changeCarControl);
                }
                cFollow.ChangeCarCamera(tempCarPos);
                break;
            //切出
            case ChangeState.Out:
                interpolation -= 0.03f;
                if (interpolation <= 0.8f) {
                    interpolation = 0.8f;
                }
                movePosZ += tempCarMoveSpeed * interpolation;
                tempCarPos = new Vector3(tempCarPos.x, tempCarPos.y, movePosZ);
                // IngChangeCar raised tempCarSpeed to at least 110, and the incoming car is held
                // at that speed until it reaches the captured gap.
                changeCarControl.speed = tempCarSpeed;
                if (changeCarControl.transform.position.z >= cFollow.transform.position.z + CamAndCarDis) {
                    EndChangeCar(myCarControl, changeCarControl);
                }
                cFollow.ChangeCarCamera(tempCarPos);
                break;
            case ChangeState.Wait:
                break;
            default:
                break;
        }
        // When the assistance time runs out, the helper is swapped back only if CheckSpecialRoad
        // and IsSureFriendCar allow it. A refusal from either re-arms a 0.2 s retry.
        if (isUseFriendCar) {
            if (showFrendTime>0) {
                showFrendTime -= Time.deltaTime;
                if (showFrendTime<=0) {
                    // Because && short-circuits, IsSureFriendCar and its side effects run only
                    // when CheckSpecialRoad allows the swap.
                    if (!CheckSpecialRoad() && IsSureFriendCar()) {
                        ChangeCar();
                        isUseFriendCar = false;
                        isCloseChange = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// True from a summon until the countdown swaps back or EndChangeCar lands on the own car.
    /// </summary>
    public bool isUseFriendCar { get; set; }

    /// <summary>
    /// Distance summed across CheckSpecialRoad calls while an auto-wheel section exists. It resets
    /// to 0 whenever it falls outside the delay window.
    /// </summary>
    public float delayCheckRoadDis { get; set; }

    /// <summary>
    /// 检测是否需要延迟检测结果
    /// </summary>
    /// <returns></returns>
    private bool CheckSpecialRoad()
    {
        // Example with moveSpeedS 300 per check: 300 and 600 fall in [220, 900) and delay by 0.2
        // s, while 900 falls outside, resets to 0 and lets the swap go. With moveSpeedS below 220,
        // the first check already lets it through.
        if (brian.createRoad.autoWheelL != null || brian.createRoad.autoWheelR != null)
        {
            delayCheckRoadDis += carControl.moveSpeedS;
            if (delayCheckRoadDis>=220&&delayCheckRoadDis<900)
            {
                showFrendTime = 0.2f;
                return true;
            }
        }
        delayCheckRoadDis = 0;
        return false;
    }

    /// <summary>
    /// 启用车辆切入
    /// </summary>
    public void OpenChangeCar()
    {
        if (!StaticInfo.IsBeginOperationStatus || !StaticInfo.brain.isOperationGame) {
            return;
        }
        if (StaticInfo.IsPauseGame) {
            return;
        }

        // A summon is refused in the first 2 seconds, while a helper is active, while a swap runs,
        // during a random event other than Common, when no summons remain, or while the own car is
        // in a QTE, wheel, jump, arms or airplane state.
        if (StaticInfo.GameTime < 2) {
            return;
        }
        if (isUseFriendCar) {
            return;
        }

        if (curChangeState != ChangeState.Wait) {
            return;
        }
        if (cPattern != null&&cPattern.curRandomEvent!=ChallengePattern.RandomEventType.Common) {
            return;
        }

        if (showFriendNum <= 0) {
            return;
        }
        if (carControl.isInQTE || carControl.isWheelL || carControl.isWheelR || carControl.curJumpStatus != CarControl.JumpStatus.Common
            || carControl.IsCarArms || carControl.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait) {
            return;
        }
        ((EndlessPlay)brian.carContorl.gamelog).friend_join = 1;

        //开车逻辑
        carControl.challengeData.AddUseFriendScore();

        //隐藏邀请按钮
        brian.uiLogic.infoUIManage.fireBtn2Parent.SetActive(false);

        // The summon is counted before ChangeCar. isCloseChange lets ResetChangeCar swap back
        // once, unless the assistance time has already swapped back.
        showFriendNum--;

        // The checks above include every condition ChangeCar tests, so the swap always starts
        // here.
        ChangeCar();

        showFrendTime = challengeHelp.assistantTime;

        isUseFriendCar = true;
        isCloseChange = true;
    }

    public void ResetChangeCar()
    {
        // A refusal from IsSureFriendCar also sets showFrendTime to 0.2, which cuts any remaining
        // assistance time to a 0.2 s retry.
        if (isCloseChange&&IsSureFriendCar()) {
            ChangeCar();
            isCloseChange = false;
        }
    }

    /// <summary>
    /// 执行切换车辆
    /// </summary>
    private void ChangeCar()
    {
        if (carControl.isInQTE || carControl.isWheelL || carControl.isWheelR || carControl.curJumpStatus != CarControl.JumpStatus.Common)
        {
            return;
        }

        // Captures the state of the leaving car before it is told to change. These values drive
        // the placement, easing and speed of the In and Out states.
        tempCarPos = myCarControl.transform.position;
        tempCarWheelID = myCarControl.wheelID;

        movePosZ = tempCarPos.z; // 重赋值缓冲过程平滑处理中位移构造缓动
        tempCarMoveSpeed = myCarControl.moveSpeedS;

        tempCarSpeed = myCarControl.speed;
        //当前摄像机与车的位置
        CamAndCarDis = myCarControl.transform.position.z - cFollow.transform.position.z;

        myCarControl.ChangeCar();
        myCarControl.CloseAcceleration();

        // Restarting at 1 and setting In makes the next FixedUpdate begin easing from the captured
        // position.
        interpolation = 1;

        curChangeState = ChangeState.In;

    }

    private void IngChangeCar(CarControl mayCar, CarControl friendCar)
    {
        // The outgoing car is hidden and reset first, and then every reference held by the brain
        // and both camera fields moves to the incoming car.
        mayCar.gameObject.SetActive(false);
        mayCar.ResetChangeCar();
        curChangeState = ChangeState.Out;

        friendCar.gameObject.SetActive(true);
        //替换小车信息
        brian.carContorl = friendCar;
        brian.cameraFollow.carControl = friendCar;
        cFollow.carControl = friendCar;
        cFollow.playerContorl = friendCar.gameObject;
        friendCar.wheelID = mayCar.wheelID;

        // The incoming car enters at the camera's z, in the outgoing lane's x read from its own
        // wheelPosX, so tempCarWheelID must be a valid index into that array.
        friendCar.transform.position = new Vector3(friendCar.wheelPosX[tempCarWheelID], tempCarPos.y, cFollow.transform.position.z);
        // Example: a captured speed of 80 becomes 110, while 150 is kept. The Out state reuses
        // this value on every step.
        if (tempCarSpeed <= 110f)
        {
            tempCarSpeed = 110f;
        }
        friendCar.speed = tempCarSpeed;
        friendCar.isOpenDecelerate = false;
        friendCar.isChangeCar = true;

        mayCar.CallDestroyWeapon();
        friendCar.CallDestroyWeapon();

        // Only the helper gets full HP and the drop-in from height 3. Swapping back to the own car
        // keeps its current HP.
        if (friendCar.Equals(friendCarControl))
        {
            friendCar.carHp = friendCar.carMaxHp;
            InitComeOnFriendCar(new Vector3(friendCar.wheelPosX[tempCarWheelID], 3, cFollow.transform.position.z));
        }

        friendCar.SetWeaponReserve(1);

        // Entries equal to the outgoing car are replaced in place, so list order and ranking
        // positions stay the same.
        for (int i = 0; i < brian.rankingCarList.Count; i++)
        {
            if (brian.rankingCarList[i].Equals(mayCar.carRanking)) {
                brian.rankingCarList[i] = friendCar.carRanking;
            }
        }
        for (int i = 0; i < brian.carLists.Count; i++)
        {
            if (brian.carLists[i].Equals(mayCar)) {
                brian.carLists[i] = friendCar;
            }
        }
        if (brian.carLitterMapSpeed != null && brian.carLitterMapSpeed.Length > 0) {
            brian.carLitterMapSpeed[0] = friendCar;
        }


    }

    private void EndChangeCar(CarControl mayCar, CarControl friendCar)
    {
        // Landing on the own car ends the helper period even if the countdown had not run out.
        friendCar.ResetChangeCar();
        if (friendCar.Equals(carControl)) {
            isUseFriendCar = false;
        }

        // After this, myCarControl is the driving car and changeCarControl the one that left,
        // ready for the reverse swap.
        myCarControl = friendCar;
        changeCarControl = mayCar;

        interpolation = 1;

        curChangeState = ChangeState.Wait;
    }

    /// <summary>
    /// 明确求助车不受其他攻击效果影响
    /// </summary>
    /// <returns></returns>
    private bool IsSureFriendCar()
    {
        // Checks the brain's current car, which is the helper while it drives. Armed time is ended
        // at once, and every refusal schedules a 0.2 s retry.
        CarControl myCarCon = StaticInfo.brain.carContorl;
        if (myCarCon.IsCarArms) {
            myCarCon.ArmsTimeZero();
            showFrendTime = 0.2f;
            return false;
        }
        if (myCarCon.curJumpStatus != CarControl.JumpStatus.Common) {
            showFrendTime = 0.2f;
            return false;
        }
        if (myCarCon.curJumpAirplaneType != CarControl.JumpAirplaneType.Wait) {
            showFrendTime = 0.2f;
            return false;
        }
        return true;
    }

    #region 友方车，进入时效果
    private float hightComeOnCar;
    private bool isComeOnFriendCarLogic;
    private float comeOnFinishTime;
    private float hightComeOnSpeed;
    private void InitComeOnFriendCar(Vector3 pos)
    {
        friendCarControl.transform.position = pos;

        hightComeOnCar = pos.y;
        isComeOnFriendCarLogic = true;
        // The drop speed is height / time / 33. Example: from height 3 over 1, that is about 0.091
        // per step, so landing at y 0 takes 33 steps.
        comeOnFinishTime = 1;

        //入场动画
        friendCarControl.carAnimator.PlayChallageChangeCar();


        //计算每次下落量
        hightComeOnSpeed = hightComeOnCar / comeOnFinishTime / 33f;
    }

    private void ComeOnFriendCarLogic()
    {
        if (isComeOnFriendCarLogic)
        {
            // Only y changes; x and z are read back each step. Landing means reaching the outgoing
            // car's captured y, after which super status and the stabilize animation start.
            hightComeOnCar -= hightComeOnSpeed;
            Vector3 tempPos = friendCarControl.transform.position;
            //下落值小于，0  取值0，表示着地
            if (hightComeOnCar <= tempCarPos.y) {
                hightComeOnCar = tempCarPos.y;
                isComeOnFriendCarLogic = false;
                //下落完成，开启无敌
                friendCarControl.OpenSuperStatus(true, 5, 2);

                //播放非变身动画
                friendCarControl.carAnimator.PlayCarStabilize();
            }
            //设置当前下落值
            friendCarControl.transform.position = new Vector3(tempPos.x, hightComeOnCar, tempPos.z);
        }
    }

    #endregion

    #region 友方车辆创建
    public void InitFriendCar(Brain b)
    {
        IFirendCar(b);
    }

    /// <summary>
    /// 创建求助队友将车辆
    /// </summary>
    private void IFirendCar(Brain b)
    {
        // Builds the helper from StaticInfo.ChallengeHelpInfo on the first AI car prefab. It is
        // typed as Player so player-only logic applies to it, and it stays inactive until
        // IngChangeCar enables it. brian and cFollow must be set before this runs.
        UserBaseInfo userBaseInfo = StaticInfo.ChallengeHelpInfo;

        CarControl carConterl = null;

        GameObject obj = null;
        obj = UIPrefabManager.share.Create(b.AINpcCarName[0]);

        carConterl = obj.GetComponent<CarControl>();
        carConterl.GetCarRelyOnScript();
        carConterl.acceleration = userBaseInfo.userPcar.currentAcc;
        carConterl.maxSpeed = userBaseInfo.userPcar.currentSpeed;
        carConterl.carMaxHp = userBaseInfo.userPcar.currentHP;
        carConterl.wheelSpeed = userBaseInfo.userPcar.Controllability;
        carConterl.def = userBaseInfo.userPcar.currentDefense;
        carConterl.carSkinID = userBaseInfo.userPcar.CarSkinID;


        carConterl.brain = brian;
        carConterl.cFollow = cFollow;
        carConterl.carEffect.SpeedLines = cFollow.SpeedLines;
        // Example: a Controllability of 100 becomes a wheelSpeed of 2.
        carConterl.wheelSpeed /= 50.0f;

        obj.name = "PlayerControl";
        carConterl.carType = CarControl.CarType.Player;
        carConterl.groundHigh = 0;

        carConterl.isSurnResurgence = true;

        // Five lanes 3.7 apart; during a swap, the own car's wheelID picks from this array.
        carConterl.wheelPosX = new float[] { -7.4f, -3.7f, 0, 3.7f, 7.4f };
        carConterl.transform.position = new Vector3(0, 0, 0);

        carConterl.carRanking = new CarRanking();
        //排名名字
        carConterl.carRanking.carName = "大佬";
        carConterl.carRanking.carControl = carConterl;

        if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)
        {
            carConterl.challengeData = new CarChallengeData(StaticInfo.brain);
            carConterl.challengeData.cPattern = (ChallengePattern)brian.gamePattern;
        }

        carConterl.carSkinID = userBaseInfo.userPcar.CarSkinID;


        carConterl.Init();
        //装备装饰者
        if (userBaseInfo.userGirl != null)
        {
            carConterl.InitEquipGirl(new CarGirlProperty(userBaseInfo.userGirl));
        }
        carConterl.InitWeaponProperty(userBaseInfo.userWeapon);
        //装备卡牌

        if (userBaseInfo.userCards != null)
        {
            carConterl.InitCardProperty(new CarCardProperty(userBaseInfo.userCards));
        }
        else
        {
            carConterl.InitCardProperty(null);
        }

        carConterl.gameObject.SetActive(false);
        friendCarControl = carConterl;
    }
    #endregion

}
