/*
 * Serializable settings for a third boss kind. It has the same base stats, QTE cooldown, weapon
 * list and wheel speeds as ModelAloneBoss2, then attack groups for guided missiles, jump hits,
 * flash, gatling and plasma. Jump hit and plasma counts are int arrays, the guided missile count
 * is a single int, and gatling timing is a float array.
 */
using System;

[Serializable]
public class ModelAloneBoss3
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




	//制导车参数
	
	public int GuidedMissileCount{get;set;}
	
	public float GuidedMissileAtk{get;set;}
	
	public float GuidedMissileDis{get;set;}
	
	public float GuidedMissileInterval{get;set;}

	//飞跳车参数
	public int[] JumpHitCount{get;set;}
	public float JumpHitAtk{get;set;}
	public float JumpHitLastAtk{get;set;}
	public float JumpHitCD{get;set;}
	public float JumpHitBackTime{get;set;}
	
	//闪烁车参数
	public float FlashTime{get;set;}


	//加特林车参数
	public float[] GatlingGunTimeField{get;set;}
	public float GatlingGunAtk{get;set;}
	public float GatlingGunInterval{get;set;}
	public float GatlingGunHurtTime{get;set;}
	
	
	
	//等离子车参数
	public int[] PlasmaCountField{get;set;}
	public float PlasmaThinkTime{get;set;}
	public float PlasmaAtk{get;set;}
	public float PlasmaKeepSpeed{get;set;}
	public float PlasmaInterval{get;set;}

	public int MaxHurtByBossCount{get;set;}
}
