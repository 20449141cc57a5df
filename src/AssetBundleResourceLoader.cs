/*
 * Loads an asset bundle with its dependencies through coroutines and returns the result as a
 * cached AssetResource. GetResource waits for the dependency lookup to be ready, returns a cached
 * resource if there is one, or otherwise caches a new empty resource, starts one
 * LoadDependenceAsync coroutine per dependency on the given MonoBehaviour and polls each frame
 * until all have reported. It then loads the main bundle, fills the resource, unloads every bundle
 * file while keeping the loaded objects, and passes the resource to the handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AssetBundleResourceLoader
{
    private IDependenceLookup   dependenceLookup;
    private AssetResourceCache  cache;
    /// <summary>
    /// Dependency coroutines are started on this MonoBehaviour, so they stop if it is destroyed or
    /// disabled.
    /// </summary>
    private MonoBehaviour       persistentMono;

    public AssetBundleResourceLoader(MonoBehaviour persistentMono, IDependenceLookup dependenceLookup)
    {
        this.dependenceLookup = dependenceLookup;
        this.persistentMono = persistentMono;
        cache = new AssetResourceCache();
    }

    /// <summary>
    /// Marks the matching entry in dictDependence as done, after a failed load too, so that
    /// GetResource stops waiting and goes on to the main bundle.
    /// </summary>
    IEnumerator LoadDependenceAsync(string url, List<WWW> newWWWs 
        , Dictionary<BundleLocation, bool> dictDependence)
    {
        WWW www = new WWW(url);
        yield return www;
        if (null == www.assetBundle)
        {
            Debug.Log("ops www.assetBundle null.");
                Debug.Log(www.error);
            Debug.Log(url);
        }
        else
        {
            // LoadAll pulls every object into memory before GetResource later unloads the bundle
            // file with Unload(false).
            www.assetBundle.LoadAll();
            lock (this)
            {
                newWWWs.Add(www);
            }
        }
        lock (this) 
        {
            foreach (KeyValuePair<BundleLocation, bool> kv in dictDependence)
            {
                // The entry is found by comparing its fullPath to the URL without regard to case.
                if (string.Compare(kv.Key.fullPath, url, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    dictDependence[kv.Key] = true;
                    break;
                }
            }
        }
    }


    public IEnumerator GetResource(BundleLocation location, AssetResource.PassAssetResourceDelegate returnResourceHandler)
    {
        while (!dependenceLookup.isReady) 
        {
            yield return 0;
        }

        // A request made while the same location is still loading gets the resource cached below
        // before SetContent has run, with haveContent still false.
        AssetResource cachedResource = cache.GetContent(location);
        if (cachedResource != null)
        {
            returnResourceHandler(cachedResource);
            yield break;
        }

        DebugWrapper.StartCountDown();

        AssetResource requestResource = new AssetResource(location, cache.UncacheContent);
        // Caching before loading means a second request for this location reuses this resource
        // instead of loading again; CacheContent gives it a use count of 1.
        cache.CacheContent(requestResource);


        // Everything from the first '.' is cut off, e.g. "GameObject.assetbund" becomes
        // "GameObject", to match the Path + Name keys of the config.
        string fileNameWithoutSuffix = location.fileName.Split('.') [0];
        BundleLocation locationWithoutSuffix = new BundleLocation(location.fileRelativePath, fileNameWithoutSuffix);
        List<WWW> newWWWs = new List<WWW>();
        List<BundleLocation> dependencies = dependenceLookup.GetDependenciesDepthFirst(locationWithoutSuffix);
        Dictionary<BundleLocation, bool> dictDepend = new Dictionary<BundleLocation, bool>(dependencies.Count);
        foreach (BundleLocation depLocation in dependencies)
        {
            dictDepend.Add(depLocation, false);
            persistentMono.StartCoroutine(LoadDependenceAsync(depLocation.fullPath, newWWWs, dictDepend));
        
        }

        bool bExit = false;
        do
        {
            yield return 0;
            // Exits only when every flag is true; with no dependencies the loop ends after one
            // frame.
            bExit = true;
            foreach(KeyValuePair<BundleLocation, bool> kv in dictDepend)
            {
                bExit = kv.Value && bExit;
            }
        } while (!bExit);

        DebugWrapper.LogCountDown("load end 11111");


        // load main asset bundle

        WWW mainWWW = new WWW(location.fullPath);
        yield return mainWWW;
        if (null == mainWWW.assetBundle)
        {
            Debug.Log(mainWWW.error);
            Debug.Log(location.fullPath);
            // Dispose takes the resource out of the cache through UncacheContent; the handler is
            // not called on this path.
            requestResource.Dispose();
            yield break;
        }

        requestResource.SetContent(mainWWW.assetBundle.mainAsset, mainWWW.assetBundle.LoadAll());
        newWWWs.Add(mainWWW);
        foreach (WWW www in newWWWs)
        {
            // Unload(false) frees the bundle files but keeps the objects already loaded from them,
            // which the resource still refers to.
            www.assetBundle.Unload(false);
        }

        DebugWrapper.LogCountDown("load end");

        returnResourceHandler(requestResource);
    }

    public void ClearCache()
    {
        // Drops all cache entries at once without calling Dispose or the unload handlers of the
        // resources.
        cache.UncacheAllContent();
    }
}
