/// <summary>
/// 强化称号
/// </summary>
public class NET_STRENGTHEN_CHENGHAO
{ 
}
