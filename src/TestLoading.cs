/*
 * Demo behaviour with one button that reads the asset config, builds the dependency lookup and
 * loader, and loads one bundle. Both coroutines start in the same frame: GetResource waits until
 * the config has been read before it looks up dependencies.
 */
using UnityEngine;

public class TestLoading : MonoBehaviour 
{
   
    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 10, 150, 50), "Load"))
        {

            // An empty folder makes the relative path just the configured config file name, which
            // is then searched under each read root.
            BundleLocation reourceConfigLocation = new BundleLocation(string.Empty, ABConfiger.GetConfigFileRelatePath());
            ABConfiger abConfiger = new ABConfiger();
            StartCoroutine(abConfiger.ReadAssetConfig(reourceConfigLocation.fullPath));

            IDependenceLookup dependenceLookup = new ABConfigerDependenceLookup(abConfiger);
            AssetBundleResourceLoader resourceLoader = new AssetBundleResourceLoader(this, dependenceLookup);
            StartCoroutine(resourceLoader.GetResource(
                new BundleLocation("GGGG/", "GameObject.assetbund"), returnResource));
        }
    }

    void Update()
    {
    }

    private void returnResource(AssetResource resource)
    {
        // using disposes the resource once the object is instantiated, which lowers its use count
        // in the loader's cache.
        using (resource)
        {
            resource.InstantiateMainAssetObject();
           
        }
    }
}
