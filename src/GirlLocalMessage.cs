/// <summary>
/// 玩家对象
/// </summary>
public class GirlLocalMessage 
{
	public string GIRLID {get;set;} 
	public int level{get;set;}

	#region Gril配置数据信息
	public string ID{get;set;}
	public float bloodAdd{get;set;}//血量 增加值
	public float n2Add{get;set;} //电池量增加值
	public float invincibleTime{get;set;} //无敌时间
	public float ghostTime{get;set;} //幽灵时间
	public float roadBarTime{get;set;} //路障时间
	/// <summary>
	/// Marks whether this girl is currently equipped.
	/// </summary>
	public bool isEquip{get;set;} //女孩是否装备 bool
	public int costGold{get;set;}//sell
	#endregion
}
