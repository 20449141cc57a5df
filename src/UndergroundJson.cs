/*
 * Holds the underground event configuration, assembled by UndergroundConfig.GetUndergroundConfig
 * from StaticInfo. Its timing, entry and purchase settings are read by the event screen.
 */
using System.Collections.Generic;

public class UndergroundJson
{
    public UndergroundSpeed undergroundSpeedConfig { get; set; }
    public List<RankConfig> undergroundSpeedRank { get; set; }
    public List<RankBase> dataRankBase { get; set; }
}
public class UndergroundSpeed
{
    /// <summary>
    /// Read as two HH:mm:ss times separated by a comma: the event's opening and closing times.
    /// </summary>
    public string startTime { get; set; }

    public int buyCount { get; set; }

    public string restTime { get; set; }

    public int joinCount { get; set; }

    public int range { get; set; }

    /// <summary>
    /// Each entry is split on '=', and its second field is the diamond price for that purchase; the
    /// number of entries caps purchases when no VIP level applies.
    /// </summary>
    public List<string> buyCost { get; set; }

    public int listCount { get; set; }

    public int reviveCount { get; set; }

    public string startLimt { get; set; }

    public List<string> reviveCost { get; set; }
}
public class RankConfig
{
    public int index { get; set; }
    public int startIndex { get; set; }
    public int endIndex { get; set; }
    public string bagId { get; set; }
}
public class RankBase {
    public int index { get; set; }
    public int rank { get; set; }
    public string bagId { get; set; }
}
