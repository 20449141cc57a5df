/*
 * Fixed text and paging constants for the friend screens, plus one static flag that those screens
 * share. Strings with {0}, {1} or {2} are format templates, and bracketed hex codes are colour
 * markup for the UI labels, ended by [-].
 */
using UnityEngine;

public class FriendConfig
{
	public const string FRIEND_NOFRIEND_TIP = "你没有任何好友";//Pop对比/好友系统/好友tip语

	public const int FRIEND_LIST_COUNT = 5;//每页5条

	public const int FRIEND_RANKING_COUNT = 4;//排行榜每页4条

	public const string FRIEND_POWER_ONOFF_1 = "你确定要拒收好友的体力？";
	
	public const string FRIEND_POWER_ONOFF_2 = "[63e0ef]拒收后好友将不可再送体力给您。";

	public const string FRIEND_POWER_CANCEL = "取消";

	public const string FRIEND_COUNT_TITLE = "好友数";//Pop对比/好友系统/标题/

	public const string FRIEND_ADD = "发送邀请";//Pop对比/好友系统/按钮/

	public const string FRIEND_ADD_TITLE = "添加";//Pop对比/添加好友/标题

	public const string FRIEND_ADD_INPUT_TIP = "请输入昵称或ID";

	public const string FRIEND_ADD_MYID_TIP = "我的ID：";

	public const string FRIEND_ADD_SUCCESS = "好友邀请已发送";

	public const string FRIEND_ADD_SHARE = "分享我的信息";

	public const string FRIEND_ADD_YIXIN = "邀请易信好友";

	public const string FRIEND_ADD_FIND = "搜索好友";

	public const string FRIEND_ADD_RECOMMEND = "推荐好友";

	public const string FRIEND_ADD_ISNULL = "没有可以添加的好友";

	public const string FRIEND_ADDBTN_TEXT = "邀请好友+";

	public const string FRIEND_JUYOU_CONDITION = "好友数≥[fff885]{0}";

	public const string FRIEND_JUYOU_GET = "领取";//Pop对比/添加好友/分享按钮

	public const string FRIEND_JUYOU_TITLE = "聚友奖励";	

	public const string FRIEND_ADD_NONULL = "不能为空";//Pop对比/添加好友/名称为空

	public const string FRIEND_ADD_NOMY = "不能添加自己为好友";//Pop对比/添加好友/名称为本人

	public const string FRIEND_ADD_HAD = "玩家已在好友列表中";//Pop对比/添加好友/已加为好友

	public const string FRIEND_REQUEST_TIP = "申请与你成为好友";//Pop对比/请求好友/提示

	public const string FRIEND_REQUEST_CONFIRM = "同意";

	public const string FRIEND_REQUEST_REJECT = "拒绝";//Pop对比/请求好友/按钮

	/// <summary>
	/// {0} takes the number of reward claims left, {1} the endless-mode score and {2} the
	/// online-mode rank limit, each inside colour markup.
	/// </summary>
	public const string FRIEND_XINGYOU_TIP = "还可以领取[fff885]{0}[-]个星友奖励！VIP级别越高，每日可领取次数越多！\n可向当日[fff885]无尽模式达到{1}分[-]或[fff885]联网模式排名{2}内[-]的好友领取奖励！";
	//Pop对比/好友系统/星友奖/提示

	public const string FRIEND_ZHIYOU_CANGET = "可领取";//Pop对比/好友系统/挚友可领取/

	public const string FRIEND_ZHIYOU_HADGET = "已领取";//Pop对比/好友系统/挚友已领取/

	public const string FRIEND_ZHIYOU_RULE = "规则说明";//Pop对比/挚友/标题/

	/// <summary>
	/// Four rules joined into one string; each number is followed by a tab and the rules are
	/// separated by a blank line.
	/// </summary>
	public const string FRIEND_ZHIYOU_RULE_CONTENT = 
	"1.	玩家可以把关系亲密的好友设为挚友。\n\n" +
	"2.	成为挚友后，可根据相应条件获得丰厚奖励！\n\n" +
	"3.	挚友无法进行变更，除非删除该好友。\n\n" + 
	"4.	提升VIP等级可以增加挚友数量的上限。";
	//Pop对比/好友系统/好友/简介

	public const string FRIEND_ZHIYOU_RULE_COUNT = "还有[fff885]{0}[-]个挚友奖励可以领取！";//Pop对比/好友系统/挚友数/

	public const string FRIEND_ZHIYOU_TITLE = "挚友礼包";//Pop对比/好友系统/TAB/

	//星友奖励
	public const int FRIEND_XINGYOU_ENDLESS = 1;

	public const int FRIEND_XINGYOU_BOSS = 2;

	public const string FRIEND_XINGYOU_ENDLESS_TIP = "[a7ecef]无尽积分   ";

	public const string FRIEND_XINGYOU_BOSS_TIP = "[a7ecef]世界boss排名   ";

	/// <summary>
	/// Click gate shared with UIAddFriend. It is set false before a find or refresh request goes
	/// out and back to true when the chain's reply arrives or the local input checks fail, so
	/// clicks in between are ignored.
	/// </summary>
	public static bool IsClick = true;

}
