/*
 * Fills one gift row from giveMaterial[index]. The title shows the entry's date and time. Each
 * award is decoded through one reused GiftHandler into the matching reward slot, which must exist.
 * Slots past the award count hide their icon; for example, 2 awards in 4 slots hide slots 2 and 3.
 */
using UnityEngine;
using System;

public class UICailiaokuangsongBar : MonoBehaviour {
	
	public UILabel LabTitle;
	public UICommonReward[] Rewards;
	GiftHandler _giftHandler;
	
	public void Init(int index) {
		LabTitle.text = StaticInfo.MyActiveityConfig.giveMaterial[index].date.ToString("M月-d日 H:mm");
		_giftHandler = new GiftHandler();
		for(int i = 0; i < StaticInfo.MyActiveityConfig.giveMaterial[index].award.Length; ++i) {
			_giftHandler.Init(StaticInfo.MyActiveityConfig.giveMaterial[index].award[i]);
			Rewards[i].SetInfo(_giftHandler.GetGift().BigType, _giftHandler.GetGift().PropIConName, _giftHandler.Count);
		}
		
		if(StaticInfo.MyActiveityConfig.giveMaterial[index].award.Length < Rewards.Length) {
			for(int i = StaticInfo.MyActiveityConfig.giveMaterial[index].award.Length; i < Rewards.Length; ++i) {
				Rewards[i].SprIcon.enabled = false;
			}
		}
	}
}
