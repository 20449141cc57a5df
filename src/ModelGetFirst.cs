/*
 * Get-first record: pass distance, an AI NPC count, GetFirstNum and an int array of AI NPC
 * indexes.
 */
using System;


[Serializable]
public class ModelGetFirst
{
    public int OtherID { get; set; }
    public float PassDistance { get; set; }

    public int AiNpcCount { get; set; }

    public int GetFirstNum { get; set; }

    public int[] AiNpcIndexList { get; set; }
}
