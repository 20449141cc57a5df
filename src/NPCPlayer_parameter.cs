// [プレイヤーらしくないプレイヤー 用] ミニクマNPCの基本パラメータ
public class NPCPlayer_parameter
{
	/// <summary>
	/// Only the six rate properties are zeroed here; the drop, lifeTime and card properties are
	/// left out, but as double auto-properties they also start at 0.
	/// </summary>
	public NPCPlayer_parameter() {
		NPCPlayer_attackfontRate = 0; 	//■単発弾・・・攻撃実行の確率
		NPCPlayer_attackbuttomRate = 0;	// ■連射弾・・・攻撃実行の確率
		NPCPlayer_impactRate = 0;		//■基本のダメージ
		NPCPlayer_n2oRate = 0; 			//■N2Oの使用頻度
		NPCPlayer_dodgeRate = 0; 		//■回避率のベース値
		NPCPlayer_overtrackRate = 0;	//■オーバートラック頻度のベース値
	}
	
	public double NPCPlayer_attackfontRate			{ get; set;}
	public double NPCPlayer_attackbuttomRate		{ get; set;}
	public double NPCPlayer_impactRate				{ get; set;}
	public double NPCPlayer_n2oRate					{ get; set;}
	public double NPCPlayer_dodgeRate				{ get; set;}
	public double NPCPlayer_overtrackRate			{ get; set;}
	/// <summary>
	/// IDs and counts are stored as double, so callers must cast them to integers; nothing here
	/// rounds or validates them.
	/// </summary>
	public double NPCPlayer_drop_goodsID1			{ get; set;}
	public double NPCPlayer_drop_goodsNum1			{ get; set;}
	public double NPCPlayer_drop_goodsID2			{ get; set;}
	public double NPCPlayer_drop_goodsNum2			{ get; set;}
	public double NPCPlayer_drop_area				{ get; set;}
	public double NPCPlayer_lifeTime				{ get; set;}
	public double NPCPlayer_cardID					{ get; set;}
	public double NPCPlayer_cardNum					{ get; set;}
}
