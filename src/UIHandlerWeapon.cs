/*
 * Defines the screen handler for the weapon window. Like the underground handler, cache()
 * batch-loads the listed prefabs and stores their cachers, and undisplay() destroys the window.
 * display() creates the window, registers its camera with UISkipScript, and then resets the car
 * view. Here the car view is found under UISkipScript.garageCamera rather than under the current
 * garage object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerWeapon : AUIHandler
{
    private List<AssetbundleCacher> storage;

    public UIHandlerWeapon()
    {
        storage = new List<AssetbundleCacher>();
    }

    public override string name
    {
        get
        {
            return "Weapon";
        }
    }

    private string[] usePrefabNames
    {
        get{
            return new []{
                "WeaponWindow",
                "GarageWeapon",
                "TopMessage",
                "SpringTip",
                "BallonTipContainer",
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
        // Cachers are fetched only once the whole batch load coroutine has finished.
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
        UISkipScript.onBeforeCreateNewScene();
        uiObject = UIPrefabManager.share.Create("WeaponWindow");
        UISkipScript.curSceneType = UISkipScript.Type.Weapon;
        // The camera is looked up by the path UIWeaponWindow/WeaponUICamera, relative to the
        // window root, so renaming either node in the prefab breaks this lookup.
        UISkipScript.carGarageCameraReset(UISkipScript.Type.Weapon, uiObject.transform.FindChild("UIWeaponWindow/WeaponUICamera").GetComponent<Camera>());
        // garageCamera is read after carGarageCameraReset has run, and the car view is adjusted
        // only when that camera is set.
        Camera cam = UISkipScript.garageCamera;      
        if (cam != null)
        {
            CarTShow carShow = cam.gameObject.GetComponentInChildren<CarTShow>();
            // The car is turned to its left look point and the default car is shown again,
            // matching what the underground window does.
            carShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Left);
            carShow.ResetShowDefaultCar();
        }
    }

    protected override void undisplay()
    {
        // Clearing uiObject after Destroy keeps the handler from holding a destroyed object.
        GameObject.Destroy(uiObject);
        uiObject = null;
    }
}
