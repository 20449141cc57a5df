/*
 * Runs one racing car, player or NPC, one physics step at a time. FixedUpdate first checks pause,
 * countdown and stop flags, then runs the timed buff, weapon, shadow and UI logic. After that it
 * takes either the death-and-revival path or the driving path, which covers lane swaying,
 * drifting, jumps and the choice of camera. Sideways motion is lane based: wheelID indexes
 * wheelPosX, DisposeWheel slides the car toward that lane, and ReplyWheel, TurnR and TurnL tilt
 * the model. Forward motion comes from CarSpeedChange, which adds buff, nitrogen and ribbon boosts
 * into a capped target speed. Awake adds helper components, GetCarRelyOnScript binds the sibling
 * components and body objects, and Init then needs brain, carStatus and carShadow to be set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarControl : MonoBehaviour
{

		//--------------左右键控制---------------
		protected float superInResurgenceMaxTime = 2.0f;		//无敌态持续时间
		/// <summary>
		/// Stays true until the first dying frame records resurgencePosZ. Resurgence sets it back
		/// to true after a respawn so the next death records a fresh position.
		/// </summary>
		protected bool initResurgencePosZ = true;				//初始化复活坐标

		/// <summary>
		/// Sideways step for the current DisposeWheel call. It is reset to wheelSpeed on every call
		/// and halved once the car is close to its target lane while the key is released.
		/// </summary>
		protected float curWheelSpeed = 0;						//当前摇摆速度
		/// <summary>
		/// Degrees per frame that ReplyWheel eases the model yaw and body roll back toward zero.
		/// OpenDriftingSucceed also passes it as the ribbon boost duration, so a drift success
		/// boosts for 2.5 seconds.
		/// </summary>
		public const float DWheelSpeedChangeValue = 2.5f;		//小角度转动改变方向所需角度
		public const float AWheelSpeedChangeValue = 46f;		//转动改变方向所需角度
		/// <summary>
		/// Seconds since the post-revival ghost state began; it is reset to 0 when Resurgence
		/// respawns the car.
		/// </summary>
		protected float superInResurgenceTime = 0;				//无敌态计时
		/// <summary>
		/// Counts frames of the post-revival state. The model is hidden while count % 10 is below
		/// 5, so it shows and hides in blocks of five frames.
		/// </summary>
		private int superInResurgenceFlickerCount = 0;			//无敌态闪烁计数
		/// <summary>
		/// World z where the car died; Resurgence respawns it 20 units ahead of this point or 100
		/// units behind it.
		/// </summary>
		protected float resurgencePosZ = 0;						//复活坐标
		/// <summary>
		/// Accumulated yaw of carModel in degrees, written back into localEulerAngles. TurnR raises
		/// it to at most 15, TurnL lowers it to 345, and ReplyWheel steps it back by 2.5 per frame.
		/// </summary>
		private float turnAngleValue = 0;						//摆头角度
		/// <summary>
		/// Accumulated roll of the whole car, used when IsCarAirplane is set and by the Z branches
		/// of ReplyWheel.
		/// </summary>
		private float turnAngleValueZ = 0;						//摆头时车身Z角度
		/// <summary>
		/// One-shot guards for the snap step in the key-released branch of DisposeWheel. They are
		/// set true while the key is held and cleared after the snap.
		/// </summary>
		private bool isTempMoveL = true;
		private bool isTempMoveR = true;
		//--------------捷径------------------
		private float comboOvertakeTime = 0;					//连续超车冷却
		public const float AcceleratedChangeValue = 1.0f;		//加速改变车辆速度
		public const float MaxSpeedChangeValue = 1.0f;			//最大改变车辆速度
		/// <summary>
		/// Duration of the current ribbon boost; InAcceleratingRibbonLogic ends the boost when
		/// acceleratingRibbonCount reaches it.
		/// </summary>
		private float acceleratingRibbonTime = 0;				//捷径时间
		private float acceleratingRibbonCount = 0;				//捷径计数
		/// <summary>
		/// True during the 0.3 second gap between the first nitrogen step and the nitrogen effect.
		/// ClickAccelerationBtn refuses further steps while it is set, and CarLidLogic clears it.
		/// </summary>
		private bool isOpenCarLid = false;						//打开喷火箱盖状态
		private float openCarLidTime = 0;						//打开喷火箱盖计数
		/// <summary>
		/// Time since the last overtake; OvertakeCarLogic clears isOvertakeCar after 1.5 seconds.
		/// </summary>
		private float overtakeTimeCount = 0;					//超车计数
		/// <summary>
		/// Time since the last drift success; DriftingSucceedLogic ends the effect after 1.5
		/// seconds.
		/// </summary>
		private float driftingSucceedTimdCount = 0;				//漫成计数
		private int comboOvertakeCount = 0;						//连续超车计数
		//--------------QTE------------------
		private int QTEType = 0;								//QTE情况，-1为没有QTE
		/// <summary>
		/// Picked at random from 0 to 3 in OpenQTE and handed to the QTE UI.
		/// </summary>
		private int QTEUIType = 0;								//QTE连滑动指示种类
		/// <summary>
		/// Set by ClickSureQTE. It is read once when the drift animation ends to grant the drift
		/// score and nitrogen, then cleared.
		/// </summary>
		private bool isWheelQTESucceed = false;					//漂移成功
		//--------------特殊------------------
		protected GameObject hpMountPoint = null;				//头顶挂载点
		//--------------摄像机-------------------
		private bool isInitMoveConfigCamera = true;				//移动摄像机初始化
		/// <summary>
		/// Cooldown that strengthenCameraCDTime must reach before SetOpenStrengthenCamera switches
		/// to the look-at camera; SetStrengthenCameraCDTimeMax replaces it.
		/// </summary>
		private float strengthenCameraCDTimeMax = 50000f;		//加强摄像机持续时间
		//--------------车阴影-------------------
		private UnityEngine.Transform carShadowParent = null;	//车阴影原父节点
		/// <summary>
		/// While true, FireCommonWeapon refuses to fire.
		/// </summary>
		public bool isInExecuteModel = false;

		//-------------日志记录类-----------------
		[HideInInspector]
		public GameLog
				gamelog;
		[HideInInspector]
		public GameLogTime
				gamelogTime;

		/// <summary>
		/// Per-car counters; both overtake paths call AddOverTake on it.
		/// </summary>
		public CarDataStatistics carDataStatistics = new CarDataStatistics ();

		public CarInGatlingGunLogic carInGatlingGunLogic;

		/// <summary>
		/// Empty; setup happens in Awake, GetCarRelyOnScript and Init.
		/// </summary>
		public CarControl ()
		{
		}

		#region	计算属性
		/// <summary>
		/// Role of the car. Much of this class branches on Player, for example for sounds, logs, UI
		/// and death reprieves.
		/// </summary>
		public enum CarType
		{
				Player,
				BossNpc,
				NPC,
				AINPC,
				Special,
				Attack,
				Thief,
				Collider,
				ArmsNpc
		};

		/// <summary>
		/// The setter forces carTeamType to 1 for Player and leaves it unchanged for other types.
		/// To give a player another team, call SetCurCarTeamType after setting carType.
		/// </summary>
		public CarType carType {
				get {	
	
						return carCurType;
				}
				set {		

						carCurType = value;
						if (carCurType == CarType.Player) {
								carTeamType = 1;
						}
				}
		}

		private CarType carCurType;
		//队伍类型 0: 燕系 1 :光系
		public int carTeamType = 0;
		//车辆初始角度
		private float carEulerAnglesX = 0f;
		//命名为卡牌Id
		private int cardPropertyID = 0;

		public PlayerAudioSource playerAS { get; set; }

		/**
	 * 摄像机
	 */
		public CameraFollow cFollow{ get; set; }

		//摄像机跟拍组件
		private CameraTraversal cameraTraversal {
				// Looks up the component on cFollow each time it is read, so it throws if cFollow
				// is not set yet.
				get {
		
						return cFollow.GetComponent<CameraTraversal> ();
				}
		}	
	
		/*
	 * 电脑大脑赋值时赋值
	 */
		public Brain brain {
				// Central game reference. Almost every method dereferences brain, so it must be
				// set before Init and before the first physics frame.
				get;
				set;
		}

		/*
	 * 车辆排名赋值时赋值
	 */
		public CarRanking carRanking { get; set; }
	
		/*
	 * 车辆状态
	 */
		public CarStatus carStatus {
				get;
				set;
		}
	
		/*
	 * 车辆动画
	 */
		public CarAnimator carAnimator {
				get;
				set;
		}
	
		/*
	 * 车辆特效
	 */
		public CarEffect carEffect {
				get;
				set;
		}
	
		/*
	 * 车辆氮气
	 */
		public CarNitrogen carNitrogen {
				get;
				set;
		}
	
		/*
	 * 车辆武器
	 */
		public CarCreateWeapon createWeapon{ get; set; }
	
		/*
	 * 车辆身体挂载点脚本
	 */
		public CarBodyMountPoint bodyMountPoint { get; set; }
	
		/*
   * 车辆皮肤
   */
		protected CarSkin carSkin { get; set; }
	
		/*
   * 车辆皮肤
   */
		protected AiNpcSkin aiNpcSkin { get; set; }
	
		/*
	 * 车模型
	 */
		public GameObject carModel { get; set; }
	
		/*
	 * 车阴影
	 */
		public GameObject carShadow { get; set; }
	
		/*
	 * 碰撞挂载点
	 */
		public GameObject triggerParent { get; set; }

		public GameObject weaponTrigger { get; set; }
	
		public GameObject overtakeTrigger { get; set; }
	
		public GameObject carCheckObj { get; set; }
	
		public GameObject bodyCollider { get; set; }

		/*
	 * 车皮肤ID
	 */
		public int carSkinID { get; set; }
 
		public bool isExecuteBegin321 { get; set; }
 
		public bool isWaitBegin321 { get; set; }

		public bool isChangeCar { get; set; }
 
		#endregion

		#region	获取配置属性
		/**
	 * 获取称号配置属性
	 */
		public CarTitleProperty titleProperty { get; set; }

		/**
	 * 获取卡牌配置属性
	 */
		public CarCardProperty cardProperty { get; set; }
		/**
	 * 车辆女神属性
	 */
		public CarGirlProperty girlProperty { get; set; }
		/**
	 * 车辆女神提拔属性
	 */
		public CarGirlUpdateProperty girlUpdateProperty { get; set; }
		/**
	 * 车辆武器属性
	 */
		public CarWeaponProperty carWeaponProperty { get; set; }
		/**
	 * boss释放武器方式属性
	 */
		public BossPlayingMethod bossPlay { get; set; }
		/**
	 * 推广数据
	 */
		public CarPromotionData promotionData { get; set; }
		/**
	 * 挑战的数据
	 */
		public CarChallengeData challengeData { get; set; }

		public CarArenaModeData arenaPatternData{ get; set; }
		/**
	 * 挑战关卡道具功能
	 */
		public CarChallengeFunction challengeFunction { get; set; }
		#endregion

		#region	携带车辆状态属性
		/**
	 * 飞机变身
	 */
		public bool IsCarAirplane { get; set; }
	
		/// <summary>
		/// Length of the airplane flight in seconds; SetJumpAirplaneUp sets it to 15.
		/// </summary>
		private float airplaneTime { get; set; }

		/// <summary>
		/// Seconds flown in the GoFly phase; when it reaches airplaneTime the plane starts
		/// descending.
		/// </summary>
		private float airplaneTimeCount = 0;
	
		/**
	 * 幽灵变身
	 */
		public bool IsCarGhost{ get; set; }
	
		/// <summary>
		/// Length of the ghost buff: the requested time plus the girl-upgrade addition.
		/// </summary>
		private float ghostTime{ get; set; }

		/// <summary>
		/// Seconds spent in the ghost buff; GhostLogic ends the buff when it reaches ghostTime.
		/// </summary>
		private float ghostTimeCount = 0;
	
		/**
	 * 无敌
	 */
		public bool IsCarSuper { get; set; }
	
		/// <summary>
		/// Seconds spent in the super buff; SuperLogic also reports it as a fraction of superTime
		/// through specialCDTime.
		/// </summary>
		private float superTimeCount { get; set; }
	
		/// <summary>
		/// Length of the super buff: the requested time plus the girl-upgrade addition.
		/// </summary>
		private float superTime { get; set; }
	
		/**
	 * 路道之王
	 */
		public bool IsCarRoadKing{ get; set; }

		/**
	 * 变身Npc
	 */
		public bool IsCarArms{ get; private set; }
	
		/// <summary>
		/// Countdown of the NPC transformation, started at 10 seconds by ChangeCarArms(true).
		/// CarArmsLogic ends the transformation once it reaches zero or below.
		/// </summary>
		private float armsTimeCount;
	
		/// <summary>
		/// While set, steering input is forwarded to this NPC, and CarSpeedChange moves it forward
		/// together with this car.
		/// </summary>
		public NpcControl armsControl{ get; private set; }
	
		/// <summary>
		/// While transformed, CarArmsLogic pulls the car back to this object's position whenever
		/// the car gets ahead of it.
		/// </summary>
		private GameObject armsFollowObj;

		/**
	 * 特殊加速
	 */
		public bool IsCarSpecialSpeed{ get; set; }
	
		/// <summary>
		/// Countdown of the special speed state, set to 4 seconds by OpenCarSpecialSpeed.
		/// </summary>
		private float specialSpeedTimeCount = 0;

		/// <summary>
		/// Cleared on revival.
		/// </summary>
		public bool isBySuperCarAtk{ get; set; }
	
		#endregion
 
		#region	车辆属性

		/**
	 * 车辆血量值
	 */
		public float carHp { get; set; }
		/**
	 * 车辆血量上限
	 */
		public float carMaxHp { get; set; }
		/**
	 * 车辆血量显示
	 */
		public float carHpPercent{ 
				// Health as a percentage of carMaxHp, for example 30 of 120 gives 25. A zero
				// maximum returns 0 so that no division by zero happens.
				get {
						if (carMaxHp == 0) {
								return 0;
						}
						return carHp * 100 / carMaxHp;
				} 
		}
		/**
	 * 车辆防御值
	 */
		public float def { get; set; }
		/**
	 * 车辆象速度
	 */
		public float speed { get; set; }
		/**
	 * 车辆实际速度
	 */
		public float moveSpeedS { get; set; }
		/**
	 * 车辆加速度
	 */
		public float acceleration { get; set; }

		/// <summary>
		/// Recomputed on every CarSpeedChange call, then added to speed and folded into the
		/// distance moved.
		/// </summary>
		private float curAcceleration = 0;
		/**
	 * 车辆最大速度
	 */
		public float maxSpeed { get; set; }

		/// <summary>
		/// maxSpeed after the title bonus in Init. GoDown restores maxSpeed to this value on
		/// landing, which undoes the airplane's 500.
		/// </summary>
		protected float saveMaxSpeed = 0;
		/**
	 * 车辆摇摆速度
	 */
		public float wheelSpeed{ get; set; }
		/**
	 * 车辆等级
	 */
		public string carLevel{ get; set; }
		/**
	 * 车辆当前武器
	 */
		public CarWeapon commonWeapon { get; set; }
	
		/// <summary>
		/// Cap on weaponCurReserve; Init sets it to 3.
		/// </summary>
		public int weaponMaxReserve{ get; set; }

		/// <summary>
		/// Number of weapon charges held. It is changed only through AddWeaponReserve,
		/// SetWeaponReserve, SubWeaponReserve and CallDestroyWeapon.
		/// </summary>
		public int weaponCurReserve{ get; private set; }

		/**
	 * 临时储存的武器
	 */
		public CarWeapon stockpileCommonWeapon{ get; set; }
	
		/// <summary>
		/// Set after a weapon empties. SureDestroyWeaponModel then clears commonWeapon each frame
		/// once the model has finished going away.
		/// </summary>
		private bool isSureDestroyWeapon{ get; set; }

		/// <summary>
		/// While true, FireCommonWeapon and FireCardsWeapon refuse to fire.
		/// </summary>
		public bool isLockFireWeapon{ get; set; }

		public bool isUseBossLG{ get; set; }
	
		/// <summary>
		/// Set by Resurgence on respawn; SuperInResurgence runs the blinking ghost state while it
		/// is true.
		/// </summary>
		public bool isSuperInResurgence{ get; set; }

		/// <summary>
		/// Revival choice made through the dialog callbacks; Resurgence reads it when the wait time
		/// runs out.
		/// </summary>
		public bool isSurnResurgence{ get; set; }

		/// <summary>
		/// True while a steer key is held. DisposeWheel then moves the car freely; once it is
		/// false, the car glides into the lane at wheelID and stops there.
		/// </summary>
		public bool continuousPressWheel{ get; set; }
	
		/**
	 * 车辆是否侧面碰撞
	 */
		public bool isBroadsideCollide{ get; set; }
	
		/**
	 * 车辆不能动
	 */
		public bool isNotMove{ get; set; }
	
		/**
	 * 车辆不能向左
	 */
		public bool isNotMoveL{ get; set; }
	
		/**
	 * 车辆不能向右
	 */
		public bool isNotMoveR{ get; set; }
	
		/**
	 * 车辆摇摆向右
	 */
		public bool isTurnR{ get; set; }
	
		/**
	 * 车辆摇摆向左
	 */
		public bool isTurnL{ get; set; }

		/**
	 * 车辆当前边缘
	 */
		public bool isTurnMargin{ get; set; }

		/**
	 * 锁定操作
	 */
		public bool isLockBtn{ get; set; }
	
		/**
	 * 车辆是否进入加速条
	 */
		public bool isInAcceleratingRibbon{ get; set; }

		/**
	 * 车辆是否进入减速条
	 */
		public bool isInDecelerationStrip{ get; set; }

		/**
	 * 是否开启减速
	 */
		public bool isOpenDecelerate{ get; set; }
	
		/**
	 * 是否开启加速
	 */
		public bool isOpenAcceleration{ get; set; }
	
		/**
	 * 氮气加速等级
	 */
		public int accelerationLevel { get; set; }
		/**
	 * 捷径加速值
	 */
		protected float addAcceleratingRibbonSpeed{ get; set; }
		/**
	 * 加速1的值
	 */
		protected float addAccelerateSpeed1{ get; set; }
		/**
	 * 加速2的值
	 */
		protected float addAccelerateSpeed2{ get; set; }
		/**
	 * 加速3的值
	 */
		protected float addAccelerateSpeed3{ get; set; }
	
		/**
	 * 车辆是否启动拉近摄像机
	 */
		public bool isZoomCamera{ get; set; }
	
		/**
	 * 	摇摆下标
	 */
		public int wheelID{ get; set; }
	
		/**
	 * 	摇摆数组对应的坐标
	 */
		public float[] wheelPosX { get; set; }

		/**
	 * 	超车
	 */
		public bool isOvertakeCar{ get; set; }
	
		/**
	 * 	漂移成功
	 */
		public bool isDriftingSucceed{ get; set; }

		/**
	 * 	QTE闪避标识
	 */
		public bool isQTEDodgeDetection{ get; set; }
		
		/// <summary>
		/// While true, steering input is refused. DisposeWheel clears it when the car settles into
		/// a lane.
		/// </summary>
		public bool isOpenBossDodge{ get; set; }

		/// <summary>
		/// While true, both steering entry points return at once.
		/// </summary>
		public bool isBossComeOnNotClickBtn{ get; set; }
		
		//是否点向右摇摆
		public bool isWheelR { get; set; } 
		//是否点向左摇摆
		public bool isWheelL { get; set; } 
		
		//是否进入QTE
		public bool isInQTE { get; set; } 
		
		//是否点击了进行了QTE动作
		public bool isQTEOperationTrue { get; set; }
		
		//QTE时间缩放比例
		public float QTETimeScaleCount { get; set; }
		
		/*
	 * 摇摆时所用模型脚本引用
	 */
		public AutoWheelR autoWheelR { get; set; } 
		
		/**
	 * 摇摆时所用模型脚本引用
	 */ 
		public AutoWheelL autoWheelL { get; set; }
	
		//特殊通道---------------------------------
		/**
	 * 是否进入通道
	 */
		public bool isInTortuous { get; set; }
	
		/**
	 * 通道引用
	 */
		public SplinePath tortuousSP { get; set; }
		/**
	 * 通道点
	 */
		public List<Vector3> tortuousPoints { get; set; }
		/**
	 * 当前点下标
	 */
		public int curTortuousID { get; set; }  
	
		//自由摇摆---------------------------------
		/**
	 * 是否进入自由摇摆
	 */
		public bool isInSWheel { get; set; }
		/**
	 * 自由摇摆引用
	 */
		public SplinePath SWheelSP { get; set; }
		/**
	 * 自由摇摆点
	 */
		public List<Vector3> SWheelPoints { get; set; }
		/**
	 * 自由摇摆下标
	 */
		public int curSWheelID { get; set; }  
	
		/**
	 * QTE
	 */
		public bool isSheelQTE { get; set; }
	
		/// <summary>
		/// Countdown between missiles during the airplane's GoFly phase. It starts at 0.1 to 0.35
		/// seconds and is reloaded with 0.1 to 0.4 seconds after each shot.
		/// </summary>
		private float fireAirplaneGMTime = 0;
		/// <summary>
		/// Cars already targeted during the current flight. It is created, or cleared, when the
		/// plane levels off into GoFly.
		/// </summary>
		private List<GameObject> airplaneYetFireNpc;
	
		/// <summary>
		/// Set by SubWeaponReserve when another charge remains. It blocks FireCommonWeapon until
		/// SureDestroyWeaponModel pulls the next weapon model.
		/// </summary>
		private bool isCreateReserveWeapon = false;
	
		/// <summary>
		/// Set when the reserve becomes exactly 1 while a weapon is still held, so that the next
		/// weapon destroy also pulls a replacement.
		/// </summary>
		private bool isCreateBugWeapon = false;

		/// <summary>
		/// While set, SubCarHp passes all damage to the armour and leaves carHp untouched.
		/// </summary>
		public GameObject curArmouredObj{ get; set; }
	
		private Armoured curArmoured{ get; set; }

		//碰撞只响应一次
		public bool isOnlyOneCol { get; set; }

		public GameObject curUIHp{ get; set; }

		public OtherHpItem otherHpItem{ get; set; }

		protected HurtNumController hurtNumController{ get; set; }
				
		#endregion
 
		/**
	 * 滚动规则
	 */
		public enum BranchType
		{
				Left,
				Right,
				Noting
		}

		public LeagueRandPlayer leagueRandPlayer{ get; set; }
		
		/// <summary>
		/// Init sets this to Noting.
		/// </summary>
		public BranchType curBranchType{ get; set; }
		
		/// <summary>
		/// Held at 1.5 while the game runs. After the game ends it counts down, and the normal
		/// camera keeps following only until it runs out, except in the boss modes.
		/// </summary>
		private float delayDieCameraTime = 0;
		
		/// <summary>
		/// Compared against strengthenCameraCDTimeMax in SetOpenStrengthenCamera and reset to 0
		/// when the look-at camera opens.
		/// </summary>
		private float strengthenCameraCDTime = 0;

		/// <summary>
		/// One-frame boost flags. The next CarSpeedChange multiplies speed by 1.1 and clears the
		/// flag, so each trigger gives a single 10% jump.
		/// </summary>
		private bool isChangeSpeedAccelerating = false;
		private bool isChangeSpeedSuper = false;

		/// <summary>
		/// Makes sure a finished jump adds to the landing statistics only once.
		/// </summary>
		private bool isStatisticsJumpData = false;
		
		/// <summary>
		/// When set, the landing in GoDown triggers a tail camera shake and then clears this flag.
		/// </summary>
		private bool isJumpShakeCamera = false;
		
		/// <summary>
		/// Makes the landing rewards in GoDown (nitrogen, restoring maxSpeed, the landing sound,
		/// the mission count) apply once per jump.
		/// </summary>
		private bool isResetGoDownData = false;
		
		/// <summary>
		/// Number of jump starts since the last landing. Above 1, GoUp raises the nose at 8 instead
		/// of 6 times moveSpeedS per frame.
		/// </summary>
		protected int checkSlopeCount = 0;
		
		private JumpRotationType curJumpRotationType = JumpRotationType.GoUp;
		
		/// <summary>
		/// Accumulated roll in degrees during the dynamite spin. It only decreases, and is reset to
		/// 0 when the spin finishes.
		/// </summary>
		private float jumpRotationZ = 0;

		private JumpFlyType curJumpFlyType = JumpFlyType.GoUp;
		
		/// <summary>
		/// Extra height of the shadow above groundHigh: 0.2 while climbing, 0 after landing.
		/// </summary>
		private float tempJumpShadowY = 0f;

		/// <summary>
		/// Set once the car has died without reviving; Resurgence returns at once after that.
		/// </summary>
		private bool isEndGame = false;

		/// <summary>
		/// Time spent dead; compared against resurgenceMaxTime.
		/// </summary>
		protected float resurgenceTimeCount = 0;//复活倒计时

		/// <summary>
		/// Set by ClickSureResurgenceBoss so that the next respawn also resets the boss position.
		/// </summary>
		private bool isResetBossPos = false;

		#region 超级超车头头

		/// <summary>
		/// Set to 3 on revival. ResurgenceSuperStatus refills carHp every frame until it runs out.
		/// </summary>
		private float superStatusTime = 0;
        /// <summary>
        /// Shadow scale captured in Init; SuperInResurgence puts it back each frame.
        /// </summary>
        protected Vector3 tempResurgenceShadowScale;

		/// <summary>
		/// True only until the end of the frame in which ReceiveCollider was called.
		/// </summary>
		public bool isReceiveCollider{ get; private set; }

		#endregion

		/*---------------------------------------
	 * unity 生命周期  
	 */
		void Awake ()
		{
				// Each car gets its own log objects; other methods write only the player's
				// counters into them.
				gamelog = GameLog.CreateFactory ();
				gamelogTime = GameLogTime.CreateFactory ();
		
				// Any CarCalfRoundLogic already present is destroyed and a fresh one is added and
				// bound to this car. Unity's Destroy is deferred, so the field must point at the
				// new one, as it does here.
				carCalfRound = gameObject.GetComponent<CarCalfRoundLogic> ();
				if (carCalfRound != null)
						Destroy (carCalfRound);
				carCalfRound = gameObject.AddComponent<CarCalfRoundLogic> ();
				carCalfRound.SetCarControl (this);
		
				carInSeaFireLogic = gameObject.GetComponent<CarInSeaFireLogic> ();
				if (carInSeaFireLogic != null)
						Destroy (carInSeaFireLogic);
				carInSeaFireLogic = gameObject.AddComponent<CarInSeaFireLogic> ();
				carInSeaFireLogic.SetCarControl (this);
		
				carConcreteLogic = gameObject.GetComponent<CarConcreteLogic> ();
				if (carConcreteLogic != null)
						Destroy (carConcreteLogic);
				carConcreteLogic = gameObject.AddComponent<CarConcreteLogic> ();
				carConcreteLogic.SetCarControl (this);
		
				// These two helpers are added without first removing an existing copy.
				carInEruptionLogic = gameObject.AddComponent<CarInEruptionLogic> ();
				carInEruptionLogic.SetCarControl (this);
				
				carInGatlingGunLogic = gameObject.AddComponent<CarInGatlingGunLogic>();
				carInGatlingGunLogic.SetCarControl(this);

				// Finds the jump checker in the children; the same lookup can be repeated later by
				// SetShowGatlingGunEffectInterval.
				GetCarCheckJumpScript ();
		}
		
		void Start ()
		{
		}

		#region	初始化设置属性等
		/// <summary>
		/// Prepares a car for a race. It applies the skin, loads weapon, card, girl and challenge
		/// settings, resets the movement flags, and works out speed and nitrogen bonuses. Then it
		/// fills health after the cards have raised the maximum. It dereferences brain, carShadow,
		/// carStatus and createWeapon, so GetCarRelyOnScript and the brain assignment must come
		/// first.
		/// </summary>
		public void Init ()
		{
		
				// The car must have a child named HpMountPoint, otherwise this line throws.
				hpMountPoint = transform.FindChild ("HpMountPoint").gameObject;
		
				CarSetDefaultSkin carSetSkin = GetComponent<CarSetDefaultSkin> ();
				if (carSetSkin != null) {
						carSetSkin.YieldSetDefaultSkin (carSkinID);
				}
				// The skin component is applied once, when carSkinID is not 0, and then removed.
				// The AI skin component is removed as well.
				if (carSkin != null) {
						if (carSkinID != 0) {
								carSkin.ChangeSkin (carSkinID);
						}
						Destroy (carSkin);
						carSkin = null;
				}
				if (aiNpcSkin != null) {
						Destroy (aiNpcSkin);
						aiNpcSkin = null;
				}
		
				InitWeaponProperty ();
				InitCardProperty ();
				InitChallengeFunction ();
		
				weaponMaxReserve = 3;
				
				// Hurricane and NewBie start with no weapon charge. Every other mode gets one
				// charge and shows the configured weapon model and its UI icon right away.
				switch (StaticInfo.GameModel) {
				case StaticInfo.ModelType.Hurricane:
				case StaticInfo.ModelType.NewBie:
						break;
				default:
						
						AddWeaponReserve ();
						if (carWeaponProperty != null) {
								switch (carWeaponProperty.curShowType) {
								case CarWeaponProperty.ShowType.GatlingGun:
										createWeapon.PullGatlingGun ();
										brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.geLinJiQiang);
										break;
								case CarWeaponProperty.ShowType.GuidedMissile:
										createWeapon.PullGuidedMissile ();
										brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.daodan);
										break;
								case CarWeaponProperty.ShowType.LaserGun:
										createWeapon.PullLaserGun ();
										brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.jiGuangQiang);
										break;
								}
						}
						break;
				}
				
				InitEquipGirl ();
				InitGirlUpdateProperty ();
		
				isWheelR = false;
				isWheelL = false;
		
				isInTortuous = false;
		
				continuousPressWheel = false;
				isGoDown = false;
				changeAngle = 360f;
				isOvertakeCar = false;
				isNotMove = false;
				isOpenAcceleration = false;
				accelerationLevel = 0;
				isOpenDecelerate = false;
				isZoomCamera = false;
				isBroadsideCollide = false;

				inSkyTime = 0f;
				// The SSSS title bonus is worked out from speed, not from maxSpeed, and is added
				// to maxSpeed. The JXXQ bonus is worked out from acceleration.
				maxSpeed += GetTitleValue (CarTitleProperty.TitleType.SSSS, speed);
				acceleration += GetTitleValue (CarTitleProperty.TitleType.JXXQ, acceleration);
				// saveMaxSpeed is captured here, before InitCardValue adds any SpeedAdd card
				// bonus; GoDown later restores maxSpeed to this value.
				saveMaxSpeed = maxSpeed;
				tempResurgenceShadowScale = carShadow.transform.localScale;
				carStatus.SetStatusRun ();
				curJumpStatus = JumpStatus.Common;
				// The nitrogen boosts are absolute speeds derived from maxSpeed. The ribbon boost
				// is 2% of it, and each level adds maxSpeed times its speedAddition, for example
				// 200 × 0.05 = 10. A JSLY title then adds its own bonus on top of each of these.
				if (carNitrogen != null) {
						carNitrogen.InitPlayerNitrogen ();
			
						addAcceleratingRibbonSpeed = maxSpeed * 0.02f;
						addAcceleratingRibbonSpeed += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAcceleratingRibbonSpeed);
			
						addAccelerateSpeed1 = ChangeNitrogenSpeed (carNitrogen.speedAddition1);
						addAccelerateSpeed1 += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAccelerateSpeed1);
			
						addAccelerateSpeed2 = ChangeNitrogenSpeed (carNitrogen.speedAddition2);
						addAccelerateSpeed2 += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAccelerateSpeed2);
			
						addAccelerateSpeed3 = ChangeNitrogenSpeed (carNitrogen.speedAddition3);
						addAccelerateSpeed3 += GetTitleValue (CarTitleProperty.TitleType.JSLY, addAccelerateSpeed3);

				}
				curUIHp = brain.uiLogic.infoUIManage.playerHpParent;
		
				// Card bonuses may raise carMaxHp, so health is filled only after they are
				// applied.
				InitCardValue ();
				carHp = carMaxHp;
				
				curBranchType = BranchType.Noting;
				
				curCameraType = CameraType.Common;
		
				// Both jump state machines start idle; ChangeJumpAirplane(Wait) also clears
				// IsCarAirplane.
				curJumpDynamiteType = JumpDynamiteType.Wait;
				ChangeJumpAirplane (JumpAirplaneType.Wait);
		}

		//获得车辆依赖脚本
		public void GetCarRelyOnScript ()
		{
				// Collects the sibling components and gives carEffect, carNitrogen and
				// createWeapon a back-reference to this car. bodyMountPoint must exist, because
				// GetCarBodyObj reads it without a null check.
				carStatus = gameObject.GetComponent<CarStatus> ();
				carAnimator = gameObject.GetComponent<CarAnimator> ();
				carEffect = gameObject.GetComponent<CarEffect> ();
				
				if (carEffect != null) {
						carEffect.carControl = this;
				}
			
				carNitrogen = gameObject.GetComponent<CarNitrogen> ();
				if (carNitrogen != null) {
						carNitrogen.Init (this);
				}
				carSkin = gameObject.GetComponent<CarSkin> ();
				aiNpcSkin = gameObject.GetComponent<AiNpcSkin> ();
				createWeapon = gameObject.GetComponent<CarCreateWeapon> ();
				if (createWeapon != null) {
						createWeapon.Init (this);
				}
		
				bodyMountPoint = gameObject.GetComponent<CarBodyMountPoint> ();
				GetCarBodyObj ();
		}



		/// <summary>
		/// Optional collision triggers, filled in by GetCarBodyObj and each bound to this car
		/// through myControl.
		/// </summary>
		public ColliderTriggerH colliderTriggerH{ get; set; }
		public ColliderTriggerR colliderTriggerR{ get; set; }
		public ColliderTriggerT colliderTriggerT{ get; set; }
		public ColliderTriggerL colliderTriggerL{ get; set; }

		/// <summary>
		/// Copies the body objects from the mount point and binds each trigger child that exists
		/// under triggerParent, looked up by exact name. The overtake trigger must have at least
		/// one child, because its first child is read directly.
		/// </summary>
		protected void GetCarBodyObj ()
		{
				carModel = bodyMountPoint.carModel;
				carEulerAnglesX = carModel.transform.eulerAngles.x;
				carShadow = bodyMountPoint.carShadow;
				triggerParent = bodyMountPoint.triggerParent;
		
				Transform coliiderTriggerTmp = null;
		
				coliiderTriggerTmp = triggerParent.transform.FindChild ("ColliderTriggerH");
				if (coliiderTriggerTmp != null) {
						colliderTriggerH = coliiderTriggerTmp.GetComponent<ColliderTriggerH> ();
						colliderTriggerH.myControl = this;
				}
				coliiderTriggerTmp = triggerParent.transform.FindChild ("ColliderTriggerT");
				if (coliiderTriggerTmp != null) {
						colliderTriggerT = coliiderTriggerTmp.GetComponent<ColliderTriggerT> ();
						colliderTriggerT.myControl = this;
				}
				coliiderTriggerTmp = triggerParent.transform.FindChild ("ColliderTriggerL");
				if (coliiderTriggerTmp != null) {
						colliderTriggerL = coliiderTriggerTmp.GetComponent<ColliderTriggerL> ();
						colliderTriggerL.myControl = this;
				}
				coliiderTriggerTmp = triggerParent.transform.FindChild ("ColliderTriggerR");
				if (coliiderTriggerTmp != null) {
						colliderTriggerR = coliiderTriggerTmp.GetComponent<ColliderTriggerR> ();
						colliderTriggerR.myControl = this;
				}
		
				weaponTrigger = bodyMountPoint.weaponTrigger;
		
				overtakeTrigger = bodyMountPoint.overtakeTrigger;
				if (overtakeTrigger != null) {
						OvertakeCarTriggerB otb = overtakeTrigger.transform.GetChild (0).GetComponent<OvertakeCarTriggerB> ();
						if (otb != null) {
								otb.carControl = this;
						}
				}
		
				carCheckObj = bodyMountPoint.carCheckObj;
				bodyCollider = bodyMountPoint.bodyCollider;
		}

		/// <summary>
		/// Turns a fraction into an absolute speed bonus: a value of 0.1 with maxSpeed 180 gives
		/// 18.
		/// </summary>
		protected float ChangeNitrogenSpeed (float value)
		{
				float addSpeed = maxSpeed * value;
				return addSpeed;
		}
 
		#endregion

		/// <summary>
		/// Keyboard controls, ignored during a calf round. D takes priority over A when both are
		/// held. Releasing either key clears the held-steer flag on the NPC when transformed, or on
		/// this car otherwise. R and T open and close nitrogen, Y kills the car forward, and J sets
		/// health to 30% of the maximum.
		/// </summary>
		void Update ()
		{
				if (carCalfRound.GetIsCalfRound()){
						return ;
				}	
			

				if (Input.GetKey (KeyCode.D)) {
						ControlWheelRight ();
				} else if (Input.GetKey (KeyCode.A)) {
						ControlWheelLeft ();
				} 
			
				if (Input.GetKeyUp (KeyCode.D) || Input.GetKeyUp (KeyCode.A)) {
						if (armsControl != null) {
								armsControl.continuousPressWheel = false;
						} else {
								continuousPressWheel = false;
						}
				}
			
				if (Input.GetKeyDown (KeyCode.R)) {
						OpenAcceleration ();
				}
				
				if (Input.GetKeyDown (KeyCode.T)) {
						CloseAcceleration ();
				}
		
				if (Input.GetKeyDown (KeyCode.Y)) {
						ChangeDieState (DieStateDir.Front);
				}
		
				if (Input.GetKeyDown (KeyCode.J)) {
						carHp = carMaxHp * 0.3f;
				}
		}

		/// <summary>
		/// Expects a child named PlayerAudioSource; it throws if there is none.
		/// </summary>
		public void DestroyAudioSource ()
		{
				Transform playeAS = transform.FindChild ("PlayerAudioSource");
				Destroy (playeAS.gameObject);
		}

		/// <summary>
		/// Damage type of the most recent SubCarHp call.
		/// </summary>
		public SubCarType curSubCarType { get; private set; }

		public enum SubCarType
		{
				Attack,
				Collider,
				Common,
				FixedDamage
		};
	
		public enum SubCarLogType
		{
				AmpactCar,
				Attack,
				AmpactBarrier,
				Other
		}

		public void ResetSubCarType ()
		{
				curSubCarType = SubCarType.Common;
		}

		public void ResetSubCarTypeCollider ()
		{
				curSubCarType = SubCarType.Collider;
		}

		/// <summary>
		/// Applies damage after the exemptions: no damage once the game has ended, during a QTE, or
		/// while super, ghost or transformed. Defence is taken off according to the damage type.
		/// Armour takes the whole hit, and a Hurricane event in a challenge cancels it. Only the
		/// player gets the reprieves that hold health at 1. This method never starts death itself;
		/// callers use CheckCarHP for that.
		/// </summary>
		public void SubCarHp (SubCarType type, float sub, SubCarLogType logType = SubCarLogType.Other, CarControl attackCar = null)
		{
				if (brain.isGameEnd)
						return;
				if (isInQTE)
						return;
				if (IsCarSuper)
						return;
		
				if (IsCarGhost)
						return;
				if (IsCarArms)
						return;
		
			
				float setHp = sub;
				curSubCarType = type;
				switch (type) {
				// An attack loses def, but never falls below 5% of the raw hit. A hit of 100
				// against def 30 deals 70, and against def 120 it deals 5.
				case SubCarType.Attack:
						float subHp = setHp - def;
						float subMaxHp = setHp * 0.05f;
						setHp = subHp > subMaxHp ? subHp : subMaxHp;
						if (setHp <= 0) {
								setHp = subMaxHp;
						}
						if (carType == CarType.Player) {
								StaticInfo.GamingMusicSource.PlayVoice ("BeAttacked", VoiceType.Common);
						}
				
						if (attackCar != null) {
								// Friendly fire is dropped entirely, before any health changes.
								if (StaticInfo.brain.IsNotDamageBetweenTeammater && attackCar.carTeamType == carTeamType) {
										return;
								} else {
										
										// The player's hurt flash plays only when a non-player
										// attacker hits from behind, that is, from a smaller z.
										if (attackCar.carType != CarType.Player) {
												if (carType == CarType.Player) {
														if (transform.position.z > attackCar.transform.position.z) {
																brain.uiLogic.HpHurtEffect ();
														}
												}
										}
								}
						}
				
						break;
				// Collider and FixedDamage hits ignore def, and any value of zero or less becomes
				// 1.
				case SubCarType.Collider:
						if (setHp <= 0) {
								setHp = 1;
						}
						break;
				// Common hits subtract def; the result is forced to at least 1.
				case SubCarType.Common:
						setHp -= def;
						if (setHp <= 0) {
								setHp = 0;
						}
						if (setHp <= 0) {
								setHp = 1;
						}
						break;
				case SubCarType.FixedDamage:
						if (setHp <= 0) {
								setHp = 1;
						}
						break;
				}
		
				// Armour absorbs the whole hit, so carHp, the logs and the UI are skipped.
				if (curArmouredObj != null) {
						curArmoured.WithstandAtk (setHp);
						return;
				}
		
				if (carType == CarType.Player) {
						switch(StaticInfo.GameModel){
						case StaticInfo.ModelType.EnduranceChallenge:
						case StaticInfo.ModelType.FireChallenge:
								ChallengePattern cp = (ChallengePattern)brain.gamePattern;
								if(cp.curRandomEvent == ChallengePattern.RandomEventType.Hurricane){
										return ;
								}
								break;						
						}
				}
		
				
				carHp -= setHp;
				// A player at zero health is kept at 1 in NewBie, when a friend can be used in a
				// challenge, or when the die-sprint challenge item triggers; otherwise health
				// stays at 0.
				if (carHp <= 0) {
						if (carType == CarType.Player) {
								if(StaticInfo.GameModel == StaticInfo.ModelType.NewBie){
										carHp = 1;
								}else if (brain.IsDieChallengeUseFriend ()) {
										carHp = 1;
								} else if (ChallengeFunDieSprint ()) {
										carHp = 1;
								} else {
										carHp = 0;
								}
						} else {
								carHp = 0;
						}
				}
		
				// The logged damage is truncated to an int, so a hit of 0.9 shows and logs as 0.
				if (carType == CarType.Player) {
						brain.uiLogic.infoUIEffect.ActiveHpHurtEffect (true);
						brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.HpSub, (int)setHp);

						switch (logType) {
						case SubCarLogType.AmpactBarrier:
								if (carType == CarType.Player) {
										gamelog.block_damage += (int)setHp;
								}
								break;
						case SubCarLogType.AmpactCar:
								if (carType == CarType.Player) {
										gamelog.crash_damage += (int)setHp;
								}
								break;
						case SubCarLogType.Attack:
								if (carType == CarType.Player) {
										gamelog.attack_damage += (int)setHp;
								}
								break;
						}

						if (carType == CarType.Player) {
								gamelog.damage += (int)setHp;
						}

				} else {
						// When the player damages another car, the amount is logged in the
						// attacker's log.
						if (attackCar != null && attackCar.carType == CarType.Player) {
								attackCar.gamelog.weapon_damage += (int)setHp;
						}
						if (otherHpItem != null) {
								otherHpItem.ActiveHpParent (true);
						}
						if (hurtNumController != null) {
								hurtNumController.Create ((int)setHp);
						}
				}
		
		}

		/// <summary>
		/// Below 30% health it keeps the hurt overlay and sparks on; at or above it the sparks are
		/// turned off.
		/// </summary>
		private void HpDangerTip ()
		{
				if (carHp < carMaxHp * 0.3f) {
						brain.uiLogic.infoUIEffect.ActiveHpHurtEffect (true);
						carEffect.CreateSparkCurrentEffect (true);
				} else {
						carEffect.CreateSparkCurrentEffect (false);
				}
		}

		/// <summary>
		/// Heals and caps at carMaxHp. The log counts only what was really restored: at 90 of 100,
		/// adding 30 first logs 30, then subtracts the 20 of overflow, for a net 10. The on-screen
		/// message still shows the full 30.
		/// </summary>
		public void AddCarHp (float add)
		{
				carHp += add;
		
				if (carType == CarType.Player) {
						gamelog.hp_bottle ++;
				}
				if (carType == CarType.Player) {
						gamelog.hp_add += (int)add;
				}
				if (carHp >= carMaxHp) {
						
						if (carType == CarType.Player) {
								gamelog.hp_add -= (int)(carHp - carMaxHp);
						}
						carHp = carMaxHp;
				}
				if (carType == CarType.Player) {
						StaticInfo.GamingMusicSource.PlayEffect (3, false);
						brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.HpAdd, (int)add);
				}
		}

		/// <summary>
		/// Same capped heal as AddCarHp, but without log counters or sound.
		/// </summary>
		public void AddCarHpWithSpecific (float addHp)
		{
				carHp += addHp;
				if (carHp >= carMaxHp) {
						carHp = carMaxHp;
				}
		
				if (carType == CarType.Player) {
						brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.HpAdd, (int)addHp);
				}
		}

		/// <summary>
		/// Opens nitrogen up to the car's speedAdditionLevel. Level 1 takes one step; levels 2 and
		/// 3 take one step now and queue one or two more at 0.6 second intervals through
		/// IEOpenAcceleration. The level sound plays only when nitrogen was not already open.
		/// </summary>
		public void OpenAcceleration ()
		{		
				if (!StaticInfo.IsBeginOperationStatus || !brain.isOperationGame)
						return;
				if (StaticInfo.IsPauseGame)
						return;
				if (isInQTE)
						return;
				if (carStatus.curStatus == (int)CarStatus.status.Die)
						return;
				if (!StaticInfo.IsBeginOperationStatus)
						return;

				if (isLockBtn)
						return;
				
				switch (carNitrogen.speedAdditionLevel) {
				case 1:
		
						if (!isOpenAcceleration) {
								if (carType == CarType.Player) {
										StaticInfo.GamingMusicSource.PlayEffect (14, false);
								}
						}
						
						ClickAccelerationBtn ();
							
						break;
				case 2:
						
						if (!isOpenAcceleration) {
								if (carType == CarType.Player) {
										StaticInfo.GamingMusicSource.PlayEffect (15, false);
								}
						}
		
			
						OpenAccelerationLevel2 ();
			
						break;
				case 3:
						
						if (!isOpenAcceleration) {
								if (carType == CarType.Player) {
										StaticInfo.GamingMusicSource.PlayEffect (16, false);
								}
						}
						
						OpenAccelerationLevel3 ();
						break;
				}
		}

		/// <summary>
		/// Raises accelerationLevel by one step. A step from 1 needs speedAdditionLevel 2 or more,
		/// a step from 2 needs 3, and nothing goes past 3. The first step opens the lid, and
		/// CarLidLogic starts the nitrogen effect 0.3 seconds later. Later steps set the effect
		/// level at once. Because the queued steps wait 0.6 seconds, the lid has closed by then and
		/// isOpenCarLid no longer blocks them.
		/// </summary>
		public void ClickAccelerationBtn ()
		{
				if (isOpenDecelerate)
						return;
		
				if (brain.isGameEnd)
						return;

				if (isOpenCarLid)
						return;

				if (accelerationLevel >= 3)
						return;
		
				if (accelerationLevel == 1) {
						if (carNitrogen.speedAdditionLevel < 2) {
								return;
						}
				} else if (accelerationLevel == 2) {
						if (carNitrogen.speedAdditionLevel < 3) {
								return;
						}
				}
				
				if (!isOpenAcceleration) {
						if (carType == CarType.Player) {
								// Random.Range with int bounds excludes the upper bound, so the
								// values are 0 to 4 and this voice plays on about one step in
								// five.
								int voiceAction = UnityEngine.Random.Range (0, 5);
								if (voiceAction == 1) {
										StaticInfo.GamingMusicSource.PlayVoice ("NitrogenCylinder_Use_Nomal", VoiceType.Common);
								}
						}
				}

				if (cFollow != null) {
						cFollow.isOpenShockX = true;
						cFollow.isOpenShockY = true;
				}
			
				accelerationLevel += 1;
		
				if (accelerationLevel == 1) {
						if (cFollow != null) {
								cFollow.isSharplyShockXY = true;
						}
						openCarLidTime = 0;
						carEffect.OpenAirflow ();
						isOpenCarLid = true;
						carAnimator.PlayOpenCarLid ();
				} else {
						carEffect.SetAccelerationLevel (accelerationLevel);
						carEffect.OpenNitrogen ();
				}
				
				if (carType == CarType.Player) {
						TitleAchieveCondition.Dispose (1, 1f);
						cFollow.ResetTriggerAcceleration ();
						brain.statisticsData.statisticsNitrogen += 1;
						gamelog.gas_use ++;
						gamelogTime.nitrogen.Start ();
				}
		
				isOpenAcceleration = true;
		
		}

		public void OpenAccelerationLevel3 ()
		{
				ClickAccelerationBtn ();
				StartCoroutine (IEOpenAcceleration (2));
		}

		public void OpenAccelerationLevel2 ()
		{
				ClickAccelerationBtn ();
				StartCoroutine (IEOpenAcceleration (1));
		}
		
		public void SpeedLinesLogic ()
		{
				if (isWheelR || isWheelL || isInSWheel || isInTortuous) {
						carEffect.SpeedLines [2].SetActive (false);
						carEffect.SpeedLines [1].SetActive (false);
						carEffect.SpeedLines [0].SetActive (false);
						return;
				}
				if (isOpenAcceleration) {
						if (accelerationLevel == 2) {
								carEffect.SpeedLines [1].SetActive (true);
								carEffect.SpeedLines [0].SetActive (false);
						} else if (accelerationLevel == 3) {
								carEffect.SpeedLines [2].SetActive (true);
								carEffect.SpeedLines [1].SetActive (false);
								carEffect.SpeedLines [0].SetActive (false);
						} else {			
								carEffect.SpeedLines [0].SetActive (true);
						}
				} else { 
						carEffect.SpeedLines [1].SetActive (false);
						carEffect.SpeedLines [2].SetActive (false);
						if (speed >= maxSpeed * 0.7f) {
								carEffect.SpeedLines [0].SetActive (true);
						} else {
								carEffect.SpeedLines [0].SetActive (false);
						}
				}
		}
		
		

		/// <summary>
		/// Each pass waits 0.6 seconds before the next step, longer than the 0.3 second lid delay
		/// that would otherwise block it.
		/// </summary>
		private IEnumerator IEOpenAcceleration (int count)
		{
				for (int i = 0; i < count; i++) {
						yield return new WaitForSeconds (0.6f);
						ClickAccelerationBtn ();
				}
		}

		/// <summary>
		/// Ends nitrogen, except during a boss special-speed collision. It stops the sound that
		/// matches speedAdditionLevel and resets the level and the lid. If a ribbon boost is still
		/// running, airflow and shake stay on, and InAcceleratingRibbonLogic turns them off when
		/// the ribbon ends.
		/// </summary>
		public void CloseAcceleration ()
		{
				if (bossPlay != null && bossPlay.curStatus == BossPlayingMethod.Status.SpecialSpeedcollision) {
						return;
				}
		
				if (carNitrogen != null) {
						switch (carNitrogen.speedAdditionLevel) {
						case 1:
								StaticInfo.GamingMusicSource.StopEffect (14);
								break;
						case 2:
								StaticInfo.GamingMusicSource.StopEffect (15);
								break;
						case 3:
								StaticInfo.GamingMusicSource.StopEffect (16);
								break;
						}
				}
		
				if (accelerationLevel != 0) {
			
						if (accelerationLevel >= 1) {
								carAnimator.PlayCloseCarLid ();
						}
			
						accelerationLevel = 0;
						isOpenAcceleration = false;
						carEffect.CloseNitrogen ();
						isOpenCarLid = false;
			
						if (!isInAcceleratingRibbon) {
								carEffect.CloseAirflow ();
								if (cFollow != null) {
										cFollow.isOpenShockX = false;
										cFollow.isOpenShockY = false;
								}
						}
				}
		}

		/// <summary>
		/// Finishes the first nitrogen step: once the lid has been open for more than 0.3 seconds,
		/// the nitrogen effect starts at the current level.
		/// </summary>
		public void CarLidLogic ()
		{
				if (isOpenCarLid) {
						openCarLidTime += Time.deltaTime;
						if (openCarLidTime > 0.3f) {
								carEffect.SetAccelerationLevel (accelerationLevel);
								carEffect.OpenNitrogen ();
								isOpenCarLid = false;
						}
				}
		}
		/**
	 * FixedUpdate
	 */

		void FixedUpdate ()
		{
				// A pause freezes the animator and skips the whole step; the next frame that is
				// not paused sets animator speed back to 1.
				if (StaticInfo.IsPauseGame) {
						carAnimator.animator.speed = 0f;
						return;
				}
		
				if (carAnimator.animator.speed == 0.0f)
						carAnimator.animator.speed = 1.0f;
				
				if (GuideLevelConf.IsCameraFeature)
						return;
				
			
				// While waiting for the countdown, only the camera is held.
				if (isWaitBegin321) {
						cFollow.BeginStopCamera ();
						return;
				}
				
				if (isExecuteBegin321) {
						// Before control starts, the animator is frozen. The camera either runs
						// one traversal taken from the StartLine object, started only once, or is
						// held still.
						if (!StaticInfo.IsBeginOperationStatus && brain.isOperationGame) {
								carAnimator.animator.speed = 0;
								if (StaticInfo.IsBeginEffectCamera) {
										if (isInitMoveConfigCamera) {
												GameObject startGo = GameObject.Find ("StartLine");
												StartLineTraversal st = startGo.GetComponent<StartLineTraversal> ();
												cameraTraversal.DoTraversal (st.RandomSplineSet ());	
												isInitMoveConfigCamera = false;
										}
								} else {
										cFollow.BeginStopCamera ();
								}
								
								return;
						} else {
								if (!StaticInfo.IsBeginOperationStatus || !brain.isOperationGame) {
										cFollow.AdjustCamera ();
										return;
								}
								// The animator resumes only once GameTime is past 8.2.
								if(carAnimator.animator.speed != 1.0f && StaticInfo.GameTime > 8.2f)
										carAnimator.animator.speed = 1.0f;
						}
				}
				// isStopMove halts everything below, including the component updates and the death
				// handling.
				if (isStopMove) {
						return;
				}
		
				// These run every step whether the car is alive or dead.
				ResurgenceSuperStatus ();
				
				PlayMoveAudio ();
		
				HpDangerTip ();
				
				GirlLogic ();
		
				InAcceleratingRibbonLogic ();
				
				QTELogic ();
		
				CarShadowLogic ();
		
				SureDestroyWeaponModel ();
		
				carRanking.z = transform.position.z;
		
				GhostLogic ();
		
				SuperLogic ();
		
				DoubleKillLogic ();
		
				SpeedLinesLogic ();
				
				SpeedEffectLogic ();
		
				CardWeaponLogic ();
		
				ComboOvertakeLogic ();
				
				ChallengeFunLogic ();

		#region 超级超车头头
				//超级超车头头
				ChallengeFunDelayDie ();
				
				CarSpecialSpeedLogic ();

				PlayHpDangerSound ();
		#endregion
				#region 车辆状态更新
				if (carStatus != null)
						carStatus.StatusUpdate ();
				if (carAnimator != null)
						carAnimator.AnimatorUpdate ();
				if (carEffect != null)
						carEffect.EffectUpdate ();
				if (carNitrogen != null)
						carNitrogen.NitrogenUpdate ();
				if (createWeapon != null)
						createWeapon.WeaponUpdate ();
				#endregion
		
		#region	改变车辆状态之复活、死亡相关
				// While dead: movement is zeroed, the death position is recorded once, and
				// Resurgence advances its timer. Armour is also destroyed.
				if (carStatus.curStatus == (int)CarStatus.status.Die) {
						carHp = 0f;
						speed = 0f;
						moveSpeedS = 0f;
						cFollow.DieEffectCamera (strengthenTarget);
				
						if (initResurgencePosZ) {
								resurgencePosZ = transform.position.z;
								initResurgencePosZ = false;
						}
						
						Resurgence ();
				
						if (carEffect != null) {
								carEffect.OpenHighSpeedLine(false);
						}
				
						if (curArmouredObj != null) {
								Destroy (curArmouredObj);
						}
				
				} else {
						// After the game ends, every non-player car is given the player's speed.
						if (brain.isGameEnd) {
								for (int i = 0; i < brain.carLists.Count; i++) {
										if (brain.carLists [i] != null && brain.carLists [i].carType != CarType.Player) {
												brain.carLists [i].speed = speed;
										}
								}
						}
						if (carEffect != null) {
								if (speed >= maxSpeed * 0.9f) {
										carEffect.OpenHighSpeedLine (true);
								} else {
										carEffect.OpenHighSpeedLine (false);
								}
						}
						
						InDecelerationStripLogic ();
				
						//超级超车头头
						SuperInResurgence ();
				
						RunVibrate ();
			
						CarLidLogic ();
			
						if (isOpenAcceleration) {
								cFollow.isOpenShockX = true;
								cFollow.isOpenShockY = true;
								cFollow.isOpenShockY2 = false;
						} else {
								if (!isOpenDecelerate) {
										cFollow.isOpenShockY2 = true;
								}
						}
				
						// Spline sway: the car follows SWheelSP. The path ends once the index
						// passes the last point and no drift animation is playing, which also
						// resets the QTE.
						if (isInSWheel) {
								
								if (!carAnimator.isDriftingLeft && !carAnimator.isDriftingRight) {
										AsynchronizationShadow ();
										carEffect.CloseWheelSpark ();
								}
								
								if (!carAnimator.isDriftingRight && !carAnimator.isDriftingLeft) {
										AsynchronizationShadow ();
										carEffect.CloseWheelSpark ();
								}
								SWheelPoints = SWheelSP.sequence;
						
								if (curSWheelID >= SWheelPoints.Count && !carAnimator.isDriftingRight && !carAnimator.isDriftingLeft) {
										curSWheelID = 0;
										ResetQTEParameter ();
										isInSWheel = false;
								} else if (curSWheelID < SWheelPoints.Count) {
										SWheelLogic ();
								}
						
								CarSpeedChange ();
								cFollow.SWheelCamera ();
						
						} else if (isWheelL) {
								CarSpeedChange ();
								if (autoWheelL != null) {
										if (autoWheelL.transform.localEulerAngles.y > 80 && autoWheelL.transform.localEulerAngles.y < 180) {
												if (!carAnimator.isDriftingLeft) {
														if (isWheelQTESucceed) {
																if(challengeData != null){
																		challengeData.AddDrifringScore();
																}
																OpenDriftingSucceed ();
																float addPercentage = carNitrogen.AddPercentageNitrogen (15);
																brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.DanQiAdd, (int)addPercentage);	
																isWheelQTESucceed = false;
														}
														QTEType = -1;
														ResetQTEParameter ();
														isWheelL = false;
														AsynchronizationShadow ();
														carEffect.CloseWheelSpark ();
												} else {
														if (isWheelQTESucceed) {
																
																carAnimator.PlayCloseDriftingLeft ();
														} else {
																carAnimator.PlayCloseDriftingLeft ();
																speed *= 0.96f;
																if (speed < maxSpeed * 0.3f) {
																		speed = maxSpeed * 0.3f;
																}
														}
												}
												cFollow.DriftingZoomEndCamera (false);
										} else {
												cFollow.DriftingZoomOutCamera (false);
										}
								}
						
						} else if (isWheelR) {
								CarSpeedChange ();
								if (autoWheelR != null) {
										if (autoWheelR.transform.localEulerAngles.y < 280 && autoWheelR.transform.localEulerAngles.y > 180) {
												if (!carAnimator.isDriftingRight) {
														if (isWheelQTESucceed) {
																if(challengeData != null){
																		challengeData.AddDrifringScore();
																}
																OpenDriftingSucceed ();
																float addPercentage = carNitrogen.AddPercentageNitrogen (15);
																brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.DanQiAdd, (int)addPercentage);
																isWheelQTESucceed = false;
														}
														QTEType = -1;
														ResetQTEParameter ();
														isWheelR = false;
														AsynchronizationShadow ();
														carEffect.CloseWheelSpark ();
												} else {
														if (isWheelQTESucceed) {
																carAnimator.PlayCloseDriftingRight ();
														} else {
																carAnimator.PlayCloseDriftingRight ();
																speed *= 0.96f;
																if (speed < maxSpeed * 0.3f) {
																		speed = maxSpeed * 0.3f;
																}
														}
												}
												cFollow.DriftingZoomEndCamera (true);
										} else {
												cFollow.DriftingZoomOutCamera (true);
										}
								}
						
						} else {
							
								// Normal driving. A car rebounding always steers. Otherwise a
								// frame that follows a broadside collision skips steering once,
								// and the flag is then cleared.
								if (carStatus.curStatus == (int)CarStatus.status.Rebound) {
										DisposeWheel ();
								} else {
										isOnlyOneCol = true;
										if (!isBroadsideCollide) {
												DisposeWheel ();
										}
										isBroadsideCollide = false;
								}
						
						
								JumpAirplaneLogic ();
								
								JumpDynamiteLogic ();
						
								JumpLogic ();
						
								OvertakeCarLogic ();
						
								DriftingSucceedLogic ();
								
								CarSpeedChange ();
						
								CarArmsLogic ();
								
								// The camera is driven by curCameraType; while isChangeCar is set,
								// it is left untouched.
								if (!brain.isGameEnd) {
							
										if(isChangeCar){
										}else{
												switch (curCameraType) {
												case CameraType.Common:				//正常摄像机
														cFollow.AdjustCamera ();
														break;
												case CameraType.OpenBoost:			//加速摄像机
														cFollow.BoostCamera (boostTarget);
														break;
												case CameraType.OpenRotate:			//扫荡摄像机
														cFollow.RotateCamera ();
														break;
												case CameraType.OpenBossSpeedcollision:	//boos超车摄像机
														cFollow.BossSpeedcollisionCamera ();
														break;
												case CameraType.OpenLookBoss:	//盯住boss摄像机
														cFollow.LookBossCamera (strengthenTarget);
														break;
												case CameraType.OpenLookAt: 
														cFollow.EffectCameraStrengthen (strengthenTarget);
														break;
												case CameraType.OpenJump:			//起跳落下摄像机
														cFollow.JumpCamera ();
														break;
										
												case CameraType.Configuration:			//配置摄像机模式
														cameraTraversal.MoveConfigCamera (); 
														break;
												
												default:
														break;
												}
										}
										delayDieCameraTime = 1.5f;
								} else {
								
										// After the game ends, the car is kept at full health.
										carHp = carMaxHp;
											
										switch (StaticInfo.GameModel) {
										case StaticInfo.ModelType.Boss:
										case StaticInfo.ModelType.AloneBoss:
												cFollow.AdjustCamera ();
												break;
										default:
												delayDieCameraTime -= Time.deltaTime;
												if (delayDieCameraTime > 0) {
														cFollow.AdjustCamera ();
												}
												break;
										}
								}
						}
				}
	#endregion 
		}

		//摄像机模式
		public CameraType curCameraType { get; set; }

		public enum CameraType
		{
				Common,	//正常摄像机
				OpenBoost,	//加速摄像机
				OpenRotate,	//扫荡摄像机
				OpenBossSpeedcollision,	//boos超车摄像机
				OpenLookBoss,	//盯住boss摄像机
				OpenLookAt,
				OpenJump,	//起跳落下摄像机
				Configuration	//配置摄像机					
		}

		/// <summary>
		/// Only the first switch into the Configuration camera calls NormalIndex4; further calls do
		/// nothing.
		/// </summary>
		public void OpenConfCamera ()
		{
				if (curCameraType != CameraType.Configuration) {
						curCameraType = CameraType.Configuration;
						cameraTraversal.NormalIndex4 (gameObject);
				}
		}

		private GameObject boostTarget { get; set; }

		public void OpenBoostC (GameObject target)
		{
				boostTarget = target;
				curCameraType = CameraType.OpenBoost;
				cFollow.isOpenBoostC = true;
					

		}

		public void CloseBosstC ()
		{
				cFollow.isOpenBoostC = false;
					
		}

		public void OpenRotateC (float rotateCAngle, bool isRotateCRight)
		{
				curCameraType = CameraType.OpenRotate;
				cFollow.isOpenRotateCamera = true;
				cFollow.SetRotateCameraVelua (rotateCAngle, isRotateCRight);
		}

		public void CloseRotateC ()
		{
				cFollow.isOpenRotateCamera = false;
		}

		private Transform strengthenTarget { get; set; }
		
		public void SetStrengthenCameraCDTimeMax (float time)
		{
				this.strengthenCameraCDTimeMax = time;
		}

		/// <summary>
		/// Switches to the look-at camera only when the cooldown has reached its maximum and the
		/// target is less than 120 units ahead. If the cooldown has not been reached, it shakes the
		/// camera instead; if the cooldown has been reached but the target is too far ahead,
		/// nothing happens.
		/// </summary>
		public void SetOpenStrengthenCamera (Transform targer)
		{
				if (strengthenCameraCDTime >= strengthenCameraCDTimeMax) {
						if (targer.transform.position.z < transform.position.z + 120) {
								curCameraType = CameraType.OpenLookAt;
								strengthenTarget = targer;
								strengthenCameraCDTime = 0;
						}
				} else {
						cFollow.OpenHitShock ();
				}
		}

		public void SetStrengthenTarget (Transform tran)
		{
				strengthenTarget = tran;
		}


		#region	左右键控制
		/// <summary>
		/// Checks every lock on steering: boss special collision, dynamite or airplane flight, game
		/// end, QTE, boss dodge, braking, button lock and calf round. The flight and lock cases
		/// also cancel the held-steer flag. While transformed, the input goes to the NPC.
		/// </summary>
		public void ControlWheelRight ()
		{
				if (bossPlay != null && bossPlay.curStatus == BossPlayingMethod.Status.SpecialSpeedcollision) {
						return;
				}
		
				if (curJumpDynamiteType != JumpDynamiteType.Wait) {
						continuousPressWheel = false;
						return;
				}
				if (curJumpAirplaneType == JumpAirplaneType.GoUp || curJumpAirplaneType == JumpAirplaneType.GoDown) {
						continuousPressWheel = false;
						return;
				}
				
				if (brain.isGameEnd)
						return;
				if (isInQTE)
						return;
				
				if (isBossComeOnNotClickBtn)
						return;
				
				if (isOpenBossDodge) {
						return;
				}
				
				if (isOpenDecelerate)
						return;
				
				if (isLockBtn) {
						continuousPressWheel = false;
						return;
				}
				
				if (carCalfRound.GetIsCalfRound()){
						return ;
				}
		
				if (IsCarArms) {
						armsControl.WheelRight ();
				} else {
						WheelRight ();
				}
	}

		/// <summary>
		/// Acts only on the first frame of a press, while continuousPressWheel is still false. It
		/// logs the press, plays the turn animation unless a broadside collision happened, and sets
		/// the direction. Later frames do nothing until the key is released.
		/// </summary>
		public void WheelRight ()
		{
				if (!continuousPressWheel) {
						if (carType == CarType.Player) {
								gamelog.right_times ++;
						}
						if (!isBroadsideCollide) {
								carAnimator.PlayRightTurnOpen ();
						}
						isTurnL = false;
						isTurnR = true;
						continuousPressWheel = true;
				}
		}

		public void ControlWheelLeft ()
		{
		 if (bossPlay != null && bossPlay.curStatus == BossPlayingMethod.Status.SpecialSpeedcollision) {
						return;
				}
		
				if (curJumpDynamiteType != JumpDynamiteType.Wait) {
						continuousPressWheel = false;
						return;
				}
				if (curJumpAirplaneType == JumpAirplaneType.GoUp || curJumpAirplaneType == JumpAirplaneType.GoDown) {
						continuousPressWheel = false;
						return;
				}
				
				if (brain.isGameEnd)
						return;
				
				if (isInQTE)
						return;
				
				if (isBossComeOnNotClickBtn)
						return;
				
				if (isOpenBossDodge) {
						return;
				}
				
				if (isOpenDecelerate)
						return;

				if (isLockBtn) {
						continuousPressWheel = false;
						return;
				}
				
				if (carCalfRound.GetIsCalfRound()){
						return ;
				}
		
				if (IsCarArms) {
						armsControl.WheelLeft ();
				} else {
						WheelLeft ();
				}
	}

		public void WheelLeft ()
		{
				if (!continuousPressWheel) {
						if (carType == CarType.Player) {
								gamelog.left_times ++;
						}
						if (!isBroadsideCollide) {
								carAnimator.PlayLeftTurnOpen ();
						}
						isTurnR = false;
						isTurnL = true;
						continuousPressWheel = true;
				}
				
		}		
		
		/// <summary>
		/// Moves the target lane one step right, then lets DisposeWheel glide into it, because
		/// continuousPressWheel is cleared. Past the last lane, the index is clamped and the method
		/// returns without setting the turn flags.
		/// </summary>
		public void OnlyTurnRight ()
		{
				wheelID += 1; 
				if (wheelID > wheelPosX.Length - 1) {
						wheelID = wheelPosX.Length - 1;
						return;
				}
				isTurnR = true;
				isTurnL = false;
				isReplyL = false;
				isReplyR = false;
				continuousPressWheel = false;
				
		}
		
		/// <summary>
		/// Moves one lane left. Moving past lane 0 clamps the index and returns before the turn flags
		/// are set.
		/// </summary>
		public void OnlyTurnLeft ()
		{
				wheelID += -1; 
				if (wheelID < 0) {
						wheelID = 0;
						return;
				}
				isTurnR = false;
				isTurnL = true;
				isReplyL = false;
				isReplyR = false;
				continuousPressWheel = false;
				
		}

		//Emergency setting angle
		public void SetTurnAngleValue(float f){
				// Overwrites the accumulated yaw that TurnR, TurnL and ReplyWheel build on.
				this.turnAngleValue = f;
		}

		public bool IsSureWheeling ()
		{
				if (isTurnL || isTurnR) {
						return true;
				}
				return false;
		}
		
		public bool IsTurnL ()
		{
				return isTurnL;
		}
		
		public bool IsTurnR ()
		{
				return isTurnR;
		}

		public void SetTurnR (bool r)
		{
				isTurnR = r;
		}
	
		public void SetTurnL (bool l)
		{
				isTurnL = l;
		}
	
		#endregion	
	
		#region	速度效果、摇摆控制等
		/// <summary>
		/// The full-speed overlay shows only while speed is at or above maxSpeed.
		/// </summary>
		private void SpeedEffectLogic ()
		{
				if (speed >= maxSpeed) {
						brain.uiLogic.infoUIEffect.ActiveSpeedEffect (true);
				} else {
						brain.uiLogic.infoUIEffect.ActiveSpeedEffect (false);
				}
		}

		/// <summary>
		/// Moves the car forward one step. The target speed is maxSpeed plus any super (10%),
		/// nitrogen level and common ribbon (5%) bonus. Below 75% of the target, acceleration is
		/// constant; above it, acceleration eases toward zero, and past the target it turns
		/// negative.
		/// </summary>
		public void CarSpeedChange ()
		{
				// Once gravity is on, as it is after a death fling, physics moves the car and this
				// method does nothing.
				if(rigidbody.useGravity)
						return;
				float maxSpeedT = this.maxSpeed;
				bool isChangeMuch = false;

				float addSpeed = 0f;
				float addAccelerateSpeedTmp = 0f;
				float addRibbonSpeed = 0f;
				
				if (IsCarSuper) {
						addSpeed = maxSpeed * 0.1f;
						isChangeMuch = true;
				}
			
				if (isOpenAcceleration) {
						if (accelerationLevel == 1) {
								addAccelerateSpeedTmp = addAccelerateSpeed1;	
						} else if (accelerationLevel == 2) {
								addAccelerateSpeedTmp = addAccelerateSpeed2;
						} else if (accelerationLevel == 3) {
								addAccelerateSpeedTmp = addAccelerateSpeed3;
						}
						isChangeMuch = true;
				}
				
				if (isCommonAcceleratingRibbon) {
						addRibbonSpeed = maxSpeed * 0.05f;
						isChangeMuch = true;
				}
				
				maxSpeedT = maxSpeed + addSpeed + addAccelerateSpeedTmp + addRibbonSpeed;
				
				// The combined target is capped at 110% of maxSpeed. With maxSpeed 200, super (20)
				// plus ribbon (10) gives 230, which is cut to 220.
				if (maxSpeedT >= maxSpeed * 1.1f) {
						maxSpeedT = maxSpeed * 1.1f;
				}

				
				// Braking removes 5 speed per step, but only on the ground; in the air the car
				// keeps accelerating.
				if (isOpenDecelerate && curJumpStatus == JumpStatus.Common) {
						speed = speed - 5;
						if (speed <= 0) {
								speed = 0;
						}
				} else if (isChangeMuch) {
						
						if (speed <= maxSpeedT * 0.75f) {
								curAcceleration = acceleration * 5.0f;
						}
						if (speed > maxSpeedT * 0.75f) {
								// With acceleration 10, target 220 and speed 200: 15 × 10 × (1.1 −
								// 1) = 15, so speed rises by 15 × 0.03 = 0.45 this step.
								curAcceleration = 15 * acceleration * (maxSpeedT / speed - 1);
						}
			
				} else {
					
						if (speed <= maxSpeedT * 0.75f) {	
								curAcceleration = acceleration;
						}
						
						if (speed > maxSpeedT * 0.75f) {
								// Without a boost, the ease factor is 3 instead of 15. With target
								// 200 and speed 190, it gives about 30 × 0.053 ≈ 1.6.
								curAcceleration = 3 * acceleration * (maxSpeedT / speed - 1);
						}
			
				}
	
				if (isChangeSpeedAccelerating) {		
						speed *= 1.1f;
						isChangeSpeedAccelerating = false;
				}
				
				if (isChangeSpeedSuper) {
						speed *= 1.1f;
						isChangeSpeedSuper = false;
				}
				
				// Distance moved this step. With speed 180 and no acceleration it is 180 × 0.03 /
				// 3.6 = 1.5 units.
				moveSpeedS = (speed * 0.03f + curAcceleration * 0.00045f) / 3.6f;
				
				speed = speed + curAcceleration * 0.03f;
				
				transform.Translate (Vector3.forward * moveSpeedS);
				
				// A transformed car carries its NPC forward by the same distance and keeps that
				// NPC braking, so the NPC does not drive on its own.
				if (armsControl != null) {
						armsControl.isOpenDecelerate = true;
						armsControl.transform.Translate (Vector3.forward * moveSpeedS);
				}
				
				// Only the player updates the speed UI and the driven-distance statistic.
				if (carType == CarType.Player) {
						brain.uiLogic.infoUIManage.BtnManage.SetSpeed (( int )speed);
						brain.statisticsDriveDis += moveSpeedS;
				}
		}
		/**
	* 碰撞处理
	* @param isZoomC		车辆接触
	* @sudSpeedMul			减速量乘值
	 */
		public void DisposeCollide (bool isZoomC, float sudSpeedMul)
		{
				isZoomCamera = isZoomC;
				speed *= sudSpeedMul;
		}
		
		public void DisposeCollide (float subSpeedMul)
		{
				speed *= subSpeedMul;
		}

		/// <summary>
		/// Runs the lane sway each driving frame. It first eases the tilt back, then moves the car
		/// along x toward the lane at wheelID. With the key held, the car moves freely and wheelID
		/// follows the lane it passes. Once released, it slows to half a step near the lane and
		/// snaps into it. Past the outer lane it bounces back the other way.
		/// </summary>
		protected void DisposeWheel ()
		{
				// A calf round locks the buttons and cancels the held-steer flag.
				if (carCalfRound.GetIsCalfRound()) {
						isLockBtn = true;
						continuousPressWheel = false;
				}
				
				// isNotMove swallows exactly one frame and clears itself.
				if (isNotMove) {
						isNotMove = false;
						return;
				}
				
				//ModelAngleDir
				ReplyWheel ();
		
				//Margin
				isTurnMargin = false;
		
				// While falling from a jump with no turn in progress, the car does not move
				// sideways.
				if (curJumpStatus == JumpStatus.Donw && !isTurnR && !isTurnL) {
						return;
				}
		
				if (isInQTE) {
						continuousPressWheel = false;
				}
		
				curWheelSpeed = wheelSpeed;
				Vector3 tempModelPos = transform.position;
				if (isTurnR) {
						if (isNotMoveR) {
								isNotMoveR = false;
								return;
						}
						if (continuousPressWheel) {
						
								transform.position = new Vector3 (tempModelPos.x + curWheelSpeed, tempModelPos.y, tempModelPos.z);
								
								// While held, wheelID moves up once the car passes the current
								// lane's x.
								if (tempModelPos.x >= wheelPosX [wheelID]) {
										wheelID += 1;
								}
								// Past the last lane, the index is clamped, the car may overshoot
								// that lane by at most 0.5, and isTurnMargin is set.
								if (wheelID > wheelPosX.Length - 1) {
										wheelID = wheelPosX.Length - 1;
										if (tempModelPos.x >= wheelPosX [wheelID] + 0.5f) {
												transform.position = new Vector3 (wheelPosX [wheelID] + 0.5f, tempModelPos.y, tempModelPos.z);
										}
										isTurnMargin = true;
								}
								//shake
								isReplyR = false;
								isReplyZR = false;
								TurnR ();
								isTempMoveR = true;
						} else {
						
								if (tempModelPos.x >= wheelPosX [wheelID] - wheelSpeed) {
										if (isTempMoveR) {
												transform.position = new Vector3 (wheelPosX [wheelID] + wheelSpeed, tempModelPos.y, tempModelPos.z);
												isTempMoveR = false;
										}
										curWheelSpeed = wheelSpeed * 0.5f;
								}
						
								if (tempModelPos.x >= wheelPosX [wheelID] - 1.0f) {
										isReplyR = true;
										isReplyZR = true;
								}
						
								if (!isReplyR && !isReplyZR) {
										TurnR ();
								}
						
								// After release, if the car is more than 0.1 past the last lane,
								// the throw animation plays, the direction flips to left, and the
								// car bounces back.
								if (wheelID == wheelPosX.Length - 1 && tempModelPos.x >= wheelPosX [wheelID] + 0.1f) {
										if (!IsCarAirplane) {
												carAnimator.PlayCarRightThrow ();
										}
										isTurnR = false;
										isTurnL = true;
										continuousPressWheel = false;
										return;
								} 
						
								// Arriving at the lane snaps x onto it, stops the turn, starts
								// easing the tilt back, and ends any boss dodge.
								if (tempModelPos.x >= wheelPosX [wheelID]) {
										transform.position = new Vector3 (wheelPosX [wheelID], tempModelPos.y, tempModelPos.z);
										isTurnR = false;
										isReplyR = true;
										isReplyZR = true;
										
										if (isOpenBossDodge) {
												isOpenBossDodge = false;
										}
										
										return;
					
								}
								transform.position = new Vector3 (tempModelPos.x + curWheelSpeed , tempModelPos.y, tempModelPos.z);
							
						}
				}
		
				if (isTurnL) {
						if (isNotMoveL) {
								isNotMoveL = false;
								return;
						}
						if (continuousPressWheel) {
						
								// Mirror of the right-hand logic: wheelID goes down as lanes are
								// passed, and it is clamped at 0 with at most 0.5 of overshoot.
								transform.position = new Vector3 (tempModelPos.x - curWheelSpeed, tempModelPos.y, tempModelPos.z);
								if (tempModelPos.x <= wheelPosX [wheelID]) {
										wheelID -= 1;
								}
								if (wheelID < 0) {
										wheelID = 0;
										if (tempModelPos.x <= wheelPosX [wheelID] - 0.5f) {
												transform.position = new Vector3 (wheelPosX [wheelID] - 0.5f, tempModelPos.y, tempModelPos.z);
										}
										isTurnMargin = true;
								}
								//shake
								TurnL ();
								isReplyL = false;
								isReplyZL = false;
								isTempMoveL = true;
								
						} else {
						
								if (tempModelPos.x <= wheelPosX [wheelID] + wheelSpeed) {
										if (isTempMoveL) {
												transform.position = new Vector3 (wheelPosX [wheelID] - wheelSpeed, tempModelPos.y, tempModelPos.z);
												isTempMoveL = false;
										}
										curWheelSpeed = wheelSpeed * 0.5f;
								}
						
								if (tempModelPos.x <= wheelPosX [wheelID] + 1.0f) {
										isReplyL = true;
										isReplyZL = true;
								}
						
								if (!isReplyL && !isReplyZL) {
										TurnL ();
								}
						
								// Past lane 0 by more than 0.1 after release, the car bounces back
								// to the right.
								if (wheelID == 0 && tempModelPos.x <= wheelPosX [wheelID] - 0.1f) {
										if (!IsCarAirplane) {
												carAnimator.PlayCarLeftThrow ();
										}
										isTurnR = true;
										isTurnL = false; 
										continuousPressWheel = false;
										return;
								} 
								if (tempModelPos.x <= wheelPosX [wheelID]) {
										transform.position = new Vector3 (wheelPosX [wheelID], tempModelPos.y, tempModelPos.z);
										isTurnL = false;
										isReplyL = true;
										isReplyZL = true;
				
										if (isOpenBossDodge) {
												isOpenBossDodge = false;
										}
					
										return;
								}
								transform.position = new Vector3 (tempModelPos.x - curWheelSpeed, tempModelPos.y, tempModelPos.z);
							
						}
				}

						

		}
		
		//摇摆回弹  isMargin:  摇摆到达极限值
		public bool isReplyR { get; set; } 

		public bool isReplyL { get; set; } 

		protected bool isReplyZR { get; set; } 

		protected bool isReplyZL { get; set; } 

		/// <summary>
		/// Eases whichever tilt is flagged back to zero by 2.5 degrees per frame. A yaw between 0
		/// and 180 counts as a right tilt and one between 180 and 360 as a left tilt, and roll is
		/// handled the same way. When the angle leaves that band, it snaps to 0 and the flag
		/// clears. The method always returns false.
		/// </summary>
		public bool ReplyWheel ()
		{
				if (carCalfRound.GetIsCalfRound()){
						return false;
				}
				
				
				Vector3 tempModelAngle = carModel.transform.localEulerAngles;
				if (isReplyR) {
						if (tempModelAngle.y < 180 && tempModelAngle.y > 0) {
								turnAngleValue -= DWheelSpeedChangeValue;
								carModel.transform.localEulerAngles = new Vector3 (tempModelAngle.x, turnAngleValue, 0);
						} else {
								turnAngleValue = 0;
								carModel.transform.localEulerAngles = new Vector3 (tempModelAngle.x, 0, 0);
								isReplyR = false;
						}
						// While the car is running, the turn-close animation is requested on every
						// frame that the flag is set.
						if (carStatus.curStatus == (int)CarStatus.status.Run) {
								carAnimator.PlayRightTurnClose();
						}
				} 
				
				if (isReplyL) {
						if (tempModelAngle.y > 180 && tempModelAngle.y < 360) {
								turnAngleValue += DWheelSpeedChangeValue;
								carModel.transform.localEulerAngles = new Vector3 (tempModelAngle.x, turnAngleValue, 0);
						} else {
								turnAngleValue = 0;
								carModel.transform.localEulerAngles = new Vector3 (tempModelAngle.x, 0, 0);
								isReplyL = false;
						}
						if (carStatus.curStatus == (int)CarStatus.status.Run) {
								carAnimator.PlayLeftTurnClose();
						}
				}
		
				Vector3 tempAngle = transform.eulerAngles;
				if (isReplyZR) {
			
						if (tempAngle.z > 180 && tempAngle.z < 360) {
								turnAngleValueZ += DWheelSpeedChangeValue;
								transform.eulerAngles = new Vector3 (tempAngle.x, tempAngle.y, turnAngleValueZ);
						} else {
								turnAngleValueZ = 0;
								transform.eulerAngles = new Vector3 (tempAngle.x, tempAngle.y, 0);
								isReplyZR = false;
						}
				}
						
				if (isReplyZL) {
			
						if (tempAngle.z < 180 && tempAngle.z > 0) {
								turnAngleValueZ -= DWheelSpeedChangeValue;
								transform.eulerAngles = new Vector3 (tempAngle.x, tempAngle.y, turnAngleValueZ);
						} else {
								turnAngleValueZ = 0;
								transform.eulerAngles = new Vector3 (tempAngle.x, tempAngle.y, 0);
								isReplyZL = false;
						}
			
				}
				
				return false;
		}
	

		/// <summary>
		/// Tilts one more step to the right, by 2.2 degrees per frame. In airplane mode it rolls
		/// the whole car, stopping at 335 degrees; otherwise it yaws the model, stopping at 15.
		/// Starting from 0, the seventh frame reaches 15.4, and the next frame clamps it to 15.
		/// </summary>
		public void TurnR ()
		{
				if (carCalfRound.GetIsCalfRound()){
						return ;
				}
				
				Vector3 angles = Vector3.zero;
				if (IsCarAirplane) {
						
						angles = transform.eulerAngles;
						turnAngleValueZ -= 2.2f;
						if (angles.z <= 335 && angles.z >= 180) {
								turnAngleValueZ = 335;
								transform.eulerAngles = new Vector3 (angles.x, angles.y, turnAngleValueZ);
						} else {
								transform.eulerAngles = new Vector3 (angles.x, angles.y, turnAngleValueZ);
						}
				} else {
						angles = carModel.transform.localEulerAngles;
						turnAngleValue += 2.2f;
						if (angles.y >= 15 && angles.y <= 180) {
								turnAngleValue = 15;
								carModel.transform.localEulerAngles = new Vector3 (angles.x, 15, 0);
						} else {
								carModel.transform.localEulerAngles = new Vector3 (angles.x, turnAngleValue, 0);
						}
				}
		}

		/// <summary>
		/// Mirror of TurnR: the model yaw stops at 345, and the airplane roll stops at 25.
		/// </summary>
		public void TurnL ()
		{
				if (carCalfRound.GetIsCalfRound()){
						return ;
				}
				Vector3 angles = Vector3.zero;
				if (IsCarAirplane) {
						angles = transform.eulerAngles;
						turnAngleValueZ += 2.2f;
						if (angles.z >= 25 && angles.z <= 180) {
								turnAngleValueZ = 25;
								transform.eulerAngles = new Vector3 (angles.x, angles.y, turnAngleValueZ);
						} else {
								transform.eulerAngles = new Vector3 (angles.x, angles.y, turnAngleValueZ);
						}
				} else {
						angles = carModel.transform.localEulerAngles;
						turnAngleValue -= 2.2f;
						if (angles.y <= 345 && angles.y >= 180) {
								turnAngleValue = 345;
								carModel.transform.localEulerAngles = new Vector3 (angles.x, 345, 0);
						} else {
								carModel.transform.localEulerAngles = new Vector3 (angles.x, turnAngleValue, 0);
						}
				}
		}

		
		#endregion

		#region	跳跃处理
		
		public JumpCameraType curJumpCameraType { get; set; } //当前摄像机模式

		private float JumpRotMaxAngle = 360f;

		/// <summary>
		/// Pitch in degrees written to the car's x angle. 360 is level, values below 360 lift the
		/// nose, and values above it lower the nose.
		/// </summary>
		public float changeAngle { get; set; }

		public bool isGoDown { get; set; }

		public bool isGoUp { get; set; }

		/// <summary>
		/// Time spent in the air in the current jump; on landing it is turned into nitrogen and
		/// reset.
		/// </summary>
		public float inSkyTime { get; set; }

		public float showSkyTime { get; set; }

		/// <summary>
		/// Height the car lands at, also used to place the shadow.
		/// </summary>
		public float groundHigh { get; set; }

		public void AddCheckSlopeCount ()
		{
				checkSlopeCount += 1;
		}

		public void SetJumpShakeCamera (bool b)
		{
				isJumpShakeCamera = b;
		}

		public float upAlopeAngleX { get; set; }

		public JumpStatus curJumpStatus { get; set; }

		/// <summary>
		/// Starts a normal jump. It arms the landing rewards and statistics, parents the shadow to
		/// the body, stores the target pitch, and counts the slope.
		/// </summary>
		public void SetJumpStatusUp (float angleX)
		{
				isResetGoDownData = true;
				isStatisticsJumpData = true;
				SynchronizationShadow ();
				upAlopeAngleX = angleX;
				curJumpStatus = JumpStatus.Up;
				AddCheckSlopeCount ();
		}

		private void JumpLogic ()
		{
		
				switch (curJumpStatus) {
				case JumpStatus.Common:
						break;
				case JumpStatus.Up:
						GoUp (upAlopeAngleX);
						break;
				case JumpStatus.Donw:
						GoDown ();
						break;
				}
		}

		/// <summary>
		/// Raises the nose toward angle, at moveSpeedS × 6 degrees per frame (× 8 after chained
		/// slopes), scaled by frameAdjustValue. With moveSpeedS 1.5, that is 9 degrees per frame,
		/// or 12.
		/// </summary>
		public void GoUp (float angle)
		{
				tempJumpShadowY = 0.2f;
				Vector3 tempAngle = transform.localEulerAngles;
				if (checkSlopeCount > 1) {
						changeAngle -= moveSpeedS * 8 * StaticInfo.frameAdjustValue;
				} else {
						changeAngle -= moveSpeedS * 6 * StaticInfo.frameAdjustValue;
				}
				if (changeAngle <= angle) {
						changeAngle = angle;
				}
				transform.localEulerAngles = new Vector3 (changeAngle, tempAngle.y, tempAngle.z);
		}

		/// <summary>
		/// Lowers the car and returns true only on the frame the landing finishes. In the air, the
		/// nose drops toward 25 degrees down and inSkyTime grows. On the ground, pitch comes back
		/// to 360 by 10 degrees per frame. The first ground frame whose pitch is still above 360
		/// grants the landing rewards.
		/// </summary>
		private bool GoDown ()
		{
				Vector3 tempAngle = transform.localEulerAngles;
				Vector3 tempPos = transform.position;
				if (transform.position.y <= groundHigh) {
						// When pitch reaches 360, the car is levelled, placed on groundHigh, and
						// set back to JumpStatus.Common, and the camera shake and jump statistic
						// are applied once.
						changeAngle -= 10 * StaticInfo.frameAdjustValue;
						if (changeAngle <= 360) {
								tempJumpShadowY = 0f;
								changeAngle = 360;
								isGoDown = false;
								isGoUp = false;
								transform.localEulerAngles = new Vector3 (0, 0, 0);
								transform.position = new Vector3 (tempPos.x, groundHigh, tempPos.z);
							
								curJumpStatus = JumpStatus.Common;
								if (isJumpShakeCamera) {
										cFollow.OpenCollideShockTail ();
										isJumpShakeCamera = false;
								}
								
								if (isStatisticsJumpData) {
										brain.statisticsData.statisticsInSky += 1;
										isStatisticsJumpData = false;
								}
						
								return true;
						} else {
								transform.localEulerAngles = new Vector3 (changeAngle, tempAngle.y, tempAngle.z);
								transform.position = new Vector3 (tempPos.x, groundHigh, tempPos.z);
								if (isResetGoDownData) {
										// Air time becomes nitrogen; maxSpeed goes back to
										// saveMaxSpeed, which undoes any airplane speed.
										showSkyTime = inSkyTime;
										float addPercentage = carNitrogen.AddPercentageNitrogen (inSkyTime, 20);
										brain.uiLogic.SetGamingMessage (ValueInfoCtrl.State.DanQiAdd, (int)addPercentage);
					
										inSkyTime = 0;
										checkSlopeCount = 0;
										curJumpCameraType = JumpCameraType.ShakeCamera;
										isResetGoDownData = false;
										maxSpeed = saveMaxSpeed;
										if (carType == CarType.Player) {
												StaticInfo.GamingMusicSource.PlayEffect (21, false);
										}
										CareerMission cm = StaticInfo.brain.careerMission;
										if (cm != null) {
												cm.AddSkyTimeCount (1);
										}
								}
						}
				} else {
						if (transform.localEulerAngles.x > 180 || transform.localEulerAngles.x < 25) {
								// The nose drops by moveSpeedS × 0.6 per frame, held between 0.6
								// and 0.9 (times frameAdjustValue); a moveSpeedS of 1.5 gives 0.9.
								float stepValue = moveSpeedS * 0.6f * StaticInfo.frameAdjustValue;
								if (stepValue > 0.9f * StaticInfo.frameAdjustValue) {
										stepValue = 0.9f * StaticInfo.frameAdjustValue;
								}
								if (stepValue < 0.6f * StaticInfo.frameAdjustValue) {
										stepValue = 0.6f * StaticInfo.frameAdjustValue;
								}
								changeAngle += stepValue;
						}
						inSkyTime += Time.deltaTime;
						transform.localEulerAngles = new Vector3 (changeAngle, tempAngle.y, tempAngle.z);
				}
				
				return false;
		}

		#region	跳跃炸弹

		public JumpDynamiteType curJumpDynamiteType { get; private set; }

		/// <summary>
		/// Starts the dynamite jump, but not while an airplane sequence is running.
		/// </summary>
		public void SetJumpDynamiteUp (float angleX)
		{
				if (curJumpAirplaneType != JumpAirplaneType.Wait) {
						return;
				}
		
				isStatisticsJumpData = true;
				isResetGoDownData = true;
				SynchronizationShadow ();
				upAlopeAngleX = angleX;
				curJumpDynamiteType = JumpDynamiteType.GoUp;
				AddCheckSlopeCount ();
		}

		/// <summary>
		/// Entering Rotation always starts the rotation sub-state at GoUp.
		/// </summary>
		public void ChangeJumpDynamite (JumpDynamiteType jtype)
		{
				curJumpDynamiteType = jtype;
				switch (curJumpDynamiteType) {
				case JumpDynamiteType.Wait:
						break;
				case JumpDynamiteType.GoUp:
						break;
				case JumpDynamiteType.Rotation:
						ChangeJumpRotation (JumpRotationType.GoUp);
						break;
				case JumpDynamiteType.GoDown:
						break;
				}
		}

		/// <summary>
		/// Entering Roting fixes the spin target and creates two ring effects ahead of the car, at
		/// 5 and 20 times moveSpeedS, plus the bomb effect.
		/// </summary>
		public void ChangeJumpRotation (JumpRotationType jtype)
		{
				curJumpRotationType = jtype;
				
				switch (curJumpRotationType) {
				case JumpRotationType.GoUp:
						break;
				case JumpRotationType.GoDown:
						break;
				case JumpRotationType.Roting:
						JumpRotMaxAngle = JumpRotFinish ();
						
						carEffect.CreateJumpDynamiteCircleEffect (transform.position + new Vector3 (0, 0, 5 * moveSpeedS));
						carEffect.CreateJumpDynamiteCircleEffect (transform.position + new Vector3 (0, 0, 20 * moveSpeedS));
						carEffect.CreateJumpDynamiteBombEffect (5.0f);
						break;
				}
		}

		/// <summary>
		/// Runs the dynamite jump. During Rotation the car rolls by moveSpeedS × 9 degrees per
		/// frame, kept between 9 and 11, while pitch follows the rotation sub-state. The spin
		/// starts once pitch is within 5 degrees of level. After a full spin, every eligible car is
		/// destroyed and the final descent begins.
		/// </summary>
		public void JumpDynamiteLogic ()
		{
				switch (curJumpDynamiteType) {
				case JumpDynamiteType.Wait:
						break;
				case JumpDynamiteType.GoUp:
						GoUp (upAlopeAngleX);
						break;
				case JumpDynamiteType.Rotation:
						Vector3 angles = transform.eulerAngles;
						float rotSpeed = moveSpeedS * 9;
						if (rotSpeed < 9) {
								rotSpeed = 9;
						}
						if (rotSpeed > 11) {
								rotSpeed = 11;
						}
						jumpRotationZ -= rotSpeed;
						transform.eulerAngles = new Vector3 (angles.x, angles.y, jumpRotationZ);
						groundHigh = 0;
						switch (curJumpRotationType) {
						case JumpRotationType.GoUp:
								GoUp (upAlopeAngleX);
								break;
						case JumpRotationType.GoDown:
								GoDown ();
								if (transform.localEulerAngles.x > 355 || transform.localEulerAngles.x < 5) {
										ChangeJumpRotation (JumpRotationType.Roting);
								}
								break;
						case JumpRotationType.Roting:
								if (jumpRotationZ <= -JumpRotMaxAngle) {
										jumpRotationZ = 0;
										DestroyAllCar ();
										transform.eulerAngles = new Vector3 (angles.x, angles.y, 0);
										groundHigh = 0;
										ChangeJumpDynamite (JumpDynamiteType.GoDown);
								}
								break;
						}
						break;
				case JumpDynamiteType.GoDown:
						// The sequence returns to Wait only on the frame GoDown reports touchdown.
						if (GoDown ()) {
								brain.cameraFollow.OpenCollideShockTail ();
								ChangeJumpDynamite (JumpDynamiteType.Wait);
						}
						break;
				}
		}

		/// <summary>
		/// Returns the smallest value of the form 360 + k × JumpRotMaxAngle that is not below
		/// jumpRotationZ. The roll only ever decreases from 0, so here the loop exits at once and
		/// returns 360.
		/// </summary>
		private float JumpRotFinish ()
		{
				float returnNum = 360f;
				while (true) {
						if (jumpRotationZ > returnNum) {
								returnNum += JumpRotMaxAngle;
						} else {
								break;
						}
				}
				return returnNum;
		}

		#endregion
		#region	跳跃飞机
		
		public JumpAirplaneType curJumpAirplaneType { get; private set; }
		
		/// <summary>
		/// Starts a 15 second flight. maxSpeed becomes 500, speed is set to match, and the shadow
		/// is hidden. The landing in GoDown restores saveMaxSpeed.
		/// </summary>
		public void SetJumpAirplaneUp (float angleX)
		{
				carEffect.ActiveAirplaneWingEffect (true);
				maxSpeed = 500;
				speed = maxSpeed;
				IsCarAirplane = true;
				airplaneTimeCount = 0;
				airplaneTime = 15f;
				isResetGoDownData = true;
				carShadow.SetActive (false);
				SynchronizationShadow ();
				upAlopeAngleX = angleX;
				curJumpAirplaneType = JumpAirplaneType.GoUp;
		}

		/// <summary>
		/// Same climb as the airplane, but it keeps maxSpeed, the flight timer, IsCarAirplane and
		/// the shadow as they are.
		/// </summary>
		public void SetJumpDeathRacingUp (float angleX)
		{
				carEffect.ActiveAirplaneWingEffect (true);
				speed = maxSpeed;
				SynchronizationShadow ();
				upAlopeAngleX = angleX;
				curJumpAirplaneType = JumpAirplaneType.GoUp;
		}

		/// <summary>
		/// Wait clears IsCarAirplane; GoFly restarts the flight sub-state at GoUp; GoDown drops the
		/// wings and sets the landing height to 0.
		/// </summary>
		public void ChangeJumpAirplane (JumpAirplaneType type)
		{
				curJumpAirplaneType = type;
				switch (curJumpAirplaneType) {
				case JumpAirplaneType.Wait:
						IsCarAirplane = false;
						break;
				case JumpAirplaneType.GoUp:
						break;
				case JumpAirplaneType.GoFly:
						ChangeJumpFlyType (JumpFlyType.GoUp);
						break;
				case JumpAirplaneType.GoDown:
						groundHigh = 0;
						carEffect.ActiveAirplaneWingEffect (false);
						break;
				}
		}

		public void ChangeJumpFlyType (JumpFlyType type)
		{
				curJumpFlyType = type;
		}

		/// <summary>
		/// Runs the airplane: it climbs, levels off, then flies until airplaneTime and descends.
		/// Levelling off resets the target list and the first missile delay. On landing, the car
		/// regains full speed, the shadow and a ground blast effect.
		/// </summary>
		public void JumpAirplaneLogic ()
		{
				switch (curJumpAirplaneType) {
				case JumpAirplaneType.Wait:
						break;
				case JumpAirplaneType.GoUp:
						GoUp (upAlopeAngleX);
						break;
				case JumpAirplaneType.GoFly:
						switch (curJumpFlyType) {
						case JumpFlyType.GoUp:
								GoUp (upAlopeAngleX);
								break;
						case JumpFlyType.GoDown:
								GoDown ();
								Vector3 tempPos = transform.localEulerAngles;
								if (tempPos.x > 355 || tempPos.x < 5) {
										transform.eulerAngles = new Vector3 (0, tempPos.y, tempPos.z);
										ChangeJumpFlyType (JumpFlyType.GoFly);
										if (airplaneYetFireNpc == null) {
												airplaneYetFireNpc = new List<GameObject> ();									
										} else {
												airplaneYetFireNpc.Clear ();
										}
										fireAirplaneGMTime = Random.Range (0.1f, 0.35f);
								}
						
								break;
								
						case JumpFlyType.GoFly:
								airplaneTimeCount += Time.deltaTime;
								if (airplaneTimeCount >= airplaneTime) {
										groundHigh = 0;
										ChangeJumpAirplane (JumpAirplaneType.GoDown);
								}
								
								//飞机发射导弹
								AirplaneFireGuidedMissile ();
								
								//修车直接死亡
								for (int i=0; i<brain.carLists.Count; i++) {
							
										// During flight, any living non-player car between 60 and
										// 65 units ahead is killed, with the player credited for a
										// weapon kill.
										if (brain.carLists [i] != null && brain.carLists [i].carType != CarType.Player) {
												if (brain.carLists [i].transform.position.z >= this.transform.position.z + 60) {
														if (brain.carLists [i].transform.position.z <= this.transform.position.z + 65) {
																if (brain.carLists [i].carStatus.curStatus != (int)CarStatus.status.Die) {
																		brain.carLists [i].ChangeDieState (this, DieStateDir.Front, AccountType.Weapon);
																}
														}
												}
										}
								}
								break;
						}
						
						break;
				case JumpAirplaneType.GoDown:
						groundHigh = 0;
						if (GoDown ()) {
								brain.cameraFollow.OpenCollideShockTail ();
								ChangeJumpAirplane (JumpAirplaneType.Wait);
								speed = maxSpeed;
								carShadow.SetActive (true);
								carEffect.CreateBlastingGroundEffect ();
						}
						break;
				}
		}
		
		/// <summary>
		/// Fires one missile each time the timer runs out. The target is the first living
		/// non-player car in carLists between 100 and 180 units ahead that has not been targeted
		/// yet. If there is none, the missile aims at a random point across the road, between −7.4
		/// and 7.4 in x and 50 to 149 units ahead.
		/// </summary>
		private void AirplaneFireGuidedMissile ()
		{
				for (int i = 0; i < airplaneYetFireNpc.Count; i++) {
						if (airplaneYetFireNpc [i] == null) {
								airplaneYetFireNpc.RemoveAt (i);
						}
				}
				fireAirplaneGMTime -= Time.deltaTime;
				if (fireAirplaneGMTime <= 0) {
						
						GameObject tempObj = null;
						
						for (int i = 0; i < brain.carLists.Count; i++) {
						
								CarControl cc = brain.carLists [i];
						
								if (cc != null) {
								
										if (airplaneYetFireNpc.Contains (cc.gameObject) || cc.carType == CarType.Player || cc.carStatus.curStatus == (int)CarStatus.status.Die) {
												continue;
										}
										if (cc.transform.position.z >= this.transform.position.z + 100) {
												if (cc.transform.position.z <= this.transform.position.z + 180) {
														tempObj = cc.gameObject;
														airplaneYetFireNpc.Add (tempObj);
														break;
												}
										}
								}
						}
						
						GameObject gObj = Instantiate (GamePrefabsLoad.challengeList [ "AirplaneFireGuidedMissile"]) as GameObject;
						gObj.transform.position = transform.position;
						GuidedMissileFireTarget gmft = gObj.GetComponent<GuidedMissileFireTarget> ();
						gmft.useControl = gameObject;
						gmft.isAmplificationBomb = true;
				
						//导弹飞行模式
						int mdType = Random.Range (0, 3);
						gmft.angelType = mdType;
						gmft.carControl = this;
						gmft.atk = 100000;
				
						if (tempObj != null) {
								gmft.targetObj = tempObj;
								gmft.atkTargetObj = tempObj;
						} else {
								gmft.targetPos = new Vector3 (Random.Range (-7.4f, 7.4f), 0, transform.position.z + Random.Range (50, 150));
						}
				
						gmft.curFireType = GuidedMissileFireTarget.FireType.RelativeSpeed;
						cFollow.OpenHitShock ();
						fireAirplaneGMTime = Random.Range (0.1f, 0.4f);
				}
		}
		#endregion
		#region	跳跃捷径
		
		/// <summary>
		/// Follows tortuousPoints by looking at the next point and advancing once within 1 + speed
		/// of it. After the last point, it places the car on that point at groundHigh and levels
		/// it.
		/// </summary>
		public void TortuousLogic (int wheelid)
		{
				Vector3 target = tortuousPoints [curTortuousID];		
				transform.LookAt (target);
				if (Vector3.Distance (transform.position, target) < 1f + speed) {
						curTortuousID += 1;
						if (curTortuousID >= tortuousPoints.Count) {
								curTortuousID = 0;
								isInTortuous = false;
								Vector3 rTarget = tortuousPoints [tortuousPoints.Count - 1];
								transform.position = new Vector3 (rTarget.x, groundHigh, rTarget.z);
								transform.localEulerAngles = new Vector3 (0, 0, 0);
						}
				}
		}

		/// <summary>
		/// Same point following for the free sway, with a 0.5 + speed threshold. At the end it
		/// keeps the current z and leaves curSWheelID past the end, so that FixedUpdate can finish
		/// the path.
		/// </summary>
		public void SWheelLogic ()
		{
				Vector3 target = SWheelPoints [curSWheelID];
				transform.LookAt (target);
				if (Vector3.Distance (transform.position, target) < 0.5f + speed) {
						curSWheelID += 1;
						if (curSWheelID >= SWheelPoints.Count) {
								Vector3 rTarget = SWheelPoints [SWheelPoints.Count - 1];
								transform.position = new Vector3 (rTarget.x, groundHigh, transform.position.z);
								transform.localEulerAngles = new Vector3 (0, 0, 0);
						}
				}			
		}
		#endregion
		#region	漂移切换
		
	
		public void SetDriftingAngle (float angle)
		{

		}		
		
		#endregion
		#endregion
		#region	武器投射
		//武器
		public void CreateWeaponModel ()
		{
				// Shows the model for the held weapon, and for the player sets the matching slot
				// icon. With no weapon, the slot icon is cleared.
				if (commonWeapon != null) {
						if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GuidedMissle) {
								createWeapon.GuidedMissileShow ();
								carEffect.OpenGuidedMissileEffect ();
								if(carType == CarType.Player){
									    brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.daodan);
								}
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GatlingGun) {
								createWeapon.GatlingGunShow (commonWeapon.weaponAttack);
								if(carType == CarType.Player){
									    brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.geLinJiQiang);
								}

						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.LaserGun) {
								createWeapon.LaserGunShow (commonWeapon.weaponAttack);

								if(carType == CarType.Player){
									    brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.jiGuangQiang);
								}
						}
	
				} else {
						brain.uiLogic.infoUIManage.setDaoJuSp1(false,PropsName.daodan);
				}	


		}
		
		//销毁武器模型
		public void CallDestroyWeapon ()
		{		
				// Drops all charges and removes the current weapon at once, without pulling a
				// replacement.
				weaponCurReserve = 0;
				brain.uiLogic.infoUIManage.BtnManage.SetWeaponCount (0, false);
		
				if (commonWeapon != null) {
						if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GuidedMissle) {
				
								commonWeapon = null;
								createWeapon.GuidedMissileNoShow ();
								isSureDestroyWeapon = false;
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GatlingGun) {
								createWeapon.DestroyGatlingGun ();
								commonWeapon = null;
								createWeapon.isDestroyGatlingGunFinish = false;
								isSureDestroyWeapon = false;
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.LaserGun) {
								Debug.LogError("CallDestroyWeapon CallDestroyWeapon");
								createWeapon.DestroyLaserGun ();
								commonWeapon = null;
								createWeapon.isDestroyLaserGunFinish = false;
								isSureDestroyWeapon = false;
						}
				}
				
				brain.uiLogic.infoUIManage.setDaoJuSp1(false, PropsName.daodan);
		}
		
		/// <summary>
		/// Adds one charge, capped at weaponMaxReserve, so a car at 3 of 3 stays at 3. If this was
		/// the first charge while a weapon is still held, the next destroy pulls a replacement.
		/// </summary>
		public void AddWeaponReserve ()
		{
				weaponCurReserve += 1;
				if (weaponCurReserve >= weaponMaxReserve) {
						weaponCurReserve = weaponMaxReserve;
				}
		
				if (carType == CarType.Player) {
						brain.uiLogic.infoUIManage.BtnManage.SetWeaponCount (weaponCurReserve, true);
				}

				if (weaponCurReserve == 1 && commonWeapon != null) {
						isCreateBugWeapon = true;
				}

		}

		public void SetIsCreateReserveWeapon (bool isCreate)
		{
				isCreateReserveWeapon = isCreate;
		}

		/// <summary>
		/// Sets the charge count, capped at weaponMaxReserve, and updates the UI. With one or more
		/// charges, it immediately pulls the configured weapon model.
		/// </summary>
		public void SetWeaponReserve (int count)
		{
				weaponCurReserve = count;
				if (weaponCurReserve >= weaponMaxReserve) {
						weaponCurReserve = weaponMaxReserve;
				}
				if (weaponCurReserve == 0) {
						brain.uiLogic.infoUIManage.BtnManage.SetWeaponCount (0, false);
				} else {
						brain.uiLogic.infoUIManage.BtnManage.SetWeaponCount (weaponCurReserve, true);
				}
				if (weaponCurReserve == 1 && commonWeapon != null) {
						isCreateBugWeapon = true;
				}
				if (weaponCurReserve >= 1 && carWeaponProperty != null) {
						switch (carWeaponProperty.curShowType) {
						case CarWeaponProperty.ShowType.GatlingGun:
								createWeapon.PullGatlingGun ();
								brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.geLinJiQiang);
								break;
						case CarWeaponProperty.ShowType.GuidedMissile:
								createWeapon.PullGuidedMissile ();
								brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.daodan);
								break;
						case CarWeaponProperty.ShowType.LaserGun:
								createWeapon.PullLaserGun ();
								brain.uiLogic.infoUIManage.setDaoJuSp1(true,PropsName.jiGuangQiang);
								break;
						}
				}
		}
		
		/// <summary>
		/// Uses up one charge after firing. From 2 or more, it decrements, marks a reload and
		/// returns true. From 1, it drops to 0 and returns false. At 0, nothing changes. For
		/// example, 3 becomes 2 and returns true.
		/// </summary>
		private bool SubWeaponReserve ()
		{
				if (weaponCurReserve > 1) {
						isCreateReserveWeapon = true;
						
						weaponCurReserve -= 1;
						
						if (carType == CarType.Player) {
								brain.uiLogic.infoUIManage.BtnManage.SetWeaponCount (weaponCurReserve, true);
						}
						return true;
				} else if (weaponCurReserve == 1) {
						weaponCurReserve -= 1;
						if (carType == CarType.Player) {
								brain.uiLogic.infoUIManage.BtnManage.SetWeaponCount (0, false);
						}
				}
				return false;
		}
		
		/// <summary>
		/// Finishes a pending weapon removal. A missile clears at once, while the gatling gun and
		/// laser wait for createWeapon to report that their destroy animation is done. If a charge
		/// remains, the same weapon type is then pulled again and the reload flags are cleared.
		/// </summary>
		public void SureDestroyWeaponModel ()
		{
				if (isSureDestroyWeapon && commonWeapon != null) {
						if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GuidedMissle) {
				
								createWeapon.GuidedMissileNoShow ();
								commonWeapon = null;
								isSureDestroyWeapon = false;
								if (isCreateReserveWeapon || isCreateBugWeapon) {
										createWeapon.PullGuidedMissile ();
										isCreateReserveWeapon = false;
										isCreateBugWeapon = false;
								}
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GatlingGun) {
								if (createWeapon.isDestroyGatlingGunFinish) {
										commonWeapon = null;
										createWeapon.isDestroyGatlingGunFinish = false;
										isSureDestroyWeapon = false;
										if (isCreateReserveWeapon || isCreateBugWeapon) {
												createWeapon.PullGatlingGun ();
												isCreateReserveWeapon = false;
												isCreateBugWeapon = false;
										}
								}
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.LaserGun) {
								if (createWeapon.isDestroyLaserGunFinish) {
										commonWeapon = null;
										createWeapon.isDestroyLaserGunFinish = false;
										isSureDestroyWeapon = false;
										if (isCreateReserveWeapon || isCreateBugWeapon) {
												createWeapon.PullLaserGun ();
												isCreateReserveWeapon = false;
												isCreateBugWeapon = false;
										}
								}
						}	
				}
		}
		
		/// <summary>
		/// Fires only when control has started and the car is alive and not paused, locked, falling
		/// from a jump, in a QTE, in execute mode or waiting for a reload.
		/// </summary>
		public void FireCommonWeapon ()
		{
				if (StaticInfo.IsPauseGame) {
						return;
				}
				
				if (!StaticInfo.IsBeginOperationStatus) {
						return;
				}
				if (isLockBtn) {
						return;
				}
				if (isLockFireWeapon) {
						return;
				}
		
				if (brain.isGameEnd)
						return;
				if (carStatus.curStatus == (int)CarStatus.status.Die) {
						return;
				}
				
				if (curJumpStatus == JumpStatus.Donw)
						return;
		
				if (isInQTE)
						return;
				
				if (isInExecuteModel)
						return;
		
				if (isCreateReserveWeapon) {
						return;
				}
		
				ClickWeaponBtn ();
		}
		
		/// <summary>
		/// A missile fires its whole load at once. The gatling gun and laser empty when their fire
		/// call returns true. When the weapon is empty, a charge is used up, the model is hidden,
		/// and removal is scheduled. The slot icon is cleared only when no charge remains.
		/// </summary>
		public void ClickWeaponBtn ()
		{
				if (commonWeapon != null) {
						if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GuidedMissle) {
								if (carType == CarType.Player) {
										if (commonWeapon.bulletCount > 0) {
												TitleAchieveCondition.Dispose (2, 1);
										}
								}
				
								commonWeapon.bulletCount = 0;
				
								createWeapon.GuidedMissileFire (commonWeapon.weaponAttack);
				
								if (commonWeapon.bulletCount <= 0) {
										if (!SubWeaponReserve ()) {
												ShowClickWeaponBtn(PropsName.daodan);
										}
										carEffect.CloseGuidedMissileEffect ();
										isSureDestroyWeapon = true;
										if (carType == CarType.Player) {
												gamelog.weapon_duration += 3;
										}
								}
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.GatlingGun) {
								if (createWeapon.GatlingGunFire ()) {
										if (carType == CarType.Player) {
												if (commonWeapon.bulletCount > 0) {
														TitleAchieveCondition.Dispose (2, 1);
												}
										}
										commonWeapon.bulletCount = 0;
								}
								if (commonWeapon.bulletCount <= 0) {
										if (!SubWeaponReserve ()) {
											ShowClickWeaponBtn(PropsName.geLinJiQiang);
										}
										createWeapon.GatlingGunNoShow ();
										isSureDestroyWeapon = true;
										if (carType == CarType.Player) {
												gamelog.weapon_duration += 2;
										}
								}
						} else if (commonWeapon.weaponName == CarWeapon.WeaponTyep.LaserGun) {
								if (createWeapon.LaserGunFire ()) {
										if (carType == CarType.Player) {
												if (commonWeapon.bulletCount > 0) {
														TitleAchieveCondition.Dispose (2, 1);
												}
										}
										commonWeapon.bulletCount = 0;
								}
				
								if (commonWeapon.bulletCount <= 0) {
										if (!SubWeaponReserve ()) {
											ShowClickWeaponBtn(PropsName.jiGuangQiang);
										}
										createWeapon.LaserGunNoShow ();
										isSureDestroyWeapon = true;
				
										if (carType == CarType.Player) {
												gamelog.weapon_duration += 0;
										}
								}
						}
				}
		}
		
		private void ShowClickWeaponBtn(PropsName type){
				if(carType == CarType.Player)
						brain.uiLogic.infoUIManage.setDaoJuSp1(false, type);
		}
		
		#endregion
		#region	卡牌投射
		
		public void FireCardsWeapon ()
		{
				if (!StaticInfo.IsBeginOperationStatus || !brain.isOperationGame)
						return;
				
				if (StaticInfo.IsPauseGame)
						return;
			
				if (isLockFireWeapon) {
						return;
				}
		
				if (cardProperty == null) {
						return;
				}
		}
		
		public int GetCardPropertyID ()
		{
				return cardPropertyID;
		}
		
		public float cardWeaponShowTime { get; set; }
 
		private float	cardWeaponMaxTime = 5;
	
		private bool	isUseCardWeapon = true;
 
		/// <summary>
		/// After the card weapon is used, this counts down 5 seconds and then makes it usable
		/// again.
		/// </summary>
		protected void CardWeaponLogic ()
		{
				if (!isUseCardWeapon) {
						cardWeaponMaxTime -= Time.deltaTime;
						if (cardWeaponMaxTime <= 0f) {
								cardWeaponMaxTime = 0f;
								isUseCardWeapon = true;
						}
				}
		}
		
		#endregion
		#region	影子跟随
		/// <summary>
		/// Plays the stabilising animation only while the car is running on the ground, not turning
		/// and not in a QTE.
		/// </summary>
		public void RunVibrate ()
		{
				if (carStatus.curStatus != (int)CarStatus.status.Run) {
						return;
				}
		
				if (transform.position.y > groundHigh) {
						return;
				}
				if (isTurnR || isTurnL) {
						return;
				}
		
				if (isInQTE) {
						return;
				}
		
				carAnimator.PlayCarStabilize ();
		}
		
		//是否镜像碰撞，碰撞后车阴影，跳跃等逻辑是否响应
		private bool	isAsynchronizationShadow = true;
		
		public void SetIsAsynchronizationShadow (bool isAsynchronizatio)
		{
				isAsynchronizationShadow = isAsynchronizatio;
		}
		
		/// <summary>
		/// Parents the shadow to the car body so that it follows the jump. The original parent is
		/// remembered only the first time.
		/// </summary>
		public void SynchronizationShadow ()
		{
				
				isAsynchronizationShadow = false;
		
				if (carShadowParent == null) {
						carShadowParent = carShadow.transform.parent;
				}
		
				carShadow.transform.parent = carEffect.carBody.transform;
		}
		
		public void AsynchronizationShadow ()
		{
				isAsynchronizationShadow = true;
				if (carShadowParent != null) {
						carShadow.transform.parent = carShadowParent;
				}
		}
		
		/// <summary>
		/// Lays the shadow flat under the car at groundHigh plus the jump offset, turned to match
		/// the car's yaw.
		/// </summary>
		public void CarShadowLogic ()
		{
				if (isAsynchronizationShadow) {
				
						Vector3 shadowPos = transform.position;		
						Vector3 shadowAngle = transform.eulerAngles;
					
						carShadow.transform.eulerAngles = new Vector3 (270, shadowAngle.y, 180);
				 carShadow.transform.position = new Vector3 (shadowPos.x, groundHigh + tempJumpShadowY, shadowPos.z);
				}
		}
		
		#endregion
		//碰撞、游戏结束相关

		void Account (CarControl carControl, CarControl otherCtrl, int promotionAcountWay, AccountType accoutnType)
		{
				NpcControl npcControl = (NpcControl)otherCtrl;	
	
				if (promotionAcountWay == 1) {
											
						if (carControl.promotionData != null) {
								carControl.promotionData.ColliderCount += 2;
								carControl.promotionData.killerNumCount += 1;
						}
			
				} else if (promotionAcountWay == 2) {
						if (carControl.promotionData != null) {
								carControl.promotionData.ColliderCount += 2;
						}
				}
						
				carControl.AddDoubleKillCount ();
				switch (accoutnType) {
				case AccountType.Common:
						break;
				case AccountType.Weapon:
						carControl.brain.statisticsWeaponKill += 1;
						break;
				case AccountType.Collider:
						carControl.brain.statisticsCollerCar += 1;
						break;
				}
	
				brain.statisticsNpcType.CountType (npcControl);
				
				if(StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge){
			// Challenge energy for the kill is skipped while the die sprint is active.
			if(!isInDieSprint){
	    ((ChallengePattern)brain.gamePattern).energyManager.AddEnergyAccordingKillType(ChallengeMassacreManager.KillType.NPC);
			}
		}
		
		CareerMission cm = brain.careerMission;
		if (cm != null) {
			cm.AddScore (cm.addKillScore);
			cm.AddColliderCount (1);
			cm.AddSpecificColliderCount (npcControl.NpcSignID, 1);
			cm.AddKillCount (1);
			cm.AddComboKillCount (npcControl.NpcSignID, 1);
			cm.AddSpecificKillCount (npcControl.NpcSignID, 1);
		}
		
		if (carControl.challengeData != null) {
			carControl.challengeData.AddKillCount (npcControl);
		}
		
		ChallengeMission chm = StaticInfo.brain.challengeMission;
		if (chm != null) {
			chm.AddDestroyCarCount ();
		}
				if(carControl.arenaPatternData != null){
						carControl.arenaPatternData.AddDestroyCarScore ();
						if(npcControl.carType == CarType.AINPC){
								carControl.arenaPatternData.AddDestroyAiIntegral();
						}
				}
		if(npcControl.carType == CarType.Special){
			npcControl.npcSpecial.CreateDieEffect();
		}
	}

		/// <summary>
		/// Kills this car and credits a player killer through Account, except in NewBie. The girl's
		/// deadly skill can stop the death, in which case nothing happens.
		/// </summary>
		public void ChangeDieState (CarControl myCar, DieStateDir type, AccountType accoutnType, int promotionAccountWay = 0)
		{
				if (NotDie ())
						return;
				if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie && myCar != null && myCar.carType == CarControl.CarType.Player) {
						Account (myCar, this, promotionAccountWay, accoutnType);
				}
				ChangeDieState (type); 
		}

		/// <summary>
		/// Zeroes health, flings the car by the given direction, switches the death camera onto
		/// this car, runs Die, and marks the status Die. The girl's deadly skill can stop it and
		/// leave health at 1.
		/// </summary>
		public void ChangeDieState (DieStateDir type)
		{
		
				if (NotDie ())
						return;
				carHp = 0;
				switch (type) {
				case DieStateDir.Front:
						DieFront ();
						break;
				case DieStateDir.Super:
						DieSuper ();
						break;
				case DieStateDir.Tail:
						DieTail ();
						break;
				case DieStateDir.Right:
						DieRight ();
						break;
				case DieStateDir.Left:
						DieLeft ();
						break;
				}
		
				if (carType == CarType.Player) {
						StaticInfo.GamingMusicSource.StopAllEffect ();
						StaticInfo.GamingMusicSource.PlayEffect (46, false);
			
				}
				
				SetStrengthenTarget (transform);
				
				Die ();
				carStatus.SetDie ();
		}

		/// <summary>
		/// Shared teardown on death: it stabilises the animation, ends nitrogen and any QTE, and
		/// closes all three buffs.
		/// </summary>
		protected virtual void Die ()
		{ 
				carAnimator.PlayCarStabilize ();
				CloseAcceleration ();
				ResetQTEParameter ();
				ForceCloseBuff (4);
		}

		//队员技能不死之身
		private bool NotDie ()
		{
				if (carType == CarType.Player && girlProperty != null && girlProperty.IsOpenDeadly ()) {
						carHp = 1;
						return true;
				}
				return false;
		}

		private bool isInitResurgence = true;
	
		/// <summary>
		/// Wait in seconds before the revival decision is applied. The first dying frame raises it
		/// very high, so only a dialog callback setting it to 0 ends the wait; the Arena waits 3
		/// seconds.
		/// </summary>
		public float resurgenceMaxTime = 10f;
	
		/// <summary>
		/// Called on every dying frame. The first frame opens the revival prompt for the game mode.
		/// Once the timer reaches resurgenceMaxTime, the car either respawns with full health, its
		/// triggers back on and 3 seconds of invulnerability, or the game ends in the way that mode
		/// requires.
		/// </summary>
		public void Resurgence ()
		{
				if (isEndGame) {
						return;
				}
	
				if (isInitResurgence) {
					Debug.LogError ("CCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCC = 复活");
						resurgenceMaxTime = 1000000;
						switch (StaticInfo.GameModel) {
						case StaticInfo.ModelType.Boss:
								BossPattern bp = (BossPattern)brain.gamePattern;
								if (StaticInfo.worldBossResurgence) { 
										brain.uiLogic.CreateBossResurgenceUI ();
										StaticInfo.worldBossResurgence = false;
								} else {
										bp.OpenFreeCityResurgence ();
								}
								break;
						case StaticInfo.ModelType.EnduranceChallenge:
						case StaticInfo.ModelType.FireChallenge:
								brain.uiLogic.infoUIManage.CreateResurgence (3, string.Empty, true, ClickSureResurgence, ClickNotResurgence);
								break;
						case StaticInfo.ModelType.Arena:
								resurgenceMaxTime = 3f;
								isSurnResurgence = false;
								break;
						case StaticInfo.ModelType.Hurricane:
								brain.uiLogic.infoUIManage.CreateResurgence (4, string.Empty, true, ClickSureResurgence, ClickNotResurgence);
								break;
						case StaticInfo.ModelType.Team:
								brain.uiLogic.infoUIManage.CreateResurgence (4, string.Empty, true, ClickSureResurgence, ClickNotResurgence);
								break;
						default:
								brain.uiLogic.infoUIManage.CreateResurgence (1, StaticInfo.SelectLevelIndex.ToString (), true, ClickSureResurgence, ClickNotResurgence); 
								break;
						}
						isInitResurgence = false;
				}
				if (resurgenceTimeCount >= resurgenceMaxTime) {
						isInitResurgence = true;
						if (isSurnResurgence) {
								
								// A stored girl revival health is used once, instead of full
								// health.
								if (girlResurgenceHp != 0) {
										carHp = girlResurgenceHp;
										girlResurgenceHp = 0;
								} else {
										carHp = carMaxHp;
								}					
				
								groundHigh = 0;
								speed = 0;
								transform.localEulerAngles = new Vector3 (0, 0, 0);
								// The death fling turned gravity on; switching it off and going
								// kinematic hands movement back to CarSpeedChange.
								rigidbody.useGravity = false;
								rigidbody.isKinematic = true;
					
								superStatusTime = 3;
				
								// Respawns in lane 2, so wheelPosX needs at least three entries.
								wheelID = 2;
								carStatus.SetStatusRun ();
								carCheckObj.SetActive (true);
				
								if (triggerParent != null) {
										triggerParent.SetActive (true);
								}
				
								if (weaponTrigger != null) {
										weaponTrigger.SetActive (true);
								}
				
								carShadow.SetActive (true);
				
								if (overtakeTrigger != null) {
										overtakeTrigger.SetActive (true);
								}
				
								if (bodyCollider != null) {
										bodyCollider.SetActive (true);
								}
					
								resurgenceTimeCount = 0;
								ForceCloseBuff (4);
				
								isOpenDecelerate = false;
								continuousPressWheel = false;
				
								brain.carContorl.isTurnR = false;
								brain.carContorl.isTurnL = false;
				
								brain.carContorl.isReplyR = true;
								brain.carContorl.isReplyL = true;
				
								brain.uiControl.ResetBtn ();
								isGoDown = false;
								curJumpStatus = JumpStatus.Common;
								isGoUp = false;
								isBySuperCarAtk = false;
							
								Time.timeScale = 1;
				
								cFollow.ResetDieCameraTimeCount ();
								initResurgencePosZ = true;
						
								isLockBtn = false;
				
								brain.uiLogic.infoUIEffect.ActiveHpHurtEffect (false);
								carEffect.CreateSparkCurrentEffect (false);
				
		
								// If the car is less than 100 units ahead of the wheel object, it
								// respawns 20 units past the death point; otherwise it respawns
								// 100 units before it.
								if (autoWheelL != null) {
										if (transform.position.z - autoWheelL.transform.position.z < 100) {
												transform.position = new Vector3 (wheelPosX [wheelID], groundHigh, resurgencePosZ + 20);
										} else {
												transform.position = new Vector3 (wheelPosX [wheelID], groundHigh, resurgencePosZ - 100);
										}
								} else if (autoWheelR != null) {
										if (transform.position.z - autoWheelR.transform.position.z < 100) {
												transform.position = new Vector3 (wheelPosX [wheelID], groundHigh, resurgencePosZ + 20);
										} else {
												transform.position = new Vector3 (wheelPosX [wheelID], groundHigh, resurgencePosZ - 100);
										}
								} else {
										Debug.LogError ("原地复活 " + wheelID + " " + wheelPosX [wheelID]);
										transform.position = new Vector3 (wheelPosX [wheelID], groundHigh, resurgencePosZ + 20);
										if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge) {
												ChallengePattern cp = (ChallengePattern)brain.gamePattern;
												cp.ResetCheckPoint ();
										}
								
								}
				
								if (isResetBossPos) {
										brain.bossControl.ResetBossPos ();
										isResetBossPos = false;
								}
								isSuperInResurgence = true;
								superInResurgenceTime = 0;
						} else {
				
				
								// Without revival, the game is paused and closed in the way the
								// mode requires; isEndGame stops any further calls.
								StaticInfo.IsPauseGame = true;
				
								switch (StaticInfo.GameModel) {
								case StaticInfo.ModelType.EnduranceChallenge:
								case StaticInfo.ModelType.FireChallenge:
										ChallengePattern pattern = (ChallengePattern)brain.gamePattern;
										pattern.UpLoadChallengeEnd ();
										break;
								case StaticInfo.ModelType.Arena:
										break;
								case StaticInfo.ModelType.Hurricane:
										brain.isGameEnd = true;
										break;
								case StaticInfo.ModelType.Team:
										brain.isGameEnd = true;
										break;
								default:
										brain.uiLogic.CareerPatternEnd (UILogic.EndPanelType.CertainlyLost, false);
										break;
								}
								isEndGame = true;
						}
				} else {
						resurgenceTimeCount += Time.deltaTime;	
				}
		}
		
		/// <summary>
		/// Keeps health full every frame while the post-revival protection lasts.
		/// </summary>
		public void ResurgenceSuperStatus ()
		{
				if (superStatusTime > 0) {
						superStatusTime -= Time.deltaTime;
						carHp = carMaxHp;
				}
		}
		
		/// <summary>
		/// Accepting revival sets the wait to 0, so the next Resurgence call respawns the car.
		/// </summary>
		public void ClickSureResurgence ()
		{ 
				isSurnResurgence = true;
	resurgenceMaxTime = 0;    
	brain.uiLogic.infoUIManage.DestoryResurgence ();
		}
	
		/// <summary>
		/// Declining also ends the wait, but ends the game instead.
		/// </summary>
		private void ClickNotResurgence ()
		{	
				resurgenceMaxTime = 0;
				isSurnResurgence = false;
				brain.uiLogic.infoUIManage.DestoryResurgence ();
				brain.isGameEnd = true;
		}
		
		/// <summary>
		/// Boss revival also resets the boss rage and marks the boss position to be reset at the
		/// respawn.
		/// </summary>
		public void ClickSureResurgenceBoss ()
		{ 
				isSurnResurgence = true;
				resurgenceMaxTime = 0;
				BossPattern bossPattern = (BossPattern)brain.gamePattern;
	 bossPattern.isOpenTipResurgence = true;
				brain.bossControl.ResetRageModel (); 
				brain.uiLogic.DeleteBossResurgenceUI ();
				brain.uiLogic.OpenBossRankCallback (); 
				isResetBossPos = true;
		}

		/// <summary>
		/// Fraction of the super buff already used, from 0 to 1; SuperLogic updates it and sets it
		/// to 0 when the buff ends.
		/// </summary>
		public float specialCDTime{ get; set; }

		/// <summary>
		/// For superInResurgenceMaxTime seconds after a respawn, the car is a ghost and blinks.
		/// GhostLogic is paused, so its timer cannot end this early. Afterwards the model is
		/// restored and ghost is cleared.
		/// </summary>
		public void SuperInResurgence ()
		{
				if (isSuperInResurgence) {
						superInResurgenceTime += Time.deltaTime;
						superInResurgenceFlickerCount ++;
				
						if (superInResurgenceTime < superInResurgenceMaxTime) {
								IsCarGhost = true;
								isOpenGhostLogic = false;
				
								if (superInResurgenceFlickerCount % 10 < 5) {
										carModel.transform.localScale = new Vector3 (0f, 0f, 0f);
								} else {
										carModel.transform.localScale = new Vector3 (1f, 1f, 1f);
								}
						} else {
								isOpenGhostLogic = true;
								IsCarGhost = false;
								carModel.transform.localScale = new Vector3 (1f, 1f, 1f);
								isSuperInResurgence = false;
						}  
						carShadow.transform.localScale = tempResurgenceShadowScale;
				}
		}

		//车死亡和车辆物理屈服
		private float randForceID = 0;
		private float randForceX = 0;
		private float randForceY = 0;
		private float randForceZ = 0;

		/// <summary>
		/// Flings the car to the left: the x force is negated. Random.Range(0, 5) with ints gives 0
		/// to 4, and that chooses one of five push points around the car.
		/// </summary>
		public void DieLeft ()
		{
				if (!rigidbody.useGravity) {
						randForceID = Random.Range (0, 5);
						rigidbody.mass = 2.0f;
						rigidbody.useGravity = true;
						rigidbody.isKinematic = false;
						carCheckObj.SetActive (false);
						triggerParent.SetActive (false);
						weaponTrigger.SetActive (false);
						overtakeTrigger.SetActive (false);
						randForceX = Random.Range (-2000, 2000);
						randForceY = Random.Range (1000, 1500);
						randForceZ = 3500 * moveSpeedS;
				}
		
				Vector3 pos = transform.position + new Vector3 (1, 0, 2);
		
				if (randForceID == 0) {
						rigidbody.AddForceAtPosition (new Vector3 (-randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 1) {
						pos = transform.position + new Vector3 (1, 0, -2);
						rigidbody.AddForceAtPosition (new Vector3 (-randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 2) {
						pos = transform.position + new Vector3 (1, 0, 0);
						rigidbody.AddForceAtPosition (new Vector3 (-randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 3) {
						pos = transform.position + new Vector3 (0, 0, -1);
						rigidbody.AddForceAtPosition (new Vector3 (-randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 4) {
						pos = transform.position + new Vector3 (-0.5f, 0, 0);
						rigidbody.AddForceAtPosition (new Vector3 (-randForceX, randForceY, randForceZ), pos);
				}
		}
	
		/// <summary>
		/// Mirror of DieLeft: the x force is positive and the push points are mirrored.
		/// </summary>
		public void DieRight ()
		{
				if (!rigidbody.useGravity) {
						randForceID = Random.Range (0, 5);
						rigidbody.mass = 2.0f;
						rigidbody.useGravity = true;
						rigidbody.isKinematic = false;
						carCheckObj.SetActive (false);
						triggerParent.SetActive (false);
						weaponTrigger.SetActive (false);
						overtakeTrigger.SetActive (false);
						randForceX = Random.Range (-2000, 2000);
						randForceY = Random.Range (1000, 1500);
						randForceZ = 3500 * moveSpeedS;
				}
		
				Vector3 pos = transform.position + new Vector3 (-1, 0, 2);
		
				if (randForceID == 0) {
						rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 1) {
						pos = transform.position + new Vector3 (-1, 0, -2);
						rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 2) {
						pos = transform.position + new Vector3 (-1, 0, 0);
						rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 3) {
						pos = transform.position + new Vector3 (0, 0, -1);
						rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), pos);
				} else if (randForceID == 4) {
						pos = transform.position + new Vector3 (0.5f, 0, 0);
						rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), pos);
				}
		}
	
		/// <summary>
		/// Rear hit. The body collider is off for 0.4 seconds, and the forward push grows with
		/// speed but is at least 5000: moveSpeedS 0.3 gives 6200 × 0.3 × 2.2 = 4092, which is
		/// raised to 5000.
		/// </summary>
		public void DieTail ()
		{
				if (!rigidbody.useGravity) {
						randForceID = Random.Range (0, 8);
						rigidbody.mass = 2.0f;
						rigidbody.useGravity = true;
						rigidbody.isKinematic = false;
			
						if (carCheckObj != null) {
								carCheckObj.SetActive (false);
						}
			
						triggerParent.SetActive (false);
			
						if (weaponTrigger != null) {
								weaponTrigger.SetActive (false);
						}
			
						overtakeTrigger.SetActive (false);
						bodyCollider.SetActive (false);
			
						StartCoroutine (OpenBobyCollder ());
			
						randForceX = Random.Range (-2000, 2000);
						randForceY = Random.Range (1000, 1500);
						randForceZ = 6200 * moveSpeedS * 2.2f;
			
						if (randForceZ < 5000) {
								randForceZ = 5000;
						}
				}
		
				rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), transform.position + new Vector3 (0, 0, 1.5f));
		}
	
		IEnumerator OpenBobyCollder ()
		{
				yield return new WaitForSeconds (0.4f);
				bodyCollider.SetActive (true);
		}
	
		/// <summary>
		/// Front hit: smaller random forces, pushed from 7 units behind the car, with null checks
		/// on the optional triggers.
		/// </summary>
		public void DieFront ()
		{
				if (!rigidbody.useGravity) {
						rigidbody.mass = 2.0f;
						rigidbody.useGravity = true;
						rigidbody.isKinematic = false;						
				
						if (carCheckObj != null) {
								carCheckObj.SetActive (false);
						}
				
						triggerParent.SetActive (false);
				
						if (weaponTrigger != null) {
								weaponTrigger.SetActive (false);
						}
				
						if (overtakeTrigger != null) {
								overtakeTrigger.SetActive (false);
						}
				
						randForceX = Random.Range (-300, 300);
						randForceY = Random.Range (200, 500);
						randForceZ = Random.Range (1500, 2500);
				}
		
				rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), transform.position + new Vector3 (0, 0, -7));
		}
		
		/// <summary>
		/// Super hit: a fixed forward push of 6000 at the car's centre, with the body collider off
		/// for 0.4 seconds.
		/// </summary>
		public void DieSuper ()
				{
						if (!rigidbody.useGravity) {
								rigidbody.mass = 2.0f;
								rigidbody.useGravity = true;
								rigidbody.isKinematic = false;
						
								carCheckObj.SetActive (false);
						
								triggerParent.SetActive (false);
						
								weaponTrigger.SetActive (false);
						
								overtakeTrigger.SetActive (false);
						
								bodyCollider.SetActive (false);
						
								StartCoroutine (OpenBobyCollder ());

								randForceX = Random.Range (-2000, 2000);
								randForceY = Random.Range (1000, 1500);
								randForceZ = 6000f;
						}
				
						rigidbody.AddForceAtPosition (new Vector3 (randForceX, randForceY, randForceZ), transform.position + new Vector3 (0, 0, 0));
				}
	
		public void DieMyPlayerFront ()
		{
	
		}
	
		#region 冒险和超级车实现逻辑

		/// <summary>
		/// The ghost car overtaken most recently; the same ghost object is not counted twice in a
		/// row.
		/// </summary>
		private GameObject lastGhostOvertakeObj = null;
	
		//冒险类车辆幽灵状态赶超触发判定
		public void OpenGhostOvertakeCar (GameObject ghostObj)
		{
				if (lastGhostOvertakeObj != ghostObj) {
						GhostOvertake (ghostObj); 
				}
		}
	
		//冒险类赶超数据
		private void GhostOvertake (GameObject ghostObj)
		{
				cFollow.ResetTriggerAcceleration ();
				isOvertakeCar = true;
				comboOvertakeCount += 1;
				brain.uiLogic.ComboShow (2f, comboOvertakeCount);
				comboOvertakeTime = comboOvertakeMaxTime;

				if (brain.careerMission != null) {
						brain.careerMission.AddScore (brain.careerMission.addOvertakeScore);
						brain.careerMission.AddComboOvertakeCount (1, 0);
						brain.careerMission.AddOvertakeBackCount (1);
				} 
		
				if (brain.challengeMission != null) {
						brain.challengeMission.AddOvertake ();
				}
		
				overtakeTimeCount = 0;
		
				OpenInAcceleratingRibbon (1.5f);
				
				TitleAchieveCondition.Dispose (8, 1);
		
				if (challengeData != null) {
						challengeData.AddScore (CarChallengeData.ScoreType.Overtake, this.gameObject);
				}
				
				if (arenaPatternData != null) {
						arenaPatternData.AddOvertakeScore ();
				}
				
				carDataStatistics.AddOverTake ();
		
				lastGhostOvertakeObj = ghostObj;
		}
	
		//冒险类超车
		public void OpenOvertakeCar ()
		{
				if (carType == CarType.Player && !IsCarGhost) {
						cFollow.ResetTriggerAcceleration ();
						StaticInfo.GamingMusicSource.PlayEffect (17, false);
						comboOvertakeCount += 1;
						brain.uiLogic.ComboShow (2f, comboOvertakeCount);
						comboOvertakeTime = comboOvertakeMaxTime;
				
						if (brain.careerMission != null) {
								brain.careerMission.AddScore (brain.careerMission.addOvertakeScore);
								brain.careerMission.AddComboOvertakeCount (1, 0);
								brain.careerMission.AddOvertakeBackCount (1);
						}
				
						if (brain.challengeMission != null) {
								brain.challengeMission.AddOvertake ();
						}
				
						TitleAchieveCondition.Dispose (8, 1);
				
						if (challengeData != null) {
								challengeData.AddScore (CarChallengeData.ScoreType.Overtake, this.gameObject);
						}
						
						if (arenaPatternData != null) {
								arenaPatternData.AddOvertakeScore ();
						}
						
						carDataStatistics.AddOverTake ();
						
						brain.statisticsOvertake += 1;
				}
		
				isOvertakeCar = true;
				overtakeTimeCount = 0;
				OpenInAcceleratingRibbon (1.5f);
		}
	
		protected void OvertakeCarLogic ()
		{
				if (isOvertakeCar) {
						overtakeTimeCount += Time.deltaTime;
						if (overtakeTimeCount >= 1.5f) {
								overtakeTimeCount = 0;
								isOvertakeCar = false;
						}
				}
		} 
	
		//冒险类连续超车计数
		private void ComboOvertakeLogic ()
		{
				comboOvertakeTime -= Time.deltaTime;
				if (comboOvertakeTime <= 0) {
						comboOvertakeCount = 0;
				}
		} 
	
		private float comboOvertakeMaxTime = 3.0f;
	
		//超级超车头头
		private bool	isForeverSuper = false;
		private bool	isOpenDriftingSucceedSuper = false;
		private bool	lastDriftingSucceedSuper = false;
		private float lastDriftingSucceedSuperTime = 0;
	
		/// <summary>
		/// Forces super on and remembers the previous super state, so that
		/// CloseDriftingSucceedSuper can restore it.
		/// </summary>
		public void OpenDriftingSucceedSuper ()
		{
				lastDriftingSucceedSuper = IsCarSuper;
				IsCarSuper = true;
				isForeverSuper = true;
				isOpenDriftingSucceedSuper = true;
		}
	
		//超级超车道具效果
		public void CloseDriftingSucceedSuper ()
		{
				IsCarSuper = lastDriftingSucceedSuper;
				isForeverSuper = false;
		}
	
		/// <summary>
		/// Starts the drift-success effect for 1.5 seconds, a one-frame 10% speed jump and a 2.5
		/// second ribbon boost.
		/// </summary>
		public void OpenDriftingSucceed ()
		{
				isDriftingSucceed = true;
				driftingSucceedTimdCount = 0;
				carEffect.OpenDriftingSucceed (true);
				isChangeSpeedAccelerating = true;
				OpenInAcceleratingRibbon (DWheelSpeedChangeValue);
		}
	
		/// <summary>
		/// After 1.5 seconds it ends the effect and, if this drift had turned super on, puts the
		/// earlier super state back.
		/// </summary>
		protected void DriftingSucceedLogic ()
		{
				if (isDriftingSucceed) {
						driftingSucceedTimdCount += Time.deltaTime;
						if (driftingSucceedTimdCount >= 1.5f) {
								carEffect.OpenDriftingSucceed (false);
								driftingSucceedTimdCount = 0;
								isDriftingSucceed = false;
				
								if (isOpenDriftingSucceedSuper) {
										CloseDriftingSucceedSuper ();
										isOpenDriftingSucceedSuper = false;
								}
						}
				}
		} 
		
		#endregion 
		//捷径滑行，分级减速区
		
		//any where in maybe you need open the ribbon acc
		public void OpenInAcceleratingRibbon (float time, GameObject acceleratingRibbonObj)
		{	
				if (tempAcceleratingRibbonObj != acceleratingRibbonObj) {
			
						if (carType == CarType.Player) {
								brain.statisticsData.statisticsAccBand += 1;
						}

						if (cFollow != null) {
								cFollow.ResetTriggerAcceleration ();
								cFollow.isOpenShockX = true;
								cFollow.isOpenShockY = true;
						}
				
						if (carEffect != null)
								carEffect.OpenAirflow ();
				
						isChangeSpeedAccelerating = true;
				
						isInAcceleratingRibbon = true;
						acceleratingRibbonTime = time;
						acceleratingRibbonCount = 0;
				
						isChangeSpeedAccelerating = true;
						tempAcceleratingRibbonObj = acceleratingRibbonObj;
				}
		}
		
		private bool	isCommonAcceleratingRibbon = false;

		/// <summary>
		/// Starts or restarts a timed boost that raises the target speed by 5% of maxSpeed and lets
		/// CarSpeedChange use the boosted acceleration.
		/// </summary>
		public void OpenInAcceleratingRibbon (float time)
		{
			isCommonAcceleratingRibbon = true;
				if (cFollow != null) {
						cFollow.ResetTriggerAcceleration ();
						cFollow.isOpenShockX = true;
						cFollow.isOpenShockY = true;
				}
		
				if (carEffect != null)
						carEffect.OpenAirflow ();
		
				isInAcceleratingRibbon = true;
				acceleratingRibbonTime = time;
				acceleratingRibbonCount = 0;
		}
	
		private GameObject tempAcceleratingRibbonObj = null;
		
		/// <summary>
		/// Ends the ribbon boost when its time is up. Airflow and shake are left on if nitrogen is
		/// open, so that CloseAcceleration turns them off later.
		/// </summary>
		public void InAcceleratingRibbonLogic ()
		{
				if (isInAcceleratingRibbon) {
						acceleratingRibbonCount += Time.deltaTime;
						if (acceleratingRibbonCount >= acceleratingRibbonTime) {
								if (!isOpenAcceleration) {
										if (cFollow != null) {
												cFollow.isOpenShockX = false;
												cFollow.isOpenShockY = false;
										}
										if (carEffect != null) {
												carEffect.CloseAirflow ();
										}
								}
								isCommonAcceleratingRibbon = false;
								isInAcceleratingRibbon = false;
						}
				}
		}
	
		#region 减速区
	
		/// <summary>
		/// Entering a strip restarts its 1 second timer.
		/// </summary>
		public void OpenInDecelerationStrip ()
		{ 
				isInDecelerationStrip = true;
				decelerationStripCDTime = 0;
				
	}
	
		private float decelerationStripCDTime = 0;
	
		/// <summary>
		/// Caps speed at 30% of maxSpeed until 1 second has passed since the last entry.
		/// </summary>
		public void InDecelerationStripLogic ()
		{
				if (isInDecelerationStrip) {
						if (speed >= maxSpeed * 0.3f) {
								speed = maxSpeed * 0.3f;
						}
						decelerationStripCDTime += Time.deltaTime;
						if (decelerationStripCDTime >= 1) {
								isInDecelerationStrip = false;
						}
				}
		}

		#endregion

		#region	QTE脚本
		
		/// <summary>
		/// The UIType argument is not used; the UI kind is chosen at random from 0 to 3.
		/// </summary>
		public void OpenQTE (int type, int UIType)
		{
				QTEUIType = Random.Range (0, 4);
				brain.uiLogic.CreateQTEController (QTEUIType);
				isInQTE = true;
				QTETimeScaleCount = 1;
				QTEType = type;
				isQTEOperationTrue = false;
		}
	
		public int GetQTEUIType ()
		{
				return QTEUIType;
		}
	
		public void OpenBossDodgeDetectionQTE ()
		{
				isQTEDodgeDetection = false;
				isOpenBossDodge = false;	
		}
		
		/// <summary>
		/// Runs the active QTE until the player acts. Types 0 and 1 slow time by 0.02 per frame
		/// down to 0.5 until the matching steer starts, which counts as lost. Type 2 slows time
		/// according to speed until isSheelQTE clears, then cuts speed to 40%. After the player
		/// acts, time scale is held at 1.
		/// </summary>
		private void QTELogic ()
		{
				if (isInQTE) {
						if (!isQTEOperationTrue) {
				
								switch (QTEType) {
								case 0:
										if (!isWheelR) {
												QTETimeScaleCount -= 0.02f;
												if (QTETimeScaleCount <= 0.5f) {
														QTETimeScaleCount = 0.5f;
												}
												Time.timeScale = QTETimeScaleCount;
										} else {
												if (Time.timeScale != 1) {
														Time.timeScale = 1;
												}
												brain.uiLogic.infoUIEffect.ActiveDriftinglost (true);
												brain.uiLogic.DestoryQTEController ();
												isQTEOperationTrue = true;
										}
										break;
								case 1:
										if (!isWheelL) {
												QTETimeScaleCount -= 0.02f;
												if (QTETimeScaleCount <= 0.5f) {
														QTETimeScaleCount = 0.5f;
												}
												Time.timeScale = QTETimeScaleCount;
										} else {
												if (Time.timeScale != 1) {
														Time.timeScale = 1;
												}
												brain.uiLogic.infoUIEffect.ActiveDriftinglost (true);
												brain.uiLogic.DestoryQTEController ();
												isQTEOperationTrue = true;
										}
										break;
								
								case 2:
										if (isSheelQTE) {
											
												if (speed > 1.5f) {
														QTETimeScaleCount = 0.2f;
												}
										
												if (speed > 1.2f) {
														QTETimeScaleCount = 0.4f;
												} else {
														QTETimeScaleCount = 0.6f;
												}  
										
												Time.timeScale = QTETimeScaleCount;
										} else {
												if (Time.timeScale != 1) {
														speed *= 0.4f;
														Time.timeScale = 1;
												}
												brain.uiLogic.infoUIEffect.ActiveDriftinglost (true);
												brain.uiLogic.DestoryQTEController ();
												isQTEOperationTrue = true;
										}
										break;
								case 3:
										break;
								}
						} else {
								if (Time.timeScale != 1) {
										Time.timeScale = 1;
								}
						}
				}
		}
	
		/// <summary>
		/// Marks the active QTE as lost and sets QTEType to -1; it does nothing in the boss modes.
		/// </summary>
		public void OpenQTELost ()
		{  
				if (StaticInfo.GameModel == StaticInfo.ModelType.Boss || StaticInfo.GameModel == StaticInfo.ModelType.AloneBoss)
						return;
				if (isInQTE && !isQTEOperationTrue) {
						brain.uiLogic.infoUIEffect.ActiveDriftinglost (true);
						brain.uiLogic.DestoryQTEController ();
						isQTEOperationTrue = true;
						QTEType = -1;
				}
		}
	
		/// <summary>
		/// Success needs the player to confirm before steering in the QTE direction, or, for type
		/// 2, before any drift animation plays. Either way the QTE UI closes and the QTE counts as
		/// acted on.
		/// </summary>
		public void ClickSureQTE ()
		{
				if (isInQTE && !isQTEOperationTrue) {
						switch (QTEType) {
						case 0:
								if (!isWheelR) {
										brain.uiLogic.infoUIEffect.ActiveDriftingSucceed (true);
										isWheelQTESucceed = true;
								}
								break;
						case 1:
								if (!isWheelL) {
										brain.uiLogic.infoUIEffect.ActiveDriftingSucceed (true);
										isWheelQTESucceed = true;
								}
								break;
						case 2:
								if (!carAnimator.isDriftingRight && !carAnimator.isDriftingLeft) {
										brain.uiLogic.infoUIEffect.ActiveDriftingSucceed (true);
								}
								break;
						case 3:
								break;
						}
						
						brain.uiLogic.DestoryQTEController ();
						isQTEOperationTrue = true;
				}
		}
	
		public void ResetQTEParameter ()
		{
				isInQTE = false;
				isQTEOperationTrue = false;
				QTETimeScaleCount = 1;
				if (Time.timeScale != 1) {
						Time.timeScale = 1;
				}
		}
		#endregion
		#region	特殊加速
		/// <summary>
		/// For 4 seconds the car has full nitrogen at level 3. The previous nitrogen and level are
		/// saved so that CarSpecialSpeedLogic can restore them.
		/// </summary>
		public void OpenCarSpecialSpeed ()
		{
				specialSpeedTimeCount = 4f;
				tempNitrogen = carNitrogen.curNitrogen;
				carNitrogen.curNitrogen = 100;
		
				tempAccelerationLevel = carNitrogen.speedAdditionLevel;
				carNitrogen.speedAdditionLevel = 3;
				OpenAccelerationLevel3 ();
		
				carEffect.OpenDriftingSucceed (true);
				IsCarSpecialSpeed = true;
		}
		//车辆临时储氮量
		private float tempNitrogen = 0;
		//车辆临时加速等级
		private int tempAccelerationLevel = 0;
	
		/// <summary>
		/// Keeps nitrogen pinned at 100 and, in the challenge modes, magnetises the remaining
		/// coins. When time runs out, it restores the saved nitrogen and level and closes nitrogen.
		/// </summary>
		private void CarSpecialSpeedLogic ()
		{
				if (IsCarSpecialSpeed) {
						if (StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge || StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge) {
								if (brain.runeObjList != null) {
										for (int i = 0; i < brain.runeObjList.Count; i ++) {
											if (brain.runeObjList [i] == null) {
												brain.runeObjList.RemoveAt (i);
											} else {
												brain.runeObjList [i].GetComponent<GoldCoin> ().isMagnet = true;
											}
										}
								}
						}
			
						carNitrogen.curNitrogen = 100;
						specialSpeedTimeCount -= Time.deltaTime;
						if (specialSpeedTimeCount <= 0) {
								carNitrogen.speedAdditionLevel = tempAccelerationLevel;
								carNitrogen.curNitrogen = tempNitrogen;
								CloseAcceleration ();
								carEffect.OpenDriftingSucceed (false); 
								IsCarSpecialSpeed = false;
						}
				}
		}
	
		/// <summary>
		/// Ends the special speed on the next logic frame.
		/// </summary>
		public void CloseSpecialSpeed ()
		{	
				specialSpeedTimeCount = 0;
		}
		#endregion
		#region	misslism  变身类API arms 
		
		/// <summary>
		/// Passing true starts a 10 second transformation and scores it. The NPC must carry
		/// NpcArms_WeaponAtk, because its fire routine starts here. Passing false clears the flag
		/// and the references.
		/// </summary>
		public void ChangeCarArms (bool b, NpcControl armsCar = null, GameObject armsFollow = null, float time = 0)
		{
				if (b) {
						armsTimeCount = 10f;
						if (challengeData != null) {
								challengeData.AddScore (CarChallengeData.ScoreType.ArmsFit, this.gameObject);
						}
				}
				IsCarArms = b;
				armsControl = armsCar;
				armsFollowObj = armsFollow;
		
				if (armsControl != null) {
						npcArmsWeapon = armsControl.gameObject.GetComponent<NpcArms_WeaponAtk> ();
						npcArmsWeapon.OpenArmsFire ();
				}
		}
	
		private NpcArms_WeaponAtk npcArmsWeapon = null;
		
		public void ArmsTimeZero ()
		{
				armsTimeCount = 0;
		}
	
		/// <summary>
		/// While transformed, keeps the car at the follow object whenever it gets ahead, copies the
		/// NPC's heading and hides the jump checker. When the timer or the NPC dies, it creates
		/// three blasts, destroys the NPC, drops the car into a fall and restores the checker 0.2
		/// seconds later.
		/// </summary>
		private void CarArmsLogic ()
		{	
				if (IsCarArms) {
						armsTimeCount -= Time.deltaTime;
						if (armsControl != null && armsFollowObj != null) {
				
								Vector3 tempPos = transform.position;
				
								Vector3 pos = armsFollowObj.transform.position;
								
								if (tempPos.z >= pos.z) {
									
										transform.position = new Vector3 (tempPos.x, tempPos.y, pos.z);
				
										if (tempPos.x >= pos.x || tempPos.x <= pos.x) {
												transform.position = new Vector3 (pos.x, tempPos.y, pos.z);
										}
								}
				
								if (curJumpStatus != JumpStatus.Donw) {
									
				
										Vector3 carModelAngles = carModel.transform.eulerAngles;
										Vector3 npcAngles = armsControl.carModel.transform.eulerAngles;
				
										if (carEulerAnglesX == -90 || carEulerAnglesX == 270) {
												carModel.transform.eulerAngles = npcAngles;
										} else {
												carModel.transform.eulerAngles = new Vector3 (carModelAngles.x, npcAngles.y, carModelAngles.z);				
										}
				
										if (carCheckObj != null) {
												carCheckObj.SetActive (false);
										}
								}
				
								if (armsControl.carStatus.curStatus == (int)CarStatus.status.Die) {
										armsTimeCount = 0;
								}
				
								if (armsTimeCount <= 0) {
										
					if (carInSeaFireLogic != null) {
						carInSeaFireLogic.SetIsEnterSeaFire (false);
					}
					for(int i=0; i<3; i++){
					   StaticInfo.brain.CreateBigBombEffect(armsControl.transform.position + new Vector3(0f,0f,i+3),Vector3.one);
					}
					
										transform.parent = null;
										npcArmsWeapon.DestoryArmsWeapon();
										Destroy (armsControl.gameObject);
										armsControl = null;
										curJumpStatus = JumpStatus.Donw;
										AsynchronizationShadow ();
										groundHigh = 0;
										isReplyL = true;
										isReplyR = true;
										StartCoroutine (IArmsCheckObj ());
										ChangeCarArms (false);

										
					
								}
								
						}
				}
		}
		
		private IEnumerator IArmsCheckObj ()
		{
				yield return new WaitForSeconds (0.2f);
				if (carCheckObj != null) {
						carCheckObj.SetActive (true);
				}
		}
	
		/// <summary>
		/// Turns the ghost buff on or off; a time of 0 means 5 seconds, plus the girl-upgrade
		/// addition. It closes super and road king first. The first use outside NewBie plays the
		/// instruction voice once and saves that to the profile. It does nothing while transformed.
		/// </summary>
		public void OpenGhostStatus (bool b, float time = 0)
		{
				if (IsCarArms) {
						return;
				}
		
				if (time == 0) {
						time = 5;
				}
		
				if (b) {
						
						StaticInfo.GamingMusicSource.PlayEffect (13, false);
						ForceCloseBuff (2);
						if (!IsCarGhost) {
								GetComponent<CarGhost> ().ChangeGhost ();
						}
						if (carType == CarType.Player) {
								
								if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie) {
										if (!StaticInfo.Setting.isInsGho && StaticInfo.GamingMusicSource.isFirstOver) {
												StaticInfo.GamingMusicSource.isFirstOver = false;
												StaticInfo.GamingMusicSource.PlayFirstTime ("Ghost_Instruction");
												StaticInfo.Setting.isInsGho = true;
												FileOperation.SaveProfile ();
										} else {
												int voiceAction = UnityEngine.Random.Range (0, 2);
												if (voiceAction == 1) {
														StaticInfo.GamingMusicSource.PlayVoice ("Ghost_Eat", VoiceType.Common);
												} else {
														StaticInfo.GamingMusicSource.PlayVoice ("Ghost_Eat_2", VoiceType.Common);
												}
										}
								}
								brain.statisticsData.statisticsGhost += 1;
								if (gamelog.isCareerPlay () || gamelog.isEndlessPlay ()) {
										gamelog.AddOther_DetailsCount (6);
								}
								carEffect.CreateBuffTipEffect (CarEffect.BuffTipEffect.Ghost, hpMountPoint);
						}
						ghostTimeCount = 0;
						ghostTime = time + girlUpdateProperty.ghostTimeAddition;
						brain.uiLogic.InitBuffCD ();
				} else {
						brain.uiLogic.BuffCD (false, 0);
						GetComponent<CarGhost> ().ChangeCommon ();
				}
		
				IsCarGhost = b;
		} 
		
		private bool isOpenGhostLogic = true;
	
		/// <summary>
		/// Counts the ghost buff down and ends it with a shock wave. It is paused while
		/// isOpenGhostLogic is false, as it is during the post-revival blink.
		/// </summary>
		public void GhostLogic ()
		{
				if (!isOpenGhostLogic) { 
						return;
				}
	
				if (IsCarGhost) {
						brain.uiLogic.BuffCD (true, Time.deltaTime / ghostTime);
						ghostTimeCount += Time.deltaTime;
						if (carType == CarType.Player) {
								if (gamelog.isCareerPlay () || gamelog.isEndlessPlay ()) {
										gamelog.AddOther_DetailsTime (6, Time.deltaTime);
								}
						}
						if (ghostTimeCount >= ghostTime) {
								brain.uiLogic.BuffCD (false, 0);
								OpenGhostStatus (false);
								FrieShockWave ();
						}
				}
		}
	
		/// <summary>
		/// Turns the super buff on or off; a time of 0 means 5 seconds, plus the girl-upgrade
		/// addition. Turning it on closes ghost, road king and nitrogen, replaces any existing
		/// super effect and gives a one-frame 10% speed jump. detailCount is the log slot that gets
		/// counted.
		/// </summary>
		public void OpenSuperStatus (bool b, float time = 0, int detailCount = 2)
		{
				if (IsCarArms) {
						return;
				}
		
				if (time == 0) {
						time = 5;
				}
				if (b) {
						SetForeverSuper (false);
						ForceCloseBuff (1);
						
						if (curSuperObj != null) {
							GameObject.Destroy (curSuperObj);
						}
						if (carType == CarType.Player) {
								brain.statisticsData.statisticsSuper += 1;
								if (gamelog.isCareerPlay () || gamelog.isEndlessPlay ()) {
										gamelog.AddOther_DetailsCount (detailCount);
								}
				
								if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie) {
										if (!StaticInfo.Setting.isInsInv && StaticInfo.GamingMusicSource.isFirstOver) {
												StaticInfo.GamingMusicSource.isFirstOver = false;
												StaticInfo.GamingMusicSource.PlayFirstTime ("Invincible_instruction");
												StaticInfo.Setting.isInsInv = true;
												FileOperation.SaveProfile ();
										} else {
												int voiceAction = UnityEngine.Random.Range (0, 2);
												if (voiceAction == 0) {
														StaticInfo.GamingMusicSource.PlayVoice ("Invincible_Eat", VoiceType.Common);
												} else {
														StaticInfo.GamingMusicSource.PlayVoice ("Invincible_Eat_2", VoiceType.Common);
												}
										}
								}
								carEffect.CreateBuffTipEffect (CarEffect.BuffTipEffect.Super, hpMountPoint);
						}
						
						CloseAcceleration ();
						superTimeCount = 0;
						superTime = time + girlUpdateProperty.superTimeAddition;
						brain.uiLogic.InitBuffCD ();
						curSuperObj = carEffect.CreateSuperEffect (carModel);
						IsCarSuper = b;
						isChangeSpeedSuper = true;
						cFollow.ResetTriggerAcceleration ();
				
						StaticInfo.GamingMusicSource.PlayEffect (12, false);
				} else { 
						IsCarSuper = b;
						brain.uiLogic.BuffCD (false, 0);
						GameObject.Destroy (curSuperObj);
				}
		}
	
		/// <summary>
		/// Counts super down and ends it with a shock wave, unless isForeverSuper holds it on.
		/// </summary>
		public void SuperLogic ()
		{
				if (isForeverSuper) {
						return;
				}
		
				if (IsCarSuper) {
						specialCDTime = superTimeCount / superTime;
						brain.uiLogic.BuffCD (true, Time.deltaTime / superTime);
						superTimeCount += Time.deltaTime;
						if (carType == CarType.Player) {
								if (gamelog.isCareerPlay () || gamelog.isEndlessPlay ()) {
										gamelog.AddOther_DetailsTime (2, Time.deltaTime);
								}
						}
						if (superTimeCount >= superTime) {
								specialCDTime = 0;
								OpenSuperStatus (false);
								FrieShockWave ();
						}
				}
		}
	
		public void SetForeverSuper (bool b)
		{
				isForeverSuper = b;
		}
	
		//路道之王
		private GameObject roadKingEffect = null;
		
		/// <summary>
		/// The road king effect carries its own trigger, which receives the duration through
		/// maxTime. This method only turns the buff on, or clears it when passed false.
		/// </summary>
		public void OpenRoadKingStatus (bool b, float time = 0)
		{
				if (IsCarArms) {
						return;
				}
		
				if (time == 0) {
						time = 5;
				}
		
				if (b) {
						ForceCloseBuff (3);
						IsCarRoadKing = b;
						
						roadKingEffect = (GameObject)Instantiate (GamePrefabsLoad.effectList [ "RoadKingEffect"]);
						
						roadKingEffect.transform.parent = carEffect.P_MiddleM.transform;
						roadKingEffect.transform.position = transform.position + new Vector3 (0, 0.5f, 0);
						
						RoadKingTrigger rkt = roadKingEffect.GetComponent<RoadKingTrigger> ();
						rkt.brain = brain;
						rkt.useControl = this;
						rkt.maxTime = time + girlUpdateProperty.roadKingTimeAddition;
						
						brain.uiLogic.InitBuffCD ();
						
						if (carType == CarType.Player) {
								brain.statisticsData.statisticsRoadKing += 1;
								if (gamelog.isCareerPlay () || gamelog.isEndlessPlay ()) {
										gamelog.AddOther_DetailsCount (1);
								}
								if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie) {
										if (!StaticInfo.Setting.isInsRoad && StaticInfo.GamingMusicSource.isFirstOver) {
												StaticInfo.GamingMusicSource.isFirstOver = false;
												StaticInfo.GamingMusicSource.PlayFirstTime ("RoadRage_Instruction");
												StaticInfo.Setting.isInsRoad = true;
												FileOperation.SaveProfile ();
										} else {
												int voiceAction = UnityEngine.Random.Range (0, 2);
												if (voiceAction == 0) {
														StaticInfo.GamingMusicSource.PlayVoice ("RoadRage_Eat", VoiceType.Common);
												} else {
														StaticInfo.GamingMusicSource.PlayVoice ("RoadRage_Eat_2", VoiceType.Common);
												}
										}
								}
								carEffect.CreateBuffTipEffect (CarEffect.BuffTipEffect.RoadKing, hpMountPoint);
								StaticInfo.GamingMusicSource.PlayEffect (11, false);
						}
				} else {
						brain.uiLogic.BuffCD (false, 0);
						IsCarRoadKing = b;
				}
		}

		//强制关闭控制某buff(此问题在于BUFF技能在持续时间相对较短的情况下重复使用，强行关闭前一个BUFF避免进入无限循坏态)
		//type 1 = super | 2 = ghost | 3 = roadking | 4 = all
		public void ForceCloseBuff (int type)
		{
				// Closes the buffs other than the one being opened; any type other than 1, 2 or 3
				// closes all three. The buff timer UI is always reset.
				switch (type) {
				case 1:
						if (IsCarGhost) {
								OpenGhostStatus (false);
						}
						if (IsCarRoadKing) {
								if (roadKingEffect != null) {
										Destroy (roadKingEffect);
								}
								IsCarRoadKing = false;
						}
						break;
				case 2:
						if (IsCarSuper) {
								OpenSuperStatus (false);
						}
						if (IsCarRoadKing) {
								if (roadKingEffect != null) {
										Destroy (roadKingEffect);
								}
								IsCarRoadKing = false;
						}
						break;
				case 3:
						if (IsCarSuper) {
								OpenSuperStatus (false);
						}
						if (IsCarGhost) {
								OpenGhostStatus (false);
						}
						break;
				default:
						if (IsCarSuper) {
								OpenSuperStatus (false);
						}
						if (IsCarGhost) {
								OpenGhostStatus (false);
						}
						if (IsCarRoadKing) {
								if (roadKingEffect != null) {
										Destroy (roadKingEffect);
								}
								IsCarRoadKing = false;
						}
						break;
				}
				brain.uiLogic.BuffCD (false, 0);
		}

		private bool isShowChallengeScore = false;
	
		/// <summary>
		/// Creates the shock wave, then destroys cars 0.2 seconds later. isShowChallengeScore lets
		/// only the first victim add to the challenge kill count.
		/// </summary>
		public void FrieShockWave ()
		{
				if (IsCarArms) {
						return;
				}
		
				isShowChallengeScore = true;
				carEffect.CreateShockWave ();
				StartCoroutine (IDestroyAllCar ());
		}
	
		private IEnumerator IDestroyAllCar ()
		{ 
				yield return new WaitForSeconds (0.2f);
				StaticInfo.GamingMusicSource.PlayEffect (36, false);
				DestroyAllCar ();
		}
	
		/// <summary>
		/// Kills every active car that is not a player, an arms NPC or an AI NPC, skipping
		/// teammates when friendly fire is off. Each victim is cast to NpcControl and killed with
		/// this car as the killer, so Account credits a player.
		/// </summary>
		public void DestroyAllCar ()
		{
				for (int i = 0; i < brain.carLists.Count; i ++) {
						if (brain.carLists [i] == null || (StaticInfo.brain.IsNotDamageBetweenTeammater && brain.carLists [i].carTeamType == this.carTeamType)) {
								continue;
						}
						bool isKillOveCar = false;
			
						CarControl cc = brain.carLists [i];
			
						if (cc.carType != CarType.Player
			
								&& cc.carType != CarType.ArmsNpc
			
								&& cc.carType != CarType.AINPC
			
								&& cc.gameObject.activeInHierarchy) {
				
								isKillOveCar = true;
						}
			
						if (isKillOveCar) {
				
								StaticInfo.GamingMusicSource.PlayEffect (26, false);
				
								NpcControl npcCtrl = (NpcControl)cc;
				
								if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge) {
										if (isShowChallengeScore) {
												challengeData.AddKillCount (npcCtrl);
												isShowChallengeScore = false;
										}
						
										if (curJumpRotationType == JumpRotationType.Roting) {
												challengeData.AddScore (CarChallengeData.ScoreType.DynamiteSlope, gameObject);
										}
						
										npcCtrl.ChangeDieState (this, DieStateDir.Front, AccountType.Common);
								} else {
										npcCtrl.ChangeDieState (this, DieStateDir.Front, AccountType.Common);
								}
				
								if (npcCtrl.carEffect != null) {
										npcCtrl.carEffect.OpenBombEffect ();
								}
						}

					}
		}
		
		//双杀
		public int doubleKillCount { get; set; }
		public bool IsOpenDoubleKillUI { get; set; }

		private float doubleKillMaxTime = 2f;
		/// <summary>
		/// Each kill restarts the 2 second window and lets DoubleKillLogic show the new count.
		/// </summary>
		public void AddDoubleKillCount ()
		{
				lastDoubleKillCount = 0;
				doubleKillCount += 1;
				doubleKillCDTime = 0;
		}
	
		private int lastDoubleKillCount = 0;
		private float doubleKillCDTime = 0;
	
		/// <summary>
		/// Shows the streak once two or more kills fall within 2 seconds of each other. Kills at 0
		/// and at 1.5 seconds show 2, and the display closes 2 seconds after the latest kill.
		/// </summary>
		private void DoubleKillLogic ()
		{
				if (doubleKillCount >= 1) {
						if (doubleKillCount >= 2 && lastDoubleKillCount != doubleKillCount) {
								brain.uiLogic.OpenDoubleKill (true, doubleKillCount);
								lastDoubleKillCount = doubleKillCount;
						}
						doubleKillCDTime += Time.deltaTime;
						if (doubleKillCDTime >= doubleKillMaxTime) {
								brain.uiLogic.OpenDoubleKill (false, doubleKillCount);
								doubleKillCount = 0;
								doubleKillCDTime = 0;
						}
				}
		}
	
		private GameObject curSuperObj;
		
		/// <summary>
		/// Loads the three armour prefabs, then creates the armour in the load callback.
		/// </summary>
		public void CreateCardArmoured (float withstandAtk, Armoured.HurtType hurtType)
		{	
				string[] prefabs = {
						"ArmouredBomb",
						"ArmouredIng",
						"ArmouredInjured"
				};
		
				GamePrefabsLoad.LoadAllPrefabs (this, prefabs, GamePrefabsLoad.LoadPrefabsType.Weapon, delegate() {
						
						ICreateArmoured (withstandAtk, hurtType);
			
				});
		}
		
		/// <summary>
		/// Only one armour exists at a time. The Hp type stores an amount to absorb, and the Count
		/// type stores a number of hits. The weapon trigger is off while the armour is worn.
		/// </summary>
		private void ICreateArmoured (float withstandAtk, Armoured.HurtType hurtType)
		{
			if (curArmouredObj == null) {
			GameObject armoured = (GameObject)Instantiate (GamePrefabsLoad.weaponList [ "ArmouredIng"]);
			armoured.transform.parent = carEffect.P_MiddleM.transform;
			armoured.transform.localRotation = carEffect.P_MiddleM.transform.localRotation;
			armoured.transform.position = transform.position + new Vector3 (0, 0.4f, 0);
			curArmoured = armoured.GetComponent<Armoured> ();
			curArmoured.carControl = this;
			curArmoured.curHurtType = hurtType;
			if (hurtType == Armoured.HurtType.Hp) {
				curArmoured.withstandAtk = withstandAtk;
			} else if (hurtType == Armoured.HurtType.Count) {
				curArmoured.withstandAtkCount = withstandAtk;
			}
			weaponTrigger.SetActive (false);
			
			curArmouredObj = armoured;
		}
    }
		#endregion
		
		#region	车辆加成
		/// <summary>
		/// Returns a bonus only when the equipped title matches type; otherwise it returns 0. SDZJZ
		/// and DJZJZ ignore value, and the others work out their bonus from it.
		/// </summary>
		public float GetTitleValue (CarTitleProperty.TitleType type, float value)
		{
				if (titleProperty != null) {
						if (titleProperty.curType == type) {
								switch (titleProperty.curType) {				
								case CarTitleProperty.TitleType.SDZJZ:
										return titleProperty.GetSDZJZValue ();
								case CarTitleProperty.TitleType.JSLY:
										return titleProperty.GetJSLYValue (value);
								case CarTitleProperty.TitleType.JHKT:
										return titleProperty.GetJHKTValue (value);
								case CarTitleProperty.TitleType.JXXQ:
										return titleProperty.GetJXXQValue (value);
								case CarTitleProperty.TitleType.XCMN:
										return titleProperty.GetXCMNValue (value);
								case CarTitleProperty.TitleType.MLSS:
										return titleProperty.GetMLSSValue (value);
								case CarTitleProperty.TitleType.WPSW:
										return titleProperty.GetWPSWValue (value);
								case CarTitleProperty.TitleType.KPDS:
										return titleProperty.GetKPDSValue (value);
								case CarTitleProperty.TitleType.SSSS:
										return titleProperty.GetSSSSValue (value);
								case CarTitleProperty.TitleType.DJZJZ:
										return titleProperty.GetDJZJZValue ();
									
								case CarTitleProperty.TitleType.XYZS:
										break;
								}
						}
				}
		
				return 0;
		}

		/// <summary>
		/// Returns the bonus of the first equipped card that matches type, or 0 if none does.
		/// </summary>
		public float CardCarValue (CarCardProperty.CardsType type, float maxValue)
		{
				if (cardProperty != null) {
						for (int i = 0; i < cardProperty.curCardsTypes.Count; i++) {
								if (type.Equals (cardProperty.curCardsTypes [i])) {
										switch (cardProperty.curCardsTypes [i]) {
										case CarCardProperty.CardsType.Destory:
												return cardProperty.GetDestoryValue (maxValue);
										case CarCardProperty.CardsType.Overtake:
												return cardProperty.GetOvertakeValue (maxValue);
										case CarCardProperty.CardsType.Pickup:
												return cardProperty.GetPickupValue (maxValue);
										case CarCardProperty.CardsType.SpeedLoss:
												return cardProperty.GetSpeedLossValue (maxValue);
										case CarCardProperty.CardsType.AttackAdd:
												return cardProperty.GetAttackAddValue ();
										}
								}
						}

				}
		
				return 0;
		}
		
		public void InitCardProperty ()
		{
				cardProperty = StaticInfo.cardProperty;
		}
		
		public void InitCardProperty (CarCardProperty carCardPro)
		{
				cardProperty = carCardPro;
		}

		private bool isInitCardValue = true;
	
		/// <summary>
		/// Applies the card stat bonuses once per car. An empty card list returns before the flag
		/// clears, so a later call can still apply cards. AttackAdd needs carWeaponProperty, which
		/// Init sets first.
		/// </summary>
		private void InitCardValue ()
		{
				if (isInitCardValue) {
						if (cardProperty != null) {
								if (cardProperty.curCardsTypes.Count <= 0) {
										return;
								}
				
								for (int i = 0; i < cardProperty.curCardsTypes.Count; i++) {
										switch (cardProperty.curCardsTypes [i]) {
										case CarCardProperty.CardsType.Acc:
												acceleration += cardProperty.GetAccValue ();
												break;
										case CarCardProperty.CardsType.Control:
												wheelSpeed += cardProperty.GetControlValue ();
												break;
										case CarCardProperty.CardsType.SpeedAdd:
												maxSpeed += cardProperty.GetSpeedAddValue ();
												break;
										case CarCardProperty.CardsType.DefenseAdd:
												def += cardProperty.GetDefenseAddValue ();
										
										break;	
										case CarCardProperty.CardsType.HpAdd:
												carMaxHp += cardProperty.GetHpAddValue ();
												break;
										case CarCardProperty.CardsType.AttackAdd:
												carWeaponProperty.AddWeaponAtk (cardProperty.GetAttackAddValue ());
												break;
										case CarCardProperty.CardsType.AccAdd:
												acceleration += cardProperty.GetAccAddValue ();
												break;
										}
								}
						}
						isInitCardValue = false;
				}
		}

		#endregion
		#region	队员技能

		/// <summary>
		/// When not 0, the next revival uses this health instead of full health, and then it is set
		/// back to 0.
		/// </summary>
		public float girlResurgenceHp { get; set; }

		public void GirlLogic ()
		{
				if (girlProperty != null) {
						girlProperty.GirlLogic (this);
				}
		}

		/// <summary>
		/// The girl's ammo skill can add a weapon charge on pickup.
		/// </summary>
		public void GirlAmmoPickCount ()
		{
				if (girlProperty != null && girlProperty.IsAmmoPickCount()) {
						AddWeaponReserve ();
				}
		}
		
		/// <summary>
		/// Sends the girl data to the server; CallBack takes no action on the reply.
		/// </summary>
		public void UploadGirlMsg(int value,int type){
				TheNet.CreateTheNet (CallBack).UploadGirlMsg (StaticInfo.Setting.Uid, girlProperty.GID,value,type);
		}
		#endregion
		#region	配置信息
		public void InitEquipGirl ()
		{
				girlProperty = StaticInfo.girlProperty;
		}
		
		public void InitEquipGirl (CarGirlProperty carGirl)
		{
				girlProperty = carGirl;
		}
		
		public void InitEquipGirl (UserGirl carGirl)
		{
				girlProperty = new CarGirlProperty (carGirl);
		}
		
		/// <summary>
		/// Falls back to all-zero additions, so the buff durations can always add their time
		/// bonuses.
		/// </summary>
		public void InitGirlUpdateProperty ()
		{
				girlUpdateProperty = StaticInfo.girlUpdateProperty;
				if (girlUpdateProperty == null) {
						girlUpdateProperty = new CarGirlUpdateProperty (0, 0, 0, 0, 0);
				}
		}

		/// <summary>
		/// Without a saved weapon, or on the guide level, the car gets a gatling gun with 105
		/// attack. Ids "1", "2" and "3" choose gatling gun, missile and laser; any other id leaves
		/// the property unchanged.
		/// </summary>
		public void InitWeaponProperty ()
		{
									
								if(StaticInfo.Setting.pn.userWeaponObj == null || StaticInfo.SelectLevelIndex == StaticInfo.GuideLevelIndex){
										carWeaponProperty = new CarWeaponProperty (105, CarWeaponProperty.ShowType.GatlingGun);
										return;
								}
								
								UserWeapon uw = StaticInfo.Setting.pn.userWeaponObj;
								switch(uw.id){
										case "1":
												carWeaponProperty = new CarWeaponProperty (uw.atk, CarWeaponProperty.ShowType.GatlingGun);
												break;
										case "2":
												carWeaponProperty = new CarWeaponProperty (uw.atk, CarWeaponProperty.ShowType.GuidedMissile);
												break;
										case "3":
												carWeaponProperty = new CarWeaponProperty (uw.atk, CarWeaponProperty.ShowType.LaserGun);
												break;
								}
		}

		public void InitWeaponProperty (UserWeapon userWeapon)
		{
				if (userWeapon == null) {
						return;
				}
				
				UserWeapon uw = userWeapon;
				switch(uw.id){
				case "1":
						carWeaponProperty = new CarWeaponProperty (uw.atk, CarWeaponProperty.ShowType.GatlingGun);
						break;
				case "2":
						carWeaponProperty = new CarWeaponProperty (uw.atk, CarWeaponProperty.ShowType.GuidedMissile);
						break;
				case "3":
						carWeaponProperty = new CarWeaponProperty (uw.atk, CarWeaponProperty.ShowType.LaserGun);
						break;
				}
		}
		
		#endregion
		
		/// <summary>
		/// Builds the challenge item effects, only in the challenge modes and when items are
		/// configured. The chosen tools use ids "1" to "3". The random tool matches when it equals
		/// a chosen tool's id plus 3, so chosen "2" pairs with random "5". With no random tool, ids
		/// "1" to "6" are matched directly.
		/// </summary>
		private void InitChallengeFunction ()
		{
				if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge) {
						if (StaticInfo.ChallengeTools == null) {
								return;
						}
						if (StaticInfo.MyChallengeConfig.challengeItem.Count <= 0) {
								return;
						}
						
						challengeFunction = new CarChallengeFunction ();
						
						for (int i = 0; i < StaticInfo.MyChallengeConfig.challengeItem.Count; i ++) {
								ChallengeItem ci = StaticInfo.MyChallengeConfig.challengeItem [i];
				
								if (StaticInfo.ChallengeRandomTools != null && StaticInfo.ChallengeTools.Count == 0) {
					
										if (ci.id.Equals (StaticInfo.ChallengeRandomTools)) {
												switch (StaticInfo.ChallengeRandomTools) {
												case "4":
														challengeFunction.SetValue (CarChallengeFunction.FunctionType.OpenSprint, ci.skillValue);
														break;
									
												case "5":
														challengeFunction.SetValue (CarChallengeFunction.FunctionType.DieSprint, ci.skillValue);
														break;
									
												case "6":
														challengeFunction.SetValue (CarChallengeFunction.FunctionType.AddScore, ci.skillValue);
														break;
												}
										}
								} else if (StaticInfo.ChallengeRandomTools != null && StaticInfo.ChallengeTools.Count > 0) {
										for (int j = 0; j < StaticInfo.ChallengeTools.Count; j ++) {
												string tempRanTool = ( int.Parse (StaticInfo.ChallengeTools [j]) + 3).ToString ();
							
												if (StaticInfo.ChallengeRandomTools.Equals (tempRanTool) && StaticInfo.ChallengeRandomTools.Equals (ci.id)) {
														switch (StaticInfo.ChallengeRandomTools) {
														case "4":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.OpenSprint, ci.skillValue);
																break;
										
														case "5":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.DieSprint, ci.skillValue);
																break;
										
														case "6":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.AddScore, ci.skillValue);
																break;
														}
												} else if (StaticInfo.ChallengeTools [j].Equals (ci.id)) {
														switch (StaticInfo.ChallengeTools [j]) {
														case "1":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.OpenSprint, ci.skillValue);
																break;
										
														case "2":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.DieSprint, ci.skillValue);
																break;
										
														case "3":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.AddScore, ci.skillValue);
																break;
														}
												}
										}
								} else {
										for (int j = 0; j < StaticInfo.ChallengeTools.Count; j++) {
												if (StaticInfo.ChallengeTools [j].Equals (ci.id)) {
														switch (StaticInfo.ChallengeTools [j]) {
														case "1":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.OpenSprint, ci.skillValue);
																break;
										
														case "2":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.DieSprint, ci.skillValue);
																break;
										
														case "3":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.AddScore, ci.skillValue);
																break;
										
														case "4":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.OpenSprint, ci.skillValue);
																break;
										
														case "5":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.DieSprint, ci.skillValue);
																break;
										
														case "6":
																challengeFunction.SetValue (CarChallengeFunction.FunctionType.AddScore, ci.skillValue);
																break;
														}
												}
										}
								}
						}
				}
		}
		
		//时间效果起作用
		private void ChallengeFunLogic ()
		{
				if (challengeFunction != null) {
						challengeFunction.FunctionUpdate (this);
				}
		}	
	
		
		
		public bool isInDieSprint{ get; private set; }
	
		//挑战中紧急冲刺，死亡拖延时间
		public bool ChallengeFunDieSprint ()
		{
				if (challengeFunction != null) { 
						if (challengeFunction.isDelayDie) {
								carHp = 1;
								return true;
						} else {
								if (challengeFunction.dieSprintValue != 0) {
				isInDieSprint = true;
										challengeFunction.CloseDieSprint ();
										OpenSuperStatus (true, challengeFunction.dieSprintValue, 5);
										challengeFunction.isDelayDie = true;
										carHp = 1;
										return true;
								}
						}
				}
				return false;
		}	
	
		//挑战中撞死豆子是否持续无敌
		public bool CheckChallengeDieSprint ()
		{
				if (challengeFunction != null) {
						return challengeFunction.isDelayDie;
				}
				return false;
		}
	
		//时间
		private void ChallengeFunDelayDie ()
		{
				if (challengeFunction != null) {
						if (challengeFunction.isDelayDie) {
								if (!IsCarSuper) {
										ChangeDieState (DieStateDir.Front);
										challengeFunction.isDelayDie = false;
								}
						}
				}
		}
		
		/// <summary>
		/// Extra coins from the challenge item, truncated: 25 coins × 0.2 gives 5. It returns 0
		/// when no item is set.
		/// </summary>
		public int GetChallengeFunCoin (int coin)
		{
				if (challengeFunction != null) {
						return ( int)(coin * challengeFunction.addCoinValue);
				}
				return 0;
		}
		
		public int GetChallengeFunScore (int score)
		{
				if (challengeFunction != null) {
						return ( int)(score * challengeFunction.addScoreValue);
				}
				return 0;
		}
		
		/// <summary>
		/// The score bonus as a percentage, for example 0.15 becomes 15.
		/// </summary>
		public float GetAddScoreValue(){
				if (challengeFunction != null) {
						return challengeFunction.addScoreValue * 100;
				}
				return 0;
		}
		
		public float GetChallengeFunSpeedLoss (float speedL)
		{
				if (challengeFunction != null) {
						return speedL * challengeFunction.speedLossValue;
				}
				return 0;
		}
		
		//挑战中火槽降低超车数
		public float GetChallengeFunOvertake ()
		{
				if (challengeFunction != null) {
						return challengeFunction.overtakeLowerValue;
				}
				return 0;
		}

		/// <summary>
		/// Switching cars brakes the car, freezes the camera and closes all buffs until
		/// ResetChangeCar.
		/// </summary>
		public void ChangeCar ()
		{
			isOpenDecelerate = true;
			isChangeCar = true;
			ForceCloseBuff (4);
		}
		
		public void ResetChangeCar ()
		{
				isOpenDecelerate = false;
				isChangeCar = false;
		}

		#region 网络回调
	
		private void CallBack (short cmd, NetState code, object data)
		{
				if (code == NetState.ConnectionSuccess) {
						switch (cmd) {
						case CMD.CMD_RECORDREVIVE:
								break;
						case CMD.CMD_UPLOADGIRLMSG:
								break;	
						}
				}
		}
	
		#endregion

		#region 车辆死亡处理
		
		/// <summary>
		/// Starts death when health is at or below 0 and reports whether it did.
		/// </summary>
		public bool CheckCarHP (DieStateDir statie = DieStateDir.Front)
		{
				if (carHp <= 0) { 
						ChangeDieState (statie);
						return true;
				}
				return false;
		}
		
		#endregion

		/// <summary>
		/// The engine loop is silent below 5% of maxSpeed, uses sound 59 below half speed and sound
		/// 48 from half speed up.
		/// </summary>
		private void PlayMoveAudio ()
		{
				if(StaticInfo.GamingMusicSource != null){
						if (brain.isGameEnd)
								return;
						if (speed < maxSpeed * 0.05f)
								return;
						if (speed < maxSpeed * 0.5f) { 
								StaticInfo.GamingMusicSource.PlayCarRun (59);
						} else {
								StaticInfo.GamingMusicSource.PlayCarRun (48);
						}
				}
		}
		
		private float playHpDangerSoundTime = 0;
		
		/// <summary>
		/// At or below 30% health, a warning plays once per second. The timer is not reset when
		/// health recovers.
		/// </summary>
		private void PlayHpDangerSound ()
		{
				if (carHp <= carMaxHp * 0.3f) {
						playHpDangerSoundTime += Time.deltaTime;
						if (playHpDangerSoundTime >= 1) {
								StaticInfo.GamingMusicSource.PlayOneShot (35);
								playHpDangerSoundTime = 0;
						}
				}
		}
		
		public CarInSeaFireLogic carInSeaFireLogic { get; set; } 

		public CarCalfRoundLogic carCalfRound{ get; set; }

		public CarConcreteLogic carConcreteLogic{ get; set; }

		public CarInEruptionLogic carInEruptionLogic{ get; set; }

		public CarCheckJump carCheckJump{ get; set; }

		/// <summary>
		/// Looks for CarCheckJump in the children first and falls back to NpcCheckJump.
		/// </summary>
		private void GetCarCheckJumpScript ()
		{
			carCheckJump = GetComponentInChildren<CarCheckJump>();
				if (carCheckJump == null) {
						carCheckJump = GetComponentInChildren<NpcCheckJump>();
				}
		}
		
		/// <summary>
		/// Fetches the jump checker on demand if Awake did not find one.
		/// </summary>
		public void SetShowGatlingGunEffectInterval(float time){
				if (carCheckJump == null) {
						GetCarCheckJumpScript();
				}
				if(carCheckJump != null){
						carCheckJump.SetShowGatlingGunEffectInterval(time);
				}
		}

		public void SetCurCarTeamType (int teamType = 0)
		{
				carTeamType = teamType;
		}

		/*
	 * After the team randomly located pick up haze carriers
	 * kill npc car then return to its blood. 
	 */
		public void KillEmergencyToReturnBlood (CarControl npcCtrl) 
		{	
		  if (npcCtrl == null) {
						return;
				}
		  NpcAI_Emergency tempNpcEmergency = npcCtrl.gameObject.GetComponent<NpcAI_Emergency> ();
		  if (tempNpcEmergency != null) {
		    AddCarHpWithSpecific (tempNpcEmergency.GetBloodReturnValue ());
		  }
		}
	
		private bool	isStopMove = false;
	
		public void SetIsStopMove (bool isStop)
		{
				isStopMove = isStop;
		}

		/// <summary>
		/// Raises isReceiveCollider for the rest of this frame only.
		/// </summary>
		public void ReceiveCollider ()
		{
		  isReceiveCollider = true;
		  StartCoroutine (IReceiveCollider ());
		}
	
		private IEnumerator IReceiveCollider ()
		{
		  yield return new WaitForEndOfFrame ();
		  isReceiveCollider = false;
		}

		/// <summary>
		/// A transformation or any of the three jump sequences counts as jumping.
		/// </summary>
		public bool IsInJumpState ()
		{
				if (IsCarArms == true) {
						return true;
				} 
				if (curJumpStatus != JumpStatus.Common) {
						return true;
				}     
				if (curJumpDynamiteType != JumpDynamiteType.Wait) {
						return true;
				}      
				if (curJumpAirplaneType != JumpAirplaneType.Wait) {
						return true;
				} 
				return false;
		}
		
		public bool IsPlayer {
				get {
						return carType == CarType.Player;
				}
		}
		
		public bool IsAINPC {
				get {
						return carType == CarType.AINPC;
				}
		}
		
		public bool IsNPC {
				get {
						return carType == CarType.NPC;
				}
		}
		
		/// <summary>
		/// Decided by the exact GameObject name.
		/// </summary>
		public bool IsPolice {
				get {
						return name.Equals ("NpcContorl_Police");
				}
		}
		
		public bool IsTruck {
				get {
						return name.Equals ("NpcContorl_ZWKC");
				}
		}

		/// <summary>
		/// Chooses which brain kill statistic Account increments.
		/// </summary>
		public enum AccountType
		{
				Common,
				Weapon,
				Collider
		}

		/// <summary>
		/// Chooses which fling ChangeDieState applies.
		/// </summary>
		public enum DieStateDir
		{
				Front,
				Super,
				Tail,
				Right,
				Left
		}

		/// <summary>
		/// Airplane sequence: Wait, GoUp, GoFly, GoDown, then Wait again.
		/// </summary>
		public enum JumpAirplaneType
		{
				Wait,
				GoUp,
				GoFly,
				GoDown
		}

		public enum JumpCameraType
		{
				Common,
				JumpZoom,
				ShakeCamera
		}

		/// <summary>
		/// Dynamite sequence: Wait, GoUp, Rotation with its own sub-states, GoDown, then Wait
		/// again.
		/// </summary>
		public enum JumpDynamiteType
		{
				Wait,
				GoUp,
				Rotation,
				GoDown
		}

		public enum JumpFlyType
		{
				GoUp,
				GoFly,
				GoDown
		}

		public enum JumpRotationType
		{
				GoUp,
				GoDown,
				Roting
		}

		/// <summary>
		/// Normal jump: GoUp drives Up, GoDown drives Donw, and landing returns to Common.
		/// </summary>
		public enum JumpStatus
		{
				Common,
				Up,
				Donw
		}
}
