/*
 * Serializable boss settings with a BossType: health, defense, attack cooldown, anger values and
 * four speed-collision damage tiers. These are followed by count, damage and timing groups for
 * lasers, guided missiles, mines and charges, spawned NPCs with their weapon damage, and a QTE
 * anger cooldown.
 */
using System;

[Serializable]
public class ModelAloneBoss
{
	
	public int BossType{get;set;}
	/// <summary>
	/// BossMaxHp is a double while the other stats are float, so arithmetic that mixes them is done
	/// in double.
	/// </summary>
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

	public int LaserCount{get;set;}

	public float LaserAtk{get;set;}

	public float LaserFireTime1{get;set;}

	public float LaserFireTime2{get;set;}

	public int GuidedMissileCount{get;set;}

	public float GuidedMissileAtk{get;set;}

	public float GuidedMissileDis{get;set;}

	public float GuidedMissileInterval{get;set;}

	public int MineCount{get;set;}

	public float MineAtk{get;set;}

	public float MineDis{get;set;}

	public int ChargeCount{get;set;}

	public float ChargeAttack{get;set;}

	public float ChargeWaitTime{get;set;}

	public int BossNpcCount{get;set;}

	public float BossNpcTime{get;set;}

	public float NpcBombAtk{get;set;}

	public float NpcGatlingAtk{get;set;}

	public float NpcGuidedMissileAtk{get;set;}

	public float NpcLaserAtk{get;set;}

	public float QTEAngerCDTime{get;set;}

	/// <summary>
	/// Left unassigned, this array is null rather than empty.
	/// </summary>
	public int[] AllowBossWeapon{get;set;}

	public int MaxHurtByBossCount{get;set;}
	
}
