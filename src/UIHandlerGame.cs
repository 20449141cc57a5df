/*
 * Handler for the in-game UI. Through StoreUIHandler it only loads the listed prefabs and keeps
 * their cachers, and it displays nothing itself.
 */
using UnityEngine;

public class UIHandlerGame : StoreUIHandler 
{
    
    public UIHandlerGame()
        : base()
    {
	}
	
	public override string name {
		get {
			return "Game";
		}
	}
	
	/// <summary>
	/// A new array is built on every read. cache() reads this twice, once to load the batch and
	/// once to collect the cachers.
	/// </summary>
	protected override string[] usePrefabNames{
		get {
			return new string[] { "GuideBG","Label","LoadingCareerInGame","BallonTipContainer", "SpringTip","CardsEquipAndIntensify",
				"CoverCollider","WarnDialog_New","ArenaEndPanel","RankingEndPanel","weedOut","InGameNewTip","RightDialogue","DialogueManage","LeftDialogue",
				"BossOverPanel","ChallengePanel","ResetCareer","ResetFree","BossRank","BossRankItem","UIPrefabs",
				"HurtNum", "HurtNumContainer", "ValueInfo", "ChallengeCheckPoint", "CompleteScroe", 
				"LitterMap", "ChallengeScore","BeginCount","BeginTask","GamingCardTips","UIGamingRank","UIGamingBossHp","GamingWarn",
				"GamingBeginTask","GamingKillScoreNum","GamingPowerProgress","ToolTime"};
		}
	}
}
