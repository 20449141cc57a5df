/// <summary>
/// Chapter record grouping its stages with name, pass type, difficulty and description.
/// </summary>
public class Chapter
{
    public string id { get; set; }
    public string name { get; set; }
    public StageWrapper stages { get; set; }
    public int passType { get; set; }
    public int diff { get; set; }
    public string desc { get; set; }
}
