/*
 * Handles NPC cars touching the player car's tail trigger. carControl is refreshed every frame
 * from StaticInfo.brain. Each contact is checked first for ghost or super status, then for a wheel
 * manoeuvre, and only then does ColliderLogic run the rear impact. A rear impact applies only when
 * the NPC moves faster than the player: it places a spark, resolves armour or speed-based damage,
 * updates career mission counts, settles deaths through CarAndNpcDie and shifts both cars' speeds.
 * The otherNpcControl property holds the NPC of the current contact and is read by the helpers
 * below.
 */
using UnityEngine;
/// <summary>
/// 尾部触发器也为 碰撞修改;
/// </summary>
public class CarTriggerTail : MonoBehaviour
{
    CarControl carControl;

    public NpcControl otherNpcControl { get; set; }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reassigned every frame, so the trigger handlers act on whichever car the brain currently
        // points to.
        carControl = StaticInfo.brain.carContorl;
    }

    void OnTriggerEnter(Collider other)
    {
        if (carControl.IsCarGhost)
            return;
        if (!other.transform.name.Equals("BodyCollider"))
            return;
        if (other.transform.parent != null)
        {
            Transform otherBody = other.transform.parent;
            //NPCcar碰撞相关检测与扣血 
            if (!otherBody.name.Equals("PlayerControl"))
            {
                // Contacts from objects without NpcControl are dropped here.
                otherNpcControl = otherBody.GetComponent<NpcControl>();
                if (otherNpcControl == null)
                    return;
                if (SpecialStatus(otherNpcControl))
                {
                    return;
                }
                // During a wheel manoeuvre an AINPC is passed on speed instead of damaged: an NPC
                // at 80 leaves the player at 88 and itself at 72. Any other NPC type is destroyed
                // from the front.
                if (carControl.isWheelL || carControl.isWheelR || carControl.isInSWheel)
                {
                    if (otherNpcControl.carType == CarControl.CarType.AINPC)
                    {
                        //自己加速1.1 npc减速0.9;
                        carControl.speed = otherNpcControl.speed * 1.1f;
                        otherNpcControl.speed *= 0.9f;
                    }
                    else
                    {
                        otherNpcControl.ChangeDieState(CarControl.DieStateDir.Front);
                    }
                }
                else
                {
                    ColliderLogic(other);
                }
            }
        }

    }
    void OnTriggerStay(Collider other)
    {
        if (carControl.IsCarGhost)
            return;
        if (!other.transform.name.Equals("BodyCollider"))
            return;
        if (other.transform.parent != null)
        {
            Transform otherBody = other.transform.parent;
            if (!otherBody.name.Equals("PlayerControl"))
            {
                otherNpcControl = otherBody.GetComponent<NpcControl>();
                if (otherNpcControl == null)
                    return;
                // Unlike Enter, Stay skips the special status check and just ignores contacts
                // while the player's own wheel flags are set.
                if (carControl.isWheelL || carControl.isWheelR)//自己轮子撞 就算了;
                    return;
                ColliderLogic(other);
            }
        }
    }
    /// <summary>
    /// 碰撞逻辑;
    /// </summary>
    /// <param name="other"></param>
    void ColliderLogic(Collider other)
    {
        GameObject fire;
        fire = carControl.carEffect.CreateSpark();
        if (fire != null)
        {
            Vector3 pos = other.ClosestPointOnBounds(otherNpcControl.transform.position);
            fire.transform.position = pos + new Vector3(0, 0.5f, 0);
        }
        // moveSpeedS decides which car hit which; when the player is faster or equal, only the
        // spark above is made.
        if (otherNpcControl.moveSpeedS > carControl.moveSpeedS)
        {
            if (!carControl.isInQTE)
            {
                // Damage is skipped during a QTE, but the mission counts and speed changes below
                // still apply.
                if (ArmouredCollider(carControl, otherNpcControl, other))
                    ;
                else
                    Hurt(carControl, otherNpcControl);
            }

            CareerMission m = StaticInfo.brain.careerMission;
            if (otherNpcControl.carType == CarControl.CarType.Thief)
            {
                CreateThiefEffect(carControl, other);
                if (m != null)
                    m.SubSecuricarCoin(otherNpcControl.thiefCount);
            }
            if (m != null)
                m.AddAstrictColliderCount(1);
            if (!CarAndNpcDie())
            {
            }
            // The player is pushed forward and the NPC slowed, both relative to the player's
            // speed: at 100 the player goes to 115 and the NPC to 50.
            float hs = carControl.speed;
            carControl.speed = hs * 1.15f;
            otherNpcControl.speed = hs * 0.5f;
            carControl.cFollow.OpenCollideShockTail();

        }

    }

    bool CarAndNpcDie()
    {
        // The NPC's death is credited to the player car as a collision.
        if (otherNpcControl.carHp <= 0)
        {
            otherNpcControl.ChangeDieState(carControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Collider);
        }
        if (carControl.carHp <= 0)
        {
            // If either rescue check returns true, the player stays alive and the method returns
            // before any death state.
            if (carControl.brain.IsDieChallengeUseFriend()) { return false; }
            if (carControl.ChallengeFunDieSprint()) { return false; }

            // A surviving NPC gets 10 percent nitrogen for taking out the player.
            if (otherNpcControl.carHp > 0 && otherNpcControl.carNitrogen != null)
                otherNpcControl.carNitrogen.AddPercentageNitrogen(10);
            carControl.ChangeDieState(CarControl.DieStateDir.Tail);
            return true;
        }
        return false;
    }

    bool SpecialStatus(NpcControl otherNpcControl)
    {
        if (carControl.IsCarGhost)
        {
            carControl.OpenGhostOvertakeCar(otherNpcControl.gameObject);
            return true;
        }
        if (carControl.IsCarSuper)
        {
            // isBySuperCarAtk makes the kill, kill tip and blood return happen once per NPC. Later
            // contacts still return true, so no other handling runs.
            if (otherNpcControl.isBySuperCarAtk == false)
            {
                otherNpcControl.carEffect.OpenBombEffect();
                otherNpcControl.ChangeDieState(CarControl.DieStateDir.Super);
                otherNpcControl.isBySuperCarAtk = true;
                StaticInfo.brain.uiLogic.SetKillTip(carControl, otherNpcControl);
                carControl.KillEmergencyToReturnBlood(otherNpcControl);
            }
            return true;
        }
        return false;
    }
    void CreateThiefEffect(CarControl carControl, Collider other)
    {
        Vector3 pos = other.ClosestPointOnBounds(otherNpcControl.transform.position);
        carControl.carEffect.CreateThiefEffect(pos);
    }
    //伤害系统(被撞车，攻击车);
    void Hurt(CarControl byAtkCar, CarControl atkCar)
    {
        // Damage needs the hitting car to beat the hit car's speed by more than 10 percent; at 100
        // the threshold is 110. The hitter then loses 4 percent of the hit car's hp. The hit car
        // loses 5 percent of the hitter's hp, read after the hitter's own loss.
        if (atkCar.speed <= byAtkCar.speed * 1.1f)
        {
        }
        else if (atkCar.speed > byAtkCar.speed * 1.1f)
        {
            //造成碰撞车速度差扣血;(被撞车扣除碰撞车血量一定比例);
            atkCar.SubCarHp(CarControl.SubCarType.Collider, byAtkCar.carHp * 0.04f);

            //碰撞车扣除被撞车血量一定比例伤害;
            byAtkCar.SubCarHp(CarControl.SubCarType.Collider, atkCar.carHp * 0.05f);
        }
    }
    Armoured armoured;
    /// <summary>
    /// 检测碰撞对方装甲
    /// </summary>
    /// <param name="byAtkCar">被撞对象</param>
    /// <param name="atkCar">攻击对象</param>
    /// <param name="other">碰撞体</param>
    bool ArmouredCollider(CarControl byAtkCar, CarControl atkCar, Collider other)
    {
        // Armour reacts only above the same 10 percent speed margin. The hitting car's armour
        // absorbs 10 points, and the hit car still loses 5 percent of the hitter's hp. A super
        // hitter returns false, so the normal damage path applies.
        if (atkCar.speed <= byAtkCar.speed * 1.1f)
        {
        }
        else if (atkCar.speed > byAtkCar.speed * 1.1f)
        {
            if (atkCar.curArmouredObj != null)
            {
                if (armoured == null)
                    armoured = atkCar.curArmouredObj.GetComponent<Armoured>();
                if (atkCar.IsCarSuper)
                    return false;
                Vector3 pos = other.ClosestPointOnBounds(transform.position);
                armoured.Injured(pos);
                armoured.WithstandAtk(10);
                //按倍数造成伤害;
                byAtkCar.SubCarHp(CarControl.SubCarType.Collider, atkCar.carHp * 0.05f);
                return true;
            }
        }
        return false;
    }
}
