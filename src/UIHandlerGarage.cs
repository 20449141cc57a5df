/*
 * Car enhancement screen handler. It preloads its prefab list and keeps the cachers, and display()
 * calls onBeforeCreateNewScene and then builds CarEnhancePrefabs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerGarage : AUIHandler 
{
	List<AssetbundleCacher> storage;
	
	public UIHandlerGarage() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Garage";
		}
	}

    private string[] usePrefabNames
    {
        get {
            // SpringTip appears three times and BallonTipContainer twice. Each copy adds another
            // storage entry.
            string[] arr = new string[] { "CarEnhancePrefabs", "CardUpgradeFrame", "TopMessage", "BallonTipContainer", "SpringTip",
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
	
	/// <summary>
	/// Neither curSceneType nor the garage camera is touched here, so both keep whatever the
	/// previous screen set.
	/// </summary>
	protected override void display () {
        UISkipScript.onBeforeCreateNewScene();
        this.uiObject = UIPrefabManager.share.Create("CarEnhancePrefabs");
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
