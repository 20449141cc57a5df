/*
 * Overtake-back record: OtherID, PassTime, an overtake-back total and PassDistance.
 */
using System;

[Serializable]
public class ModelThrillingOvertake
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int OvertakeBackCountTotality { get; set; }

    public float PassDistance { get; set; }
}
