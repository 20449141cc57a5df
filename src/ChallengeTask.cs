/// <summary>
/// 挑战任务
/// </summary>
public class ChallengeTask
{
    /// <summary>
    /// Public fields rather than auto-properties, unlike most records here.
    /// </summary>
    public string id;
    # region 冗余量
    public string content;
    public string desc;
    # endregion
    public string bagId;
    public int value;
}
