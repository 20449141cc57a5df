/*
 * Holds one exported asset's record as read from and written to the JSON config by LitJson: type,
 * path, name, Guid, hash, level limits and the Guids of the assets it needs. The key used by
 * ABConfiger is Path + Name, while dependencies refer to other records by Guid.
 */
using System;
using System.Collections.Generic;
using LitJson;
using System.IO;

public class AssetBean
{
    public enum EAssetType
    {
        NaCl,
        Texturce,
        Material,
        Mesh,
        Animation,
        Prefab,
    }

    public AssetBean()
    {
        
    }

    public EAssetType ResType { get; set; }

    public string Path { get; set; }

    public string Name { get; set; }

    public string Guid { get; set; }

    public string md5 { get; set; }

    public string NameAndSuffix()
    {
        // Name plus the configured suffix, e.g. "GameObject" plus ".assetbund" gives
        // "GameObject.assetbund", the file name used to build bundle locations.
        return Name + ABResPath.FileSuffix(ResType);
    }

    public LevelLimitBean LvMit { get; set; }

    /// <summary>
    /// Null means no dependencies; the dependency lookup checks for null before walking the list.
    /// </summary>
    public List<string> DependAssets { get; set; }

    public void AddDepend(AssetBean asset)
    {
        if (null == DependAssets)
        {
            DependAssets = new List<string>();
        }

        // Adding the same asset twice leaves a single Guid entry.
        if (!DependAssets.Contains(asset.Guid))
        {
            DependAssets.Add(asset.Guid);
        }
    }

    public void AddDepend(string guid)
    {
        if (null == DependAssets)
        {
            DependAssets = new List<string>();
        }

        // Unlike the overload above, this one does not skip Guids already in the list.
        DependAssets.Add(guid);
    }

    public override string ToString()
    {
        return string.Format("ResType: {0}, Path: {1}, Name: {2} , Guid {3}", ResType, Path, Name, Guid);
    }
}
