/// <summary>
/// One row of the goods table (Good.txt) that login loads into StaticInfo.GoodData.
/// </summary>
public class Good
{
}
