/*
 * Property bag for one NPC type's config: speed, acceleration, HP, defense, controllability caps,
 * integer weapon flags and weapon attack.
 */
using System;

public class ModelNpcData
{
    public int OtherID { set; get; }
    public String Describe { set; get; }
    public int NpcType { set; get; }
    public float MaxSpeed { set; get; }
    public float MaxAcceleration { set; get; }
    public float MaxHp { set; get; }
    public float MaxDefense { set; get; }
    public float MaxControllability { set; get; }
    public int IsGatlingGun { set; get; }
    public int IsGuidedMissile { set; get; }
    public int IsLaserGun { set; get; }
    public int NpcWeaponAtk { set; get; }
}
