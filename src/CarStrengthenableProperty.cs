/// <summary>
/// A car property with a strengthen cooldown, by the cooldown's type_int (0 life, 1 speed,
/// 2 acceleration).
/// </summary>
public enum CarStrengthenableProperty
{
    LIFE = 0,
    SPEED = 1,
    ACC = 2,
}
