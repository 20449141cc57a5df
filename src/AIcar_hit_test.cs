/*
 * Drives one NPC car's attack behaviour each frame through two state values. turnon_state picks
 * what to do: Random turns into CD or Hit with equal odds, CD waits a little over 3 seconds and
 * then returns to Random, Hit chooses a target with Hit_GameObject, and Hide runs when the car
 * falls more than 8 units behind brain.carLists[0]. npcCar then steers the car one lane at a time
 * toward the target's lane through NpcControl. This lasts until the lanes match or 3 seconds pass.
 * Any frame where NpcControl.isOnlyOneCol is false cancels the attack and forces CD.
 */
using UnityEngine;
using System.Collections.Generic;

public class AICAR_hit_test : MonoBehaviour
{
	/// <summary>
	/// Must carry an NpcControl; its wheelID, isOnlyOneCol and continuousPressWheel are read and
	/// written every frame.
	/// </summary>
	public GameObject CarSelf;
	/// <summary>
	/// Update and overtack read carLists[0] without a count check, so the list is expected to be
	/// non-empty.
	/// </summary>
	public Brain  brain;

	/// <summary>
	/// Seconds spent in CD; reset to 0 once it passes 3.
	/// </summary>
	private float checkCar_CD = 0;
	/// <summary>
	/// Scratch list that Hit_GameObject fills with candidates and clears after a pick.
	/// </summary>
	private List<GameObject> accord;
	public Npcstate npcCar;
	public int hit_rate=50;


