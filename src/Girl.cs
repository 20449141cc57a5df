/*
 * GirlConfig wraps an array of Girl records. Each Girl holds identifiers, the Money and Gold
 * prices, two skill ids with their values, purchase flags, a use time and a kind. SkillValue is a
 * string, while SkillValue2 is a float.
 */
using UnityEngine;

public class GirlConfig
{
	public Girl[]  Girl ;
}

public class Girl
{
	public string FileName{get;set;}
	public string ID{get;set;}
	public int OtherID{get;set;}
	public string GirlName{get;set;}
	public string SkillValue{get;set;}//显示的死亡拉格达时间 和 碎片合成的数量
	public int Money{get;set;}
	public int Gold{get;set;}
	public int Skill{get;set;}
	public int Skill2{get;set;}
	public float SkillValue2{get;set;}
	public bool IsBuybyRMB{get;set;}//ture 为钻石购买  false ：是碎片购买
	public bool IsBuybyJB{get;set;}//ture 为钻石购买  false ：是碎片购买
	public string Description{get;set;}

	public int useTime{get;set;}
	public int kind{get;set;}
}
