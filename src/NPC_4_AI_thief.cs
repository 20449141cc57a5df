/*
 * Controls one NPC car that shadows the player's car and, after each cooldown, rolls a chance to
 * swerve toward the player's lane, tracked by the private np_4 state and the spn catch-up
 * sub-state. Update calls detector outside stop and hitcd, and calls hitCD inside hitcd. detector
 * sets the spawn speed, turns holiding into hitcd and resolves impact rolls, while hitCD times the
 * cooldown and calls fellowPlayer. The first impact attempt sets isfinish, so from then on the car
 * is removed once it falls distance_player behind. Time_Lift_setting seconds after spawn, the car
 * switches to its leaving speed and stops attacking.
 */
using UnityEngine;

public class NPC_4_AI_thief : MonoBehaviour 
{
	public enum NPC4state
	{
		idle,impact_LeftandRtightl,moving,stop,hitcd,holiding,doingbehavied
	}
	
	/// <summary>
	/// Becomes true at the first successful roll; from then on hitCD keeps steering toward the
	/// player's lane during every cooldown.
	/// </summary>
	bool seconedBehavior;	
	public int isfinish;
	public int birthpoint;
	NPC4state np_4;
	public double Time_Lift;
	/// <summary>
	/// Percent chance out of 100: with hitRate 25, rolls 75 to 99 succeed.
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
	/// <summary>
	/// Together with zeroing birthpoint, this makes the leaving-speed change in Update happen only
	/// once.
	/// </summary>
	bool leavespeeed = true;
	public float waitTime_setting = 1;
	public double hitCD_setting_Time = 3;
	public enum speedchangenow
	{
		slow,accelerate,idle
	}
	public speedchangenow spn;	
		
	void Start () 
	{
		np_4 = NPC4state.moving;
		spn = speedchangenow.idle;
	}
	
