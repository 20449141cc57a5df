/*
 * Keeps a use count for each AssetResource, keyed by bundle location compared through its
 * relativePath. CacheContent adds a resource with a count of 1, each GetContent hit adds one, and
 * UncacheContent takes one away and removes the entry when the count reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetResourceCache
{
    /// <summary>
    /// Uses BundleLocationEqualityComparer, so different BundleLocation objects with the same
    /// relativePath share one entry.
    /// </summary>
    private Dictionary<BundleLocation, UsingResource> cache = new Dictionary<BundleLocation, UsingResource>(new BundleLocationEqualityComparer());

    public AssetResourceCache()
    {
    }
    
    public AssetResource GetContent(BundleLocation location)
    {
        if (cache.ContainsKey(location))
        {
            cache[location].Use();
            return cache[location].resource;
        }

        return null;
    }

    public void CacheContent(AssetResource resource)
    {
        if (cache.ContainsKey(resource.location))
        {
            // A resource for a location that is already cached is not stored and its count is not
            // raised.
            return;
        }

        cache[resource.location] = new UsingResource(resource);
        cache[resource.location].Use();
    }

    public void UncacheContent(AssetResource resource)
    {
        // Releasing a location that was never cached, or was already removed, is ignored.
        if (!cache.ContainsKey(resource.location))
        {
            return;
        }

        cache[resource.location].Unuse();
        // Example: cached (1), one GetContent hit (2), two Dispose calls bring it to 0 and the
        // entry is removed.
        if(!cache[resource.location].InUse())
        {
            dumpResource(resource.location);
        }
    }

    public void UncacheAllContent()
    {
        cache.Clear();
    }

    private void dumpResource(BundleLocation location)
    {
        cache.Remove(location);
    }

    private class UsingResource
    {
        public AssetResource resource;
        public int useCounter;

        public UsingResource(AssetResource resource)
        {
            this.resource = resource;
            useCounter = 0;
        }

        public void Use()
        {
            ++useCounter;
        }

        public void Unuse()
        {
            --useCounter;
        }

        public bool InUse()
        {
            return useCounter > 0;
        }
    }
}
