using UnityEngine;

/// <summary>
/// Plain data record of one weapon's stats, keyed to a wheel by wheelID.
/// </summary>
public class CarWeapon
{

    public int wheelID;
    public CarWeapon.WeaponTyep weaponName;
    public string fileName;

    ///<summary>
    /// 攻击力
    ///</summary>
    public float weaponAttack;

    /// <summary>
    /// 射速
    /// </summary>
    public float weaponFreq;

    /// <summary>
    /// 武器攻击范围
    /// </summary>
    public float weaponRange;

    /// <summary>
    /// 冷却时间
    /// </summary>
    public float coolingTime;

    /// <summary>
    /// 子弹的个数
    /// </summary>
    public int bulletCount;

    public bool isDeformation;//是否会变形（变成战车武器）

    /// <summary>
    /// Spelling of the enum and its members is used as is, so rename with care.
    /// </summary>
    public enum WeaponTyep
    {
        GatlingGun,
        GuidedMissle,
        BossLaserGun,
        LaserGun,
        FireSupport,
        Mine
    }
}
