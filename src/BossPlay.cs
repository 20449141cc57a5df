/// <summary>
/// Game log of a boss race: damage the player dealt to the boss.
/// </summary>
public class BossPlay : GameLog
{
    public int boss_damage;
}
