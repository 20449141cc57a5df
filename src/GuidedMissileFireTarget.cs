/*
 * Steers a guided missile each physics step toward a target object or, if there is none, toward a
 * fixed point, and spins its child model around the flight line on a radius that first widens and
 * then narrows. The missile moves forward at a speed chosen by curFireType. Whoever spawns it sets
 * the public properties first: target, offset, attack, firing car and fire type, plus
 * InitFirePlayer for FirePlayer. Both trigger callbacks feed one handler that chooses a reaction
 * from the struck collider's name, applies damage or an explosion, and usually destroys the
 * missile. It also destroys itself once it is more than 300 units from its target.
 */
using UnityEngine;

public class GuidedMissileFireTarget : MonoBehaviour
{
    public GameObject model;
    /// <summary>
    /// Read only by FireType.FirePlayer; it stays 0 until InitFirePlayer runs, so a FirePlayer
    /// missile that never got that call does not move forward.
    /// </summary>
    private float firePlayerMoveSpeed;//玩家发射导弹最后逼近的速度

    /// <summary>
    /// Starts true so the radius grows first; once the radius reaches 2 it is set false and nothing
    /// here sets it true again, so the spiral widens only once.
    /// </summary>
    private bool isAngelOutside = true;//圆是否跑最远点
    /// <summary>
    /// Extra speed for BySpeed; it grows by 0.05 * frameAdjustValue per step and is capped at 2.2.
    /// </summary>
    private float bySpeed;//在自己速度基础上叠加的速度
    /// <summary>
    /// Roll of the model around the flight axis in degrees; it changes by 10 per step when
    /// angelType is 0 or 1.
    /// </summary>
    private float angelZ;//角度偏移
    private float radius;//圆的半径

    public GameObject useControl{get;set;} //点击导弹发射器的车 或 敌人对象
    public Vector3 targetPos{get;set;} //自动导航的目标点
    public GameObject targetObj{get;set;} //自动导航的目标对象
    public GameObject atkTargetObj {get;set;} //自动导航框获得的爆炸对象
    public Vector3 offectPos{get;set;} //目标点向车顶的偏移量
    public float atk{get;set;}
    public CarControl carControl{get;set;}
    public FireType curFireType{get;set;}
    public bool isFirePlayerAccelerated{get;set;} //发射玩家时是否已发射加速

    public int angelType{get;set;}  //角度类型（向左/向右/正常）
    public enum FireType
    {
        RelativeSpeed,//根据相对速度发出
        BySpeed//一开始较慢，然后逐渐加速
        ,FirePlayer //发射玩家车
    }

    public bool isAmplificationBomb{get;set;}//是否超大威力

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Must be called before the first FixedUpdate of a FirePlayer missile, because that speed is
    /// the whole per-step forward move.
    /// </summary>
    public void InitFirePlayer(float speed)
    {
        firePlayerMoveSpeed = speed;
    }

