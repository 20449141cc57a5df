/// <summary>
/// Leaderboard tabs of TopControl; DIAMOND to PROPERTY match button indices 0 to 3.
/// </summary>
public enum TOPTYPE
{
    NONE = -1,
    DIAMOND = 0,
    GOLD = 1,
    INTERGRAL = 2,
    PROPERTY = 3
}
