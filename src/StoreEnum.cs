/// <summary>
/// Store tabs.
/// </summary>
public enum StoreEnum
{
    Gold,
    Diamond,
    Lottery
}
