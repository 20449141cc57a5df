/*
 * Holds an HResult, a Rank list and a single Rank, and the integers joinCount, diamond, buyCount
 * and reviveCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpeedRespone {
    public SpeedRespone() { }

    public HResult result { get; set; }

    public List<Rank> ranks { get; set; }

    public Rank rank { get; set; }

    public int joinCount { get; set; }

    public int diamond { get; set; }

    public int buyCount { get; set; }

    /// <summary>
    /// reviveCount is a plain int, and nothing in this class bounds it.
    /// </summary>
    public int reviveCount { get; set; }
}
