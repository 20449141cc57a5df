/*
 * Data holders for buying car-model entries and reading them back. NET_BUY_GIRL carries the
 * request fields and also an integer result and text, while GirlResponse and UserGirlResponse wrap
 * an HResult with either a single value or UserGirl data. None of these types has methods.
 */
using System.Collections.Generic;


/// <summary>
/// 购买卡片
/// </summary>
public class NET_BUY_GIRL
{
    public string uid { get; set; }//player id
    public string type { get; set; }//数据来源：道具 购买
    /// <summary>
    /// Item IDs and their amounts sit in two separate arrays, and nothing here keeps their lengths
    /// equal.
    /// </summary>
    public string[] informationids { get; set; }//物品ID
    public int[] count { get; set; }//物品数量
    public bool splitData { get; set; }

    public int result { set; get; }
    public string text { set; get; }
    public int days { get; set; }
}

public class GirlResponse
{
    public HResult result { set; get; }
    public int value { get; set; }
}

public class UserGirlResponse
{
    /// <summary>
    /// result and girl are public fields while girList is a property, so anything that copies only
    /// properties will skip them.
    /// </summary>
    public HResult result;
    public List<UserGirl> girList { get; set; }
    public UserGirl girl;
}

public class UserGirl
{
    public string GIRLID { get; set; }
    public int level { get; set; }
    public string ID { get; set; }
    public float bloodAdd { get; set; }
    public float n2Add { get; set; }
    public float invincibleTime { get; set; }
    public float ghostTime { get; set; }
    public float roadBarTime { get; set; }
    /// <summary>
    /// 是否装备
    /// </summary>
    public bool isEquip { get; set; }
    /// <summary>
    /// 沙金
    /// </summary>
    public int costGold { get; set; }
}
