using UnityEngine;

/// <summary>
/// First logo screen; builds the PersistentObject services and starts the update check before
/// CylemexLogo runs.
/// </summary>
public class ZenvalorLogo : LogoMonoBehaviour {

    protected override void onBeforeStartup()
    {
        MarkDestroy = true;

        // CylemexLogo finds this object by name, so the name must match.
        GameObject persistentObject = new GameObject("PersistentObject");
        HotfixUpdateBehaviour hotfixUpdate = persistentObject.AddComponent<HotfixUpdateBehaviour>();
        persistentObject.AddComponent<MonoContext>();
        persistentObject.AddComponent<ApplicationFocus>();
        CacheObject cacheObj = persistentObject.AddComponent<CacheObject>();

        UIHandlerLogin forceLogin = null;
        if (UISkipScript.isNormalLogin)
        {
            forceLogin = UIHandlerLogin.NormalLogin();
        }
        else if (UISkipScript.isFastLogin)
        {
            forceLogin = UIHandlerLogin.FastLogin();
        }
        else
        {
            forceLogin = UIHandlerLogin.SDKLogin();
        }
        // Stored at index 0 of CacheObjects, where CylemexLogo reads it.
        cacheObj.CacheLoginUI(forceLogin);

        if (Application.platform == RuntimePlatform.Android)
        {
            persistentObject.AddComponent<AndroidSystemButton>();
        }
        persistentObject.AddComponent<BrivoRix.Unity3d.SdkU3dCallbackMessage>();
        BrivoRix.Unity3d.SdkU3d.setDebugMode(true);
        //设置回调游戏对象
        BrivoRix.Unity3d.SdkU3d.setCallbackModule("PersistentObject");

        // Started here so the check runs while the logos show.
        hotfixUpdate.CheckUpdate();

        DontDestroyOnLoad(persistentObject);
        LogManager.SendActivateLog();
        LogManager.SendInstallLog();
    }

    void OnDestroy()
    {
        // Chains to the second logo screen when this one is destroyed.
        Instantiate(Resources.Load("Logo/CylemexLogo") as GameObject);
    }
}
