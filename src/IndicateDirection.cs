/// <summary>
/// Direction of a newbie-guide pointer arrow.
/// </summary>
public enum IndicateDirection
{
    left,
    up,
}
