/*
 * Drives an alarm NPC that counts down, then either spawns attacking NPCs or calls in a plane, and
 * then removes itself. One of InitParameter or InitCallPlane picks the call type and its tuning.
 * InitNpcAI binds the player and this NPC's controller and starts sound effect 41. On each physics
 * tick that is not paused or past game end, it first checks whether the player has reached the
 * warning line and then advances the countdown. Once the NPC's status is Die, a tick only stops
 * effect 41.
 */
using UnityEngine;
using System.Collections;
using System;

public class NpcAI_Alarm : MonoBehaviour {

    public CarControl playerControl;
    public NpcControl npcControl;

    /// <summary>
    /// Seconds gathered by StartCountDown and compared against startAlarmTime.
    /// </summary>
    private float iStartAlarmTime;      //计算开始时间
    private bool isStart;
    private bool isKeepSpeed;
    /// <summary>
    /// Defaults to Npc when neither init method has run, because Npc is the enum's first value.
    /// </summary>
    private CallType curCallType;

    public float keepSpeedDistance
    {
        get;
        set;
    }
    public float startAlarmTime
    {
        get;
        set;
    }
    public float createNpcDistance
    {
        get;
        set;
    }
    public int createNpcCount
    {
        get;
        set;
    }
    public int[] npcIdList
    {
        get;
        set;
    }

    public float planeAtk
    {
        get;
        set;
    }

    public enum CallType
    {
        Npc,
        Plane,
    }

    //呼叫NPC警告
    public void InitParameter(float keepSpeedDistance, float startAlarmTime, float createNpcDistance, int createNpcCount, int[] npcIdList)
    {
        // Selects the NPC-spawn branch in StartCountDown; the plane settings are left as they are.
        curCallType = CallType.Npc;
        this.keepSpeedDistance = keepSpeedDistance;
        this.startAlarmTime = startAlarmTime;
        this.createNpcDistance = createNpcDistance;
        this.createNpcCount = createNpcCount;
        this.npcIdList = npcIdList;
    }

    //呼叫飞机警告
    public void InitCallPlane(float keepSpeedDistance, float startAlarmTime, float planeAtk)
    {
        // Selects the plane branch; createNpcCount and npcIdList are not read on this path.
        curCallType = CallType.Plane;
        this.keepSpeedDistance = keepSpeedDistance;
        this.startAlarmTime = startAlarmTime;
        this.planeAtk = planeAtk;
    }

    public void InitNpcAI(CarControl playerCtrl, NpcControl selfNpcCtrl ) {
        playerControl = playerCtrl;
        npcControl = selfNpcCtrl;
        StaticInfo.GamingMusicSource.PlayEffect(41, false);
    }

    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)
            return;
        
        if(StaticInfo.brain.isGameEnd)
            return;

        // A dead NPC only silences its effect, so neither the speed match nor the countdown moves
        // on after death.
        if (npcControl.carStatus.curStatus == (int)CarStatus.status.Die)
        {
            StaticInfo.GamingMusicSource.StopEffect(41);
            return;
        }

        CheckPlayerIsInField();  //检查玩家是否在告警线内

        StartCountDown();
    }

    /// <summary>
    /// 检查玩家是否在预警范围
    /// </summary>
    private void CheckPlayerIsInField()
    {
        // Fires at most once. checkOriginAndEndDis must reach this NPC's z minus
        // keepSpeedDistance: with z 500 and distance 50 it triggers at 450. The NPC then copies
        // the player's speed values a single time.
        if (!isKeepSpeed)
        {
            if (StaticInfo.brain.checkOriginAndEndDis >= transform.position.z - keepSpeedDistance )
            {
                isKeepSpeed = true;

                KeepSpeceWithPlayer();
            }
        }
    }

    void KeepSpeceWithPlayer() {
        // Without a bound player the latch is still set, so the copy is never retried.
        if (playerControl != null) {
            npcControl.maxSpeed = playerControl.maxSpeed;
            npcControl.acceleration = playerControl.acceleration;
            npcControl.speed = playerControl.speed;
        }
    }
    
    /// <summary>
    /// 开始倒数计时
    /// </summary>
    private void StartCountDown()
    {
        if (!isStart)
        {
            // The countdown runs from the first active tick, whether or not the player has reached
            // the warning line.
            iStartAlarmTime += Time.deltaTime;
            if (iStartAlarmTime >= startAlarmTime)
            {
                // Latched so that the call, the speed doubling and the self-destruct each happen
                // exactly once.
                isStart = true;

                switch(curCallType)
                {
                    case CallType.Npc:
                        StartCoroutine(CreateAtkNpc());          //创建攻击NPC
                        break;
                    case CallType.Plane:
                        StaticInfo.brain.createObj.GuideGamePlane(planeAtk, false);
                        break;
                }
                if (playerControl != null) {
                    // Twice the player's top speed and acceleration let the NPC outrun the player
                    // while it waits to be removed.
                    npcControl.maxSpeed = playerControl.maxSpeed * 2;
                    npcControl.acceleration = playerControl.acceleration * 2;
                }

                // Runs on this object alongside CreateAtkNpc, so destroying the object after three
                // seconds also stops any spawns not yet made. At 0.3 s apart, about ten spawns at
                // most get through.
                StartCoroutine(YieldToDestroyNpcObject());
            }
        }
    }

    private IEnumerator CreateAtkNpc()
    {
        //需要随机创建npc车
        var npcData = StaticInfo.brain.createModelNpcData;    //所有npc模型
        string[] npcNameArray = new string[npcData.Count];
        npcData.Keys.CopyTo(npcNameArray, 0);
        
        for (int i = 0; i < createNpcCount; i++)
        {
            // Each spawn waits 0.3 s first, so spawn n comes 0.3·n seconds after the call.
            yield return new WaitForSeconds(0.3f);
            int randId = UnityEngine.Random.Range(0, 5);
            float positionZOffest = UnityEngine.Random.Range(-30f, 40f);
            int npcIdIndex = UnityEngine.Random.Range(0, npcIdList.Length);
            // An id missing from ModelNpcData skips that iteration with no retry, so fewer than
            // createNpcCount NPCs may appear.
            if (StaticInfo.ModelNpcData.ContainsKey(npcIdList[npcIdIndex]))
            {
                // Spawn z is this NPC's z plus createNpcDistance plus an offset in [-30, 40]; for
                // example 200 + 100 − 30 = 270.
                float createDistance = transform.position.z + createNpcDistance + positionZOffest;
                int nameIndex = UnityEngine.Random.Range(0, npcNameArray.Length);
                // The model file is a random key of createModelNpcData, chosen apart from the stat
                // id.
                string fileName = npcNameArray[nameIndex];
                GameObject npcCarObject = StaticInfo.brain.CreateNpc(fileName, 0, randId, createDistance, StaticInfo.ModelNpcData[npcIdList[npcIdIndex]], 3);
                // Adds the _alarm suffix to each spawned car's name.
                npcCarObject.name = npcCarObject.name + "_alarm";
            }
        }
    }

    /// <summary>
    /// 警报npc，自毁协程
    /// </summary>
    /// <returns></returns>
    private IEnumerator YieldToDestroyNpcObject()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
