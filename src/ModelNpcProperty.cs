/*
 * Pairs an NPC's OtherID with its display name and file name.
 */
using System;

public class ModelNpcProperty 
{
    public int OtherID
    {
        set;
        get;
    }
    public String NpcName
    {
        set;
        get;
    }
    public String NpcFileName
    {
        set;
        get;
    }
}
