using System.Collections.Generic;
/// <summary>
/// 获取玩家拥有称号信息
/// </summary>
public class NET_GETTITLe
{
    /// <summary>
    /// 玩家id
    /// </summary>
    public string uid { get; set; } 
    /// <summary>
    /// Outcome of the title query.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Titles the player owns.
    /// </summary>
    public List<HonorTitleLocalMessage> chengHaos { set; get; }
}
