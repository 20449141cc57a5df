using UnityEngine;

/// <summary>
/// 女友强化信息
/// </summary>
public class GirlStrengthInfoJson
{
    public GirlStrenghtInfo[] strengthGirlEntity;
    public GirlStrengthInfoJson() { }
}

/// <summary>
/// One row per level; the bonus fields match those on BtnListEvent.
/// </summary>
public class GirlStrenghtInfo
{
	public int girlLevel;
	public float bloodAdd;		// 氮气瓶加成
	public float n2Add;			// 氮气加成
	public float invincibleTime;	// 无敌加成
	public float ghostTime;		// 幻影时间
	public float roadBarTime;	// 护身滚木时间
    /// <summary>
    /// Cost is kept as strings and is not parsed here.
    /// </summary>
    public string[] cost;
}
