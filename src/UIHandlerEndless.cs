/*
 * Endless mode screen handler. It preloads the view, ranking, friend, tool, help and rule prefabs
 * and keeps their cachers. display() builds EndlessView, marks the scene as Endless, resets the
 * garage camera to the EndlessCamera child, and moves the garage car to the left look point.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIHandlerEndless : AUIHandler 
{
	List<AssetbundleCacher> storage;
	public UIHandlerEndless() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Endless";
		}
	}

    private string[] usePrefabNames
    {
        get {
            // Several names repeat, among them SpringTip, BallonTipContainer, CoverCollider and
            // PlayerInfoBg. Every occurrence adds a separate storage entry.
            string[] arr = new string[] { "EndlessView", "Ranking", "TopMessage", "FriendBar", "RewardRuleItem", "EndlessFriend", "EndlessTool", "UseToolBar",
                "EndlessHelp", "HelpBar", "LoadMoreBtn", "RuleView", "EndlessRankView", "EndlessRankBar", "EndlessRule", "EndlessRuleReward", "SpringTip", "BallonTipContainer","PlayerInfoBg", "CoverCollider", "UsePower", "DailyReward",
				"NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer",
				"SwitchInfoBtn", "CompleteTip", "PlayerInfoBg"};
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
        this.uiObject = UIPrefabManager.share.Create("EndlessView");
        UISkipScript.curSceneType = UISkipScript.Type.Endless;
        // The Camera component comes from the view's EndlessCamera child, so the prefab has to
        // contain a child by that name.
        UISkipScript.carGarageCameraReset(UISkipScript.Type.Endless, this.uiObject.transform.Find("EndlessCamera").GetComponent("Camera") as Camera);

        // The car setup runs only when a garage object exists, the same as in Arena.
        if (UISkipScript.curGarageObj != null)
        {
            var tShow = UISkipScript.curGarageObj.GetComponentInChildren<CarTShow>();
            tShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Left);
            tShow.ResetShowDefaultCar();
        }
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
