/*
 * Loads JSON text packed in asset bundles under JsonData and hands each file to a callback, either
 * as the raw string or parsed into T. The public entry points wrap one or many names in a list and
 * start LoadJson_Private as a coroutine, which waits on the requests, passes each text to the
 * callback, unloads the bundle and chains further batches. GetPlatformPath builds the per-platform
 * URL for these requests.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

public class UIJsonManager
{
    /// <summary>
    /// Batch size: at most this many bundles are requested at once by LoadJson_Private.
    /// </summary>
    public const short length = 10;

    public UIJsonManager()
    {
    }


    public static UIJsonManager JsonManagerInstance = null;
    /// <summary>
    /// Builds a new instance on every read; JsonManagerInstance is not touched.
    /// </summary>
    public static UIJsonManager Get
    {
        get
        {
            return new UIJsonManager();
        }
    }

    void LoadJsons(string dir, EventDelegate.Callback loadOverCalback = null)
    {
    }

    delegate void LoadJsonCallback(JsonData jd);

    public void LoadJson<T>(List<string> JsonNameArray, Action<T> callback, EventDelegate.Callback loadOverCallback = null)
    {

        MonoContext.sharedMonoContext.StartCoroutine(LoadJson_Private(JsonNameArray, callback, loadOverCallback));
    }

    public void LoadJsons<T>(string JsonName, Action<T> callback, EventDelegate.Callback loadOverCallback = null)
    {
        List<string> JsonNameArray = new List<string>();
        JsonNameArray.Add(JsonName);
        // Runs on the MonoBehaviour held by UIPrefabLoad, which must be set; any later batches
        // still run on MonoContext.
        UIPrefabLoad.share_UIPrefabLoad.Mono.StartCoroutine(LoadJson_Private(JsonNameArray, callback, loadOverCallback));
    }

    public void LoadJson<T>(string JsonName, Action<T> callback)
    {
        List<string> JsonNameArray = new List<string>();
        JsonNameArray.Add(JsonName);
        MonoContext.sharedMonoContext.StartCoroutine(LoadJson_Private(JsonNameArray, callback));
    }

    IEnumerator LoadJson_Private<T>(List<string> JsonNameArray, Action<T> callback, EventDelegate.Callback loadOverCallback = null)
    {
        List<string> tempJsonNameArray = null;
        // Splits off the overflow: 25 names give a batch of 10 now and 15 handed to a new
        // coroutine, which splits again into 10 and 5.
        if (JsonNameArray.Count > length)
        {
            tempJsonNameArray = new List<string>();
            tempJsonNameArray = JsonNameArray.GetRange(length, JsonNameArray.Count - length);
            JsonNameArray = JsonNameArray.GetRange(0, length);
        }
        Dictionary<string, WWW> m_JsonName = new Dictionary<string, WWW>();
        foreach (string jsonName in JsonNameArray)
        {
            lock (this)
            {
                // All requests of the batch start before any is awaited; a repeated name
                // overwrites its earlier entry, so that file is delivered once.
                WWW www = new WWW(GetPlatformPath("JsonData/" + jsonName));

                m_JsonName[jsonName] = www;
            }
        }
        
       
        foreach (var www in m_JsonName.Values)
        {
            while (www.isDone == false)
            {
                yield return 0;
            }
            // A missing bundle ends this coroutine: the rest of the batch, any later batch and
            // loadOverCallback are all skipped.
            if (www.assetBundle == null)
            {
                Debug.LogError(www.url);
                yield break;
            }
            TextAsset ta = www.assetBundle.mainAsset as TextAsset;

            if (ta != null)
            {
                if (typeof(T) == typeof(string))
                {
                    // Boxing through object lets the string be cast to the generic T, which a
                    // direct cast does not compile.
                    object jd = ta.text;
                    T t = (T)jd;
                    callback(t);
                }
                else
                {
                    callback(NetWorkTool.LoadJson<T>(ta.text));
                }
            }

            // Runs after the callback returns, so the text has already been handed on.
            www.assetBundle.Unload(true);
            www.Dispose();
        }

        if (tempJsonNameArray != null && tempJsonNameArray.Count > 0)
        {
            MonoContext.sharedMonoContext.StartCoroutine(LoadJson_Private(tempJsonNameArray, callback, loadOverCallback));
        }

        // Only a batch with nothing split off reaches loadOverCallback, so in the 25-name example
        // it fires after the batch of 5; an empty list fires it at once.
        if (JsonNameArray.Count <= length && tempJsonNameArray == null)
        {
            if (loadOverCallback != null)
                loadOverCallback.Invoke();
        }
        else if (JsonNameArray == null || JsonNameArray.Count <= 0)
        {
            if (loadOverCallback != null)
                loadOverCallback.Invoke();
        }
    }

    static public string GetPlatformPath(string name)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return Application.streamingAssetsPath + "/" + UITool.UrlEncode(name) + ".assetbundle";
            case RuntimePlatform.IPhonePlayer:
                return "file://" + Application.dataPath + "/Raw/" + WWW.EscapeURL(name) + ".assetbundle";
            default:
                return "file://" + Application.streamingAssetsPath + "/" + UITool.UrlEncode(name) + ".assetbundle";
        }
    }
    public IEnumerator LoadMemory(string path)
    {
       // Reads the whole file into memory and yields the creation request so a calling coroutine
       // can wait for the bundle to be built.
       FileInfo fi = new FileInfo(path);
       long len = fi.Length;
       FileStream fs = new FileStream(path, FileMode.Open);
     byte[] buffer = new byte[len];
      fs.Read(buffer, 0, (int)len);
     fs.Close();
       AssetBundleCreateRequest acr = AssetBundle.CreateFromMemory(buffer);
      yield return acr;
    }


}
