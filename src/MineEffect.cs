/*
 * Runs a mine blast that lasts 1.5 seconds and damages each car body entering it at most once.
 * Ghost, super, road-king, armoured and owner cars are skipped. Damage also needs the car to be on
 * the ground and out of the four wheel or track states. Player cars hit are counted and get a
 * sound and a screen shake, and cars at zero hp are put into NPC or player death states.
 */
using UnityEngine;
using System.Collections.Generic;

public class MineEffect : MonoBehaviour
{
    public GameObject useObj { get; set; }
    public CarControl useControl { get; set; }
    public float atk { get; set; }
    private float destoryTime;
    List<CarControl> injuryTimeObj;
    // Use this for initialization
    void Start()
    {
        injuryTimeObj = new List<CarControl>();
        if (useControl)
        {
            useObj = useControl.gameObject;
        }
    }

    void FixedUpdate()
    {
        destoryTime += Time.deltaTime;
        if (destoryTime >= 1.5f)
            Destroy(this.gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        HandleTrigger(other);
    }

    /// <summary>
    /// 地雷判断方法
    /// </summary>
    /// <param name="other"></param>
    private void HandleTrigger(Collider other)
    {

        if (other.name.Equals("BodyCollider"))
        {
            Transform bodyTransform = other.transform.parent;
            CarControl car = bodyTransform.GetComponent<CarControl>();

            if(car.IsCarGhost)//幽灵状态
            {
                return; 
            }
            if(car.IsCarSuper)//超神状态
            {
                return;
            }
            if(car.IsCarRoadKing)//路霸状态
            {
                return;
            }

            if (useControl != null)
            {
                if (useControl.Equals(car))
                {
                    return;
                }
            }

            // A car with armour equipped is ignored completely and not recorded, so it is tested
            // again on later triggers.
            if (car.curArmouredObj)
            {
                return;
            }

            foreach (CarControl obj in injuryTimeObj)
            {
                if (obj.Equals(car))
                {
                    return;
                }
            }
            // Hp loss needs all four wheel and track flags false and the car's y at or below its
            // groundHigh, so an airborne car takes no damage.
            if (!car.isWheelL && !car.isWheelR && !car.isInSWheel && !car.isInTortuous)
            {
                if (car.transform.position.y <= car.groundHigh)
                {
                    car.SubCarHp(CarControl.SubCarType.Attack, atk, CarControl.SubCarLogType.Attack, useControl);
                }
            }
            // Player statistics, sound and shake run even when no damage was applied above.
            if (car.tag.Equals("Player"))
            {
                car.carDataStatistics.AddHurtByBossCount();
                StaticInfo.GamingMusicSource.PlayEffect(30, false);
                car.cFollow.OpenHitShock();

                if (StaticInfo.GameModel == StaticInfo.ModelType.EnduranceChallenge
                    || StaticInfo.GameModel == StaticInfo.ModelType.FireChallenge)//生存、火力挑战
                {
                    (StaticInfo.brain.gamePattern as ChallengePattern).randEventHurtCount++;
                }

            }
            if (car.carHp <= 0)//死了
            {
                if (useControl != null)
                {
                    StaticInfo.brain.uiLogic.SetKillTip(useControl, car);
                }

                if (car.tag.Equals("NPC"))
                {
                    NpcControl np = car as NpcControl;

                    // The special NPC death effect is created only for a player's kill of a
                    // Special car.
                    if (useControl != null && useControl.carType == CarControl.CarType.Player && car.carType == CarControl.CarType.Special)
                    {
                        np.npcSpecial.CreateDieEffect();
                    }
                    np.ChangeDieState(this.useControl, CarControl.DieStateDir.Tail, CarControl.AccountType.Weapon, 1);
                    
                }
                if (car.tag.Equals("Player"))
                {
                    car.ChangeDieState(CarControl.DieStateDir.Tail);

                }
            }
            // A car is recorded after any outcome, so this blast handles it only once.
            injuryTimeObj.Add(car);
        }
    }
}
