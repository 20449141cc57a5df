/*
 * Combo kill record: pass distance, maximum combo count and an int array of NPC type IDs.
 */
using System;

[Serializable]
public class ModelComboKill
{
    public int OtherID { get; set; }
    public float PassDistance { get; set; }

    public int MaxComboKillCount { get; set; }

    public int[] ComboKillNpcTypeID { get; set; }
}
