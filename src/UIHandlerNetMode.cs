/*
 * Network mode screen handler. It loads the prefab list as one batch and keeps a cacher per name.
 * display() calls onBeforeCreateNewScene, builds NetModePrefabs and marks the scene as NetMode,
 * but resets no garage camera. undisplay() destroys the view, and uncache() empties the storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIHandlerNetMode : AUIHandler 
{
	List<AssetbundleCacher> storage;
	
	public UIHandlerNetMode() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "NetMode";
		}
	}


    private string[] usePrefabNames
    {
        get
        {
            // SpringTip appears three times and BallonTipContainer twice. Each occurrence adds
            // another storage entry.
            string[] arr = new string[] { 
            "NetModePrefabs", "TopMessage","SpringTip", "BallonTipContainer" ,
			"NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", 
				"SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip", "PlayerInfoBg" 
            };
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
        UISkipScript.onBeforeCreateNewScene();
        this.uiObject = UIPrefabManager.share.Create("NetModePrefabs");
        UISkipScript.curSceneType = UISkipScript.Type.NetMode;
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
