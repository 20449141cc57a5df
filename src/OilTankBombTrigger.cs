/*
 * Arms a bomb on an NPC car. It waits until the linked NpcControl reports the Die status, then
 * detaches from its parent and spawns the OilTankBombEffect as a child. For two seconds it damages
 * player cars or kills NPC cars whose body collider enters, and then it destroys itself. State
 * only moves forward through Wait, Create and Destroy, set by ChangeLogicStatus from FixedUpdate.
 */
using UnityEngine;

public class OilTankBombTrigger : MonoBehaviour {
	private float destroyTime;
	private LogicStatus curLogicStatus;

	public Brain brain { get; set; }
		
	public NpcControl npcControl { get; set; }

	public float atk { get; set; }

	private void Start () {
		ChangeLogicStatus(LogicStatus.Wait);
	}

	private void FixedUpdate () {
		switch (curLogicStatus)
		{
		case LogicStatus.Wait:
			// npcControl is assigned from outside; while it is null the trigger stays in Wait.
			if (npcControl != null && npcControl.carStatus.curStatus == (int)CarStatus.status.Die)
			{
				ChangeLogicStatus(LogicStatus.Create);
			}
			break;
		case LogicStatus.Create:
			// destroyTime counts down by Time.deltaTime, which inside FixedUpdate is the fixed
			// physics step.
			destroyTime -= Time.deltaTime;
			if (destroyTime <= 0) 
			{
				ChangeLogicStatus(LogicStatus.Destroy);
			}
			break;
		case LogicStatus.Destroy:
			GameObject.Destroy(gameObject);
			break;
		}
	}

	private void ChangeLogicStatus(LogicStatus type)
	{
		curLogicStatus = type;
		switch(curLogicStatus)
		{
		case LogicStatus.Create:
			// Unparenting keeps the blast at the spot where the car died instead of following the
			// wreck.
			transform.parent = null;
			CreateBomb();
			// A two-second window; at a 0.02 s fixed step that is about 100 physics ticks before
			// Destroy.
			destroyTime = 2;
			break;
		case LogicStatus.Destroy:
			break;
		}
	}

	private void CreateBomb(){
		GameObject effect = Instantiate(GamePrefabsLoad.effectList["OilTankBombEffect"]) as GameObject;
		effect.transform.parent = transform;
		effect.transform.position = transform.position;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Only the Create window hurts cars, so contacts during Wait do nothing.
		if (curLogicStatus == LogicStatus.Create && other.name.Equals("BodyCollider"))
		{
			CarControl carContorl = other.transform.parent.GetComponent<CarControl>();
			// Player cars take atk damage and die only when hp reaches zero; any other car is cast
			// to NpcControl and killed outright, credited to the brain's car.
			if (carContorl.carType == CarControl.CarType.Player)
			{
				carContorl.SubCarHp(CarControl.SubCarType.Common, atk, CarControl.SubCarLogType.Other, null);
				if (carContorl.carHp <= 0)
				{	
					carContorl.ChangeDieState(CarControl.DieStateDir.Front);
				}
				else
				{
					carContorl.cFollow.OpenHitShock();
				}
			}
			else
			{
				NpcControl nCcarControl = carContorl as NpcControl;
				nCcarControl.carEffect.OpenBombEffect();
				nCcarControl.ChangeDieState(StaticInfo.brain.carContorl, CarControl.DieStateDir.Front, CarControl.AccountType.Common, 0);
			}
		}
	}

	private void OnTriggerStay(Collider other) {
		
	}

	private void OnTriggerExit(Collider other) {
		
	}

	private enum LogicStatus
	{
		Wait = 0,
		Create,
		Destroy,
	}
}
