/// <summary>
/// State of the league (promotion) entry button; 0 stands for neither.
/// </summary>
public enum EnumLevelTypeJinJiType
{
    JoinIn = 1,
    ReturnBack,
}
