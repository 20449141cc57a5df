/*
 * Runs an attacking NPC car as a per-frame state machine held in sa. It takes its speeds from
 * StaticInfo.brain.carContorl and acts through the NpcControl on the same object. Update applies
 * the spawn profile for birthpoint 1 or 2 and calls detector, which closes in, opens fire through
 * each npcAttack entry and, via attackCD, fires a second volley and marks the car finished. After
 * that, profile 1 cycles through holding, a hitCD cooldown paced by fellowPlayer, a ram roll in
 * impactcart and a doingbehavied wait; profile 2 goes to stop at a higher top speed. liftTimemath
 * ends the run after Time_Lift_setting seconds.
 */
using UnityEngine;

public class NPC_6_AI_Attack : MonoBehaviour {
	/// <summary>
	/// Set on the first successful ram; hitCD then also steers the car toward the player's lane.
	/// </summary>
	private bool seconedBehavior = false;
	/// <summary>
	/// 1 or 2 picks the spawn profile and which branches of detector and hitCD run. It becomes 0
	/// when the lifetime ends, and then Update stops calling detector.
	/// </summary>
	public int birthpoint = 0;
	public enum state_attack
	{
		idle=0,attack, moving,stop,impactcart,holding,doingbehavied
	};
	
	public enum speedchangenow
	{
		slow,accelerate,idle
	};
	public state_attack sa;
	/// <summary>
	/// Set to 1 by attackCD after the second volley; from then on Update destroys the car once it
	/// is distance_player from the player.
	/// </summary>
	int isfinish = 0;
	public float speed_front = 0.6f;
	public float speed_buttom = 1.4f;
	public float distance_front = 20;
	public float speed_change = 0.4f;
	/// <summary>
	/// Ram chance in percent: a roll in 0..99 rams when it is at least 100 - hitRate, so the
	/// default of 100 rams on every roll and 0 never rams.
	/// </summary>
	public double hitRate = 100;
	public speedchangenow spn;
	int changfb = 0;
	/// <summary>
	/// Makes the spawn speed apply only on the first Update.
	/// </summary>
	bool setting = true;
	public float distance_player = 300;
	public double hitCD_Time =0;
	public float waitTime = 0;
	public float waitTime_setting = 1f;
	/// <summary>
	/// Limits the opening volley in detector to a single one.
	/// </summary>
	bool fire = true;
	public float attackCDTime = 0;
	public float attackCDTime_setting = 5;
	public double hitCD_setting_Time = 3;
	public double Time_Lift = 0;
	public double Time_Lift_setting = 40;
	public float h_cd = 0;
	public float h_ssetting = 1;
	// Use this for initialization
	void Start () {
		sa = state_attack.idle;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Paused frames advance no timer.
		if (StaticInfo.IsPauseGame) {
			return;
		}
		// When the lifetime ends, the car stops and its maxSpeed drops to speed_change (0.4) of
		// the player's current speed; profile 1 also has speed set directly. birthpoint is
		// cleared, so this block runs once and detector is no longer called.
		if (Time_Lift >= Time_Lift_setting) {
			if(birthpoint == 1){
				sa = state_attack.stop;
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed*speed_change;
				gameObject.GetComponent<NpcControl>().speed = gameObject.GetComponent<NpcControl>().maxSpeed;
			}
			if(birthpoint == 2){
				sa = state_attack.stop;
				birthpoint = 0;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.speed*speed_change;
			}

			
		} 
		
		// A finished car is removed once it is distance_player behind; the next block handles the
		// same distance ahead.
		if( isfinish == 1 ){
			if( gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z){
				if( StaticInfo.brain.carContorl.transform.position.z -gameObject.GetComponent<NpcControl>().transform.position.z >= distance_player){
					Destroy(gameObject);
				}
			}
		}
		if( isfinish == 1 ){
			if( gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z){
				if( gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z>= distance_player ){
					Destroy(gameObject);
				}
			}
		}
		// Profile 1 starts at speed_front (0.6) of the player's top speed with equal acceleration;
		// profile 2 starts at speed_buttom (1.4) with three times the acceleration.
		if (birthpoint == 1) {
			if(setting){
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*speed_front;
				setting = false;
			}
			detector(distance_front);
		} else if (birthpoint == 2) {
			if(setting){
				gameObject.GetComponent<NpcControl>().acceleration = StaticInfo.brain.carContorl.acceleration *3;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*speed_buttom;
				setting = false;
			}
			detector(distance_front);
		}
			// After a ram the car waits waitTime_setting seconds, then returns to moving, and
			// detector checks for holding again on the next frame.
			if (sa == state_attack.doingbehavied) {
				
				if (waitTime < waitTime_setting) {
					waitTime+=Time.deltaTime;
				} else {
					sa = state_attack.moving;
					waitTime = 0;
				}
			}
		liftTimemath ();
	}

