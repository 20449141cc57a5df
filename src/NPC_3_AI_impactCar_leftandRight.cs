/*
 * Controls one NPC car that paces the player's car and, on a timer, rolls a chance to swerve
 * toward the player's lane, using the state machine in np_3 and the catch-up sub-state in spn.
 * Each unpaused frame, Update calls detector outside stop and hitcd; detector applies the spawn
 * speed, turns holiding into hitcd and resolves impact rolls. In hitcd it calls hitCD, which
 * counts the cooldown and calls fellowPlayer to track the player's z. After Time_Lift_setting
 * seconds the car enters stop, and only the Destroy distance checks still act.
 */
using UnityEngine;

public class NPC_3_AI_impactCar_leftandRight : MonoBehaviour 
{
	public enum NPC3state
	{
		idle,impact_LeftandRtightl,moving,stop,hitcd,holiding,doingbehavied
	}
	
	/// <summary>
	/// Set by the first successful impact roll and never cleared; from then on hitCD steers toward
	/// the player's lane on every cooldown frame.
	/// </summary>
	bool seconedBehavior;	
	/// <summary>
	/// Only read here: when 1, Update destroys the car once it trails the player by distance_player
	/// or more.
	/// </summary>
	public int isfinish;
	public int birthpoint;
	public NPC3state np_3;
	public double Time_Lift;
	/// <summary>
	/// Percent chance per impact roll: with hitRate 30, rolls 70 to 99 succeed, which is 30 of the
	/// 100 possible values.
	/// </summary>
	public double hitRate;
	public float waitTime;
	public double hitCD_Time;
	
	public float speed_buttom = 1.4f;
	public float speed_front = 0.4f;
	public float speed_birth_front = 0.6f;
	public float speed_birth_buttom = 1.4f;
	public float speed_change = 0.4f;
	public double detector_distance = 20;//检测 左右邻车 最大距离
	public double distance_player = 300;//主角与NPC 太远删除距离distance
	public double Time_Lift_setting = 30;

	bool settingSpeed = true;
	public float waitTime_setting = 1;
	public double hitCD_setting_Time = 3;
	public enum speedchangenow
	{
		slow,accelerate,idle
	}
	public speedchangenow spn;	
		
	void Start () 
	{
		np_3 = NPC3state.moving;
		spn = speedchangenow.idle;
	}
	
	void Update () {
		
		if(StaticInfo.IsPauseGame)
		{
			return;
		}
		
		// detector can itself switch to hitcd, in which case hitCD also runs in this same frame.
		if(np_3 != NPC3state.stop && np_3 != NPC3state.hitcd)
		{
			detector(detector_distance);
		}
		
		if(np_3 == NPC3state.hitcd)
		{
			hitCD();
		}

		if(isfinish == 1)
		{
			if(gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z)
			{
				if(StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player)
				{
					Destroy(gameObject);
				}
			}
		}
		
		// Leaving phase, entered once Time_Lift reaches Time_Lift_setting. Zeroing birthpoint
		// makes the speed change happen once. A front spawn (1) drops to speed_front of the
		// player's current speed (0.4 × 50 = 20), and a rear spawn (2) is capped at speed_buttom
		// of it. After that the car is destroyed when it is distance_player or more ahead or
		// behind.
		if(Time_Lift >= Time_Lift_setting)
		{
			if(birthpoint == 1)
			{
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed * speed_front;
				gameObject.GetComponent<NpcControl>().speed = gameObject.GetComponent<NpcControl>().maxSpeed;
			}
			else if(birthpoint == 2)
			{
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed * speed_buttom;
			}
			if(gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z >= distance_player)
			{
				Destroy(gameObject);
			}
			if(StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player )
			{
				Destroy(gameObject);
			}
		}
		liftTimemath();
	}
	
	void liftTimemath()
	{
		// The <= test lets Time_Lift pass the limit by one frame's delta; on the next frame the
		// else branch sets stop, which shuts off detector and hitCD.
		if(Time_Lift <= Time_Lift_setting && np_3 != NPC3state.stop)
		{
			Time_Lift += Time.deltaTime;
		}
		else
		{
			np_3 = NPC3state.stop;
		}
	}
	
	/// <summary>
	/// Lane steering runs only in moving. More than one lane above the player's wheelID calls
	/// CollideWheelLeft, and more than one below calls CollideWheelRight. In the same lane, integer
	/// Random.Range(1,3) yields 1 or 2 to pick a side; cars exactly one lane apart are not moved.
	/// </summary>
	void detector(double distance_leftandright)
	{
		//左与右，右与左，中间随机都是伪检测
		if(gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID 
			&& gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1 && np_3 == NPC3state.moving)
		{
			gameObject.GetComponent<NpcControl>().CollideWheelLeft();
		}
		if(gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID
			&& StaticInfo.brain.carContorl.wheelID - gameObject.GetComponent<NpcControl>().wheelID > 1 && np_3 == NPC3state.moving)
		{
			gameObject.GetComponent<NpcControl>().CollideWheelRight();
		}
		if(gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID && np_3 == NPC3state.moving)
		{
			int i = Random.Range(1,3);
			if(i == 1)
			{
				gameObject.GetComponent<NpcControl>().CollideWheelLeft();
			}
			else
			{
				gameObject.GetComponent<NpcControl>().CollideWheelRight();
			}
		}
		
		// Front spawn starts at speed_birth_front of the player's maxSpeed (0.6 × 100 = 60), so
		// the player closes in. Once the player is level or past, this car matches the player's
		// maxSpeed and holds. Skipping impact and doingbehavied keeps this check from cancelling
		// an attack.
		if(birthpoint == 1)
		{
			if(settingSpeed)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speed_birth_front;
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				settingSpeed = false;
			}

			if(gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z
				&& np_3 != NPC3state.impact_LeftandRtightl && np_3 != NPC3state.doingbehavied)
			{
				np_3 = NPC3state.holiding;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
			}
		}
		else if(birthpoint == 2)
		{
			// Rear spawn mirrors this: it starts at 1.4 × 100 = 140 and holds once it is level
			// with or ahead of the player.
			if(settingSpeed)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speed_birth_buttom;
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				settingSpeed = false;
			}

