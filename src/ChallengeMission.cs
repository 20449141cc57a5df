/*
 * Sets up and tracks the single mission of a challenge run. The constructor picks the mission id
 * from the player's configured tasks, reads its target and tip text, and shows the tip UI. It also
 * grants any gold in the mission's reward bag. The id doubles as a MissionType value, so it
 * selects which counter MissionUpdate, GetMissionValue and GetRewardBagID read. Counters are
 * clamped at their target, and GetRewardBagID returns the bag id only when the active counter has
 * reached it.
 */
using UnityEngine;

public class ChallengeMission
{
    public enum MissionType
    {
        DestroyCar = 1,
        Overtake = 2,
        PickGhost = 3,
        GainScore = 4,
        RunMeter = 5,
        RandEvent = 6
    }

    private ModelChallengeMission challengeMission { get; set; }
    private Brain brain;

    /// <summary>
    /// Tip pieces from MissionGamingTip split on '-': the first is shown before the counter text
    /// and the second after it.
    /// </summary>
    private string[] missionTip;
    private int destroyCarCount = 0;
    private int maxDestroyCarCount = 0;
    public string missionName { get; set; }
    private int overtakeCount = 0;
    private int maxOvertakeCarCount = 0;
    /// <summary>
    /// The card super and road king counters have no MissionType and are not set up by InitMission,
    /// so their targets stay 0 and their Add methods clamp them to 0.
    /// </summary>
    private int cardSuperCount = 0;
    private int maxCardSuperCount = 0;
    private int cardRoadKingCount = 0;
    private int maxCardRoadKingCount = 0;
    private int cardGhostCount = 0;
    private int maxCardGhostCount = 0;
    private int gainScoreCount = 0;
    private int maxGainScoreCount = 0;
    private int runMeterCount = 0;
    private int maxRunMeterCount = 0;
    private int randEventCount = 0;
    private int maxRandEventCount = 0;

    /// <summary>
    /// Parsed from the chosen task id and compared with the MissionType values; ids outside 1 to 6
    /// track nothing, show no counter and give an empty bag id.
    /// </summary>
    public int missionID { get; private set; }

    /// <summary>
    /// Tip panel created in the constructor; SetMissionFont writes into it.
    /// </summary>
    private UIGameBeginTaskTip taskForm { get; set; }

