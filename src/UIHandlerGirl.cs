/*
 * Handler for the screen the code calls Gril. It preloads its prefabs and keeps the cachers.
 * display() builds GrilPrefabs, marks the scene as Gril, resets the garage camera to the view's
 * Camera child, and moves the car under the garage camera to the left look point.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIHandlerGirl : AUIHandler 
{
	List<AssetbundleCacher> storage;
	
	public UIHandlerGirl() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			// The name is spelled Gril, as are Type.Gril and GrilPrefabs, so any lookup by name
			// must use this spelling.
			return "Gril";
		}
	}

    private string[] usePrefabNames
    {
        get {
            // ResourceLackTips, SpringTip and BallonTipContainer repeat, and each repeat adds
            // another storage entry.
            string[] arr = new string[] { "GrilPrefabs", "TopMessage", "SpringTip", "BallonTipContainer", "ResourceLackTips",
                 "NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer", "SwitchInfoBtn", 
				"CompleteTip", "PlayerInfoBg" };
            return arr;
        }
    }
	
	protected override IEnumerator cache () {
		yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(this.usePrefabNames, mono));
		foreach (string name in this.usePrefabNames) {
			this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
		}
	}
	
	protected override void uncache () {
		this.storage.Clear();
	}

    protected override void display()
    {
        UISkipScript.onBeforeCreateNewScene();
        this.uiObject = UIPrefabManager.share.Create("GrilPrefabs");
        UISkipScript.curSceneType = UISkipScript.Type.Gril;

        var camera = this.uiObject.transform.FindChild("Camera").GetComponent("Camera") as Camera;
        UISkipScript.carGarageCameraReset(UISkipScript.Type.Gril, camera);


        // Skipped when no garage camera exists. Otherwise the car beneath it is reset to the
        // default car at the left look point.
        var curCamera = UISkipScript.garageCamera;
        if (curCamera != null)
        {

            var tShow = curCamera.gameObject.GetComponentInChildren<CarTShow>();
            tShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Left);

            tShow.ResetShowDefaultCar();
        }
    }
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
