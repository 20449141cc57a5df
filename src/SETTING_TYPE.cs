/// <summary>
/// Tabs of the settings screen in button order; the name picks the panel prefab
/// "UI/Setting/{name}Panel".
/// </summary>
public enum SETTING_TYPE
{
    Account,
    Game
}
