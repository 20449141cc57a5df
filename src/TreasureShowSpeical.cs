/*
 * Collects the special gifts among the drawn rewards. If there are any, it runs the special view
 * until that view reports IsEnd, then moves to the show state; with none, it moves on at once.
 * Exit forwards the special IDs and the cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureShowSpeical : TreasureState 
{
	public override void Enter ()
	{
		BagIDs = null;
		
		List<Gift> rewardGiftList = TreasureManager.TreasureView.DrawRewardLift;
		List<string> giftIdList = new List<string>();
		
		for(int i = 0; i < rewardGiftList.Count; i++)
		{
			// Each drawn gift's index must be a key in NetWorkTreasure's Dic, or the lookup
			// throws. A non-zero IsSpecial marks the gift as special.
			if(NetWorkTreasure.DefaultCenter().Dic[rewardGiftList[i].index].IsSpecial != 0)
			{
				giftIdList.Add(NetWorkTreasure.DefaultCenter().Dic[rewardGiftList[i].index].GiftID);
			}
		}
		
		// ChangeState runs this state's Exit before returning, while BagIDs is still null. With no
		// special gifts the next state therefore receives null, which it treats as none.
		if(giftIdList.Count==0)
		{
			NextState = TreasureManager.GetDictionaryValue(TreasureConfig.STATE_SHOW);
			TreasureManager.ChangeState(NextState);
		}
		else
		{
			TreasureManager.TreasureView.SpecialView.Init(giftIdList);
		}
		
		BagIDs =giftIdList;
		
		for(int i=0;i<BagIDs.Count;i++)
		{
			Debug.LogError("抽奖ID" +BagIDs[i]);
		}
	}

	public override void Execute()
	{
		if(TreasureManager.TreasureView.SpecialView.IsEnd)
		{
			NextState = TreasureManager.GetDictionaryValue(TreasureConfig.STATE_SHOW);
			TreasureManager.ChangeState(NextState);
		
			return;				
		}
	}
	
	public override void Exit ()
	{
		NextState.BagIDs = BagIDs;
		NextState.RewardArray = RewardArray;
	}
}
