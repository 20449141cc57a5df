/*
 * Preload-only handler for the shared prompts, tips and overlays. Through StoreUIHandler it loads
 * and keeps their cachers and shows nothing.
 */
using UnityEngine;

public class UIHandlerGlobal : StoreUIHandler
{
	public UIHandlerGlobal():base() {
		
	}
	
	public override string name {
		get {
			return "Global";
		}
	}
	
	protected override string[] usePrefabNames{
		get {
			
			return new string[] { 
				"NoticePrefabs","SpringTip", "CommonReward", "BalloonTip", "SpringTip", "BallonTipContainer", "RewardDetailTip", "ResourceLackTips", "CoverCollider", "SwitchBtnContainer", "SwitchInfoBtn", "CompleteTip", "PlayerInfoBg"
			};
		}
	}
}
