/// <summary>
/// 声音模型用于描述声音的数据结构。
/// </summary>
public class ModelSound
{
    /// <summary>
    /// 声音ID;
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 声音描述
    /// </summary>
    public string desclibe { get; set; }
    /// <summary>
    /// 声音资源名
    /// </summary>
    public string[] name { get; set; }
    /// <summary>
    /// 播放概率
    /// </summary>
    public int ratio { get; set; }
    /// <summary>
    /// 声音权重
    /// </summary>
    public int grade { get; set; }

}

/// <summary>
/// Empty type with no members.
/// </summary>
public class ModelVoice
{

}
