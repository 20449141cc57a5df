/*
 * Launches a smoke bomb from a car on a forward arc. It deals fixed damage to another car's
 * armour, or spawns a smoke effect where it lands on the road. Start reads the thrower's speed,
 * FixedUpdate applies gravity-like drop, and both trigger callbacks pass to CheckTrigger.
 */
using UnityEngine;

/// <summary>
/// 烟雾炸弹
/// </summary>
public class SmokeBomb : MonoBehaviour
{
    /// <summary>
    /// 特效
    /// </summary>
    public GameObject bombEffect;

    /// <summary>
    /// 车辆控制器
    /// </summary>
    public CarControl useControl
    {
        get;
        set;
    }

    /// <summary>
    /// 速度
    /// </summary>
    private float speed;

    /// <summary>
    /// Y轴方向的速度
    /// </summary>
    private float speedY;
    /// <summary>
    /// 对象第一帧前调用，初始化数据
    /// </summary>
    void Start()
    {
        // useControl must be assigned right after Instantiate, before Start runs, or this read
        // fails. The forward speed is fixed at launch.
        speed = useControl.speed + 2;
        speedY = 0.5f;
    }

    /// <summary>
    /// 每个物理帧调用
    /// </summary>
    void FixedUpdate()
    {
        if (StaticInfo.IsPauseGame)//判断游戏是否暂停
            return;


        // speedY starts at 0.5 and loses 0.015 per step, so the bomb rises for 33 steps and then
        // falls faster. Both moves are in local space.
        speedY -= 0.015f;
        transform.Translate(Vector3.up * speedY);
        transform.Translate(Vector3.forward * speed);
    }

    /// <summary>
    /// 触发器(进入)
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        CheckTrigger(other);
    }

    /// <summary>
    /// 触发器(进入+停留)
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerStay(Collider other)
    {
        CheckTrigger(other);
    }

    /// <summary>
    /// 触发检测
    /// </summary>
    /// <param name="other"></param>
    private void CheckTrigger(Collider other)
    {
        if (other.name.Equals("ArmouredCollider"))
        {
            Armoured arm = other.transform.parent.GetComponent<Armoured>();
            //自己不用和自己玩啊...摔.....
            if (arm.carControl.IsCarGhost || arm.carControl.IsCarSuper)
                return;

            // The thrower's own armour is ignored. Damage to any other car is always 5, regardless
            // of the thrower.
            if (arm.carControl.Equals(useControl))
                return;

            Vector3 point = other.ClosestPointOnBounds(transform.position);
            arm.Injured(point); //创建伤害特效
            arm.WithstandAtk(5); //刷新车辆HP

            Destroy(gameObject);
        }
        else if (other.name.Equals("RoadCollider"))
        {
            Vector3 point = other.ClosestPointOnBounds(transform.position);

            GameObject pre = Instantiate(bombEffect) as GameObject;
            pre.GetComponent<SmokeBombEffect>().useControl = useControl;
            pre.transform.position = point;
            // The effect is parented to the road object it landed on. It also receives the thrower
            // so it can ignore that car.
            pre.transform.parent = other.transform;

            Destroy(gameObject);
        }
    }
}
