/*
 * Runs a chasing NPC car as a per-frame state machine held in np_5. It takes its speeds from
 * StaticInfo.brain.carContorl, the player's car, and acts through the NpcControl on the same
 * object. Update calls detector in every state except stop and hitcd, and calls hitCD in hitcd.
 * detector brings the car level with the player and moves it into hitcd; hitCD waits out a
 * cooldown and then sets impact_LeftandRtightl, where detector rolls for a ram that leads to
 * doingbehavied and back to hitcd. fellowPlayer, called from hitCD, uses spn to keep the car near
 * the player's z, and liftTimemath ends the run after Time_Lift_setting seconds.
 */
using UnityEngine;

public class NPC_5_AI_thief2 : MonoBehaviour {
	/// <summary>
	/// Set on the first successful ram; from then on hitCD also steers the car toward the player's
	/// lane on every cooldown frame.
	/// </summary>
	private bool seconedBehavior = false;
	/// <summary>
	/// When 1, Update destroys the car once it trails the player by distance_player or more.
	/// </summary>
	public int isfinish = 0;
	/// <summary>
	/// 1 or 2 picks the spawn speed profile in detector and the leaving speed in Update; Update
	/// sets it to 0 when the lifetime ends, which switches both off.
	/// </summary>
	public int birthpoint = 0;
	NPC5state np_5;
	/// <summary>
	/// Seconds alive, counted by liftTimemath; passing Time_Lift_setting stops the state machine.
	/// </summary>
	public double Time_Lift = 0;
	/// <summary>
	/// Percent chance of a ram per try: a roll in 0..99 rams when it is at least 100 - hitRate, so
	/// 0 never rams and 30 rams on rolls 70..99.
	/// </summary>
	public double hitRate = 0;
	public enum NPC5state{
		idle=0,
		impact_LeftandRtightl,
		moving,
		stop,
		hitcd,
		holiding,
		doingbehavied
	};
	public float waitTime = 0;
	public double hitCD_Time =0;
	public float speed_buttom = 1.4f;
	public float speed_front = 0.4f;
	public float speed_birth_front = 0.6f;
	public float speed_birth_buttom = 1.4f;
	public double detector_distance = 20;
	public double distance_player = 300;
	public double Time_Lift_setting = 30;
	public float speed_change = 0.4f;
	public enum speedchangenow
	{
		slow,accelerate,idle
	};
	public speedchangenow spn;
	/// <summary>
	/// Makes detector apply the spawn speed only on its first call.
	/// </summary>
	bool settingSpeed = true;
	/// <summary>
	/// Makes Update apply the leaving speed only once.
	/// </summary>
	bool leavespeeed = true;
	public float waitTime_setting = 1f;
	public double hitCD_setting_Time = 3;
	/// <summary>
	/// Becomes 1 the first time fellowPlayer trims maxSpeed 0.05 below the player's, so that trim
	/// happens once per car.
	/// </summary>
	int changfb = 0;
	// Use this for initialization
	void Start () {
		np_5 = NPC5state.moving;
		spn = speedchangenow.idle;
	}
	
	// Update is called once per frame
	void Update () {
		// While paused nothing runs, so every timer here also stops.
		if (StaticInfo.IsPauseGame) {
			return;
		}
		// detector runs first, so a state it turns into hitcd in this frame is picked up by hitCD
		// on the next check in the same frame.
		if(np_5 != NPC5state.stop&&np_5 != NPC5state.hitcd)
		detector(detector_distance);
		if(np_5 == NPC5state.hitcd)
			hitCD();
		if( isfinish == 1 ){
			if( gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z){
				if( StaticInfo.brain.carContorl.transform.position.z -gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player){
					Destroy(gameObject);
				}
			}
		}
		// After the lifetime ends, profile 1 is cut to speed_front of the player's current speed,
		// with speed set as well, so it drops back at once; profile 2 only raises maxSpeed to
		// speed_buttom times that speed. Either way the car is destroyed once it is
		// distance_player ahead of or behind the player.
		if (Time_Lift >= Time_Lift_setting) {
			if(birthpoint ==1&&leavespeeed){
				leavespeeed = false;
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed*speed_front;
				gameObject.GetComponent<NpcControl>().speed = gameObject.GetComponent<NpcControl>().maxSpeed;
					
			} if (birthpoint == 2&&leavespeeed) {

				leavespeeed = false;
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed*speed_buttom;
			}
			if (gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z >= distance_player) {
				Destroy(gameObject);
			}
			if (StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player) {
				Destroy(gameObject);
			}
		}
		liftTimemath ();
	}

