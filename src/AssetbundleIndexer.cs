using UnityEngine;
using System;

/// <summary>
/// A Exchange Tools for assetbundle to load asset.
/// Basic Purpose: Convert Assetbundle Pacereple -> Assetbundle Pacereple & Execute AssetbundleIndexer.
/// </summary>
public class AssetbundleIndexer : ScriptableObject
{
    /// <summary>
    /// Create the asset label,this must be.
    /// </summary>
    public const string INDEXER = "__ABII__";
    /// <summary>
    /// Names and Types are parallel arrays of the indexed assets. Type is not serialised by Unity,
    /// so Types does not survive saving the asset.
    /// </summary>
    public string[] Names;
    public Type[] Types;
}
