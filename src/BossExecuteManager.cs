/*
 * Runs a boss "execute" QTE skill as a frame-driven state machine: the owner calls Update every
 * frame, and it dispatches on currentActionState. Anger is read from carCtrl.bossPlay.anger until
 * it reaches maxEnergy, which shows the QTE button; ClickSkillButton then leads through
 * WaitOtherActionEnd, Click and Start into Ing. Ing plays five timed SkillActionItem steps in
 * order, which toggle effect objects, move the car and deal damage through BossControl. Effect and
 * camera-spline objects are created by the constructor, from Resources or through GamePrefabsLoad
 * callbacks, so their fields can stay null until loading finishes. After the last step, Over
 * resets everything and OverToStartCD waits skillCDTime before returning to Wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossExecuteManager
{
	/// <summary>
	/// CheckActionStateLogic only runs while this is true; it starts true and nothing in this class
	/// changes it.
	/// </summary>
	private bool isHangUp = true;
	/// <summary>
	/// True when no skill run is in progress. ClickLogic clears it and ActionOverLogic sets it
	/// again. While it is false, EnergyDispose cannot move the state to WaitStart, so a full anger
	/// bar cannot restart a running skill.
	/// </summary>
	private bool isOverOnceSkill = true;
	/// <summary>
	/// While false, which is its default, every effect and spline prefab comes through
	/// GamePrefabsLoad asynchronously instead of Resources.Load.
	/// </summary>
	private bool isLoadInResource;
	
	public enum ActionState
	{
		/// <summary>
		/// Declaration order is not run order. A normal run goes Wait, WaitStart, (button)
		/// WaitOtherActionEnd, Click, Start, Ing, Over, OverToStartCD, then back to Wait.
		/// </summary>
		Wait, WaitStart, Click, WaitOtherActionEnd, Start, Ing, Over, OverToStartCD, HangUp
	}

	// 技能状态
	protected ActionState currentActionState;
	
	/// <summary>
	/// Does not call Init, so no effects and no action list are created; Update would then reach
	/// null controllers.
	/// </summary>
	public BossExecuteManager() {}
	/// <summary>
	/// The references are stored before Init because the loaders and their callbacks parent effects
	/// to carCtrl and bossCtrl.
	/// </summary>
	public BossExecuteManager( Brain brain, BossControl bossCtrl, CarControl carCtrl ) 
	{
		this.brain = brain;
		this.carCtrl = carCtrl;
		this.bossCtrl = bossCtrl;
		Init();
	}
	
	private Brain brain;
	private CarControl carCtrl;
	private BossControl bossCtrl;
	
	private float maxEnergy;
	private float currentEnergy;
	
	// 技能CD
	private float skillCDTime;
	/// <summary>
	/// Counts up only in OverToStartCD and is reset to 0 when the cooldown ends.
	/// </summary>
	private float currentSkillCDTime;
	// 技能激活持续时间，0为无限时间
	private float skillTime;
	/// <summary>
	/// Counts the time spent in Ing and is compared with skillTime.
	/// </summary>
	private float currentSkillTime;
	
	// 摄像机移动样条动作节点数据------------------------------------------------
	private GameObject traversalSplines;
	/// <summary>
	/// Camera path for the opening of the skill: every CameraSpline child except the last two, in
	/// child order.
	/// </summary>
	private GameObject[] cameraSpline;
	/// <summary>
	/// One-element array passed to the second camera traversal; item3 sets its entry to
	/// lastSplineAfter or lastSplineBefore.
	/// </summary>
	private GameObject[] cameraSplimeAfter;
	private GameObject lastSplineBefore;
	private GameObject lastSplineAfter;
	private CameraTraversal cameraTraversal;
	
	// 车变身效果--------------------------------------------------------------
	private GameObject variantEffectObj;
	
	// 处决效果----------------------------------------------------------------
	private GameObject executeEffectObj;
	
	// 被连续追尾效果
	private GameObject continueKillEffectObj;
	/// <summary>
	/// Child 0 of continueKillEffectObj, cached so OnDestroy can destroy it.
	/// </summary>
	private Transform continueKillEffectChildTransform;
	
	// 被连续追尾上抛
	private GameObject upEffectObj;
	
	// 被连续追尾落下
	private GameObject downAfterEffectObj;
	/// <summary>
	/// Child 0 of the falling effect; in item4 the car is snapped to this child's world position,
	/// so the car rides the effect's animation.
	/// </summary>
	private Transform downAfterEffectChildObj;
	
	// 被连续伤害落下
	private GameObject downBeforeEffectObj;
	private Transform downBeforeEffectChildObj;
	
	// 爆炸效果
	private GameObject bombEffectObj;
	
	// 连续爆炸效果
	private GameObject bombContinueEffectObj;
	
	// 是否击杀
	private bool isExecute;
	
	/// <summary>
	/// Sets maxEnergy before anything can compare anger against it, then starts the effect loads
	/// and builds the step list.
	/// </summary>
	protected virtual void Init()
	{
		// 最大怒气值
		SetMaxEnergy( 100f );
		// 初始化Boss技能所需的效果
		CreateEffects();
		// 初始化Boss技能队列
		InitSkillAction();
	}
	
	// 初始化摄像机运镜相关-----------------------------------------
	private void InitCameraTraversal()
	{		
		// Reuses a CameraTraversal already on the camera-follow object, or adds one, so there is
		// never more than one from this path.
		cameraTraversal = bossCtrl.brain.cameraFollow.gameObject.GetComponent<CameraTraversal>();
		if( cameraTraversal == null )
			cameraTraversal = bossCtrl.brain.cameraFollow.gameObject.AddComponent<CameraTraversal>();
		
		if( traversalSplines != null )
		{
			CameraSpline[] cs = traversalSplines.GetComponentsInChildren<CameraSpline>();
			// Reserves the last two splines for the ending. With 5 children, indices 0 to 2 fill
			// cameraSpline, 3 becomes lastSplineAfter and 4 becomes lastSplineBefore. Fewer than 2
			// children gives a negative size, and the array creation throws.
			cameraSpline = new GameObject[ cs.Length - 2 ];
			cameraSplimeAfter = new GameObject[ 1 ];
			for( int i = 0; i < cs.Length; i ++ )
			{
				if( i < cameraSpline.Length )
				{
					cameraSpline[i] = cs[i].gameObject;
				}
				else
				{
					// The null checks mean that a second call keeps the ending splines chosen by
					// the first call.
					if( lastSplineAfter == null )
					{
						lastSplineAfter = cs[i].gameObject;
					}
					else
					{
						if( lastSplineBefore == null )
						{
							lastSplineBefore = cs[i].gameObject;
							// Seeds the ending camera path with the non-execute spline; item3
							// overwrites it on every run.
							cameraSplimeAfter[0] = lastSplineBefore;
						}
					}
				}
			}
		}
	}
	
	// 初始化技能所需的特效-----------------------------------------
	private void CreateEffects()
	{
		// The loads are requested in this order. Under GamePrefabsLoad each object is assigned
		// only when its own callback runs.
		CreateVariantEffect();
		CreateExecuteEffect();
		CreateContinueKillAndWoundEffect();
		CreateUpEffectObj();
		CreateDownAfterEffectObj();
		CreateDownBeforeEffectObj();
		CreateBombEffectObj();
		CreateBombContinueEffectObj();
		// 最后初始摄像机移动样条动作节点数据
		CreateTraversalSplines();
	}
	
	/// <summary>
	/// Nothing in this class calls this; the owner must. It destroys each loaded object and the
	/// cached child transforms, skipping any that never loaded.
	/// </summary>
	public virtual void OnDestroy()
	{
		if( traversalSplines != null )
			GameObject.Destroy( traversalSplines );
		if( variantEffectObj != null )
			GameObject.Destroy( variantEffectObj );
		if( executeEffectObj != null )
			GameObject.Destroy( executeEffectObj );
		
		// ContinueKill and Wound
		if( continueKillEffectObj != null )
			GameObject.Destroy( continueKillEffectObj );
		if( continueKillEffectChildTransform != null )
			GameObject.Destroy( continueKillEffectChildTransform.gameObject );
		
		if( upEffectObj != null )
			GameObject.Destroy( upEffectObj );
		
		if( downAfterEffectObj != null )
			GameObject.Destroy( downAfterEffectObj );
		if( downAfterEffectChildObj != null )
			GameObject.Destroy( downAfterEffectChildObj.gameObject );
		
		if( downBeforeEffectObj != null )
			GameObject.Destroy( downBeforeEffectObj );
		if( downBeforeEffectChildObj != null )
			GameObject.Destroy( downBeforeEffectChildObj.gameObject );
		
		if( bombEffectObj != null )
			GameObject.Destroy( bombEffectObj );
		
		if( bombContinueEffectObj != null )
			GameObject.Destroy( bombContinueEffectObj );
	}

	// 摄像机移动节点
	private void CreateTraversalSplines( )
	{
		if( isLoadInResource )
		{
			// On the synchronous path the splines exist and the camera is set up before this
			// method returns. On the other path both happen later, in the load callback.
			traversalSplines = Object.Instantiate( Resources.Load( "Game/Boss/Effect/TraversalSplines_bit_boss" ) ) as GameObject;
			InitCameraTraversal();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "TraversalSplines_bit_boss" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				traversalSplines = Object.Instantiate( GamePrefabsLoad.bossList["TraversalSplines_bit_boss"] ) as GameObject;
				InitCameraTraversal();
			} );
		}
		
		if( traversalSplines != null && bossCtrl != null )
		{
			
		}
	}
	
	/// <summary>
	/// Does nothing until the splines have loaded. ActionIngLogic calls it every frame so the
	/// camera path moves with the boss.
	/// </summary>
	private void SetTraversalSplinesPosition( Vector3 pos )
	{
		if( traversalSplines != null )
		{
			traversalSplines.transform.position = pos;
		}
	}
	
	// 初始化技能效果
	
	// 创建车变身效果
	private void CreateVariantEffect()
	{
		if( isLoadInResource )
		{
			variantEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20" ) ) as GameObject;
			InitVariantEffect();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				variantEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20"] ) as GameObject;
				InitVariantEffect();
			} );
		}
	}
	
	private void InitVariantEffect()
	{
		// Parented to the car with zeroed local rotation and position, so the effect follows the
		// car. The effect is hidden until item1 starts.
		if( variantEffectObj != null && carCtrl != null )
		{
			variantEffectObj.transform.parent = carCtrl.transform;
			variantEffectObj.transform.localEulerAngles = Vector3.zero;
			variantEffectObj.transform.localPosition = Vector3.zero;	
		}
		
		ShowOrHideVariantEffect( false );
	}
	
	private void ShowOrHideVariantEffect( bool isShow )
	{
		if( variantEffectObj != null )
		{
			variantEffectObj.SetActive( isShow );
		}
	}
	
	// 创建击杀效果
	private void CreateExecuteEffect()
	{
		if( isLoadInResource )
		{
			executeEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_2" ) ) as GameObject;
			InitExecuteEffect();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_2" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				executeEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_2"] ) as GameObject;
				InitExecuteEffect();
			} );
		}
	}
	
	private void InitExecuteEffect()
	{
		if( executeEffectObj != null && bossCtrl != null )
		{
			executeEffectObj.transform.parent = bossCtrl.transform;
			executeEffectObj.transform.localEulerAngles = Vector3.zero;
			executeEffectObj.transform.localPosition = Vector3.zero;
		}
		
		ShowOrHideExecuteEffect( false );
	}
	
	private void ShowOrHideExecuteEffect( bool isShow )
	{
		if( executeEffectObj != null )
		{
			executeEffectObj.SetActive( isShow );
		}
	}
	
	// 创建被不断追尾效果
	private void CreateContinueKillAndWoundEffect()
	{
		if( isLoadInResource )
		{
			continueKillEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_1" ) ) as GameObject;
			InitContinueKillAndWoundEffect();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_1" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				continueKillEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_1"] ) as GameObject;
				InitContinueKillAndWoundEffect();
			} );
		}
	}
	
	private void InitContinueKillAndWoundEffect()
	{
		if( continueKillEffectObj != null && carCtrl != null )
		{
			// This object gets no parent, so its local values are its world position and rotation.
			continueKillEffectObj.transform.localEulerAngles = Vector3.zero;
			continueKillEffectObj.transform.localPosition = Vector3.zero;
			// Requires the prefab to have at least one child; GetChild(0) throws otherwise.
			continueKillEffectChildTransform = continueKillEffectObj.transform.GetChild( 0 );
		}
		
		ShowOrHideContinueKillAndWound( false );
	}
	
	private void ShowOrHideContinueKillAndWound( bool isShow )
	{
		if( continueKillEffectObj != null )
		{
			continueKillEffectObj.SetActive( isShow );
		}
	}
	
	private void SetContinueKillAndWoundPosition( Vector3 pos )
	{
		if( continueKillEffectObj != null )
		{
			continueKillEffectObj.transform.position = pos;
		}
	}
	
	// 创建向上抛出效果
	private void CreateUpEffectObj()
	{
		if( isLoadInResource )
		{
			upEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_3" ) ) as GameObject;
			InitUpEffectObj();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_3" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				upEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_3"] ) as GameObject;
				InitUpEffectObj();
			} );
		}
	}
	
	private void InitUpEffectObj()
	{
		// Parented to the car, but item3 moves it over the boss every frame through
		// SetUpEffectPositionXZ.
		if( upEffectObj != null && carCtrl != null )
		{
			upEffectObj.transform.parent = carCtrl.transform;
			upEffectObj.transform.localPosition = Vector3.zero;
			upEffectObj.transform.localEulerAngles = Vector3.zero;
		}
		
		ShowOrHideUpEffect( false );
	}
	
	private void ShowOrHideUpEffect( bool isShow )
	{
		if( upEffectObj != null )
		{
			upEffectObj.SetActive( isShow );
		}
	}
	
	private void SetUpEffectPositionXZ( float posX, float posZ )
	{
		if( upEffectObj != null )
		{
			// Keeps the current world Y, so only the horizontal position follows the boss and the
			// prefab's own height is left alone.
			upEffectObj.transform.position = new Vector3( posX, upEffectObj.transform.position.y, posZ );
		}
	}
	
	// 创建翻车后向下随着追尾参数下落
	private void CreateDownAfterEffectObj()
	{
		if( isLoadInResource )
		{
			downAfterEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_4" ) ) as GameObject;
			InitDownAfterEffectObj();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_4" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				downAfterEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_4"] ) as GameObject;
				InitDownAfterEffectObj();
			} );
		}
	}
	
	private void InitDownAfterEffectObj()
	{
		if( downAfterEffectObj != null && carCtrl != null )
		{
			// Left unparented. item3 places it on the boss, and item4 keeps its XZ on the boss
			// each frame.
			downAfterEffectObj.transform.localPosition = Vector3.zero;
			downAfterEffectObj.transform.localEulerAngles = Vector3.zero;
			downAfterEffectChildObj = downAfterEffectObj.transform.GetChild( 0 );
		}
		
		ShowOrHideDownAfterEffect( false );
	}
	
	private void SetDownAfterEffectObjPosition( Vector3 pos )
	{
		if( downAfterEffectObj != null )
		{
			downAfterEffectObj.transform.position = pos;
		}
	}
	
	private void SetDownAfterEffectObjPositionXZ( float posX, float posZ )
	{
		if( downAfterEffectObj != null )
		{
			// Changes only X and Z, leaving any height the effect has reached untouched.
			downAfterEffectObj.transform.position = new Vector3( posX, downAfterEffectObj.transform.position.y, posZ );
		}
	}
		
	private void ShowOrHideDownAfterEffect( bool isShow )
	{
		if( downAfterEffectObj != null )
		{
			downAfterEffectObj.SetActive( isShow );
		}
	}
	
	// 创建翻车后向下随着被伤害向下追尾
	private void CreateDownBeforeEffectObj()
	{
		if( isLoadInResource )
		{
			downBeforeEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_4_a" ) ) as GameObject;
			InitDownBeforeEffectObj();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_4_a" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				downBeforeEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_4_a"] ) as GameObject;
				InitDownBeforeEffectObj();
			} );
		}
	}
	
	private void InitDownBeforeEffectObj()
	{
		if( downBeforeEffectObj != null && carCtrl != null )
		{
			downBeforeEffectObj.transform.localPosition = Vector3.zero;
			downBeforeEffectObj.transform.localEulerAngles = Vector3.zero;
			// Child 0 is the transform the car follows in item4 on the non-execute branch; the
			// prefab must have one.
			downBeforeEffectChildObj = downBeforeEffectObj.transform.GetChild( 0 );
		}
		
		ShowOrHideDownBeforeEffectObj( false );
	}
	
	private void ShowOrHideDownBeforeEffectObj( bool isShow )
	{
		if( downBeforeEffectObj != null )
		{
			downBeforeEffectObj.SetActive( isShow );
		}
	}
	
	private void SetDownBeforeEffectObjPosition( Vector3 pos )
	{
		if( downBeforeEffectObj != null )
		{
			downBeforeEffectObj.transform.position = pos;
		}
	}
	
	private void SetDownBeforeEffectObjPositionXZ( float posX, float posZ )
	{
		if( downBeforeEffectObj != null )
		{
			downBeforeEffectObj.transform.position = new Vector3( posX, downBeforeEffectObj.transform.position.y, posZ );
		}
	}
	
	// 创建爆炸效果
	private void CreateBombEffectObj()
	{
		if( isLoadInResource )
		{
			bombEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_5" ) ) as GameObject;
			InitBombEffectObj();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_5" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				bombEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_5"] ) as GameObject;
				InitBombEffectObj();
			} );
		}
	}
	
	private void InitBombEffectObj()
	{
		if( bombEffectObj != null && bossCtrl != null )
		{
			// Parented to the boss with zero local position. Rotation is not reset, so it keeps
			// the prefab's local rotation under the boss.
			bombEffectObj.transform.parent = bossCtrl.transform;
			bombEffectObj.transform.localPosition = Vector3.zero;
		}
		
		ShowOrHideBombEffectObj( false );
	}
	
	private void ShowOrHideBombEffectObj( bool isShow )
	{
		if( bombEffectObj != null )
		{
			bombEffectObj.SetActive( isShow );
		}
	}
	
	// 创建连续爆炸效果
	private void CreateBombContinueEffectObj()
	{
		if( isLoadInResource )
		{
			bombContinueEffectObj = Object.Instantiate( Resources.Load( "Game/Boss/Effect/E2_BO_20_5_a" ) ) as GameObject;
			InitBombContinueEffectObj();
		}
		else
		{
			GamePrefabsLoad.LoadAllPrefabs( bossCtrl, new string[] { "E2_BO_20_5_a" }, GamePrefabsLoad.LoadPrefabsType.Boss, () =>
			{
				bombContinueEffectObj = Object.Instantiate( GamePrefabsLoad.bossList["E2_BO_20_5_a"] ) as GameObject;
				InitBombContinueEffectObj();
			} );
		}
	}
	
	private void InitBombContinueEffectObj()
	{
		if( bombContinueEffectObj != null && bossCtrl != null )
		{
			bombContinueEffectObj.transform.parent = bossCtrl.transform;
			bombContinueEffectObj.transform.localPosition = Vector3.zero;
		}
		
		ShowOrHideBombbombContinueEffectObj( false );
	}
	
	private void ShowOrHideBombbombContinueEffectObj( bool isShow )
	{
		if( bombContinueEffectObj != null )
		{
			bombContinueEffectObj.SetActive( isShow );
		}
	}
	
	// DEBUG==========================================
	public void Update()
	{
		// F5 forces the skill to end from any state, through SetOverSkill.
		if( Input.GetKey( KeyCode.F5 ) )
		{
			SetOverSkill();
		}
		
		CheckActionStateLogic();
	}
	
	// 检查状态
	private void CheckActionStateLogic()
	{
		if( isHangUp )
		{
			// Each case handles one frame; a transition made here takes effect from the next
			// Update call. HangUp is not assigned anywhere in this class.
			switch( currentActionState )
			{
			// 等待逻辑
			case ActionState.Wait:
				WaitLogic();
				break;
			// 等待开始
			case ActionState.WaitStart:
				WaitStartLogic();
				break;
			// 点击
			case ActionState.Click:
				ClickLogic();
				break;
			// 等待其他操作停止
			case ActionState.WaitOtherActionEnd:
				WaitOtherActionEndLogic();
				break;
			// 开始
			case ActionState.Start:
				StartActionLogic();
				break;
			// 正在进行
			case ActionState.Ing:
				ActionIngLogic();
				break;
			// 结束
			case ActionState.Over:
				ActionOverLogic();
				break;
			case ActionState.OverToStartCD:
				ActionOverToStartLogic();
				break;
			// 挂起
			case ActionState.HangUp:
				HangUpActionLogic();
				break;
			}
		}
	}
	
	// wait计算怒气值
	protected virtual void WaitLogic()
	{
		EnergyDispose();
	}
	

	// 计算怒气值
	private void EnergyDispose()
	{
		// Anger is owned by carCtrl.bossPlay and copied every frame. The UI gets the raw value
		// before clamping, so anger 120 with maxEnergy 100 shows 120, then currentEnergy becomes
		// 100 and the state moves to WaitStart if no run is active.
		currentEnergy = carCtrl.bossPlay.anger;
		// 对应UI上设置怒气值
		brain.uiLogic.BossAnger( currentEnergy );
		if( currentEnergy >= maxEnergy )
		{
			currentEnergy = maxEnergy;
			// 从WaitState跳转到WaitStartState要加判定，现在改为进入笼子后都进巨婴形态并且怒气从开始增长
			if( isOverOnceSkill )
				currentActionState = ActionState.WaitStart;
		}
	}

	// 等待开始
	protected virtual void WaitStartLogic() 
	{
		// 设置怒气条为怒气满值
		brain.uiLogic.BossAnger( maxEnergy );
		// 显示点击按钮显示
		brain.uiLogic.infoUIEffect.ActiveQTEBtnStart( true );
	}
	
	// 点击
	public virtual void ClickSkillButton()
	{
		// Accepted only in WaitStart. Presses in any other state, including repeated presses, are
		// ignored.
		if( currentActionState == ActionState.WaitStart )
		{
			bossCtrl.ResetAllState();
			bossCtrl.ResetChargeState();
			bossCtrl.MoveBossToCenter();
			// The skill does not start here; WaitOtherActionEndLogic waits for the boss to settle
			// in the center first.
			currentActionState = ActionState.WaitOtherActionEnd;
		}		
	}
	
	// 等待其他操作停止
	protected virtual void WaitOtherActionEndLogic()
	{
		//怒气达到上限，boss原地等待
		if( bossCtrl.CheckAngerFinishFire() )
		{
			// The state stays here until BossControl reports the anger-finish check, the centered
			// boss and the kept distance all at once. It then goes to Click, not Start, so
			// ClickLogic runs on the next frame.
			if( bossCtrl.BossIsInCenter() && bossCtrl.KeepDistance() )
			{
				currentActionState = ActionState.Click;
			}
		}
	}
	
	// 点击时进行逻辑
	protected virtual void ClickLogic()
	{
		// Clearing this blocks EnergyDispose from re-entering WaitStart until ActionOverLogic sets
		// it again.
		isOverOnceSkill = false;
		StaticInfo.brain.uiLogic.infoUIEffect.ActiveQTEBtnStart( false );
		//boss按钮归回原位
		brain.uiLogic.BossAnger( maxEnergy );
		currentActionState = ActionState.Start;
		//禁止车辆操作
		carCtrl.isInExecuteModel = true;		
	}
	
	// 开始执行动作
	protected virtual void StartActionLogic() 
	{
		// Sets up the camera and the first step; Ing begins processing it on the next frame.
		RareSkill();
		currentActionState = ActionState.Ing;
	}
	
	// 计算是否被击杀
	private void CalculateIsExecute()
	{
	}
	
	// 初始化描述技能节点列表
	protected virtual void RareSkill()
	{
		if( bossCtrl != null )
			SetTraversalSplinesPosition( bossCtrl.transform.position );
	
		// 设置车开始位置
		SetCarPositon( new Vector3( 0, carCtrl.transform.position.y, bossCtrl.transform.position.z - 60f ) );
		
		// Needs cameraTraversal and cameraSpline, which exist only after the spline load has
		// finished.
		cameraTraversal.DoTraversal( cameraSpline );
		
		// actionIndex is 0 here on the first run and after each ActionOverLogic, so every run
		// starts with item1.
		currentSkillAction = actionList[actionIndex];
	}
	
	// 计算技能攻击周期是否结束
	protected virtual void CheckIsAutoEndSkillAction()
	{
		if( bossCtrl.GetBossHp() <= 0 )
		{
		}
	}
	
	// 技能时间逻辑	
	private void SkillCDTimeLogic()
	{
		// Measures the active time of the skill, not a cooldown. With skillTime 3, Ing is forced
		// to Over after 3 seconds in total. With skillTime 0 there is no limit. The current step's
		// over callback is not called in that case.
		currentSkillTime += Time.deltaTime;
		if( skillTime > 0 && currentSkillTime >= skillTime )
		{
			currentSkillTime = 0;
			currentActionState = ActionState.Over;
		}
	}
	
	private List<SkillActionItem> actionList;
	private int actionIndex;
	private SkillActionItem currentSkillAction;
	/// <summary>
	/// One timed step of the skill. ActionIngLogic calls the start callback once, then runs the
	/// timer and the update callback each frame, then the over callback once actionTime has
	/// elapsed.
	/// </summary>
	public class SkillActionItem
	{
		public bool isCalledStartAction;
		// 动作开始回调
		public System.Action actionStartCallBack;
		// 动作结束回调
		public System.Action actionOverCallBack;
		public System.Action actionUpdateCallBack;
		private float currentActionTime;
		public float actionTime;
		/// <summary>
		/// Latched true by ActionTimeLogic; cleared only by SetActionToStartState.
		/// </summary>
		public bool isGoToNext;
		
		public float yieldTime{ get; set; }
			
		public SkillActionItem() {}
		public SkillActionItem( float yieldTime, float actionTime, System.Action startAction, System.Action overAction )
		{
			this.yieldTime = yieldTime;
			this.actionTime = actionTime;
			this.actionStartCallBack = startAction;
			this.actionOverCallBack = overAction;
		}
		
		public void CallStartAction()
		{
			isCalledStartAction = true;
			// A delayed start runs as a coroutine on StaticInfo.brain, while ActionTimeLogic
			// already counts from the first frame. For item4, yield 0.2 and actionTime 2.0 put the
			// start at about 0.2 s and the end at about 2.0 s. The update callback runs before the
			// start does.
			if( yieldTime > 0 )
			{
				StaticInfo.brain.StartCoroutine( YieldCallStartAction() );
			}
			else
			{
				if( actionStartCallBack != null )
					actionStartCallBack();
			}
		}
		
		private IEnumerator YieldCallStartAction()
		{
			yield return new WaitForSeconds( yieldTime );
			if( actionStartCallBack != null )
				actionStartCallBack();
		}
		
		
		public void CallOverAction()
		{
			if( actionOverCallBack != null )
				actionOverCallBack();
		}
		
		public void CallUpdateAction()
		{
			if( actionUpdateCallBack != null )
				actionUpdateCallBack();
		}
		
			
		public void ActionTimeLogic()
		{
			// Time counts from the first frame the step is active, not from when its start
			// callback actually runs.
			currentActionTime += Time.deltaTime;
			if( currentActionTime >= actionTime )
			{
				isGoToNext = true;
			}
		}
		
		/// <summary>
		/// Resets the step so the list can be played again on the next skill run.
		/// </summary>
		public void SetActionToStartState()
		{
			isCalledStartAction = false;
			isGoToNext = false;
			currentActionTime = 0;
		}
	}
	
	// 除了中间的动作以外复写的step20之前的
	private void InitSkillAction()
	{
		// Builds five steps lasting 0.56 + 1.2 + 1.5 + 2.0 + 2.4 = 7.66 s. The steps hand off
		// through shared fields: isExecute, cameraSplimeAfter, and the car's position and
		// visibility.
		actionList = new List<SkillActionItem>();
		
		// The 0.53 s passed to CalculateMoveInfo is shorter than the 0.56 s step. MoveTowards
		// never overshoots, so the car reaches the boss and waits there before the step ends.
		SkillActionItem item1 = new SkillActionItem( 0.0f, 0.53f + 0.03f, 
		delegate()
		{
			ShowOrHideVariantEffect( true );
			CalculateMoveInfo( 0.53f );
		},
		delegate()
		{
			ShowOrHideVariantEffect( false );
			bossCtrl.UploadingFirstTailHit( bossCtrl.GetFirstQTEAtk() );
			ShowOrHideCar( false );
			}
		);
		item1.actionUpdateCallBack =
		delegate()
		{
			// Moves in a straight 3D line toward the boss's current position, at the speed worked
			// out when the step started.
			carCtrl.transform.position = Vector3.MoveTowards( carCtrl.transform.position, bossCtrl.transform.position, carMoveSpeed * Time.deltaTime );
		};
		actionList.Add( item1 );
		
		SkillActionItem item2 = new SkillActionItem( 0.0f, 1.2f, 
		delegate
		{
			ShowOrHideExecuteEffect( true );
			// Together with the loop in the over callback, this deals six QTE hits, each of
			// CalculateAngerSubHp, across the step.
			for( int i = 0; i < 3; i ++ )
			{
				bossCtrl.SubHp( bossCtrl.CalculateAngerSubHp(), BossControl.AtkWeaponType.QTE );
			}
		},
		delegate
		{
			for( int i = 0; i < 3; i ++ )
			{
				bossCtrl.SubHp( bossCtrl.CalculateAngerSubHp(), BossControl.AtkWeaponType.QTE );
			}
			bossCtrl.UploadingQTEHit();
			
			ShowOrHideExecuteEffect( false );
			// Leaves the car on the boss, where item3 and item4 take over its position.
			SetCarPositon( bossCtrl.transform.position );
		}
		);
		actionList.Add( item2 );
		
		// 111111111111换位置时间对应matrix的Scene 9-10
		SkillActionItem item3 = new SkillActionItem( 0.0f, 1.5f, 
		delegate
		{
			ShowOrHideUpEffect( true );
		},
		delegate
		{	
			ShowOrHideUpEffect( false );
			
			// Decides the execute branch: the boss is finished if its HP is at or below the first
			// QTE attack value. isExecute is never set back to false in this class, so it stays
			// true on later runs.
			if( bossCtrl.GetBossHp() <= bossCtrl.GetFirstQTEAtk() )
			{
				isExecute = true;
			}
						
			if( isExecute )
			{
				// Chooses the ending camera path for item4, which reads cameraSplimeAfter when its
				// delayed start runs.
				cameraSplimeAfter[0] = lastSplineAfter;
			}
			else
			{
				cameraSplimeAfter[0] = lastSplineBefore;
			}
			
			if( isExecute )
			{
				ShowOrHideDownAfterEffect( true );
				SetDownAfterEffectObjPosition( bossCtrl.transform.position );
			}
			else
			{
				ShowOrHideDownBeforeEffectObj( true );
				SetDownBeforeEffectObjPosition( bossCtrl.transform.position );
			}
		} 
		);
		
		item3.actionUpdateCallBack = 
		delegate()
		{
			// Keeps the up effect over the boss horizontally for the whole step.
			Vector3 pos =  bossCtrl.transform.position;
			SetUpEffectPositionXZ( pos.x, pos.z );
		};
		
		actionList.Add( item3 );
		
		SkillActionItem item4 = new SkillActionItem( 0.2f, 2.0f, 
		delegate()
		{	
			// 222222222222222摄像机换角度时间对应matrix的Scene 11
			cameraTraversal.DoTraversal( cameraSplimeAfter );
			// The bomb effect is chosen by the isExecute value fixed at the end of item3.
			if( isExecute )
			{
				ShowOrHideBombEffectObj( true );
			}
			else
			{
				ShowOrHideBombbombContinueEffectObj( true );
			}
			
			ShowOrHideCar( true );
		},
		delegate()
		{
			if( isExecute )
			{
				ShowOrHideDownAfterEffect( false );
			}
			else
			{
				ShowOrHideDownBeforeEffectObj( false );
			}
			
			Vector3 pos = carCtrl.transform.position;
			// Drops the car to y 0, since during the step it followed the falling effect's child
			// in the air.
			SetCarPositon( new Vector3( pos.x, 0, pos.z ) );
			
			bossCtrl.UploadingFirstTailHit( bossCtrl.GetFirstQTEAtk() );
		}
		);
		
		item4.actionUpdateCallBack =
		delegate()
		{
			// Runs every frame from the start of the step, including the 0.2 s before the delayed
			// start. It needs the child transform cached when the effect loaded.
			if( isExecute )
			{
				Vector3 pos =  bossCtrl.transform.position;
				SetDownAfterEffectObjPositionXZ( pos.x, pos.z );	
				SetCarPositon( downAfterEffectChildObj.position );
			}
			else
			{
				Vector3 pos =  bossCtrl.transform.position;
				SetDownBeforeEffectObjPositionXZ( pos.x, pos.z );
				SetCarPositon( downBeforeEffectChildObj.position );
			}
		};
		
		actionList.Add( item4 );
		
		SkillActionItem item5 = new SkillActionItem( 0f, 2.4f, 
		delegate()
		{
		},
		delegate()
		{
			Debug.LogError( "actionItme7" );
			if( isExecute )
			{
				ShowOrHideBombEffectObj( false );
				// On an execute the car is put 60 units behind the boss along world Z. Otherwise
				// its X is reset to 0 and wheelID is set to 2.
				carCtrl.transform.position = bossCtrl.transform.position - 60 * Vector3.forward;
			}
			else
			{
				ShowOrHideBombbombContinueEffectObj( false );
				carCtrl.wheelID = 2;
				Vector3 pos = carCtrl.transform.position;
				carCtrl.transform.position = new Vector3( 0, pos.y, pos.z );
			}
		}
		);
		
		actionList.Add( item5 );
	}
		
	private float carMoveSpeed;
	private void CalculateMoveInfo( float time )
	{
		if( carCtrl != null && bossCtrl != null )
		{
			// Speed is the Z gap plus the distance the car covers at moveSpeedS in the same time,
			// divided by that time. Boss z 100, car z 40, moveSpeedS 20 and time 0.53 give (60 +
			// 10.6) / 0.53 ≈ 133.2 units per second.
			float distanceZ = bossCtrl.transform.position.z - carCtrl.transform.position.z;
			distanceZ += carCtrl.moveSpeedS * time;
			carMoveSpeed = distanceZ / time;
		}
	}
	
	private void ShowOrHideCar( bool isShow )
	{
		if( carCtrl != null )
		{
			// Only the model is toggled; the car object and its transform stay active and can
			// still be moved.
			carCtrl.carModel.SetActive( isShow );
		}
	}
	
	private void SetCarPositon( Vector3 pos )
	{
		if( carCtrl != null )
		{
			carCtrl.transform.position = pos;
		}
	}
	
	// 执行某一个动作
	protected virtual void ActionIngLogic() 
	{
		// In order: the active-time limit, the HP check, moving the camera path to the boss, a
		// one-time start, the timer, the update callback, and then, if due, the over callback and
		// the move to the next step. A new step's start runs on the following frame.
		SkillCDTimeLogic();
		
		CheckIsAutoEndSkillAction();
		
		if( currentSkillAction != null )
		{
			SetTraversalSplinesPosition( bossCtrl.transform.position );
			
			if( !currentSkillAction.isCalledStartAction )
				currentSkillAction.CallStartAction();
			
			currentSkillAction.ActionTimeLogic();
			currentSkillAction.CallUpdateAction();
			if( currentSkillAction.isGoToNext )
			{
				currentSkillAction.CallOverAction();
				currentSkillAction.SetActionToStartState();
				// Anger is zeroed on each advance to another step. After the last step the state
				// goes to Over, which zeroes it again.
				actionIndex ++;
				if( actionIndex < actionList.Count )
				{
					currentSkillAction = actionList[actionIndex];
					// 召唤技置为0
					carCtrl.bossPlay.anger = 0;
				}
				else
				{
					currentActionState = ActionState.Over;
				}
			}
		}
	}
		
	// 技能准备OVER之后设置CD
	protected virtual void ActionOverLogic()
	{
		// Rewinds the list so the next run starts at item1; the finished items were already reset
		// in ActionIngLogic or SetOverSkill.
		actionIndex = 0;
		if( carCtrl != null )
		{
			carCtrl.SetIsStopMove( false );
		}
		
		if( bossCtrl != null )
		{
			bossCtrl.SetIsStopMove( false );
		}
		
		isOverOnceSkill = true;
		
		//取消禁止车辆操作
		carCtrl.isInExecuteModel = false;
		// The QTE button is reset and its timing restarted only when the boss was not executed.
		if( !isExecute )
		{
			brain.uiControl.ResetBtn();
			brain.uiLogic.infoUIManage.QTEBtnStart.Timing();
		}
		
		//召唤技置为0
		carCtrl.bossPlay.anger = 0;
		brain.uiLogic.infoUIEffect.ActiveQTEBtnStart( false );
		
		// Over lasts a single frame; the cooldown phase starts on the next one.
		currentActionState = ActionState.OverToStartCD;
	}
	
	// 从over状态到开始下一次计时逻辑
	protected virtual void ActionOverToStartLogic()
	{
		NextSkillCDTimeLogic();
	}
	
	// 下一次执行技能CD计时逻辑
	private void NextSkillCDTimeLogic()
	{
		// skillCDTime is 0 unless SetSkillCDTime gave it a positive value, and then the state goes
		// back to Wait on the next frame. With 5, Wait returns after 5 seconds of accumulated
		// frame time.
		if( skillCDTime > 0 )
		{
			currentSkillCDTime += Time.deltaTime;
			if( currentSkillCDTime >= skillCDTime )
			{
				currentSkillCDTime = 0;
				currentActionState = ActionState.Wait;
			}
		}
		else
		{
			currentActionState = ActionState.Wait;
		}
	}
	
	
	// 挂起状态逻辑
	protected virtual void HangUpActionLogic()
	{
		Debug.LogError( "技能挂起逻辑" );
	}
	
	// Over==================================================================
	// 设置技能结束
	public void SetOverSkill()
	{
		// Outside Ing, only the state changes. In every case the state is forced to Over, so
		// ActionOverLogic then resets anger, movement and the UI. The interrupted step's over
		// callback is never called.
		if( currentActionState == ActionState.Ing && currentSkillAction != null )
		{
			currentSkillAction.SetActionToStartState();
			ShowOrHideVariantEffect( false );
			ShowOrHideExecuteEffect( false );
			ShowOrHideUpEffect( false );
			ShowOrHideDownAfterEffect( false );
			ShowOrHideDownBeforeEffectObj( false );
			ShowOrHideBombEffectObj( false );
			ShowOrHideBombbombContinueEffectObj( false );
			ShowOrHideCar( true );
		}
		currentActionState = ActionState.Over;
	}
	
	public bool IsOverExexuteSkillAction()
	{
		// Returns true when no skill run is in progress: before the first click and again after
		// Over.
		return isOverOnceSkill;
	}
			
	// 设置技能激活的持续时间
	public void SetSkillTime( float time )
	{
		// Non-positive values are ignored, so once a limit is set it cannot be returned to 0,
		// which means unlimited.
		if( time > 0 )
		{
			skillTime = time;
		}
	}
	
	// 设置技能的CD时间
	public void SetSkillCDTime( float time )
	{
		if( time > 0 )
		{
			skillCDTime = time;
		}
	}
	
	// 设置怒气最大值
	public void SetMaxEnergy( float energy )
	{
		// Non-positive values are ignored and the previous maximum is kept, 100 after Init.
		if( energy > 0 )
		{
			maxEnergy = energy;
		}
	}
	
	private void CarFollowBoss()
	{
		// Moves the car onto the boss's Z while keeping its own X and Y.
		if( carCtrl != null && bossCtrl != null )
		{
			Vector3 pos = carCtrl.transform.position;
			SetCarPositon( new Vector3( pos.x, pos.y, bossCtrl.transform.position.z ) );
		}
	}
}
