/// <summary>
/// 强化道具
/// </summary>
public class NET_STRENGTHEN_ITEM
{

}
