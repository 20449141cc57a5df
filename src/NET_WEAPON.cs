/*
 * Weapon data holders: a request naming a player, a weapon and a strength count, and responses
 * built around an HResult. UserWeapon pairs a player's weapon state with the catalogue fields that
 * WeaponCfg also carries, so one object can be shown without a separate config lookup.
 */
using System.Collections.Generic;
/// <summary>
/// 武器请求
/// </summary>  
public class UserWeaponRequest
{
    /** 玩家ID **/
    public string uid { set; get; }
    /** 武器ID **/
    public string weaponid { set; get; }
    /** 强化次数 **/
    public int strengthCount { get; set; }
    public string type { get; set; }//数据来源：道具 购买
}

/// <summary>
/// Holds one weapon, the player's weapon list and the config list side by side; which of them is
/// filled is left to the code that builds it.
/// </summary>
public class WeaponResponse
{
    public HResult result { set; get; }
    public UserWeapon userWeapon { set; get; }
    public List<UserWeapon> userWeapons { set; get; }
    public List<WeaponCfg> weapons { set; get; }
}
public class WeaponUpgradeInfo
{
    public HResult result { set; get; }
    /// <summary>
    /// 当前道具数量
    /// </summary>
    public int currentMaterial { set; get; }
    /// <summary>
    /// 升级消耗道具数量
    /// </summary>
    public int costMaterial { set; get; }
    /// <summary>
    /// 升级后的攻击相右值
    /// </summary>
    public int costValue { set; get; }
    /// <summary>
    /// nextAtk is an int, while WeaponCfg keeps its atk as a string.
    /// </summary>
    public int nextAtk { set; get; }
}

public class UserWeapon
{
    public string id { get; set; }
    public string weapondId { get; set; }
    public int atk { get; set; }
    public string scale { get; set; }
    public int strengthLevel { get; set; }
    public string maxScale { get; set; }
    public int maxStrengthLevel { get; set; }


    /// <summary>
    /// These five fields repeat WeaponCfg's fileName, weaponName, diamond, desc and type with the
    /// same types, so a change to one class should be mirrored in the other.
    /// </summary>
    public string fileName { get; set; }
    public string weaponName { get; set; }
    public int diamond { get; set; }
    public string desc { get; set; }
    public string type { get; set; }
}

public class WeaponCfg
{
    public string id { get; set; }
    public string fileName { get; set; }
    public string weaponName { get; set; }
    public int diamond { get; set; }
    public string desc { get; set; }
    public string type { get; set; }
    /// <summary>
    /// atk and initScale are strings here, but UserWeapon.atk is an int, so any copy between the
    /// two classes must convert the value.
    /// </summary>
    public string atk { get; set; }
    public string initScale { get; set; }
}
