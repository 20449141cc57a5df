using System.Collections.Generic;

/// <summary>
/// Game log of the modes that count pickups (career and endless): props created by prop number
/// (1 nitrogen, 2 health, 5 big nitrogen, 7 debris, 8 wreckage, 9 red gem, 21 ghost, 22 road
/// king), coins and gems picked up.
/// </summary>
public class GameOutput : GameLog
{
    public int money_bonus;
    public int yuanbao_bonus;
    public Dictionary<string, int> create_props = new Dictionary<string, int>();

    public void AddCreateProp(int propId)
    {
        string key = propId.ToString();
        int old;
        create_props.TryGetValue(key, out old);
        create_props[key] = old + 1;
    }
}
