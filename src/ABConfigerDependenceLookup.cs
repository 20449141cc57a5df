/*
 * Adapts ABConfiger to IDependenceLookup, so that the loader can learn which bundles must be
 * loaded before a requested one. Readiness comes straight from the configer's isInitialized flag.
 * A dependency list is built by following each record's DependAssets Guids recursively and turning
 * each record into a BundleLocation of its Path and its name plus the configured suffix.
 */
using UnityEngine;
using System.Collections.Generic;

public class ABConfigerDependenceLookup : IDependenceLookup
{ 
    ABConfiger      abConfiger;

    public ABConfigerDependenceLookup(ABConfiger abConfiger)
    {
        this.abConfiger = abConfiger;
    }

    public bool isReady
    {
        get
        {
            return abConfiger.isInitialized;
        }
    }
    public bool HaveDependence(BundleLocation location)
    {
        return abConfiger.Contain(location.fileRelativePath ,location.fileName);
    }

    public List<BundleLocation> GetDependenciesDepthFirst(BundleLocation location)
    {
        // The location given here must be the name without its file suffix, because the configer
        // keys on Path + Name; an unknown location yields an empty list.
        if (!abConfiger.Contain(location.fileRelativePath,location.fileName))
        {
            Debug.Log("ABConfigerDependenceLookup: Configer not contain request bundle information.");
            Debug.Log ("Check: " + location.fileRelativePath + location.fileName);
            return new List<BundleLocation> ();
        }

        AssetBean assetInfo = abConfiger[location.fileRelativePath, location.fileName];
        List<AssetBean> dependencies = depthFirstExtractDependencies (assetInfo);
        List<BundleLocation> bundleLocations = new List<BundleLocation>();
        foreach (AssetBean asset in dependencies) {
            bundleLocations.Add ( new BundleLocation(asset.Path ,asset.NameAndSuffix()));
        }

        return bundleLocations;
    }


    /// <summary>
    /// Post-order walk: a dependency's own dependencies are added before it, so every bundle comes
    /// after the ones it needs. Example: A depends on B, B depends on C, so A gives [C, B]. A
    /// record shared by two branches appears once per branch.
    /// </summary>
    private List<AssetBean> depthFirstExtractDependencies(AssetBean asset)
    {
        List<AssetBean> results = new List<AssetBean>();
        if (null == asset.DependAssets) 
        {
            return results;
        }

        foreach (string guid in asset.DependAssets) 
        {
            AssetBean dependAsset = abConfiger [guid];
            List<AssetBean> assets = depthFirstExtractDependencies (dependAsset);
            foreach (AssetBean dependence in assets) {
                results.Add (dependence);
            }

            results.Add (dependAsset);
        }

        return results;
    }
}
