/*
 * SpecialLogic runs a special NPC car in three phases. It first approaches at 60% of its top speed
 * until its z lead over the player's car falls below 40. It then matches the player's top speed
 * and, while grounded, drops a prop every interval. After createTotal drops it leaves at 1.5× top
 * speed with double acceleration and is destroyed once 200 units ahead. InitSpecialObj or
 * OpenSpecialObj must set the interval and count before the drop phase.
 */
using UnityEngine;

public class NPCSpecial : MonoBehaviour {

	

    public bool isCoinCar { get; set; }
    public int AddValue { get; set; }
    public GameObject createObj;
    public GameObject[] createCoinPoint;

	public NpcControl npcControl;
	private CarControl carContorl;
    private float tempMaxSpeed;
    private float tempAcc;
	
	void Start () {
		// Saves the original speed and acceleration; every phase scales these saved values, so
		// repeated calls don't compound.
		carContorl = StaticInfo.brain.carContorl;
		tempMaxSpeed = npcControl.maxSpeed;
		tempAcc = npcControl.acceleration;
	}
    
    /// <summary>
    /// Phase flags: when both are false, the car is in the drop phase.
    /// </summary>
    private bool isComeOn = true;
    private bool isComeOff = false;

    private float intervalTime;
    private float intervalTimeCount = 0;
    private int createTotal;
    private int createCount = 0;
	
    /// <summary>
    /// Resets the timer and drop count for a new run; OpenSpecialObj does the same.
    /// </summary>
    public void InitSpecialObj(float IntervalTime, int CreateTotal)
	{
        intervalTimeCount = 0;
        intervalTime = IntervalTime;
        createCount = 0;
        createTotal = CreateTotal;
    }
	
    void Update()
    {
    }

    public void SpecialLogic()
	{
        if (isComeOn)
        {
            // Scaled from the saved top speed, e.g. 50 gives 30.
            npcControl.maxSpeed = tempMaxSpeed * 0.6f;
            // Only z is compared, so the approach also ends when the NPC is behind the player.
            if ((this.transform.position.z - carContorl.transform.position.z) < 40)
            {
                isComeOn = false;
            }
        }
        else if (isComeOff)
        {
            npcControl.acceleration = tempAcc * 2;
            npcControl.maxSpeed = tempMaxSpeed * 1.5f;
            // Once 200 units ahead, the car is destroyed and removed from brain.carLists.
            if ((this.transform.position.z - carContorl.transform.position.z) > 200)
            {
                GameObject.Destroy(this.gameObject);
                StaticInfo.brain.carLists.Remove(npcControl);
            }
        }
        else
		{
			// On a mismatch, speed is first set to the current top speed, and then the top speed
			// is set to the player's.
			if (npcControl.maxSpeed != carContorl.maxSpeed)
			{
				npcControl.speed = npcControl.maxSpeed;
				npcControl.maxSpeed = carContorl.maxSpeed;
			}
            // Only time spent at or below groundHigh counts toward the next drop.
            if (this.transform.position.y <= npcControl.groundHigh)
			{
	            intervalTimeCount += Time.deltaTime;
	            if (intervalTimeCount >= intervalTime)
	            {
	                GameObject objcet = GameObject.Instantiate(createObj) as GameObject;
	                objcet.name = createObj.name;
	                // Each prop spawns 1 unit behind on z, takes AddValue, and is registered in
	                // brain.propLists.
	                objcet.transform.position = this.transform.position + new Vector3(0, 0, -1);
	                PropControl control = objcet.GetComponent<PropControl>();
	                control.addValue = AddValue;
                    StaticInfo.brain.propLists.Add(objcet);
	
	                intervalTimeCount = 0;
	                createCount++;
	
	                // With createTotal at 0 or below, this still triggers after the first drop.
	                if (createCount >= createTotal)
	                {
	                    isComeOff = true;
	                }
	            }
			}
        }

	}

    public void CreateDieEffect()
    {
        // Coin cars show no effect here; other cars open the bomb effect.
        if (isCoinCar)
        {
            
        }
        else
        {
            this.npcControl.carEffect.OpenBombEffect();
            
        }
    }

    public void OpenSpecialObj(float IntervalTime, int CreateTotal)
    {
        intervalTimeCount = 0;
        intervalTime = IntervalTime;
        createCount = 0;
        createTotal = CreateTotal;
    }

    /// <summary>
    /// 关闭特殊道具
    /// </summary>
    public void CloseSpecialObj()
    {
       
    }

    public void InitDestoryTime(float dTime)
    {

    }
}
