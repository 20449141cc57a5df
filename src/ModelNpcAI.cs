/*
 * NPC AI counts keyed by OtherID: road switches, side-crash attacks, weapon attacks, and the time
 * of one weapon attack.
 */
using System;


[Serializable]
public class ModelNpcAI
{
    public int OtherID { get; set; }

    public int Normal_SwitchRoadCount { get; set; }
    public int CrashBySide_AtkCount { get; set; }

    public int WeaponAtk_AtkCount { get; set; }
    public float WeaponAtk_OnceAtkTime { get; set; }
}
