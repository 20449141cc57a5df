/// <summary>
/// Plain NPC record built from auto-properties: a name, file name and string ID alongside an int
/// OtherID, type and death type, HP, a drop value, speed, acceleration and dodge values, weapon
/// attack, float stats such as Overtake and Bomb, an int money drop and HoldLane.
/// </summary>
public class Npc
{
    public string NpcName { get; set; }

    public string FileName { get; set; }

    public string ID { get; set; }

    public int OtherID { get; set; }

    public int NpcType { get; set; }

    public int DieType { get; set; }

    /// <summary>
    /// NpcHP is an int, while most other stats are floats.
    /// </summary>
    public int NpcHP { get; set; }

    public string DropValue { get; set; }

    public float Speed { get; set; }//最大巡航速度

    public float AddSpeed { get; set; }//最大进攻速度

    public bool IsGoodOne { get; set; }

    public bool IsGoodTwo { get; set; }
	
	public float Strike { get; set; }//加速度  -NPC是碰撞后的额外加速度

	public float OpenNitrogen { get; set; }//最大加速度 开启氮气后生效

	public float Dodge { get; set; }//晃动因子

	public float WeaponAtk { get; set; }

	public float StealMeney { get; set; }
	public float OilLeak { get; set; }
	
	public float Overtake { get; set; }

	public float Bomb { get; set; }

	public float PutMoney { get; set; }

	public float ActionValue { get; set; }

    public int DropMoney { get; set; }

    public int HoldLane { get; set; }
}
