/*
 * Handles the car's pickup trigger. Whenever another collider enters or stays inside it, the
 * collider's name selects one of several pickup handlers. Each handler applies the prop's effect
 * to the owning car, plays sound and flicker effects, adds challenge score or mission progress,
 * and destroys the prop. Each handler tests distinct names, so a given collider is acted on by at
 * most one branch per call. Every handler adds the prop to handledProps right before calling
 * Destroy, and the set is emptied once per frame in Update. carContorl must be assigned before any
 * prop trigger fires, since every matching branch dereferences it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmsCheckJump : MonoBehaviour
{
    public CarControl carContorl { get; set; }
    // Props already handled this frame, waiting for their deferred Destroy.
    private HashSet<GameObject> handledProps = new HashSet<GameObject>();
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's Destroy takes effect only at the end of the current frame, while physics
        // callbacks can run several times within one frame. Clearing here once per frame therefore
        // keeps only the props picked up in the current frame, whose objects still exist.
        handledProps.Clear();
    }

    //武器检测，角色接触道具事件
    void OnTriggerEnter(Collider other)
    {
        // Calls every handler in turn; each one checks the collider's name and does nothing when
        // it does not match.
        GetWeapon(other);
        GetRune(other);
        GetNitrogenbottle(other);
        GetHP(other);
        GetMoney(other);
    }

    // 武器检测，角色接触道具事件
    void OnTriggerStay(Collider other)
    {
        // Skips a prop already consumed this frame. Its Destroy is still pending, so without this
        // check a repeated stay callback would apply the same pickup a second time.
        if (handledProps.Contains(other.gameObject))
        {
            return;
        }
        GetWeapon(other);
        GetRune(other);
        GetNitrogenbottle(other);
        GetHP(other);
        GetMoney(other);
    }

    void OnTriggerExit(Collider other)
    {
    }

    /// <summary>
    /// Passing the prop's GameObject to AddScore gives the score popup the prop's position.
    /// </summary>
    void GetRune(Collider other)
    {
        if (other.name.Equals("RuneBig") || other.name.Equals("RuneSmall"))
        {// 如果碰到总的符文
            StaticInfo.GamingMusicSource.PlayEffect(10);
            carContorl.carEffect.CreateBoxFlicker();
            // Starts with the small-rune score and upgrades only for RuneBig, since the outer test
            // admits just these two names.
            CarChallengeData.ScoreType type = CarChallengeData.ScoreType.PropScore1;
            if (other.name.Equals("RuneBig"))
            {
                type = CarChallengeData.ScoreType.PropScore2;
            }
            // Scoring runs only when the car has challenge data; otherwise the pickup still plays
            // its effects and is destroyed.
            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddScore(type, other.gameObject);
            }
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);
        }
    }

    // 获取氮气瓶
    void GetNitrogenbottle(Collider other)
    {
        if (other.name.Equals("NitrogenbottleProp"))
        {
            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddPickupScore();
            }
            StaticInfo.GamingMusicSource.PlayEffect(4);
            PropControl propControl = other.GetComponent<PropControl>();
            float perNitrogen = propControl.addValue;
            // The bonus from girlUpdateProperty is computed from the base amount and added on top,
            // e.g. a base of 20 with a returned bonus of 4 gives 24.
            perNitrogen += carContorl.girlUpdateProperty.GetNitrogenAddition(perNitrogen);

            // AddPercentageNitrogen returns a value that is truncated to int for the on-screen
            // message.
            float curPerNitrogen = carContorl.carNitrogen.AddPercentageNitrogen(perNitrogen);
            carContorl.brain.uiLogic.SetGamingMessage(ValueInfoCtrl.State.DanQiAdd, (int)curPerNitrogen);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupNitrogenEffect();
            carContorl.carEffect.CreateNitrogenFlicker();
            // Removing the prop from brain.propLists keeps that list free of an object that is
            // destroyed at the end of the frame.
            carContorl.brain.propLists.Remove(other.gameObject);
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);

            // Mission progress runs after Destroy but still reads propControl, which works because
            // Unity defers destruction to the end of the frame.
            CareerMission ms = StaticInfo.brain.careerMission;
            if (ms != null)//任务
            {
                ms.AddScore(ms.addPutScore);
                ms.AddGatherCount(propControl.propSignID);
                ms.AddPickEndPropCount(carContorl);
                ms.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    // 获取血瓶
    void GetHP(Collider other)
    {
        if (other.name.Equals("HpProp"))
        {
            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddPickupScore();
            }
            StaticInfo.GamingMusicSource.PlayEffect(2);
            // The first qualifying pickup plays the hint voice line. It then clears isFirstOver,
            // sets isInsBlo and saves the profile, so later pickups skip the hint.
            if (!StaticInfo.Setting.isInsBlo &&
                StaticInfo.GamingMusicSource.isFirstOver &&
                StaticInfo.GameModel != StaticInfo.ModelType.NewBie)
            {
                StaticInfo.GamingMusicSource.isFirstOver = false;
                StaticInfo.GamingMusicSource.PlayFirstTime("BloodVial_Instruction");
                StaticInfo.Setting.isInsBlo = true;
                FileOperation.SaveProfile();
            }

            CareerMission cm = StaticInfo.brain.careerMission;

            PropControl propControl = other.GetComponent<PropControl>();

            // addValue is a percentage of the car's maximum HP. For example, addValue 20 with
            // carMaxHp 500 gives 20 / 100 × 500 = 100 HP before the girlUpdateProperty bonus is
            // added.
            float perHp = propControl.addValue / 100f * carContorl.carMaxHp;
            perHp += carContorl.girlUpdateProperty.GetHpAddition(perHp);
            carContorl.AddCarHp(perHp);

            carContorl.carEffect.CreateHpFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupHpEffect();
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);

            if (cm != null)
            {
                cm.AddScore(cm.addPutScore);

                cm.AddGatherCount(propControl.propSignID);
                cm.AddPickEndPropCount(carContorl);
                cm.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
        else if (other.name.Equals("RecoverRuneProp"))
        {
            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddPickupScore();
            }
            StaticInfo.GamingMusicSource.PlayEffect(2);

            // Same HP formula and cleanup as HpProp, but this branch plays no hint line and adds
            // no mission progress.
            PropControl propControl = other.GetComponent<PropControl>();
            float perHp = propControl.addValue / 100f * carContorl.carMaxHp;
            perHp += carContorl.girlUpdateProperty.GetHpAddition(perHp);
            carContorl.AddCarHp(perHp);

            carContorl.carEffect.CreateHpFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            carContorl.brain.uiLogic.infoUIEffect.OpenPickupHpEffect();
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);
        }
    }

    // 获取金币
    void GetMoney(Collider other)
    {
        if (other.name.Equals("MoneyProp"))
        {
            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddPickupScore();
            }
            // Outside NewBie mode, a gold pickup plays either the one-time hint line (then marks
            // isInsGold and saves the profile) or one of two pickup voice lines. NewBie mode plays
            // neither.
            if (StaticInfo.GameModel != StaticInfo.ModelType.NewBie)
            {
                if (!StaticInfo.Setting.isInsGold && StaticInfo.GamingMusicSource.isFirstOver)
                {
                    StaticInfo.GamingMusicSource.isFirstOver = false;
                    StaticInfo.GamingMusicSource.PlayFirstTime("Gold_Instrution");
                    StaticInfo.Setting.isInsGold = true;
                    FileOperation.SaveProfile();
                }
                else
                {
                    // Random.Range with int arguments excludes the maximum, so idx is 0 or 1 and
                    // each voice line plays about half the time.
                    int idx = Random.Range(0, 2);
                    if (idx == 1)
                    {
                        StaticInfo.GamingMusicSource.PlayVoice("Gold_Eat");
                    }
                    else
                    {
                        StaticInfo.GamingMusicSource.PlayVoice("Gold_Eat_2");
                    }
                }

            }
            StaticInfo.GamingMusicSource.PlayEffect(5);
            CareerMission cm = StaticInfo.brain.careerMission;

            PropControl propControl = other.GetComponent<PropControl>();
            // The cast truncates toward zero, so an addValue of 12.9 adds 12 gold to the level
            // total.
            int value = (int)propControl.addValue;
            carContorl.brain.curLevelGold += value;
            carContorl.carEffect.CreateCoinFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);

            if (cm != null)
            {
                cm.AddScore(cm.addPutScore);

                cm.AddGatherCount(propControl.propSignID);
                cm.AddPickEndPropCount(carContorl);
                cm.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
        else if (other.name.Equals("GoldHeapProp"))
        {
            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddPickupScore();
            }

            // A gold heap uses its own sound effect and no voice line, but otherwise follows the
            // same gold, cleanup and mission steps as MoneyProp.
            StaticInfo.GamingMusicSource.PlayEffect(6);

            PropControl propControl = other.GetComponent<PropControl>();

            int value = (int)propControl.addValue;

            carContorl.brain.curLevelGold += value;
            carContorl.carEffect.CreateCoinFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);

            CareerMission ms = StaticInfo.brain.careerMission;
            if (ms != null)
            {
                ms.AddScore(ms.addPutScore);
                ms.AddGatherCount(propControl.propSignID);
                ms.AddPickEndPropCount(carContorl);
                ms.AddPickTimePropCount(carContorl, propControl.propSignID);
            }
        }
    }

    // 获取武器
    void GetWeapon(Collider other)
    {
        // The prop is destroyed before the weapon is granted. If curShowType matches none of the
        // three cases, only the log, score, sound and flicker steps happen.
        if (other.gameObject.name.Equals("PropWeapon"))
        {
            // Only the player's car counts weapon pickups in the game log.
            if (carContorl.carType == CarControl.CarType.Player)
            {
                carContorl.gamelog.weapon_gain++;
            }

            if (carContorl.challengeData != null)
            {
                carContorl.challengeData.AddPickupScore();
            }

            StaticInfo.GamingMusicSource.PlayEffect(1);

            carContorl.carEffect.CreateBoxFlicker();
            carContorl.brain.propLists.Remove(other.gameObject);
            handledProps.Add(other.gameObject);
            Destroy(other.gameObject);

            switch (carContorl.carWeaponProperty.curShowType)
            {
                case CarWeaponProperty.ShowType.GatlingGun:// 加特林枪炮
                    {
                        ReserveWeapon(PropsName.geLinJiQiang);

                        // Every case reserves the weapon. When the car holds no common weapon, it
                        // also pulls that weapon out through createWeapon and calls
                        // GirlAmmoPickCount.
                        if (carContorl.commonWeapon == null)
                        {
                            carContorl.createWeapon.PullGatlingGun();
                            carContorl.GirlAmmoPickCount();

                        }
                        break;
                    }
                case CarWeaponProperty.ShowType.GuidedMissile:// 导弹
                    {
                        ReserveWeapon(PropsName.daodan);

                        if (carContorl.commonWeapon == null)
                        {
                            carContorl.createWeapon.PullGuidedMissile();
                            carContorl.GirlAmmoPickCount();


                        }
                        break;
                    }
                case CarWeaponProperty.ShowType.LaserGun:// 激光枪炮
                    {
                        ReserveWeapon(PropsName.jiGuangQiang);

                        if (carContorl.commonWeapon == null)
                        {
                            carContorl.createWeapon.PullLaserGun();
                            carContorl.GirlAmmoPickCount();

                        }
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// 预留武器显示
    /// </summary>
    void ReserveWeapon(PropsName type)
    {
        // Shows the reserved weapon's icon in the HUD slot and records the reserve on the car;
        // each weapon case calls this before deciding whether to pull the weapon out.
        carContorl.brain.uiLogic.infoUIManage.setDaoJuSp1(true, type);
        carContorl.AddWeaponReserve();
    }
}
