/*
 * Serializable scoring rules keyed by OtherID: a MaxScore cap, points for kill, put, meter and
 * overtake, and a PassTimeOrDis threshold.
 */
using System;

[Serializable]
public class ModelAddScore
{
    public int OtherID { get; set; }
    public int MaxScore { get; set; }
    public int AddKillScore { get; set; }
    public int AddPutScore { get; set; }
    public int AddMeterScore { get; set; }
    public int AddOvertakeScore { get; set; }
    public float PassTimeOrDis { get; set; }
}
