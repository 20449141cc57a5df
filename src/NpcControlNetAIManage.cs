/*
 * Drives an NPC car each frame with a state machine plus separate speed, nitrogen, steering and
 * fall-recovery routines. Update runs the current AI state, then speedThink, responseAILogic,
 * nitrogen handling while no acceleration is open, moveCarDos and resetNpc. In ChangeRoad a
 * response timer counts down; after that, the states in stateChangePriority are tested in order
 * and the first that applies is entered, with its entry action run by changeAIStateTo. A lane
 * change only sets a target lane and direction, and moveCarDos keeps pressing the wheel on later
 * frames until wheelID reaches it. Nearby cars, props and barriers come from the
 * NetAIManageTrigger created in Start.
 */
using System;
using UnityEngine;

public class NpcControlNetAIManage : MonoBehaviour
{
	private CarControl player;

	/// <summary>
	/// Set by lockWeaponTarget. False makes weaponDos turn the weapon round before firing.
	/// </summary>
	private bool isFireFront = true;

	private NpcControlNetAIManage.AIState curAIState;

	private NetAIManageTrigger netAITrigger;

	/// <summary>
	/// Seconds left before ChangeRoad looks for another state. Start sets it to 1-6 s, and each
	/// entry to ChangeRoad sets it to 0.15-0.5 s.
	/// </summary>
	private float responseTime;

	private NpcControlNetAIManage.NitrogenLevel curNitrogenLevel;

	/// <summary>
	/// Holds the car's maxNitrogen from Start; nitrogenThink scales its bands from it.
	/// </summary>
	private float percentageNitrogen;

	private GameObject weaponTarget;

	/// <summary>
	/// Index into netAITrigger.npcList found by canUseWeapon and read by lockWeaponTarget. Both run
	/// within one responseAILogic call.
	/// </summary>
	private int targetIndex;

	private GameObject pickupTarget;

	/// <summary>
	/// Rerolled every active frame to 50-99; it is the far limit for choosing a prop.
	/// </summary>
	private int pickupRandomNumber;

	private GameObject dodgeTarget;

	/// <summary>
	/// Rerolled every active frame to 50-99; it is the far limit for spotting a barrier.
	/// </summary>
	private int dodgeRandomNumber;

	/// <summary>
	/// Countdown to the next random lane-change roll while in ChangeRoad.
	/// </summary>
	private float changRoadTimer;

	private NpcControlNetAIManage.MoveDir moveDir;

	/// <summary>
	/// Lane index moveCarDos steers toward until wheelID equals it.
	/// </summary>
	private int targetLane;

	private NpcControlNetAIManage.SpeedState cSpeedState;

	private float changeSpeedTime;

	/// <summary>
	/// Entering SpeedUp or SpeedDown saves the current max speed here, and returning to Keep
	/// restores it. Keep is only set through the setter after one of those states, so a value is
	/// always saved before it is restored.
	/// </summary>
	private float tempNpcMaxSpeed;

	private float tempNitrogenRec;

	private float resetJumpTime;

	/// <summary>
	/// Checked in this order by responseAILogic, so an attack chance wins over dodging an attack,
	/// picking up props, dodging barriers and overtaking.
	/// </summary>
	private static NpcControlNetAIManage.AIState[] stateChangePriority = new NpcControlNetAIManage.AIState[]
	{
		NpcControlNetAIManage.AIState.Attack,
		NpcControlNetAIManage.AIState.DodgeAtk,
		NpcControlNetAIManage.AIState.PickupProp,
		NpcControlNetAIManage.AIState.DodgeBarrier,
		NpcControlNetAIManage.AIState.Overtake
	};

	/// <summary>
	/// x position of each lane, indexed by lane number, taken from the car in Start.
	/// </summary>
	private float[] myWheelPosX;

	/// <summary>
	/// 95% roll used when meeting a deceleration strip.
	/// </summary>
	private Probability ninetyFive;

