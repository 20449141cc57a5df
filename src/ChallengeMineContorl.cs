/*
 * Runs one timed mine attack on the car held by brain. A 3 second warning comes first, then
 * volleys of mines placed 180 units ahead of the car in random lanes. Afterwards a 2.5 second
 * reward pause sets pattern back to Wait and destroys the object. Volley size and spacing follow
 * fixed count rules, and one mine in each volley always lands in the target's own lane.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeMineContorl : MonoBehaviour
{

    private enum State
    {
        Warning,
        Mine,
        Reward
    }

    #region 全局变量

    public Brain brain { get; set; }
    public ChallengePattern pattern { get; set; }

    //目标
    private CarControl carControl;

    public float atk { get; set; }

    private State curState;

    private float warningTime;//警告持续时间
    private float rewardTime;//奖励持续时间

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
        ChangeState(State.Warning);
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
            case State.Mine:
                pattern.CloseWarn();
                break;
            case State.Reward:
                rewardTime = 2.5f;
                break;
            default:
                break;

        }

        // carControl is refreshed on every state change and every tick, so the mines aim at
        // whichever car brain holds at the moment.
        carControl = brain.carContorl;
    }


    private void FixedUpdate()
    {
        carControl = brain.carContorl;
        switch (curState)
        {
            case State.Warning:
                warningTime -= Time.deltaTime;
                if (warningTime <= 0)
                {
                    //结束警告进入射击
                    ChangeState(State.Mine);
                }
                break;
            case State.Mine:
                // Once fireMaxCount volleys are placed, the next tick moves to Reward. With
                // fireMaxCount at 0 this happens right after the warning.
                if (fireCount < fireMaxCount)
                {
                    if (carControl.transform.position.z >= openFireDis)
                    {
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
                        // The first volley fires when the car's z reaches 0, and later ones every
                        // triggerCreateDis units of travel. For example, a car at z 80 with
                        // triggerCreateDis 60 gets volleys at 80, 140 and 200.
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
                else
                {
                    ChangeState(State.Reward);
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




        }
    }

    private void Fire(int count, int maxCount = 0)
    {
        //这里发送子弹是根据目标的位置随机的发送子弹
        int c = count;
        if (maxCount != 0)
        {
            // The int overload of Random.Range leaves out its upper bound, so Fire(3, 4) places 3
            // or 4 mines.
            c = Random.Range(count, maxCount + 1);
        }
        bool only = true;
        ResetFirePosList();
        for (int i = 0; i < c; i++)
        {
            int index = Random.Range(0, firePosList.Count);
            if (only)
            {
                // The first pick is forced to the target's wheelID, and since the list was just
                // refilled with 0 to 4, that index is also that lane. Removing it sends the other
                // mines to other lanes.
                index = carControl.wheelID;
                only = false;
            }
            CreateMine(firePosList[index], carControl.transform.position.z + 180, atk);

            firePosList.RemoveAt(index);
        }
    }

    public void CreateMine(int wheel, float z, float atk)
    {
        var mineObj = Instantiate(GamePrefabsLoad.challengeList["ChallengeMine"]) as GameObject;
        var mine = mineObj.GetComponent<MineAnimator>();
        mine.injuredEffect = GamePrefabsLoad.challengeList["ChallengeMineEffect"];
        mine.atk = atk;
        // Lane x comes from brain.carContorl rather than the cached carControl. Each mine gets
        // this attack's atk and is added to brain.propLists.
        mineObj.transform.position = new Vector3(brain.carContorl.wheelPosX[wheel], 0, z);
        brain.propLists.Add(mineObj);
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
