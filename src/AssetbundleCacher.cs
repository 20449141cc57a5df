/*
 * Keeps a bundle's main asset and all its assets after the bundle is unloaded, and clones them on
 * request. Each constructor throws MainAssetNullException when there is no main asset. The
 * AssetBundle constructor loads everything itself and then calls the optional callback. Every
 * clone is recorded in m_Instances; Dispose only empties that list and does not destroy the
 * clones.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

public class AssetbundleCacher : IDisposable
{
    public AssetbundleCacher(ABUnit unit) : this(unit.mainAsset, unit.allAssets)
    {
        if (m_MainAsset == null) { throw new MainAssetNullException("Ops."); }
    }

    public AssetbundleCacher(UnityEngine.Object mainAsset, UnityEngine.Object[] allAssets)
    {
        m_Instances = new List<UnityEngine.Object>();
        m_SubAssets = allAssets;
        m_MainAsset = mainAsset;
        if (m_MainAsset == null) { throw new MainAssetNullException("Ops 2."); }
    }

    public AssetbundleCacher(AssetBundle _assetBundle, Action<AssetbundleCacher> _callback = null)
    {
        m_Instances = new List<UnityEngine.Object>();
        m_SubAssets = _assetBundle.LoadAll();
        m_MainAsset = _assetBundle.mainAsset;
        if (m_MainAsset == null) { throw new MainAssetNullException("Ops 3."); }
        if (_callback != null) { _callback(this); }
    }

    UnityEngine.Object m_MainAsset;
    UnityEngine.Object[] m_SubAssets;
    public List<UnityEngine.Object> m_Instances;

    public UnityEngine.Object MainAsset { get { return m_MainAsset; } }
    public UnityEngine.Object[] SubAssets { get { return m_SubAssets; } }

    /// <summary>
    /// 克隆一个主资源
    /// </summary>
    public UnityEngine.Object Create()
    {
        if (m_MainAsset == null) { return null; }
        UnityEngine.Object obj = UnityEngine.Object.Instantiate(m_MainAsset);
        m_Instances.Add(obj);
        return obj;
    }

    /// <summary>
    /// 实例化资源
    /// </summary>
    public UnityEngine.Object Create(string Name, Type t)
    {
        // Returns a clone of the first asset whose name matches exactly, case included, and whose
        // runtime type equals t rather than a subtype; returns null when none matches.
        for (int i = 0; i < m_SubAssets.Length; i++)
        {
            if (m_SubAssets[i] == null) { continue; }

            if (String.Compare(m_SubAssets[i].name, Name) == 0
            && m_SubAssets[i].GetType() == t)
            {
                UnityEngine.Object obj = UnityEngine.Object.Instantiate(m_SubAssets[i]);
                m_Instances.Add(obj);
                return obj;
            }
        }
        return null;
    }

    public void Dispose()
    {
        m_Instances.Clear();
    }
}

/// <summary>
/// Thrown by every AssetbundleCacher constructor when the main asset is null.
/// </summary>
public class MainAssetNullException : Exception
{
    public MainAssetNullException()
    {
    }

    public MainAssetNullException(string msg)
        : base(msg)
    {
    }

    public MainAssetNullException(string msg, Exception nest)
        : base(msg, nest)
    {
    }
}
