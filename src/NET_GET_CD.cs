/// <summary>
/// 立即完成pcard的cd时间
/// </summary>
public class NET_GET_CD
{
    /** 用户ID **/
    public string uid { get;set; }
    /** pcarID **/
    public string carid { get; set; }
    /** 数据来源：钻石 、强化 、速度 **/
    public string type { get; set; }
    /** 类型：秒 、次 **/
    public string reqtype { get; set; }
    /** 是否分包 **/
    public bool splitData { get; set; }
    /** 客户端返回结果 **/
    public int result { set; get; }
    /// <summary>
    /// Text message returned with the integer result.
    /// </summary>
    public string text { set; get; }
    /// <summary>
    /// Extra string sent back with the reply.
    /// </summary>
    public string secret{get;set;}
}
