/*
 * Singleton front for loading and creating prefabs. LoadUI runs a coroutine that loads the named
 * UI bundles with ABLoader, using AssetBundleConfigProxy's UI table for dependencies, then invokes
 * the callback. Create then instantiates a prefab by name through UIPrefabManager and can return
 * one of its components. LoadCar hands car loading to UIPrefabManager and moves its callback to
 * the main thread.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

internal class PrefabManager
{
    private static PrefabManager s_mgr = null;
    public static PrefabManager SharedPrefabManager
    {
        get
        {
            if (s_mgr == null)
            {
                s_mgr = new PrefabManager();
            }
            return s_mgr;
        }
    }

    public GameObject Create(string name)
    {
        return UIPrefabManager.share.Create(name);
    }

    /// <summary>
    /// Returns the T component of the new object, or null if it has none.
    /// </summary>
    public T Create<T>(string name) where T : MonoBehaviour
    {
        GameObject _go = Create(name);
        return _go.GetComponent<T>();
    }

    public AssetbundleCacher GetInstance(string name)
    {
        return null;
    }

    public delegate void LoadPrefabCallback();

    public void LoadUI(string [] ui, LoadPrefabCallback callback)
    {
        MonoContext.sharedMonoContext.StartCoroutine(loadUI(ui, callback));
    }

    IEnumerator loadUI(string[] ui, LoadPrefabCallback callback)
    {
        // getUIDependencies is handed to DoubleLoader to look up each main prefab's dependency
        // list; the callback runs only after DoubleLoader has finished.
        yield return MonoContext.sharedMonoContext.StartCoroutine(ABLoader.instance.DoubleLoader(ui, "/UI/", getUIDependencies, "/UI/Textures/"));
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Returns an empty array when the config proxy is missing, still loading or has no entry for
    /// the prefab, so no dependencies are reported instead of throwing.
    /// </summary>
    private string[] getUIDependencies(string mainPrefab)
    {
        AssetBundleConfigProxy assetProxy = ApplicationFacade.Instance.RetrieveProxy("AssetBundleConfigProxy") as AssetBundleConfigProxy;
        // The IsDone check keeps the lookup away from dictionaries that AsyncLoadConfigs may still
        // be filling.
        if (assetProxy == null || !assetProxy.IsDone)
        {
            Debuger.LogError(Debuger.LogType.eDLI_Common, "AssetBundleConfigProxy is null or is not Done!");
            return new string[0];
        }

        if (!assetProxy.UI.ContainsKey(mainPrefab))
        {
            Debuger.LogError(Debuger.LogType.eDLI_Common, mainPrefab, " config not found in AssetBundleConfigProxy");
            return new string[0];
        }
        // ToArray copies the list, so the caller cannot change the stored config.
        return assetProxy.UI[mainPrefab].Dependencies.ToArray();
    }

    public void LoadCar(string[] car, LoadPrefabCallback callback)
    {
        if (callback == null)
        {
            UIPrefabManager.share.LoadCarsAtOnce(car, null);
        }
        else
        {
            // The load result arguments are ignored, and the caller's callback is queued to run on
            // the main thread.
            UIPrefabManager.share.LoadCarsAtOnce(car, (sd, ex) =>
            {
                MonoContext.sharedMonoContext.RunOnMainThread(callback.Invoke, 0);
            });
        }
    }
}
