/*
 * Holds the objects loaded from one bundle and tells its owner when it is released. Dispose calls
 * the unload handler given at construction, here AssetResourceCache.UncacheContent, at most once,
 * because the handler is set to null after use. The finalizer runs the same release, posting it to
 * the context the resource was created on when one existed. SetContent fills the objects and marks
 * the resource as loaded.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class AssetResource : System.IDisposable
{
    public BundleLocation location { get; private set; }
    public Object mainAssetObject { get; private set; }
    public Object[] assetObjects { get; private set; }
  
    /// <summary>
    /// False from construction until SetContent runs.
    /// </summary>
    public bool haveContent;

    public delegate void PassAssetResourceDelegate(AssetResource resource);

    private PassAssetResourceDelegate unloadResourceHandler;

    private readonly SynchronizationContext creationContext;

    public AssetResource(BundleLocation location, PassAssetResourceDelegate unloadHandler)
    {
        this.location = location;
        this.unloadResourceHandler = unloadHandler;
        this.creationContext = SynchronizationContext.Current;
        haveContent = false;
    }

    /// <summary>
    /// Each caller that got this resource from the cache or the loader is expected to Dispose it
    /// once, since every Dispose lowers the cache's use count for this location.
    /// </summary>
    public virtual void Dispose()
    {
        if(null != unloadResourceHandler)
        {
            unloadResourceHandler(this);
            unloadResourceHandler = null;
        }
    }

    /// <summary>
    /// The finalizer runs on the GC thread, so the release callback is posted to the context the
    /// resource was created on when there is one.
    /// </summary>
    ~AssetResource()
    {
        if (null != creationContext && null != unloadResourceHandler)
        {
            // With no creation context, Dispose runs right away on the finalizer thread.
            creationContext.Post(state => Dispose(), null);
        }
        else
        {
            Dispose();
        }
    }

    /// <summary>
    /// Empty in this class, and GetDependencies returns a new empty list; both are virtual so
    /// derived types can track dependencies.
    /// </summary>
    public virtual void AddDependence(AssetResource newDependence)
    {
       
    }

    public virtual List<AssetResource> GetDependencies() 
    {
        return new List<AssetResource>();
    }

    public void SetContent(Object mainAssetObject, Object[] allObjects)
    {
        this.mainAssetObject = mainAssetObject;
        this.assetObjects = allObjects;
        if (assetObjects == null)
        {
            // A null array is replaced with an empty one so InstantiateAssetObject can loop
            // without a null check.
            assetObjects = new Object[0];
        }
        haveContent = true;
    }

    public Object InstantiateMainAssetObject()
    {
        return GameObject.Instantiate(mainAssetObject);
    }

    public Object InstantiateAssetObject(string assetName)
    {
        // Returns a copy of the first object whose name matches exactly, or null if none does.
        foreach (Object asset in assetObjects)
        {
            if (asset.name.Equals(assetName))
            {
                return GameObject.Instantiate(asset);
            }
        }
        
        return null;
    }
}
