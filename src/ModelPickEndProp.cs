/*
 * PickEndProp record: creation distance and speed, a prop ID array, PassDistance, a maximum pickup
 * count and a PickDropCount array.
 */
using System;

[Serializable]
public class ModelPickEndProp
{
    public int OtherID { get; set; }
    public float PickCreatePropDis { get; set; }

    public float PickEndPropSpeed { get; set; }
    public int[] PickCreatePropID { get; set; }
    public float PassDistance { get; set; }
    public int MaxPickEndPropCount { get; set; }

    public int[] PickDropCount { get; set; }
}
