using System;
using UnityEngine;

/// <summary>
/// 资源管理
/// </summary>
public static class ABResPath
{
    public static string targetWeb      ;
    public static string targetAndroid  ;
    public static string targetIOS      ;
    public static string targetWindows  ;

    static ABResPath()
    {
        targetWeb = "/AssetBundlePackage/Web/";
        targetAndroid = "/AssetBundlePackage/Android/";
        targetIOS = "/AssetBundlePackage/IOS/";
        targetWindows = "/AssetBundlePackage/Windows/";
        // AddFile skips files it has already loaded, so running this again after another caller
        // loaded it does nothing.
        ConfigRes.AddFile("ToolsProperty");
    }

    /// <summary>
    /// 获取可写的文件路径
    /// </summary>
    public static String getWriteLocalPath(RuntimePlatform platform)
    {
        String path = null;
        // Example: on Android this gives persistentDataPath + "/assets/"; any platform not listed
        // falls through and returns null.
        switch (platform)
        {
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.OSXEditor:
                return Application.dataPath;
            case RuntimePlatform.Android:
                return Application.persistentDataPath + "/assets/";
            case RuntimePlatform.IPhonePlayer:
                return Application.dataPath + "/Raw/";
        }
        return path;
    }

    /// <summary>
    /// 获取可读的文件路径
    /// </summary>
    public static String getReadFilePath(RuntimePlatform platform)
    {
        String path = null;
        switch (platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                return "file://" + Application.dataPath;
            case RuntimePlatform.Android:
                return "file://" + Application.persistentDataPath + "/assets/";
            case RuntimePlatform.IPhonePlayer:
                return "file://" + Application.dataPath + "/Raw/";
        }
        return path;
    }

    /// <summary>
    /// 获取AssetBundle路径，根据当前设备平台。
    /// </summary>
    /// <returns></returns>
    public static string GetAssetBundlePath()
    {
        // Chooses from the running platform. Windows and macOS editors and the Windows player use
        // the Android bundle folder, Android uses the read root alone, and iOS gets the IOS
        // folder.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.OSXEditor:
                return getReadFilePath(Application.platform) + targetAndroid;
            case RuntimePlatform.WindowsPlayer:
                return "file://" + Application.dataPath + targetAndroid;

            case RuntimePlatform.Android:
                return getReadFilePath(Application.platform);

            case RuntimePlatform.IPhonePlayer:
                return getReadFilePath(Application.platform) + targetIOS;

            default:
                // A platform without a read path gets null from getReadFilePath, so the result
                // here is just targetWindows.
                return getReadFilePath(Application.platform) + targetWindows;
        }
    }

    /// <summary>
    /// 获取AssetBundle路径，根据指定平台。
    /// </summary>
    public static string GetAssetBundlePath(RuntimePlatform platfrom)
    {
        switch (platfrom)
        {
            // Unlike the overload above, editors and the Windows player here use the Windows
            // folder under the write root.
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsPlayer:
                return getWriteLocalPath(platfrom) + targetWindows;
            case RuntimePlatform.Android:
                return getWriteLocalPath(platfrom);
            case RuntimePlatform.IPhonePlayer:
                return getWriteLocalPath(platfrom) + targetIOS;
            default:
                return getWriteLocalPath(platfrom);
        }
    }

    public static string FileSuffix(AssetBean.EAssetType type)
    {
        // The type argument is not used; every type gets the one suffix stored under
        // "property.export.asset".
        string value = ConfigRes.GetConfigerValue("property.export.asset");
        return value;
    }

    public static string CustomPathPro()
    {
        string value = ConfigRes.GetConfigerValue("platform.exportPath");
        return value;
    }

    public static string GetAssetConfigFile()
    {
        string value = ConfigRes.GetConfigerValue("abconfig.fileName");
        return value;
    }
}