	/// <summary>
	/// Weighted pickers over nitrogen levels, filled in Awake.
	/// </summary>
	private Dice selectNitrogenUrge;

	private Dice selectNitrogenNormal;

	private Dice selectNitrogenCasual;

	/// <summary>
	/// Must be assigned before Start runs, because Start dereferences it without a check.
	/// </summary>
	public CarControl myControl
	{
		get;
		set;
	}

	private bool isColliderCar
	{
		get
		{
			return this.myControl.curSubCarType == CarControl.SubCarType.Collider;
		}
	}

	/// <summary>
	/// Update does nothing unless a car is set, the game is unpaused and in operation, and the
	/// car's brain reports isOperationGame.
	/// </summary>
	private bool isActive
	{
		get
		{
			return this.myControl != null && !StaticInfo.IsPauseGame && StaticInfo.IsBeginOperationStatus && this.myControl.brain.isOperationGame;
		}
	}

	private bool isActiveNitrogen
	{
		get
		{
			return !this.myControl.isOpenAcceleration;
		}
	}

	/// <summary>
	/// True for a non-player car whose status is not Die.
	/// </summary>
	private bool aliveNpc
	{
		get
		{
			return this.myControl.carStatus.curStatus != (int)CarStatus.status.Die && this.myControl.carType != CarControl.CarType.Player;
		}
	}

	/// <summary>
	/// True once the target is less than 15 units ahead in z, which includes any point behind. The
	/// target must not be null when this is read.
	/// </summary>
	private bool passedPickupTarget
	{
		get
		{
			return this.pickupTarget.transform.position.z - this.myControl.transform.position.z < 15f;
		}
	}

	private bool passedDodgeTarget
	{
		get
		{
			return this.dodgeTarget.transform.position.z - this.myControl.transform.position.z < 15f;
		}
	}

	/// <summary>
	/// Setting Left or Right presses the wheel once at once, and Wait stops continuous pressing.
	/// moveCarDos reads the stored moveDir on later frames.
	/// </summary>
	private NpcControlNetAIManage.MoveDir moveDirection
	{
		set
		{
			this.moveDir = value;
			switch (this.moveDir)
			{
			case NpcControlNetAIManage.MoveDir.Left:
				this.myControl.ControlWheelLeft();
				break;
			case NpcControlNetAIManage.MoveDir.Right:
				this.myControl.ControlWheelRight();
				break;
			case NpcControlNetAIManage.MoveDir.Wait:
				this.myControl.continuousPressWheel = false;
				break;
			}
		}
	}

	/// <summary>
	/// SpeedUp and SpeedDown save the current max speed and nitrogen recovery before changing them,
	/// and Keep restores both and sets the wait before the next check. Example for SpeedDown: a
	/// player maxSpeed of 200 gives this car 120-150.
	/// </summary>
	private NpcControlNetAIManage.SpeedState speedState
	{
		set
		{
			this.cSpeedState = value;
			switch (this.cSpeedState)
			{
			case NpcControlNetAIManage.SpeedState.Keep:
				this.myControl.maxSpeed = this.tempNpcMaxSpeed;
				this.myControl.carNitrogen.recSpeed = this.tempNitrogenRec;
				this.changeSpeedTime = UnityEngine.Random.Range(1.5f, 4f);
				break;
			case NpcControlNetAIManage.SpeedState.SpeedUp:
				this.tempNpcMaxSpeed = this.myControl.maxSpeed;
				this.tempNitrogenRec = this.myControl.carNitrogen.recSpeed;
				this.myControl.maxSpeed *= UnityEngine.Random.Range(1.05f, 1.2f);
				this.myControl.carNitrogen.recSpeed *= 1.5f;
				this.changeSpeedTime = UnityEngine.Random.Range(4f, 5f);
				break;
			case NpcControlNetAIManage.SpeedState.SpeedDown:
				this.tempNpcMaxSpeed = this.myControl.maxSpeed;
				this.tempNitrogenRec = this.myControl.carNitrogen.recSpeed;
				this.myControl.maxSpeed = this.player.maxSpeed * UnityEngine.Random.Range(0.6f, 0.75f);
				this.changeSpeedTime = UnityEngine.Random.Range(0.5f, 2.5f);
				this.myControl.carNitrogen.recSpeed *= 0.7f;
				break;
			}
		}
	}

