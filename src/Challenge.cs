/*
 * Plain property records for challenge configuration: laser, mine and plane settings, missions,
 * death-racing score entries and reward sections. They hold no logic. Every class except
 * ModelChallengeMission carries an int OtherID, while the mission uses a string id and a bagId.
 */
using UnityEngine;
using System.Collections;

public class ModelChallengeLaser
{
	public int  OtherID{get;set;}
	public float LaserCreateDis{get;set;}
	public int MaxFrieCount{get;set;}
	public float LaserAtk{get;set;}
}

public class ModelChallengeMine
{
	public int  OtherID{get;set;}
	public float MineCreateDis{get;set;}
	public int MaxFrieCount{get;set;}
	public float MineAtk{get;set;}
}

public class ModelChallengeMission
{
	public string id{get;set;}
	public string content{get;set;}
	public string desc{get;set;}
	public string MissionGamingTip{get;set;}
	public int value{get;set;}
	public string bagId{get;set;}
}

public class ModelChallengePlane
{
	public int  OtherID{get;set;}
	public float LivePlaneAtk{get;set;}
	public int LivePlaneFireCount{get;set;}
	public float LivePlaneNextGGDis{get;set;}
	public float LivePlaneIFDis{get;set;}
}

public class ModelDeathRacingScore 
{
	public int  OtherID{get;set;}	
	public string Queue{get;set;}	
	public float SpaceDis{get;set;}	
}

/// <summary>
/// Same three fields as ModelDeathRacingScore, plus EndDis and CreateType.
/// </summary>
public class ModelRewardSection 
{
	public int  OtherID{get;set;}	
	public string Queue{get;set;}	
	public float SpaceDis{get;set;}	
	public float EndDis{get;set;}	
	public int CreateType{get;set;}	
}
