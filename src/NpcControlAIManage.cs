/*
 * Drives an NPC car's per-frame decisions. Initialize must supply the player car and the NPC
 * before Start runs, since Start reads npcControl.frontNpcDodge. When isActive holds, Update runs
 * these in order: lane changes, nitrogen boosts, dodging, weapon use, speed rubber-banding against
 * the player, prop robbing, and stuck-state resets. The subsystems share timers and flags. An
 * active dodge cooldown (delayDodgeTime) blocks lane changes and robbing, and a robbing run
 * (isRobPropIng) blocks lane changes. Each subsystem sleeps on its own randomised countdown, so
 * decisions come at intervals rather than every frame.
 */
#region about ai define
using UnityEngine;

public class NpcControlAIManage : MonoBehaviour {
	/// <summary>
	/// RESETTIME is 10 seconds in resetNpcPosition. It also serves as a 10-unit z distance in
	/// speedStateSpeedUp.
	/// </summary>
	private const float RESETTIME = 10f;
	private const float RESETWHEELTIME = 5f;

	#endregion

	private Probability fortyfivePercent;
	private CarControl carControl;
	private NpcControl npcControl;

	private void Start() {
		// This chance is used in weaponThink when the NPC is ahead of or level with the player.
		fortyfivePercent = new Probability(45f);

		// Each table's weights add up to 100. Urge leans to levels 3 and 2, Normal to level 2, and
		// Casual mostly to level 1.
		selectNitrogenUrge = new Dice();
		selectNitrogenUrge.AddProbability(40, selectLevel3Nitrogen);
		selectNitrogenUrge.AddProbability(42, selectLevel2Nitrogen);
		selectNitrogenUrge.AddProbability(18, selectLevel1Nitrogen);

		selectNitrogenNormal = new Dice();
		selectNitrogenNormal.AddProbability(10, selectLevel3Nitrogen);
		selectNitrogenNormal.AddProbability(54, selectLevel2Nitrogen);
		selectNitrogenNormal.AddProbability(36, selectLevel1Nitrogen);

		selectNitrogenCasual = new Dice();
		selectNitrogenCasual.AddProbability(1, selectLevel3Nitrogen);
		selectNitrogenCasual.AddProbability(20, selectLevel2Nitrogen);
		selectNitrogenCasual.AddProbability(79, selectLevel1Nitrogen);

		// This relies on Initialize having run, because npcControl is otherwise null.
		npcDodge = npcControl.frontNpcDodge;

		updateChangeRoadWaitTime();

		// The first weapon decision waits 5 to 15 s.
		openWeaponTime = Random.Range(5f, 15f);
		fireWeapon = false;
	}

	void Update() {
		if (!isActive)
			return;

		changeRoadThink();
		changeRoadDos();

		if (isActiveNitrogenLogic) {
			nitrogenThink();
			nitrogenDos();
		}

		dodge();

		if (haveWeapon) {
			weaponThink();
			weaponDos();
		}

		speedThink();

		if (isActiveRob) {
			robPropLogic();
		}

		resetNpcPosition();
	}

	#region AI base

	private enum NitrogenLevel {
		Wait,
		Level1,
		Level2,
		Level3
	}

	private enum ChangeRoadDir {
		Left,
		Right,
		Wait
	}

	private bool isActive {
		get {
			// The AI idles while the game is paused or not in operation, during a QTE or a
			// lane-change move, in the Donw jump state, without a player car, or once the player
			// car is dead.
			if (StaticInfo.IsPauseGame || !StaticInfo.IsBeginOperationStatus || !StaticInfo.brain.isOperationGame || npcControl.isInQTE || npcControl.isWheelL || npcControl.isWheelR || npcControl.curJumpStatus == CarControl.JumpStatus.Donw || carControl == null || carControl.carStatus.curStatus == (int)CarStatus.status.Die) {
				return false;
			}

			return true;
		}
	}

	private bool isActiveNitrogenLogic {
		get {
			return !npcControl.isOpenAcceleration;
		}
	}

	private float carMaxNitrogen {
		get { return npcControl.carNitrogen.maxNitrogen; }
	}

	private bool haveWeapon {
		get {
			return npcControl.commonWeapon != null;
		}
	}

	#endregion

	#region about frame update init

	public void Initialize(CarControl car, NpcControl npc) {
		carControl = car;
		npcControl = npc;
	}



	#endregion

	#region about dodge item

	private NpcDodge npcDodge;
	private float delayDodgeTime;

