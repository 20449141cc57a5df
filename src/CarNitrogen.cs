/*
 * Tracks a car's nitrogen gauge. The gauge is drained while the car accelerates, refilled
 * otherwise, topped up by pickups, and logged to the game log for the player's car. Init must
 * supply the CarControl before NitrogenUpdate runs. InitPlayerNitrogen or InitNpcNitrogen sets the
 * rates and attaches the exhaust effects for the current level. NitrogenUpdate is called from
 * outside, since FixedUpdate is empty, and applies one fixed step of consumption or recovery per
 * call.
 */
using UnityEngine;

public class CarNitrogen : MonoBehaviour
{
    /// <summary>
    /// Set by Init; every update and log method dereferences it.
    /// </summary>
    private CarControl carControl;
    /// <summary>
    /// Cached on the first player update from the car's UI logic.
    /// </summary>
    private GameInfoUIEffect infoUIEffect;
    /// <summary>
    /// 添加氮气类型
    /// </summary>
    public enum AddNitrogenType
    {
        Prop = 0,//道具
        Auto = 1,//自动恢复
    }

    public NitrogenEffect nitrogen1;
    public NitrogenEffect nitrogen2;
    public NitrogenEffect nitrogen3;

    public GameObject[] nitrogen1MountPoint;//第一级氮气加成挂载点
    public GameObject[] nitrogen2MountPoint;//第二级氮气加成挂载点
    public GameObject[] nitrogen3MountPoint;//第三级氮气加成挂载点

    /// <summary>
    /// Reply, Consume and the add methods clamp it to the range 0 to maxNitrogen, but the co-pilot
    /// code's GirlLogic adds to it directly.
    /// </summary>
    public float curNitrogen { get; set; }//当前气量
    public float recSpeed { get; set; }//氮气恢复速度
    public float maxNitrogen { get; set; }//氮气最大值

    public float consumeSpeed { get; set; }//氮气消耗速率
    public float speedAddition1 { get; set; }//第一级氮气加成
    public float speedAddition2 { get; set; }//第二级氮气加成
    public float speedAddition3 { get; set; }//第三级氮气加成

    public int recSpeedLevel { get; set; }//氮气恢复速度等级
    public int maxNitrogenLevel { get; set; }//氮气最大值等级
    public int consumeSpeedLevel { get; set; }//氮气消耗速率
    public int speedAdditionLevel { get; set; }//氮气加成等级



    // Use this for initialization
    void Start () {
	
	}

	public void Init(CarControl car)
	{
        carControl = car;
    }

    /// <summary>
    /// Must run before CreateNitrogenEffect, which picks the effect tier from speedAdditionLevel.
    /// </summary>
    private void InitNitrogenLevel(int recSpeedLevel,int maxNitrogenLevel,int consumeSpeedLevel,int speedAdditionLevel )
    {
		this.recSpeedLevel = recSpeedLevel;
        this.maxNitrogenLevel = maxNitrogenLevel;
        this.consumeSpeedLevel = consumeSpeedLevel;
        this.speedAdditionLevel = speedAdditionLevel;    
    }

    /// <summary>
    /// 初始化玩家氮气系统
    /// </summary>
    public void InitPlayerNitrogen()
    {
        float speed = StaticInfo.CurrentCarN2O.currentN2o_speed;
        float capacity = StaticInfo.CurrentCarN2O.currentN2o_capacity;
        float back = StaticInfo.CurrentCarN2O.currentN2o_restoreRate;
        float consume = StaticInfo.CurrentCarN2O.currentN2o_consume;
        InitNitrogenLevel(StaticInfo.CurrentCarN2O.currentRestoreRatiotime, StaticInfo.CurrentCarN2O.currentEnlargeTimes,
            StaticInfo.CurrentCarN2O.currentConsumeRationTime, StaticInfo.CurrentCarN2O.currentLevel);

        maxNitrogen =capacity;
        // These are per-call amounts: with a restore rate of 5 and frameAdjustValue 1, each Reply
        // adds 0.1.
        recSpeed = back * 0.02f * StaticInfo.frameAdjustValue;//frame
        consumeSpeed = consume * 0.02f * StaticInfo.frameAdjustValue;//frame     
        // All three tier additions receive the same speed value.
        speedAddition1 = speed;
        speedAddition2 = speed;
        speedAddition3 = speed;
        CreateNitrogenEffect();
    }