	//NPC有几种状态：攀车碰撞 或者动态阻挡某一个车
	public enum Npcstate
	{
		Lefthit,
		righthit,
		hit ,
		stop
	}
	public enum turnon
	{
		Hit,
		Random,
		CD,
		Hide,
		stop
	}
	public turnon turnon_state;
	private int random_Num;
	public GameObject target_Car;
	/// <summary>
	/// Lane (wheelID) that Lefthit/righthit steering stops at.
	/// </summary>
	private int distance_wheel=0;
	/// <summary>
	/// Seconds since a target was picked; side steering gives up after 3.
	/// </summary>
	private float hit_time=0;
	public int Front_distance=20;
    public bool a = false;
	void Start()
	{
		// Copies isOnlyOneCol once at start; later changes are not mirrored.
		a = CarSelf.GetComponent<NpcControl>().isOnlyOneCol;
		accord = new List<GameObject> ();
		turnon_state = turnon.Random;
		 npcCar=Npcstate.stop;
	}
	void Update()
	{

		// Runs before the other states, so falling behind overrides them that frame: leader z=20,
		// self z=10 gives 10 > 8, so Hide.
		if(CarSelf.gameObject.transform.position.z<brain.carLists[0].gameObject.transform.position.z)
		{
			if(brain.carLists[0].gameObject.transform.position.z-CarSelf.gameObject.transform.position.z>8)
			{
				turnon_state=turnon.Hide;
			}
		
		}
		if(turnon_state==turnon.Random)
		{
			// Integer Random.Range excludes the max, so 0..99, and values below 50 give CD half
			// the time.
			random_Num=Random.Range(0,100);
			if(random_Num<50)
			{
				turnon_state=turnon.CD;
			}
			else
			{
				turnon_state=turnon.Hit;
			}
		}

		if(turnon_state==turnon.CD)
		{
			AI_HITCD();
			if(checkCar_CD>3)
			{
				turnon_state=turnon.Random;
				checkCar_CD = 0;
			}
		}
		if(turnon_state==turnon.Hide)
		{
			overtack();
			dodege_Car();
		}
		//找出目标车撞击
		if(turnon_state==turnon.Hit)
		{
			target_Car=Hit_GameObject();
			hit_time=0;
			// No candidate means wait in CD; the return skips the rest of the frame.
			if(target_Car==null)
			{
				turnon_state=turnon.CD;
				return;
			}
		//对其它用户选择的
			if(target_Car.GetComponent<NpcControl>()!=null)
			{
				NpcControl nc=target_Car.GetComponent<NpcControl>();
				// Same lane sets hit, which the block after the isOnlyOneCol check turns straight
				// back into stop and CD in this same frame.
				if(nc.wheelID==CarSelf.GetComponent<NpcControl>().wheelID ){
					npcCar=Npcstate.hit;
					turnon_state=turnon.stop;
				}
				else if(nc.wheelID>CarSelf.GetComponent<NpcControl>().wheelID )
				{
					Debug.Log("右边撞击");
					npcCar=Npcstate.righthit;
					distance_wheel=nc.wheelID;
					turnon_state=turnon.stop;
				}
				else if(nc.wheelID<CarSelf.GetComponent<NpcControl>().wheelID )
				{
					Debug.Log("左边撞击");
					npcCar=Npcstate.Lefthit;
					if(nc.wheelID==0)
					{
						distance_wheel=0;
					}
					else
					{
						distance_wheel=nc.wheelID;
					}

					turnon_state=turnon.stop;
				}
			}
		//对玩家车的判断
			else
			{
				CarControl cc =target_Car.GetComponent<CarControl>();
				if(cc.wheelID==CarSelf.GetComponent<NpcControl>().wheelID )
				{
					Debug.Log("直线撞击");
					npcCar=Npcstate.hit;
					turnon_state=turnon.stop;
				}
				else if(cc.wheelID>CarSelf.GetComponent<NpcControl>().wheelID )
				{
					npcCar=Npcstate.righthit;
					distance_wheel=cc.wheelID;
					turnon_state=turnon.stop;
				}
				else if(cc.wheelID<CarSelf.GetComponent<NpcControl>().wheelID )
				{
					npcCar=Npcstate.Lefthit;
					if(cc.wheelID==0)
					{
						distance_wheel=0;
					}
					else
					{
						distance_wheel=cc.wheelID;
					}
					
					turnon_state=turnon.stop;
				}
			}
		}


		// 只有只剩下一个的时候 才切换状态
		if(!CarSelf.GetComponent<NpcControl>().isOnlyOneCol)
		{
			
			npcCar=Npcstate.stop;
			CarSelf.GetComponent<NpcControl>().continuousPressWheel=false;
			turnon_state=turnon.CD;
			target_Car=null;

			// Cleared so the next Hide calls OpenAcceleration again.
			varOpenAc=false;
			if(!turn)
			{

				turn=true;
			}
			
		}
		else
		{
			if(turn)
			{
				turnon_state=turnon.CD;
				turn =false;
				varOpenAc=false;
			}
		}
	
		//撞击结束后
		if(npcCar==Npcstate.hit)
		{
		
			npcCar=Npcstate.stop;
			turnon_state=turnon.CD;
		}

		// 左撞击
		if(npcCar==Npcstate.Lefthit)
		{
			// Timeout: after 3 seconds steering stops even if the lane was not reached.
			hit_time+=Time.deltaTime;
			if(hit_time>3)
			{
				npcCar=Npcstate.stop;
				turnon_state=turnon.CD;
				CarSelf.GetComponent<NpcControl>().continuousPressWheel=false;
				target_Car=null;
				return;
				
			}
	       // Target lane reached, so steering ends and the car returns to CD.
	       if(CarSelf.GetComponent<NpcControl>().wheelID==distance_wheel)
			{
			
				npcCar=Npcstate.stop;
				turnon_state=turnon.CD;
				CarSelf.GetComponent<NpcControl>().continuousPressWheel=false;
				target_Car=null;
			    return;
			}
			// Called every frame until the lane matches or the timer runs out.
			CarSelf.GetComponent<NpcControl>().ControlWheelLeft();
		}

	// 右撞击
		if(npcCar==Npcstate.righthit)
		{
			hit_time+=Time.deltaTime;
			if(hit_time>3)
			{
				npcCar=Npcstate.stop;
				turnon_state=turnon.CD;
				CarSelf.GetComponent<NpcControl>().continuousPressWheel=false;
				target_Car=null;
				return;

			}
			if(CarSelf.GetComponent<NpcControl>().wheelID==distance_wheel)
			{
				
				npcCar=Npcstate.stop;
				turnon_state=turnon.CD;
				CarSelf.GetComponent<NpcControl>().continuousPressWheel=false;
				target_Car=null;
				return;
			}
			CarSelf.GetComponent<NpcControl>().ControlWheelRight();
		}

	}

//CD 状态
	private void AI_HITCD()
	{
		checkCar_CD +=Time.deltaTime;
	}
	//选择撞击对象
	public GameObject Hit_GameObject()
	{
		if(brain.carLists.Count==0)
		{
			return null;
		}
		foreach(CarControl go in brain.carLists)
		{
					if(go.gameObject.transform.position.z-CarSelf.transform.position.z<=20f)
					{


						if(go.gameObject.transform.position.z-CarSelf.transform.position.z>=0)
						{
							NpcControl n = CarSelf.GetComponent<NpcControl>();
							if(go!=n)
							{
								if(go.wheelID==n.wheelID)
								{
									accord.Add(go.gameObject);
								}
								else if(go.wheelID>n.wheelID)
								{
									if(go.wheelID-n.wheelID==1)
									{
										accord.Add(go.gameObject);
									}
								}
								else if(go.wheelID<n.wheelID)
								{
									if(n.wheelID-go.wheelID==1)
									{
										accord.Add(go.gameObject);
									}
								}
							}
							else
							{
								if(go.wheelID>n.wheelID)
								{
									if(go.wheelID-n.wheelID>=1)
									{
										accord.Add(go.gameObject);
									}
								}
								else if(go.wheelID<n.wheelID)
								{
									if(n.wheelID-go.wheelID>=1)
									{
										accord.Add(go.gameObject);
									}
								}
							}
							// An ahead car is done here; a car more than 20 ahead falls to the
							// behind test and fails its >= 0 check.
							continue;
						}
						}
						
						//在NPC车后面的时候
						if(CarSelf.transform.position.z-go.gameObject.transform.position.z<=5f)
						{
							if(CarSelf.transform.position.z-go.gameObject.transform.position.z>=0)
							{
							NpcControl n = CarSelf.GetComponent<NpcControl>();
							
							 if(go.wheelID>n.wheelID)
							{
								if(go.wheelID-n.wheelID>=1)
								{
									accord.Add(go.gameObject);
								}
								}
							else if(go.wheelID<n.wheelID)
							{
								if(n.wheelID-go.wheelID>=1)
								{
									accord.Add(go.gameObject);
								}
								}

						}
						}
						

			
		}
		// Max-exclusive Range gives an index in 0..Count-1 whenever Count > 0.
		int index= Random.Range(0,accord.Count);
		if(accord.Count==0)
		{return null;}
		GameObject g= accord[index];
		// Cleared after the pick so the next call starts with no candidates left over.
		accord.Clear();


		return g;
		
	}

