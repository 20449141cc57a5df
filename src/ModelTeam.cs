/*
 * Team record: OtherID, WinDistance, AI NPC count and an index list.
 */
using System;


[Serializable]
public class ModelTeam
{
    public int OtherID { get; set; }
    public float WinDistance { get; set; }

    public int AiNpcCount { get; set; }

    public int[] AiNpcIndexList { get; set; }

    /// <summary>
    /// Prints the index list's length, so a null AiNpcIndexList throws NullReferenceException.
    /// </summary>
    public override string ToString()
    {
        return this.OtherID + " " + this.WinDistance + " " + this.AiNpcCount + " " + this.AiNpcIndexList.Length;
    }
}
