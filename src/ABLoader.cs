/*
 * Loads asset bundles and hands their contents out as AssetbundleCacher objects, keyed by short
 * bundle name. Each loader coroutine runs core, which loads the dependency layers in order and
 * then the requested bundles. Bundles share one ABUnit per path in allABs, and each unit counts
 * its users. Results go into a weak cache and into tempStorage, which holds them strongly until
 * GetLoadedAB hands them over. A persistent hidden GameObject runs every coroutine, including a
 * once-per-second prune of released units.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 用于请求和获取AB.
/// </summary>
public class ABLoader
{
    /// <summary>
    /// One dependency layer: the function that lists the dependency names of a requested name, and
    /// the path prefix those dependency bundles live under.
    /// </summary>
    class DepInfoPair
    {
        public Func<string, string[]> depGetter;
        public string depRelatePath;

        public DepInfoPair(Func<string, string[]> getter, string relatePath)
        {
            depGetter = getter;
            depRelatePath = relatePath;
        }
    }

    /// <summary>
    /// Created on first access: builds a GameObject that survives scene loads and carries a bare
    /// CoroutineRunner, which the loader and every ABUnit use to run coroutines. Access this before
    /// constructing any ABUnit, because this constructor is what sets ABUnit.mono.
    /// </summary>
    public static ABLoader instance { get { if (st == null) { GameObject go = new GameObject("ABLoader"); UnityEngine.Object.DontDestroyOnLoad(go); MonoBehaviour b = go.AddComponent<CoroutineRunner>(); st = new ABLoader(b); } return st; } }
    private static ABLoader st = null;
    private class CoroutineRunner : MonoBehaviour { }
    private MonoBehaviour mono;
    /// <summary>
    /// One ABUnit per full bundle path, so overlapping requests for the same bundle share a single
    /// download and a single user count.
    /// </summary>
    private Dictionary<string, ABUnit> allABs;
    /// <summary>
    /// Maps short name to cacher, held weakly: an entry stays usable only while something else
    /// still references the cacher.
    /// </summary>
    private WeakDictionary<string, AssetbundleCacher> abCache;
    /// <summary>
    /// Strong references for results a load produced or found that GetLoadedAB has not yet handed
    /// out; they keep the results from being collected in between.
    /// </summary>
    private Dictionary<string, AssetbundleCacher> tempStorage;
    private List<AssetbundleCacher> tempStrongStorage;
    private bool clearing;

    private float unloadDepABDelayTime = 5;
    private String bundleExtension = ".assetbundle"; // include dot.

    private ABLoader(MonoBehaviour coroutineRunner)
    {
        allABs = new Dictionary<string, ABUnit>();
        abCache = new WeakDictionary<string, AssetbundleCacher>();
        tempStorage = new Dictionary<string, AssetbundleCacher>();
        tempStrongStorage = new List<AssetbundleCacher>();
        ABUnit.mono = coroutineRunner;
        this.mono = coroutineRunner;
        coroutineRunner.StartCoroutine(cleanupLoop());
        clearing = false;
    }

    public bool ClearResourceInProgress { get { return clearing; } }
    public void SetDepABUnloadDelayTime(float second) { unloadDepABDelayTime = second; }
    public void SetBundleFileExtension(String includeDotExtension) { bundleExtension = includeDotExtension; }

    #region other func
    public void LogAssetStatus(string name)
    {
        if (tempStorage.ContainsKey(name)) { Debug.Log(name + " is in strong storage."); }
        else { Debug.Log(name + " is not in strong storage."); }
        if (abCache.HaveItem(name)) { Debug.Log(name + " is in weak storage."); }
        else { Debug.Log(name + " is not in weak storage."); }
    }

    public void ClearUnusedResource()
    {
        if (!clearing)
        {
            mono.StartCoroutine(cleanup());
        }
    }

    /// <summary>
    /// Lets the caller yield until the cleanup ends; while a cleanup is already running it returns
    /// at once instead of waiting for that one, as ClearUnusedResource also does.
    /// </summary>
    public IEnumerator ClearUnusedResourceCoroutine()
    {
        if (!clearing)
        {
            yield return mono.StartCoroutine(cleanup());
        }
    }

    public void ClearCache()
    {

    }

    /// <summary>
    /// Takes the result out of tempStorage, so the caller now holds the only strong reference. A
    /// second call for the same name succeeds only through the weak cache, while that result is
    /// still referenced somewhere; otherwise ResourceNotLoadedException is thrown.
    /// </summary>
    public AssetbundleCacher GetLoadedAB(string name)
    {
        if (tempStorage.ContainsKey(name))
        {
            var ac = tempStorage[name];
            tempStorage.Remove(name);
            if (clearing)
            {
                // in clearing, need to hold until all asset release pool.
                tempStrongStorage.Add(ac);
            }
            return ac;
        }
        if (abCache.HaveItem(name))
        {
            return abCache.GetItem(name);
        }
        else
        {
            throw new ResourceNotLoadedException("Request resource \"" + name + "\" not loaded.");
        }
    }

    #endregion

    #region loaders
    /// <summary>
    /// The four loaders differ only in how many dependency layers they pass to core, from zero to
    /// three, loaded in argument order; afterwards fetch each name with GetLoadedAB.
    /// </summary>
    public IEnumerator SingleLoader(string[] names, string relatePath)
    {
        yield return mono.StartCoroutine(core(names, relatePath, new Func<string, string[]>[0], new string[0]));
    }

    public IEnumerator DoubleLoader(string[] names, string relatePath, Func<string, string[]> depGetter, string depRelatePath)
    {
        yield return mono.StartCoroutine(core(names, relatePath, new Func<string, string[]>[] { depGetter }, new string[] { depRelatePath }));
    }

    public IEnumerator TripleLoader(string[] names, string relatePath,
        Func<string, string[]> dep1Getter, string dep1RelatePath,
        Func<string, string[]> dep2Getter, string dep2RelatePath)
    {
        yield return mono.StartCoroutine(core(names, relatePath, new Func<string, string[]>[] { dep1Getter, dep2Getter }, new string[] { dep1RelatePath, dep2RelatePath }));
    }

    public IEnumerator QuadrupleLoader(string[] names, string relatePath,
        Func<string, string[]> dep1Getter, string dep1RelatePath,
        Func<string, string[]> dep2Getter, string dep2RelatePath,
        Func<string, string[]> dep3Getter, string dep3RelatePath)
    {
        yield return mono.StartCoroutine(core(names, relatePath, new Func<string, string[]>[] { dep1Getter, dep2Getter, dep3Getter }, new string[] { dep1RelatePath, dep2RelatePath, dep3RelatePath }));
    }

    #endregion

    #region core
    private IEnumerator core(string[] targets, string targetRelatePath, Func<string, string[]>[] allDepGetter, string[] allDepRelatePath)
    {
        // step 1: 先检查已缓存好的.
        foreach (var s in targets)
        {
            if (abCache.HaveItem(s))
            {
                // Copying a cached result into tempStorage pins it until GetLoadedAB, since the
                // weak cache alone would not keep it alive.
                tempStorage[s] = abCache.GetItem(s);
                if (tempStorage[s] == null)
                {
                    // 技术上，这种情况不可能出现.
                    throw new ContentInStorageNullException("Internal error: Cache content \"" + s + "\" is null.");
                }
            }
        }
        // 这里可以安心移除那些没有使用的ABU.
        abandonNouseABUnits();

        List<string> nameList = new List<string>(targets);
        // Step 1 pinned every cached target, so HaveItem still finds them alive and only uncached
        // names remain; e.g. targets {a, b} with a cached leaves [b].
        nameList.RemoveAll(abCache.HaveItem);

        if (nameList.Count == 0) { yield break; }

        // step 2: 下载依赖部分，并附加到下载表中.
        int depLayerNumber = allDepGetter.Length;
        var depInfo = new DepInfoPair[depLayerNumber];
        for (int i = 0; i < depLayerNumber; i++)
        {
            depInfo[i] = new DepInfoPair(allDepGetter[i], allDepRelatePath[i]);
        }

        HashSet<string> depSet = new HashSet<string>();
        List<ABUnit> usedWWWs = new List<ABUnit>();
        foreach (var info in depInfo)
        {
            depSet.Clear();
            // Dependencies of all remaining targets are merged per layer, so a bundle shared by
            // several targets is requested once; e.g. a and b both listing x give one unit for x.
            foreach (var s in nameList)
            {
                string[] dependences = info.depGetter(s);
                foreach (var depName in dependences)
                {
                    depSet.Add(depName);
                }
            }
            List<ABUnit> depWWWs = new List<ABUnit>();
            foreach (var s in depSet)
            {
                string path = getAssetBundleRelativePath(info.depRelatePath + s + bundleExtension);
                // getABUnit reuses the unit already registered for the path; released units were
                // pruned at the start of this load, so a bundle unloaded earlier gets a fresh
                // download.
                ABUnit ab = getABUnit(path, s);
                // Use keeps the unit from being released while this load needs it; the matching
                // Unuse comes at the end.
                ab.Use();
                ab.SetDelayUnloadTime(unloadDepABDelayTime);
                depWWWs.Add(ab);
                usedWWWs.Add(ab);
            }

            // Every bundle of this layer is ready before the next layer or the main bundles start
            // loading.
            foreach (var ab in depWWWs)
            {
                while (!ab.ready)
                {
                    yield return 0;
                }
            }
        }

        // step 3: 下载主要内容，并缓存.
        List<ABUnit> mainWWWs = new List<ABUnit>();
        foreach (var s in nameList)
        {
            string path = getAssetBundleRelativePath(targetRelatePath + s + bundleExtension);
            ABUnit ab = getABUnit(path, s);
            ab.Use();
            mainWWWs.Add(ab);
            usedWWWs.Add(ab);
        }

        foreach (var ab in mainWWWs)
        {
            while (!ab.ready)
            {
                yield return 0;
            }
            // The cacher takes the main asset and asset list out of the unit; its constructor
            // throws MainAssetNullException when the bundle has no main asset.
            var ac = new AssetbundleCacher(ab);
            abCache.AddItem(ab.shortName, ac);
            tempStorage[ab.shortName] = ac;
        }

        // Dropping the counts starts the delayed release: requested bundles unload at the next
        // check, dependencies after unloadDepABDelayTime seconds. The cachers keep their assets
        // because the unload keeps already loaded objects.
        foreach (var ab in usedWWWs)
        {
            ab.Unuse();
        }
    }

    private ABUnit getABUnit(string path, string shortName)
    {
        if (!allABs.ContainsKey(path))
        {
            var ab = new ABUnit(path, shortName);
            allABs[path] = ab;
        }
        return allABs[path];
    }

    private void abandonNouseABUnits()
    {
        List<string> toRemove = new List<string>();
        foreach (var kvp in allABs)
        {
            if (kvp.Value.shouldAbandon)
            {
                toRemove.Add(kvp.Key);
            }
        }
        foreach (var s in toRemove)
        {
            allABs.Remove(s);
        }
    }

    private IEnumerator cleanup()
    {
        // While clearing, every live cached result is held strongly, and GetLoadedAB parks
        // handed-out results here too, so nothing is collected during the unload; all are let go
        // once it finishes.
        clearing = true;
        tempStrongStorage.AddRange(abCache.GetAllValues());
        yield return Resources.UnloadUnusedAssets();
        tempStrongStorage.Clear();
        clearing = false;
    }

    #endregion

    #region helper
    private string getAssetBundleRelativePath(string path)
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

    private IEnumerator cleanupLoop()
    {
        while (true)
        {
            yield return new WaitForSeconds(1); // =。=！写固定死了.
            abandonNouseABUnits();
        }
    }

    private string formatStringArray(string[] arr)
    {
        string s = string.Empty;
        foreach (var v in arr)
        {
            s += (v + " ");
        }
        return s;
    }

    #endregion
}
