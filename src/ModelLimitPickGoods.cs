/*
 * Pickup record: a gather total and GatherTargerID, PassTime, a float array of CreateDistance
 * values, and PassDistance.
 */
using System;

[Serializable]
public class ModelLimitPickGoods
{
    public int OtherID { get; set; }

    public int GatherCountTotality { get; set; }

    public int GatherTargerID { get; set; }

    public float PassTime { get; set; }


    public float[] CreateDistance { get; set; }

    public float PassDistance { get; set; }
}