    /// <summary>
    /// 初始化npc氮气系统
    /// </summary>
    public void InitNpcNitrogen(UserN2O npcCarN2O)
    {
        // A missing NPC record falls back to a default UserN2O, whose fields then supply the
        // rates.
        if (npcCarN2O == null)
            npcCarN2O = new UserN2O();
        float speed = npcCarN2O.currentN2o_speed;
        float capacity = npcCarN2O.currentN2o_capacity;
        float back = npcCarN2O.currentN2o_restoreRate;
        float consume = npcCarN2O.currentN2o_consume;
        InitNitrogenLevel(npcCarN2O.currentRestoreRatiotime, npcCarN2O.currentEnlargeTimes,
            npcCarN2O.currentConsumeRationTime, npcCarN2O.currentLevel);

        maxNitrogen = capacity;
        recSpeed = back * 0.02f * StaticInfo.frameAdjustValue;//frame
        consumeSpeed = consume * 0.02f * StaticInfo.frameAdjustValue;//frame     
        speedAddition1 = speed;
        speedAddition2 = speed;
        speedAddition3 = speed;
        CreateNitrogenEffect();
    }

    void FixedUpdate () {
		
	}

    /// <summary>
    /// 氮气管理
    /// </summary>
    public void NitrogenUpdate()
    {
        // No work, including the UI update, happens before the operation phase begins.
        if(!StaticInfo.IsBeginOperationStatus)
            return;
        if(!StaticInfo.brain.isOperationGame)
            return;
        if (carControl.carType == CarControl.CarType.Player)
        {
            if (infoUIEffect == null)
            {
                infoUIEffect = carControl.brain.uiLogic.infoUIEffect;
            }
            if (carControl.carType == CarControl.CarType.Player)
            {
                // The full-gauge particle shows only while the nitrogen circle is active in the
                // hierarchy. It is updated before the pause check, so it still changes while the
                // game is paused.
                if (StaticInfo.brain.uiLogic.infoUIManage.nitrogenCircleParent.activeInHierarchy)
                {
                    if (curNitrogen >= maxNitrogen)
                    {
                        infoUIEffect.ActiveNitrogenParticleFull(true);
                    }
                    else
                    {
                        infoUIEffect.ActiveNitrogenParticleFull(false);
                    }
                }
                else
                {
                    infoUIEffect.ActiveNitrogenParticleFull(false);
                }
            }
        }
        if (StaticInfo.IsPauseGame)
            return;
        if (carControl.isOpenAcceleration)//加速开
        {
            Consume();
        }
        else//加速关 回复
        {
            Reply();
        }
        // Checked after the step, so the car leaves acceleration on the same call that empties the
        // gauge.
        if (curNitrogen <= 0)
        {
            carControl.CloseAcceleration();
        }
    }

    /// <summary>
    /// 回复
    /// </summary>
    private void Reply()
    {
        curNitrogen += recSpeed;
        // Logged in hundredths, and the overshoot past the cap is taken back. For example,
        // recSpeed 0.5 from 99.75 logs 50, clamps at 100 and removes 25.
        carControl.gamelog.gas_restore += (int)(recSpeed * 100);
        if (curNitrogen >= maxNitrogen)
        {
            carControl.gamelog.gas_restore -= (int)((curNitrogen - maxNitrogen) * 100);
            curNitrogen = maxNitrogen;
        }
    }
    /// <summary>
    /// 消耗
    /// </summary>
    private void Consume()
    {
        curNitrogen -= consumeSpeed;
        if (curNitrogen <= 0)
        {
            if (carControl.carType == CarControl.CarType.Player)
            {
                // When the player's gauge empties, the nitrogen timer is closed and its result is
                // added to gas_duration.
                carControl.gamelog.gas_duration += (int)carControl.gamelogTime.nitrogen.Close();
            }
            curNitrogen = 0;
        }
    }

    /// <summary>
    /// 获得氮气
    /// </summary>
    public void AcquisitionNitrogen(float nitrogen)
    {
        curNitrogen += nitrogen;
        if (curNitrogen >= maxNitrogen)
        {
            // Reduces the logged amount to what actually fit: 80 of 100 plus 30 logs 20.
            nitrogen -= curNitrogen - maxNitrogen;
            curNitrogen = maxNitrogen;
        }
        AddNitrogenLog(nitrogen, CarNitrogen.AddNitrogenType.Prop);
    }

