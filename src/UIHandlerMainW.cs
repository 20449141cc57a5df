/*
 * Preload-only handler for the achievement, task, activity, treasure and friend panels. Through
 * StoreUIHandler it loads them as one batch and keeps their cachers, and it creates no view.
 */
using UnityEngine;

public class UIHandlerMainW : StoreUIHandler 
{
	/// <summary>
	/// The base constructor runs implicitly and creates the storage list, the same as the explicit
	/// base() call in the sibling handlers.
	/// </summary>
	public UIHandlerMainW() {
	}
	
	public override string name {
		get {
			return "MainW";
		}
	}

    protected override string[] usePrefabNames
    {
        get {
            return new string[] {
                "AchievementItem", "AchievementPanel", "DailyReward", "TaskItem", "DailyTask",
                "ActiveCenterView", "ActiveCenterSwitchBtn", "CailiaokuangsongBar",
                "TreasureView", "PublicItem","TreasureReward",
                "SpecialEff",
                "FriendView", "MyFriendView", "MyFriendBar", "AddFriendView",
				"JuYouReward", "JuYouView", "ZhiYouBar", "XingYouBar", "LoadMoreBtn",
                "PlayerInfo"
            };
        }
    }
}
