/// <summary>
/// Static build settings. The package type is fixed to ePT_Normal and picks the login prefab name,
/// and LoginHost gives the login server address.
/// </summary>
internal static class GlobalDefine
{
    public enum enumPackageType
    {
        ePT_Normal,
        ePT_QA,
        ePT_InternalTest,
        ePT_ZenvalorTest,
    }

    public static enumPackageType LoginType { get { return enumPackageType.ePT_Normal; } }
    public static string LoginPrefabPath
    {
        get
        {
            // With LoginType fixed, this returns LoginNormal; every other package type maps to
            // LoginSDK.
            switch (LoginType)
            {
                case enumPackageType.ePT_Normal:
                    return "LoginNormal";
                default:
                    return "LoginSDK";
            }
        }
    }

    public static string LoginHost { get { return "http://203.0.113.12:8080/"; } }
}
