/*
 * Holds the fixed display text for the activity center panel: the four tab captions, the shared
 * activity-time labels, and the title and tip lines of each activity page. The view classes read
 * these constants directly. Placeholders such as {0} and {1} are filled at display time with a
 * month and day, a count or a stage number.
 */
using UnityEngine;

public class ActiveCenterConfig{
	/// <summary>
	/// UIActiveCenter puts these four captions on its tab buttons in this order, which has to match
	/// its State enum.
	/// </summary>
	public const string ACTIVE_CAILIAOKUANGSONG = "支援礼包";
	public const string ACTIVE_FEIYUELIBAO = "飞跃礼包";
	public const string ACTIVE_YONGCHUANGSHENGYA = "勇闯生涯";
	public const string ACTIVE_MIANFEIDUOBAO = "免费夺宝";
	
	public const string ACTIVE_GET = "领取";
	
	public const string ACTIVE_TIME_TITLE = "活动时间";
	/// <summary>
	/// Takes a month, then a day. The views format the start and end dates separately and join them
	/// with ACTIVE_TIME_AT.
	/// </summary>
	public const string ACTIVE_TIME_VALUE = "{0}月{1}日";
	public const string ACTIVE_TIME_AT = "至";
	
	/* 材料狂送界面 */
	public const string ACTIVE_CAILIAOKUANGSONG_BAR_TITLE = "{0}月{1}日礼包",
						ACTIVE_CAILIAOKUANGSONG_TITLE = "支援大放包  豪爽耍一回",
						ACTIVE_CAILIAOKUANGSONG_TIP = "在活动时间内凡是成功创建角色的帐号，到了指定时间后，均会获得支援礼包。";
	
	/* 飞跃礼包界面 */
	public const string ACTIVE_FEIYUELIBAO_TITLE = "创建角色  送飞跃礼包",
						ACTIVE_FEIYUELIBAO_TIP_01 = "活动期间每位成功创建角色的玩家都会获得一个飞跃礼包。",
						ACTIVE_FEIYUELIBAO_TIP_02 = "助你新手迅速变老鸟，成为车手精英！",
						ACTIVE_FEIYUELIBAO_TIP_03 = "礼包通过邮件发放。",
						ACTIVE_FEIYUELIBAO_BAG = "飞跃礼包：";
	
	/* 免费夺宝界面 */
	public const string ACTIVE_MIANFEIDUOBAO_TITLE = "免费夺宝  抽个痛快",
						ACTIVE_MIANFEIDUOBAO_TIP_01 = "玩家每天可以获得{0}次免费彩券夺宝的机会。",
						ACTIVE_MIANFEIDUOBAO_TIP_02 = "彩券夺宝除了可以获得各种道具，还有机会获得S级跑车。",
						ACTIVE_MIANFEIDUOBAO_TIP_03 = "参与该活动需前往夺宝界面。",
						ACTIVE_MIANFEIDUOBAO_FERR = "免费";
	
	/* 勇闯生涯界面 */
	public const string ACTIVE_YONGCHUANGSHENGYA_TITLE = "勇闯生涯  赢取奖励",
						ACTIVE_YONGCHUANGSHENGYA_TIP_01 = "活动期间通关指定关卡即可获得丰厚奖励",
						ACTIVE_YONGCHUANGSHENGYA_TIP_02 = "奖励仅限活动期间，逾期将无法获得奖励。奖励通过邮件发放",
						ACTIVE_YONGCHUANGSHENGYA_LEVEL = "通关第{0}关：";
	
}