	private void randomResponseTime()
	{
		this.responseTime = UnityEngine.Random.Range(0.15f, 0.5f);
	}

	/// <summary>
	/// Weights for levels 3, 2 and 1 are 40/42/18 for urgent, 10/54/36 for normal and 1/20/79 for
	/// casual; each set sums to 100.
	/// </summary>
	private void Awake()
	{
		this.selectNitrogenUrge = new Dice();
		this.selectNitrogenUrge.AddProbability(40, new Action(this.selectNitrogenLevel3));
		this.selectNitrogenUrge.AddProbability(42, new Action(this.selectNitrogenLevel2));
		this.selectNitrogenUrge.AddProbability(18, new Action(this.selectNitrogenLevel1));
		this.selectNitrogenNormal = new Dice();
		this.selectNitrogenNormal.AddProbability(10, new Action(this.selectNitrogenLevel3));
		this.selectNitrogenNormal.AddProbability(54, new Action(this.selectNitrogenLevel2));
		this.selectNitrogenNormal.AddProbability(36, new Action(this.selectNitrogenLevel1));
		this.selectNitrogenCasual = new Dice();
		this.selectNitrogenCasual.AddProbability(1, new Action(this.selectNitrogenLevel3));
		this.selectNitrogenCasual.AddProbability(20, new Action(this.selectNitrogenLevel2));
		this.selectNitrogenCasual.AddProbability(79, new Action(this.selectNitrogenLevel1));
	}

	/// <summary>
	/// Spawns the trigger prefab at the car and parents it so it travels with the car. Its npcList,
	/// propList and barrierList feed the decision checks.
	/// </summary>
	private void Start()
	{
		GameObject trigger = UnityEngine.Object.Instantiate(Resources.Load("Game/NetAIManageTrigger")) as GameObject;
		trigger.transform.position = this.myControl.transform.position;
		trigger.transform.parent = this.myControl.transform;
		this.netAITrigger = trigger.GetComponent<NetAIManageTrigger>();
		this.myWheelPosX = this.myControl.wheelPosX;
		this.player = StaticInfo.brain.carContorl;
		this.percentageNitrogen = this.myControl.carNitrogen.maxNitrogen;
		this.ninetyFive = new Probability(95f);
		this.moveDirection = NpcControlNetAIManage.MoveDir.Wait;
		// Entering ChangeRoad sets a short response time, which the next lines override with a
		// longer opening delay of 1-6 s; swapping the order would lose that delay.
		this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
		this.changRoadTimer = UnityEngine.Random.Range(2f, 8f);
		this.responseTime = UnityEngine.Random.Range(1f, 6f);
	}

	private void Update()
	{
		if (!this.isActive)
		{
			return;
		}
		// The int overload of Range excludes its upper bound, so both distances fall in 50-99.
		this.dodgeRandomNumber = UnityEngine.Random.Range(50, 100);
		this.pickupRandomNumber = UnityEngine.Random.Range(50, 100);
		// Attack fires once and returns to ChangeRoad. DodgeBarrier and PickupProp wait until
		// their target is passed or gone.
		switch (this.curAIState)
		{
		case NpcControlNetAIManage.AIState.ChangeRoad:
			this.changeRoadLogic();
			break;
		case NpcControlNetAIManage.AIState.Attack:
			this.weaponDos();
			break;
		case NpcControlNetAIManage.AIState.DodgeAtk:
			this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
			break;
		case NpcControlNetAIManage.AIState.DodgeBarrier:
			this.checkDodgeBarrierEnd();
			break;
		case NpcControlNetAIManage.AIState.PickupProp:
			this.checkPickupEnd();
			break;
		case NpcControlNetAIManage.AIState.Overtake:
			this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
			break;
		}
		this.speedThink();
		this.responseAILogic();
		// Nitrogen is only chosen and fired while no acceleration is already open.
		if (this.isActiveNitrogen)
		{
			this.nitrogenThink();
			this.nitrogenDos();
		}
		this.moveCarDos();
		this.resetNpc();
	}

