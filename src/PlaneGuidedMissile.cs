/*
 * Flies a guided missile toward a fixed target point while a child model spirals around its flight
 * path, and applies its hit when it touches a named collider. Each physics step, FixedUpdate spins
 * the model's orbit angle, grows and then shrinks the orbit radius, and moves the root forward
 * toward targetPos. The owner car's speed sets the missile speed. OnTriggerEnter and OnTriggerStay
 * both pass to ReckonDie, which picks armour, boss, road or car-hit handling from the collider's
 * name and then destroys the missile.
 */
using UnityEngine;

/// <summary>
/// 飞行导弹
/// </summary>
public class PlaneGuidedMissile : MonoBehaviour
{
    /// <summary>
    /// The owner car. Its moveSpeedS sets the missile speed, it is compared against targets to skip
    /// self-hits, and its cFollow gets the hit shock.
    /// </summary>
    public CarControl carControl
    {
        get;
        set;
    }

    public PlaneContorl planeContorl
    {
        get;
        set;
    }

    public Vector3 targetPos
    {
        get;
        set;
    }
    public float atk
    {
        get;
        set;
    }

    /// <summary>
    /// If a car-hit drops the target's HP to zero or below, HP is reset to 1 and all kill handling
    /// is skipped.
    /// </summary>
    public bool isNotDie
    {
        get;
        set;
    }

    public bool isPlayerFire
    {
        get;
        set;
    }

    /// <summary>
    /// 轨道翻转类型
    /// </summary>
    public int angelType
    {
        get;
        set;

    }

    /// <summary>
    /// 模型对象
    /// </summary>
    public GameObject model;

    /// <summary>
    /// 移动速度
    /// </summary>
    private float moveSpeedS;

    /// <summary>
    /// 轨道中心Z角度
    /// </summary>
    private float angelZ = 0;

    /// <summary>
    /// 模型距离轨道中心的距离
    /// </summary>
    private float radius = 0;

    /// <summary>
    /// 当前的值是否是大于轨道距离
    /// </summary>
    private bool isAngelOutside = true;

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate()
	{
        if (StaticInfo.IsPauseGame)//判断游戏是否暂停
            return;

        // Type 0 adds 10 degrees per step, 1 subtracts 10, and 2 holds the angle at zero. Any
        // other value leaves angelZ unchanged.
        switch (angelType)
        {
            case 0:
                angelZ += 10f;
                break;
            case 1:
                angelZ -= 10f;
                break;
            case 2:
                angelZ = 0;
                break;
        }

        // With frameAdjustValue 1, the radius grows from 0 to 2 in 40 steps, then shrinks by 0.025
        // per step to the 0.5 floor after 60 more. isAngelOutside is never set back to true, so
        // the growth phase happens only once.
        if (isAngelOutside)
        {
            radius += 0.05f * StaticInfo.frameAdjustValue;
            if (radius >= 2)
                isAngelOutside = false;
        }
        else
        {
            radius -= 0.025f * StaticInfo.frameAdjustValue;
            if (radius <= 0.5f)
                radius = 0.5f;
        }

        model.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angelZ));
        // Rotating the up offset by the same Z rotation places the model on a circle of the
        // current radius around the root's local Z axis, which LookAt below points at the target.
        model.transform.localPosition = model.transform.rotation * new Vector3(0, radius, 0);

        // Example: owner moveSpeedS 2 with frameAdjustValue 1 gives 1.6, which is clamped down to
        // 1.3. A moveSpeedS of 0.5 gives 0.4, which is raised to 0.6.
        moveSpeedS = carControl.moveSpeedS * 0.8f * StaticInfo.frameAdjustValue;
        if (moveSpeedS > (1.3f * StaticInfo.frameAdjustValue))
            moveSpeedS = (1.3f * StaticInfo.frameAdjustValue);
        if (moveSpeedS < (0.6f * StaticInfo.frameAdjustValue))
            moveSpeedS = (0.6f * StaticInfo.frameAdjustValue);

        transform.LookAt(targetPos);

        transform.Translate(Vector3.forward * moveSpeedS);
	}

    void OnTriggerEnter(Collider other)
    {
        ReckonDie(other);
    }

    void OnTriggerStay(Collider other)
    {
        ReckonDie(other);
    }

    /// <summary>
    /// Any collider whose name matches no branch is ignored, and the missile keeps flying.
    /// </summary>
    private void ReckonDie(Collider other)
    {
        if (other.name.Equals("ArmouredCollider"))
        {
            Armoured arm = other.transform.parent.GetComponent<Armoured>();
            //自己不用和自己玩啊...摔.....
            if (arm.carControl.IsCarGhost || arm.carControl.IsCarSuper || arm.carControl.IsCarRoadKing)
                return;

            // The own-car check applies only to player-fired missiles, so other missiles can still
            // hit the owner's armour.
            if (isPlayerFire && arm.carControl.Equals(carControl))
                return;

            Vector3 point = other.ClosestPointOnBounds(transform.position);
            arm.Injured(point);//创建伤害特效
            arm.WithstandAtk(atk);//刷新车辆HP

            Destroy(gameObject);
        }
        else if (other.name.Equals("InjureCollider"))
        {
            BossControl control = other.transform.parent.GetComponent<BossControl>();
            control.SubHp(atk);

            Vector3 point = other.ClosestPointOnBounds(transform.position);

            if (GamePrefabsLoad.effectList != null)
                StaticInfo.brain.CreateBigBombEffect(point, Vector3.one, null);

            Destroy(gameObject);
            // Unity defers Destroy to the end of the frame, so this call on the owner still runs.
            carControl.cFollow.OpenHitShock();
        }
        else if (other.name.Equals("RoadCollider"))
        {
            Vector3 point = other.ClosestPointOnBounds(transform.position);

            if (GamePrefabsLoad.effectList != null)
                StaticInfo.brain.CreateBigBombEffect(point, Vector3.one, null);

            Destroy(gameObject);
        }
        else if (other.name.Equals("ByLaserGunAtkPos"))
        {
            Transform tans = other.transform.parent;

            CarControl control = tans.parent.GetComponent<CarControl>();
            //自己不用和自己玩啊...摔.....
            if (isPlayerFire && control.Equals(carControl))
                return;

            if (control.IsCarGhost || control.IsCarSuper || control.IsCarRoadKing)
                return;

            control.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, carControl);

            if (control.carHp <= 0)
            {
                // This early return also skips the bomb effect, the hit shock and Destroy below.
                if (isNotDie)
                {
                    control.carHp = 1;
                    return;
                }

                if (isPlayerFire)
                    StaticInfo.brain.uiLogic.SetKillTip(carControl, control);

                if (control.tag.Equals("NPC"))
                {
                    NpcControl npcControl = (NpcControl)control;
                    // The kill is credited to the owner, with a sound, only when the owner is the
                    // Player. Otherwise the NPC dies without attribution.
                    if (carControl.carType == CarControl.CarType.Player)
                    {
                        StaticInfo.GamingMusicSource.PlayEffect(26, false);

                        if (control.carType == CarControl.CarType.Special)
                            npcControl.npcSpecial.CreateDieEffect();

                        npcControl.ChangeDieState(carControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Weapon, 1);
                    }
                    else
                        npcControl.ChangeDieState(CarControl.DieStateDir.Tail);
                }
                else if (control.tag.Equals("Player"))
                {
                    control.ChangeDieState(CarControl.DieStateDir.Tail);
                }
            }
            control.carEffect.OpenBombEffect();
            carControl.cFollow.OpenHitShock();
            Destroy(gameObject);
        }

    }
}