	private void dodge() {
		delayDodgeTime -= Time.deltaTime;
		// When an object is detected and the 1 s cooldown has expired, a dodge is requested. Lane
		// changes and robbing stay paused while the cooldown is above zero.
		if (delayDodgeTime <= 0f && npcDodge.isExistObj) {
			npcDodge.isOpenDodge = true;
			delayDodgeTime = 1f;
		}
	}
	#endregion

	#region 切换道路
	private bool isChangeRoad;
	private ChangeRoadDir roadDir;
	private float roadTime;
	private float changRoadWaitTime;

	private void updateChangeRoadWaitTime() {
		changRoadWaitTime = Random.Range(0.8f, 4f);
	}

	private void changeRoadThink() {
		changRoadWaitTime -= Time.deltaTime;
		if (changRoadWaitTime <= 0f) {
			// Every 0.8 to 4 s there is a half chance to pick a direction. Edge lanes force the
			// move inward: wheelID 0 goes Right and the last index goes Left.
			if (Probability.FiftyPercent.Next) {
				if (npcControl.wheelID <= 0) {
					wantChangeRoad(ChangeRoadDir.Right);
				} else if (npcControl.wheelID >= npcControl.wheelPosX.Length - 1) {
					wantChangeRoad(ChangeRoadDir.Left);
				} else if (Probability.FiftyPercent.Next) {
					wantChangeRoad(ChangeRoadDir.Left);
				} else {
					wantChangeRoad(ChangeRoadDir.Right);
				}
				updateChangeRoadWaitTime();
			} else {
				updateChangeRoadWaitTime();
			}
		}
	}

	private void wantChangeRoad(ChangeRoadDir dir) {
		roadDir = dir;
		switch (roadDir) {
		case ChangeRoadDir.Left:
		case ChangeRoadDir.Right:
			// Steering is held for 0.1 to 0.5 s, then delayChangeRoad releases it.
			roadTime = Random.Range(0.1f, 0.5f);
			isChangeRoad = true;
			break;
		}
	}

	private void delayChangeRoad() {
		roadDir = ChangeRoadDir.Wait;
		// Clearing continuousPressWheel releases the held steering input.
		npcControl.continuousPressWheel = false;
		isChangeRoad = false;
	}

	private void changeRoadDos() {
		if (delayDodgeTime > 0f || isRobPropIng) {
			return;
		}
		// Any lane change is cancelled while isOnlyOneCol is false.
		if (!npcControl.isOnlyOneCol) {
			delayChangeRoad();
			return;
		}
		if (isChangeRoad) {
			switch (roadDir) {
			case ChangeRoadDir.Left:
				// The edge is checked again each frame because wheelID may reach it during the
				// move.
				if (npcControl.wheelID <= 0) {
					delayChangeRoad();
				} else {
					npcControl.ControlWheelLeft();
				}
				break;
			case ChangeRoadDir.Right:
				if (npcControl.wheelID >= npcControl.wheelPosX.Length - 1) {
					delayChangeRoad();
				} else {
					npcControl.ControlWheelRight();
				}
				break;
			}

			roadTime -= Time.deltaTime;
			if (roadTime <= 0f) {
				delayChangeRoad();
			}
		}
	}
	#endregion

	#region 氮气
	private NpcControlAIManage.NitrogenLevel curNitrogenLevel;
	private Dice selectNitrogenUrge;
	private Dice selectNitrogenNormal;
	private Dice selectNitrogenCasual;

	private void nitrogenThink() {
		// Random.Range with ints excludes the maximum, so for a maximum of 100 this gives 15 to
		// 99. For example, with wantNitrogen 60 and curNitrogen 70, 60 ≥ 50 selects the Normal
		// dice. If curNitrogen is not above wantNitrogen, curNitrogenLevel keeps its previous
		// value.
		float wantNitrogen = Random.Range(15, (int)carMaxNitrogen);

		if (npcControl.carNitrogen.curNitrogen > wantNitrogen) {
			if (wantNitrogen >= carMaxNitrogen * 0.8f) {
				selectNitrogenUrge.Roll();
			} else if (wantNitrogen >= carMaxNitrogen * 0.5f) {
				selectNitrogenNormal.Roll();
			} else if (wantNitrogen >= carMaxNitrogen * 0.2f) {
				selectNitrogenCasual.Roll();
			} else {
				curNitrogenLevel = NitrogenLevel.Wait;
			}
		}
	}

	#region 随机选取释放氮气等级
	private void selectLevel3Nitrogen() {
		curNitrogenLevel = NitrogenLevel.Level3;
	}

	private void selectLevel2Nitrogen() {
		curNitrogenLevel = NitrogenLevel.Level2;
	}

