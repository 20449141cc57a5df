/*
 * Holds strength shop values: usedStrength, awardStrength, costDiamond, buyMaxCount, currBuyCount,
 * maxStrength and currStrength, a free-strength flag, content text and an HResult.
 */
using UnityEngine;

public class NET_SHOPINFOSTRENGTH
{
    public NET_SHOPINFOSTRENGTH() { }

    public int usedStrength { get; set; }
	
	public int awardStrength { get; set; }

	public int costDiamond { get; set; }

	/// <summary>
	/// No member compares currBuyCount with buyMaxCount, so any limit check happens where these
	/// values are read.
	/// </summary>
	public int buyMaxCount { get; set; }

	public int currBuyCount { get; set; }

	public int maxStrength { get; set; }

    public bool isGetFreeStrength { get; set; }

    public int currStrength { get; set; }

    public string content { get; set; }

    public HResult result { get; set; }
}
