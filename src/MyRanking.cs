/// <summary>
/// The player's own row of a race ranking and its 1-based place (0 when not ranked).
/// </summary>
public class MyRanking
{
    public NET_RACERANK.UserRank rank;
    public int ranking;
}
