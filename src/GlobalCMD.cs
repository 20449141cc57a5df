/// <summary>
/// Constants of the knockout race screens.
/// </summary>
public class GlobalCMD
{
    /// <summary>
    /// Last index asked for in a RaceRank request: the ranking lists show entries 0 to 49.
    /// </summary>
    public const int MY_SOCRE = 49;
}
