/// <summary>
/// Swipe direction of a QTE.
/// </summary>
public enum Dir
{
    Up,
    Down,
    Left,
    Right
}
