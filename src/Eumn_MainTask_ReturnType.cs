/// <summary>
/// Where a main-line quest's go button leads, by ModelMainLine.skipScene: a scene number of
/// UISkipScript.Type (Level is that type's Level), or the gold store, which is no scene.
/// </summary>
public enum Eumn_MainTask_ReturnType
{
    Level = UISkipScript.Type.Level,
    CommonBuyGoldMenu = 100,
}
