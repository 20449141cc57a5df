/*
 * Time-limit record: OtherID with PassDistance and LimitTime, both floats.
 */
using System;

[Serializable]
public class ModelTimeLimit
{
    public int OtherID { get; set; }
    public float PassDistance { get; set; }

    public float LimitTime { get; set; }
}
