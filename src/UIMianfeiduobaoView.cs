/*
 * Fills the free draw page with its title, button text, tips and activity period. The first tip
 * has feeSnatch.feeCount inserted into its {0}. Because AddDays handles month boundaries, an end
 * date of 1 April displays as 3月31日.
 */
using UnityEngine;

public class UIMianfeiduobaoView : UIView {
	
	public UILabel LabTitle;
	public UILabel LabTimeTitle;
	public UILabel LabTimeValue;
	public UILabel LabTip_01;
	public UILabel LabTip_02;
	public UILabel LabTip_03;
	public UILabel LabBtnText;
	
	public override void Init() {
		/* 标题 */
		LabTitle.text = ActiveCenterConfig.ACTIVE_MIANFEIDUOBAO_TITLE;
		
		/* 活动时间 */
		LabTimeTitle.text = ActiveCenterConfig.ACTIVE_TIME_TITLE;
		LabBtnText.text = ActiveCenterConfig.ACTIVE_MIANFEIDUOBAO_FERR;
		// Shows the day before the end date, treating the end as exclusive.
		LabTimeValue.text = string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.feeSnatch.startDate.Month, StaticInfo.MyActiveityConfig.feeSnatch.startDate.Day)
							+ ActiveCenterConfig.ACTIVE_TIME_AT + string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.feeSnatch.endDate.AddDays(-1).Month, StaticInfo.MyActiveityConfig.feeSnatch.endDate.AddDays(-1).Day);
		
		LabTip_01.text = string.Format(ActiveCenterConfig.ACTIVE_MIANFEIDUOBAO_TIP_01, StaticInfo.MyActiveityConfig.feeSnatch.feeCount);
		LabTip_02.text = ActiveCenterConfig.ACTIVE_MIANFEIDUOBAO_TIP_02;
		LabTip_03.text = ActiveCenterConfig.ACTIVE_MIANFEIDUOBAO_TIP_03;
	}
}
