/*
 * Serializable settings for a second boss kind. It has the same health, defense, anger, collision
 * tiers, QTE cooldown and weapon list fields as ModelAloneBoss, adds three wheel-speed values, and
 * uses int count arrays for assault, laser and eruption attacks, each with its own interval and
 * damage.
 */
using System;

[Serializable]
public class ModelAloneBoss2
{
	
	

	public int BossType{get;set;}
	public double BossMaxHp{get;set;}

	public float BossDef{get;set;}

	public float BossAtkCD{get;set;}

	public float MaxHurtAnger{get;set;}

	public int DieSubAnger{get;set;}
	public float AngerStrikeAtk{get;set;}

	public float SpeedcollisionAtk1{get;set;}

	public float SpeedcollisionAtk2{get;set;}

	public float SpeedcollisionAtk3{get;set;}

	public float SpeedcollisionAtk4{get;set;}


	public float QTEAngerCDTime{get;set;}
	public int[] AllowBossWeapon{get;set;}
	public float BossWheelSpeed{get;set;}
	public float BossAddWheelSpeed{get;set;}
	public float BossWheelDefaultSpeed{get;set;}

	//冲车参数
	public int[] AssaultCountField{get;set;}
	public float AssaultInterval{get;set;}
	public float AssaultAtk{get;set;}
	public float AssaultLastAtk{get;set;}

	//激光参数
	public int[] LaserCountField{get;set;}
	public float LaserAtk{get;set;}

	public float LaserFireTime1{get;set;}
	public float LaserFireTime2{get;set;}

	//喷发参数
	public int[] EruptionCountField{get;set;}

	public float EruptionInterval{get;set;}
	public float EruptionAtk{get;set;}

	public int MaxHurtByBossCount{get;set;}
}
