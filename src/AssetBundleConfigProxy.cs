/*
 * Loads the UI and car dependency configs from two asset bundles. It exposes each as a dictionary
 * from prefab name to the list of bundles that prefab depends on. Registering it starts a
 * coroutine on the shared MonoContext that waits for both bundles, parses each JSON text with a
 * streaming LitJson reader, then sets IsDone. Like ApplicationProxy, whichever of the pair
 * finishes second sends APP_INITIALIZED. PrefabManager reads UI only once IsDone is true.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using PureMVC.Interfaces;

public class AssetBundleConfigProxy : MonoProxy
{
    public new const string NAME = "AssetBundleConfigProxy";

    /// <summary>
    /// Keyed by prefab name; a later entry with the same name replaces the earlier one.
    /// </summary>
    Dictionary<string, PrefabDependenceVO> m_UIPrefabDependencies;
    Dictionary<string, PrefabDependenceVO> m_CarPrefabDependencies;

    public AssetBundleConfigProxy()
        : base(NAME, null)
    {
    }

    /// <summary>
    /// Returns the live dictionary: null before LoadConfigs, and empty rather than null while the
    /// coroutine is still filling it.
    /// </summary>
    public Dictionary<string, PrefabDependenceVO> UI
    {
        get
        {
            return m_UIPrefabDependencies;
        }
    }

    public Dictionary<string, PrefabDependenceVO> Cars
    {
        get
        {
            return m_CarPrefabDependencies;
        }
    }
    
    public override void OnRegister()
    {
        base.OnRegister();
        LoadConfigs();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    /// <summary>
    /// Both dictionaries are replaced before the coroutine starts, so a second call discards
    /// earlier results; IsDone is not reset here.
    /// </summary>
    public void LoadConfigs()
    {
        m_UIPrefabDependencies = new Dictionary<string, PrefabDependenceVO>();
        m_CarPrefabDependencies = new Dictionary<string, PrefabDependenceVO>();


        MonoContext.sharedMonoContext.StartCoroutine(AsyncLoadConfigs());
    }

    System.Collections.IEnumerator AsyncLoadConfigs()
    {
        // Both bundles are requested together, and the coroutine resumes only after SingleLoader's
        // coroutine has finished.
        yield return MonoContext.sharedMonoContext.StartCoroutine(ABLoader.instance.SingleLoader(new string[] { "/UI/ui","/Cars/carcfg" }, string.Empty));
        
        AssetbundleCacher ui_cacher = ABLoader.instance.GetLoadedAB("/UI/ui");
        // The config is the bundle's main asset read as text. Any other asset type stops the
        // coroutine here, leaving IsDone false, so this proxy never sends APP_INITIALIZED.
        TextAsset ta = ui_cacher.MainAsset as TextAsset;
        if (ta == null)
        {
            Debuger.LogError("ui.assetbundle error!");
            yield break;
        }

        JsonReader jreader = new JsonReader(ta.text);

        // Scans every token until it meets a property named Prefabs. Scanning then continues to
        // the end of the text, so every Prefabs property in the file is read.
        while (jreader.Read())
        {
            // The compare ignores case, so Prefabs, prefabs and PREFABS all match.
            if (jreader.Token == JsonToken.PropertyName && string.Compare(jreader.Value.ToString(), "Prefabs", true) == 0)
            {
                jreader.Read();
                if (jreader.Token == JsonToken.ObjectStart)
                {
                    // Loops until the end of the Prefabs object; the else branch steps over any
                    // token that is not a prefab name, one token at a time.
                    while (jreader.Token != JsonToken.ObjectEnd)
                    {
                        if (jreader.Token == JsonToken.PropertyName)
                        {
                            PrefabDependenceVO depVO = new PrefabDependenceVO();
                            string prefabName = jreader.Value.ToString();
                            depVO.PrefabName = prefabName;
                            // After a prefab name, five Read calls skip a fixed run of tokens.
                            // Only if the fifth lands on ArrayStart are the strings that follow
                            // collected, so any other layout drops that prefab.
                            jreader.Read();//read dependencies property
                            jreader.Read();//read array start
                            jreader.Read();//read path property
                            jreader.Read();//read value property
                            jreader.Read();//read array start
                            if (jreader.Token == JsonToken.ArrayStart)
                            {
                                // Collects only String tokens up to ArrayEnd and skips repeats: a
                                // value array of "a", "b", "a" gives Dependencies a, b.
                                while (jreader.Token != JsonToken.ArrayEnd)
                                {
                                    jreader.Read();
                                    if (jreader.Token == JsonToken.String)
                                    {
                                        string _value = jreader.Value.ToString();
                                        if (!depVO.Dependencies.Contains(_value))
                                        {
                                            depVO.Dependencies.Add(_value);
                                        }
                                    }
                                }
                                // Only prefabs whose token run reached an array are stored; a
                                // repeated prefab name overwrites the earlier entry.
                                m_UIPrefabDependencies[depVO.PrefabName] = depVO;
                            }
                            // Steps past the tokens that close this prefab's entry before the
                            // outer loop tests for ObjectEnd again.
                            jreader.Read();//read array end
                            jreader.Read();//read object end
                        }
                        else
                        {
                            jreader.Read();
                        }
                    }
                }
            }
        }
        jreader.Close();
        

        // The car config uses the same token layout and parse. If the car bundle is missing or is
        // not text, the coroutine stops here with UI already filled but IsDone still false.
        AssetbundleCacher car_cacher = ABLoader.instance.GetLoadedAB("/Cars/carcfg");
        ta = car_cacher.MainAsset as TextAsset;
        if (ta == null)
        {
            Debuger.LogError("carcfg.assetbundle error!");
            yield break;
        }

        jreader = new JsonReader(ta.text);

        while (jreader.Read())
        {
            if (jreader.Token == JsonToken.PropertyName && string.Compare(jreader.Value.ToString(), "Prefabs", true) == 0)
            {
                jreader.Read();
                if (jreader.Token == JsonToken.ObjectStart)
                {
                    while (jreader.Token != JsonToken.ObjectEnd)
                    {
                        if (jreader.Token == JsonToken.PropertyName)
                        {
                            PrefabDependenceVO depVO = new PrefabDependenceVO();
                            string prefabName = jreader.Value.ToString();
                            depVO.PrefabName = prefabName;
                            jreader.Read();//read dependencies property
                            jreader.Read();//read array start
                            jreader.Read();//read path property
                            jreader.Read();//read value property
                            jreader.Read();//read array start
                            if (jreader.Token == JsonToken.ArrayStart)
                            {
                                while (jreader.Token != JsonToken.ArrayEnd)
                                {
                                    jreader.Read();
                                    if (jreader.Token == JsonToken.String)
                                    {
                                        string _value = jreader.Value.ToString();
                                        if (!depVO.Dependencies.Contains(_value))
                                        {
                                            depVO.Dependencies.Add(_value);
                                        }
                                    }
                                }
                                // Car entries go to their own dictionary, read through Cars.
                                m_CarPrefabDependencies[depVO.PrefabName] = depVO;
                            }
                            jreader.Read();//read array end
                            jreader.Read();//read object end
                        }
                        else
                        {
                            jreader.Read();
                        }
                    }
                }
            }
        }
        jreader.Close();

        // Set only after both configs have parsed; through MonoProxy this also sends
        // PROXY_IS_DONE.
        IsDone = true;
        // If ApplicationProxy's request finished earlier, this is the second completion, so it
        // sends APP_INITIALIZED.
        ApplicationProxy appProxy = (ApplicationProxy)Facade.RetrieveProxy("ApplicationProxy");
        if (appProxy.IsDone)
        {
            SendNotification("APP_INITIALIZED");
        }
    }
}
