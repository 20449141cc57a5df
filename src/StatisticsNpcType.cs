/*
 * Counts NPC cars by the exact name of their GameObject, with one read-only counter per known
 * kind. Only CountType adds to the counters. A name that matches no case, including one with any
 * extra suffix, is skipped without being counted.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatisticsNpcType
{
    public int BusCount { get; private set; }
    public int CoachCount { get; private set; }
    public int FCDCount { get; private set; }
    public int JHCCount { get; private set; }
    public int JYCCount { get; private set; }
    public int MafiaCount { get; private set; }
    public int OilTankCount { get; private set; }
    public int PoliceCount { get; private set; }
    public int XFCCount { get; private set; }

    public int CoinCount { get; private set; }
    public int PTCCount { get; private set; }

    /// <summary>
    /// 统计Npc类型
    /// </summary>
    /// <param name="npc"></param>
    public void CountType(NpcControl npc)
    {
        switch (npc.gameObject.name)
        {
            case "NpcContorl_Bus":
                this.BusCount++;
                break;
            case "NpcContorl_Coach":
                this.CoachCount++;
                break;
            case "NpcContorl_FCD":
                this.FCDCount++;
                break;
            case "NpcContorl_JHC":
                this.JHCCount++;
                break;
            case "NpcContorl_JYC":
                this.JYCCount++;
                break;
            case "NpcContorl_Mafia":
                this.MafiaCount++;
                break;
            case "NpcContorl_OilTank":
                this.OilTankCount++;
                break;
            case "NpcContorl_Police":
                this.PoliceCount++;
                break;
            case "NpcContorl_XFC":
                this.XFCCount++;
                break;
            // This name has no underscore, unlike the other cases, so it must match the object
            // name exactly as written.
            case "NpcContorlCoin":
                this.CoinCount++;
                break;
            case "NpcContorl_PTC":
                this.PTCCount++;
                break;
        }
    }

    private static Dictionary<string, int> abm = null;
}
