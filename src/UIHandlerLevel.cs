/*
 * Level map screen handler. cache() loads the prefab batch, keeps a cacher for each name and then
 * loads the four effects. uncache() clears the cachers and also destroys each effect prefab by
 * name. display() builds LevelNewPrefabFour and marks the scene as Level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIHandlerLevel : AUIHandler 
{
	List<AssetbundleCacher> storage;
	
	public UIHandlerLevel() {
		this.storage = new List<AssetbundleCacher>();
	}
	
	public override string name {
		get {
			return "Level";
		}
	}

    private string[] usePrefabNames
    {
        get
        {
            // CoverCollider, SpringTip, BallonTipContainer and PlayerInfoBg repeat, each adding
            // its own storage entry.
            string[] arr = new string[] { "LevelNewPrefabFour", "TopMessage", "LevelFriendIcon", "LevelFriendList", "LevelFriendName", "LevelInfo", 
                "LevelItem", "LevelReward", "SwitchLevelTypeBtn", "LevelLine", "NewPatternOpenScene", "CoverCollider", "SpringTip", "BallonTipContainer","PlayerInfoBg",
				"NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip", "PlayerInfoBg"   
            };
            return arr;
        }
    }


    /// <summary>
    /// These effects are loaded through LoadEffects and are not stored as cachers, so uncache() has
    /// to release them one by one by name.
    /// </summary>
    private string[] effectNames
    {
        get
        {
            string[] arr = new string[] {
                "E_UI2_GK_01", "E_UI2_GK_02", "E_UI2_GK_03", "E_UI2_GK_04"
            };
            return arr;
        }
    }
	
	protected override IEnumerator cache () {
		yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(this.usePrefabNames, mono));
		foreach (string name in this.usePrefabNames) {
			this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
		}

        // Starts only after the prefab cachers have been collected, so the effects load as a
        // second batch.
        yield return mono.StartCoroutine(UIPrefabManager.share.LoadEffects(this.effectNames, mono)); 
	}
	
	protected override void uncache () {
		this.storage.Clear();
        // Only this handler releases resources through the prefab manager in uncache. The others
        // only clear their own list.
        foreach(var name in this.effectNames)
        {
            UIPrefabManager.share.DestoryPrefab(name);
        } 
	}
	
	protected override void display () {
        UISkipScript.onBeforeCreateNewScene();
        this.uiObject = UIPrefabManager.share.Create("LevelNewPrefabFour");
		UISkipScript.curSceneType = UISkipScript.Type.Level;
	}
	
	protected override void undisplay () {
		UnityEngine.Object.Destroy(this.uiObject);
		this.uiObject = null;
	}
}