    /// <summary>
    /// 增加氮气，返回实际增加的氮气量
    /// </summary>
    public float AddPercentageNitrogen(float percentage)
    {
        // The argument is added as a raw amount, not scaled by maxNitrogen; the value returned is
        // what fit under the cap.
        float nitrogen = percentage;
        curNitrogen += nitrogen;
        if (curNitrogen >= maxNitrogen)
        {
            nitrogen -= curNitrogen - maxNitrogen;
            curNitrogen = maxNitrogen;
        }
        AddNitrogenLog(nitrogen, CarNitrogen.AddNitrogenType.Prop);

        return nitrogen;
    }

    public float AddPercentageNitrogen(float time,float percentage)
    {
        // Adds three units per unit of time: for example, time 2 adds 6 before clamping.
        float nitrogen = time*3;
        curNitrogen += nitrogen;
        if (curNitrogen >= maxNitrogen)
        {
            nitrogen -= curNitrogen - maxNitrogen;
            curNitrogen = maxNitrogen;
        }
        AddNitrogenLog(nitrogen, CarNitrogen.AddNitrogenType.Prop);
        return nitrogen;
    }
    /// <summary>
    /// 添加氮气log
    /// </summary>
    /// <param name="number"></param>
    /// <param name="type"></param>
    public void AddNitrogenLog(float number, AddNitrogenType type)
    {
        // Only player cars are logged. Each call counts one bottle in gas_bottle whatever the
        // type, and amounts are truncated to int.
        if (carControl.carType != CarControl.CarType.Player)
            return;
        carControl.gamelog.gas_bottle++;
        switch (type)
        {
            case AddNitrogenType.Auto:
                {
                    carControl.gamelog.gas_restore += (int)number;
                }
                break;
            case AddNitrogenType.Prop:
                {
                    carControl.gamelog.gas_add += (int)number;
                }
                break;
        }
    }

    /// <summary>
    /// 生成氮气效果
    /// </summary>
    private void CreateNitrogenEffect()
    {
        // Levels 1 to 3 attach one copy of the matching prefab at each mount point of that tier.
        // Any other level creates nothing and leaves every tier's nitrogenIng array unset.
        switch (speedAdditionLevel)
        {
            case 1:
                {
                    nitrogen1.nitrogenIng = new GameObject[nitrogen1MountPoint.Length];
                    for (int i = 0; i < nitrogen1MountPoint.Length; i++)
                    {
                        GameObject item = Instantiate(GamePrefabsLoad.effectList["Nitrogen1Ing"]) as GameObject;
                        item.transform.parent = nitrogen1MountPoint[i].transform;
                        item.transform.position = nitrogen1MountPoint[i].transform.position;
                        // Copying the position and rotation after parenting places the effect
                        // exactly on the mount point.
                        item.transform.eulerAngles = nitrogen1MountPoint[i].transform.eulerAngles;
                        nitrogen1.nitrogenIng[i] = item;
                    }
                }
                break;
            case 2:
                {
                    nitrogen2.nitrogenIng = new GameObject[nitrogen2MountPoint.Length];
                    for (int i = 0; i < nitrogen2MountPoint.Length; i++)
                    {
                        GameObject item = Instantiate(GamePrefabsLoad.effectList["Nitrogen2Ing"]) as GameObject;
                        item.transform.parent = nitrogen2MountPoint[i].transform;
                        item.transform.position = nitrogen2MountPoint[i].transform.position;
                        item.transform.eulerAngles = nitrogen2MountPoint[i].transform.eulerAngles;
                        nitrogen2.nitrogenIng[i] = item;
                    }
                }
                break;
            case 3:
                {
                    nitrogen3.nitrogenIng = new GameObject[nitrogen3MountPoint.Length];
                    for (int i = 0; i < nitrogen3MountPoint.Length; i++)
                    {
                        GameObject item = Instantiate(GamePrefabsLoad.effectList["Nitrogen3Ing"]) as GameObject;
                        item.transform.parent = nitrogen3MountPoint[i].transform;
                        item.transform.position = nitrogen3MountPoint[i].transform.position;
                        item.transform.eulerAngles = nitrogen3MountPoint[i].transform.eulerAngles;
                        nitrogen3.nitrogenIng[i] = item;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 例子特效
    /// </summary>
    [System.Serializable]
    public class NitrogenEffect
    {
        /// <summary>
        /// Filled by CreateNitrogenEffect with one instance per mount point of the tier.
        /// </summary>
        public GameObject[] nitrogenIng;    //加氮气喷发出来得粒子效果
    }

}
