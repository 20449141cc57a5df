/*
 * Treats two BundleLocations as equal when their relativePath strings match exactly, with case, so
 * the resource cache keys on the joined folder and file name.
 */
using UnityEngine;
using System.Collections.Generic;


public class BundleLocationEqualityComparer : IEqualityComparer<BundleLocation>
{
    public bool Equals(BundleLocation x, BundleLocation y)
    {
        return x.relativePath.Equals(y.relativePath);
    }

    public int GetHashCode(BundleLocation x)
    {
        return x.relativePath.GetHashCode();
    }
}
