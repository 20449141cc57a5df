/*
 * Preload-only handler for the guide dialogues, VIP, store, shop and task windows. Through
 * StoreUIHandler it loads them as a batch, keeps their cachers and shows nothing itself.
 */
using UnityEngine;

public class UIHandlerTopMessage : StoreUIHandler 
{
	public UIHandlerTopMessage():base() {
		
	}
	
	public override string name {
		get {
			return "TopMessage";
		}
	}
	
	protected override string[] usePrefabNames{
		get {
			return new string[] {  "GuideBG", "RightDialogue","DialogueManage","LeftDialogue",
				"VIPPrefab","privateItem","ShopPowerWindow","Store","DiamandItems","GoldItems","LotteryItems",
				"MainLineUpdateTip","NewTaskScene","TaskReward" ,"GetAwardScene", "MainTaskScene"
			};
		}
	}
}
