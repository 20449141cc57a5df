/*
 * Loads audio prefabs from asset bundles and creates instances of them through a lazily created
 * singleton. LoadPrefab starts a coroutine on the shared MonoContext, and that coroutine opens one
 * WWW request per prefab name. It polls the requests once per frame and wraps each loaded bundle
 * in an AssetbundleCacher. The cacher's completion callback stores it in prefabCaches, unloads the
 * bundle and disposes the request. Create only works after the prefab's cacher has reached
 * prefabCaches, and Clear disposes every cached entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class AudioABLoad
{

    private static AudioABLoad _instance;

    public static AudioABLoad Instance
    {
        get
        {

            if (_instance == null)
            {
                _instance = new AudioABLoad();
            }
            return _instance;

        }

    }

    /// <summary>
    /// Keyed by the raw prefab name, not the encoded one. It is filled only from the
    /// AssetbundleCacher completion callbacks.
    /// </summary>
    Dictionary<string, AssetbundleCacher> prefabCaches = new Dictionary<string, AssetbundleCacher>();
    public void LoadPrefab(string PrefabName, EventHandler callback)
    {
        MonoContext.sharedMonoContext.StartCoroutine(LoadPrefabAudio(new string[] { PrefabName }, callback));
    }
    IEnumerator LoadPrefabAudio(string[] PrefabsName, EventHandler callback)
    {
        // If every requested name is already cached, the callback fires at once and no request is
        // made.
        bool bAllLoaded = true;
        for (int i = 0; i < PrefabsName.Length; i++)
        {
            if (!prefabCaches.ContainsKey(PrefabsName[i]))
            {
                bAllLoaded = false;
                break;
            }
        }
        if (bAllLoaded)
        {

            if (callback != null)
                callback(this, EventArgs.Empty);
            yield break;
        }
        // Both dictionaries are local to this call, so two overlapping loads of the same name each
        // open their own request.
        Dictionary<string, WWW> _tempWWWLst = new Dictionary<string, WWW>();
        Dictionary<string, AssetbundleCacher> assetbundlecaches = new Dictionary<string, AssetbundleCacher>();
        for (int i = 0; i < PrefabsName.Length; i++)
        {
            // The name is URL-encoded before it goes into the path, so the cache key and the file
            // name can differ.
            string AssetBundlePath = GetAssetBundleRelativePath("/Audio/" + UITool.UrlEncode(PrefabsName[i]) + ".assetbundle");

            WWW _www = new WWW(AssetBundlePath);
            _tempWWWLst[PrefabsName[i]] = _www;
        }
        // The counter is rebuilt on every pass. A name counts as done once its request was
        // released, once its cacher exists, or once its bundle came back null.
        int nAllDone = 0;
        do
        {
            nAllDone = 0;
            for (int i = 0; i < PrefabsName.Length; i++)
            {
                WWW _www = _tempWWWLst[PrefabsName[i]];
                // A null entry is written by the cacher callback after it has disposed this
                // request.
                if (_www == null)
                {
                    nAllDone++;
                    continue;
                }
                if (!_www.isDone)
                    continue;

                AssetbundleCacher cacher = null;
                // A cacher created on an earlier pass is only counted, so each bundle is wrapped
                // once.
                assetbundlecaches.TryGetValue(PrefabsName[i], out cacher);
                if (cacher != null)
                {
                    nAllDone++;
                    continue;
                }
                // On a request error the coroutine logs the error and URL and ends without
                // invoking the callback.
                if (!string.IsNullOrEmpty(_www.error))
                {
                    UnityEngine.Debug.LogError(_www.error + "\n" + _www.url);
                    yield break;
                }
                try
                {
                    // A null bundle is counted as done with no cacher, and an exception thrown by
                    // the check is swallowed.
                    if (_www.assetBundle == null) { nAllDone++; continue; }
                }
                catch { }

                // The name is copied into a local so the lambda stores the cacher under this
                // iteration's name.
                string depName = PrefabsName[i];
                cacher = new AssetbundleCacher(_www.assetBundle, (_cacher) =>
                {
                    prefabCaches[depName] = _cacher;
                    _www.assetBundle.Unload(false);
                    _www.Dispose();
                    _tempWWWLst[depName] = null;

                });
                assetbundlecaches[PrefabsName[i]] = cacher;
                nAllDone++;
            }
            // Breaking here avoids yielding one more frame after the last name is done.
            if (nAllDone == PrefabsName.Length) break;
            yield return 0;
        }

        while (nAllDone != PrefabsName.Length);
        if (callback != null)
            callback(this, EventArgs.Empty);
    }
    /// <summary>
    /// 创建预设
    /// </summary>
    /// <param name="prefabName"></param>
    /// <returns></returns>
    public GameObject Create(string prefabName)
    {
        // Returns null and logs an error when the prefab has not been loaded or has been cleared.
        if (prefabCaches.ContainsKey(prefabName))
        {

            return prefabCaches[prefabName].Create() as GameObject;
        }
        else
        {
            Debug.LogError("声音预设里没有： " + prefabName);
            return null;
        }

    }
    public void Clear()
    {
        // Each cacher is disposed before the dictionary is emptied, so a later LoadPrefab must
        // fetch the bundles again.
        Dictionary<string, AssetbundleCacher>.Enumerator it = prefabCaches.GetEnumerator();
        while (it.MoveNext())
        {

            it.Current.Value.Dispose();

        }
        prefabCaches.Clear();

    }
    string GetAssetBundleRelativePath(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.streamingAssetsPath + path;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "file://" + Application.dataPath + "/Raw/" + path;
        }
        else
        {
            return "file://" + Application.streamingAssetsPath + path;
        }
    }

}
