/*
 * Card equip and enhancement screen handler. It preloads its prefab list and keeps the cachers.
 * display() builds CardsEquipAndIntensify, marks the scene as Cards, resets the garage camera to
 * the view's Camera child, and moves the car shown under the garage camera to the left look point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerCards : AUIHandler 
{
    /// <summary>
    /// display() sets this back to false, so a value set before the screen is shown does not
    /// survive.
    /// </summary>
    public bool isCardsIntensify = false;	//是否是卡牌强化界面（非长驻升级界面）
	List<AssetbundleCacher> storage;
	
	public UIHandlerCards() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Cards";
		}
	}

    private string[] usePrefabNames
    {
        get
        {
            // CardItem is preloaded but never created here. SpringTip and BallonTipContainer
            // repeat, each adding another storage entry.
            string[] arr = new string[] { "CardsEquipAndIntensify", "CardItem", "TopMessage", "SpringTip", "BallonTipContainer", 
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
        UISkipScript.onBeforeCreateNewScene();

        this.uiObject = UIPrefabManager.share.Create("CardsEquipAndIntensify");

        // The new view must have a child named Camera that carries a Camera component.
        var camera = this.uiObject.transform.FindChild("Camera").GetComponent("Camera") as Camera;
        UISkipScript.curSceneType = UISkipScript.Type.Cards;
        UISkipScript.carGarageCameraReset(UISkipScript.Type.Cards, camera);

        // The car is found under UISkipScript.garageCamera here, not curGarageObj as in Arena. The
        // null check skips the car setup when no garage camera exists.
        var curCamera = UISkipScript.garageCamera;
        if (curCamera != null)
        {
            var tShow = curCamera.gameObject.GetComponentInChildren<CarTShow>();
            tShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Left);
            tShow.ResetShowDefaultCar();
        }

        this.isCardsIntensify = false;
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
