/*
 * Defines prefab dependency records and a loader that reads the UI, UI release and car
 * configuration bundles. A caller sets Mono on the shared UIPrefabLoad and then calls LoadJson or
 * LoadCarsJson; each picks a bundle path for the running platform and passes Mono and the path to
 * a config's Load. The three config objects are static, each created on first access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPrefabDependence : ICloneable
{
    public UIPrefabDependence()
    {
        Prefab = string.Empty;
        Dependence = new List<string>();
    }

    /// <summary>
    /// Copies the dependency list into a new list, so editing the clone's list leaves the original
    /// unchanged; a null Prefab makes this throw.
    /// </summary>
    public object Clone()
    {
        UIPrefabDependence clone = new UIPrefabDependence();
        clone.Prefab = (string)this.Prefab.Clone();
        string[] strs = new string[Dependence.Count];
        Dependence.CopyTo(strs, 0);
        clone.Dependence = new List<string>(strs);
        return clone;
    }

    public string Prefab { get; set; }
    public List<string> Dependence { get; set; }
}

/// <summary>
/// Same shape as UIPrefabDependence but without Clone.
/// </summary>
public class CarPrefabDependence
{
    public CarPrefabDependence()
    {
        Prefab = string.Empty;
        Dependence = new List<string>();
    }

    public string Prefab { get; set; }
    public List<string> Dependence { get; set; }
}

public class UIPrefabLoad
{
    /// <summary>
    /// Passed to the config loaders and used by UIJsonManager.LoadJsons to start coroutines.
    /// </summary>
    public MonoBehaviour Mono;
    static public UIPrefabLoad UIPrefabLoad_s = null;
    static public UIPrefabLoad share_UIPrefabLoad
    {
        get
        {
            if (UIPrefabLoad_s == null)
            {
                UIPrefabLoad_s = new UIPrefabLoad();
            }
            return UIPrefabLoad_s;
        }
    }
    public UIPrefabLoad()
    {
    }

    public int LoadStatus = 0;
    /// <summary>
    /// Shared by every UIPrefabLoad instance and created by the share property on first read.
    /// </summary>
    internal static UIPrefabsConfig uiprefabsconfig;

    static internal UIPrefabsConfig share
    {
        get
        {
            if (uiprefabsconfig == null)
            {
                uiprefabsconfig = new UIPrefabsConfig();
            }
            return uiprefabsconfig;
        }
    }

    static UIReleaseConfig uireleasecofnig;

    static internal UIReleaseConfig releaseConfig
    {
        get
        {
            if (uireleasecofnig == null)
            {
                uireleasecofnig = new UIReleaseConfig();
            }
            return uireleasecofnig;
        }
    }

    static CarPrefabConfig carprefabcofnig;
    static internal CarPrefabConfig CarsPrefabConfig
    {
        get
        {
            if (carprefabcofnig == null)
            {
                carprefabcofnig = new CarPrefabConfig();
            }
            return carprefabcofnig;
        }
    }

    public void LoadJson(System.EventHandler callback)
    {
        string uiJsonPath;
        string uiReleaseJsonPath;
        if (Application.platform == RuntimePlatform.Android)
        {

            uiJsonPath = Application.streamingAssetsPath + "/UI/ui.assetbundle";
            uiReleaseJsonPath = Application.streamingAssetsPath + "/UI/uirelease.assetbundle";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            uiJsonPath = "file://" + Application.dataPath + "/Raw/UI/ui.assetbundle";
            uiReleaseJsonPath = "file://" + Application.dataPath + "/Raw/UI/uirelease.assetbundle";
        }
        else
        {
            uiJsonPath = "file://" + Application.streamingAssetsPath + "/UI/ui.assetbundle";
            uiReleaseJsonPath = "file://" + Application.streamingAssetsPath + "/UI/uirelease.assetbundle";
        }

        // A null Mono or empty path is only logged; loading continues anyway.
        if (this.Mono == null || String.IsNullOrEmpty(uiJsonPath) || String.IsNullOrEmpty(uiReleaseJsonPath))
        {
            Debug.Log("Mono" + Mono);
        }   
        // The callback goes only to the UI config load; the release config is loaded with no
        // callback.
        share.Load(Mono, uiJsonPath, callback);
        releaseConfig.Load(Mono, uiReleaseJsonPath, null);
       



    }

    public void LoadCarsJson(System.EventHandler callback)
    {
        string carJsonPath;
        if (Application.platform == RuntimePlatform.Android)
        {
            carJsonPath = Application.streamingAssetsPath + "/Cars/carcfg.assetbundle";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            carJsonPath = "file://" + Application.dataPath + "/Raw/Cars/carcfg.assetbundle";
        }
        else
        {
            carJsonPath = "file://" + Application.streamingAssetsPath + "/Cars/carcfg.assetbundle";
        }

        // As in LoadJson, this check only logs, and CarsPrefabConfig.Load is called regardless.
        if (this.Mono == null || String.IsNullOrEmpty(carJsonPath))
        {
            Debug.Log("Mono" + Mono);
            Debug.Log(carJsonPath);
        }
        CarsPrefabConfig.Load(Mono, carJsonPath, callback);
    }

    /// <summary>
    /// Invokes callback at once with a null sender and EventArgs.Empty, and does nothing if it is
    /// null.
    /// </summary>
    public void LoadGameJson(System.EventHandler callback)
    {
        if (callback != null)
            callback(null, EventArgs.Empty);
    }

    private bool DetectionID(string[] prefabID)
    {

        foreach (string id in prefabID)
        {
            if (id.Equals(prefabID))
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Logs a completion message; its signature fits System.EventHandler.
    /// </summary>
    private void Callback(object o, EventArgs e)
    {
        Debug.Log(">>载入Json完成");
    }
}
