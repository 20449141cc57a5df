/// <summary>
/// Race type of a begin-game request, by its index into UriUtil.RACE_TYPE (3 is "FREECITY").
/// </summary>
public enum GameType
{
    Free = 3,
}
