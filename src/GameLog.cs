using System.Collections.Generic;

/// <summary>
/// Statistics of one race as the player's car gathers them (CarControl.gamelog). Brain.P2Log
/// fills the totals at the end and sends the mode's subclass as JSON with the end-of-race
/// requests. CreateFactory picks the subclass for StaticInfo.GameModel; other modes get a plain
/// GameLog.
/// </summary>
public class GameLog
{
    /// <summary>
    /// Kinds of AddOther_DetailsCount / AddOther_DetailsTime by number: 1 road king, 2 invincible,
    /// 3 copilot plane skill, 4 challenge sprint, 5 death sprint, 6 ghost.
    /// </summary>
    public enum Other_NpRecordItemType
    {
        UseBuff_Roadking_time = 1,
    }

    public int duration;
    public int distance;
    public int destroy_cars;
    public int money_gain;
    public int money_come;
    public int damage;
    public int block_damage;
    public int crash_damage;
    public int attack_damage;
    public int weapon_damage;
    public int weapon_gain;
    public int weapon_duration;
    public int gas_use;
    public int gas_bottle;
    public int gas_add;
    public int gas_restore;
    public int gas_duration;
    public int hp_bottle;
    public int hp_add;
    public int left_times;
    public int right_times;
    public int pause_times;
    public int pause_duration;
    public int score;
    public int base_score;
    public Dictionary<string, int> score_detail = new Dictionary<string, int>();
    public Dictionary<string, int> other_details_count = new Dictionary<string, int>();
    public Dictionary<string, double> other_details_time = new Dictionary<string, double>();

    public static GameLog CreateFactory()
    {
        switch (StaticInfo.GameModel)
        {
            case StaticInfo.ModelType.Common:
            case StaticInfo.ModelType.AloneBoss:
                return new CareerPlay();
            case StaticInfo.ModelType.EnduranceChallenge:
                return new EndlessPlay();
            case StaticInfo.ModelType.Boss:
                return new BossPlay();
            case StaticInfo.ModelType.Arena:
                return new ArenaPlay();
            case StaticInfo.ModelType.Hurricane:
                return new UnderPlay();
            default:
                return new GameLog();
        }
    }

    public bool isCareerPlay()
    {
        return this is CareerPlay;
    }

    public bool isEndlessPlay()
    {
        return this is EndlessPlay;
    }

    public bool isBossPlay()
    {
        return this is BossPlay;
    }

    /// <summary>
    /// Adds to the score and to its share of the given kind in score_detail.
    /// </summary>
    public void AddScore(int addScore, EndAddType addType)
    {
        score += addScore;
        string key = addType.ToString();
        int old;
        score_detail.TryGetValue(key, out old);
        score_detail[key] = old + addScore;
    }

    /// <summary>
    /// The end score: baseScore before the friend bonus, score after it.
    /// </summary>
    public void SetScore(int baseScore, int score)
    {
        base_score = baseScore;
        this.score = score;
    }

    public void AddOther_DetailsCount(int type)
    {
        string key = type.ToString();
        int old;
        other_details_count.TryGetValue(key, out old);
        other_details_count[key] = old + 1;
    }

    public void AddOther_DetailsTime(int type, float time)
    {
        string key = type.ToString();
        double old;
        other_details_time.TryGetValue(key, out old);
        other_details_time[key] = old + time;
    }
}
