/*
 * Keeps an in-memory table of AssetBean records keyed by Path + Name and moves it to and from a
 * JSON file with LitJson. ReadAssetConfig is a coroutine that loads the file, fills the table and
 * only then sets isInitialized, which ABConfigerDependenceLookup polls before any lookup. Writers
 * replace one record by key and rewrite the whole file from every value in the table. Records can
 * be found by the Path + Name key in constant time, or by Guid with a linear scan.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;


public class ABConfiger
{
    /// <summary>
    /// Key is Path + Name with no separator, e.g. Path "GGGG/" and Name "GameObject" give
    /// "GGGG/GameObject".
    /// </summary>
    private Dictionary<string, AssetBean> assetPool = new Dictionary<string, AssetBean>();
    public bool isInitialized { get; set; }

    public ABConfiger()
    {
        isInitialized = false;
    }

    public void WriteAssetConfig(string path, AssetBean assetLog)
    {
        // Remove before Add so that a record already present under this key is replaced instead of
        // making Dictionary.Add throw.
        string key = assetLog.Path + assetLog.Name;
        if (assetPool.ContainsKey(key))
        {
            assetPool.Remove(key);
        }

        assetPool.Add(key, assetLog);

        // The file is always rewritten with the full table, not just the new record.
        AssetBean[] lists = new AssetBean[assetPool.Count];
        assetPool.Values.CopyTo(lists, 0);
        UpdateFile(lists, path);
    }

    public IEnumerator ReadAssetConfig(string path)
    {
        string jsonStr = null;
        // Paths that begin with "jar:" point inside an archive and are fetched through WWW; any
        // other path is read straight from disk.
        bool isSpecialPath = path.IndexOf("jar:") == 0;
        if (isSpecialPath)
        {
            WWW data = new WWW(path);
            yield return data;

            jsonStr = data.text;
        }
        else
        {
            jsonStr = ReadFileWithFileStream(path);
        }

        if (string.IsNullOrEmpty(jsonStr))
        {
            // An empty or unreadable file stops the coroutine with an exception, so isInitialized
            // stays false.
            throw new ArgumentException("Can't read config file.");
        }

        AssetBean[] assets = LitJson.JsonMapper.ToObject<AssetBean[]>(jsonStr);
        foreach (AssetBean ab in assets)
        {
            // Dictionary.Add throws on a repeated Path + Name, so a file with duplicate keys, or a
            // second call on the same instance, fails here.
            assetPool.Add(ab.Path + ab.Name, ab);
        }

        // Set last, so waiters only see true once every record from the file is in the pool.
        isInitialized = true;
    }

    string ReadFileWithFileStream(string path)
    {
        string result;
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            StreamReader sr = new StreamReader(fs);
            result = sr.ReadToEnd();
        }

        return result;
    }

    public bool Contain(string proPath, string resName)
    {
        return assetPool.ContainsKey(proPath + resName);
    }

    public bool Contain(string guid)
    {
        foreach (AssetBean asset in assetPool.Values)
        {
            if (asset.Guid.Equals(guid))
            {
                return true;
            }
        }

        return false;
    }

    public AssetBean this[string proPath, string resName]
    {
        get
        {
            return assetPool[proPath + resName];
        }
    }


    public AssetBean this[string guid]
    {
        get
        {
            // Same linear Guid scan as Contain(guid); returns null when no record matches.
            foreach (AssetBean asset in assetPool.Values)
            {
                if (asset.Guid.Equals(guid))
                {
                    return asset;
                }
            }

            return null;
        }
    }

    public void AddDepend(AssetBean asset)
    {
        // Same replace-by-key step as WriteAssetConfig, but the file is not written.
        string key = asset.Path + asset.Name;
        if (assetPool.ContainsKey(key))
        {
            assetPool.Remove(key);
        }
        assetPool.Add(key, asset);
    }

    public static string GetConfigFileRelatePath()
    {
        string assetconfigName = ABResPath.GetAssetConfigFile();
        return assetconfigName;
    }

    //合并路径
    public static string GetConfigerPath(string root)
    {
        string assetConfigName = ABResPath.GetAssetConfigFile();
        return Path.Combine(root, assetConfigName);
    }

    public static string GetEditorConfigerPath()
    {
        // Example: dataPath "/Proj/Assets" plus the configured export path, then Path.Combine
        // appends the configured config file name.
        return GetConfigerPath(Application.dataPath + ABResPath.CustomPathPro());
    }
    
    public Dictionary<string, AssetBean> Items
    {
        // Returns the live dictionary, so callers' changes go straight into the pool.
        get { return assetPool; }
    }

    public void UpdateFile(AssetBean[] assetArr, string path)
    {
        string jsonStr = LitJson.JsonMapper.ToJson(assetArr);
        FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
        // Written as UTF-8, the same encoding the reader uses.
        byte[] bts = Encoding.UTF8.GetBytes(jsonStr);
        fs.Write(bts, 0, bts.Length);
        fs.Close();
    }

    public void UpdateFile()
    {
        AssetBean[] lists = new AssetBean[assetPool.Count];
        assetPool.Values.CopyTo(lists, 0);
        // Saves to the editor location from GetEditorConfigerPath, not to the path the table was
        // read from.
        UpdateFile(lists, GetEditorConfigerPath());
    }
}