	void Update () 
	{	
		if(StaticInfo.IsPauseGame)
		{
			return;
		}
			
		if(np_4 != NPC4state.stop && np_4 != NPC4state.hitcd)
		{
			detector(detector_distance);
		}
		
		if(np_4 == NPC4state.hitcd)
		{
			hitCD();
		}

		// isfinish is set on the first impact attempt, so a car that has attacked is deleted as
		// soon as the player leads it by distance_player.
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
		
		// Leaving phase: a front spawn drops to speed_front of the player's current speed (0.4 ×
		// 50 = 20), and a rear spawn is capped at speed_buttom of it. Either way, the car is
		// destroyed once it is distance_player or more from the player in z.
		if(Time_Lift >= Time_Lift_setting)
		{
			if(birthpoint == 1 && leavespeeed)
			{
				leavespeeed = false;
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed * speed_front;
				gameObject.GetComponent<NpcControl>().speed = gameObject.GetComponent<NpcControl>().maxSpeed;
			}
			else if(birthpoint == 2 && leavespeeed)
			{
				leavespeeed = false;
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
	
	/// <summary>
	/// Time_Lift may overshoot the limit by one frame's delta before the else branch sets stop,
	/// after which neither detector nor hitCD runs.
	/// </summary>
	void liftTimemath()
	{
		if(Time_Lift <= Time_Lift_setting && np_4 != NPC4state.stop)
		{
			Time_Lift += Time.deltaTime;
		}
		else
		{
			np_4 = NPC4state.stop;
		}
	}
	
	/// <summary>
	/// In moving, wheelID gaps over one lane steer toward the player's side, and a shared lane
	/// steers a random way, since Random.Range(1,3) yields only 1 or 2. Cars exactly one lane apart
	/// are not moved.
	/// </summary>
	void detector(double distance_leftandright)
	{
		//左与右，右与左，中间随机都是伪检测
		if(gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID 
			&& gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1 && np_4 == NPC4state.moving)
		{
			gameObject.GetComponent<NpcControl>().CollideWheelLeft();
		}
		if(gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID
			&& StaticInfo.brain.carContorl.wheelID - gameObject.GetComponent<NpcControl>().wheelID > 1 && np_4 == NPC4state.moving)
		{
			gameObject.GetComponent<NpcControl>().CollideWheelRight();
		}
		if(gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID && np_4 == NPC4state.moving)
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
		
		// Front spawn runs at speed_birth_front of the player's maxSpeed (0.6 × 100 = 60), using
		// the player's acceleration, until the player draws level. It then matches the player and
		// holds; the state exclusions stop this from overriding an attack.
		if(birthpoint == 1)
		{
			if(settingSpeed)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speed_birth_front;
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				settingSpeed = false;
			}

			if(gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z
				&& np_4 != NPC4state.impact_LeftandRtightl && np_4 != NPC4state.doingbehavied)
			{
				np_4 = NPC4state.holiding;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
			}
		}
		else if(birthpoint == 2)
		{
			// Rear spawn starts at 1.4 × the player's maxSpeed and holds once it reaches the
			// player.
			if(settingSpeed)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed * speed_birth_buttom;
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				settingSpeed = false;
			}

			if(gameObject.GetComponent<NpcControl>().transform.position.z >= StaticInfo.brain.carContorl.transform.position.z
				&& np_4 != NPC4state.impact_LeftandRtightl && np_4 != NPC4state.doingbehavied)
			{
				np_4 = NPC4state.holiding;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
			}
		}
		
		// A hit is followed by waitTime_setting seconds before the cooldown restarts.
		if(np_4 == NPC4state.doingbehavied)
		{
			if(waitTime < waitTime_setting)
			{
				waitTime += Time.deltaTime;
			}
			else
			{
				np_4 = NPC4state.holiding;
				waitTime = 0;
			}
		}
		if(np_4 == NPC4state.holiding)
		{
			np_4 = NPC4state.hitcd;
		}
		// Marks the car finished on its first attack attempt, before any distance check or roll.
		if(np_4 == NPC4state.impact_LeftandRtightl)
		{
			if(isfinish == 0)
			{
				isfinish = 1;
			}
			// True whenever this car is no more than 2.5 ahead, including any distance behind;
			// otherwise no roll is made and the cooldown restarts.
			if(gameObject.GetComponent<NpcControl>().transform.position.z == StaticInfo.brain.carContorl.transform.position.z
				|| gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z <= 2.5f)
			{
				int i = Random.Range(0,100);
				if(gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID)
				{
					if(i >= 100 - hitRate)
					{
						GetComponent<NpcControl>().CollideWheelLeft();
						np_4 = NPC4state.hitcd;
						if(!seconedBehavior)
						{
							seconedBehavior = true;
						}
						np_4 = NPC4state.doingbehavied;
					}
					else
					{
						np_4 = NPC4state.hitcd;
					}
				}
				else if(gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID)
				{
					if(i >= 100 - hitRate)
					{
						GetComponent<NpcControl>().CollideWheelRight();
						np_4 = NPC4state.hitcd;
						if(!seconedBehavior)
						{
							seconedBehavior = true;
						}
						np_4 = NPC4state.doingbehavied;
					}
					else
					{
						np_4 = NPC4state.hitcd;
					}
				}
				else
				{
					np_4 = NPC4state.hitcd;
				}
			}
			else 
			{
				np_4 = NPC4state.hitcd;
			}
		}
	}
	
	void detector_leftandright()
	{
	}
	
	void hitCD()
	{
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
		// The cooldown clock runs only while spn is idle and is reset during a catch-up, so
		// attacks come only after hitCD_setting_Time seconds of steady pacing.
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
			np_4 = NPC4state.impact_LeftandRtightl;
			hitCD_Time = 0;
		}
		fellowPlayer();
	}
	int changfb = 0;
	/// <summary>
	/// Gaps over 10 start a catch-up. For example, with player maxSpeed 100 and speed_change 0.4,
	/// being 12 ahead caps this car at 60 until it drops level, and then its speed is set to the
	/// player's maxSpeed.
	/// </summary>
	public void fellowPlayer()
	{
		if(gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z
			&& spn == speedchangenow.idle)
		{
			if(gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z > 10)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed *(1 - speed_change);
				if(spn != speedchangenow.slow)
				{
					spn = speedchangenow.slow;
					Debug.Log("改变小状态机");
				}
			}
				
		}
		else if(gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z
			&& spn == speedchangenow.idle)
		{
			if(StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z > 10)
			{
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed *(1 + speed_change);
				if(spn != speedchangenow.accelerate)
				{
					spn = speedchangenow.accelerate;
					Debug.Log("改变小状态机");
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
		// While idle, gaps over 2.5 nudge the cap by 0.01, and changfb limits the 0.05 trim below
		// the player's maxSpeed to the first time speed reaches it.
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
