/// <summary>
/// Whether TopbarCommon adds to or takes from a currency.
/// </summary>
public enum UpdateStatus
{
    Add,
    Sub
}
