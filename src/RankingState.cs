/// <summary>
/// A racer's state on the race ranking board.
/// </summary>
public enum RankingState
{
    unfinished,
    Finished,
    WeedOut,
    LostConnection
}
