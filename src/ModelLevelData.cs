/*
 * Serializable per-level setup keyed by an int LevelID: tip arrays, mission type and ID arrays,
 * end mode and value, string reward bag IDs, boss display settings and an NPC AI ID.
 */
using System;

[Serializable]
public class ModelLevelData
{
    public int LevelID { get; set; }
    public string[] MissionTip { get; set; }
    public string[] MissionGamingTip { get; set; }
	public int[] MissionType{get;set;}
	public int[] MissionUseID{get;set;}
	public int MissionEndMode{get;set;}
	public float MissionEndModelValue{get;set;}
	public string FirstRewardBagID{get;set;}
	public string ResetRewardBagID{get;set;}
	public int ShowAloneBoss{get;set;}
	public int AloneBossID{get;set;}
	
	public int NpcAIID{get;set;}
    public int ShowBossType { get; set; }
}
