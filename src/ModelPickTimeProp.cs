/*
 * PickTimeProp record: NPC creation distance, NPC and prop ID arrays, PassTime, a maximum count
 * and a PickDropCount array.
 */
using System;

[Serializable]
public class ModelPickTimeProp
{
    public int OtherID { get; set; }
    public float PickCreateNpcDis { get; set; }
    public int[] PickCreateNpcID { get; set; }
    public int[] PickCreatePropID { get; set; }
    public float PassTime { get; set; }
    public int MaxPickTimePropCount { get; set; }

    public int[] PickDropCount { get; set; }
}
