/// <summary>
/// What an upgrade click strengthens, for RecordUpgradeCount's batching. The nitrogen kinds
/// carry the names of N2oProperty, which CarGarageEnhance parses by name.
/// </summary>
public enum UpgradeType
{
    None,
    CarMaxSpeed,
    CarAddSpeed,
    CarDefence,
    CarHP,
    Weapon,
    Card,
    Gird,
    SPEED,
    RESTORE,
    CONSUME,
    CAPACITY,
}
