/// <summary>
/// Holds the state and damage rules shared by the NPC collision triggers: the player car, the other
/// NPC involved, and the onlyColliderTime cooldown that subclasses count down and reset. Hurt and
/// ArmouredCollider apply damage only when the attacker is more than 1.1 times the speed of the car
/// being hit. CheckBossNpc handles a boss bomb NPC hitting the player. Subclasses must assign
/// carControl, and otherNpcControl where it is used, before calling these helpers.
/// </summary>
public class NpcTriggerParent : UnityEngine.MonoBehaviour {
    protected float onlyColliderTime = 0;

    public CarControl carControl {
        set;
        get;
    }
    public NpcControl otherNpcControl {
        set;
        get;
    }

    private Armoured armoured;
    //主角车碰撞：需要检测碰撞优先级，判定由谁先受伤，判断前已经排除双方同时碰撞时过高速度的可能性【施加碰撞伤害】
    protected void Hurt(CarControl byAtkCar, CarControl atkCar) {
        // Returns early only when neither car is a Player or an AINPC.
        if (byAtkCar.carType != CarControl.CarType.Player &&
            byAtkCar.carType != CarControl.CarType.AINPC &&
            atkCar.carType != CarControl.CarType.Player &&
            atkCar.carType != CarControl.CarType.AINPC) {
            return;
        }

        //当撞击的车辆速度小于于被撞击的速度时
        if (atkCar.speed <= byAtkCar.speed * 1.1f) {
        } else if (atkCar.speed > byAtkCar.speed * 1.1f) {
            //2.当撞击的车辆速度大于被撞击车辆的速度时，双方按对方血量的4%与5%受伤害
            atkCar.SubCarHp(CarControl.SubCarType.Collider, byAtkCar.carHp * 0.04f, CarControl.SubCarLogType.Other, null);
            // atkCar loses hp first, so this 5% is taken from its already reduced hp. For example,
            // at 100 hp each: atkCar drops to 96, and byAtkCar loses 4.8.
            byAtkCar.SubCarHp(CarControl.SubCarType.Collider, atkCar.carHp * 0.05f, CarControl.SubCarLogType.Other, null);
        }
    }

    //撞击到装甲车的模块
    protected bool ArmouredCollider(CarControl byAtkCar, CarControl atkCar, UnityEngine.Collider other) {
        //当撞击的车辆速度小于于被撞击的速度时
        if (atkCar.speed <= byAtkCar.speed * 1.1f) {

        } else if (atkCar.speed > byAtkCar.speed * 1.1f) {
            //2.当撞击的车辆速度大于被撞击车辆的速度时
            if (atkCar.curArmouredObj != null) {
                //保存装甲车当前碰撞物体
                if (armoured == null) {
                    // Cached from the first armoured object seen and reused on later calls.
                    armoured = atkCar.curArmouredObj.GetComponent<Armoured>();
                }

                //超级车碰撞装甲车，则忽略装甲车【不受伤害】，装甲车爆炸
                if (atkCar.IsCarSuper) {
                    // Returning false makes the caller apply normal Hurt damage instead.
                    return false;
                }

                UnityEngine.Vector3 point = other.ClosestPointOnBounds(transform.position);
                armoured.Injured(point);

                //让装甲车抗所有伤害
                armoured.WithstandAtk(10f);

                //碰撞的一方受到5%普通伤害。
                byAtkCar.SubCarHp(CarControl.SubCarType.Collider, atkCar.carHp * 0.05f, CarControl.SubCarLogType.Other, null);
                // Returning true tells the caller to skip Hurt.
                return true;
            }
        }
        return false;
    }

    //生涯模式——车辆被窃贼车碰撞，扣除财富值
    protected void CreateThiefEffect(CarControl carControl, CarControl byColCar, UnityEngine.Collider other) {
        UnityEngine.Vector3 point = other.ClosestPointOnBounds(byColCar.transform.position);
        carControl.carEffect.CreateThiefEffect(point);
    }

    /// <summary>
    /// Boss bomb damage is read from the boss weapon while it is still 0 and then reused.
    /// </summary>
    protected bool CheckBossNpc(CarControl myNpcControl) {
        if (myNpcControl.carType == CarControl.CarType.BossNpc) {
            if (bossNpcbombAtk == 0) {
                bossNpcbombAtk = StaticInfo.brain.bossControl.bossWeapon.npcBombAtk;
            }
            carControl.SubCarHp(CarControl.SubCarType.Common, bossNpcbombAtk, CarControl.SubCarLogType.Other, null);
            carControl.cFollow.OpenHitShock();
            carControl.carEffect.OpenBombEffect();
            myNpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
            StaticInfo.brain.CreateBigBombEffect(myNpcControl.transform.position + new UnityEngine.Vector3(0, 0, 2f), UnityEngine.Vector3.one);
            return true;
        }
        return false;
    }

    private float bossNpcbombAtk = 0f;
}
