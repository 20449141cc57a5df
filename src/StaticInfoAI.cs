/// <summary>
/// AIの基本数値をまとめたクラス
/// 
/// AIの参照するデータはすべてここにおいておく
/// startで一度各値を設定しておいた後はすべてReadonlyで扱う
/// </summary>
public class StaticInfoAI{
	//NPCの基本パラメータ、コチラから追加する
	public static NPC1_parameter    	npc1_p	    		{get;set;}
	/// <summary>
	/// Like npc1_p, each static auto-property is null until assigned. The public setters leave the
	/// summary's set-once-then-read-only rule to callers.
	/// </summary>
	public static NPC2_parameter     	npc2_p         		{get;set;}
	public static NPC3_parameter    	npc3_p		   		{get;set;}
	public static NPC4_parameter    	npc4_p		   		{get;set;}
	public static NPC5_parameter    	npc5_p		   		{get;set;}
	public static NPC6_parameter    	npc6_p 	    		{get;set;}
	public static NPC7_parameter    	npc7_p 	    		{get;set;}
	public static NPC8_parameter    	npc8_p 	    		{get;set;}
	public static NPC9_parameter    	npc9_p 	    		{get;set;}
	public static NPC10_parameter   	npc10_p				{get;set;}
	/// <summary>
	/// The storage is static, so one value is shared by every scene, and any assignment replaces
	/// the whole object.
	/// </summary>
	public static NPCDifficulty_parameter npcdifficulty		{get;set;}//coin
	public static NPCOL_parameter		npcol				{get;set;}//OL
	public static NPCPlayer_parameter	npcplayer			{get;set;}//ミニクマNPC
	public static AIdetection_OL_parameter aidetetion_OL 	{get;set;}//OL
}
