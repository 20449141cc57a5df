/*
 * Serializable record with a checkpoint total and distances, a BeforeRankingIsWin value, and an AI
 * NPC count and index list.
 */
using System;


[Serializable]
public class ModelKonckout
{
    public int OtherID { get; set; }
    public int CheckPointCountTotality { get; set; }
    public float[] CheckPointDistance { get; set; }

    public int BeforeRankingIsWin { get; set; }

    public int AiNpcCount { get; set; }
    public int[] AiNpcIndexList { get; set; }

    /// <summary>
    /// Starts with the literal ModelKonckout and prints the lengths of both arrays; a null
    /// CheckPointDistance or AiNpcIndexList throws NullReferenceException.
    /// </summary>
    public override string ToString()
    {
        return "ModelKonckout "+this.OtherID + " " + this.CheckPointCountTotality + " " + this.CheckPointDistance.Length + " " + this.BeforeRankingIsWin + " " + this.AiNpcCount + " " + this.AiNpcIndexList.Length;
    }
}
