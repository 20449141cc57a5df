/// <summary>
/// 辅助NET_GET_ROLE使用
/// </summary>
public class NET_GET_CARD
{
    /// <summary>
    /// Card carried on its own for use alongside NET_GET_ROLE.
    /// </summary>
    public Card card { set; get; }
}