	/// <summary>
	/// Only ChangeRoad counts down. When no state qualifies, re-entering ChangeRoad draws a new
	/// 0.15-0.5 s delay, so checks repeat at that pace rather than every frame.
	/// </summary>
	private void responseAILogic()
	{
		if (this.curAIState != NpcControlNetAIManage.AIState.ChangeRoad)
		{
			return;
		}
		this.responseTime -= Time.deltaTime;
		if (this.responseTime > 0f)
		{
			return;
		}
		for (int i = 0; i < NpcControlNetAIManage.stateChangePriority.Length; i++)
		{
			if (this.needChangeStateTo(NpcControlNetAIManage.stateChangePriority[i]))
			{
				this.changeAIStateTo(NpcControlNetAIManage.stateChangePriority[i]);
				return;
			}
		}
		this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
	}

	private bool needChangeStateTo(NpcControlNetAIManage.AIState state)
	{
		switch (state)
		{
		case NpcControlNetAIManage.AIState.ChangeRoad:
			return true;
		case NpcControlNetAIManage.AIState.Attack:
			return this.canUseWeapon();
		case NpcControlNetAIManage.AIState.DodgeAtk:
			return this.needDodgeAttack();
		case NpcControlNetAIManage.AIState.DodgeBarrier:
			return this.needDodgeBarrier();
		case NpcControlNetAIManage.AIState.PickupProp:
			return this.needPickup();
		case NpcControlNetAIManage.AIState.Overtake:
			return this.needOvertake();
		default:
			return false;
		}
	}

	/// <summary>
	/// Sets the state, then runs its entry action once. The DodgeAtk and Overtake actions steer and
	/// return straight to ChangeRoad, leaving moveCarDos to finish the lane change.
	/// </summary>
	private void changeAIStateTo(NpcControlNetAIManage.AIState aiState)
	{
		this.curAIState = aiState;
		switch (this.curAIState)
		{
		case NpcControlNetAIManage.AIState.ChangeRoad:
			this.randomResponseTime();
			break;
		case NpcControlNetAIManage.AIState.Attack:
			this.lockWeaponTarget();
			break;
		case NpcControlNetAIManage.AIState.DodgeAtk:
			this.dodgeAttackDos();
			break;
		case NpcControlNetAIManage.AIState.DodgeBarrier:
			this.dodgeDos();
			break;
		case NpcControlNetAIManage.AIState.PickupProp:
			this.pickupDos();
			break;
		case NpcControlNetAIManage.AIState.Overtake:
			this.overtakeDos();
			break;
		}
	}

	/// <summary>
	/// Draws a random threshold from 15 up to just below maxNitrogen, and nothing changes unless
	/// current nitrogen exceeds it. Example with a max of 100: a threshold of 85 (at least 80)
	/// rolls the urgent dice, 60 or 30 roll the normal dice, and 17 (below 20) sets Wait. The
	/// chosen level stays until it is replaced.
	/// </summary>
	private void nitrogenThink()
	{
		int threshold = UnityEngine.Random.Range(15, (int)this.myControl.carNitrogen.maxNitrogen);
		if (threshold < this.myControl.carNitrogen.curNitrogen)
		{
			if (threshold >= this.percentageNitrogen * 0.8f)
			{
				this.selectNitrogenUrge.Roll();
			}
			else if (threshold >= this.percentageNitrogen * 0.5f)
			{
				this.selectNitrogenNormal.Roll();
			}
			else if (threshold >= this.percentageNitrogen * 0.2f)
			{
				this.selectNitrogenNormal.Roll();
			}
			else
			{
				this.curNitrogenLevel = NpcControlNetAIManage.NitrogenLevel.Wait;
			}
		}
	}

