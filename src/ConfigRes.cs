/*
 * Holds a process-wide table of string settings, filled from JSON objects with string values and
 * read by key through static methods. AddFile loads a text resource through Resources.Load, once
 * per path, and hands it to Add, which parses it into a string dictionary and registers each key.
 * A key keeps its first value: later registrations are logged and skipped. Lookups of missing keys
 * return a placeholder value or null depending on the method, and Clear empties both the table and
 * the list of loaded files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine            ;

public sealed class ConfigRes
{
    private ConfigRes() { }

    private static ConfigRes mConfigRes = null;

    /// <summary>
    /// Static, so every instance and all static methods share one table.
    /// </summary>
    private static Dictionary<String, Configer> mConfigPool = new Dictionary<String, Configer>();
    private static Configer     defaultConfiger = new Configer("Undefined config key", "Undefined config value");

    private static Dictionary<string, string> fileLog = new Dictionary<string, string>();
    public static ConfigRes Instance
    {
        get
        {
            if (mConfigRes == null)
            {
                mConfigRes = new ConfigRes();
            }

            return mConfigRes;
        }
    }

    public static void Add(string text)
    {
        ConfigRes Instance = ConfigRes.Instance;
        JsonReader TestReader = new JsonReader(text);
        Dictionary<string, string> config = JsonMapper.ToObject<Dictionary<string, string>>(TestReader);
        Instance.AddConfiger(config);
    }

    public static void AddFile(string path)
    {
        // A path already loaded is skipped, so each resource file is parsed once until Clear is
        // called.
        if (fileLog.ContainsKey(path))
        {
            return;
        }

        // Resources.Load takes a path relative to a Resources folder, given without extension; the
        // asset's ToString gives its text.
        string text = Resources.Load(path).ToString().Trim();

        Add(text);
        // The path is recorded only after Add returns, so a file that fails to parse is not marked
        // as loaded.
        fileLog.Add(path, "1");
    }

    public void AddConfiger(Configer[] configers)
    {
        if (null == configers || configers.Length == 0)
        {
            return;
        }

        foreach (var configer in configers)
        {
            // The first value for a name wins; duplicates only produce a log line.
            if (!mConfigPool.ContainsKey(configer.Name))
            {
                mConfigPool.Add(configer.Name, configer);
            }
            else
            {
                Debug.Log("ConfigRes: Key already in config pool. Name is " + configer.Name);
            }
        }
    }


    public void AddConfiger(Dictionary<string, string> configerDic)
    {
        if (null == configerDic || configerDic.Count == 0)
        {
            if (null == configerDic)
            {
                Debug.Log("ops1.");
            }
            else
            {
                Debug.Log("ops2");
            }
            return;
        }

        foreach (var key in configerDic.Keys)
        {
            // The Configer is built for every key, including ones that are then skipped as
            // duplicates.
            Configer c = new Configer(key, configerDic[key]);

            if (!mConfigPool.ContainsKey(key))
            {
                mConfigPool.Add(key, c);
            }
            else
            {
                Debug.Log("ConfigRes: Key already in config pool." + key);
            }
        }
    }

    public static Configer GetConfiger(string configerKey)
    {
        if (!mConfigPool.ContainsKey(configerKey))
        {
            // Missing keys return the shared default Configer instead of null.
            return defaultConfiger;
        }

        return mConfigPool[configerKey];
    }

    public static string GetConfigerValue(string configerKey)
    {
        if (!mConfigPool.ContainsKey(configerKey))
        {
            Debug.LogWarning("<<ConfigRes , GetConfigerValue>> Key : " + configerKey);
            // A missing key gives the text "Undefined config value", not null or empty, so callers
            // cannot tell it apart from a stored value without checking the warning.
            return defaultConfiger.Value;
        }
        return mConfigPool[configerKey].Value;
    }

    public static string GetConfigerFomat(string key, params object[] args)
    {
        string format = GetConfigerValue(key);
        // This empty check only matches a stored empty value, because missing keys give the
        // placeholder text.
        if (string.IsNullOrEmpty(format))
        {
            return string.Empty;
        }

        string info = string.Format(format, args);
        return info;
    }

    public static UIIconCfg GetIconValue(string key)
    {
        if (!mConfigPool.ContainsKey(key))
        {
            return null;
        }
        string value = mConfigPool[key].Value;
        // The value must hold at least two ';'-separated parts, e.g. "UI/Icons;sword" gives Path
        // "UI/Icons" and Name "sword"; extra parts are ignored.
        string[] outStr = value.Split(';');
        return new UIIconCfg(outStr[0], outStr[1]);
    }

    public static void Clear()
    {
        mConfigPool.Clear();
        fileLog.Clear();
    }
}

public sealed class Configer
{
    public string Name;
    public String Value;
    public Configer(string name, String value)
    {
        this.Name = name;
        this.Value = value;
    }
}

public class UIIconCfg
{
    public String Path;
    public String Name;
    public UIIconCfg(string path, string name)
    {
        this.Path = path;
        this.Name = name;
    }

    public void CopyCfg(UIIconCfg cfg)
    {
        // A null source leaves Path and Name unchanged.
        if (null == cfg)
        {
            Debug.Log("---------- cfg is null--------------");
            return;
        }

        this.Path = cfg.Path;
        this.Name = cfg.Name;
    }
}
