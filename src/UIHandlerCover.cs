/*
 * Main cover screen handler. It loads a long prefab list, including the common tips and dialogs,
 * and keeps a cacher for each entry. display() builds MainWindown, gives it a fixed name, marks
 * the scene as Cover, resets the garage camera to the view's Camera_main child, calls
 * PushListen.WakeUp and centres the showcased car.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHandlerCover : AUIHandler 
{
	List<AssetbundleCacher> storage;
	
	public UIHandlerCover() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Cover";
		}
	}

    private string[] usePrefabNames
    {
        get
        {
            // Many shared names repeat, such as SpringTip three times and CommonReward twice. Each
            // occurrence adds its own storage entry in cache().
            string[] arr = new string[] { "MaterialInsufficientForms", "CW_CommonForms", "CW_Button","MainWindown", "TopMessage", "DailyBonus", "CompleteTip", "DailyLoginRewardBar", "PlayerInfoBg", "CoverCollider","DailyLoginReward", "SpringTip", "BallonTipContainer", "SwitchBtnContainer", "CommonReward", "SwitchInfoBtn", 
				"RewardDialog", "WarnDialog_New", "NoticePrefabs", "SpringTip", "CommonReward", "BalloonTip",
				"SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider",
				"SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip", "PlayerInfoBg"};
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

        this.uiObject = UIPrefabManager.share.Create("MainWindown");
        // Fixes the scene object's name to exactly MainWindown, whatever name Create gave it.
        this.uiObject.name = "MainWindown";
        UISkipScript.curSceneType = UISkipScript.Type.Cover;
        // The main window's camera child is named Camera_main, unlike the Camera child used by the
        // Cards and Gril views.
        var camera = this.uiObject.transform.FindChild("Camera_main").GetComponent("Camera") as Camera;
        UISkipScript.carGarageCameraReset(UISkipScript.Type.Cover, camera);

        //这里相当于重置关闭网络推送
        PushListen.WakeUp();

        var curCamera = UISkipScript.garageCamera;
        if (curCamera != null)
        {
            var tShow = curCamera.gameObject.GetComponentInChildren<CarTShow>();
            // Only this screen uses the centre look point. The other screens with a showcased car
            // use the left one.
            tShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Center);

            tShow.ResetShowDefaultCar();
        }
    }
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
