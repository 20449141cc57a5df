using UnityEngine;

/// <summary>
/// Plain data holder for one leaderboard entry; properties carry no validation, so any values pass
/// through unchecked.
/// </summary>
public class UserRankInfo
{
    public string uid { get; set; } //uid
    public string name { get; set; } //名称
    public double score { get; set; } //积分
    public string carname { get; set; } //车名
    public string chenghaoname { get; set; } //称号名称
    /// <summary>
    /// Scale is kept as a string, not a number, so callers must parse it before using it
    /// numerically.
    /// </summary>
    public string carscale { get; set; } //车比例
    public string chenghaolevel { get; set; } //称号id
    public int gender { get; set; } //性别
    public int avatar { get; set; }//头像
}
