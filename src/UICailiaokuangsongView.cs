/*
 * Fills the gift page with its title, tips and activity period, and adds one bar per giveMaterial
 * entry laid out in Grid.
 */
using UnityEngine;

public class UICailiaokuangsongView : UIView {
	
	public UILabel LabTitle;
	public UILabel LabTimeTitle;
	public UILabel LabTimeValue;
	public UILabel LabTip;
	public UILabel LabTip_02;
	public UIGrid Grid;
	UICailiaokuangsongBar[] _bars;
	
	public override void Init() {
		
		LabTitle.text = ActiveCenterConfig.ACTIVE_CAILIAOKUANGSONG_TITLE;
		
		/* 活动时间 */
		LabTimeTitle.text = ActiveCenterConfig.ACTIVE_TIME_TITLE;
		// Reads the first and last entries, so giveMaterial must be non-empty and ordered by date.
		// Entries dated 1 March and 7 March give 3月1日至3月7日.
		LabTimeValue.text = string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.giveMaterial[0].date.Month, StaticInfo.MyActiveityConfig.giveMaterial[0].date.Day)
							+ ActiveCenterConfig.ACTIVE_TIME_AT + string.Format(ActiveCenterConfig.ACTIVE_TIME_VALUE, StaticInfo.MyActiveityConfig.giveMaterial[StaticInfo.MyActiveityConfig.giveMaterial.Length - 1].date.Month, StaticInfo.MyActiveityConfig.giveMaterial[StaticInfo.MyActiveityConfig.giveMaterial.Length - 1].date.Day);
		
		LabTip.text = ActiveCenterConfig.ACTIVE_CAILIAOKUANGSONG_TIP;
		LabTip_02.text = ActiveCenterConfig.ACTIVE_FEIYUELIBAO_TIP_03;
		
		// UIActiveCenter calls Init on every tab switch, so the bars are built only the first time
		// to avoid duplicates.
		if(_bars == null) {
			_bars = new UICailiaokuangsongBar[StaticInfo.MyActiveityConfig.giveMaterial.Length];
			for(int i = 0; i < _bars.Length; ++i) {
				_bars[i] = UITool.CreatGameObjectAssetBundle<UICailiaokuangsongBar>("CailiaokuangsongBar", Grid.gameObject);
				_bars[i].Init(i);
			}
			
			Grid.Reposition();
		}
		
	}
}
