/*
 * Arena screen handler. cache() loads the prefab list as one coroutine batch and then keeps the
 * cacher for each name. display() calls onBeforeCreateNewScene, builds ArenaView, marks the scene
 * as Arena, and aims the garage camera and the showcased car at the new view. undisplay() destroys
 * the view, and uncache() drops the cachers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIHandlerArena : AUIHandler
{
    /// <summary>
    /// Holds one cacher per element of usePrefabNames, in list order, between cache() and
    /// uncache().
    /// </summary>
    List<AssetbundleCacher> storage;

    public UIHandlerArena()
    {
        this.storage = new List<AssetbundleCacher>();
    }

    public override string name
    {
        get
        {
            return "Arena";
        }
    }

    private string[] usePrefabNames
    {
        get
        {
            // Some names appear more than once (SpringTip three times, CoverCollider and
            // PlayerInfoBg twice). cache() adds one storage entry per array element, so each
            // repeat adds another entry.
            string[] arr = new string[] { "ArenaView", "ArenChallengeBar", "ArenaRuleView", "ArenaLogBar", "ArenaRefreshBtn",
                "TopMessage", "WarnDialog_New", "SpringTip", "BallonTipContainer",
                    "LoadMoreBtn" ,"PlayerInfoBg" ,"CoverCollider", "NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip", "PlayerInfoBg"
            };
            return arr;
        }
    }

    protected override System.Collections.IEnumerator cache()
    {
        // Waits for the whole batch to finish before the loop asks for any cacher.
        yield return mono.StartCoroutine(UIPrefabManager.share.LoadMultipleTogther(this.usePrefabNames, mono));
        foreach (string name in this.usePrefabNames)
        {
            this.storage.Add(UIPrefabManager.share.GetAssetbundleCacher(name));
        }
    }

    protected override void uncache()
    {
        this.storage.Clear();
    }

    protected override void display()
    {
        UISkipScript.onBeforeCreateNewScene(); ;
        this.uiObject = UIPrefabManager.share.Create("ArenaView");
        // Must be set before the next line, which passes curSceneType rather than the literal
        // Arena type.
        UISkipScript.curSceneType = UISkipScript.Type.Arena;

        // Takes the Camera component from the ArenaCamera child of the new view, so the prefab has
        // to contain a child by that name.
        UISkipScript.carGarageCameraReset(UISkipScript.curSceneType, this.uiObject.transform.Find("ArenaCamera").GetComponent("Camera") as Camera);

        // Skipped when no garage object exists. Otherwise the car moves to the left look point and
        // goes back to the default car.
        if (UISkipScript.curGarageObj != null)
        {
            var tShow = UISkipScript.curGarageObj.GetComponentInChildren<CarTShow>();
            tShow.SetCarLookPoint(CarTShow.LookPointPosition.eLPP_Left);
            tShow.ResetShowDefaultCar();
        }
    }

    protected override void undisplay()
    {
        UnityEngine.Object.Destroy(this.uiObject);
        // Clearing the reference leaves the handler ready for the next display().
        this.uiObject = null;
    }
}
