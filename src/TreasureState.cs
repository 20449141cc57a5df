/*
 * Common data that each treasure state carries: its manager, the reward cards and the special gift
 * IDs. Each state's Exit copies these into NextState.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureState : State  
{
	public TreasureStateManager TreasureManager;
	
	public UICommonReward[] RewardArray;
	
	public TreasureState NextState;
	
	/// <summary>
	/// 抽中特别礼物集合
	/// </summary>
	public List<string> BagIDs;

}
