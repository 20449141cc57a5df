/// <summary>
/// UI指引对象 静态数据对象
/// </summary>
public class ModelGuideance
{
    public int id;
    public int[] copywritingArray;
}

/// <summary>
/// UI指引指引文案 静态数据对象
/// </summary>
public class ModelGuidanceCopywriting
{
    public int id;
    public string oneText;
    public string twoText;
    public string music;
    public string button;
    public int type;
    public string title;
}
