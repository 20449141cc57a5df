/*
 * Limit-bar record: pass distance, a maximum bar count and an array of LimitBarID values.
 */
using System;

[Serializable]
public class ModelLimitBar
{
    public int OtherID { get; set; }
    public float PassDistance { get; set; }

    public int MaxLimitBarCount { get; set; }

    public int[] LimitBarID { get; set; }
}
