/*
 * Login screen handler in three variants chosen at construction: normal, fast or SDK. cache()
 * loads the variant's prefab list, keeps the cachers and then loads a second common list into the
 * same storage. display() schedules removal of CacheObject from PersistentObject, creates the
 * shared TopMessage once, and builds the login view that matches the variant.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIHandlerLogin : AUIHandler 
{
	/// <summary>
	/// Fixed by the factory method that built the handler. It selects both the first preloaded
	/// prefab and the view that display() creates.
	/// </summary>
	private LoginUIType uiType;
	
	List<AssetbundleCacher> storage;
	
	/// <summary>
	/// Private, so handlers come only from FastLogin, NormalLogin or SDKLogin.
	/// </summary>
	private UIHandlerLogin(LoginUIType type) {
		this.uiType = type;
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Login";
		}
	}
	
	private enum LoginUIType {
		NORMAL = 0,
		FAST = 1,
		SDK = 2,
	}
	
	private UIPrefabManager prefabMgr
	{
		get {return UIPrefabManager.share;}
	}

    private string[] usePrefabNames
    {
        get { 

			// Element 0 is the variant's login view. The switch below swaps it, so the loaded list
			// always matches what display() creates, for example LoginUniSdk for SDK.
			string[] arr = new string[] { "LoginPrefabs_Adam", "ServerItem", "LoadingUIChange", "PlayerGuide", "NoticePrefabs","noticeBtnItem", "TopMessage", "MainWindown", "SpringTip", "BallonTipContainer","NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", 
				"SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip"  , "PlayerInfoBg" };
            switch (this.uiType)
            {
                case LoginUIType.FAST:
                    arr[0] = "LoginTempWindow";
                    break;
                case LoginUIType.SDK:
                    arr[0] = "LoginUniSdk";
                    break;
                default:
                    break;
            }
            return arr;
        }
    }

    /// <summary>
    /// Returns the live list itself, so anything a caller does to it changes this handler's
    /// storage.
    /// </summary>
    public List<AssetbundleCacher> getStorage()
    {
        return this.storage;
    }

    /// <summary>
    /// We load common prefabs.
    /// </summary>
    private string[] commonPrefabNames {
        get {
            // Overlaps usePrefabNames (SpringTip, CoverCollider and others), so those names get an
            // entry from each list.
            string[] arr = new string[]{ "SpringTip", "BallonTipContainer",  "ResourceLackTips" ,   "WarnDialog", "CoverCollider", "CommonReward", 
					"RewardDetailTip", "CompleteTip", "SwitchBtnContainer", "SwitchInfoBtn", "PlayerInfoBg", "RewardDialog", 
					"WarnBuyDialog", "WarnDialog_New"
			};
			return arr;
		}
	}
	
	public static UIHandlerLogin FastLogin() {
		return new UIHandlerLogin(LoginUIType.FAST);
	}

	public static UIHandlerLogin NormalLogin() {
		return new UIHandlerLogin(LoginUIType.NORMAL);
	}
	
	public static UIHandlerLogin SDKLogin() {
		return new UIHandlerLogin (LoginUIType.SDK);
	}
	
	protected override IEnumerator cache () {
		// Uses LoadPrefabsAtOnceCoroutine instead of the LoadMultipleTogther call the other
		// handlers use, and runs on mono without passing it in.
		yield return mono.StartCoroutine(this.prefabMgr.LoadPrefabsAtOnceCoroutine(this.usePrefabNames));
		foreach (string name in this.usePrefabNames) {
			this.storage.Add(prefabMgr.GetAssetbundleCacher(name));
		}
		
		// The common prefabs load only after the login list has finished and its cachers are
		// stored.
		yield return mono.StartCoroutine(this.loadCommonPrefab());
	}
	
	protected override void uncache () {
		this.storage.Clear();
	}
	
	protected override void display () {
		GameObject go = UnityEngine.GameObject.Find("PersistentObject");
		CacheObject cacheObject = go.GetComponent<CacheObject>();
		// The 5 passed to Object.Destroy delays removal of the CacheObject component by five
		// seconds. The PersistentObject itself stays.
		UnityEngine.Object.Destroy(cacheObject, 5);
		// Runs before the login view is created, so TopMessage exists, hidden, for the screens
		// that follow.
		this.createTopMessage();

        Debug.Log(this.uiType);
		//login fast or info
		switch(this.uiType) {
        case LoginUIType.NORMAL:
          this.uiObject = prefabMgr.Create("LoginPrefabs_Adam");
          break;
        case LoginUIType.FAST:
          this.uiObject = prefabMgr.Create("LoginTempWindow");
          break;
        case LoginUIType.SDK:
          this.uiObject = prefabMgr.Create("LoginUniSdk");
          break;
        default:
          break;
        }
	}
	
	protected override void undisplay () {
        UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
    }
	
	#region private methods
	
	/// <summary>
	/// Generate global, all state will use title message tips.
	/// hide it in Camera UI.
	/// </summary>
	private void createTopMessage() {
		// Makes creation happen once. Later logins reuse the existing TopMessage.
		if (UISkipScript.TopMessage != null) return;

		UISkipScript.TopMessage = prefabMgr.Create("TopMessage");
		// Created inactive, so it stays hidden until other code activates it.
		UISkipScript.TopMessage.SetActive(false);
	}



	private IEnumerator loadCommonPrefab() {
		yield return mono.StartCoroutine(UIPrefabManager.share.LoadPrefabsAtOnceCoroutine(this.commonPrefabNames));
		// Called after the common batch has loaded and before those cachers are added, not before
		// any view is created.
		UISkipScript.onBeforeCreateNewScene();
		foreach (string name in this.commonPrefabNames) {
			storage.Add(prefabMgr.GetAssetbundleCacher(name));
		}
	}	
	#endregion
}
