/*
 * Reward entry as type ids with counts. Get reads StaticInfo.ExcessiveRewardProp under key "10",
 * then resolves each RewardType id through StaticInfo.ModelPropType and branches on BigType, then
 * SmallType.
 */
using UnityEngine;
public class ExcessiveRewardProp
{
	public string[] RewardType{get;set;}
	public int[] RewardCount{get;set;}
	public  static void Get (string levelID)
	{
		ExcessiveRewardProp er = StaticInfo.ExcessiveRewardProp["10"];
		for (int i=0; i<er.RewardType.Length; i++) {
			ModelPropType prop =StaticInfo.ModelPropType[er.RewardType[i]];
			switch(prop.BigType){
			case 0:
				switch(prop.SmallType){
				case 0:
					break;
				}
				break;
			case 1:
				switch(prop.SmallType){
				}
				break;
			case 2:
				switch(prop.SmallType){
				}
				break;
			case 3:
				switch(prop.SmallType){
				}
				break;
			}
		}
	}
}
