/// <summary>
/// Stage of a timed network game: no game today, not started yet, running, or over.
/// </summary>
public enum GameStage
{
    noDay,
    noStart,
    underway,
    end
}
