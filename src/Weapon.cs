using System;

public class Weapon
{
	/// <summary>
	/// 武器名称
	/// </summary>
	/// <value>The name of the weapon.</value>
	public string WeaponName { set; get; }
	/// <summary>
	/// 武器globalOBJ名称
	/// </summary>
	/// <value>The name of the file.</value>
	public string FileName { set; get; }
	/// <summary>
	/// 武器唯一标志，这个没什么用
	/// </summary>
	/// <value>The I.</value>
	public string ID { set; get; }
	/// <summary>
	/// 武器类型，枚举类型，long boy为1，light girl为2，tank为3，carbine为4
	/// </summary>
	/// <value>The other I.</value>
	public int OtherID { set; get; }
	/// <summary>
	/// 隔多长时间NPC出手
	/// </summary>
	/// <value>The interval.</value>
	public float Interval { set; get; }
	/// <summary>
	/// NPC联系出手的cd
	/// </summary>
	/// <value>The CD.</value>
	public float CD { set; get; }
	/// <summary>
	/// Fields without docs come straight from the weapon table columns.
	/// </summary>
	public int WeaponSkin { set; get; }
	public float AtkRate { set; get; }
	public bool IsTrans { set; get; }
	public string TransName { set; get; }
	public string Describe { set; get; }
	public float Damage { set; get; }
	/// <summary>
	/// Range is an int while Distance is a float; they are separate columns.
	/// </summary>
	public int Range { set; get; }
	public float Distance { set; get; }
	public int Effect { set; get; }
	public float EffValue { set; get; }
	/// <summary>
	/// 弹药量
	/// </summary>
	public int AmmoCount{ set; get; }
	/// <summary>
	/// 是否能随身携带
	/// </summary>
	public bool CanCarryIn { set; get; }
	/// <summary>
	/// 是否能带下场
	/// </summary>
	public bool CanCarryOut { set; get; }
	/// <summary>
	/// 游戏中是否拿起就用
	/// </summary>
	public bool CanGetInScence { set; get; }
	public bool CanBuy { set; get; }
	public int HitRange {set;get;}
	public int FirePosition {set;get;}
	public int StarNum{ get; set;}
}
