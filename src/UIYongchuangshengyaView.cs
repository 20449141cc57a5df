/*
 * Fills the stage-clear page with its title, tips and the period taken from the first
 * passLevelActivity entry. For each entry it also fills a reward slot, labelled with a stage
 * number and filled from the gift bag its bagid names.
 */
using UnityEngine;

public class UIYongchuangshengyaView : UIView {
	
	public UILabel LabTitle;
	public UILabel LabTimeTitle;
	public UILabel LabTimeValue;
	public UILabel LabTip_01;
	public UILabel LabTip_02;
	public UICommonReward[] Rewards;
	
	public override void Init() {
		/* 标题 */
		LabTitle.text = ActiveCenterConfig.ACTIVE_YONGCHUANGSHENGYA_TITLE;
		
		/* 活动时间 */
		LabTimeTitle.text = ActiveCenterConfig.ACTIVE_TIME_TITLE;
		LabTimeValue.text = string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.passLevelActivity[0].startDate.Month, StaticInfo.MyActiveityConfig.passLevelActivity[0].startDate.Day)
							+ ActiveCenterConfig.ACTIVE_TIME_AT + string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.passLevelActivity[0].endDate.Month, StaticInfo.MyActiveityConfig.passLevelActivity[0].endDate.Day - 1);
		
		LabTip_01.text = ActiveCenterConfig.ACTIVE_YONGCHUANGSHENGYA_TIP_01;
		LabTip_02.text = ActiveCenterConfig.ACTIVE_YONGCHUANGSHENGYA_TIP_02;
		
		for(int i = 0; i < StaticInfo.MyActiveityConfig.passLevelActivity.Length; ++i) {
			// Integer division groups levelIds by four: ids 0 to 3 show 1, ids 4 to 7 show 2, and
			// id 8 shows 3. A non-numeric levelId makes int.Parse throw.
			int temp 								= (int.Parse(StaticInfo.MyActiveityConfig.passLevelActivity[i].levelId) + 4) / 4;
			// Each reward slot must carry a UITreasureRewardName component to hold this label.
			Rewards[i].GetComponent<UITreasureRewardName>().LabName.text	= string.Format(ActiveCenterConfig.ACTIVE_YONGCHUANGSHENGYA_LEVEL, temp.ToString());
			GiftHandler giftHandler = new GiftHandler(StaticInfo.MyActiveityConfig.passLevelActivity[i].bagid);
			for(int j = 0; j < giftHandler.GetGiftLength(); ++j) {
				Rewards[i].SetInfo(giftHandler.GetGift(j).BigType, giftHandler.GetGift(j).PropIConName, giftHandler.GetCount(j));
			}
		}
		
		
	}
	
}