	private void selectLevel1Nitrogen() {
		curNitrogenLevel = NitrogenLevel.Level1;
	}
	#endregion

	private void nitrogenDos() {
		// Wait falls through with no call. Any other stored level reopens acceleration each frame
		// while nitrogen logic is active.
		switch (curNitrogenLevel) {
		case NitrogenLevel.Level1:
			npcControl.OpenAcceleration();
			break;
		case NitrogenLevel.Level2:
			npcControl.OpenAccelerationLevel2();
			break;
		case NitrogenLevel.Level3:
			npcControl.OpenAccelerationLevel3();
			break;
		}
	}
	#endregion

	#region 武器
	private bool fireWeapon;
	private float openWeaponTime;

	private void weaponThink() {
		if (fireWeapon)
			return;

		openWeaponTime -= Time.deltaTime;
		if (openWeaponTime > 0f)
			return;

		// If the player is ahead in z, the NPC fires with an 80% chance; otherwise
		// fortyfivePercent decides. A miss retries after 1 to 4 s.
		if (carControl.transform.position.z - npcControl.transform.position.z > 0f) {
			if (Probability.EightyPercent.Next) {
				fireWeapon = true;
			} else {
				openWeaponTime = Random.Range(1f, 4f);
			}
		} else {
			if (fortyfivePercent.Next) {
				fireWeapon = true;
			} else {
				openWeaponTime = Random.Range(1f, 4f);
			}
		}
	}

	private void weaponDos() {
		if (fireWeapon) {
			npcControl.FireCommonWeapon();
			// The NPC fires once, and the next decision is 0.5 to 3 s away.
			openWeaponTime = Random.Range(0.5f, 3f);
			fireWeapon = false;
		}
	}
	#endregion

	#region 加速减速
	private enum SpeedState {
		Keep,
		SpeedUp,
		SpeedDown
	}

	private SpeedState currentSpeedState;
	private float changeSpeedTime;
	private float tempNpcMaxSpeed;
	private float tempNitrogenRec;

	/// <summary>
	/// Entering SpeedUp or SpeedDown saves maxSpeed and recSpeed, and Keep restores them. Keep is
	/// only assigned after one of those states, so the saved values are always set by then. The
	/// default state is Keep with a 0 timer, so the first frame evaluates at once.
	/// </summary>
	private SpeedState speedState {
		set {
			currentSpeedState = value;
			switch (value) {
			case SpeedState.Keep:
				npcControl.maxSpeed = tempNpcMaxSpeed;
				npcControl.carNitrogen.recSpeed = tempNitrogenRec;
				changeSpeedTime = Random.Range(1.5f, 4f);
				break;
			case SpeedState.SpeedUp:
				tempNpcMaxSpeed = npcControl.maxSpeed;
				tempNitrogenRec = npcControl.carNitrogen.recSpeed;
				// For example, a player maxSpeed of 200 gives the NPC 220 to 240, with nitrogen
				// recovery 1.5 times faster.
				npcControl.maxSpeed = carControl.maxSpeed * Random.Range(1.1f, 1.2f);
				npcControl.carNitrogen.recSpeed *= 1.5f;
				changeSpeedTime = Random.Range(4f, 5f);
				break;
			case SpeedState.SpeedDown:
				tempNpcMaxSpeed = npcControl.maxSpeed;
				tempNitrogenRec = npcControl.carNitrogen.recSpeed;
				npcControl.maxSpeed = carControl.maxSpeed * Random.Range(0.75f, 0.9f);
				changeSpeedTime = Random.Range(2f, 4.5f);
				npcControl.carNitrogen.recSpeed *= 0.7f;
				break;

			}
		}
	}

	private void speedThink() {
		switch (currentSpeedState) {
		case SpeedState.Keep:
			speedStateKeep();
			break;
		case SpeedState.SpeedUp:
			speedStateSpeedUp();
			break;
		case SpeedState.SpeedDown:
			speedStateSpeedDown();
			break;
		}
	}

	private void speedStateKeep() {
		changeSpeedTime -= Time.deltaTime;
		if (changeSpeedTime > 0f)
			return;
		// An NPC more than 150 ahead slows down with an 80% chance. An NPC that trails the player
		// by more than 80 speeds up.
		if (npcControl.transform.position.z - carControl.transform.position.z > 150f) {
			if (Probability.EightyPercent.Next) {
				speedState = SpeedState.SpeedDown;
			} else {
				changeSpeedTime = Random.Range(1.5f, 4f);
			}
		} else if (carControl.transform.position.z - npcControl.transform.position.z > 80f) {
			speedState = SpeedState.SpeedUp;
		}
	}