	void detector (float distance)
	{
		
		// Profile 1 approach: while idle and at least distance_front (20) ahead, the car moves one
		// lane toward the player each frame; in the same lane it simply keeps driving.
		if (gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z ) {
			if( gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z>=  distance_front && sa == state_attack.idle && birthpoint == 1 ) {
				if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID) {
					gameObject.GetComponent<NpcControl> ().CollideWheelLeft ();
				} else if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID) {
					gameObject.GetComponent<NpcControl> ().CollideWheelRight ();
				} else if (gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID) {
				}
			} 
		} if( gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z <= distance_front && sa == state_attack.idle && birthpoint == 1) {
				// This test is not nested inside the ahead check. An idle profile 1 car at most 20
				// ahead, or anywhere behind, starts the attack; at exactly 20 it both steers and
				// attacks in the same call.
				sa = state_attack.attack;
		}
		if (gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z ) {
			// Profile 2 approach: while idle and more than 20 behind, the car moves one lane
			// toward the player and attacks only after reaching the player's lane. None of this
			// runs once the car is 20 or less behind.
			if( StaticInfo.brain.carContorl.transform.position.z- gameObject.GetComponent<NpcControl>().transform.position.z> distance_front && sa == state_attack.idle && birthpoint == 2 ) {
				if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID) {
					gameObject.GetComponent<NpcControl> ().CollideWheelLeft ();
				} else if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID) {
					gameObject.GetComponent<NpcControl> ().CollideWheelRight ();
				} else if (gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID) {
					sa = state_attack.attack;
				}
			}
		} 
		if (sa == state_attack.attack) {
				// The opening volley calls OpenFire on each npcAttack entry once. While attackCD
				// counts, speed is then matched to the player's current speed every frame.
				if(fire){
				for(int i =0;i<GetComponent<NpcControl>().npcAttack.Count;i++)
						GetComponent<NpcControl>().npcAttack[i].OpenFire();
					fire = false;
				}
			gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.speed ;
			attackCD();
		} 
		// holding is handed to hitCD. For profile 2 that sets impactcart, which the next check
		// turns into stop within the same call.
		if (sa == state_attack.holding) {
				
				hitCD ();
		} if (sa == state_attack.impactcart) {
			
			// A ram is tried only within 2.5 units in front of the player, but the last test
			// accepts any position ahead. In the same lane the car goes back to moving, as after
			// a missed roll.
			if(birthpoint == 1){
				if( gameObject.GetComponent<NpcControl>().transform.position.z == StaticInfo.brain.carContorl.transform.position.z
					|| gameObject.GetComponent<NpcControl>().transform.position.z - StaticInfo.brain.carContorl.transform.position.z <= 2.5f
					||  StaticInfo.brain.carContorl.transform.position.z - gameObject.GetComponent<NpcControl>().transform.position.z <= 2.5f){
					// vv is the 0..99 roll for the hitRate test.
					int vv = Random.Range(0,100);
			if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID) {
						if(vv >= 100-hitRate) {
							gameObject.GetComponent<NpcControl>().CollideWheelLeft();
							// The guard covers only the state change, and birthpoint is 1 inside
							// this block, so each hit changes both the state and seconedBehavior.
							if(birthpoint == 1)
								sa = state_attack.doingbehavied;
								if(!seconedBehavior){
									seconedBehavior = true;	
								}
						} else {
							sa = state_attack.moving;
						}
					} else if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID) {
						if(vv >= 100-hitRate){
							// Here the guard covers the lane change instead, and it always holds
							// inside this block.
							if(birthpoint == 1)
								gameObject.GetComponent<NpcControl>().CollideWheelRight();
							sa = state_attack.doingbehavied;
							if(!seconedBehavior){
								seconedBehavior = true;	
							}
						} else {
							sa = state_attack.moving;
						}
					} else {
						sa = state_attack.moving;
					}
				} else {
					sa = state_attack.moving;
				}
			} if(birthpoint == 2){
				// Profile 2 ends here in stop, at (1 + speed_change) of the player's top speed
				// (1.4 by default), so it pulls ahead. In stop, liftTimemath adds no more time, so
				// this car leaves only through the distance_player check.
				sa = state_attack.stop;
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*(1+speed_change);
			}
		}

		if (birthpoint == 1 && sa == state_attack.moving) {
			// Profile 1 holds at the player's current speed once it is no more than 2 units ahead,
			// or any amount behind. Until then it steers with the lane rules used in hitCD; for
			// example, a wheelID 3 above the player's calls CollideWheelLeft.
			if (gameObject.GetComponent<NpcControl>().transform.position.z <= StaticInfo.brain.carContorl.transform.position.z+2) {
				sa = state_attack.holding;
				gameObject.GetComponent<NpcControl>().speed = StaticInfo.brain.carContorl.speed;
			}
			if (gameObject.GetComponent<NpcControl>().wheelID > StaticInfo.brain.carContorl.wheelID && gameObject.GetComponent<NpcControl>().wheelID - StaticInfo.brain.carContorl.wheelID > 1) {
				
				gameObject.GetComponent<NpcControl>().CollideWheelLeft();
			}
			if (gameObject.GetComponent<NpcControl>().wheelID < StaticInfo.brain.carContorl.wheelID  && StaticInfo.brain.carContorl.wheelID- gameObject.GetComponent<NpcControl>().wheelID >1 ) {
				
				gameObject.GetComponent<NpcControl>().CollideWheelRight ();
			}
			if (gameObject.GetComponent<NpcControl>().wheelID == StaticInfo.brain.carContorl.wheelID) {
				// Range(1,3) yields 1 or 2, an even pick between left and right.
				int v = Random.Range(1,3);
				if(v ==1)
					gameObject.GetComponent<NpcControl>().CollideWheelLeft();
				else
					gameObject.GetComponent<NpcControl>().CollideWheelRight();
			}
		} if (birthpoint == 2 && sa == state_attack.moving) {
			// Profile 2 passes straight through moving into holding.
			sa = state_attack.holding;

		}
		
	}

	void attackCD ()
	{
		// Counts up to attackCDTime_setting (5 s by default). It then fires every npcAttack entry
		// again, resets the timer, drops maxSpeed to (1 - speed_change), 0.6 of the player's top
		// speed, returns to moving and marks the car finished.
		if (attackCDTime < attackCDTime_setting) {
			attackCDTime+=Time.deltaTime;
		} else {
			for(int i =0;i<GetComponent<NpcControl>().npcAttack.Count;i++)
				GetComponent<NpcControl>().npcAttack[i].OpenFire();
			attackCDTime = 0;
			sa = state_attack.moving;
			gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed  *(1 - speed_change);
			isfinish = 1;
		}
	}
	public void fellowPlayer(){
		
		// Pacing, reached from hitCD for profile 1. An idle car more than 5 units ahead gets
		// maxSpeed at 0.6 of the player's top speed and enters slow; more than 5 behind gets 1.4
		// and enters accelerate.
		if(gameObject.GetComponent<NpcControl>().transform.position.z > StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle){
			if(gameObject.GetComponent<NpcControl>().transform.position.z -StaticInfo.brain.carContorl.transform.position.z >5){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*(1-speed_change);
				spn = speedchangenow.slow;
			}
			
		}
		if(gameObject.GetComponent<NpcControl>().transform.position.z < StaticInfo.brain.carContorl.transform.position.z && spn == speedchangenow.idle){
			if(StaticInfo.brain.carContorl.transform.position.z -gameObject.GetComponent<NpcControl>().transform.position.z >5){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed*(1+speed_change);
				spn = speedchangenow.accelerate;
			}
		}
		if( spn ==speedchangenow.slow){
			// A correction ends when the car crosses the player's z; speed is snapped to the
			// player's top speed and spn returns to idle.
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
			// In idle, the cap is nudged 0.01 toward closing any gap over 2.5 units.
			if(StaticInfo.brain.carContorl.transform.position.z-gameObject.GetComponent<NpcControl>().transform.position.z >2.5f){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed+0.01f;
				
			}
			if(gameObject.GetComponent<NpcControl>().transform.position.z-StaticInfo.brain.carContorl.transform.position.z >2.5f){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed-0.01f;
				
			}
			// One-time trim to 0.05 below the player's top speed, tracked by changfb; it runs
			// after the nudges, so its value wins on that frame.
			if(gameObject.GetComponent<NpcControl>().speed >= StaticInfo.brain.carContorl.maxSpeed&&changfb == 0){
				gameObject.GetComponent<NpcControl>().maxSpeed = StaticInfo.brain.carContorl.maxSpeed-0.05f;
				changfb = 1;
			}
		}
		
	}
	

	void hitCD ()
	{
		// Profile 1 cooldown: once the car has rammed, it steers toward the player's lane.
		// hitCD_Time grows on every holding frame whatever fellowPlayer is doing, and after
		// hitCD_setting_Time (3) seconds the car moves to impactcart.
		if (birthpoint == 1) {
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
						hitCD_Time +=Time.deltaTime;
					if (hitCD_Time >= hitCD_setting_Time) {
						sa = state_attack.impactcart;
						hitCD_Time = 0;
					}
					fellowPlayer();
		} if(birthpoint == 2) {
			// Profile 2 has no cooldown and goes straight to the ram state.
			sa = state_attack.impactcart;
			
		}

	}

	void liftTimemath ()
	{
		// Time is added while Time_Lift is at most the setting and the car is not stopped. Once
		// past the setting, sa becomes stop, and a stopped car adds no more time.
		if (Time_Lift <= Time_Lift_setting && sa != state_attack.stop ) {
			Time_Lift+=Time.deltaTime;
		} else {
			sa = state_attack.stop;
		}
	}

	void holidingCD ()
	{
		// Counts h_cd up to h_ssetting seconds, then returns to moving and resets the timer.
		h_cd += Time.deltaTime;
		if (h_cd >= h_ssetting) {
			sa = state_attack.moving;
			h_cd = 0;
			
		}
	}
}
