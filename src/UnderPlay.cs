/// <summary>
/// Game log of a hurricane race: result holds the final ranking.
/// </summary>
public class UnderPlay : GameLog
{
    public int result;
}
