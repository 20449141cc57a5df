/*
 * ModelKiller's fields plus KillNpcTypeID, an int array of NPC types.
 */
using System;

[Serializable]
public class ModelKillerTarget
{
    public int OtherID { get; set; }
    public float PassTime { get; set; }

    public int KillCountTotality { get; set; }

    public int[] KillNpcTypeID { get; set; }
    public float PassDistance { get; set; }
}
