/// <summary>
/// Holds a Min and Max integer pair that LitJson fills from an AssetBean's LvMit field.
/// </summary>
public class LevelLimitBean
{
    public LevelLimitBean()
    {

    }

    public int Min { get; set; }

    public int Max { get; set; }
}
