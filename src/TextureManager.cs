/*
 * Caches textures by string ID in two maps: WWW requests that are loading or done, and Texture2D
 * objects already taken from them, reached through a lazily created shared instance. A caller
 * registers a request with AddTexture(id, WWW), later gets it back with GetWWWFromLoading, stores
 * the finished texture with AddTexture(id, Texture2D) and reads it through the indexer. The clear
 * and remove methods drop entries and unload any bundle that a stored request holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TextureManager
{
    static  public TextureManager TextureManager_static = null;
    private Dictionary<string, Texture2D> m_Textures_Loaded { get; set; }
    /// <summary>
    /// A key may map to null after RemoveTextureWWW, so HasTexture can be true while
    /// GetWWWFromLoading returns null.
    /// </summary>
    private Dictionary<string, WWW> m_Textures_Names { get; set; }
    public static TextureManager ShareTextureManager
    {
        get
        {
            if (TextureManager_static == null)
            {
                TextureManager_static = new TextureManager();
            }
            return TextureManager_static;
        }
    }

    public TextureManager()
    {

        m_Textures_Loaded = new Dictionary<string, Texture2D>();
        m_Textures_Names = new Dictionary<string, WWW>();
    }

    /// <summary>
    /// Unload(true) also destroys objects already loaded from each bundle, so textures taken from
    /// these requests stop being usable.
    /// </summary>
    public void Clear()
    {
        foreach(KeyValuePair<string, WWW> pair in m_Textures_Names)
        {
            if (pair.Value != null)
            {
                if (pair.Value.assetBundle != null)
                {
                    pair.Value.assetBundle.Unload(true);
                }
                pair.Value.Dispose();
            }
        }
        m_Textures_Names.Clear();
        m_Textures_Loaded.Clear();
    }

    public void ClearWithout(string[] list)
    {
        List<string> without_list = new List<string>(list);
        // Keys are gathered here and removed after the loop, since removing from a dictionary
        // while enumerating it throws. Example: requests a, b and c with list {b} unload a and c,
        // drop them from both maps and keep b.
        List<string> removeList = new List<string>();
        foreach (KeyValuePair<string, WWW> pair in m_Textures_Names)
        {
            if (!without_list.Contains(pair.Key))
            {
                if (pair.Value != null)
                {
                    if (pair.Value.assetBundle != null)
                    {
                        pair.Value.assetBundle.Unload(true);
                    }
                    pair.Value.Dispose();
                }
                removeList.Add(pair.Key);
            }
        }

        for (int i = 0; i < removeList.Count; i++ )
        {
            m_Textures_Names.Remove(removeList[i]);
            m_Textures_Loaded.Remove(removeList[i]);
        }
    }

    public void DumpTextureInfo()
    {
        
        string temp = "Dump Loading ["+Time.time+"] >> \n";
        foreach (var key in this.m_Textures_Names)
        {
            if (!m_Textures_Loaded.ContainsKey(key.Key))
            {
                temp += key.Key +" \r\n";
            }
        }
        temp += "--------------\r\n";
        temp += "Dump Loaded [" + Time.time + "] >> \n";
        foreach (var key in this.m_Textures_Loaded)
        {
            temp +=key.Key + " \r\n";
        }
    }

    public bool HasTexture(string nTextureID)
    {
        return m_Textures_Names.ContainsKey(nTextureID);
    }

    public bool HasTextureLoaded(string nTextureID)
    {
        return m_Textures_Loaded.ContainsKey(nTextureID);
    }

    /// <summary>
    /// An ID missing from the loaded map throws KeyNotFoundException, so check HasTextureLoaded
    /// first.
    /// </summary>
    public Texture2D this[string nTextureID]
    {
        get
        {
            return m_Textures_Loaded[nTextureID];
        }
    }

    public void AddTexture(string nTextureID , WWW wwwTexture)
    {
        lock (this)
            m_Textures_Names[nTextureID] = wwwTexture;
    }

    public void AddTexture(string nTextureID, Texture2D tex)
    {
        lock (this)
            m_Textures_Loaded[nTextureID] = tex;
    }

    public WWW GetWWWFromLoading(string nTextureID)
    {
        // On a miss, logs an error and falls back to GamePrefabsLoad.texturesWWW, copying a found
        // entry in so later lookups hit directly.
        if (m_Textures_Names.ContainsKey(nTextureID) == false)
        {
            Debug.LogError("界面报错 = " + nTextureID);
            if (GamePrefabsLoad.texturesWWW != null && GamePrefabsLoad.texturesWWW.ContainsKey(nTextureID))
            {
                m_Textures_Names[nTextureID] = GamePrefabsLoad.texturesWWW[nTextureID];
            }
        }

        // Null when neither map has the ID, or when the stored request was cleared with
        // RemoveTextureWWW.
        if (m_Textures_Names.ContainsKey(nTextureID) == false)
        {
            return null;
        }

        return m_Textures_Names[nTextureID];
    }

    public void RemoveTextureWWW(string nTextureID)
    {
        lock (this)
            m_Textures_Names[nTextureID] = null;
    }

    public void RemoveTexture(string nTextureID)
    {
        lock (this)
        {
            m_Textures_Loaded.Remove(nTextureID);
            if (m_Textures_Names.ContainsKey(nTextureID))
            {
                WWW www = m_Textures_Names[nTextureID];
                if (www != null && www.assetBundle != null)
                {
                    www.assetBundle.Unload(true);
                }
                m_Textures_Names.Remove(nTextureID);
            }
           
            
        }
    }

    /// <summary>
    /// Keys on tex.name, so it only matches entries stored under the texture's name, and it unloads
    /// no bundle.
    /// </summary>
    public void RemoveTexture(Texture2D tex)
    {
        lock (this)
        {
            m_Textures_Loaded.Remove(tex.name);
            m_Textures_Names.Remove(tex.name);
        }
    }

    /// <summary>
    /// Counts stored textures only, not pending requests.
    /// </summary>
    public int Count
    {
        get
        {
            return m_Textures_Loaded.Count;
        }
    }
}
