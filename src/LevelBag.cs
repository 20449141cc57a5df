/// <summary>
/// 关卡礼包
/// </summary>
public class LevelBag
{
    /// <summary>
    /// Level number paired with this entry's bagId and complete flag.
    /// </summary>
    public int levelNum
    {
        get;
        set;
    }

    public string bagId
    {
        get;
        set;
    }

    public bool complete
    {
        get;
        set;
    }
}