	void liftTimemath ()
	{
		// Time is added while Time_Lift is at most the setting. On the first frame after that the
		// state becomes stop and stays stop, which also freezes Time_Lift; with the default of 30,
		// this happens just past 30 seconds.
		if (Time_Lift <= Time_Lift_setting && np_5 != NPC5state.stop ) {
			Time_Lift+=Time.deltaTime;
		} else {
			np_5 = NPC5state.stop;
		}
	}

	void detector (double distance_leftandright)
	{
		
		// Lane steering runs only in moving. A wheelID two or more above the player's, e.g. 4
		// against 2, calls CollideWheelLeft, and two or more below calls CollideWheelRight; a car
		// one lane apart keeps its lane.
		if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID && gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1 &&np_5 == NPC5state.moving) {

			gameObject.GetComponent<NpcControl>().CollideWheelLeft();
		}
		if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID  && StaticInfo.brain.carContorl.wheelID- gameObject.GetComponent<NpcControl>().wheelID >1&&np_5 == NPC5state.moving) {
				
				gameObject.GetComponent<NpcControl>().CollideWheelRight ();
		}
		if (gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID&&np_5 == NPC5state.moving) {
			// Range with int bounds excludes 3, so v is 1 or 2 and each side is chosen half the
			// time.
			int v = Random.Range(1,3);
			if(v ==1)
               gameObject.GetComponent<NpcControl>().CollideWheelLeft();
           else
               gameObject.GetComponent<NpcControl>().CollideWheelRight();
		}
		
		// Profile 1 runs at speed_birth_front (0.6) of the player's top speed with the player's
		// acceleration. It switches to holding at the player's top speed once its z is at or
		// behind the player's; the test skips impact_LeftandRtightl and doingbehavied so that a
		// ram in progress is not cut short.
		if (birthpoint == 1) {
			if(settingSpeed){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*speed_birth_front;
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				settingSpeed = false;
			}
			if (gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z && np_5 != NPC5state.impact_LeftandRtightl&&np_5 != NPC5state.doingbehavied)  {
					np_5 = NPC5state.holiding;
					gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
					gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
			}
		} else if (birthpoint == 2) {
			// Profile 2 mirrors this at speed_birth_buttom (1.4) times the top speed, until the
			// car's z reaches the player's.
			if(settingSpeed){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*speed_birth_buttom;
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				settingSpeed = false;
			}
			if (gameObject.GetComponent<NpcControl>().transform.position.z >= StaticInfo.brain.carContorl.transform.position.z && np_5 != NPC5state.impact_LeftandRtightl&&np_5 != NPC5state.doingbehavied) {
				np_5 = NPC5state.holiding;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed;
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
			} 
		}

			// After a ram the car runs on for waitTime_setting seconds, then goes to holding,
			// which the next check turns into hitcd within this same call.
			if (np_5 == NPC5state.doingbehavied) {

				if (waitTime < waitTime_setting) {
					waitTime+=Time.deltaTime;
				} else {
					np_5 = NPC5state.holiding;
					waitTime = 0;
				}
			}
		// holding never outlasts this line; it always leads into the hitcd cooldown.
		if (np_5 == NPC5state.holiding) {
			np_5 = NPC5state.hitcd;
		}

		if (np_5 == NPC5state.impact_LeftandRtightl) {
			// The second test covers the first. A car at most 2.5 units ahead, or anywhere behind,
			// gets a roll; a car further ahead returns to cooldown without one.
			if(gameObject.GetComponent<NpcControl>().transform.position.z == StaticInfo.brain.carContorl.transform.position.z
			||gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z<=2.5f){
				int vv = Random.Range(0,100);
				// In the same lane the car goes back to cooldown, as after a missed roll.
				if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID) {
						if(vv >= 100-hitRate){
							GetComponent<NpcControl>().CollideWheelLeft();
							// doingbehavied keeps detector's holding test from firing until the
							// wait above ends.
							np_5 = NPC5state.doingbehavied;
							if(!seconedBehavior){
								seconedBehavior = true;			
							}
						} else {
							np_5 = NPC5state.hitcd;
						}
				} else if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID) {
					if(vv >= 100-hitRate){
						GetComponent<NpcControl>().CollideWheelRight();
						np_5 = NPC5state.doingbehavied;
						if(!seconedBehavior){
							seconedBehavior = true;
						}
					} else {
						np_5 = NPC5state.hitcd;
					}
				} else {
					np_5 = NPC5state.hitcd;
				}
			} else {
				np_5 = NPC5state.hitcd;
			}
		}
	}

	void detector_leftandright ()
	{
	}

	void hitCD ()
	{
		// After the first ram, the cooldown also pulls the car toward the player's lane, using the
		// same rules as detector.
		if (seconedBehavior) {
			if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID && gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1 ) {
				gameObject.GetComponent<NpcControl>().CollideWheelLeft();
			}
			if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID && StaticInfo.brain.carContorl.wheelID- gameObject.GetComponent<NpcControl>().wheelID >1 ) {
				gameObject.GetComponent<NpcControl>().CollideWheelRight ();
			}
			if (gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID ) {
				int v = Random.Range(1,3);
				if(v ==1)
					gameObject.GetComponent<NpcControl>().CollideWheelLeft();
				else
					gameObject.GetComponent<NpcControl>().CollideWheelRight();
			}
		}
		// The cooldown counts only while fellowPlayer is not correcting speed, and any slow or
		// accelerate frame restarts it. A ram attempt therefore needs hitCD_setting_Time (3)
		// seconds of steady pacing.
		if (spn == speedchangenow.idle) {
			hitCD_Time +=Time.deltaTime;
		} else {
			hitCD_Time = 0;
		}
		if (hitCD_Time >= hitCD_setting_Time) {
			np_5 = NPC5state.impact_LeftandRtightl;
			hitCD_Time = 0;
		}
		fellowPlayer();
	}
	public void fellowPlayer(){
		
		// Only from idle: a car more than 10 units ahead drops maxSpeed to (1 - speed_change), 0.6
		// of the player's top speed by default, and enters slow. A car more than 10 units behind
		// gets 1.4 and enters accelerate.
		if(gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle){
			if(gameObject.GetComponent<NpcControl>().transform.position.z -StaticInfo.brain.carContorl.transform.position.z >10){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*(1-speed_change);
				if(spn != speedchangenow.slow)
				spn = speedchangenow.slow;
			}
			
		}
		if(gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle){
			if(StaticInfo.brain.carContorl.transform.position.z -gameObject.GetComponent<NpcControl>().transform.position.z >10){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*(1+speed_change);
				if(spn != speedchangenow.accelerate)
				spn = speedchangenow.accelerate;
			}
		}
		// A correction ends when the car crosses the player's z; speed is snapped to the player's
		// top speed and spn returns to idle.
		if( spn ==speedchangenow.slow){
			if(gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z){
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
				spn = speedchangenow.idle;
			}
		} if( spn ==speedchangenow.accelerate){
			if(gameObject.GetComponent<NpcControl>().transform.position.z >= StaticInfo.brain.carContorl.transform.position.z){
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.maxSpeed;
				spn = speedchangenow.idle;
			}
		} if( spn ==speedchangenow.idle){
			// In idle, maxSpeed is set 0.01 above or below the player's top speed when the car is
			// more than 2.5 behind or ahead; within 2.5 it keeps its last value.
			if(StaticInfo.brain.carContorl.transform.position.z-gameObject.GetComponent<NpcControl>().transform.position.z >2.5f){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed+0.01f;
				
			}
			if(gameObject.GetComponent<NpcControl>().transform.position.z-StaticInfo.brain.carContorl.transform.position.z >2.5f){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed-0.01f;
				
			}
			// This check runs after the nudges above, so on the frame it fires its 0.05 cut is the
			// value that stays.
			if(gameObject.GetComponent<NpcControl>().speed >= StaticInfo.brain.carContorl.maxSpeed&&changfb == 0){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed-0.05f;
				changfb = 1;
			}
		}
		
	}
}
