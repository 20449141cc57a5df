/*
 * Boss match screen handler. It loads and keeps the cachers for its prefab list the same way as
 * the other asset-bundle screens. display() first adjusts the garage 3D camera while the old scene
 * is still up, then calls onBeforeCreateNewScene, builds BossMatchPrefabs and marks the scene as
 * Boss.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerBoss : AUIHandler 
{	
	List<AssetbundleCacher> storage;
	
	public UIHandlerBoss() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Boss";
		}
	}

    private string[] usePrefabNames
    {
        get
        {
            // SpringTip and BallonTipContainer repeat, and each repeat adds another storage entry
            // in cache().
            string[] arr = new string[] { "BossMatchPrefabs", "TopMessage", "SpringTip", "BallonTipContainer", 
                                             "NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip", "PlayerInfoBg" };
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
	
	protected override void display () {
        // Unlike Arena, this step comes before the old scene is cleared. It passes the car's own
        // camera with false and never looks up a camera in the new view.
        if (UISkipScript.curGarageObj != null)
        {
            var tShow = UISkipScript.curGarageObj.GetComponentInChildren<CarTShow>();
            UISkipScript.smartGarage3DCamera(tShow.gameObject.camera, false);
        }

        UISkipScript.onBeforeCreateNewScene();
        this.uiObject = UIPrefabManager.share.Create("BossMatchPrefabs");
		UISkipScript.curSceneType = UISkipScript.Type.Boss;
    }

    protected override void undisplay()
    {
        UnityEngine.Object.Destroy(this.uiObject);
        this.uiObject = null;
    }
}
