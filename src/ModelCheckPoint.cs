/*
 * Checkpoint record keyed by OtherID: a checkpoint total, float arrays of distances and limit
 * times, and a maximum deceleration count.
 */
using System;

[Serializable]
public class ModelCheckPoint
{
    public int OtherID { get; set; }
    public int CheckPointCountTotality { get; set; }
    public float[] CheckPointDistance { get; set; }
    public float[] CheckPoinLimitTime { get; set; }

    public int MaxEnterDecelerationCount { get; set; }
}
