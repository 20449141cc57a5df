/// <summary>
/// 玩家接受PVE挑战请求
/// </summary>
public class AcceptStrengthInfo
{
    /// <summary>
    /// Player accepting the challenge.
    /// </summary>
    public string uid { get; set; }
    /// <summary>
    /// Strength choice sent as a string, either "1" for weak or "2" for strong.
    /// </summary>
    public string method { get; set; }// 1:弱 2：强
    /// <summary>
    /// Current state of the challenged player, as reported by the server.
    /// </summary>
    public int status { get; set; }//被挑战的玩家当前状态
    /// <summary>
    /// Outcome of the accept request.
    /// </summary>
    public HResult result { set; get; }
}
