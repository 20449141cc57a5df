/*
 * Provides coroutine helpers that script an NPC relative to the player car. Init_NpcControlExt
 * must succeed before any other method runs, because they all dereference the stored controllers.
 * Speeds and accelerations are set as multiples of the player's values. Loops wait while the NPC
 * is mid lane change or in a QTE. The public speed and lane coroutines nest through
 * StartCoroutine, so a caller's yield lasts until the inner one finishes.
 */
using System.Collections;
using UnityEngine;

public class NpcControlExt : MonoBehaviour {
	private NpcControl npc_ctrler_;
	private CarControl car_ctrler_;
	/// <summary>
	/// This is read once, when the component is created. Later changes to GameInfoExt.roadCount are
	/// not seen.
	/// </summary>
	private int road_count_ = GameInfoExt.roadCount;

	public bool Init_NpcControlExt(NpcControl npc_ctrler, CarControl car_ctrler) {
		if (null == npc_ctrler || null == car_ctrler) {
			return false;
		}
		npc_ctrler_ = npc_ctrler;
		car_ctrler_ = car_ctrler;

		return true;
	}

	/// <summary>
	/// The start multipliers are applied, then the NPC's lead over the player is polled each frame.
	/// Speed-up finishes when the lead is at least pos_z; slow-down finishes when it is at most
	/// pos_z. The finish multipliers are then applied.
	/// </summary>
	private IEnumerator ChangeSpeedToPosition(bool is_speed_up, int pos_z,
	                                          float speed_start_toplayer, float acc_start_toplayer,
	                                          float speed_finish_toplayer, float acc_finish_toplayer) {
		npc_ctrler_.maxSpeed = car_ctrler_.maxSpeed * speed_start_toplayer;
		npc_ctrler_.acceleration = car_ctrler_.acceleration * acc_start_toplayer;
		while (true) {
			while (npc_ctrler_.isWheelL || npc_ctrler_.isWheelR || npc_ctrler_.isInQTE) {
				yield return null;
			}
			if (null != car_ctrler_) {
				if ((true == is_speed_up && (npc_ctrler_.transform.position.z - car_ctrler_.transform.position.z) >= pos_z) ||
				    (false == is_speed_up && (npc_ctrler_.transform.position.z - car_ctrler_.transform.position.z) <= pos_z)) {
					npc_ctrler_.maxSpeed = car_ctrler_.maxSpeed * speed_finish_toplayer;
					npc_ctrler_.acceleration = car_ctrler_.acceleration * acc_finish_toplayer;
					yield break;
				}
			}
			yield return null;
		}
	}

	public IEnumerator SpeedDownToPosition(int pos_z_end,
	                                       float speed_start_toplayer, float acc_start_toplayer,
	                                       float speed_finish_toplayer, float acc_finish_toplayer) {
		yield return StartCoroutine(ChangeSpeedToPosition(false, pos_z_end,
		                                                  speed_start_toplayer, acc_start_toplayer,
		                                                  speed_finish_toplayer, acc_finish_toplayer));
	}

	public IEnumerator SpeedUpToPosition(int pos_z_beg,
	                                     float speed_start_toplayer, float acc_start_toplayer,
	                                     float speed_finish_toplayer, float acc_finish_toplayer) {
		yield return StartCoroutine(ChangeSpeedToPosition(true, pos_z_beg,
		                                                  speed_start_toplayer, acc_start_toplayer,
		                                                  speed_finish_toplayer, acc_finish_toplayer));
	}

	public IEnumerator MoveToArea(int pos_z_beg, int pos_z_end) {
		float sub_val = npc_ctrler_.transform.position.z - car_ctrler_.transform.position.z;
		// Nothing happens when the lead is already within the range from pos_z_beg to pos_z_end.
		// For example, a lead of 60 with an area of 10 to 40 runs at 0.7 times the player's speed
		// until the lead reaches 40, then at 1.0 times.
		if (sub_val > pos_z_end) {
			yield return StartCoroutine(SpeedDownToPosition(pos_z_end, 0.7f, 1.2f, 1.0f, 1.2f));
		} else if (sub_val < pos_z_beg) {
			yield return StartCoroutine(SpeedUpToPosition(pos_z_beg, 1.5f, 1.6f, 0.9f, 1.6f));
		}
	}

	public IEnumerator WheelToRoad(int road_ID) {
		// An out-of-range id ends at once. isReceiveCollider aborts the move, and otherwise the
		// NPC steers one step per end of frame until wheelID matches.
		if (road_ID < 0 || road_ID > road_count_ - 1) {
			yield break;
		}
		while (true) {
			while (npc_ctrler_.isWheelL || npc_ctrler_.isWheelR || npc_ctrler_.isInQTE) {
				yield return null;
			}
			if (npc_ctrler_.isReceiveCollider) {
				yield break;
			}
			if (npc_ctrler_.wheelID > road_ID) {
				npc_ctrler_.ControlWheelLeft();
			} else if (npc_ctrler_.wheelID < road_ID) {
				npc_ctrler_.ControlWheelRight();
			} else if (npc_ctrler_.wheelID == road_ID) {
				npc_ctrler_.continuousPressWheel = false;
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	public int RandomRoadClosePlayer() {

		int road_ID = 0;
		if (car_ctrler_.wheelID <= 0) {
			road_ID = car_ctrler_.wheelID + 1;
		} else if (car_ctrler_.wheelID >= road_count_ - 1) {
			road_ID = car_ctrler_.wheelID - 1;
		} else {
			// Random.Range(-10, 10) returns -10 to 9, and only 1 to 9 count, so the chance of
			// moving right is 9 in 20, or 45%.
			bool is_add = UnityEngine.Random.Range(-10, 10) > 0 ? true : false;
			if (is_add) {
				road_ID = car_ctrler_.wheelID + 1;
			} else {
				road_ID = car_ctrler_.wheelID - 1;
			}
		}

		return road_ID;
	}

	public IEnumerator WheelToClosePlayer() {
		yield return StartCoroutine(WheelToRoad(RandomRoadClosePlayer()));
	}

	public void NpcLeaveScreen() {
		// A lead under 10 halves maxSpeed. Otherwise there is a 45% chance of 1.8 times speed with
		// doubled acceleration, and the other branch leaves acceleration unchanged.
		if (npc_ctrler_.transform.position.z  - car_ctrler_.transform.position.z < 10) {
			npc_ctrler_.maxSpeed = car_ctrler_.maxSpeed * 0.5f;
		} else {
			bool is_add = UnityEngine.Random.Range(-10, 10) > 0 ? true : false;
			if (is_add) {
				npc_ctrler_.maxSpeed = car_ctrler_.maxSpeed * 1.8f;
				npc_ctrler_.acceleration = car_ctrler_.acceleration * 2;
			} else {
				npc_ctrler_.maxSpeed = car_ctrler_.maxSpeed * 0.5f;
			}
		}
	}
}
