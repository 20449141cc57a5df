/*
 * NPC creation table keyed by a string OtherID: a description plus arrays of create distances,
 * show IDs, data IDs and odds.
 */
using System;

[Serializable]
public class ModelNpcCreateType
{
    public string OtherID { get; set; }
    public string Describe { get; set; }
    public float[] CreateDistance { get; set; }
    public int[] NpcShowID { get; set; }
    public int[] NpcDataID { get; set; }
    public int[] NpcOdds { get; set; }
}
