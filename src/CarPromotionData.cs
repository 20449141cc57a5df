/*
 * Records one car's race tallies and turns its finishing rank into points through a fixed table.
 * KillerCupLogic and FleeCupLogic step timers with Time.deltaTime, so they suit a per-frame call.
 * They act only while this car is more than 150 or 200 units from the player's car along z, and
 * then roll random kill counts and hit-point changes through HpLogic. The player's car is fetched
 * from StaticInfo.brain on first use. CompareTo sorts the highest killerNumCount first.
 */
using UnityEngine;
using System;

public class CarPromotionData : IComparable<CarPromotionData>
{

    private CarControl playerControl;
    private float cupTime;
    private float hpLogicTime;

    public CarControl carControl { get; set; }
    public string carName { get; set; }
    public int playerRankNum { get; set; }
    public int killerNumCount { get; set; }
    public int killerCount { get; set; }
    public int ColliderCount { get; set; }
    public int useCards { get; set; }
    public bool isUseGril { get; set; }
    public int useNitrogen { get; set; }
    public int numScore { get; set; }

    public int GetGrilScore()
    {
        return isUseGril ? 1 : 0;
    }

    public int[] maxScore { get; set; }

    /// <summary>
    /// Maps rank to points: rank 1 gives 20 and rank 3 gives 10. Ranks from 7 up are clamped to the
    /// last index, so rank 9 gives index 8, clamped to 6, and scores 0. Ranks start at 1, and the
    /// result is also kept in numScore.
    /// </summary>
    public int UploadingScore()
    {
        maxScore = new int[] { 20, 15, 10, 6, 3, 1, 0 };
        int roadRankNum = playerRankNum - 1;
        if (roadRankNum >= maxScore.Length - 1)
        {
            roadRankNum = maxScore.Length - 1;
        }
        numScore = maxScore[roadRankNum];
        return numScore;
    }

    /// <summary>
    /// Performs the same table lookup as UploadingScore and returns the same value.
    /// </summary>
    public int UploadingPromotionScore()
    {
        maxScore = new int[] { 20, 15, 10, 6, 3, 1, 0 };
        int roadRankNum = playerRankNum - 1;
        if (roadRankNum >= maxScore.Length - 1)
        {
            roadRankNum = maxScore.Length - 1;
        }
        numScore = maxScore[roadRankNum];
        return numScore;
    }



    public void KillerCupLogic()
    {
        if (playerControl == null)
        {
            playerControl = StaticInfo.brain.carContorl;
        }
        // Distance counts along z only, in either direction; while the car is within 150, cupTime
        // neither grows nor resets.
        if (carControl.transform.position.z - playerControl.transform.position.z > 150f || playerControl.transform.position.z - carControl.transform.position.z > 150f)
        {
            cupTime += Time.deltaTime;
            if (cupTime >= 3.5f)
            {
                // The integer Range excludes its upper bound, so 0, 1 or 2 is added every 3.5
                // seconds.
                killerNumCount += UnityEngine.Random.Range(0, 3);
                cupTime = 0f;
            }
            HpLogic(3);
        }
    }

    public void FleeCupLogic()
    {
        if (playerControl == null)
        {
            playerControl = StaticInfo.brain.carContorl;
        }
        if (carControl.transform.position.z - playerControl.transform.position.z > 200f || playerControl.transform.position.z - carControl.transform.position.z > 200f)
        {
            HpLogic(1.5f);
        }
    }

    /// <summary>
    /// Adds deltaTime to hpLogicTime, a timer shared by both cup methods. Once the timer reaches
    /// the given number of seconds, a coin flip either heals 1 or 2 or deals 0 to 7 damage, and
    /// then the timer restarts.
    /// </summary>
    void HpLogic(float time)
    {
        hpLogicTime += Time.deltaTime;
        if (hpLogicTime >= time)
        {
            int randomHp = UnityEngine.Random.Range(0, 2);
            if (randomHp == 0)
            {
                carControl.AddCarHp(UnityEngine.Random.Range(1, 3));
            }
            else
            {
                carControl.SubCarHp(CarControl.SubCarType.Common, UnityEngine.Random.Range(0, 8),CarControl.SubCarLogType.Attack,null);
                if (carControl.carHp <= 0)
                {
                    // This path requires carControl to be an NpcControl, or the cast throws.
                    NpcControl temp_NpcControl = (NpcControl)carControl;
                    temp_NpcControl.ChangeDieState(CarControl.DieStateDir.Tail);
                }
            }
            hpLogicTime = 0;
        }
    }


    public int CompareTo(CarPromotionData other)
    {
        return other.killerNumCount.CompareTo(this.killerNumCount);
    }




}
