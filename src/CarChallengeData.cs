/*
 * Scores challenge-mode events. AddScore and AddKillCount look up a base amount in
 * cPattern.mChallengeScore by event or NPC type. They may add a card bonus through the player car
 * and a random multiplier, pass the total to cPattern as base score, and play a score popup
 * through the kill-score handler. scoreMult carries the multiplier chosen by KillScoreOddsAdd to
 * that popup and is reset to 0 afterwards. cPattern must be assigned before any scoring call.
 */
using UnityEngine;


public class CarChallengeData {
    public enum ScoreType
    {
        Barrier,            // 碍障
        ArmsFit,            // 手
        Overtake,           // 超车
        KillBoss,           // 击杀Boss
        TheKillModel,       // 准星击杀
        PropScore1,
        PropScore2,
        DynamiteSlope,
        DieRelay,
    }

    private GamingKillScoreNumHandler killScoreNum;
    private UILogic uiLogic;
    /// <summary>
    /// Set only by KillScoreOddsAdd. Because it is reset after every popup, the popup receives 0
    /// for scores that were not multiplied.
    /// </summary>
    private int scoreMult;

    public CarChallengeData(Brain b)
    {
        uiLogic = b.uiLogic;
        killScoreNum = new GamingKillScoreNumHandler(uiLogic.uiPrefabsAnchor);
    }

    public ChallengePattern cPattern { get; set; }

    // 添加Score
    public void AddScore(ScoreType type, GameObject obj = null)
    {
        bool isExplode = false;

        int subScore = 0;

        switch (type)
        {
            case ScoreType.Barrier:// 碍障
                subScore = cPattern.mChallengeScore.DestroyBarrier;
                break;
            case ScoreType.ArmsFit:// 手
                subScore = cPattern.mChallengeScore.ArmsFitScore;
                break;
            case ScoreType.Overtake:// 惊险超车
                subScore = cPattern.mChallengeScore.Overtake;
                // The card bonus is computed from the base score and truncated to int before being
                // added.
                subScore += (int)cPattern.brain.carContorl.CardCarValue(CarCardProperty.CardsType.Overtake, subScore);
                break;
            case ScoreType.KillBoss:// 击杀Boss
                subScore = cPattern.mChallengeScore.KillBoss;
                break;
            case ScoreType.TheKillModel:// 准星击杀
                subScore = cPattern.mChallengeScore.TheKillModel;
                break;
            case ScoreType.PropScore1:
                subScore = cPattern.mChallengeScore.ScoreProp1;
                subScore += (int)cPattern.brain.carContorl.CardCarValue(CarCardProperty.CardsType.Pickup, subScore);
                break;
            case ScoreType.PropScore2:
                subScore = cPattern.mChallengeScore.ScoreProp2;
                subScore += (int)cPattern.brain.carContorl.CardCarValue(CarCardProperty.CardsType.Pickup, subScore);
                break;
            case ScoreType.DynamiteSlope:
                isExplode = true;
                subScore = cPattern.mChallengeScore.DynamiteSlope;
                break;
            case ScoreType.DieRelay:
                subScore = cPattern.mChallengeScore.DieRelay;
                break;
        }

        // Among these event types, only DynamiteSlope goes through the random multiplier.
        if (isExplode)
        {
            subScore = KillScoreOddsAdd(subScore);
        }
        
        cPattern.AddScore(subScore, EndAddType.BaseScore);

        // Without an object there is no position for a popup, so only the score is added.
        if (obj != null)
        {
            killScoreNum.Play(obj.transform.position, scoreMult, subScore, isExplode);
            scoreMult = 0;
        }
        scoreMult = 0;
    }

    // 增加击杀数
    public void AddKillCount( NpcControl npcC )
    {
        GetNpcTypeAdd(npcC);
    }
    
    // 获取不同Npc车的加分
    void GetNpcTypeAdd( NpcControl npcControl )
    {
        int subScore = 0;

        // AI NPCs score as attack cars. Other NPCs are scored by rune effect first, then by the
        // oil-tank name, then as a common car.
        if (npcControl.carType == CarControl.CarType.AINPC)
        {
            subScore = cPattern.mChallengeScore.DestroyAtkCar;
        }
        else
        {
            if (npcControl.runeTypeEffect == CarEffect.RuneType.Recover)
            {
                subScore = cPattern.mChallengeScore.DestroyHpCar;
            }
            else if (npcControl.runeTypeEffect == CarEffect.RuneType.Warning)
            {
                subScore = cPattern.mChallengeScore.DestroyWarningCar;
            }
            else if (npcControl.name.Equals("NpcContorl_OilTank"))
            {
                subScore = cPattern.mChallengeScore.DestroyOilTankCar;
            }
            else
            {
                subScore = cPattern.mChallengeScore.DestroyCommonCar;
            }


        }
        subScore = KillScoreOddsAdd(subScore);
        // The destroy-card bonus is computed on the already multiplied score: 100 tripled to 300,
        // plus whatever CardCarValue returns for 300.
        subScore += (int)cPattern.brain.carContorl.CardCarValue(CarCardProperty.CardsType.Destory, subScore);
        cPattern.AddScore( subScore, EndAddType.BaseScore );

        killScoreNum.Play(npcControl.transform.position, scoreMult, subScore, true);
        scoreMult = 0;
    }

    int KillScoreOddsAdd(int score)
    {
        // r runs from 0 to 99. Values 0–10 (11%) double the score, values 11–40 (30%) triple it,
        // and the remaining 59% leave both score and scoreMult unchanged.
        int r = Random.Range(0, 100);

        if (r <= 10)
        {
            scoreMult = 2;

            score *= scoreMult;
        }
        else if (r <= 40)
        {
            scoreMult = 3;
            score *= scoreMult;
        }

        return score;
    }

    public void AddPickupScore(  )
    {
    }

    public void AddInSkyScore( )
    {
    }

    public void AddDrifringScore( )
    {
    }

    public void AddUseFriendScore(  )
    {
    }

    public void AddRedGemScore(  )
    {
    }
}
