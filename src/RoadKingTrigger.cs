/*
 * Runs a timed Road King buff for useControl. Each physics tick it advances cdTime, pushes
 * progress to the car and the UI, and logs buff time in career or endless play. When maxTime is
 * reached it ends the status, fires a shock wave and destroys itself. Cars whose laser-hit
 * collider enters are pushed sideways and dealt 10000 damage, NPCs at zero hp are killed with kill
 * credit to the user, and survivors are queued so their held turn press is cleared on a later
 * tick.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadKingTrigger : MonoBehaviour {
	/// <summary>
	/// Kept parallel to skipPressTurn: entry i of each list refers to the same car.
	/// </summary>
	private List<CarControl> injuryTimeObj;

	private List<bool> skipPressTurn;

	public Brain brain { get; set; }

	public CarControl useControl { get; set; }

	public float maxTime { get; set; }

	private float cdTime { get; set; }

	private void Start () {
		injuryTimeObj = new List<CarControl>();
		skipPressTurn = new List<bool>();
		cdTime = 0;
	}

	private void FixedUpdate()
	{
		// specialCDTime is the fraction of the buff used, e.g. cdTime 3 of maxTime 10 gives 0.3.
		useControl.specialCDTime = cdTime / maxTime;
		// The UI receives the per-tick increment of the fraction, not the running total.
		brain.uiLogic.BuffCD(true, Time.deltaTime / maxTime);

		cdTime += Time.deltaTime;
		if (brain.carContorl.gamelog.isCareerPlay() || brain.carContorl.gamelog.isEndlessPlay())
			brain.carContorl.gamelog.AddOther_DetailsTime((int)GameLog.Other_NpRecordItemType.UseBuff_Roadking_time, Time.deltaTime);
		if (cdTime >= maxTime)
		{
			useControl.specialCDTime = 0;
			brain.uiLogic.BuffCD(false, 0);
			useControl.OpenRoadKingStatus(false, 0);
			useControl.FrieShockWave ();
			GameObject.Destroy(gameObject);
		}
		for (int i = 0; i < skipPressTurn.Count; ++i) {
			if (skipPressTurn[i])
			{
				injuryTimeObj[i].continuousPressWheel = false;

				skipPressTurn.RemoveAt(i);
				injuryTimeObj.RemoveAt(i);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		HandleTrigger(other);
	}

	private void OnTriggerStay(Collider other) {
	}
	
	private void HandleTrigger(Collider other)
	{
		if (other.name.Equals("ByLaserGunAtkPos"))
		{
			Transform bodyTra = other.transform.parent;
			// The hit collider sits two levels below the CarControl's object, so the lookup goes
			// through the parent's parent.
			CarControl carContorl = bodyTra.parent.GetComponent<CarControl>();
			if (useControl.Equals(carContorl))
			{
				
				return;
			}
			Vector3 useControlPos = useControl.transform.position;
			Vector3 trapPos = carContorl.transform.position;
			// AI NPCs are not nudged; other cars move away from the user's x, or randomly left or
			// right when both x values are equal.
			if (carContorl.carType == CarControl.CarType.AINPC) 
			{
			}
			else if (useControlPos.x == trapPos.x) {
				int rand = Random.Range(0, 2);
				if (rand == 0)
				{
					carContorl.ControlWheelLeft();
				}
				else
				{
					carContorl.ControlWheelRight();
				}
			}
			else if (useControlPos.x < trapPos.x)
			{
				carContorl.ControlWheelRight();
			}
			else if (useControlPos.x > trapPos.x)
			{
				carContorl.ControlWheelLeft();
			}
			
			
			// 10000 is passed as the damage amount, after the sideways push has been issued.
			carContorl.SubCarHp(CarControl.SubCarType.Common, 10000f, CarControl.SubCarLogType.AmpactBarrier, null);
			if (carContorl.carType == CarControl.CarType.Player) 
			{
			}
			else 
			{
				NpcControl nCcarControl = carContorl as NpcControl;
				if (nCcarControl.carHp <= 0)
				{
					StaticInfo.brain.uiLogic.SetKillTip(useControl, carContorl);
					StaticInfo.GamingMusicSource.PlayEffect(26);
					nCcarControl.ChangeDieState(useControl, CarControl.DieStateDir.Front, CarControl.AccountType.Collider, 1);
					return;
				}
			}
			
			// A car already queued is not added a second time.
			foreach (CarControl cc in injuryTimeObj) {
				if (cc.Equals(carContorl))
				{
					return;
				}
			}
			
			
			skipPressTurn.Add(true);
			injuryTimeObj.Add(carContorl);
		}
	}
}
