/// <summary>
/// UI opening rule: its conditions, parent object path, child index and tips.
/// </summary>
public class UIOpenConfig
{
    public GuideConditions[] GuideConditions { get; set; }

    public string ParentObj { get; set; }

    public int childIndex { get; set; }
    public string Tips { get; set; }
}
