// [プレイヤーvsプレイヤー 用] 対戦(PVP)用NPCの基本パラメータ
public class NPCOL_parameter
{
	/// <summary>
	/// All five rates start at 0, are set later through the public setters, and are never
	/// range-checked.
	/// </summary>
	public NPCOL_parameter() {
		impactRate = 0;			//攻撃力
		dodgeRate = 0;			//回避力（尻尾速度）
		attackRate = 0;			//攻撃頻度
		overtrackRate = 0;		//オーバートラック・クルクル
		n2oRate = 0;			//N2O
	}
	
	public double impactRate		{ get; set;}
	public double dodgeRate			{ get; set;}
	public double attackRate		{ get; set;}
	public double overtrackRate		{ get; set;}
	public double n2oRate			{ get; set;}
}
