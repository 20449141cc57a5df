/*
 * Runs an NPC that enters from behind the player, settles in a target lane ahead and fires in
 * timed bursts. brain and npcControl must be set before Start, which enters MovePos: boosted
 * speed, a random lane other than the player's, 10 units behind the player. FixedUpdate steers it
 * into movePosID and, once it is far enough ahead, switches to HoldAndFire. That state fires once
 * and hands over to WaitTime, which leads to the next burst or to End after maxFireCount bursts.
 */
using UnityEngine;
using System.Collections.Generic;

public class NpcAI_Guide : MonoBehaviour {
    private CarControl carControl;

    private NpcState curNpcState;
    private List<int> randNpcWheelList;
    private float nextFireTime;
    /// <summary>
    /// Bursts remaining. Each entry into HoldAndFire uses one, so 10 bursts happen before End.
    /// </summary>
    private int maxFireCount = 10;

    public Brain brain {
        get;
        set;
    }
    public NpcControl npcControl {
        get;
        set;
    }

    public int[] needMoveWheelID = new int [2];
    public float[] needMoveWheelZ = new float [] { 5f, 5f };
    public int movePosID {
        get;
        set;
    }
    private enum NpcState
    {
        MovePos = 0,
        HoldAndFire = 1,
        End = 2,
        WaitTime = 3,
    }

    // Use this for initialization
    void Start () {
        carControl = brain.carContorl;
        ChangeNpcState(NpcState.MovePos);
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        carControl = brain.carContorl;
        switch (curNpcState) {
            case NpcState.MovePos:
                bool isSameMoveRoad = false;
                // Thresholds are redrawn every tick. Integer Range excludes its upper bound, so
                // steering begins beyond 10–14 units ahead.
                if (npcControl.transform.position.z - carControl.transform.position.z > UnityEngine.Random.Range(10, 15)) {
                    if (npcControl.wheelID > movePosID) {
                        npcControl.ControlWheelLeft();
                    }
                    else if (npcControl.wheelID < movePosID) {
                        npcControl.ControlWheelRight();
                    }
                    else {
                        npcControl.continuousPressWheel = false;
                        isSameMoveRoad = true;
                    }
                }
                // Beyond 25–34 ahead, it matches the player's speed to hold the gap and commits to
                // firing only if it is already in movePosID.
                if (npcControl.transform.position.z - carControl.transform.position.z > UnityEngine.Random.Range(25, 35)) {
                    npcControl.speed = carControl.speed;
                    if (isSameMoveRoad) {
                        ChangeNpcState(NpcState.HoldAndFire);
                    }
                }
                break;
            case NpcState.HoldAndFire:
                // HoldAndFire never lasts across a tick, because ChangeNpcState moves straight on
                // to WaitTime.
                break;
            case NpcState.WaitTime:
                nextFireTime -= Time.deltaTime;
                if (nextFireTime <= 0) {
                    // Trace: after the tenth burst maxFireCount is 0, so the next timeout ends the
                    // cycle instead of firing.
                    if (maxFireCount <= 0) {
                        ChangeNpcState(NpcState.End);
                    }
                    else {
                        ChangeNpcState(NpcState.HoldAndFire);
                    }
                }
                break;
            default:
                break;
        }
        // In every state after MovePos, End included, the NPC tracks the player's speed each tick.
        if (curNpcState != NpcState.MovePos) {
            npcControl.speed = carControl.speed;
        }
    }

    /// <summary>
    /// 改变无人机
    /// </summary>
    /// <param name="npcState"></param>
    private void ChangeNpcState(NpcState npcState) {
        curNpcState = npcState;
        switch (curNpcState) {
            case NpcState.MovePos://无人机开始进入
                // 1.8x top speed and 8x acceleration let it catch up from behind the player.
                npcControl.maxSpeed = carControl.maxSpeed * 1.8f;
                npcControl.speed = carControl.speed;
                npcControl.acceleration = carControl.acceleration * 8;

                int oldCarControlID = brain.carContorl.wheelID;
                ResetRandNpcWheel();
                // Removes the player's lane so the NPC does not appear directly behind them; a
                // lane outside 0–4 removes nothing.
                randNpcWheelList.Remove(oldCarControlID);
                int randIndex = UnityEngine.Random.Range(0, randNpcWheelList.Count);
                int randWheelID = randNpcWheelList[randIndex];
                // Teleports the NPC to the chosen lane's x, 10 units behind the player.
                npcControl.transform.position = new Vector3(npcControl.wheelPosX[randWheelID], 0, carControl.transform.position.z - 10f);
                npcControl.wheelID = randWheelID;
                break;
            case NpcState.HoldAndFire:
                maxFireCount--;
                SetMaxFireTime();
                // Every attack is closed and then reopened, once each per burst.
                CloseFire();
                Fire();
                ChangeNpcState(NpcState.WaitTime);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 随机赛道列表
    /// </summary>
    private void ResetRandNpcWheel() {
        if (randNpcWheelList == null) {
            randNpcWheelList = new List<int>();
        }
        else {
            randNpcWheelList.Clear();
        }
        // Lanes 0 to 4, five in all.
        for (int i = 0; i < 5; i++) {
            randNpcWheelList.Add(i);
        }
    }

    private void Fire()
    {
        for (int i = 0; i < npcControl.npcAttack.Count; i++)
        {
            npcControl.npcAttack[i].OpenFire();
        }
    }

    private void CloseFire()
    {
        for (int i = 0; i < npcControl.npcAttack.Count; i++)
        {
            npcControl.npcAttack[i].CloseFire();
        }
    }

    /// <summary>
    /// 设置最大开火时间
    /// </summary>
    private void SetMaxFireTime()
    {
        // With no weapons the wait is still 4 s; a weapon type not listed below keeps the previous
        // wait.
        if (npcControl.npcAttack.Count < 1)
        {
            nextFireTime = 4.0f;
            return;
        }
        switch (npcControl.npcAttack[0].curWeaponType)
        {
            case NpcAttack.WeaponType.Laser:
                nextFireTime = 4.0f ;
                break;
            case NpcAttack.WeaponType.Gatling:
                // Gatling bursts wait 7 s; laser and guided missile bursts wait 4 s.
                nextFireTime = 7.0f;
                break;
            case NpcAttack.WeaponType.GuidedMissile:
                nextFireTime = 4.0f;
                break;
        }
    }
}
