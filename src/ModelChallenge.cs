/*
 * Plain data holders for challenge-mode configuration, with no behavior of their own.
 * ChallengeConfig bundles lists of entry types, two of which, ChallengeItem and ChallengeHelp, are
 * defined here. ModelChallenge holds per-level values, mostly as int or float arrays, and
 * ModelChallengeAddScore holds integer score values. Every member is an auto-property with a
 * public setter and every constructor is empty, so the objects carry only what the code creating
 * them assigns.
 */
using System.Collections.Generic;

public class ChallengeConfig
{
    /// <summary>
    /// The constructor sets nothing, so each list stays null until it is assigned; code reading a
    /// ChallengeConfig must handle a missing list before iterating it.
    /// </summary>
    public ChallengeConfig()
    {
    }
    public List<ChallengeRankAward> challengeConfig
    {
        get;
        set;
    }
    public List<ChallengeItem> challengeItem
    {
        get;
        set;
    }
    public List<ChallengeTask> task
    {
        get;
        set;
    }
    public List<ChallengeHelp> challengeHelp
    {
        get;
        set;
    }
    public List<ChallengeRevive> challengeRevive
    {
        get;
        set;
    }
}

public class ChallengeHelp
{
    public ChallengeHelp()
    {
    }

    public int num
    {
        get; 
        set;
    }

    public string[] cost
    {
        get;
        set;
    }

    public int maxHelpCount
    {
        get;
        set;
    }

    public float minAddition
    {
        get;
        set;
    }

    /// <summary>
    /// No check ties maxAddition to minAddition; both floats are stored exactly as assigned, so
    /// their order is whatever the creating code gives them.
    /// </summary>
    public float maxAddition
    {
        get;
        set;
    }

    public int assistantTime
    {
        get;
        set;
    }
}

public class ChallengeItem
{
    public ChallengeItem()
    {
    }
    public string id
    {
        get; 
        set;
    }
    public int type
    {
        get;
        set;
    }
    public string name
    {
        get;
        set;
    }
    public string desc
    {
        get;
        set;
    }
    public bool isBuy
    {
        get;
        set;
    }
    /// <summary>
    /// buyCost is stored independently of isBuy, just as drawCost is of isDraw; nothing here keeps
    /// a flag and its array in step, and either array is null until set.
    /// </summary>
    public string[] buyCost
    {
        get;
        set;
    }
    public bool isDraw
    {
        get;
        set;
    }
    public string[] drawCost
    {
        get;
        set;
    }
    public float probability
    {
        get;
        set;
    }
    public float skillValue
    {
        get;
        set;
    }
    public int grade
    {
        get;
        set;
    }
}

/// <summary>
/// 挑战副本关卡表模型
/// </summary>
public class ModelChallenge
{
    /// <summary>
    /// Every array below starts null, so indexing one needs a prior assignment, and nothing here
    /// makes their lengths match one another.
    /// </summary>
    public ModelChallenge()
    {
    }

    public int OtherID
    {
        get;
        set;
    }

    public float[] CheckPointDistance
    {
        get;
        set;
    }

    public int[] SubHpCheckPoint
    {
        get;
        set;
    }

    public int[] AddHpCheckPoint
    {
        get;
        set;
    }

    public int[] AddCheckPointScore
    {
        get;
        set;
    }

    public int[] ShowEventOdds
    {
        get;
        set;
    }

    public int[] ShowEventType
    {
        get;
        set;
    }

    public int[] ShowEnvenBossData
    {
        get;
        set;
    }

    public int[] MaxEnergy
    {
        get;
        set;
    }


    public int KillNpcEnergy
    {
        get;
        set;
    }

    public int KillItemEnergy
    {
        get;
        set;
    }

}


/// <summary>
/// 挑战副本得分表模型
/// </summary>
public class ModelChallengeAddScore
{
    /// <summary>
    /// Each score field is an int that stays zero until set, so an unassigned field reads as zero
    /// rather than failing.
    /// </summary>
    public ModelChallengeAddScore()
    {
    }

    public int Other
    {
        get;
        set;
    }

    public int Distance
    {
        get;
        set;
    }

    public int DestroyCommonCar
    {
        get;
        set;
    }

    public int DestroyOilTankCar
    {
        get;
        set;
    }

    public int DestroyHpCar
    {
        get;
        set;
    }

    public int DestroyAtkCar
    {
        get;
        set;
    }

    public int DestroyWarningCar
    {
        get;
        set;
    }



    public int DestroyBarrier
    {
        get;
        set;
    }

    public int ArmsFitScore
    {
        get;
        set;
    }

    public int Overtake
    {
        get;
        set;
    }



    public int KillBoss
    {
        get;
        set;
    }


    public int RandEvent
    {
        get;
        set;
    }

    public int SubEvent
    {
        get;
        set;
    }
    public int TheKillModel
    {
        get;
        set;
    }

    public int ScoreProp1
    {
        get;
        set;
    }

    public int ScoreProp2
    {
        get;
        set;
    }

    public int DynamiteSlope
    {
        get;
        set;
    }

    public int DieRelay
    {
        get;
        set;
    }
}
