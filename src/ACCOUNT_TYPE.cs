/// <summary>
/// Sub-panels of the account settings page (AccountControl).
/// </summary>
public enum ACCOUNT_TYPE
{
    MAIN,
    PASSWORD,
    EMAIL,
    ACCOUNT,
    HEADER
}
