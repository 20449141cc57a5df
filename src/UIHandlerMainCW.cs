/*
 * Preload-only handler for the message, reward, settings and photo windows. Through StoreUIHandler
 * it keeps their cachers and creates no view.
 */
using UnityEngine;

public class UIHandlerMainCW : StoreUIHandler
{
	public UIHandlerMainCW():base() {
	}
	
	public override string name {
		get {
			return "MainCW";
		}
	}
	
	protected override string[] usePrefabNames{
		get {
			return new string[] { 
				"MessageWindow","MessageNewItem","GetAward","Reward","SettingPanel","ShowFrame","PhotoItem"
			};
		}
	}
}