			if(gameObject.GetComponent<NpcControl>().transform.position.z >= StaticInfo.brain.carContorl.transform.position.z
				&& np_3 != NPC3state.impact_LeftandRtightl && np_3 != NPC3state.doingbehavied)
			{
				np_3 = NPC3state.holiding;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
			}
		}
		
		if(np_3 == NPC3state.doingbehavied)
		{
			if(waitTime < waitTime_setting)
			{
				waitTime += Time.deltaTime;
			}
			else
			{
				np_3 = NPC3state.holiding;
				waitTime = 0;
			}
		}
		if(np_3 == NPC3state.holiding)
		{
			np_3 = NPC3state.hitcd;
		}
		if(np_3 == NPC3state.impact_LeftandRtightl)
		{
			// The second test covers the first: it holds whenever the car is at most 2.5 ahead in
			// z, including any distance behind. Otherwise the cooldown restarts without a roll.
			if(gameObject.GetComponent<NpcControl>().transform.position.z == StaticInfo.brain.carContorl.transform.position.z
				|| gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z <= 2.5f)
			{
				int i = Random.Range(0,100);
				// Only a successful roll steers toward the player and starts the doingbehavied
				// wait; a same-lane car or a failed roll goes back to hitcd.
				if(gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID)
				{
					if(i >= 100 - hitRate)
					{
						GetComponent<NpcControl>().CollideWheelLeft();
						if(!seconedBehavior)
						{
							seconedBehavior = true;
						}
						np_3 = NPC3state.doingbehavied;
					}
					else
					{
						np_3 = NPC3state.hitcd;
					}
				}
				else if(gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID)
				{
					if(i >= 100 - hitRate)
					{
						GetComponent<NpcControl>().CollideWheelRight();
						if(!seconedBehavior)
						{
							seconedBehavior = true;
						}
						np_3 = NPC3state.doingbehavied;
					}
					else
					{
						np_3 = NPC3state.hitcd;
					}
				}
				else
				{
					np_3 = NPC3state.hitcd;
				}
			}
			else 
			{
				np_3 = NPC3state.hitcd;
			}
		}
	}
	
	void detector_leftandright()
	{
	}
	
	void hitCD()
	{
		// After a first hit, steering follows detector's moving rules on every cooldown frame, and
		// a same-lane car picks a fresh random side each frame.
		if(seconedBehavior)
		{
			if(gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID 
			&& gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1)
			{
				gameObject.GetComponent<NpcControl>().CollideWheelLeft();
			}
			if(gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID
				&& StaticInfo.brain.carContorl.wheelID - gameObject.GetComponent<NpcControl>().wheelID > 1)
			{
				gameObject.GetComponent<NpcControl>().CollideWheelRight();
			}
			if(gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID)
			{
				int i = Random.Range(1,3);
				if(i == 1)
				{
					gameObject.GetComponent<NpcControl>().CollideWheelLeft();
				}
				else
				{
					gameObject.GetComponent<NpcControl>().CollideWheelRight();
				}
			}
		}
		
		
		// The cooldown counts only while spn is idle and restarts whenever a catch-up is under
		// way, so an impact needs hitCD_setting_Time seconds (3 by default) of steady pacing.
		if(spn == speedchangenow.idle)
		{
			hitCD_Time += Time.deltaTime;
		}
		else
		{
			hitCD_Time = 0;
		}
		if(hitCD_Time >= hitCD_setting_Time)
		{
			np_3 = NPC3state.impact_LeftandRtightl;
			hitCD_Time = 0;
		}
		fellowPlayer();
	}
	int changfb = 0;
	/// <summary>
	/// Tracks the player's z: a gap over 5 starts a catch-up that ends with a speed match once this
	/// car crosses the player. With player maxSpeed 100 and speed_change 0.4, being 8 ahead caps
	/// this car at 60 and being 8 behind caps it at 140.
	/// </summary>
	public void fellowPlayer()
	{
		if(gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z
			&& spn == speedchangenow.idle)
		{
			if(gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 5)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed *(1 - speed_change);
				if(spn != speedchangenow.slow)
				{
					spn = speedchangenow.slow;
				}
			}
				
		}
		else if(gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z
			&& spn == speedchangenow.idle)
		{
			if(StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z > 5)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed *(1 + speed_change);
				if(spn != speedchangenow.accelerate)
				{
					spn = speedchangenow.accelerate;
				}
			}
		}
		if(spn == speedchangenow.slow)
		{
			if(gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z)
			{
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
				spn = speedchangenow.idle;
			}
		}		
		if(spn == speedchangenow.accelerate)
		{
			if(gameObject.GetComponent<NpcControl>().transform.position.z >= StaticInfo.brain.carContorl.transform.position.z)
			{
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
				spn = speedchangenow.idle;
			}
		}
		// While idle, gaps over 2.5 nudge the cap by 0.01 either way. The first time speed reaches
		// the player's maxSpeed, changfb allows a one-time trim to 0.05 below it.
		if(spn == speedchangenow.idle)
		{
			if(StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z > 2.5f)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed + 0.01f;
			}
			if(gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 2.5f)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.01f;
			}
			if(gameObject.GetComponent<NpcControl>().speed >= StaticInfo.brain.carContorl.maxSpeed && changfb == 0)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed - 0.05f;
				changfb = 1;
			}
		}
	}
	
}
