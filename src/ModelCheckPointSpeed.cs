/*
 * Same shape as ModelCheckPoint, but with a limit speed array in place of limit times.
 */
using System;

[Serializable]
public class ModelCheckPointSpeed
{
    public int OtherID { get; set; }
    public int CheckPointCountTotality { get; set; }
    public float[] CheckPointDistance { get; set; }
    public float[] CheckPointLimitSpeed { get; set; }

    public int MaxEnterDecelerationCount { get; set; }
}