	/// <summary>
	/// Fires the stored level on every frame this runs; Wait fires nothing.
	/// </summary>
	private void nitrogenDos()
	{
		switch (this.curNitrogenLevel)
		{
		case NpcControlNetAIManage.NitrogenLevel.Level1:
			this.myControl.OpenAcceleration();
			break;
		case NpcControlNetAIManage.NitrogenLevel.Level2:
			this.myControl.OpenAccelerationLevel2();
			break;
		case NpcControlNetAIManage.NitrogenLevel.Level3:
			this.myControl.OpenAccelerationLevel3();
			break;
		}
	}

	private void selectNitrogenLevel1()
	{
		this.curNitrogenLevel = NpcControlNetAIManage.NitrogenLevel.Level1;
	}

	private void selectNitrogenLevel2()
	{
		this.curNitrogenLevel = NpcControlNetAIManage.NitrogenLevel.Level2;
	}

	private void selectNitrogenLevel3()
	{
		this.curNitrogenLevel = NpcControlNetAIManage.NitrogenLevel.Level3;
	}

	/// <summary>
	/// Accepts targets less than 60 units behind and less than 150 ahead in z.
	/// </summary>
	private bool inAttackRange(Transform target)
	{
		return this.myControl.transform.position.z - target.position.z < 60f && target.position.z - this.myControl.transform.position.z < 150f;
	}

