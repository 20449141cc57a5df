/*
 * Kill record: OtherID, PassTime, a kill total and PassDistance.
 */
using System;

[Serializable]
public class ModelKiller
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int KillCountTotality { get; set; }
    public float PassDistance { get; set; }
}
