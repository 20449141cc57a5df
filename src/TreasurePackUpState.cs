/*
 * Starts every card's animation on entry. Once none of them reports IsPlay, it switches to the
 * shuffle state and passes the cards on.
 */
using UnityEngine;

public class TreasurePackUpState : TreasureState 
{
	public override void Enter ()
	{
		for(int i = 0; i < RewardArray.Length; ++i)
		{	
			RewardArray[i].Play();
		}
	}

	public override void Execute()
	{	
		// Returns on the first card still playing, so the switch waits for the slowest card.
		for(int i = 0; i < RewardArray.Length; ++i)
		{	
			if(RewardArray[i].IsPlay())
			{
				return;
			}
		}
		
		NextState = TreasureManager.GetDictionaryValue(TreasureConfig.STATE_SHUFFLE);
		TreasureManager.ChangeState(NextState);
	}
	
	public override void Exit ()
	{
		NextState.RewardArray = RewardArray;
	}
}
