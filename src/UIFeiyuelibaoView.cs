/*
 * Fills the gift bag page with its title and tips. It also shows the activity period from
 * activityConfig's start and end dates, and one reward slot per gift in the bag named by
 * activityConfig.bagid.
 */
using UnityEngine;

public class UIFeiyuelibaoView : UIView {
	
	public UILabel LabTitle;
	public UILabel LabTimeTitle;
	public UILabel LabTimeValue;
	public UILabel LabTip_01;
	public UILabel LabTip_02;
	public UILabel LabTip_03;
	
	public UILabel LabBagTitle;
	public UICommonReward[] Rewards;
	
	public override void Init() {
		
		LabTitle.text = ActiveCenterConfig.ACTIVE_FEIYUELIBAO_TITLE;
		
		/* 活动时间 */
		LabTimeTitle.text = ActiveCenterConfig.ACTIVE_TIME_TITLE;
		// Both dates appear exactly as stored; the end day is not shifted back as it is on the
		// free draw page.
		LabTimeValue.text = string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.activityConfig.startDate.Month, StaticInfo.MyActiveityConfig.activityConfig.startDate.Day)
							+ ActiveCenterConfig.ACTIVE_TIME_AT + string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.activityConfig.endDate.Month, StaticInfo.MyActiveityConfig.activityConfig.endDate.Day);
		
		
		LabTip_01.text = ActiveCenterConfig.ACTIVE_FEIYUELIBAO_TIP_01;
		LabTip_02.text = ActiveCenterConfig.ACTIVE_FEIYUELIBAO_TIP_02;
		LabTip_03.text = ActiveCenterConfig.ACTIVE_FEIYUELIBAO_TIP_03;
		
		LabBagTitle.text = ActiveCenterConfig.ACTIVE_FEIYUELIBAO_BAG;
		
		GiftHandler giftHandler = new GiftHandler(StaticInfo.MyActiveityConfig.activityConfig.bagid);
		// Gift i goes into Rewards[i], so Rewards needs at least as many slots as the bag has
		// gifts.
		for(int i = 0; i < giftHandler.GetGiftLength(); ++i) {
			Rewards[i].SetInfo(giftHandler.GetGift(i).BigType, giftHandler.GetGift(i).PropIConName, giftHandler.GetCount(i));
		}
	}
	
}
