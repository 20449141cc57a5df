/*
 * Defines the screen handler for the underground window. cache() loads every listed prefab as one
 * batch and keeps each name's cacher in storage. display() builds the window and points the shared
 * garage camera and car view at it, and undisplay() destroys it. The base class AUIHandler
 * supplies mono and uiObject and decides when these overrides run; display expects
 * UndergroundWindow to be loaded already by cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerUnderground : AUIHandler
{
    private List<AssetbundleCacher> storage;

    public UIHandlerUnderground()
    {
        // storage fills only while the screen is cached; uncache empties it again.
        storage = new List<AssetbundleCacher>();
    }

    public override string name
    {
        get
        {
            return "Underground";
        }
    }

    private string[] usePrefabNames
    {
        get{
            return new []{
                "UndergroundWindow",
                "UndergroundItem",
                "TopMessage",
                "SpringTip",
                "BallonTipContainer",
                "PlayerMessage",
                "NoticePrefabs",
                "SpringTip",
                "CommonReward",
                "BalloonTip",
                "SpringTip",
                "BallonTipContainer",
                "RewardDetailTip",
                "ResourceLackTips",
                "CoverCollider",
                "SwitchBtnContainer",
                "SwitchInfoBtn",
                "CompleteTip",
                "PlayerInfoBg",
            };
        }
    }

    protected override IEnumerator cache()
    {
        // Waits for the whole batch to finish, so each GetAssetbundleCacher lookup below follows a
        // completed load.
        yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(usePrefabNames, mono));
        foreach (string name in usePrefabNames)
        {
            storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
        }
    }

    protected override void uncache()
    {
        storage.Clear();
    }

    protected override void display()
    {
        // The hook runs before the new window exists, and the scene type switches to Underground
        // only after creation.
        UISkipScript.onBeforeCreateNewScene();
        uiObject = UIPrefabManager.share.Create("UndergroundWindow");
        UISkipScript.curSceneType = UISkipScript.Type.Underground;
        // The window prefab must contain a direct child named UndergroundCamera; without it
        // FindChild gives null and GetComponent throws.
        UISkipScript.carGarageCameraReset(UISkipScript.Type.Underground, uiObject.transform.FindChild("UndergroundCamera").GetComponent<Camera>());
        // The car view is adjusted only when a garage object already exists; otherwise the window
        // shows without touching the car.
        if(UISkipScript.curGarageObj != null){
            CarTShow carShow = UISkipScript.curGarageObj.GetComponentInChildren<CarTShow>();
            carShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Left);
            carShow.ResetShowDefaultCar();
        }
    }

    protected override void undisplay()
    {
        // Clearing uiObject after Destroy keeps the handler from holding a destroyed object until
        // the next display.
        GameObject.Destroy(uiObject);
        uiObject = null;
    }
}
