/// <summary>
/// Kind of a challenge score addition, as the game log keeps it apart.
/// </summary>
public enum EndAddType
{
    BaseScore,
}