    public ChallengeMission(Brain b)
    {
        string missionID = GetMission();
        brain = b;
        challengeMission = StaticInfo.ModelChallengeMission[missionID];
        taskForm = brain.uiLogic.CreateMissionTip(1);
        // missionID has to be set before InitMission, whose switch reads it to decide which target
        // to store.
        this.missionID = int.Parse(missionID);
        InitMission(challengeMission.value);
        missionTip = challengeMission.MissionGamingTip.Split('-');
        // The first call creates the tip text through AddText and the second goes through
        // SetValue. For RunMeter, each call also adds the current moveSpeedS to the distance.
        MissionUpdate();
        MissionUpdate();
        // Only gold entries of the bag have an effect here: each Gold/Gold reward adds its count
        // through setAddGold, and diamond, prop and car entries fall through without action.
        // RewardType and RewardCount are read side by side by index.
        if (!challengeMission.bagId.Equals(string.Empty))
        {
            ExcessiveRewardProp er = StaticInfo.ExcessiveRewardProp[challengeMission.bagId];
            for (int i = 0; i < er.RewardType.Length; i++)
            {
                ModelPropType propType = StaticInfo.ModelPropType[er.RewardType[i]];
                int rewardCount = er.RewardCount[i];
                int bigType = propType.BigType;
                switch (bigType)
                {
                    case (int)GamingStaticData.PropBigType.Gold:
                        {
                            int propSmallType = propType.SmallType;
                            switch (propSmallType)
                            {
                                case (int)GamingStaticData.PropDiamond.Gold:
                                    brain.uiLogic.infoUIManage.setAddGold(rewardCount);
                                    break;
                                case (int)GamingStaticData.PropDiamond.Diamond:
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case (int)GamingStaticData.PropBigType.Prop:
                        {
                        }
                        break;
                    case (int)GamingStaticData.PropBigType.Car:
                        break;
                    default:
                        break;
                }
            }
        }
    }

    private string GetMission()
    {
        // Scans the configured tasks in order and returns the first id that also appears in
        // ChallengeRandomTasks. Tasks "4","2" with random tasks "2","4" give "4", and no match
        // gives an empty string.
        for (int i = 0; i < StaticInfo.MyChallengeConfig.task.Count; i++)
        {
            for (int j = 0; j < StaticInfo.ChallengeRandomTasks.Count; j++)
            {
                if (StaticInfo.MyChallengeConfig.task[i].id.Equals(StaticInfo.ChallengeRandomTasks[j]))
                {
                    return StaticInfo.ChallengeRandomTasks[j];
                }
            }
        }
        return string.Empty;
    }

    private bool isInitMissionFont = true;

    /// <summary>
    /// The first call builds the tip from the two tip pieces around s2 and flips isInitMissionFont;
    /// later calls pass only the new value to SetValue.
    /// </summary>
    private void SetMissionFont(string s2)
    {
        if (isInitMissionFont)
        {
            string s11 = string.Empty;
            // Missing tip pieces become empty strings, so a tip with no '-' gives just the text
            // before the counter.
            if (missionTip.Length > 0)
            {
                s11 = missionTip[0];
            }
            string s12 = string.Empty;
            if (missionTip.Length > 1)
            {
                s12 = missionTip[1];
            }
            taskForm.AddText(s11, s2, s12);
            isInitMissionFont = false;
        }
        else
        {
            taskForm.SetValue(s2, 0);
        }
    }

    /// <summary>
    /// Resets only the active counter to 0 and stores value as its target; the other counters keep
    /// their defaults.
    /// </summary>
    private void InitMission(int value)
    {
        switch (missionID)
        {
            case (int)MissionType.DestroyCar:
                destroyCarCount = 0;
                maxDestroyCarCount = value;
                break;
            case (int)MissionType.Overtake:
                overtakeCount = 0;
                maxOvertakeCarCount = value;
                break;
            case (int)MissionType.PickGhost:
                cardGhostCount = 0;
                maxCardGhostCount = value;
                break;
            case (int)MissionType.GainScore:
                gainScoreCount = 0;
                maxGainScoreCount = value;
                break;
            case (int)MissionType.RunMeter:
                runMeterCount = 0;
                maxRunMeterCount = value;
                break;
            case (int)MissionType.RandEvent:
                randEventCount = 0;
                maxRandEventCount = value;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the counter as current/target, such as "3/10"; the clamping in the Add methods keeps
    /// the shown current from going past the target.
    /// </summary>
    public void MissionUpdate()
    {
        switch (missionID)
        {
            case (int)MissionType.DestroyCar:
                SetMissionFont(destroyCarCount + "/" + maxDestroyCarCount);
                break;
            case (int)MissionType.Overtake:
                SetMissionFont(overtakeCount + "/" + maxOvertakeCarCount);
                break;
            case (int)MissionType.PickGhost:
                SetMissionFont(cardGhostCount + "/" + maxCardGhostCount);
                break;
            case (int)MissionType.GainScore:
                SetMissionFont(gainScoreCount + "/" + maxGainScoreCount);
                break;
            case (int)MissionType.RunMeter:
                // Run distance only grows here, by moveSpeedS per call, so it depends on how often
                // MissionUpdate is called.
                AddRunMeterCount(brain.carContorl.moveSpeedS);
                SetMissionFont(runMeterCount + "/" + maxRunMeterCount);
                break;
            case (int)MissionType.RandEvent:
                SetMissionFont(randEventCount + "/" + maxRandEventCount);
                break;
            default:
                break;
        }
    }

    public void AddDestroyCarCount()
    {
        destroyCarCount++;
        // Clamped at the target: with a target of 5, a sixth kill still leaves 5. A target of 0
        // keeps the count at 0 and counts as finished from the start.
        if (destroyCarCount >= maxDestroyCarCount)
        {
            destroyCarCount = maxDestroyCarCount;
        }
    }

    private bool IsFinishDestroyCar()
    {
        if (destroyCarCount >= maxDestroyCarCount)
        {
            return true;
        }
        return false;
    }

    public void AddOvertake()
    {
        overtakeCount++;
        if (overtakeCount >= maxOvertakeCarCount)
        {
            overtakeCount = maxOvertakeCarCount;
        }
    }

    private bool IsFinishOvertake()
    {
        if (overtakeCount >= maxOvertakeCarCount)
        {
            return true;
        }
        return false;
    }

    public void AddCardSuperCount()
    {
        cardSuperCount++;
        if (cardSuperCount >= maxCardSuperCount)
        {
            cardSuperCount = maxCardSuperCount;
        }
    }

    private bool IsFinsihCardSuper()
    {
        if (cardSuperCount >= maxCardSuperCount)
        {
            return true;
        }
        return false;
    }

    public void AddCardRoadKingCount()
    {
        cardRoadKingCount++;
        if (cardRoadKingCount >= maxCardRoadKingCount)
        {
            cardRoadKingCount = maxCardRoadKingCount;
        }
    }

    private bool IsFinsihCardRoadKing()
    {
        if (cardRoadKingCount >= maxCardRoadKingCount)
        {
            return true;
        }
        return false;
    }

    public void AddCardGhostCount()
    {
        cardGhostCount++;
        if (cardGhostCount >= maxCardGhostCount)
        {
            cardGhostCount = maxCardGhostCount;
        }
    }

    private bool IsFinsihCardGhost()
    {
        if (cardGhostCount >= maxCardGhostCount)
        {
            return true;
        }
        return false;
    }

    public void AddGainScoreCount(int score)
    {
        // Takes the score as a running total and assigns it instead of adding: scores 120 and then
        // 300 against a target of 250 store 120 and then 250.
        gainScoreCount = score;
        if (gainScoreCount >= maxGainScoreCount)
        {
            gainScoreCount = maxGainScoreCount;
        }
    }

    private bool IsFinsihGainScore()
    {
        if (gainScoreCount >= maxGainScoreCount)
        {
            return true;
        }
        return false;
    }

    public void AddRunMeterCount(float meter)
    {
        // Truncates before adding: a speed of 2.7 adds 2 per call, and any value below 1 adds
        // nothing.
        runMeterCount += (int)meter;
        if (runMeterCount >= maxRunMeterCount)
        {
            runMeterCount = maxRunMeterCount;
        }
    }

    private bool IsFinsihRunMeter()
    {
        if (runMeterCount >= maxRunMeterCount)
        {
            return true;
        }
        return false;
    }

    public void AddRandEventCount()
    {
        randEventCount++;
        if (randEventCount >= maxRandEventCount)
        {
            randEventCount = maxRandEventCount;
        }
    }

    private bool IsFinsihRandEvent()
    {
        if (randEventCount >= maxRandEventCount)
        {
            return true;
        }
        return false;
    }

    public int GetMissionValue()
    {
        // Returns only the counter of the active mission type; unknown ids give 0.
        switch (missionID)
        {
            case (int)MissionType.DestroyCar:
                return destroyCarCount;
            case (int)MissionType.Overtake:
                return overtakeCount;
            case (int)MissionType.PickGhost:
                return cardGhostCount;
            case (int)MissionType.GainScore:
                return gainScoreCount;
            case (int)MissionType.RunMeter:
                return runMeterCount;
            case (int)MissionType.RandEvent:
                return randEventCount;
            default:
                return 0;
        }
    }

    public void FinishMission()
    {
        switch (missionID)
        {
            case (int)MissionType.DestroyCar:
                break;
            case (int)MissionType.Overtake:
                break;
            case (int)MissionType.PickGhost:
                break;
            case (int)MissionType.GainScore:
                break;
            case (int)MissionType.RunMeter:
                break;
            case (int)MissionType.RandEvent:
                break;
            default:
                break;
        }
    }

    public string GetRewardBagID()
    {
        // Checks only the active mission type's counter. If that counter has reached its target,
        // the configured bag id is returned; otherwise an empty string is returned, and unknown
        // ids also give an empty string.
        bool isFinish = false;
        switch (missionID)
        {
            case (int)MissionType.DestroyCar:
                if (IsFinishDestroyCar())
                {
                    isFinish = true;
                }
                break;
            case (int)MissionType.Overtake:
                if (IsFinishOvertake())
                {
                    isFinish = true;
                }
                break;
            case (int)MissionType.PickGhost:
                if (IsFinsihCardGhost())
                {
                    isFinish = true;
                }
                break;
            case (int)MissionType.GainScore:
                if (IsFinsihGainScore())
                {
                    isFinish = true;
                }
                break;
            case (int)MissionType.RunMeter:
                if (IsFinsihRunMeter())
                {
                    isFinish = true;
                }
                break;
            case (int)MissionType.RandEvent:
                if (IsFinsihRandEvent())
                {
                    isFinish = true;
                }
                break;
            default:
                break;
        }
        if (isFinish)
        {
            return challengeMission.bagId;
        }
        return string.Empty;
    }
}
