/*
 * Public-field holder with an HResult, a Rank list and a single Rank, joinCount and buyCount,
 * challenge records, oldRank, gold and diamond amounts and a double score.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaRespone
{
	public HResult result;
	
	public List<Rank> ranks;
	
	public Rank rank;
	
	public int joinCount;
	
	public int buyCount;
	
	public List<ArenaChallengerRecord> records;
	
	public int oldRank;
	
	public int gold;
	
	public int diamond;
	
	public double score;
}
