/*
 * ArenaViewConfig bundles one ArenaRankConfig with lists of ArenaRank and OneRank. Each of the
 * four classes uses public fields only and has no logic.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaViewConfig
{
	public ArenaRankConfig arenaConfig;
	
	public List<ArenaRank> arenaRank;
	
	public List<OneRank> oneRank;
}

public class ArenaRankConfig
{
	public string startLimt;
	
	public int buyCount;
	
	public string restTime;
	
	public int fightCount;
	
	/// <summary>
	/// range and buyCost are arrays of any length and stay null until assigned, so readers must
	/// check them before indexing.
	/// </summary>
	public int[] range;
	
	public string[] buyCost;
	
	public int recordInt;

    public int diamond;

    public int gold;

    public int refreshTime;
}

public class ArenaRank
{
	public int index;
	
	/// <summary>
	/// No member checks startIndex against endIndex, so their order is whatever the filling code
	/// sets.
	/// </summary>
	public int startIndex;
	
	public int endIndex;
	
	public float t;
	
	public string name;
	
	public string iconName;
}

public class OneRank
{
    public int index;
    
    public int rank;
    
    public int gold;
    
    public int weaponUpgrade;
    
    public int honor;
}