     /// <summary>
     /// For each other car 0 to 20 units ahead in our lane, steers away: lane 0 goes right, lane 4
     /// goes left, and middle lanes pick at random.
     /// </summary>
     public void dodege_Car()
	{
        
		foreach(CarControl go in brain.carLists)
		{
			
			
			if(go.gameObject.transform.position.z-CarSelf.transform.position.z<=20f)
			{
				if(go.gameObject.transform.position.z-CarSelf.transform.position.z>=0)
				{
				NpcControl n = CarSelf.GetComponent<NpcControl>();
				if(go.gameObject!=CarSelf && go.wheelID==n.wheelID)
				{
				if(n.wheelID==0)
					{
						 n.GetComponent<NpcControl>().ControlWheelRight();
					}
					else if(n.wheelID==4)
					{
						n.GetComponent<NpcControl>().ControlWheelLeft();
					}
					else
					{
						// Range(1,3) yields 1 or 2.
						int index = Random.Range(1,3);
						if(index==1)
						{
							n.GetComponent<NpcControl>().ControlWheelLeft();
                            // Update's isOnlyOneCol check runs later in the same frame, so setting
                            // it false there moves Hide to CD.
                            CarSelf.GetComponent<NpcControl>().isOnlyOneCol = false;
						}
						else
						{
							n.GetComponent<NpcControl>().ControlWheelRight();
                            CarSelf.GetComponent<NpcControl>().isOnlyOneCol = false;
						}


					}
				}

			}
			}
			

		}
	}
	/// <summary>
	/// Turns acceleration on once per Hide episode, guarded by varOpenAc. Once the car is more than
	/// 20 units ahead of carLists[0] it returns to CD and clears the guard.
	/// </summary>
	public void overtack()
	{
		if(!varOpenAc)
		{
			nc = CarSelf.GetComponent<NpcControl>();
			nc.OpenAcceleration();
			varOpenAc = true;
		}
        if (CarSelf.gameObject.transform.position.z > brain.carLists[0].gameObject.transform.position.z)
        {
            if (CarSelf.gameObject.transform.position.z - brain.carLists[0].gameObject.transform.position.z > 20)
            {
                Debug.Log("慢" + speed_num);
                turnon_state = turnon.CD;
                varOpenAc = false;
              

            }
            
        }
        
		
	}
	/// <summary>
	/// Set while isOnlyOneCol is false; it makes the first frame after the flag clears reset to CD
	/// once.
	/// </summary>
	bool turn = false;
	/// <summary>
	/// True once OpenAcceleration has been called in the current Hide episode.
	/// </summary>
	bool varOpenAc = false;
	private NpcControl nc;
	private float speed_num;


}
