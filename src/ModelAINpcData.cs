/*
 * Serializable tuning for one AI NPC, matched by OtherID: top speed and acceleration, base stats,
 * weapon flags stored as ints, one overall weapon attack, and a bool for drawing the weapon at
 * once.
 */
using System;


[Serializable]
public class ModelAINpcData
{
    public int OtherID { get; set; }
    public string Describe { get; set; }
    public float MaxSpeed { get; set; }

    public float MaxAcceleration { get; set; }

    //基础属性
    public float MaxHp { get; set; }//最大血量
    public float MaxDefense { get; set; }//最大防御力
    public float MaxControllability { get; set; }//最大操控性
    public int IsGatlingGun { get; set; }//是否有机枪 0:无 1:有
    public int IsGuidedMissile { get; set; }//导弹
    public int IsLaserGun { get; set; }//炮
    public int NpcWeaponAtk { get; set; }//整体武器攻击
    public bool BeginIsPullGun { get; set; }//是否立即拔枪
}
