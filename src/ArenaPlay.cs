/// <summary>
/// Game log of an arena duel: the opponent's uid and the result (1 won, 0 lost); the score is
/// GameLog.score.
/// </summary>
public class ArenaPlay : GameLog
{
    public string enemy_role_id;
    public int result;
}
