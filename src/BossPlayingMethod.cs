/*
 * Tracks a boss car's anger and its slide state. Damage taken accumulates and is converted into
 * whole anger points. While the special state is on, the car's nitrogen is pinned at 100 every
 * physics step. OpenSpecialSpeedcollision and ReplyStatusCommon switch the state and the car's
 * super mode together.
 */
using UnityEngine;

public class BossPlayingMethod : MonoBehaviour {
    public enum Status
    {
        Common,// 常规
        SpecialSpeedcollision,// 特殊状态（滑行）
    }

    private float hurtAddAnger = 0f;
    public float anger_to_atkval_ = 1f;
    
    public CarControl carControl {
        get; set;
    }
    public float maxHurtAnger {
        get; set;
    }

    public void AddHurtAnger( float atk ) {
        hurtAddAnger += atk;

        // A non-positive maximum leaves damage stored but never converted; the loop below could
        // not terminate with it.
        if( maxHurtAnger <= 0f ) {
            return;
        }

        // Each full maxHurtAnger of stored damage becomes one anger point and the remainder
        // carries over. With a max of 100, a stored 30 plus 250 damage gives 280, then 180, then
        // 80, adding 2 anger. A total exactly equal to the max is not converted.
        while(hurtAddAnger > maxHurtAnger) {
            hurtAddAnger -= maxHurtAnger;
            anger++;
        }
    }
    
    public float anger {
        get; set;
    }
    public Status curStatus { get; set; }
    void Start()
    {
        curStatus = Status.Common;
    }
    void FixedUpdate()
    {
        if (curStatus == Status.SpecialSpeedcollision)
        {
            carControl.carNitrogen.curNitrogen = 100;
        }
    }
    /// <summary>
    /// 启动漂移补给机制
    /// </summary>
    public void OpenSpecialSpeedcollision()
    {
        curStatus = Status.SpecialSpeedcollision;

        carControl.OpenSuperStatus(true, 1000f, 2);
        carControl.SetForeverSuper(true);
        carControl.brain.uiLogic.BuffCD(false, 0f);
    }
    
    public void ReplyStatusCommon()
    {
        curStatus = Status.Common;
        carControl.CloseAcceleration();
        carControl.OpenSuperStatus(false, 0f, 2);
        carControl.SetForeverSuper(false);
        carControl.brain.uiLogic.BuffCD(false, 0f);
    }
}
