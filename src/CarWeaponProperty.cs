/*
 * Holds attack values for three weapon kinds plus the kind currently shown. The constructor sets
 * only the shown kind's attack and leaves the other two at 0. The Reset and AddWeaponAtk methods
 * change all three values together. The typed Add methods change one kind and report false for a
 * value outside the enum. GetCurAtkValue reads the shown kind's attack.
 */
using UnityEngine;

public class CarWeaponProperty
{
    public enum ShowType
    {
        GatlingGun = 0,
        GuidedMissile,
        LaserGun
    }

    public ShowType curShowType { get; private set; }

    public float gatlingGunAtk { get; private set; }

    public float laserGunAtk { get; private set; }

    public float guidedMissileAtk { get; private set; }


    /// <summary>
    /// Sets all three attacks to the same value, whatever curShowType is.
    /// </summary>
    public void ResetWeaponAtk(float atk)
    {
        laserGunAtk = atk;
        guidedMissileAtk = atk;
        gatlingGunAtk = atk;
    }

    public void AddWeaponAtk(float atk)
    {
        gatlingGunAtk += atk;
        guidedMissileAtk += atk;
        laserGunAtk += atk;
    }

    public CarWeaponProperty(float atk, ShowType showType)
    {
        curShowType = showType;

        switch (showType)
        {
            case ShowType.GatlingGun:
                gatlingGunAtk = atk;
                break;
            case ShowType.GuidedMissile:
                guidedMissileAtk = atk;
                break;
            case ShowType.LaserGun:
                laserGunAtk = atk;
                break;
        }

    }

    public float GetCurAtkValue()
    {

        switch (curShowType)
        {
            case ShowType.GatlingGun:
                return gatlingGunAtk;
            case ShowType.GuidedMissile:
                return guidedMissileAtk;
            case ShowType.LaserGun:
                return laserGunAtk;
        }
        // Reached only when curShowType holds a value outside the enum.
        return -1;
    }


    public bool AddWeaponAtkValue(ShowType weapon_type, float add_atk)
    {
        switch (weapon_type)
        {
            case ShowType.GatlingGun:
                gatlingGunAtk += add_atk;
                break;
            case ShowType.GuidedMissile:
                guidedMissileAtk += add_atk;
                break;
            case ShowType.LaserGun:
                laserGunAtk += add_atk;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// The percentage is applied to the current value of that weapon, so an attack of 40 with 25
    /// becomes 40 + 40 * 25 / 100 = 50, and repeated calls compound.
    /// </summary>
    public bool AddWeaponAtkPercentage(ShowType weapon_type, float percentage_val)
    {
        switch (weapon_type)
        {
            case ShowType.GatlingGun:
                gatlingGunAtk += gatlingGunAtk * percentage_val / 100;
                break;
            case ShowType.GuidedMissile:
                guidedMissileAtk += guidedMissileAtk * percentage_val / 100;
                break;
            case ShowType.LaserGun:
                laserGunAtk += laserGunAtk * percentage_val / 100;
                break;
            default:
                return false;
        }
        return true;
    }
}