    void FixedUpdate()
    {
        // Type 0 adds 10 degrees of roll per step and type 1 subtracts 10, so the model circles;
        // type 2 holds it at 0; any other value leaves angelZ unchanged.
        if (angelType == 0)//右
        {
            angelZ += 10;
        } 
        else if (angelType == 1)//左
        {
            angelZ -= 10;
        }
        else if (angelType == 2)//正常
        {
            angelZ = 0;
        }

        // With frameAdjustValue 1 the radius climbs from 0 to 2 in about 40 steps, then falls
        // 0.025 per step and rests at 0.5 after about 60 more.
        if (isAngelOutside)
        {
            radius += 0.05f * StaticInfo.frameAdjustValue;
            if (radius >= 2)
            {
                isAngelOutside = false;
            }
        }
        else
        {
            radius -= 0.025f * StaticInfo.frameAdjustValue;
            if (radius <= 0.5f)
                radius = 0.5f;
        }
        //制导小火箭模型看向目标
        if (targetObj != null)
        {
            // The look-at runs first so the Euler rebuild below keeps its pitch and yaw and
            // replaces only the roll.
            model.transform.LookAt(targetObj.transform.position + offectPos);
        }
        model.transform.rotation = Quaternion.Euler(new Vector3(model.transform.eulerAngles.x,
                                                                model.transform.eulerAngles.y,
                                                                angelZ));
        // Sets the model's local position at radius along its own rolled up axis, so as angelZ
        // changes the model orbits the missile's centre line.
        model.transform.localPosition = (model.transform.rotation * (new Vector3(0, radius, 0)));

        //导弹看自动导航的对象
        if (targetObj != null)
        {
            // The root faces the target plus offectPos, so the local forward Translate below flies
            // straight at that point.
            this.transform.LookAt(targetObj.transform.position + offectPos);

            // The 300-unit limit is measured to the object's position without offectPos.
            if (Vector3.Distance(this.transform.position, targetObj.transform.position) > 300)//距离300米，销毁
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            // With no target object the missile homes on the fixed targetPos instead, using the
            // same offset and range limit.
            this.transform.LookAt(targetPos + offectPos);
            
            if (Vector3.Distance(this.transform.position, targetPos) > 300)//距离300米，销毁
            {
                Destroy(this.gameObject);
            }
        }

        //前进
        if (carControl != null)
        {
            // Translate works in the missile's local space, so each case moves along the facing
            // just set; the distances are per physics step and are not scaled by deltaTime.
            switch (curFireType)
            {
                case FireType.RelativeSpeed:
                    // Each step moves twice the firing car's current moveSpeedS.
                    this.transform.Translate(Vector3.forward * carControl.moveSpeedS * 2f);//v*2
                    break;
                case FireType.BySpeed:
                    bySpeed += 0.05f * StaticInfo.frameAdjustValue;
                    if (bySpeed >= 2.2f)
                    {
                        bySpeed = 2.2f;
                    }
                    // Example with car moveSpeedS 1 and frameAdjustValue 1: the first step moves
                    // 1.05, and after about 44 steps the boost caps so each step moves 3.2.
                    this.transform.Translate(Vector3.forward * (carControl.moveSpeedS + bySpeed));
                    break;
                case FireType.FirePlayer:
                    this.transform.Translate(Vector3.forward * firePlayerMoveSpeed);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // With no firing car set, the missile moves a constant 1.5 units per step whatever the
            // fire type.
            this.transform.Translate(Vector3.forward * 1.5f);
        }
    }

    /// <summary>
    /// Entering a trigger and staying in one both go through HandleTrigger, so an overlapping
    /// target keeps being tested every step.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        HandleTrigger(other);
    }


    void OnTriggerStay(Collider other)
    {
        HandleTrigger(other);
    }

