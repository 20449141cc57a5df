/// <summary>
/// In-race weapons by number: the HUD icon is sprite "30" + number (301 Gatling gun, 302
/// missile, 303 laser gun) or "props_" + number.
/// </summary>
public enum PropsName
{
    geLinJiQiang = 1,
    daodan = 2,
    jiGuangQiang = 3,
}
