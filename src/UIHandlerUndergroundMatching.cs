/*
 * Defines the screen handler for underground matching. It loads its single prefab through
 * UIPrefabManager in cache() and records the cacher in storage. display() creates the window and
 * marks the scene type, and undisplay() destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerUndergroundMatching : AUIHandler
{
    private List<AssetbundleCacher> storage;

    public UIHandlerUndergroundMatching()
    {
        storage = new List<AssetbundleCacher>();
    }

    public override string name
    {
        get
        {
            return "UndergroundMatching";
        }
    }

    private string[] usePrefabNames
    {
        get{
            return new []{
                "UndergroundMatching",
            };
        }
    }

    protected override IEnumerator cache()
    {
        // The loop runs only after the batch load coroutine completes, so the cacher lookup
        // follows a finished load.
        yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(usePrefabNames, mono));
        foreach (string s in usePrefabNames)
        {
            storage.Add(UIPrefabManager.share.GetAssetbundleCacher(s));
        }
    }

    protected override void uncache()
    {
        storage.Clear();
    }

    protected override void display()
    {
        UISkipScript.onBeforeCreateNewScene();
        uiObject = UIPrefabManager.share.Create("UndergroundMatching");
        UISkipScript.curSceneType = UISkipScript.Type.UndergroundMatching;
    }

    protected override void undisplay()
    {
        // Destroy is deferred by Unity until the end of the frame, but uiObject is cleared at
        // once.
        GameObject.Destroy(uiObject);
        uiObject = null;
    }
}
