/// <summary>
/// 拥有多个n2o
/// </summary>    
public class NET_UP_N2O
{
    /// <summary>
    /// Player who owns the nitro.
    /// </summary>
    public string uid { get; set; }//player id
    /// <summary>
    /// Nitro item ids.
    /// </summary>
    public string[] informationids { get; set; }//物品ID
    /// <summary>
    /// Marks a reply that is split into several packets.
    /// </summary>
    public bool splitData { get; set; }
    /// <summary>
    /// Outcome of the request.
    /// </summary>
    public HResult result { set; get; }
    /// <summary>
    /// Nitro state returned.
    /// </summary>
    public UserN2O n2o { get; set; }
}
