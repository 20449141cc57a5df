/*
 * Drives a boss car's skill choice and timing. Start fills a 100-slot table of weighted skill ids
 * and shuffles it into skillrateList, which randomNum later draws from. Update stops early while
 * the game is paused or while the BossControl component on the same object has stopped firing or
 * disabled its AI. When the boss is Idel and its current fire has finished, it advances the shared
 * ALL_Attck timer. Separate frame-based countdowns re-enable the laser skill and trigger lane
 * changes through BossControl.
 */
using UnityEngine;
using System.Collections;

public class NPC_BOSS : MonoBehaviour 
{
	/// <summary>
	/// Filled by initSkillRate; the number of slots holding an id sets that skill's weight in the
	/// draw.
	/// </summary>
	private int[] skill_num;	
	/// <summary>
	/// Ids 1 to 5 are the entries copied into the table; id 0 marks slots not claimed by any count.
	/// </summary>
	private int[] Skill = new int[5] {1, 2, 3, 4, 5}; // 0.Idel; 1.laser; 2.missile 3.firerod 4.landmin 5.impact
	/// <summary>
	/// Per-skill slot counts; with all five at 20 they add up to exactly 100, so every slot holds a
	/// skill id.
	/// </summary>
	private int skill_one = 20; 
	private int skill_two = 20;
	private int skill_three = 20;
	private int skill_four = 20;
	private int skill_five = 20;

	public enum staticBoss
	{
		Idel,
		laser,
		missile,
		fireRoad,
		landmine,
		impact,
        holding
	}
	private int skill_n;
	
	public float ALL_Attck;		            // 技能時間
    public float changRoadCD_setting = 10;	// 技能換道時間
	public float changRoadCD;

	public float laserCD_setting = 5;		// 射線時間
	public float laserCD;
	
	public float attackCar_CD_setting = 5;	// 攻車時間

	/// <summary>
	/// While false, randomNum redraws until it gets an id other than 1; bossLiser_CD sets it back
	/// to true.
	/// </summary>
	private bool laserturnOn = true;		// 防止雷射塞車
	public staticBoss s_boss;
	
	ArrayList arraylist;	
	ArrayList skillrateList;

    /************
     * 攻車給值
     * ***********/
    public float ALL_AttckCD_setting
    {
        get;
        set;
    }

    public float attackCar_CD;	

	// Use this for initialization
	void Start () 
	{
		// This must run before randomMyNum, because randomMyNum reads skill_num.Length and copies
		// every slot.
		initSkillRate();
		s_boss = staticBoss.Idel;
		randomMyNum();
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (StaticInfo.IsPauseGame) return;
		if (gameObject.GetComponent<BossControl>().isStopFire) return;
		if (gameObject.GetComponent<BossControl>().isOpenAI == false) return;
		// 攻車檢查
		if (gameObject.GetComponent<BossControl>().IsFinishFire() == true)
			 NPCAttackCar_CD();
		
		// ALL_Attck only advances while no skill is active and BossControl reports its fire as
		// finished.
		if (s_boss == staticBoss.Idel && gameObject.GetComponent<BossControl>().IsFinishFire() == true)
		{
			bossbehavior_AllCD();
		}
	}
	
	private void bossbehavior_AllCD()
	{
		// The shared attack timer pauses while the player car is dead and stops
		// once it reaches ALL_AttckCD_setting.
		if(StaticInfo.brain.carContorl.carStatus.curStatus != (int)CarStatus.status.Die && ALL_Attck < ALL_AttckCD_setting)
		{
			ALL_Attck += Time.deltaTime;
		}
		else
		{
		}
	}
	
	
	/// <summary>
	/// laserCD grows by frame time until it reaches laserCD_setting, then resets to 0 and re-allows
	/// the laser; with the default of 5 this takes about five seconds.
	/// </summary>
	private void bossLiser_CD()
	{
		if(laserCD<laserCD_setting)
		{
			laserCD += Time.deltaTime;
		}
		else
		{
			laserturnOn = true;
			laserCD = 0;
		}
	}

    // 換道系統
    private void changeRoad_CD()
    {
        // Same countdown pattern as the laser timer: on expiry the counter resets and one
        // lane-change attempt is made.
        if (changRoadCD < changRoadCD_setting)
        {
            changRoadCD += Time.deltaTime;
        }
        else
        {
            changRoadCD = 0;
            bossChageRoad();
        }
    }
	
