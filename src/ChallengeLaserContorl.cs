/*
 * Runs one timed laser attack on the car held by brain, in stages set only through ChangeState: a
 * plane flies ahead, then a warning, then firing, then a reward pause. While firing, each volley
 * drops tip markers in random lanes 180 units ahead, one of them in the target's own lane. Any
 * marker the car comes within 10 units of is swapped for a laser hit that carries atk. Once every
 * volley is spent and no marker is left, the reward pause ends by setting pattern back to Wait and
 * destroying the object. brain and pattern must be set before Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeLaserContorl : MonoBehaviour
{

    private enum State
    {
        Warning,
        Plane,
        Laser,
        Reward
    }

    #region 全局变量

    public Brain brain { get; set; }
    public ChallengePattern pattern { get; set; }

    //目标
    private CarControl carControl;

    public float atk { get; set; }

    //距离X米发射子弹
    //初始值保证为0,距离为触发创建的距离
    private float openFireDis;

    //计算发送子弹的个数
    public float triggerCreateDis { get; set; }
    public int fireMaxCount { get; set; }//子弹的最大个数
    private int fireCount;//已经发送的子弹的数量

    //发射的位置
    private List<int> firePosList;

    #endregion

    // Use this for initialization
    void Start()
    {
        firePosList = new List<int>();
        atkTipEffectList = new List<GameObject>();
        // carControl has to be assigned before ChangeState(State.Plane), because that call places
        // the plane relative to the car.
        carControl = brain.carContorl;
        ChangeState(State.Plane);
    }

    private State curState;
    private float warningTime;//警告持续时间
    private float rewardTime;//奖励持续时间

    private List<GameObject> atkTipEffectList;

    private GameObject curSmokeEffect;//当前的烟雾特效
    private bool isCreateSmoke;

    private GameObject curPlane;
    private float planePosZ;

    #region 创建弹道(Plane)

    public void CreatePlane()
    {
    }
    #endregion

    #region 创建烟雾效果(Smoke)
    public void CreateSmoke()
    {
    }
    #endregion


    private void FixedUpdate()
    {
        // The target is read again every tick, so the attack follows whichever car brain holds at
        // the moment.
        carControl = brain.carContorl;

        // While isCreateSmoke is on, one smoke object is kept 150 units ahead of the car at x = 0.
        // It is created on the first tick and moved on later ticks, and turning the flag off
        // destroys it.
        if (isCreateSmoke)
        {
            if (curSmokeEffect != null)
            {
                curSmokeEffect.transform.position = new Vector3(0, 0, carControl.transform.position.z + 150);
            }
            else
            {
                curSmokeEffect = Instantiate(GamePrefabsLoad.challengeList["SmokeBombBomb"]) as GameObject;
            }
        }
        else
        {
            if (curSmokeEffect != null)
            {
                Destroy(curSmokeEffect);
            }
        }

        switch (curState)
        {
            case State.Plane:
                // The plane gains 1 unit per tick on the car, starting 10 units behind it. After
                // 150 ticks it is 140 ahead, and then it is removed and the smoke and warning
                // begin.
                planePosZ += 1;
                curPlane.transform.position = new Vector3(0, 5, carControl.transform.position.z - 10 + planePosZ);
                if (planePosZ >= 150)
                {
                    isCreateSmoke = true;
                    Destroy(curPlane);
                    ChangeState(State.Warning);
                }
                break;
            case State.Warning:
                warningTime -= Time.deltaTime;
                if (warningTime <= 0)
                {
                    //结束警告进入射击
                    ChangeState(State.Laser);
                }
                break;
            case State.Laser:
                if (fireCount < fireMaxCount)
                {
                    if (carControl.transform.position.z >= openFireDis)
                    {
                        // Volley size grows with the count: volleys 0 to 2 fire 2 or 3 markers,
                        // volleys 3 to 5 fire 3, and volley 6 onward fires 3 or 4.
                        if (fireCount <= 2)
                        {
                            Fire(2, 3);
                        }
                        else if (fireCount >= 3 && fireCount <= 5)
                        {
                            Fire(3);
                        }
                        else if (fireCount >= 6)
                        {
                            Fire(3, 4);
                        }
                        fireCount++;
                        // openFireDis starts at 0, so the first volley comes once the car's z is
                        // at least 0, and later thresholds are counted from the car. For example,
                        // with the car at z 100 and triggerCreateDis 50, volleys fire at 100, then
                        // 150, then 200.
                        if (openFireDis == 0)
                        {
                            openFireDis += carControl.transform.position.z + triggerCreateDis;
                        }
                        else
                        {
                            openFireDis += triggerCreateDis;
                        }
                    }
                }

                for (int i = 0; i < atkTipEffectList.Count; i++)
                {
                    // Markers destroyed elsewhere leave null entries in the list, and these are
                    // dropped here.
                    if (atkTipEffectList[i] == null)
                    {
                        atkTipEffectList.Remove(atkTipEffectList[i]);
                    }
                    else
                    {
                        if (atkTipEffectList[i].transform.position.z < carControl.transform.position.z + 10)
                        {
                            var obj = Instantiate(GamePrefabsLoad.challengeList["LaserGunEffectChallenge"]) as GameObject;
                            // The laser hit keeps the marker's lane but starts 50 units behind the
                            // car.
                            obj.transform.position = new Vector3(atkTipEffectList[i].transform.position.x, 0.8f, carControl.transform.position.z - 50);
                            obj.GetComponent<LaserGunEffectChallenge>().atk = atk;
                            StaticInfo.GamingMusicSource.PlayEffect(24, false);
                            Destroy(atkTipEffectList[i]);
                            atkTipEffectList.Remove(atkTipEffectList[i]);
                        }
                    }
                }
                // Reward needs both conditions, so any marker still on the road keeps the attack
                // in Laser.
                if (fireCount >= fireMaxCount && atkTipEffectList.Count <= 0)//发送完毕开始解冻
                {
                    ChangeState(State.Reward);
                    isCreateSmoke = false;
                }
                break;
            case State.Reward:
                rewardTime -= Time.deltaTime;
                if (rewardTime <= 0)
                {
                    pattern.ChangeRandomEventType(ChallengePattern.RandomEventType.Wait);
                    Destroy(gameObject);
                }
                break;
            default:
                break;

        }
    }

    private void ChangeState(State s)
    {
        curState = s;
        switch (curState)
        {
            case State.Warning:
                warningTime = 3f;
                pattern.OpenWarn("2");
                break;
            case State.Plane:
                // The plane is only created when none exists, so entering Plane again does not
                // make a second one.
                if (curPlane == null)
                {
                    curPlane = Instantiate(GamePrefabsLoad.challengeList["PlaneChallengeLaser"]) as GameObject;
                    curPlane.transform.position = new Vector3(0, 5, carControl.transform.position.z - 10);
                }
                break;
            case State.Laser:
                pattern.CloseWarn();
                break;
            case State.Reward:
                rewardTime = 2.5f;
                break;
            default:
                break;

        }

    }

    private void Fire(int count, int maxCount = 0)
    {
        //这里发送子弹是根据目标的位置随机的发送子弹
        int c = count;
        if (maxCount != 0)
        {
            // The int overload of Random.Range leaves out its upper bound, which is why 1 is
            // added: Fire(2, 3) yields 2 or 3 markers.
            c = Random.Range(count, maxCount + 1);
        }
        bool only = true;
        ResetFirePosList();
        for (int i = 0; i < c; i++)
        {
            // firePosList is refilled with lanes 0 to 4 for each volley, and each lane is removed
            // once used, so no lane repeats within a volley. The first pick is forced to the
            // target's wheelID, which matches its lane because the list was just refilled.
            int index = Random.Range(0, firePosList.Count);
            if (only)
            {
                index = carControl.wheelID;
                only = false;
            }
            FireTipEffect(firePosList[index]);
            firePosList.RemoveAt(index);
        }
    }


    //创建攻击的提示效果
    //wheelID:轮子的位置
    private void FireTipEffect(int wheelID)
    {
        //得预加载攻击提示
        GamePrefabsLoad.LoadAllPrefabs(this, new string[] { "LaserFireTipEffect" }, GamePrefabsLoad.LoadPrefabsType.Weapon,
            () =>
            {
                // The marker is only created, and only added to atkTipEffectList and
                // brain.fireTipEffectLists, when the loader's callback runs.
                var obj = Instantiate(GamePrefabsLoad.weaponList["LaserFireTipEffect"]) as GameObject;
                obj.transform.position = new Vector3(carControl.wheelPosX[wheelID], 0, carControl.transform.position.z + 180);
                atkTipEffectList.Add(obj);
                brain.fireTipEffectLists.Add(obj);
            });
    }

    private void ResetFirePosList()
    {
        firePosList.Clear();
        for (int i = 0; i < 5; i++)
        {
            firePosList.Add(i);
        }
    }
}