    private void HandleTrigger(Collider other)
    {
        Vector3 hitPoint = Vector3.zero;
        // Every branch may use StaticInfo.brain for sounds or effects, so no hit is handled until
        // it exists.
        if(StaticInfo.brain == null)
            return;
        // The name of the struck collider's GameObject selects the reaction; any other name is
        // ignored and the missile flies on.
        switch (other.name)
        {
            case "ArmouredCollider":
            {
                // An armour hit is skipped while its car is ghost, super or road king, or when
                // that car is useControl, the one that fired.
                Armoured arm = other.transform.parent.GetComponent<Armoured>();
                if(arm.carControl.IsCarGhost)//幽灵状态
                {
                    return;
                }
                if(arm.carControl.IsCarSuper)//超神状态
                {
                    return;
                }
                if(arm.carControl.IsCarRoadKing)//路霸状态
                {
                    return;
                }
                if (arm.carControl.gameObject.Equals(useControl))
                {
                    return;
                }
                // The impact point is the spot on the collider's bounds nearest the missile.
                hitPoint = other.ClosestPointOnBounds(this.transform.position);
                arm.Injured(hitPoint);
                arm.WithstandAtk(atk);
                Destroy(this.gameObject);
            }
                break;
            case "InjureCollider":
                // A boss hit always detonates; there is no owner check.
                BossControl boss = other.transform.parent.GetComponent<BossControl>();
                StaticInfo.brain.PlaneGuidedMissileBombSound();
                boss.SubHp(atk);
                hitPoint = other.ClosestPointOnBounds(this.transform.position);
                StaticInfo.brain.CreateBigBombEffect(hitPoint, Vector3.one);
                Destroy(this.gameObject);
                break;
            case "PlaneCollider":
                ChallengePlaneContor plane = other.transform.parent.GetComponent<ChallengePlaneContor>();
                StaticInfo.brain.PlaneGuidedMissileBombSound();
                // The explosion sound plays before the owner check, so a missile passing its own
                // plane still plays it but flies on.
                if (useControl.Equals(plane.gameObject))
                {
                    return;
                }

                plane.SubHP(atk);
                hitPoint = other.ClosestPointOnBounds(this.transform.position);
                StaticInfo.brain.CreateBigBombEffect(hitPoint, Vector3.one);
                Destroy(this.gameObject);
                break;
            // Hitting the road always detonates; an amplified bomb uses an effect scaled 2 on each
            // axis.
            case "RoadCollider":
                hitPoint = other.ClosestPointOnBounds(this.transform.position);
                StaticInfo.brain.PlaneGuidedMissileBombSound();
                if (isAmplificationBomb)
                {
                    StaticInfo.brain.CreateBigBombEffect(hitPoint,new Vector3(2,2,2));
                }
                else
                {
                    StaticInfo.brain.CreateBigBombEffect(hitPoint, Vector3.one);
                }
                Destroy(this.gameObject);
                break;
            case "ByLaserGunAtkPos":
                Transform bodyTransform = other.transform.parent;
                // The hit collider sits on a child of the car body, so CarControl is two parents
                // up.
                CarControl car = bodyTransform.parent.GetComponent<CarControl>();

                //炸弹
                StaticInfo.brain.PlaneGuidedMissileBombSound();
                // The sound above has already played when the firing car or a car other than
                // atkTargetObj is skipped.
                if (useControl.Equals(car.gameObject))
                {
                    return;
                }
                // When atkTargetObj is set, only that car can be hit; other cars are passed
                // through.
                if (atkTargetObj != null)
                {
                    if (!atkTargetObj.Equals(car.gameObject))
                    {
                        return;
                    }
                }

                if (car.cFollow != null)
                {
                    car.cFollow.OpenHitShock();
                }

                // Player hits go into the car's statistics; in endurance and fire challenges they
                // also add to the challenge pattern's hurt counter.
                if (car.carType == CarControl.CarType.Player)
                {

                    if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge
                        || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)//生存、火力挑战
                    {
                        (StaticInfo.brain.gamePattern as ChallengePattern).randEventHurtCount++;
                    }
                    car.carDataStatistics.AddHurtByPlaneCount();
                }

                // The firing car is passed as the source of the damage.
                car.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, this.carControl);
                // After a Player car's revive check succeeds, the missile is removed and the death
                // effect below is skipped.
                if (car.carHp <= 0)//死了
                {
                    if (car.carType == CarControl.CarType.Player)
                    {
                        if (car.brain.IsDieChallengeUseFriend()) //复活一次（生存)
                        {
                            Destroy(this.gameObject);
                            return;
                        }

                        if (car.ChallengeFunDieSprint())//欢乐竞速复活
                        {
                            Destroy(this.gameObject);
                            return;
                        }

                        car.ChangeDieState(CarControl.DieStateDir.Tail);//死亡
                    }
                    else
                    {
                        // A car that is not a Player is treated as NpcControl and killed with the
                        // firing car credited for a weapon kill.
                        NpcControl npc = car as NpcControl;
                        npc.ChangeDieState(this.carControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Weapon, 1);//死亡
                    }

                    //碰撞特效
                    StaticInfo.brain.CreateBigBombEffect(car.transform.position + new Vector3(0, 0, 2), Vector3.one);
                }
                else
                {
                    // A surviving car loses 10% of its current speed; for example 2.0 becomes 1.8.
                    car.moveSpeedS *= 0.9f;
                    car.carEffect.OpenBombEffect();
                }

                Destroy(this.gameObject);
                break;
        }
    }
}