	//判斷換道
    private void bossChageRoad()
    {
		if(!gameObject.GetComponent<BossControl>().IsFinishFire()) return;
        // Random.Range with int bounds excludes the upper bound, so pd is 1 or 2. On pd 1, wheel 0
        // moves right and any other lane moves left; on pd 2, wheel 2 moves left and any other
        // lane moves right, so lanes 0 and 2 always turn inward.
        int pd = Random.Range(1, 3);
        if (pd == 1)
        {
            if (gameObject.GetComponent<BossControl>().wheelID == 0)
            {
                gameObject.GetComponent<BossControl>().CollideWheelRight();
            }
            else
            {
                gameObject.GetComponent<BossControl>().CollideWheelLeft();
            }
        }
        else if (pd == 2)
        {
            if (gameObject.GetComponent<BossControl>().wheelID == 2)
            {
                gameObject.GetComponent<BossControl>().CollideWheelLeft();
            }
            else
            {
                gameObject.GetComponent<BossControl>().CollideWheelRight();
            }
        }
    }
	
	private void revertRoad()
	{
        // Steers one lane toward wheelID 2: lower ids move right, higher ids move left, and lane 2
        // does nothing.
        if (gameObject.GetComponent<BossControl>().wheelID < 2)
        {
            gameObject.GetComponent<BossControl>().CollideWheelRight();
        }
        else if (gameObject.GetComponent<BossControl>().wheelID > 2)
        {
            gameObject.GetComponent<BossControl>().CollideWheelLeft();
        }
	}
	
	/// <summary>
	/// Both lists are created once and cleared on each call, so repeated calls reuse the same
	/// objects.
	/// </summary>
	private void randomMyNum()
	{
		if(arraylist == null)
		{
			arraylist = new ArrayList();
		}
		
		if(skillrateList == null)
		{
			skillrateList = new ArrayList();
		}
		
		skillrateList.Clear();
		arraylist.Clear();
				
		for (int g = 0; g < skill_num.Length; g++) // 生成number的記數
			arraylist.Add (skill_num[g]);
		for (int h = 0; h < skill_num.Length; h++) 
		{
			// Each pass picks one of the entries still left in arraylist and moves it to
			// skillrateList, giving a shuffle of all 100 ids; e.g. the first pick is from 100
			// entries, the second from 99.
			int m = Random.Range (0, skill_num.Length - h);
			skillrateList.Add (arraylist[m]); //將隨機生成的出來
			arraylist.RemoveAt(m);
		}
	}
	
	private int randomNum()
	{
		int ran_numdata = 0;
		// When the laser is blocked, the loop keeps drawing until the value is not 1, so it ends
		// only once a non-laser id comes up.
		if(laserturnOn == false)
		{
			ran_numdata = (int)skillrateList[Random.Range(0, skillrateList.Count-1)];
			while(ran_numdata == 1)
			{
				ran_numdata = (int)skillrateList[Random.Range(0, skillrateList.Count-1)];
			}
			return ran_numdata;
		}
		else
		{
			return (int)skillrateList[Random.Range(0, skillrateList.Count-1)];
		}
	}
	
	void initSkillRate()
	{
		// Ids are written in consecutive ranges: slots 0 to 19 get 1, 20 to 39 get 2, and so on up
		// to 80 to 99 getting 5.
		skill_num = new int[100];
		for (int i = 0 ; i < skill_one; i++)
			skill_num[i] = Skill[0];
		for (int j = skill_one; j < skill_one + skill_two; j++)
			skill_num[j] = Skill[1];
		for (int k = skill_one + skill_two; k < skill_one + skill_two + skill_three; k++) 
			skill_num[k] = Skill[2];
		for (int l = skill_one + skill_two + skill_three; l < skill_one + skill_two + skill_three + skill_four; l++) 
			skill_num[l] = Skill[3];
		for (int q = skill_one + skill_two + skill_three + skill_four; q < skill_one + skill_two + skill_three + skill_four + skill_five; q++) 
			skill_num[q] = Skill[4];	
		// With the default counts the sum is exactly 100, so this branch does not run.
		if (skill_one + skill_two + skill_three + skill_four + skill_five != 100)
		{
			for (int w = 100 - (skill_one + skill_two + skill_three + skill_four + skill_five); w < 100; w++) 
				skill_num[w] = 0;
		}	
	}

	/********************
	 * 
	 * 
	 * 攻車囉
	 * 
	 * ******************/
	private void NPCAttackCar_CD()
	{
		
	}
	
}