	private void speedStateSpeedUp() {
		// A sped-up NPC returns to Keep once it leads by more than 10 units.
		if (npcControl.transform.position.z - carControl.transform.position.z > RESETTIME) {
			speedState = SpeedState.Keep;
		}
	}

	private void speedStateSpeedDown() {
		// A slowed NPC returns to Keep once its lead falls under 50.
		if (npcControl.transform.position.z - carControl.transform.position.z < 50f) {
			speedState = SpeedState.Keep;
		}
	}

	#endregion

	#region 抢道具

	private enum RobPropState {
		Init,
		Rob,
		Rand
	}

	private bool isActiveRob {
		get {
			// Robbing runs only with no dodge cooldown, with isOnlyOneCol true, and with at least
			// one prop in robPropLists.
			return !(delayDodgeTime > 0f || !npcControl.isOnlyOneCol || !(npcControl.brain.robPropLists.Count > 0));
		}
	}

	private bool isRobPropIng { get; set; }
	private float robPropTime;
	private GameObject robTarget;
	private bool isRobMove = true;
	private NpcControlAIManage.RobPropState curRobPropState;

	/// <summary>
	/// The state machine goes Init, then Rand, which waits 0.5 to 3 s and then has a 90% chance to
	/// pick a random prop. A prop ahead leads to Rob; otherwise the machine returns to Init. A null
	/// pick stays in Rand with the timer expired, so it retries next frame.
	/// </summary>
	private void robPropLogic() {
		switch (curRobPropState) {
		case RobPropState.Init:
			robPropTime = Random.Range(0.5f, 3f);
			curRobPropState = RobPropState.Rand;
			break;
		case RobPropState.Rand:
			robPropTime -= Time.deltaTime;
			if (robPropTime <= 0f) {
				if (Probability.NinetyPercent.Next) {
					robTarget = npcControl.brain.randomRobObject;
					if (robTarget == null) {
						return;
					}
					if (robTarget.transform.position.z > npcControl.transform.position.z) {
						isRobPropIng = true;
						isRobMove = true;
						curRobPropState = RobPropState.Rob;
					} else {
						isRobPropIng = false;
						curRobPropState = RobPropState.Init;
					}
				} else {
					isRobPropIng = false;
					curRobPropState = RobPropState.Init;
				}
			}
			break;
		case RobPropState.Rob:
			if (robTarget == null) {
				curRobPropState = RobPropState.Init;
				isRobPropIng = false;
			} else if (isRobMove) {
				// The NPC steers sideways until its x is within 1 unit of the prop. It then waits
				// until the prop is no longer ahead in z.
				if (robTarget.transform.position.z > npcControl.transform.position.z) {
					if (npcControl.transform.position.x > robTarget.transform.position.x) {
						npcControl.ControlWheelLeft();
						if (npcControl.transform.position.x <= robTarget.transform.position.x + 1f) {
							isRobMove = false;
						}
					} else if (npcControl.transform.position.x < robTarget.transform.position.x) {
						npcControl.ControlWheelRight();
						if (npcControl.transform.position.x >= robTarget.transform.position.x - 1f) {
							isRobMove = false;
						}
					}
				} else {
					curRobPropState = RobPropState.Init;
					isRobPropIng = false;
				}
			} else if (robTarget.transform.position.z <= npcControl.transform.position.z) {
				curRobPropState = RobPropState.Init;
				isRobPropIng = false;
			}
			break;
		}
	}
	#endregion

	/// <summary>
	/// 重置Npc位置，当其处于不正常状态
	/// </summary>
	private float resetTimer;
	private float resetWheelTimer;

	private void resetNpcPosition() {
		if (npcControl.carStatus.curStatus == (int)CarStatus.status.Die)
			return;
		// A height that differs from the player's for 10 s in a row triggers a full reset. The
		// comparison is exact, so any y difference counts.
		if (carControl.transform.position.y != npcControl.transform.position.y) {
			resetTimer += Time.deltaTime;
			if (resetTimer >= RESETTIME) {
				npcControl.ResetNpcAllStatus();
				resetTimer = 0f;
			}
		} else {
			resetTimer = 0f;
		}

		// Staying in isInSWheel for 5 s in a row also triggers a reset.
		if (npcControl.isInSWheel) {
			resetWheelTimer += Time.deltaTime;
			if (resetWheelTimer >= RESETWHEELTIME) {
				npcControl.ResetNpcAllStatus();
				resetWheelTimer = 0f;
			}
		} else {
			resetWheelTimer = 0f;
		}
	}


}