	/// <summary>
	/// Needs a common weapon, then takes the first non-null car in npcList that is not dead, shares
	/// this car's lane and is in attack range.
	/// </summary>
	private bool canUseWeapon()
	{
		if (this.myControl.commonWeapon == null)
		{
			return false;
		}
		for (int i = 0; i < this.netAITrigger.npcList.Count; i++)
		{
			if (this.netAITrigger.npcList[i] != null)
			{
				CarControl car = this.netAITrigger.npcList[i].GetComponent<CarControl>();
				if (car.carStatus.curStatus != (int)CarStatus.status.Die)
				{
					if (this.myControl.wheelID == this.checkObjPos(car.gameObject))
					{
						if (this.inAttackRange(this.netAITrigger.npcList[i].transform))
						{
							this.targetIndex = i;
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	private void lockWeaponTarget()
	{
		this.weaponTarget = this.netAITrigger.npcList[this.targetIndex];
		// Targets behind this car or at least 150 units ahead count as not in front, which turns
		// the weapon round before firing.
		this.isFireFront = (this.weaponTarget.transform.position.z - this.myControl.transform.position.z >= 0f && this.weaponTarget.transform.position.z - this.myControl.transform.position.z < 150f);
	}

	/// <summary>
	/// Fires once at the locked target and returns to ChangeRoad. For gatling, missile and laser
	/// weapons, the weapon is turned first when the target is not in front. Clearing weaponTarget
	/// makes a repeated call do nothing.
	/// </summary>
	private void weaponDos()
	{
		if (this.weaponTarget == null)
		{
			return;
		}
		switch (this.myControl.carWeaponProperty.curShowType)
		{
		case CarWeaponProperty.ShowType.GatlingGun:
			if (!this.isFireFront)
			{
				this.myControl.createWeapon.ChangeGatlingGunDir();
			}
			break;
		case CarWeaponProperty.ShowType.GuidedMissile:
			if (!this.isFireFront)
			{
				this.myControl.createWeapon.ChangeGuidedMissileDir();
			}
			break;
		case CarWeaponProperty.ShowType.LaserGun:
			if (!this.isFireFront)
			{
				this.myControl.createWeapon.ChangeLaserGunDir();
			}
			break;
		}
		this.myControl.FireCommonWeapon();
		this.weaponTarget = null;
		this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
	}

	private bool needDodgeAttack()
	{
		return this.myControl.curSubCarType == CarControl.SubCarType.Attack;
	}

	/// <summary>
	/// Picks a neighbouring lane 50/50. Going left never goes below lane 1, so from lane 1 the car
	/// stays put and from lane 0 it moves to lane 1; going right is capped at the last lane.
	/// </summary>
	private void dodgeAttackDos()
	{
		int lane = this.myControl.wheelID;
		if (Probability.FiftyPercent.Next)
		{
			lane--;
			if (lane <= 0)
			{
				lane = 1;
			}
		}
		else
		{
			lane++;
			if (lane >= this.myControl.wheelPosX.Length)
			{
				lane = this.myControl.wheelPosX.Length - 1;
			}
		}
		this.changeLane(lane);
		this.myControl.ResetSubCarType();
		this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
	}

	/// <summary>
	/// Only props between 20 units and the per-frame pickup distance ahead in z qualify, in any
	/// lane.
	/// </summary>
	private bool inPickupRange(Transform target)
	{
		float distance = target.position.z - this.myControl.transform.position.z;
		return distance < this.pickupRandomNumber && distance > 20f;
	}

	/// <summary>
	/// Stores the first qualifying prop for pickupDos to steer to.
	/// </summary>
	private bool needPickup()
	{
		for (int i = 0; i < this.netAITrigger.propList.Count; i++)
		{
			if (this.netAITrigger.propList[i] != null)
			{
				if (this.inPickupRange(this.netAITrigger.propList[i].transform))
				{
					this.pickupTarget = this.netAITrigger.propList[i];
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Steers to the prop's lane as found by checkObjPos.
	/// </summary>
	private void pickupDos()
	{
		this.changeLane(this.checkObjPos(this.pickupTarget));
	}

	/// <summary>
	/// The null check runs first, so passedPickupTarget is never read on a missing or destroyed
	/// object.
	/// </summary>
	private void checkPickupEnd()
	{
		if (this.pickupTarget == null || this.passedPickupTarget)
		{
			this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
		}
	}

	/// <summary>
	/// Only barriers between 20 units and the per-frame dodge distance ahead in z qualify.
	/// </summary>
	private bool barrierInRange(Transform barrier)
	{
		float distance = barrier.position.z - this.myControl.transform.position.z;
		return distance > 20f && distance < this.dodgeRandomNumber;
	}

	/// <summary>
	/// Only barriers in this car's own lane count; the first one found becomes dodgeTarget.
	/// </summary>
	private bool needDodgeBarrier()
	{
		foreach (GameObject current in this.netAITrigger.barrierList)
		{
			if (current != null)
			{
				if (this.barrierInRange(current.transform))
				{
					if (this.myControl.wheelID == this.checkObjPos(current))
					{
						this.dodgeTarget = current;
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Chooses by barrier name. An accelerating ribbon is kept 80% of the time by targeting the
	/// current lane, which stops any move; otherwise no new lane is set. A deceleration strip is
	/// dodged 95% of the time, and anything else always.
	/// </summary>
	private void dodgeDos()
	{
		bool shouldDodge = false;
		string name = this.dodgeTarget.name;
		switch (name)
		{
		case "AcceleratingRibbon":
			if (Probability.EightyPercent.Next)
			{
				this.changeLane(this.myControl.wheelID);
			}
			break;
		case "DecelerationStrip":
			if (this.ninetyFive.Next)
			{
				shouldDodge = true;
			}
			break;
		default:
			shouldDodge = true;
			break;
		}
		if (shouldDodge)
		{
			// Edge lanes step inward, and middle lanes go left or right 50/50 with left never
			// below lane 1. With 5 lanes, lane 0 goes to 1, lane 4 goes to 3, and lane 2 goes to 1
			// or 3.
			int lane = this.myControl.wheelID;
			if (lane <= 0)
			{
				lane++;
			}
			else if (lane >= this.myControl.wheelPosX.Length - 1)
			{
				lane--;
			}
			else if (Probability.FiftyPercent.Next)
			{
				lane--;
				if (lane <= 0)
				{
					lane = 1;
				}
			}
			else
			{
				lane++;
			}
			this.changeLane(lane);
		}
	}

	private void checkDodgeBarrierEnd()
	{
		if (this.dodgeTarget == null || this.passedDodgeTarget)
		{
			this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
		}
	}

	/// <summary>
	/// True for any car in npcList in this lane whose z minus this car's z is under 15 ×
	/// moveSpeedS. The test puts no lower bound on that difference.
	/// </summary>
	private bool needOvertake()
	{
		for (int i = 0; i < this.netAITrigger.npcList.Count; i++)
		{
			if (this.netAITrigger.npcList[i] != null)
			{
				Vector3 position = this.netAITrigger.npcList[i].transform.position;
				Vector3 position2 = this.myControl.transform.position;
				if (position.z - position2.z < 15f * this.myControl.moveSpeedS && this.myControl.wheelID == this.checkObjPos(this.netAITrigger.npcList[i]))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same lane choice as the barrier dodge, then returns to ChangeRoad while moveCarDos
	/// completes the move.
	/// </summary>
	private void overtakeDos()
	{
		int lane = this.myControl.wheelID;
		if (lane <= 0)
		{
			lane++;
		}
		else if (lane >= this.myControl.wheelPosX.Length - 1)
		{
			lane--;
		}
		else if (Probability.FiftyPercent.Next)
		{
			lane--;
			if (lane <= 0)
			{
				lane = 1;
			}
		}
		else
		{
			lane++;
		}
		this.changeLane(lane);
		this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
	}

	/// <summary>
	/// When the timer runs out, half the time the car steers to a random lane 0-4. Either way, the
	/// next roll comes in 1-2 s.
	/// </summary>
	private void changeRoadLogic()
	{
		this.changRoadTimer -= Time.deltaTime;
		if (this.changRoadTimer <= 0f)
		{
			if (Probability.FiftyPercent.Next)
			{
				this.changeLane(UnityEngine.Random.Range(0, 5));
				this.changRoadTimer = UnityEngine.Random.Range(1f, 2f);
			}
			else
			{
				this.changRoadTimer = UnityEngine.Random.Range(1f, 2f);
			}
		}
	}

	/// <summary>
	/// Compares with the current lane to pick a direction. Higher lane numbers lie to the Right,
	/// and an equal lane stops steering.
	/// </summary>
	private void changeLane(int toLane)
	{
		this.targetLane = toLane;
		if (this.targetLane > this.myControl.wheelID)
		{
			this.moveDirection = NpcControlNetAIManage.MoveDir.Right;
		}
		else if (this.targetLane < this.myControl.wheelID)
		{
			this.moveDirection = NpcControlNetAIManage.MoveDir.Left;
		}
		else
		{
			this.moveDirection = NpcControlNetAIManage.MoveDir.Wait;
		}
	}

	/// <summary>
	/// Keeps pressing toward targetLane each frame and switches to Wait once wheelID matches.
	/// </summary>
	private void moveCarDos()
	{
		switch (this.moveDir)
		{
		case NpcControlNetAIManage.MoveDir.Left:
			if (this.myControl.wheelID == this.targetLane)
			{
				this.moveDirection = NpcControlNetAIManage.MoveDir.Wait;
			}
			else
			{
				this.myControl.ControlWheelLeft();
			}
			break;
		case NpcControlNetAIManage.MoveDir.Right:
			if (this.myControl.wheelID == this.targetLane)
			{
				this.moveDirection = NpcControlNetAIManage.MoveDir.Wait;
			}
			else
			{
				this.myControl.ControlWheelRight();
			}
			break;
		}
		// A Collider sub-type cancels any lane change, returns to ChangeRoad with a fresh delay
		// and resets the sub-type.
		if (this.isColliderCar)
		{
			this.randomResponseTime();
			this.moveDirection = NpcControlNetAIManage.MoveDir.Wait;
			this.changeAIStateTo(NpcControlNetAIManage.AIState.ChangeRoad);
			this.myControl.ResetSubCarType();
		}
	}

	private void speedThink()
	{
		switch (this.cSpeedState)
		{
		case NpcControlNetAIManage.SpeedState.Keep:
			this.speedStateKeep();
			break;
		case NpcControlNetAIManage.SpeedState.SpeedUp:
			this.speedStateSpeedUp();
			break;
		case NpcControlNetAIManage.SpeedState.SpeedDown:
			this.speedStateSpeedDown();
			break;
		}
	}

	/// <summary>
	/// Runs after the wait. More than 180 units ahead of the player slows the car down and more
	/// than 80 behind speeds it up, each with an 80% chance; a failed roll starts a new 1.5-4 s
	/// wait. Between those gaps the timer stays expired and is checked again next frame.
	/// </summary>
	private void speedStateKeep()
	{
		this.changeSpeedTime -= Time.deltaTime;
		if (this.changeSpeedTime <= 0f)
		{
			if (this.myControl.transform.position.z - this.player.transform.position.z > 180f)
			{
				if (Probability.EightyPercent.Next)
				{
					this.speedState = NpcControlNetAIManage.SpeedState.SpeedDown;
				}
				else
				{
					this.changeSpeedTime = UnityEngine.Random.Range(1.5f, 4f);
				}
			}
			else if (this.player.transform.position.z - this.myControl.transform.position.z > 80f)
			{
				if (Probability.EightyPercent.Next)
				{
					this.speedState = NpcControlNetAIManage.SpeedState.SpeedUp;
				}
				else
				{
					this.changeSpeedTime = UnityEngine.Random.Range(1.5f, 4f);
				}
			}
		}
	}

	/// <summary>
	/// Ends once this car is less than 5 units behind the player, or anywhere ahead.
	/// </summary>
	private void speedStateSpeedUp()
	{
		if (this.myControl.transform.position.z - this.player.transform.position.z > -5f)
		{
			this.speedState = NpcControlNetAIManage.SpeedState.Keep;
		}
	}

	/// <summary>
	/// Ends once the lead over the player drops under 100 units.
	/// </summary>
	private void speedStateSpeedDown()
	{
		if (this.myControl.transform.position.z - this.player.transform.position.z < 100f)
		{
			this.speedState = NpcControlNetAIManage.SpeedState.Keep;
		}
	}

	/// <summary>
	/// Counts the time an alive NPC spends 15 or more units below the player's height. Three
	/// seconds in a row resets it through ResetNpcAllStatus, and rising back clears the count. Cars
	/// that are not NpcControl are skipped.
	/// </summary>
	private void resetNpc()
	{
		if (this.aliveNpc)
		{
			NpcControl npcControl = this.myControl as NpcControl;
			if (npcControl == null)
			{
				return;
			}
			if (npcControl.transform.position.y <= this.player.transform.position.y - 15f)
			{
				this.resetJumpTime += Time.deltaTime;
				if (this.resetJumpTime >= 3f)
				{
					npcControl.ResetNpcAllStatus();
					this.resetJumpTime = 0f;
				}
			}
			else
			{
				this.resetJumpTime = 0f;
			}
		}
	}

	/// <summary>
	/// Returns the first lane whose x lies strictly within 1 unit of the object's x, or -1 if none
	/// does. Callers that compare the result with wheelID then see no lane match.
	/// </summary>
	private int checkObjPos(GameObject obj)
	{
		Vector3 position = obj.transform.position;
		for (int i = 0; i < this.myWheelPosX.Length; i++)
		{
			if (position.x - this.myWheelPosX[i] < 1f && position.x - this.myWheelPosX[i] > -1f)
			{
				return i;
			}
		}
		return -1;
	}

	private enum AIState
	{
		ChangeRoad,
		Attack,
		DodgeAtk,
		DodgeBarrier,
		PickupProp,
		Overtake
	}

	private enum MoveDir
	{
		Left,
		Right,
		Wait
	}

	private enum NitrogenLevel
	{
		Wait,
		Level1,
		Level2,
		Level3
	}

	private enum SpeedState
	{
		Keep,
		SpeedUp,
		SpeedDown
	}
}
