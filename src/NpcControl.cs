/*
 * Drives every non-player car on top of CarControl, including AI racers (CarType.AINPC) and the
 * Special and ArmsNpc kinds. Start sets up the HP bar, skin, weapons, starting speed and title
 * bonuses. FixedUpdate then runs each physics tick: it checks the pause and countdown gates,
 * updates the car's subsystems and HP bar, and then either counts down to respawn or runs one
 * movement step. That step is chosen from the isInSWheel, isInTortuous, isWheelL and isWheelR
 * flags, which are shared with CarControl. Lane changes, waypoint turns and jump landings are
 * handled by helper methods that read and write those inherited flags, and NpcDodge asks for lane
 * changes through CollideWheelLeft and CollideWheelRight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NpcControl : CarControl
{
	/// <summary>
	/// Names the movement mode for one tick; FixedUpdate picks it from the inherited flags with the
	/// priority InSWheel, then InTortuous, WheelL, WheelR, and Common.
	/// </summary>
	private enum State
	{
		InSWheel,
		InTortuous,
		WheelL,
		WheelR,
		Common,
	}
	
	public NPCSpecial npcSpecial;	//NPC特技
	public int NpcSignID;
    /// <summary>
    /// Hidden while the car is on an S-bend or a waypoint turn and when it dies; shown again when
    /// the S-bend or turn finishes.
    /// </summary>
    public GameObject slope;
    /// <summary>
    /// Front sensor that CheckAIExist reads and OpenDodge arms; may be null, and both methods then
    /// do nothing.
    /// </summary>
    public NpcDodge frontNpcDodge;
	
	public NpcChangeSkin npcSkin;

	/// <summary>
	/// When set, it is shown only while a non-AINPC car is within 80 units of the player car, and
	/// it is hidden on death.
	/// </summary>
	private GameObject curShowTargetEffect;			// 是否出现目标敌方
	public GameObject npcWeaponMountPoint;			//npc武器挂载点
	

	#region 转弯WayPoint
	/// <summary>
	/// Lane index that WheelRAndL writes back into wheelID once a turn has run past its last
	/// waypoint.
	/// </summary>
	public int turnSaveWheelID { get; set; }
	/// <summary>
	/// Replaced with wayPointSP.sequence on every WheelL or WheelR tick; curWayPointID indexes into
	/// it and moves forward as each point is reached.
	/// </summary>
	public List<Vector3> wayPoints { get; set; }
	public int curWayPointID { get; set; }
	/// <summary>采用Spline插值路径替代原有Waypoint类型外挂Prefab
	/// </summary>
	public SplinePath wayPointSP { get; set; }
	#endregion

	public bool IsOnlyAIBarrier { get;set; }
	public int thiefCount { get; set; }

	public int colliderCount { get; set; }				//有多少辆车对应发生碰撞

	public string aiNpcName { get; set; }		//专门为AINPC创建的名字，防止出现处理其他事项时发生报错
	public int npcType { get; set; }
	
	public List<NpcAttack> npcAttack { get; set; }		//只用于ClearCarLogic逻辑
	/// <summary>
	/// When true, Resurgence returns at once, so a dead car stays dead and is never destroyed
	/// there.
	/// </summary>
	public bool isNotResurgence { get; set; }			//是否有复活机制
	
	public CarEffect.RuneType runeTypeEffect { get; set; }//符文效果的类型	

	private State curState;
    /// <summary>
    /// Last HP ratio sent to the bar, so setXueValue is called only when the ratio changes.
    /// </summary>
    private float lastCarHp = 0;

	/// <summary>
	/// AI racers get a named HP bar, their skin (after which the skin component is destroyed), no
	/// drift-rider collider, and up to three weapons. Other NPCs start at full or 80% speed, change
	/// skin and get a common HP bar. Both kinds then reset their path state and add title bonuses
	/// to HP, top speed, acceleration and the nitrogen boosts.
	/// </summary>
	private void Start()
	{
		hpMountPoint = transform.FindChild ("HpMountPoint").gameObject;
        if (carType == CarType.AINPC)
        {
			CreateAiNpcHp();

        	//更换皮肤
        	if(aiNpcSkin != null)
			{
        		aiNpcSkin.ChangeSkin(carSkinID);
        		Destroy(aiNpcSkin);
				aiNpcSkin = null;
        	}	

			//销毁漂移人物碰撞体防止出现出现车体在公路边界里出不来的情况
			if(carSkin != null)
			{
				Destroy(carSkin);
				carSkin = null;
			}

			//暴风赛和新手赛不为AI添加武器
			weaponMaxReserve = 3;	//将AI可携带武器上限设为3个
			// Hurricane and NewBie races give AI racers no weapons; every other mode fills the
			// reserve and shows the model that matches curShowType.
			switch (StaticInfo.GameModel)
			{
				case StaticInfo.ModelType.Hurricane:
				case StaticInfo.ModelType.NewBie:
					break;
				default:
					//AI充值武器
					AddWeaponReserve();

					//显示武器模型
					if(carWeaponProperty != null)
					{
						switch(carWeaponProperty.curShowType)
						{
							case CarWeaponProperty.ShowType.GatlingGun:
								createWeapon.PullGatlingGun();
								break;
							case CarWeaponProperty.ShowType.GuidedMissile:
								createWeapon.PullGuidedMissile();
								break;
							case CarWeaponProperty.ShowType.LaserGun:
								createWeapon.PullLaserGun();
								break;
							default:
								break;
						}
					}
					break;
			}
        }
        else
        {
            //初始化速度
            if (StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex)
            {
                // The guide level starts at top speed and other levels at 80% of it (for example,
                // maxSpeed 50 gives 40). This runs before the SSSS bonus is added, so the starting
                // speed leaves that bonus out.
                speed = maxSpeed;
            }
            else
            {
                speed = maxSpeed * 0.8f;
            }
            if (npcSkin != null)
            {
                npcSkin.ChangeSkin();
            }
			CreateCommonNpcHp ();
        }

        wayPoints = new List<Vector3>();
        curWayPointID = 0;
        tortuousPoints = new List<Vector3>();
        curTortuousID = 0;
        // GoDown treats 360 as level, so a car starts with no pitch left to recover.
        changeAngle = 360f;
        carStatus.SetStatusRun();
        isInTortuous = false;
        isWheelL = false;
        isWheelR = false;
        IsOnlyAIBarrier = true;
        inSkyTime = 0;

		//初始化称号的属性
		carMaxHp += GetTitleValue (CarTitleProperty.TitleType.SDZJZ ,0f) +
					GetTitleValue (CarTitleProperty.TitleType.DJZJZ ,0f);
		// HP is filled only after both title bonuses are added to the maximum, so the car starts
		// at full HP.
		carHp = carMaxHp;

		// The SSSS bonus is computed from the current speed, and the JXXQ bonus from acceleration
		// itself.
		maxSpeed += GetTitleValue (CarTitleProperty.TitleType.SSSS, speed);
		acceleration += GetTitleValue (CarTitleProperty.TitleType.JXXQ, acceleration);

        //复活的Shadow
        tempResurgenceShadowScale = carShadow.transform.localScale;

		//加速条
		if(carNitrogen != null)
		{
			// The ribbon boost is 2% of the bonus-raised top speed (60 gives 1.2), and the JSLY
			// bonus is then added on top. Each of the three nitrogen levels gets the same
			// treatment.
			addAcceleratingRibbonSpeed = maxSpeed * 0.02f;
			addAcceleratingRibbonSpeed += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAcceleratingRibbonSpeed);

			addAccelerateSpeed1 = ChangeNitrogenSpeed(carNitrogen.speedAddition1);
			addAccelerateSpeed1 += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAccelerateSpeed1);
			
			addAccelerateSpeed2 = ChangeNitrogenSpeed(carNitrogen.speedAddition2);
			addAccelerateSpeed2 += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAccelerateSpeed2);

			addAccelerateSpeed3 = ChangeNitrogenSpeed(carNitrogen.speedAddition3);
			addAccelerateSpeed3 += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAccelerateSpeed3);
		}

        //初始化为Common的跳跃类型
        curJumpStatus = JumpStatus.Common;

		//创建符文
		if(carEffect != null)
		{
			carEffect.CreateRuneEffect(runeTypeEffect,hpMountPoint);
		}
	}

	//AI及普通NPC共有的复活初始化
	public void ResurgenceInit(int wheel)
	{
		if(npcSkin != null)
		{
			npcSkin.ChangeSkin();
		}

		wheelID = wheel;
		carStatus.SetStatusRun();
		carHp = carMaxHp;
		speed = 0f;
		groundHigh = 0f;
		carAnimator.animator.SetLayerWeight (1, 0f);
		carAnimator.PlayCarStabilize();
		carAnimator.isDriftingRight = false;
		carAnimator.isDriftingLeft = false;
		AsynchronizationShadow ();
		curSWheelID = 0;
		isInQTE = false;
		isInSWheel = false;
		isWheelR = false;
		isWheelL = false;
		isGoUp = false;
		isGoDown = false;
		curJumpStatus = JumpStatus.Common;
		transform.localEulerAngles = new Vector3 (0, 0, 0);
		// With gravity off and kinematic on, the car moves only through the transform writes in
		// this class, not through physics.
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		carCheckObj.SetActive (true);
		triggerParent.SetActive (true);
		weaponTrigger.SetActive (true);
		carShadow.SetActive (true);
		overtakeTrigger.SetActive (true);
		resurgenceTimeCount = 0;
	}
	
	#region Hp
	private void CreateAiNpcHp()
	{
        // Places the AI racer's bar 1 unit to the left of the mount point, shows aiNpcName, keeps
        // the bar facing the follow camera and starts it full.
        hpMountPoint = transform.FindChild("HpMountPoint").gameObject;
        if(hpMountPoint == null){return;}
		curUIHp = brain.uiLogic.infoUIManage.CreateAiNpcHp(hpMountPoint);
		curUIHp.transform.localPosition = new Vector3(-1f,0f,0f);
        hurtNumController = new HurtNumController(curUIHp, Vector3.zero);
		
		otherHpItem = curUIHp.GetComponent<OtherHpItem>();
		otherHpItem.setName(aiNpcName);
		otherHpItem.lookAtNameObj = brain.cameraFollow.gameObject;
		otherHpItem.setXueValue(1.0f);
	}

	/// <summary>创建Npc共用的HP
	/// </summary>
	public void CreateCommonNpcHp()
	{
        // The common bar starts full but hidden, and damage numbers are offset 1 unit to the
        // right. FixedUpdate only ever hides it again, once the player is more than 60 units away.
        if(hpMountPoint == null){return;}
		curUIHp = brain.uiLogic.infoUIManage.CreateCommonNpcHp(hpMountPoint);
        hurtNumController = new HurtNumController(curUIHp, new Vector3(1f, 0f, 0f));
		
		otherHpItem = curUIHp.GetComponent<OtherHpItem>();
		otherHpItem.setXueValue(1.0f);
		otherHpItem.ActiveHpParent(false);
	}
	#endregion

	private void Update()
    {
	}
	
	/// <summary>
	/// Order matters here. Pause and countdown gates come first, then the subsystem updates, then
	/// either respawn (Die) or exactly one movement state.
	/// </summary>
	private void FixedUpdate()
	{
		// brain is filled from StaticInfo on first use, so a car created before brain was set
		// still works.
		if (brain == null)	brain = StaticInfo.brain;
        if (StaticInfo.IsPauseGame) return;
		// During the 3-2-1 countdown the NPC stays frozen until operation has begun and the game
		// is running.
		if (brain.carContorl.isExecuteBegin321)
		{
			if (!StaticInfo.IsBeginOperationStatus
				|| brain.isOperationGame == false) return;
		}
		// AI racers stay still while the guide level's camera feature is playing.
		if (carType == CarType.AINPC && GuideLevelConf.IsCameraFeature) return;

		InAcceleratingRibbonLogic ();					//是否在加速区域
		SureDestroyWeaponModel ();						//确保销毁发射器体
		
		CarShadowLogic ();
		CardWeaponLogic();								//卡泰恩的武器逻辑若NPC有武器可释放则释放武器

		// Keeps the ranking entry's z in step with the car so race order can be worked out from
		// forward progress.
		if (carType == CarType.AINPC && carRanking != null) carRanking.z = transform.position.z;
		if (carStatus != null)	carStatus.StatusUpdate ();
		if (carAnimator != null)	carAnimator.AnimatorUpdate ();
		if (carEffect != null) carEffect.EffectUpdate();
		if (carNitrogen != null)	carNitrogen.NitrogenUpdate ();
		if (createWeapon != null)	createWeapon.WeaponUpdate();
		
		if(otherHpItem != null)
		{
            // For example, 30 of 120 HP gives 0.25. That value reaches the bar once and is not
            // sent again while it stays the same.
            float newValue = carHp / carMaxHp;
            if (lastCarHp != newValue)
            {
                otherHpItem.setXueValue(newValue);
                lastCarHp = newValue;
            }
		}

        if(carType != CarType.AINPC)
        {
            if (curShowTargetEffect != null)
            {
                if (Vector3.Distance(brain.carContorl.transform.position, transform.position) > 80f)
                {
                    curShowTargetEffect.SetActive(false);
                }
                else
                {
                    curShowTargetEffect.SetActive(true);
                }
            }
            // Only hides the bar when the player is more than 60 units away; this block never
            // shows it again.
            if(otherHpItem != null && otherHpItem.hpParent.activeInHierarchy 
				&& Vector3.Distance(brain.carContorl.transform.position, transform.position) > 60f)
            {
                otherHpItem.ActiveHpParent(false);
            }
        }

        if (carStatus.curStatus == (int)CarStatus.status.Die)
        {
            if(curShowTargetEffect != null)
            {
                curShowTargetEffect.SetActive(false);
            }

            // The death z is recorded only on the first dead tick. Resurgence later respawns the
            // car 20 units beyond it and re-arms initResurgencePosZ.
            if (initResurgencePosZ)
            {
				resurgencePosZ = transform.position.z;
                initResurgencePosZ = false;
            }
            speed = 0f;
            Resurgence();
        }
        else
        {
            SuperInResurgence();
            InDecelerationStripLogic();		//是否在减速带
            CarLidLogic ();
            #region State
            // InTortuous has no case in the switch below, so a car in that state runs no movement
            // step, only the subsystem updates above.
            if (isInSWheel)		curState = State.InSWheel;
		    else if(isInTortuous)	curState = State.InTortuous;
		    else if(isWheelL)		curState = State.WheelL;
		    else if(isWheelR)		curState = State.WheelR;
		    else curState = State.Common;
            #endregion
            switch (curState)
            {
                case State.InSWheel:
                    //预支坡消失
                    if(slope != null)
                    {
                        slope.SetActive(false);
                    }

                    #region InitBeforeDrift
                    // Keeps the shadow in step with the car while no drift animation is playing.
                    if (!carAnimator.isDriftingLeft && !carAnimator.isDriftingRight)
                    {
                        AsynchronizationShadow();
                    }

                    if (!carAnimator.isDriftingRight && !carAnimator.isDriftingLeft)
                    {
                        AsynchronizationShadow();
                    }

                    // The S-bend point list is read from the spline again on every tick.
                    SWheelPoints = SWheelSP.sequence;
                    #endregion
                    // The S-bend ends only when every point has been passed and both drift
                    // animations have stopped. While a drift still plays after the last point,
                    // neither branch runs and only the speed changes.
                    if (curSWheelID >= SWheelPoints.Count && !carAnimator.isDriftingRight && !carAnimator.isDriftingLeft)
                    {
                        curSWheelID = 0;
                        isInQTE = false;
                        isInSWheel = false;

                        //重新转换出预支坡
                        if (slope != null)
                        {
                            slope.SetActive(true);
                        }
                    }
                    else if (curSWheelID < SWheelPoints.Count)
                    {
                        SWheelLogic();
                    }

                    CarSpeedChange();

                    break;
                case State.WheelL:
                    //预支坡消失
                    if (slope != null)
                    {
                        slope.SetActive(false);
                    }

                    // Left turns pass false and right turns pass true; both follow the same spline
                    // waypoints.
                    wayPoints = wayPointSP.sequence;
                    WheelRAndL(false);
                    CarSpeedChange();
                    break;
                case State.WheelR:
                    //预支坡消失
                    if (slope != null)
                    {
                        slope.SetActive(false);
                    }

                    wayPoints = wayPointSP.sequence;
                    WheelRAndL(true);
                    CarSpeedChange();
                    break;
                case State.Common:
                    //特技
                    if (carType == CarType.Special)
                    {
                        // Special cars run their stunt logic and re-arm the front dodge sensor on
                        // every Common tick.
                        npcSpecial.SpecialLogic();
                        OpenDodge();
                    }

                    if (carStatus.curStatus == (int)CarStatus.status.Run)
                    {
                        isOnlyOneCol = true;
                    }
                    JumpLogic();

                    //AI超车逻辑
                    OvertakeCarLogic();

                    // A broadside hit skips lane movement for this tick only, because the flag is
                    // cleared right after.
                    if (!isBroadsideCollide) DisposeWheel();
                    isBroadsideCollide = false;

                    CarSpeedChange();

                    break;
                default:
                    break;
            }
        }
	}

	//for link
	public void WheelRAndLLookPoint()
	{
		if(curWayPointID < wayPoints.Count)
		{
			Vector3 lookPoint = wayPoints [curWayPointID];
            lookPoint = new Vector3(lookPoint.x, groundHigh, lookPoint.z);
			transform.LookAt(lookPoint);
		}
	}
	
	/// <summary>
	/// Each tick the car faces the current waypoint at ground height and moves on once within
	/// moveSpeedS + 1 of it. After the last point it snaps its heading to 90 (right) or 270 (left),
	/// returns to lane turnSaveWheelID and goes back to running.
	/// </summary>
	public void WheelRAndL (bool isRight)
	{	
		if(curWayPointID < wayPoints.Count )
		{
			Vector3 lookPoint = wayPoints [curWayPointID];
	        lookPoint = new Vector3(lookPoint.x, groundHigh, lookPoint.z);
			transform.LookAt(lookPoint);
            //当汽车离下一个转弯的位置小于某一个值得时候播放停止漂移动作
            if(Vector3.Distance(transform.position, lookPoint) <= (moveSpeedS + 1))
            {
                curWayPointID++;

                //临界值开始动画切换
				if(carType == CarType.AINPC && curWayPointID > (wayPoints.Count / 15 * 13))
				{
					if(isRight)
					{
						carAnimator.PlayCloseDriftingRight();
					} 
					else
					{
						carAnimator.PlayCloseDriftingLeft();
					}
				}
            }

		}
		else
		{
			if(isRight)
			{
				isWheelR = false;
				transform.eulerAngles = new Vector3(0,90,0);
			} 
			else
			{
				isWheelL = false;
				transform.eulerAngles = new Vector3(0,270,0);
			}

            if (slope != null)
            {
                slope.SetActive(true);
            }

			isLockBtn = false;
			wheelID = turnSaveWheelID;
			isInQTE = false;
			isTurnR = false;
			isTurnL = false;
			carStatus.SetStatusRun();
			carAnimator.PlayCarStabilize();
		}
	}

	/// <summary>
	/// 0为左   1 为右    2 为LOCK
	/// </summary>
	/// <returns>The wheel type.</returns>
	public int RandWheelType()
	{
		if (isLockBtn) return 2;
		int type =  UnityEngine.Random.Range(0,3);
		switch(type)
		{
		 	case 0:
				ControlWheelLeft();
		 		break;
		 	case 1:
				ControlWheelRight();
		 		break;
		     default: 
		        break;
		  }
		return type;
	}
	
	/// <summary>
	/// 生成墙壁向右转
	/// </summary>
	public bool CollideWheelRight()
	{
		if (isLockBtn) return false;
		//这里是为了判断出用户操作结果和计算结果
		isTurnR = true;
		isTurnL = false;
		
		if (carStatus.curStatus == (int)CarStatus.status.Run)
			carAnimator.PlayRightTurnOpen();
		return true;
	}
	
	
	/// <summary>
	/// 生成墙壁向左转
	/// </summary>
	public bool CollideWheelLeft()
	{
		if (isLockBtn) return false;
		//这里是为了判断出用户操作结果和计算结果
		isTurnR = false;
		isTurnL = true;
		
		if (carStatus.curStatus == (int)CarStatus.status.Run)
			carAnimator.PlayLeftTurnOpen();
		return true;
	}
	
	/// <summary>
	/// 左右变道
	/// </summary>
	private void DisposeWheel()
	{
		if (isNotMove) 
		{
			isNotMove = false;
			return;
		}
		ReplyWheel(); //判断是否在重新调整
		if (isInQTE)
		{
			continuousPressWheel = false;	
		}
		Vector3 pos = transform.position;
		
		curWheelSpeed = wheelSpeed;
		
		if (isTurnR)
		{
			//车子感应
			if (isNotMoveR) 
			{
				isNotMoveR = false;
				return;
			}
			transform.position = new Vector3(pos.x + curWheelSpeed, pos.y ,pos.z); 
			if (continuousPressWheel) 
			{
				// Passing the last lane costs non-ArmsNpc cars 20% of their speed before the
				// clamp. For example, with 4 lanes, wheelID going from 3 to 4 gives speed *0.8,
				// and wheelID is then clamped back to 3.
				if (pos.x >= wheelPosX[wheelID]) wheelID ++;
				
				if ((this.carType != CarType.ArmsNpc) && (wheelID >= wheelPosX.Length)) speed *= 0.8f;
				
				if (wheelID >= wheelPosX.Length - 1) wheelID = wheelPosX.Length -1;
				if (pos.x >= wheelPosX[wheelID]) 
				{
					continuousPressWheel = false;
					transform.position = new Vector3 (wheelPosX[wheelID], pos.y, pos.z);
				}
				isReplyR = false;
				TurnR();
			}
			else
			{
				if (wheelID >= wheelPosX.Length - 1) wheelID = wheelPosX.Length -1;
				
				// With a target x of 3, the lane speed drops to 0.1 from x 2.7 and the turn
				// animation stops from x 2.0. The car snaps to 3 once it reaches it.
				if (pos.x >= wheelPosX[wheelID] - 0.3f)
				{
					curWheelSpeed = 0.1f;	
				}
				if (pos.x >= wheelPosX[wheelID] - 1f)
				{
					isReplyR = true;	
				}
				if (isReplyR == false)TurnR();
				if (pos.x >= wheelPosX[wheelID]) 
				{
					transform.position = new Vector3(wheelPosX[wheelID], pos.y,pos.z);
					isTurnR = false;					
					isReplyR = true;
				}
			}
		}
		
		if (isTurnL)
		{
			//车子感应
			if (isNotMoveL) 
			{
				isNotMoveL = false;
				return;
			}
			transform.position = new Vector3(pos.x - curWheelSpeed, pos.y, pos.z);
			if (continuousPressWheel) 
			{
				// Mirror of the right-hand case: wheelID counts down, and dropping below 0 costs
				// 20% speed before being clamped to 0.
				if (pos.x <= wheelPosX[wheelID]) wheelID --;
				
				if ((this.carType != CarType.ArmsNpc) && (wheelID < 0)) speed *= 0.8f;

				if (wheelID <= 0) wheelID = 0;
				if (pos.x <= wheelPosX[wheelID]) 
				{
					continuousPressWheel = false;
					transform.position = new Vector3 (wheelPosX[wheelID], pos.y, pos.z);
					
				}
				TurnL();
				isReplyL = false;	
			}
			else
			{
				if (wheelID <= 0) wheelID = 0;
				if (pos.x <= wheelPosX[wheelID] + 0.3f)
				{
					curWheelSpeed = 0.1f;	
				}
				if (pos.x <= wheelPosX[wheelID] + 1f)
				{
					isReplyL = true;	
				}
				if (isReplyL == false )TurnL();
				if (pos.x <= wheelPosX[wheelID]) 
				{
					transform.position = new Vector3(wheelPosX[wheelID], pos.y,pos.z);
					isTurnL = false;					
					isReplyL = true;
				}
			}
		}
	}
	
	/// <summary>
	/// 因为NPC跳跃的时候不会通过Trigger触发导致出现BUG，所以采用关掉Trigger的方式
	/// </summary>
	/// <param name="subSpeedMul">Sub speed mul.</param>
	public void CloseTrigger(float subSpeedMul)
	{
		speed *= subSpeedMul;
		triggerParent.SetActive(false);
	}

	public float myDestoryPosZ{get;set;}
	/// <summary>
	/// True when the car's z lead over the player is below myDestoryPosZ or above 230. False when
	/// there is no player car.
	/// </summary>
	public bool MyDestory()
	{
		CarControl carControl = brain.carContorl;
		if(carControl != null)
		{
			Vector3 playerPos = carControl.transform.position;
			if((transform.position.z - playerPos.z < myDestoryPosZ))
			{
				return true;
			}

			if((transform.position.z - playerPos.z > 230))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Rising uses GoUp with upAlopeAngleX, falling uses GoDown, and Common does nothing.
	/// </summary>
	private void JumpLogic()
	{
		switch (curJumpStatus)
		{
		    case JumpStatus.Common:	            break;
		    case JumpStatus.Up:	    GoUp(upAlopeAngleX);	break;
		    case JumpStatus.Donw:	GoDown();	break;
		    default:	break;
		}
	}
	
	/// <summary>
	/// While airborne, the pitch grows by moveSpeedS*0.8, clamped to between 0.6 and 0.9 per
	/// adjusted frame, while its angle is above 180 or below 25, and air time builds up. On the
	/// ground, the pitch falls by 8 per adjusted frame. For example, 375 becomes 367 and then 359,
	/// which lands the car and turns the air time into nitrogen.
	/// </summary>
	public void GoDown()
	{
		Vector3 a = transform.localEulerAngles;
		Vector3 pos = transform.transform.position;
		if (transform.position.y <= groundHigh)
		{
			changeAngle -= 8 * StaticInfo.frameAdjustValue;
			if (changeAngle <= 360)
			{
				if (carNitrogen != null)
				{
					carNitrogen.AddPercentageNitrogen (inSkyTime);
				}
				inSkyTime = 0;
				changeAngle = 360;
				isGoDown = false;
				curJumpStatus = JumpStatus.Common;
				transform.localEulerAngles = new Vector3(0,0,0);
				transform.position = new Vector3 (pos.x, groundHigh, pos.z);
            }
			else
			{
				transform.localEulerAngles = new Vector3(changeAngle, a.y, a.z);
				transform.position = new Vector3 (pos.x, groundHigh, pos.z);
				checkSlopeCount = 0;
			}
		}
		else 
		{
			if ((transform.localEulerAngles.x > 180) || (transform.localEulerAngles.x < 25))
			{
				float changeValue = moveSpeedS * 0.8f * StaticInfo.frameAdjustValue;
				if (changeValue > 0.9f * StaticInfo.frameAdjustValue) changeValue = 0.9f * StaticInfo.frameAdjustValue;
				if (changeValue < 0.6f * StaticInfo.frameAdjustValue) changeValue = 0.6f * StaticInfo.frameAdjustValue;
				
				changeAngle += changeValue;
			}
			inSkyTime += Time.deltaTime;
			transform.localEulerAngles = new Vector3(changeAngle, a.y, a.z);
        }
    }		
	
	/// <summary>
	/// Hides the slope, stops the drift animation and ends any boost when the car dies.
	/// </summary>
	protected override void Die()
	{
        if (slope != null)
        {
            slope.SetActive(false);
        }
		carAnimator.PlayCarStabilize ();//车子复位
		CloseAcceleration ();			//关掉加速度
	}
	
	/// <summary>
	/// Counts deltaTime up to a limit taken from DWheelSpeedChangeValue. Then it either revives the
	/// car in lane wheelID at ground height, 20 units past its death z, with full HP and the
	/// timeScale restored to 1, or removes it.
	/// </summary>
	public void Resurgence()
	{
		if (isNotResurgence)	return;

		resurgenceMaxTime = DWheelSpeedChangeValue;

		if (resurgenceTimeCount >= resurgenceMaxTime)
		{
			if(isSurnResurgence)
			{
				groundHigh = 0;
				carHp = carMaxHp;
				speed = 0;
				transform.localEulerAngles = new Vector3(0,0,0);
				rigidbody.useGravity = false;
				rigidbody.isKinematic = true;
				carStatus.SetStatusRun();
				if(carCheckObj != null)	carCheckObj.SetActive(true);
				if(triggerParent != null)	triggerParent.SetActive(true);
				if(weaponTrigger != null)	weaponTrigger.SetActive(true);
				carShadow.SetActive (true);
				if(overtakeTrigger != null)	overtakeTrigger.SetActive(true);
				if(bodyCollider != null) bodyCollider.SetActive (true);
				resurgenceTimeCount = 0;
				isGoDown = false;
				curJumpStatus = JumpStatus.Common;
				isGoUp = false;
				isBySuperCarAtk = false;
				Time.timeScale = 1;

				transform.position = new Vector3 ( wheelPosX [wheelID],
				                                  groundHigh,
				                                  resurgencePosZ+20);

                initResurgencePosZ = true;
                isSuperInResurgence = true;
                superInResurgenceTime = 0;
            }
			else if(this.npcType == 100)
			{
				gameObject.SetActive(false);
			}
			else
			{
                brain.carLists.Remove(this);
				Destroy(gameObject);
			}
		}
		else
		{
			resurgenceTimeCount += Time.deltaTime;
		}
		

	}

	/// <summary>
	/// 1 级加速
	/// </summary>
	public void OpenAcceleration()
	{
        if (this.carType == CarType.AINPC)
        {
            base.OpenAcceleration();
        }
        else
        {
            if (carNitrogen != null && carNitrogen.curNitrogen <= 0)
            {
                return;
            }

			if (carStatus.curStatus == (int)CarStatus.status.Die)
			{
				return;
			}

			if(!StaticInfo.IsBeginOperationStatus)
			{
				return;
			}

            accelerationLevel = 1;
            carEffect.SetAccelerationLevel(accelerationLevel);
            carEffect.OpenNitrogen();
            isOpenAcceleration = true;
        }
	}	
	
	/// <summary>
	/// Does nothing for dead cars. Otherwise it drops the car onto its lane centre at ground level
	/// and clears the drift, S-bend, turn and jump state, while keeping its HP and speed.
	/// </summary>
	public void ResetNpcAllStatus()
	{
		if (carStatus.curStatus != (int)CarStatus.status.Die)
		{
			groundHigh = 0;
			transform.position = new Vector3(wheelPosX[wheelID],
			                                 groundHigh, transform.position.z);
			carAnimator.animator.SetLayerWeight (1, 0f);
			carAnimator.PlayCarStabilize();
			carAnimator.isDriftingRight = false;
			carAnimator.isDriftingLeft = false;
			AsynchronizationShadow();
			
			curSWheelID = 0;
			isInQTE = false;
			isInSWheel = false;
			isWheelR = false;
			isWheelL = false;
			isGoDown = false;
			curJumpStatus = JumpStatus.Common;
			transform.localEulerAngles = new Vector3(0,0,0);
		}
	}

	#region AI Dodge
	public bool CheckAIExist()
	{
		return frontNpcDodge != null ? frontNpcDodge.isExistObj : false;
	}

	public void OpenDodge()
	{
		if(frontNpcDodge != null)
		{
			frontNpcDodge.isOpenDodge = true;
		}
	}
	#endregion
}
