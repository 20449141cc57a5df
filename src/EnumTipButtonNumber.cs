/// <summary>
/// How many buttons TipController's tip shows.
/// </summary>
public enum EnumTipButtonNumber
{
    ONE,
    TOW
}
