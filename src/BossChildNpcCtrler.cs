/*
 * Steers a boss-spawned NPC into the player's lane, then has it attack while it keeps pace with
 * the player. On each fixed step, once the NPC is at least 10 units behind the boss in Z, it calls
 * ControlWheelLeft or ControlWheelRight depending on whether its wheelID is above or below the
 * car's. When the two match, it opens fire with every npcAttack entry and ties speed to
 * speed_to_player_ times the car's speed until time_length_ seconds pass. npc_ctrler_ must be set
 * before Start runs.
 */
using UnityEngine;
using System.Collections;

public class BossChildNpcCtrler : MonoBehaviour {
	
	private CarControl car_ctrler_;

	//装车轮
	private bool need_wheel_ = true;

	public NpcControl npc_ctrler_{get;set;}
	public BossControl boss_ctrler_ {get; set;}
	public bool finishWork_ {get;set;}

    void Awake () 
    {
		finishWork_ = false;
		// StaticInfo.brain must already exist when this component wakes.
		car_ctrler_ = StaticInfo.brain.carContorl;
	}

    void Start()
    {
        npc_ctrler_.speed = car_ctrler_.speed * 0.65f;
    }

	public float speed_to_player_ {get;set;}
	public float time_length_ { get; set; }

	IEnumerator NpcTakePlayerSpeed()
	{
		while(!finishWork_)
		{
			npc_ctrler_.speed = car_ctrler_.speed * speed_to_player_;
			yield return null;
		}

		yield break;
	}
	IEnumerator BossChildNPCWaitToAtk()
	{
		int i = 0;
		while(i<npc_ctrler_.npcAttack.Count)
		{
			npc_ctrler_.npcAttack[i].OpenFire ();
			++i;
		}

		StartCoroutine(NpcTakePlayerSpeed());

		yield return new WaitForSeconds (time_length_);

		finishWork_ = true;

		yield break;
	}

	void FixedUpdate () 
    {
		if(!need_wheel_)
		{
			return;
		}
		if(npc_ctrler_ == null)
		{
			return ;
		}
		if(boss_ctrler_.transform.position.z - npc_ctrler_.transform.position.z < 10.0f)
		{
			return ;
		}
        if (npc_ctrler_.wheelID > car_ctrler_.wheelID)
        {
            npc_ctrler_.ControlWheelLeft();
        }
        else if (npc_ctrler_.wheelID < car_ctrler_.wheelID)
        {
            npc_ctrler_.ControlWheelRight();
        }else if(npc_ctrler_.wheelID==car_ctrler_.wheelID)
        {
			need_wheel_ = false;
            npc_ctrler_.continuousPressWheel = false;
			StartCoroutine(BossChildNPCWaitToAtk());
        }
	}

}
