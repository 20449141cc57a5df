/*
 * First state of the draw animation. It copies the first SHULLFR_COUNT reward cards into the
 * shuffle view and shows them empty, 145 units apart from x = -310 with rising z, so six cards
 * span x = -310 to 415. Execute moves to the pack-up state on the next update, and Exit hands the
 * cards over.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureCreateState : TreasureState 
{
	public override void Enter ()
	{
		RewardArray = new UICommonReward[TreasureConfig.SHULLFR_COUNT];
		
		GameObject viewParent = TreasureManager.TreasureView.ShuffleView.gameObject;
		// The list must hold at least SHULLFR_COUNT entries, or the loop indexes past its end.
		List<UICommonReward> rewardList = TreasureManager.TreasureView.RewardView.GetRewardList();
		for(int i = 0; i < TreasureConfig.SHULLFR_COUNT; ++i)
		{
			RewardArray[i]=
				UITool.CopyGameObject<UICommonReward>(rewardList[i].gameObject, viewParent, 
					new Vector3(-310f + 145f * i, 0f, -1f + i));
			
			RewardArray[i].SetComponent(UICommonReward.State.Nothing);
		}
	}

	public override void Execute()
	{
		NextState = TreasureManager.GetDictionaryValue(TreasureConfig.STATE_PACKUP);
		TreasureManager.ChangeState(NextState);
	}
	
	public override void Exit ()
	{
		NextState.RewardArray = RewardArray;
	}
}
