/*
 * Runs the boss head's trigger volume. A contact counts only when it comes from a car's
 * BodyCollider child, and it is traced to the car through that collider's parent. An NPC is
 * destroyed on entry. The player car takes a charge hit only while the boss is alive, past its
 * Wait phase and in the Charge status. ChargeStatus applies that hit and lets an armour object
 * absorb it through ArmouredCollider. It then moves the boss to ColliderTurn, so later Enter or
 * Stay calls stop matching Charge until BossControl sets it again. ColliderFalseStatus is a
 * separate public entry that damages the boss instead and sends it to Return.
 */
using UnityEngine;

public class BossHeadTrigger : MonoBehaviour
{
    public BossControl bossControl;
    /// <summary>
    /// Cached from the car's curArmouredObj on the first armoured hit and reused by every later
    /// call of ArmouredCollider.
    /// </summary>
    private Armoured armoured;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Only the car body child counts; the car itself is its parent, which the checks below
        // read.
        if (!other.transform.name.Equals("BodyCollider"))
            return;
        if (bossControl.isBossDie)
            return;
        if (bossControl.curBeginType == BossControl.BeginType.Wait)
            return;
        Transform otherBody = other.transform.parent;
        if (otherBody != null)
        {
            if (otherBody.name.Equals("PlayerControl"))
            {
                CarControl cc = otherBody.GetComponent<CarControl>();
                Debug.LogError("OnTriggerEnter " + bossControl.curBossChargeStatus);
                if (bossControl.curBossChargeStatus == BossControl.BossChargeStatus.Charge)
                {
                    ChargeStatus(other, cc);
                }
            }
            // Checked apart from the player branch, so an NPC touching the head is blown up
            // whatever the boss charge status is.
            if(otherBody.tag.Equals("NPC"))
            {
                NpcControl nc = otherBody.GetComponent<NpcControl>();
                nc.ChangeDieState(CarControl.DieStateDir.Tail);
                nc.carEffect.OpenBombEffect();
            }
        }
    }

    /// <summary>
    /// Repeats the player charge check on each physics step, so a player already inside the trigger
    /// when a charge starts is still hit; NPCs are handled only on entry.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (!other.transform.name.Equals("BodyCollider"))
            return;
        if (bossControl.isBossDie)
            return;
        if (bossControl.curBeginType == BossControl.BeginType.Wait)
            return;
        Transform otherBody = other.transform.parent;
        if (otherBody != null)
        {
            if (otherBody.name.Equals("PlayerControl"))
            {
                CarControl cc = otherBody.GetComponent<CarControl>();
                if (bossControl.curBossChargeStatus == BossControl.BossChargeStatus.Charge)
                {
                    ChargeStatus(other, cc);
                }
            }
        }
    }

    public void ChargeStatus(Collider other, CarControl carControl)
    {
        // Ghost and super cars take no charge hit at all: there is no damage, effect, sound or
        // status change, and the boss stays in Charge.
        if (carControl.IsCarGhost || carControl.IsCarSuper)
            return;
        // Armour takes the whole chargeAttack, so the car's hp and hurt count stay unchanged.
        if (ArmouredCollider(bossControl.chargeAttack, carControl, other))
        {
        }
        else
        {
            carControl.carDataStatistics.AddHurtByBossCount();
            carControl.SubCarHp(CarControl.SubCarType.Attack, bossControl.chargeAttack, CarControl.SubCarLogType.Attack);
            if (carControl.carHp <= 0)
            {
                carControl.ChangeDieState(CarControl.DieStateDir.Front);
            }
        }

        // The explosion is placed one unit above the point of the boss collider nearest the car,
        // and it is parented to that collider so it follows the boss.
        Vector3 pos = other.ClosestPointOnBounds(carControl.transform.position);
        GameObject effect = Instantiate(GamePrefabsLoad.effectList["E_PZ_Bomb"]) as GameObject;
        effect.transform.position = pos + Vector3.up;
        effect.transform.parent = other.transform;
        carControl.DisposeCollide(false, 0.3f);
        carControl.cFollow.OpenHitShock();
        // Random.Range with int arguments excludes the upper bound, so dir is 0 or 1 with equal
        // chance, picking the right or the left throw animation.
        int dir = Random.Range(0, 2);
        if (dir == 0)
        {
            carControl.carAnimator.PlayCarRightThrow();
        }
        else if (dir == 1)
        {
            carControl.carAnimator.PlayCarLeftThrow();
        }

        StaticInfo.GamingMusicSource.PlayEffect(26);
        // Leaving Charge here keeps it to one hit per charge, even though OnTriggerStay keeps
        // calling ChargeStatus.
        bossControl.curBossChargeStatus = BossControl.BossChargeStatus.ColliderTurn;
    }

    public void ColliderFalseStatus(Collider other, CarControl carControl)
    {
        // The boss takes 20 damage instead of the car, and the status change to Return below
        // happens whatever the positions are.
        bossControl.SubHp(20);
        Vector3 pos = other.ClosestPointOnBounds(carControl.transform.position);
        GameObject fire;
        fire = carControl.carEffect.CreateSpark();
        for (int i = 0; i < 4; i++)
        {
            if (fire != null)
            {
                float x = Random.Range(-1.5f, 1.5f);
                float y = Random.Range(-0.5f, 0.5f);
                fire.transform.position = pos + new Vector3(x, y, 0);
                fire.transform.parent = bossControl.transform;
            }
        }
        bossControl.curBossChargeStatus = BossControl.BossChargeStatus.Return;
        // The throw side follows the boss position. A boss at x 5 and a car at x 2 gives the right
        // throw and the left camera shock. The throw is skipped for a car already at zero hp, but
        // the shock is not.
        if (bossControl.transform.position.x > carControl.transform.position.x)
        {
            if (carControl.carHp > 0)
            {
                carControl.carAnimator.PlayCarRightThrow();   //变为计算碰撞动画;
            }
            carControl.cFollow.OpenCollideShockLeft();    //摄像机震动;
        }
        else
        {
            if (carControl.carHp > 0)
            {
                carControl.carAnimator.PlayCarLeftThrow();
            }
            carControl.cFollow.OpenCollideShockRight();    //摄像机震动;
        }
    }
    /// <summary>
    /// 检测碰撞对方装甲
    /// </summary>
    /// <param name="byAtkCar">攻击力</param>
    /// <param name="carControl">被撞对象</param>
    /// <param name="other">碰撞体</param>
    bool ArmouredCollider(float byAtkCar, CarControl carControl, Collider other)
    {
        // Returns true only when armour absorbed the hit. A super car with armour returns false,
        // and so does a car without armour.
        if (carControl.curArmouredObj != null)
        {
            if (armoured == null)
                armoured = carControl.curArmouredObj.GetComponent<Armoured>();
            if (carControl.IsCarSuper)
                return false;
            // The impact point is taken relative to this trigger's own position, not the car's.
            Vector3 pos = other.ClosestPointOnBounds(transform.position);
            armoured.Injured(pos);
            armoured.WithstandAtk(byAtkCar);
            return true;
        }
        return false;
    }
}
